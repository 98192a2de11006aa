/*
 * Composes the war information screen from subviews. Initialize hands the controller to the
 * subviews that take it. SetParams closes every state-dependent subview, reopens only those the
 * current war state needs, and then refreshes the footer. The play and update guide panels are
 * each created from one shared prefab on first use, and they are chained when both are requested.
 */
using System;
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;

public class WarInformationView : MonoBehaviour
{
    [SerializeField]
    private WarInfoFooterView warInfoFooterView;

    [SerializeField]
    private WarMatchInfoView warMatchInfoView;

    [SerializeField]
    private WarInfoMatchScheduleView warInfoMatchScheduleView;

    [SerializeField]
    private WarPersonalRankingView warPersonalRankingView;

    [SerializeField]
    private WarRewardView warRewardView;

    [SerializeField]
    private WarTimeView warTimeView;

    [SerializeField]
    private Prefab warGuidePanelPrefab;

    private WarGuideView playGuideView;

    private WarGuideView updateGuideView;
   
    /// <summary>
    /// warPersonalRankingView has no initialize step here; it wires its button in its own SetData.
    /// </summary>
    public void Initialize(WarInformationController controller)
    {
        warInfoFooterView.Initialize(controller);
        warMatchInfoView.Initialize(controller);
        warInfoMatchScheduleView.Initialize(controller);
        warRewardView.Initialize();
        warTimeView.Initialize(controller);
    }

    public void SetParams()
    {
        // State views are switched before the footer is refreshed; CloseViews never closes the
        // footer.
        this.NowWarStateSwitchView();
        warInfoFooterView.SetParams();
    }

    private void NowWarStateSwitchView()
    {
        var state = GameModel.Current.War.WarState;
        // Closing everything first hides any view that an earlier state left open.
        this.CloseViews();
        
        switch (state)
        {
            case WarModel.WarStates.BeforeMatch:
                warInfoMatchScheduleView.Open();
                warInfoMatchScheduleView.SetParams();
                break;

            // Preparation and before-start share one layout: match info plus the start-time view.
            case WarModel.WarStates.WarPreparation:
            case WarModel.WarStates.WarBeforeTheStart:
                warMatchInfoView.Open();
                warMatchInfoView.SetParams();
                warTimeView.Open();
                warTimeView.SetParams();
                break;

            // InWar and AfterWar show the same three views; WarTimeView picks its own text for
            // each state.
            case WarModel.WarStates.InWar:
                warMatchInfoView.Open();
                warMatchInfoView.SetParams();
                warTimeView.Open();
                warTimeView.SetParams();
                warPersonalRankingView.Open();
                warPersonalRankingView.SetData(GameModel.Current.War);
                break;

            case WarModel.WarStates.AfterWar:
                warMatchInfoView.Open();
                warMatchInfoView.SetParams();
                warTimeView.Open();
                warTimeView.SetParams();
                warPersonalRankingView.Open();
                warPersonalRankingView.SetData(GameModel.Current.War);
                break;

            // Only this state shows the reward view, and it leaves out the personal ranking.
            case WarModel.WarStates.RewardReceived:
                warRewardView.Open();
                warRewardView.SetParams();
                warMatchInfoView.Open();
                warMatchInfoView.SetParams();
                warTimeView.Open();
                warTimeView.SetParams();
                break;
        }
    }

    private void CloseViews()
    {
        warMatchInfoView.Close();
        warInfoMatchScheduleView.Close();
        warPersonalRankingView.Close();
        warRewardView.Close();
        warTimeView.Close();
    }
    
    /// <summary>
    /// With neither name nothing opens. With only one name, that guide opens. With both, the play
    /// guide opens with the update guide passed as its close action.
    /// </summary>
    public void OpenGuide(string playGuideName, string updateGuideName)
    {
        if (playGuideName == null)
        {
            if (updateGuideName != null)
            {
                this.OpenUpdateGuide(updateGuideName);
            }

            return;
        }
        if (updateGuideName == null)
        {
            this.OpenPlayGuide(playGuideName);
            return;
        }
        
        this.OpenPlayGuide(playGuideName, () => this.OpenUpdateGuide(updateGuideName));
    }
    
    private void OpenPlayGuide(string assetName, Action closeAction = null)
    {
        // Each guide keeps its own panel instance, created once from the shared prefab at z -400.
        if (playGuideView == null)
        {
            playGuideView = Utility.InstantiateGetComponent<WarGuideView>(this.gameObject, warGuidePanelPrefab.gameObject);
            playGuideView.transform.position = new Vector3(0.0f, 0.0f, -400.0f);
            playGuideView.GuideType = WarGuideType.WarPlayGuide;
        }

        playGuideView.Open(assetName, closeAction, false);
    }

    private void OpenUpdateGuide(string assetName)
    {
        if (updateGuideView == null)
        {
            updateGuideView = Utility.InstantiateGetComponent<WarGuideView>(this.gameObject, warGuidePanelPrefab.gameObject);
            updateGuideView.transform.position = new Vector3(0.0f, 0.0f, -400.0f);
            updateGuideView.GuideType = WarGuideType.WarUpdateGuide;
        }

        updateGuideView.Open(assetName, null, true);
    }
}
