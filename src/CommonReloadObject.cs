/*
 * Shows an error message and a reload button; a tap raises Reloading and then asks the current
 * scene changer to reload.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Constant;

using EventHandler = System.Action;
using Solleren.TSS.Models;

public class CommonReloadObject : MonoBehaviour
{
	#region Components

	[SerializeField]
	private GameObject message;

	[SerializeField]
	private GameObject reloadButton;

	public event EventHandler Reloading;

	#endregion Components

	#region Methods

	void Start()
	{
		// The copies are placed at world positions, with the message above the button, and are not
		// parented to this object.
		var instance = (GameObject)Instantiate(message, new Vector3(0, 60, -1), Quaternion.identity);
		var instanceButton = (GameObject)Instantiate(reloadButton, new Vector3(0, -20, -1), Quaternion.identity);

		instance.GetComponent<SpriteText>().SetCharacterSize(18);
		instance.GetComponent<SpriteText>().Text = "[#FF3C3C]" + TermDefinition.Instance.ErrorText;
		instanceButton.GetComponent<UIButton>().Text = TermDefinition.Instance.ReloadText;
		instanceButton.GetComponent<UIButton>().SetInputDelegate(BtnTapped);
	}

	void BtnTapped(ref POINTER_INFO ptr)
	{
		// Other pointer events are ignored, and subscribers run before the reload.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Reloading != null)
			{
				Reloading();
			}
			GameModel.Current.SceneChanger.Reload();
		}
	}

	#endregion Methods
}
