/*
 * Handles events for the reward settings screen: it creates the main view and the world selection
 * popup lazily from Resources prefabs and keeps the RewardSettingsModel set through
 * SetRewardSettingsModel. The world handlers read that model, so it must be set before they run.
 * ShowWorldSelectionView opens the popup, a tap records and highlights a world, and
 * SelectRewardReceiveWorld confirms with a dialog, registers the world with the server and updates
 * the model and both views on success.
 */
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

public class RewardSettingsEventController : IRewardSettingsEvent
{
    private RewardSettingsView rewardSettingsView = null;
    public RewardSettingsView RewardSettingsView
    {
        get {
            // Created on first access and given this controller so the view can call back.
            if (rewardSettingsView == null) {
                GameObject prefab = Resources.Load("NGUI/RewardSettings/RewardSettingsView") as GameObject;
                rewardSettingsView = NGUIUtility.PushFrontChildWidget<RewardSettingsView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), prefab);
                rewardSettingsView.Initialize(this);
            }
            return rewardSettingsView;
        }
    }

    private RewardSettingsWorldSelectionPopupView rewardSettingsWorldSelectionPopupView = null;
    public RewardSettingsWorldSelectionPopupView RewardSettingsWorldSelectionPopupView {
        get {
            if (rewardSettingsWorldSelectionPopupView == null) {
                GameObject prefab = Resources.Load("NGUI/RewardSettings/RewardSettingsWorldSelectionPopupView") as GameObject;
                rewardSettingsWorldSelectionPopupView = NGUIUtility.PushFrontChildWidget<RewardSettingsWorldSelectionPopupView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), prefab);
                // Reparented under the main view; reading RewardSettingsView here creates the main
                // view first if needed.
                rewardSettingsWorldSelectionPopupView.transform.parent = RewardSettingsView.transform;
                rewardSettingsWorldSelectionPopupView.Initialize(this);
            }
            return rewardSettingsWorldSelectionPopupView;
        }
    }

    private RewardSettingsModel rewardSettingsModel;
    public void SetRewardSettingsModel(RewardSettingsModel model)
    {
        rewardSettingsModel = model;
    }

    public RewardSettingsModel GetRewardSettingsModel()
    {
        return rewardSettingsModel;
    }

    public void MoveToProfile()
    {
        GameModel.Current.SceneChanger.Back();
    }

    public void MoveToTakeOverCardSettings()
    {
        CustomDebug.Log("RewardSettingsEventController::MoveToTakeOverCardSettings");
        GameModel.Current.SceneChanger.Change("RewardCards");
    }

    public void ShowWorldSelectionView()
    {
        CustomDebug.Log("RewardSettingsEventController::ShowWorldSelectionView");
        RewardSettingsWorldSelectionPopupView.Open(rewardSettingsModel.WorldInfo, rewardSettingsModel.RegisteredWorldID);
    }

    public void OnTapRewardReceiveWorld(int worldID)
    {
        CustomDebug.Log("RewardSettingsEventController::OnTapRewardReceiveWorld");
        rewardSettingsModel.SetCurrentSelectWorldID(worldID);
        RewardSettingsWorldSelectionPopupView.RefreshView(worldID);
    }

    public void SelectRewardReceiveWorld()
    {
        CustomDebug.Log("RewardSettingsEventController::SelectRewardReceiveWorld");
        // An unselectable choice closes the popup without any request.
        if (!rewardSettingsModel.IsSelectableRewardReceiveWorldID)
        {
            RewardSettingsWorldSelectionPopupView.Close();
            return;
        }

        ReceiveRewardWorldInfo worldInfo = rewardSettingsModel.GetSelectRewardWorldInfo();
        // Registration runs only from the dialog's callback, after the player confirms.
        GameModel.Current.Dialog.ShowCloseDialog(
            string.Empty,
            string.Format(TermDefinition.Instance.RegisteredRewardReceiveWorld, worldInfo.WorldName),
            () => {
                // The indicator is ended before the error check so it clears on either outcome.
                GameModel.Current.IndicatorController.BeginIndicator();
                rewardSettingsModel.RegisterLegionReceiveRewardWorld(worldInfo.WorldId).OnComplete((Task<RegisterLegionReceiveRewardWorldResponse> t) => {
                    GameModel.Current.IndicatorController.EndIndicator();
                    // On error the popup stays open and the registered ID is unchanged.
                    if (t.Error != null) {
                        return;
                    }
                    // The registered ID and views change only after a successful response.
                    rewardSettingsModel.SetRegisteredWorldID(worldInfo.WorldId);
                    RewardSettingsView.RefreshView(worldInfo);
                    RewardSettingsWorldSelectionPopupView.Close();
                });
            });
    }
}
