/*
 * Wires the strife footer's five buttons and decides what the map and deck buttons do from the
 * strife state. Initialize sets labels and tap handlers and stores the callbacks for the result
 * panel and the war map. UpdateView then enables buttons and picks the map and deck actions, which
 * the tap handlers invoke later. Until UpdateView has run, the map and deck actions are null and
 * tapping those buttons does nothing. The reward list and history buttons open web pages with a
 * close button.
 */
using EZGUI;
using UnityEngine;
using UnityEngine.EventSystems;

using Solleren.TSS.Models;

public class StrifeInfoFooterView : MonoBehaviour
{
    [SerializeField]
    private UIButton strifeMapButton;
    [SerializeField]
    private UIButton strifeDeckButton;
    [SerializeField]
    private UIButton strifeRewardListButton;
    [SerializeField]
    private UIButton strifeResultButton;
    [SerializeField]
    private UIButton strifeHistoryButton;

    private System.Action strifeMapAction;
    private System.Action strifeDeckAction;
    private System.Action openResultPanelAction;
    private System.Action moveToWarMapAction;

    public void Initialize(System.Action openResultPanelAction, System.Action moveToWarMapAction)
    {

        this.openResultPanelAction = openResultPanelAction;
        this.moveToWarMapAction = moveToWarMapAction;

		strifeMapButton.Text = TermDefinition.Instance.StrifeMapButtonLabel;
        strifeMapButton.SetInputDelegate(OnStrifeMapButton);

		strifeDeckButton.Text = TermDefinition.Instance.StrifeDeckSettingsButton;
        strifeDeckButton.SetInputDelegate(OnStrifeDeckButton);

        strifeRewardListButton.Text = TermDefinition.Instance.WarRewardList;
        strifeRewardListButton.SetInputDelegate(OnStrifeRewardListButton);

		strifeResultButton.Text = TermDefinition.Instance.StrifeResult;
        strifeResultButton.SetInputDelegate(OnStrifeResultButton);

        strifeHistoryButton.Text = TermDefinition.Instance.WarHistory;
        strifeHistoryButton.SetInputDelegate(OnStrifeHistoryButton);
    }

    /// <summary>
    /// Call again whenever the state or flags change; the chosen actions are held until the next
    /// call.
    /// </summary>
    public void UpdateView(StrifeModel.StrifeStates currentState, bool canPushStrifeResult, bool openableWarMap, bool hasFinished)
    {
        UpdateDeckButtonState(currentState);
        UpdateResultButtonState(canPushStrifeResult);
        strifeMapAction = GetMapAction(openableWarMap, hasFinished);
        UpdateDeckAction(currentState);
    }

    private void UpdateResultButtonState(bool canPushStrifeResult)
    {
        strifeResultButton.controlIsEnabled = canPushStrifeResult;
    }

    private void UpdateDeckButtonState(StrifeModel.StrifeStates strifeState)
    {
        // The deck button is enabled from BeforeEntry through StrifeBeforeTheStart, and disabled
        // from InStrife onward and for any other value.
        switch (strifeState)
        {
            case StrifeModel.StrifeStates.BeforeEntry:
            case StrifeModel.StrifeStates.InEntry:
            case StrifeModel.StrifeStates.StrifePreparation:
            case StrifeModel.StrifeStates.StrifeBeforeTheStart:
                strifeDeckButton.controlIsEnabled = true;
                break;

			case StrifeModel.StrifeStates.InStrife:
			case StrifeModel.StrifeStates.AfterStrife:
			case StrifeModel.StrifeStates.RewardReceived:
                strifeDeckButton.controlIsEnabled = false;
                break;

            default:
                strifeDeckButton.controlIsEnabled = false;
                break;
        }
    }

    private System.Action GetMapAction(bool openableWarMap, bool strifeHasFinished)
    {
        // The war map check wins over the finished flag: if the map is openable it opens even when
        // the strife is finished; if not openable and finished, the finished dialog shows; if
        // neither, the map warning shows.
        if (openableWarMap)
            return ChangeSceneToWarMap;
        else if (strifeHasFinished)
            return ShowStrifeFinishedDialog;
        else
            return ShowStrifeMapWarningDialog;
    }

    private void UpdateDeckAction(StrifeModel.StrifeStates strifeState)
    {
        // StrifeBeforeTheStart leaves the button enabled but maps to the warning dialog, so a tap
        // in that state warns instead of opening the deck selector.
        switch (strifeState)
        {
            case StrifeModel.StrifeStates.BeforeEntry:
            case StrifeModel.StrifeStates.InEntry:
            case StrifeModel.StrifeStates.StrifePreparation:
                strifeDeckAction = ChangeSceneToWarDeck;
                break;

			case StrifeModel.StrifeStates.StrifeBeforeTheStart:
			case StrifeModel.StrifeStates.InStrife:
			case StrifeModel.StrifeStates.AfterStrife:
			case StrifeModel.StrifeStates.RewardReceived:
				strifeDeckAction = ShowStrifeDeckWarningDialog;
				break;

			default:
                strifeDeckAction = ShowStrifeDeckWarningDialog;
                break;
        }
    }

    /// <summary>
    /// The dialog's one button only closes it; the three dialogs differ only in message and size.
    /// </summary>
    private void ShowStrifeMapWarningDialog()
    {
        var message = TermDefinition.Instance.StrifeNotMoveMapMessage;
        GameModel.Current.ShowDialog(message, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f => GameModel.Current.CloseDialog()), null, CommonDialogWindow.DialogSize.SmallWide);
    }

	private void ShowStrifeDeckWarningDialog()
    {
        var message = TermDefinition.Instance.NotOpenStrifeDeckWhenWarPreparationEnd;
        GameModel.Current.ShowDialog(message, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f => GameModel.Current.CloseDialog()), null, CommonDialogWindow.DialogSize.Middle);
    }

    private void ShowStrifeFinishedDialog()
    {
        var message = TermDefinition.Instance.StrifeFinishedMessage;
        GameModel.Current.ShowDialog(message, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f => GameModel.Current.CloseDialog()), null, CommonDialogWindow.DialogSize.Small);
    }

    private void ChangeSceneToWarMap()
    {
        // The war map move is done by the callback the caller supplied, which may be null.
        if(moveToWarMapAction != null)
            moveToWarMapAction.Invoke();
    }

    private void ChangeSceneToWarDeck()
    {
        // Unlike the map, the deck selector scene is opened directly here.
        GameModel.Current.SceneChanger.Change("WarCardSelector");
    }

    private void OnStrifeMapButton(ref POINTER_INFO ptr)
    {
        // Taps made before an action has been chosen are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && strifeMapAction != null)
            strifeMapAction.Invoke();
    }

    private void OnStrifeDeckButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && strifeDeckAction != null)
            strifeDeckAction.Invoke();
    }

    private void OnStrifeRewardListButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			GameModel.Current.WebView.OpenWebViewWithCloseButton("/strife/reward.php");
    }

    private void OnStrifeResultButton(ref POINTER_INFO ptr)
    {
        // UpdateView sets whether the result button is enabled, but a tap still needs a supplied
        // callback to do anything.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && openResultPanelAction != null)
            openResultPanelAction.Invoke();
    }

    private void OnStrifeHistoryButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			GameModel.Current.WebView.OpenWebViewWithCloseButton("/strife/history_list.php");
    }
}
