/*
 * Popup listing each alliance's control percentage for one base, with a heading that names the
 * base and its map coordinates; Display fills and shows it, and tapping close hides it again.
 */
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;

public class WarMapControlRatioPanel : MonoBehaviour {

	[SerializeField]
	UIButton closeButton;
	[SerializeField]
	SpriteText title;
	[SerializeField]
	SpriteText message;
	[SerializeField]
	SpriteText alert;
	[SerializeField]
	SpriteText controlRatioText;

	// Use this for initialization
	void Start () {
		this.closeButton.SetInputDelegate(OnCloseButton);
		this.title.Text = TermDefinition.Instance.ListOfControlRatio;
		this.alert.Text = "[#FF3C3C]" + TermDefinition.Instance.ListOfControlRatioAlert;
	}

	public void Display(IEnumerable<WarControlRatio> controlRatios, string baseName, Point point)
	{
		// The leading colour tag tints the whole concatenated list, and each entry comes from a
		// format term given the alliance name and percentage.
		var text = "[#24162A]";
		foreach (var controlRatio in controlRatios)
		{
			text += string.Format(TermDefinition.Instance.ListOfControlRatioOne, controlRatio.AllianceName, controlRatio.Percentage);
		}
		this.controlRatioText.Text = text;
		this.message.Text = "[#24162A]" + string.Format(TermDefinition.Instance.ListOfControlRatioMessage, baseName, point.X, point.Y);

		Utility.SetActiveRecursively(gameObject, true);
	}

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Utility.SetActiveRecursively(gameObject, false);
		}
	}
}
