/*
 * Shows a dialog that offers three ways to enter a strife: solo, create a team, or join a team.
 * Initialize sets the button labels from TermDefinition and binds the handlers. A tap on any
 * choice reports the matching EntryMethods value to IStrifeViewEvent and then hides the dialog,
 * and the close button only hides it.
 */
using Solleren.TSS.Models;
using EZGUI;
using UnityEngine;

public class StrifeEntryMethodSelectionView : MonoBehaviour
{
	[SerializeField] private CommonUIButton aloneEntryButton;
	[SerializeField] private CommonUIButton createTeamEntryButton;
	[SerializeField] private CommonUIButton selectTeamEntryButton;

	[SerializeField] private CommonPanelBackground commonPanelBackground;

	private IStrifeViewEvent eventInterface;

	public void Initialize(IStrifeViewEvent eventInterface)
	{
		this.eventInterface = eventInterface;

		commonPanelBackground.CloseButton.SetInputDelegate(OnCloseButton);

		var terms = TermDefinition.Instance;

		// aloneEntryButtonの設定
		aloneEntryButton.Text = terms.StrifeEntryAlone;
		aloneEntryButton.SetInputDelegate(OnAloneEntryButton);

		// createTeamEntryButtonの設定
		createTeamEntryButton.Text = terms.StrifeEntryCreateTeam;
		createTeamEntryButton.SetInputDelegate(OnCreateTeamEntryButton);

		// selectTeamEntryButtonの設定
		selectTeamEntryButton.Text = terms.StrifeEntrySelectTeam;
		selectTeamEntryButton.SetInputDelegate(OnSelectTeamEntryButton);
	}

	/// <summary>
	/// Only the two team buttons are toggled; the solo button's enabled state is never changed
	/// here.
	/// </summary>
	public void SetButtonEnabled(bool canTeamEntry)
	{
		createTeamEntryButton.controlIsEnabled = canTeamEntry;
		selectTeamEntryButton.controlIsEnabled = canTeamEntry;
	}

	public void Open()
	{
		Utility.SetActive(gameObject, true);
	}

	public void Close()
	{
		Utility.SetActive(gameObject, false);
	}

	/// <summary>
	/// Every handler reacts only to TAP events, so other pointer events on the buttons do nothing.
	/// </summary>
	private void OnAloneEntryButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			eventInterface.OnSelectEntryMethod(StrifeModel.EntryMethods.FreeEntry);
			Close();
		}
	}

	private void OnCreateTeamEntryButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			eventInterface.OnSelectEntryMethod(StrifeModel.EntryMethods.CreateTeam);
			Close();
		}
	}

	private void OnSelectTeamEntryButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			eventInterface.OnSelectEntryMethod(StrifeModel.EntryMethods.SelectTeam);
			Close();
		}
	}

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Close();
		}
	}
}
