/*
 * Drives the footer buttons of the war information screen, setting their labels and sending taps
 * to scenes, dialogs, web views or the controller. Initialize stores the controller and connects
 * every button. SetParams then reads the current war state to enable the deck and result buttons
 * and to choose what the map button does. The map action is chosen in SetParams, not at tap time,
 * so SetParams must run again whenever the war state changes.
 */
using System;

using UnityEngine;

using Solleren.TSS.RPC;
using Solleren.TSS.Models;

using EZGUI;

public class WarInfoFooterView : MonoBehaviour
{
    #region Inspector
    [SerializeField]
    private UIButton warMapButton;
    [SerializeField]
    private UIButton warDeckButton;
    [SerializeField]
    private UIButton warRewardListButton;
    [SerializeField]
    private UIButton warResultButton;
    [SerializeField]
    private UIButton warHistoryButton;
    #endregion

    private WarInformationController controller;

    /// <summary>
    /// Stays null until SetParams runs, and OnWarMapButton ignores taps while it is null.
    /// </summary>
    private Action warMapAction;

    public void Initialize(WarInformationController controller)
    {
        this.controller = controller;

        warMapButton.Text = TermDefinition.Instance.WarMap;
        warMapButton.SetInputDelegate(OnWarMapButton);
        warDeckButton.Text = TermDefinition.Instance.WarDeckSettingsButton;
        warDeckButton.SetInputDelegate(OnWarDeckButton);
        warRewardListButton.Text = TermDefinition.Instance.WarRewardList;
        warRewardListButton.SetInputDelegate(OnWarRewardListButton);
        warResultButton.Text = TermDefinition.Instance.WarResult;
        warResultButton.SetInputDelegate(OnWarResultButton);
        warHistoryButton.Text = TermDefinition.Instance.WarHistory;
        warHistoryButton.SetInputDelegate(OnWarHistoryButton);
    }

    public void SetParams()
    {
        var warState = GameModel.Current.War.WarState;
        // The deck button is usable before and during preparation, including the waiting state
        // before the start, where OnWarDeckButton still refuses with a warning.
        warDeckButton.controlIsEnabled = (
            (warState == WarModel.WarStates.None) ||
            (warState == WarModel.WarStates.WarPreparation) ||
            (warState == WarModel.WarStates.WarBeforeTheStart)
            );
        // Results can be opened only once the reward has been received.
        warResultButton.controlIsEnabled = (warState == WarModel.WarStates.RewardReceived);
        warMapAction = GetMapAction(GameModel.Current.War.OpenableWarMap, GameModel.Current.War.HasFinished);
    }

    /// <summary>
    /// An openable map always takes priority; otherwise a finished war shows the finished dialog,
    /// and any other case shows the warning. The cast gives the conditional operator a delegate
    /// type, since two method groups have no type of their own.
    /// </summary>
    private Action GetMapAction(bool openableWarMap, bool warHasFinished)
    {
        if (openableWarMap)
        {
            return ChangeSceneToWarMap;
        }
        else
        {
            return warHasFinished ? (Action)ShowWarFinishedDialog : ShowWarMapWarningDialog;
        }
    }

    private void ChangeSceneToWarMap()
    {
        controller.ChangeSceneToWarMap();
    }

    private void ShowWarMapWarningDialog()
    {
        GameModel.Current.ShowDialog(
            TermDefinition.Instance.WarNotMoveMapMessage,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (f) => { GameModel.Current.CloseDialog(); }),
            null,
            CommonDialogWindow.DialogSize.SmallWide
            );
    }

    private void ShowWarFinishedDialog()
    {
        GameModel.Current.ShowDialog(
            TermDefinition.Instance.WarFinish,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (f) => { GameModel.Current.CloseDialog(); }),
            null,
            CommonDialogWindow.DialogSize.Small
            );
    }

    private void OnWarMapButton(ref POINTER_INFO ptr)
    {
        if ((ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) && (warMapAction != null))
        {
            warMapAction();
        }
    }

    private void OnWarDeckButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Local helper that shows a warning dialog with a single close button.
            Action<string> showWarning = (message) =>
            {
                GameModel.Current.ShowDialog(
                    message,
                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (s) => { GameModel.Current.CloseDialog(); })
                    );
            };

            var warState = GameModel.Current.War.WarState;
            // Only the state before the start is refused; every other state opens the deck
            // selector scene.
            switch (warState)
            {
                case WarModel.WarStates.WarBeforeTheStart:
                    showWarning(TermDefinition.Instance.NotOpenWarDeckWhenWarPreparationEnd);
                    break;
                default:
                    GameModel.Current.SceneChanger.Change("WarCardSelector");
                    break;
            }
        }
    }

    private void OnWarRewardListButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebView.OpenWebViewWithCloseButton("/war/reward.php");
        }
    }

    private void OnWarResultButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The button can be enabled while no result is stored, and then a no-reward dialog
            // appears instead of the panel.
            if (GameModel.Current.War.WarResult != null)
            {
                controller.OpenWarResultPanel();
                return;
            }

            GameModel.Current.ShowDialog(
                TermDefinition.Instance.WarResultNoReward,
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, (f) => { GameModel.Current.CloseDialog(); })
                );
        }
    }

    private void OnWarHistoryButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebView.OpenWebViewWithCloseButton("/war/history_list.php");
        }
    }
}
