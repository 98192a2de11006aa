/*
 * Drives the header bar of the strife screen. Its buttons leave for the city scene, go to war
 * information, open help through a supplied callback, or switch the entry layout. The layout
 * button stays hidden after Initialize and is shown by UpdateView only during entry when the user
 * has an entry team.
 */
using System;
using Solleren.TSS.Models;
using EZGUI;
using UnityEngine;

public class StrifeInformationHeaderView : MonoBehaviour
{
	[SerializeField] private UIButton helpButton;
	[SerializeField] private CommonUIButton exitButton;
	[SerializeField] private CommonUIButton transitionButton;
	[SerializeField] private CommonUIButton changeLayoutButton;

	private IStrifeViewEvent eventInterface;
	private Action<bool> helpAction;

	public void Initialize(IStrifeViewEvent eventInterface, Action<bool> helpAction)
	{
		this.eventInterface = eventInterface;
		this.helpAction = helpAction;

		exitButton.Text = string.Format(TermDefinition.Instance.BackTo, TermDefinition.Instance.City);
		exitButton.SetInputDelegate(OnExitButton);
		helpButton.SetInputDelegate(OnHelpButton);

		transitionButton.Text = string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Title_War);
		transitionButton.SetInputDelegate(OnTransitionButton);

		changeLayoutButton.SetInputDelegate(OnChangeLayoutButton);
		// The layout button starts hidden, so it stays hidden until UpdateView is called with a
		// state that allows it.
		Utility.SetActiveSelf(changeLayoutButton.gameObject, false);
	}

	public void UpdateView(StrifeModel.StrifeStates state)
	{
		// Both conditions must hold: the state must be InEntry and the event interface must report
		// an entry team. In any other case the button is hidden and its label is cleared.
		var showLayoutChangeButton = state == StrifeModel.StrifeStates.InEntry && eventInterface.HasEntryStrifeTeam();
		Utility.SetActiveSelf(changeLayoutButton.gameObject, showLayoutChangeButton);

		changeLayoutButton.Text =
			!showLayoutChangeButton ? string.Empty : eventInterface.GetChangeLayoutButtonLabel();
	}

	private void OnExitButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			GameModel.Current.SceneChanger.Change("City");
		}
	}

	private void OnHelpButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// The null-conditional call makes a tap harmless when Initialize was given no help
			// callback.
			helpAction?.Invoke(true);
		}
	}

	private void OnTransitionButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			GameModel.Current.SceneChanger.ChangeSceneAfterPop("WarInformation");
		}
	}

	private void OnChangeLayoutButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			eventInterface.ChangeLayoutOnStrifeInEntryView();
		}
	}
}
