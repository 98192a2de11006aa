/*
 * Shows one strife-phase subview at a time under this object and keeps the shared header, footer,
 * rank display and pop-up panels in step with a StrifeModel. A caller first runs Initialize with
 * an IStrifeViewEvent. On each model change it then calls RefreshView and the Open method for the
 * current phase. Each Open method goes through its Init helper, which builds the subview only
 * while its field is null and first calls DestroyAllView to clear the subviews of other phases.
 * Guide panels and the result panel are built on first use and reused after that.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class StrifeInformationView : MonoBehaviour
{
    [SerializeField] StrifeInformationHeaderView strifeHeaderView;
    [SerializeField] StrifeInfoFooterView strifeInfoFooterView;
    [SerializeField] GameObject strifeBeforeEntryViewPrefab;
    [SerializeField] GameObject strifeInEntryViewPrefab;
    [SerializeField] GameObject strifePreparationViewPrefab;
    [SerializeField] GameObject strifeBeforeTheStartViewPrefab;
    [SerializeField] GameObject strifeInStrifeViewPrefab;
    [SerializeField] GameObject strifeAfterStrifeViewPrefab;
    [SerializeField] GameObject strifeRewardReceivedViewPrefab;
    /// <summary>
    /// Its prefab is swapped by RefreshView between strifeRankPrefab and
    /// strifeRankWithPersonalRatePrefab, and a StrifeRank is read from whichever one is in use.
    /// </summary>
    [SerializeField] PrefabPlaceholder strifeRank;
    [SerializeField] Prefab strifeRankPrefab;
    [SerializeField] Prefab strifeRankWithPersonalRatePrefab;
    [SerializeField] Prefab warGuidePanelPrefab;
    [SerializeField] Prefab strifeResultPanelPrefab;

    /// <summary>
    /// Each is created by the matching Init helper and set back to null by DestroyAllView, so null
    /// means that phase's subview is not currently built.
    /// </summary>
    StrifeBeforeEntryView strifeBeforeEntryView;
    StrifeInEntryView strifeInEntryView;
    StrifePreparationView strifePreparationView;
    StrifeBeforeTheStartView strifeBeforeTheStartView;
    StrifeInStrifeView strifeInStrifeView;
    StrifeAfterStrifeView strifeAfterStrifeView;
    StrifeRewardReceivedView strifeRewardReceivedView;

    /// <summary>
    /// These are two separate instances of the same guide prefab, each created on first use and
    /// given its own GuideType.
    /// </summary>
    WarGuideView playGuideView;
    WarGuideView updateGuideView;
    StrifeResultPanelController strifeResultPanel;

    IStrifeViewEvent eventInterface;
    /// <summary>
    /// Holds the phase from the last DestroyAllView call, and a call with the same phase returns
    /// before destroying anything. It starts at BeforeEntry, so a first BeforeEntry open clears
    /// nothing, while the first switch to any other phase does.
    /// </summary>
    StrifeModel.StrifeStates prevStates = StrifeModel.StrifeStates.BeforeEntry;

    /// <summary>
    /// Stores the event interface that the entry subviews later receive and resets phase tracking.
    /// It then wires the header and footer, with the footer getting OpenStrifeResultPanel as its
    /// result callback. OnViewInitialize is called last, once header and footer are wired.
    /// </summary>
    public void Initialize( IStrifeViewEvent eventInterface )
    {
        this.eventInterface = eventInterface;
		prevStates = StrifeModel.StrifeStates.BeforeEntry;
        strifeHeaderView.Initialize(eventInterface, eventInterface.OpenGuide);
        strifeInfoFooterView.Initialize(OpenStrifeResultPanel, eventInterface.ChangeSceneToWarMapAfterSynchronize);

        eventInterface.OnViewInitialize();
    }

    /// <summary>
    /// Destroys every built phase subview and nulls its field, but only when currentState differs
    /// from the previous call. Example: Preparation then InStrife destroys the preparation subview,
    /// and a repeated InStrife call returns at once.
    /// </summary>
    private void DestroyAllView(StrifeModel.StrifeStates currentState)
    {
        if (currentState == prevStates)
        {
            return;
        }
        prevStates = currentState;

        if (strifeBeforeEntryView != null)
        {
            Destroy(strifeBeforeEntryView.gameObject);
            strifeBeforeEntryView = null;
        }

        if (strifeInEntryView != null)
        {
            Destroy(strifeInEntryView.gameObject);
            strifeInEntryView = null;
        }

        if (strifePreparationView != null)
        {
            Destroy(strifePreparationView.gameObject);
            strifePreparationView = null;
        }

        if (strifeBeforeTheStartView != null)
        {
            Destroy(strifeBeforeTheStartView.gameObject);
            strifeBeforeTheStartView = null;
        }

        if (strifeInStrifeView != null)
        {
            Destroy(strifeInStrifeView.gameObject);
            strifeInStrifeView = null;
        }

        if (strifeAfterStrifeView != null)
        {
            Destroy(strifeAfterStrifeView.gameObject);
            strifeAfterStrifeView = null;
        }

        if (strifeRewardReceivedView != null)
        {
            Destroy(strifeRewardReceivedView.gameObject);
            strifeRewardReceivedView = null;
        }
    }

    public void RefreshView( StrifeModel strifeModel )
    {
        // Each comparison parses as (state == X) == false, so the result is true for every state
        // except BeforeEntry and InEntry. For example, Preparation gives true and selects the
        // prefab that also shows the personal rate.
        var isStrifeParticipant = strifeModel.StrifeState == StrifeModel.StrifeStates.BeforeEntry == false &&
                                strifeModel.StrifeState == StrifeModel.StrifeStates.InEntry == false;
        strifeRank.Prefab = isStrifeParticipant ? strifeRankWithPersonalRatePrefab : strifeRankPrefab;
        var strifeRankObject = strifeRank.Get<StrifeRank>();
        // The rank is shown again on every refresh, because OpenInEntryView and OpenTeamSelectView
        // can hide it.
        Utility.SetActiveSelf(strifeRank.Instance.gameObject, true);
        strifeRankObject.UpdateRank(strifeModel.GetCurrentGrade(), strifeModel.StrifeUserInfo,
                                    strifeModel.GetCurrentStars(), strifeModel.GetWinCountToNextRank());
        strifeHeaderView.UpdateView(strifeModel.StrifeState);
        strifeInfoFooterView.UpdateView(strifeModel.StrifeState, strifeModel.CanPushStrifeResult, 
                strifeModel.OpenableWarMap, strifeModel.HasFinished);
    }

    /// <summary>
    /// Builds the pre-entry subview if needed and refreshes it. The entry-flow methods below
    /// forward to this subview, so this method has to run before them.
    /// </summary>
    public void OpenBeforeEntryView(StrifeModel.StrifeStates strifeState, int? userRate)
    {
        InitStrifeBeforeEntryView(strifeState);
        strifeBeforeEntryView.RefreshView(strifeState, userRate);
    }

    public void OpenInEntryView(StrifeModel.StrifeStates strifeState, int? userRate, StrifeEntryTeamInfo teamInfo)
    {
        InitStrifeInEntryView(strifeState);
        strifeHeaderView.UpdateView(strifeState);
        // The rank display stays visible only while no team info is given, and passing a team
        // hides it.
        Utility.SetActiveSelf(strifeRank.Instance.gameObject, teamInfo == null);
        strifeInEntryView.RefreshView(strifeState, userRate, teamInfo);
    }

    public void OpenPreparationView(StrifeModel strifeModel)
    {
        InitStrifePreparationView(strifeModel.StrifeState);
        strifePreparationView.RefreshView(strifeModel);
    }

    public void OpenBeforeTheStartView(StrifeModel strifeModel)
    {
        InitStrifeBeforeTheStartView(strifeModel.StrifeState);
        strifeBeforeTheStartView.RefreshView(strifeModel);
    }

    public void OpenInStrifeView(StrifeModel strifeModel)
    {
        InitStrifeInStriteView(strifeModel.StrifeState);
        strifeInStrifeView.RefreshView(strifeModel);
    }

    public void OpenAfterStrifeView(StrifeModel.StrifeStates strifeState, List<StrifeTeamInfo> teamInfo, WarResult warResult, bool hasFinished)
    {
        InitStrifeAfterStrifeView(strifeState);
        strifeAfterStrifeView.RefreshView(strifeState, teamInfo, warResult, hasFinished);
    }

    public void OpenRewardReceivedView(StrifeModel.StrifeStates strifeState, List<StrifeTeamInfo> teamInfo, WarResult warResult, bool hasFinished)
    {
        InitStrifeRewardReceivedView(strifeState);
        strifeRewardReceivedView.RefreshView(strifeState, teamInfo, warResult, hasFinished);
    }

    /// <summary>
    /// This is the pattern all Init helpers share. An existing subview is kept and only refreshed
    /// by the caller. Otherwise the other phases' subviews are cleared, and the prefab is
    /// instantiated under this object at local z -1 and initialised. Only the two entry-phase views
    /// receive eventInterface.
    /// </summary>
    private void InitStrifeBeforeEntryView(StrifeModel.StrifeStates strifeState)
    {
        if (strifeBeforeEntryView == null)
        {
            DestroyAllView(strifeState);
            strifeBeforeEntryView = Utility.InstantiateGetComponent<StrifeBeforeEntryView>(gameObject, strifeBeforeEntryViewPrefab);
            strifeBeforeEntryView.transform.localPosition = new Vector3(0, 0, -1);
            strifeBeforeEntryView.Initialize(eventInterface);
        }
    }

    private void InitStrifeInEntryView(StrifeModel.StrifeStates strifeState)
    {
        if (strifeInEntryView == null)
        {
            DestroyAllView(strifeState);
            strifeInEntryView = Utility.InstantiateGetComponent<StrifeInEntryView>(gameObject, strifeInEntryViewPrefab);
            strifeInEntryView.transform.localPosition = new Vector3(0, 0, -1);
            strifeInEntryView.Initialize(eventInterface);
        }
    }

    private void InitStrifePreparationView(StrifeModel.StrifeStates strifeState)
    {
        if (strifePreparationView == null)
        {
            DestroyAllView(strifeState);
            strifePreparationView = Utility.InstantiateGetComponent<StrifePreparationView>(gameObject, strifePreparationViewPrefab);
            strifePreparationView.transform.localPosition = new Vector3(0, 0, -1);
            strifePreparationView.Initialize();
        }
    }

    private void InitStrifeBeforeTheStartView(StrifeModel.StrifeStates strifeState)
    {
        if (strifeBeforeTheStartView == null)
        {
            DestroyAllView(strifeState);
            strifeBeforeTheStartView = Utility.InstantiateGetComponent<StrifeBeforeTheStartView>(gameObject, strifeBeforeTheStartViewPrefab);
            strifeBeforeTheStartView.transform.localPosition = new Vector3(0, 0, -1);
            strifeBeforeTheStartView.Initialize();
        }
    }

    private void InitStrifeInStriteView(StrifeModel.StrifeStates strifeState)
    {
        if (strifeInStrifeView == null)
        {
            DestroyAllView(strifeState);
            strifeInStrifeView = Utility.InstantiateGetComponent<StrifeInStrifeView>(gameObject, strifeInStrifeViewPrefab);
            strifeInStrifeView.transform.localPosition = new Vector3(0, 0, -1);
            strifeInStrifeView.Initialize();
        }
    }

    private void InitStrifeAfterStrifeView(StrifeModel.StrifeStates strifeState)
    {
        if (strifeAfterStrifeView == null)
        {
            DestroyAllView(strifeState);
            strifeAfterStrifeView = Utility.InstantiateGetComponent<StrifeAfterStrifeView>(gameObject, strifeAfterStrifeViewPrefab);
            strifeAfterStrifeView.transform.localPosition = new Vector3(0, 0, -1);
            strifeAfterStrifeView.Initialize();
        }
    }

    private void InitStrifeRewardReceivedView(StrifeModel.StrifeStates strifeState)
    {
        if (strifeRewardReceivedView == null)
        {
            DestroyAllView(strifeState);
            strifeRewardReceivedView = Utility.InstantiateGetComponent<StrifeRewardReceivedView>(gameObject, strifeRewardReceivedViewPrefab);
            strifeRewardReceivedView.transform.localPosition = new Vector3(0, 0, -1);
            strifeRewardReceivedView.Initialize();
        }
    }

    /// <summary>
    /// These four methods forward to the pre-entry subview, so OpenBeforeEntryView has to have
    /// built it first, since the field is null in other phases.
    /// </summary>
    public void OpenStrifeEntryMethodSelectionView(bool canTeamEntry)
    {
        strifeBeforeEntryView.OpenStrifeEntryMethodSelectionView(canTeamEntry);
    }

    public void OpenStrifeAppointmentView(List<WarMatch> warMatches, StrifeModel.EntryMethods entryMethod)
    {
        strifeBeforeEntryView.OpenStrifeAppointmentView(warMatches, entryMethod);
    }

    public void OpenStrifeInputTeamNameView(WarMatch warMatch)
    {
        strifeBeforeEntryView.OpenStrifeCreateTeamNameInputView(warMatch);
    }

    public void OpenTeamSelectView(WarMatch warMatch, List<StrifeEntryTeamInfo> entryTeamInfos, int maxTeamMemberNum)
    {
        // Hides the rank while the team list is open, and the next RefreshView shows it again.
        Utility.SetActiveSelf(strifeRank.Instance.gameObject, false);
        strifeBeforeEntryView.OpenTeamSelectView(warMatch, entryTeamInfos, maxTeamMemberNum);
    }

    /// <summary>
    /// Decides what to open from which names are non-null. If both are null, nothing opens. If only
    /// the update name is given, the update guide opens. If only the play name is given, the play
    /// guide opens with no close action. If both are given, the play guide opens and its close
    /// action opens the update guide, so the two appear one after the other.
    /// </summary>
    public void OpenGuide(string playGuideName, string updateGuideName)
    {
        if (playGuideName == null)
        {
            if (updateGuideName != null) OpenUpdateGuide(updateGuideName);
        }
        else if (updateGuideName == null)
        {
            OpenPlayGuide(playGuideName, null);
        }
        else
        {
            OpenPlayGuide(playGuideName, () => OpenUpdateGuide(updateGuideName));
        }
    }

    /// <summary>
    /// Creates the play guide on first use at world z -400, unlike the local z -1 used for phase
    /// subviews. Later calls reopen the same instance with the given asset and close action.
    /// </summary>
    private void OpenPlayGuide(string assetName, System.Action closeAction = null)
    {
        if (playGuideView == null)
        {
            playGuideView = Utility.InstantiateGetComponent<WarGuideView>(gameObject, warGuidePanelPrefab.gameObject);
            playGuideView.transform.position = new Vector3(0, 0, -400);
            playGuideView.GuideType = WarGuideType.StrifePlayGuide;
        }
        playGuideView.Open(assetName, closeAction, false);
    }

    /// <summary>
    /// Uses the same lazy pattern with a separate instance marked as the update guide, and never
    /// passes a close action.
    /// </summary>
    private void OpenUpdateGuide(string assetName)
    {
        if (updateGuideView == null)
        {
            updateGuideView = Utility.InstantiateGetComponent<WarGuideView>(gameObject, warGuidePanelPrefab.gameObject);
            updateGuideView.transform.position = new Vector3(0, 0, -400);
            updateGuideView.GuideType = WarGuideType.StrifeUpdateGuide;
        }
        updateGuideView.Open(assetName, null, true);
    }

    /// <summary>
    /// Reached from the footer through the callback set in Initialize. The panel is built and
    /// initialised once, and every call then runs Show, which reads the current strife model.
    /// </summary>
    public void OpenStrifeResultPanel()
    {
        if (strifeResultPanel == null)
        {
            strifeResultPanel = Utility.InstantiateGetComponent<StrifeResultPanelController>(gameObject, strifeResultPanelPrefab.gameObject);
            strifeResultPanel.transform.position = new Vector3(0, 0, -400);
            strifeResultPanel.Initialize();
        }
        strifeResultPanel.Show();
    }
}
