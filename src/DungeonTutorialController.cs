/*
 * Drives the dungeon-entry tutorial for the dungeon screen; the handler spawns guides only for key
 * quest 26. Initialize must run first: it stores the controller, creates the list that tracks
 * spawned guides and subscribes the handler to DungeonEntryTutorialChanged. UpdateTutorial picks
 * which steps to show from the dungeon's queue state and raises that event. The handler spawns
 * guide views through the overlay camera and records them so RemoveTutorialGuide can destroy them.
 * UpdateDungeonTutorialCompleted offers the goto-quest dialog once the quest is complete.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Infrastructure;
using System;

public class DungeonTutorialController : EventDrivenBehavior
{

    #region Private Field Variables

    private DungeonController dungeonController;
    private HuntTimeSelectionView huntTimeSelectionView;
    private DungeonUnitSelectionView dungeonUnitSelectionView;


    #endregion

    #region Private Field References
    TutorialView tutorialView;
    bool isCreated;
    #endregion

    /// <summary>
    /// Holds every guide spawned by the handler so RemoveTutorialGuide can destroy them. It is null
    /// until Initialize runs.
    /// </summary>
    List<GameObject> viewList;

    #region Public Properties
    public event System.Action<Tutorial, Vector3> DungeonEntryTutorialChanged;
    /// <summary>
    /// Set by callers; UpdateDungeonTutorialCompleted acts only when it is true.
    /// </summary>
    public bool WasDungeonEntryQuestActive { get; set; }

    #endregion

    public void Initialize(DungeonController controller)
    {
        CustomDebug.Log("Initialize", "#00ff00");
        dungeonController = controller;
        viewList = new List<GameObject>();

        // The event is subscribed whether or not the quest is active, so UpdateTutorial can raise
        // it once the quest becomes active later (a synchronize while in this scene).
        DungeonEntryTutorialChanged += OnTutorialIndexChanged;
        if (GameModel.Current.User.IsActiveKeyQuest(Solleren.TSS.ViewModels.QuestID.DungeonEntry) == true)
        {
            UpdateTutorial();
        }
    }


    public void OnTutorialIndexChanged(Tutorial tutorial, Vector3 pos)
    {
        CustomDebug.Log("OnTutorialIndexChanged", "#00ff00");
        if (tutorial == null)
        {
            CustomDebug.Log("Tutorial is null.", "#00ff00");
            RemoveTutorialGuide();
        }
        else
        {
            CustomDebug.Log("Name: " + tutorial.Name, "#00ff00");
            var questInfo = GameModel.Current.User.KeyQuest;
            if (questInfo == null) return;
            // Steps for another quest or a completed one are dropped, and only quest 26 spawns a
            // guide.
            if (questInfo.QuestId != (int)tutorial.QuestID) return;
            if (questInfo.IsComplete) return;

            if (questInfo.QuestId == 26)
            {
                if (!tutorial.Duplicate) RemoveTutorialGuide();
                tutorialView = EZGUIOverlayCamera.InstantiateGetComponent<TutorialView>("Common/Prefabs/TutorialGuide", false);
                viewList.Add(tutorialView.gameObject);

                if (tutorial != null)
                {
                    tutorialView.Show(tutorial, pos);
                    // After Show, the guide and all its children are moved to layer 10.
                    Utility.ChangeLayersRecursively(tutorialView.transform, 10);
                }
                else
                    tutorialView.Hide();

            }
        }
    }

    private void RemoveTutorialGuide()
    {
        foreach (var item in viewList)
        {
            GameObject.Destroy(item);
        }
        // Clearing the list stops destroyed objects from being destroyed again on the next
        // removal.
        viewList.Clear();
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    public void UpdateTutorial()
    {
        CustomDebug.Log("UpdateTutorial", "#00ff00");
        if (!GameModel.Current.User.IsActiveKeyQuest(Solleren.TSS.ViewModels.QuestID.DungeonEntry))
        {
            return;
        }

        // The search marker is placed at this touch position, while the balloons use a default
        // position built from its z of -1.
        Vector3 dungeonTouchPosition = new Vector3(125.0f, 20.0f, -1.0f);
        // With a dungeon queue present, only the hunting balloon is shown. Otherwise the search
        // marker is raised and then the search balloon, so the balloon's Duplicate flag decides
        // whether the marker stays.
        if (dungeonController.Model.HasAnyDungeonQueue == true)
        {
            Tutorial tutorial = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DungeonHuntingBalloon);
            if (tutorial != null)
            {
                DungeonEntryTutorialChanged(tutorial, TutorialViewModel.DefaultBalloonPosision(dungeonTouchPosition.z));
            }
        }
        else
        {
            Tutorial tutorial = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DungeonSearch);
            if (tutorial != null)
            {
                DungeonEntryTutorialChanged(tutorial, dungeonTouchPosition);
            }

            tutorial = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DungeonSearchBalloon);
            if (tutorial != null)
            {
                DungeonEntryTutorialChanged(tutorial, TutorialViewModel.DefaultBalloonPosision(dungeonTouchPosition.z));
            }
        }
    }

    public void UpdateDungeonTutorialCompleted()
    {
        CustomDebug.Log("UpdateDungeonTutorialCompleted", "#00ff00");

        // The dialog opens only if the user is still in the tutorial, the dungeon-entry quest was
        // flagged active and the key quest now reports complete.
        if (GameModel.Current.User.IsTutorial && WasDungeonEntryQuestActive)
        {
            if (GameModel.Current.User.KeyQuest != null &&
                GameModel.Current.User.KeyQuest.IsComplete)
            {
                GameModel.Current.User.ShowGotoQuestDialogFromTutorial();
            }
        }
    }

}
