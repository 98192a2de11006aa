/*
 * Coordinates the recommended-alliance UI. It instantiates the panel under a given parent, lazily
 * loads and caches the search dialog, the mood/experience selection popup and the join-request
 * dialog from Resources, and relays choices between them. Tapping a popup item writes the id
 * straight into the current user's MoodId or ExperienceId, and the Select methods then push that
 * stored id into the search dialog and close the popup. A single opened flag blocks instantiating
 * the panel again until CloseRecommendedAlliancePanel clears it.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class RecommendedAllianceEventController : IRecommendedAlliancePopupItemEvent
{
    private RecommendedAllianceSearchDialogPanelView searchDialogPanelView;
    /// <summary>
    /// Created on first access: the prefab is loaded, pushed to the front of the root's primary
    /// panel and given the user's current mood and experience. Later accesses return the cached
    /// view. Unity's null comparison also treats a destroyed view as null, so a destroyed dialog is
    /// rebuilt.
    /// </summary>
    public RecommendedAllianceSearchDialogPanelView SearchDialogPanelView
    {
        get
        {
            if (searchDialogPanelView == null)
            {
                var obj = Resources.Load("NGUI/RecommendedAllianceSearchDialog/RecommendedAllianceSearchDialogPanel") as GameObject;
                searchDialogPanelView = NGUIUtility.PushFrontChildWidget<RecommendedAllianceSearchDialogPanelView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), obj);
                searchDialogPanelView.UpdateMood(GameModel.Current.User.MoodId);
                searchDialogPanelView.UpdateExperience(GameModel.Current.User.ExperienceId);
            }
            return searchDialogPanelView;
        }
    }

    private RecommendedAllianceSelectionPopupView recommendedAllianceSelectionPopupView;
    /// <summary>
    /// This controller is passed to the popup when it is created, so the popup gets this
    /// IRecommendedAlliancePopupItemEvent implementation to call back into.
    /// </summary>
    public RecommendedAllianceSelectionPopupView RecommendedAllianceSelectionPopupView
    {
        get
        {
            if (recommendedAllianceSelectionPopupView == null)
            {
                var obj = Resources.Load("NGUI/RecommendedAllianceProfile/RecommendedAllianceSelectionPopupView") as GameObject;
                recommendedAllianceSelectionPopupView = NGUIUtility.PushFrontChildWidget<RecommendedAllianceSelectionPopupView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), obj);
                recommendedAllianceSelectionPopupView.Initialize(this);
            }
            return recommendedAllianceSelectionPopupView;
        }
    }

    private RecommendedAllianceJoinRequestDialogPanelView joinRequestDialogPanelView;
    public RecommendedAllianceJoinRequestDialogPanelView JoinRequestDialogPanelView
    {
        get
        {
            if (joinRequestDialogPanelView == null)
            {
                var obj = Resources.Load("NGUI/RecommendedAllianceSearchDialog/RecommendedAllianceJoinRequestDialogPanel") as GameObject;
                joinRequestDialogPanelView = NGUIUtility.PushFrontChildWidget<RecommendedAllianceJoinRequestDialogPanelView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), obj);
            }
            return joinRequestDialogPanelView;
        }
    }
    
    /// <summary>
    /// Both panel and recommendedAllianceView are assigned in ShowRecommendedAllianceView.
    /// CloseRecommendedAlliancePanel and UpdateRecommendedAllianceCheckAllButtonState dereference
    /// them, so they need a panel to have been shown first.
    /// </summary>
    private EZGUI.UIPanel panel;
    private bool recommendedAlliancePanelOpened = false;

    private RecommendedAllianceView recommendedAllianceView;

    public void ShowRecommendedAllianceView(GameObject parent, List<RecommendedAlliance> list)
    {
        // While a panel is open, further calls return here, so repeated Show calls don't stack
        // duplicate panels.
        if (recommendedAlliancePanelOpened) { return; }

        recommendedAlliancePanelOpened = true;

        // Each open instantiates a new panel, because closing only deactivates the previous one.
        GameObject obj = Utility.Instantiate(null, "City/Prefabs/RecommendedAlliancePanel");

        obj.transform.parent = parent.transform;
        obj.transform.localPosition = new Vector3(0f, 0f, 0f);

        panel = obj.GetComponent<EZGUI.UIPanel>();
        recommendedAllianceView = obj.GetComponent<RecommendedAllianceView>();

        // The view is filled with the list, along with this controller for its items to call back
        // into, before BringIn runs.
        recommendedAllianceView.RefleshView(this, list);

        panel.BringIn();
    }

    /// <summary>
    /// Only clears the flag and deactivates the panel's GameObject. The object stays in the
    /// hierarchy, and the next Show instantiates another panel.
    /// </summary>
    public void CloseRecommendedAlliancePanel()
    {
        // 表示処理のみ
        recommendedAlliancePanelOpened = false;
        Utility.SetActive(panel.gameObject, false);
    }

    public void UpdateRecommendedAllianceCheckAllButtonState()
    {
        recommendedAllianceView.UpdateCheckAllButtonState();
    }

    // 気分選択モーダルを開く
    public void ShowMoodSelectionView()
    {
        CustomDebug.Log("RecommendedAllianceEventController::ShowMoodSelectionView");
        var allianceMasters = GameModel.Current.Master.SmallMasters.Data;

        // An id-0 NoCondition entry is prepended ahead of the master mood words. Id 0 is also the
        // value the search dialog's UpdateMood treats as no condition.
        var AllianceMoodWordMaster = new List<AllianceWordMaster>();
        AllianceMoodWordMaster.Add(new AllianceWordMaster(0, TermDefinition.Instance.NoCondition));
        AllianceMoodWordMaster.AddRange(allianceMasters.AllianceMoodWordMaster);

        // global:: is required because inside this class the name
        // RecommendedAllianceSelectionPopupView resolves to the property, not the type that owns
        // ItemType.
        RecommendedAllianceSelectionPopupView.Open(AllianceMoodWordMaster, GameModel.Current.User.MoodId, global::RecommendedAllianceSelectionPopupView.ItemType.Mood);
    }

    // 経験の種類選択モーダルを開く
    public void ShowExperienceSelectionView()
    {
        CustomDebug.Log("RecommendedAllianceEventController::ShowExperienceSelectionView");
        var allianceMasters = GameModel.Current.Master.SmallMasters.Data;

        var AllianceExperienceWordMaster = new List<AllianceWordMaster>();
        AllianceExperienceWordMaster.Add(new AllianceWordMaster(0, TermDefinition.Instance.NoCondition));
        AllianceExperienceWordMaster.AddRange(allianceMasters.AllianceExperienceWordMaster);

        RecommendedAllianceSelectionPopupView.Open(AllianceExperienceWordMaster, GameModel.Current.User.ExperienceId, global::RecommendedAllianceSelectionPopupView.ItemType.Experience);
    }

    /// <summary>
    /// Stores the tapped id on the user model right away. The search dialog only shows it once
    /// SelectMoodItem runs.
    /// </summary>
    public void OnTapMoodItem(int itemID)
    {
        GameModel.Current.User.MoodId = itemID;
    }

    public void OnTapExperienceItem(int itemID)
    {
        GameModel.Current.User.ExperienceId = itemID;
    }

    // Moodを選択完了
    public void SelectMoodItem()
    {
        // Reads back the id stored by OnTapMoodItem. Touching SearchDialogPanelView here creates
        // that dialog if it doesn't exist yet.
        SearchDialogPanelView.UpdateMood(GameModel.Current.User.MoodId);
        RecommendedAllianceSelectionPopupView.Close();
    }
    // Experienceを選択完了
    public void SelectExperienceItem()
    {
        // Same flow as SelectMoodItem, using the id written by OnTapExperienceItem.
        SearchDialogPanelView.UpdateExperience(GameModel.Current.User.ExperienceId);
        RecommendedAllianceSelectionPopupView.Close();
    }
}
