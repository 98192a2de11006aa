/*
 * Row of a village list with two texts, a background and one button that callers repurpose for
 * moving to a village, constructing, showing a disabled label, or hiding. Each mode method writes
 * text, enabled state and input delegate together. The last chosen visibility is stored and
 * reapplied in OnEnable, so it survives the row being deactivated.
 */
using System;

using Solleren.TSS.RPC;


using UnityEngine;

using EZGUI;

public class VillageListItem : MonoBehaviour {
	[SerializeField]
	private SpriteText cityText;
	[SerializeField]
	private SpriteText queueText;
	[SerializeField]
	private GameObject moveButton;
	[SerializeField]
	private UISlicedSprite background;
	private UIButton uiMoveButton;

	private Boolean moveButtonVisible = true;

	public Int32 VillageId { get; set; }
	public SpriteText CityText {
		get { return cityText; }
	}

	public SpriteText QueueText {
		get { return queueText; }
	}

	public UISlicedSprite Background {
		get { return background; }
	}


	/// <summary>
	/// Fetches the UIButton from moveButton once and caches it.
	/// </summary>
	public UIButton MoveButton {
		get {
			if(uiMoveButton == null) {
				uiMoveButton = moveButton.GetComponent<UIButton>();
			}
			return uiMoveButton;
		}
	}

	private void OnEnable() {
		if(moveButton != null) {
			SetMoveButtonVisible(moveButtonVisible);
		}
	}

	public void SetMoveButtonVisible(Boolean visible) {
		moveButtonVisible = visible;
		moveButton.SetActive(moveButtonVisible);
	}

	/// <summary>
	/// Only this mode stores VillageId; the other modes leave the previous value.
	/// </summary>
	public void EnableMoveToVillageButton(Int32 villageId, EZInputDelegate onMoveButton) {
		MoveButton.Text = TermDefinition.Instance.ChangeVillage;
		MoveButton.controlIsEnabled = true;

		this.VillageId = villageId;

		MoveButton.SetInputDelegate(onMoveButton);
		SetMoveButtonVisible(true);
	}

	public void EnableConstructVillageButton(EZInputDelegate onConstructionButton) {
		MoveButton.Text = TermDefinition.Instance.Construction;
		MoveButton.controlIsEnabled = true;

		MoveButton.SetInputDelegate(onConstructionButton);
		SetMoveButtonVisible(true);
	}

	/// <summary>
	/// Keeps the button visible with the given text but with input and handler removed.
	/// </summary>
	public void DisableButton(string buttonText) {
		MoveButton.Text = buttonText;
		MoveButton.controlIsEnabled = false;

		MoveButton.SetInputDelegate(null);
		SetMoveButtonVisible(true);
	}

	public void HideButton() {
		MoveButton.controlIsEnabled = false;

		MoveButton.SetInputDelegate(null);
		SetMoveButtonVisible(false);
	}
}
