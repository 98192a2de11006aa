/*
 * Drives the strife information screen: it loads the strife state from the shared game model,
 * chooses which panel the view shows, and runs entry, team and dissolve requests, each answered by
 * a dialog. It acts as the view's event sink, so the view calls back into these methods for entry
 * choices, team sorting, layout changes and guides. Server calls are wrapped in Begin/EndIndicator
 * pairs, and the controller checks for errors before it uses a result. After the first info load,
 * a once-a-second coroutine watches the matching, preparation and start deadlines and raises the
 * dialog that reloads the scene or moves to the war map.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StrifeInformationController : EventDrivenBehavior, IStrifeViewEvent
{
    [SerializeField]
    private StrifeInformationView strifeInformationView = null;
    /// <summary>
    /// Assigned in Initialize from GameModel.Current.Strife; every other method reads it, so none
    /// may run before Start.
    /// </summary>
    private StrifeModel strifeModel;
    /// <summary>
    /// Sort direction for the team-select list. It persists between presses and is always sent
    /// together with memberNumberSortState, so the two sorts combine.
    /// </summary>
    private Constants.SortState averageRateSortState = Constants.SortState.Off;
    private Constants.SortState memberNumberSortState = Constants.SortState.Off;
    
    #region Unity Events

    private void Start()
    {
        Initialize();
    }

    #endregion

    #region Initialize

    /// <summary>
    /// The model is cached before the finish handler is subscribed, and AddDisposable pairs that
    /// subscription with its removal so the handler is detached when the disposables are released.
    /// The view is initialized last, once the model and war state are ready for its callbacks.
    /// </summary>
    private void Initialize()
    {
        strifeModel = GameModel.Current.Strife;
        GameModel.Current.War.IsStrife = true;
        GameModel.Current.InitializeWarLastSynchronizeTime();
        GameModel.Current.SceneChanger.AdjustScreen();
        strifeModel.OnStrifeFinished += OnStrifeFinish;
        AddDisposable(strifeModel, strife => strife.OnStrifeFinished -= OnStrifeFinish);
        GameModel.Current.War.ClearChatMessage();
        strifeInformationView.Initialize(this);
    }

    /// <summary>
    /// Refreshes the shared parts of the view first, then opens the panel for the current strife
    /// state. A state with no case here gets only the shared refresh.
    /// </summary>
    public void RefreshView()
    {
        strifeInformationView.RefreshView(strifeModel);

        var state = strifeModel.StrifeState;

        switch (state)
        {
            case StrifeModel.StrifeStates.BeforeEntry:
                strifeInformationView.OpenBeforeEntryView(strifeModel.StrifeState, strifeModel.StrifeUserInfo.Rate);
                break;

            // During entry, a player who belongs to a team sees the team member panel, which needs
            // a server fetch; a solo entrant sees the entry-finish panel straight from local data.
            case StrifeModel.StrifeStates.InEntry:
                if (strifeModel.HasEntryStrifeTeam())
                {
                    OpenTeamMemberView();
                }
                else
                {
                    OpenEntryFinishView();
                }
                break;

            case StrifeModel.StrifeStates.StrifePreparation:
                strifeInformationView.OpenPreparationView(strifeModel);
                break;

            case StrifeModel.StrifeStates.StrifeBeforeTheStart:
                strifeInformationView.OpenBeforeTheStartView(strifeModel);
                break;

            case StrifeModel.StrifeStates.StrifeInProgress:
                strifeInformationView.OpenInStrifeView(strifeModel);
                break;

            case StrifeModel.StrifeStates.StrifeFinish:
                strifeInformationView.OpenAfterStrifeView(strifeModel.StrifeState, strifeModel.GetStrifeTeamList(), strifeModel.WarResult, strifeModel.HasFinished);
                break;

            case StrifeModel.StrifeStates.RewardReceived:
                strifeInformationView.OpenRewardReceivedView(strifeModel.StrifeState, strifeModel.GetStrifeTeamList(), strifeModel.WarResult, strifeModel.HasFinished);
                break;
        }
    }

    /// <summary>
    /// Also used as a dialog callback, so it checks the state again and does nothing once entry has
    /// ended. It records the chosen sub-view in the model before fetching, which lets
    /// NextViewStateOfInEntryView toggle correctly.
    /// </summary>
    public void OpenTeamMemberView()
    {
        if (strifeModel.StrifeState != StrifeModel.StrifeStates.InEntry)
        {
            return;
        }

        strifeModel.SetStrifeViewState(StrifeInEntryView.ViewState.TeamMemberView);

        var warMatchId = (int)strifeModel.EntryedWarMatch.ScheduleId;
        var tid = (int)strifeModel.EntryTeamID;

        GameModel.Current.IndicatorController.BeginIndicator();
        // The indicator is ended before the error check, so it closes even when the fetch fails;
        // on error the panel is left unchanged.
        strifeModel.GetStrifeEntryTeamInfo(warMatchId, tid).OnComplete(t =>
        {
            GameModel.Current.IndicatorController.EndIndicator();
            if (t.Error != null) return;
            strifeInformationView.OpenInEntryView(strifeModel.StrifeState, t.Result.EntryTeamInfo.TeamRate, t.Result.EntryTeamInfo);
        });
    }

    public void OpenEntryFinishView()
    {
        if (strifeModel.StrifeState != StrifeModel.StrifeStates.InEntry)
        {
            return;
        }

        strifeModel.SetStrifeViewState(StrifeInEntryView.ViewState.EntryFinishView);
        // A null team info tells the view there is no team to show; the player's own rate takes
        // the place of the team rate.
        strifeInformationView.OpenInEntryView(strifeModel.StrifeState, strifeModel.StrifeUserInfo.Rate, null);
    }

    /// <summary>
    /// Redraws the before-entry panel, then applies the same entry method again, which reopens the
    /// appointment list on top of it.
    /// </summary>
    public void OnTapTeamSelectReturn(StrifeModel.EntryMethods entryMethod)
    {
        strifeInformationView.RefreshView(strifeModel);
        strifeInformationView.OpenBeforeEntryView(strifeModel.StrifeState, strifeModel.StrifeUserInfo.Rate);
        OnSelectEntryMethod(entryMethod);
    }

    /// <summary>
    /// Toggles between the two in-entry sub-views, using the state that NextViewStateOfInEntryView
    /// says comes next.
    /// </summary>
    public void ChangeLayoutOnStrifeInEntryView()
    {
        var nextState = strifeModel.NextViewStateOfInEntryView();

        switch (nextState)
        {
            case StrifeInEntryView.ViewState.EntryFinishView:
                OpenEntryFinishView();
                break;

            case StrifeInEntryView.ViewState.TeamMemberView:
                OpenTeamMemberView();
                break;
        }
    }

    /// <summary>
    /// Returns the label for the state the toggle would switch to, so the button names its target:
    /// the deck label when the next view is entry-finish, the team label when it is the team view.
    /// Outside InEntry it is empty.
    /// </summary>
    public string GetChangeLayoutButtonLabel()
    {
        if (strifeModel.StrifeState != StrifeModel.StrifeStates.InEntry)
        {
            return string.Empty;
        }

        var nextState = strifeModel.NextViewStateOfInEntryView();
        var terms = TermDefinition.Instance;

        switch (nextState)
        {
            case StrifeInEntryView.ViewState.EntryFinishView:
                return terms.StrifeShowDeck;

            case StrifeInEntryView.ViewState.TeamMemberView:
                return terms.StrifeShowTeam;

            default:
                return string.Empty;

        }
    }

    public bool HasEntryStrifeTeam()
    {
        return strifeModel.HasEntryStrifeTeam();
    }

    private void OnStrifeFinish()
    {
        // Closing the finish dialog reloads the scene, which rebuilds this controller from the
        // model's new state.
        GameModel.Current.ShowDialog(TermDefinition.Instance.WarFinish, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, delegate { GameModel.Current.SceneChanger.Reload(); }), null);
    }

    #endregion

    #region GetStrifeInfo

    /// <summary>
    /// Polls once per second while the screen is open. It ends when one of the deadline dialogs
    /// opens, so each dialog appears only once per run; in any other state it keeps looping without
    /// acting. If a stored time string cannot be parsed, DateTime.Parse throws and the coroutine
    /// stops.
    /// </summary>
    private IEnumerator CheckStrifeInfo()
    {
        while (true)
        {
            switch (strifeModel.StrifeState)
            {
                case StrifeModel.StrifeStates.InEntry:
                    if (OpenStrifeMatchingEndDialog())
                    {
                        yield break;
                    }
                    break;

                case StrifeModel.StrifeStates.StrifePreparation:
                    if (OpenStrifePreparationEndDialog())
                    {
                        yield break;
                    }
                    break;

                case StrifeModel.StrifeStates.StrifeBeforeTheStart:
                    if (OpenStrifeStartDialog())
                    {
                        yield break;
                    }
                    break;
            }

            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Returns true once the matching deadline is at or before GameModel.Current.Now, after it
    /// shows a dialog whose Accept button reloads the scene; otherwise it returns false and shows
    /// nothing.
    /// </summary>
    public bool OpenStrifeMatchingEndDialog()
    {
        var matchingEndDateTime = DateTime.Parse(strifeModel.WarMatchingTime);

        if (matchingEndDateTime <= GameModel.Current.Now)
        {
            GameModel.Current.ShowDialog(
                TermDefinition.Instance.StrifeMatchingTimeEndText,
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Accept,
                    t =>
                    {
                        GameModel.Current.CloseDialog();
                        GameModel.Current.SceneChanger.Reload();
                    }));

            return true;
        }

        return false;
    }

    /// <summary>
    /// Works the same way as the matching check, but against the preparation end time.
    /// </summary>
    public bool OpenStrifePreparationEndDialog()
    {
        var preparationEndDateTime = DateTime.Parse(strifeModel.WarPreparationEndTime);

        if (preparationEndDateTime <= GameModel.Current.Now)
        {
            GameModel.Current.ShowDialog(
                TermDefinition.Instance.StrifePreparationTimeEndText,
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Close,
                    t =>
                    {
                        GameModel.Current.CloseDialog();
                        GameModel.Current.SceneChanger.Reload();
                    }));

            return true;
        }

        return false;
    }

    /// <summary>
    /// When the start time has passed, the button starts the coroutine that fetches strife info and
    /// moves to the war map; the coroutine runs on this behaviour, so it keeps going after the
    /// dialog closes.
    /// </summary>
    public bool OpenStrifeStartDialog()
    {
        var startDateTime = DateTime.Parse(strifeModel.WarStartTime);

        if (startDateTime <= GameModel.Current.Now)
        {
            GameModel.Current.ShowDialog(
                TermDefinition.Instance.StrifeStart,
                new CommonDialogWindow.ButtonStruct(
                    string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.StrifeMapButtonLabel),
                    t =>
                    {
                        StartCoroutine(GetStrifeInfoAndChangeSceneToWarMap());
                        GameModel.Current.CloseDialog();
                    }));

            return true;
        }

        return false;
    }

    private IEnumerator GetStrifeInfoAndChangeSceneToWarMap()
    {
        GameModel.Current.IndicatorController.BeginIndicator();

        // Waits past the client/server clock difference before asking the server. TotalSeconds is
        // truncated toward zero, so a difference of -3.7 s gives -3, Abs gives 3, and the wait is
        // 4 seconds.
        var diff = (int)GameModel.Current.TimeDifferenceWithServer.TotalSeconds;
        yield return new WaitForSeconds(Mathf.Abs(diff) + 1);

        strifeModel.GetStrifeInfo().OnComplete(t =>
        {
            GameModel.Current.IndicatorController.EndIndicator();
            // On a failed fetch the indicator is already closed and the scene stays as it is.
            if (t.Error != null) return;
            ChangeSceneToWarMap();
        });
    }

    /// <summary>
    /// Synchronizes strife data first, then centres the map on the player's current village so
    /// WarMap opens on that tile.
    /// </summary>
    private void ChangeSceneToWarMap()
    {
        GameModel.Current.IndicatorController.BeginIndicator();
        GameModel.Current.StrifeSynchronize().OnComplete(t =>
        {
            GameModel.Current.IndicatorController.EndIndicator();
            if (t.Error != null) return;

            var mapModel = GameModel.Current.War.MapModel;
            IVillage currentVillage = mapModel.Village.CurrentVillage;
            mapModel.CurrentTilePoint = new Point(currentVillage.VillageX, currentVillage.VillageY);

            GameModel.Current.SceneChanger.ChangeSceneAfterPop("WarMap");
        });
    }

    #endregion

    #region RegisterStrife

    /// <summary>
    /// Loads the strife info when the view starts. On error it still reports the scene as ready, so
    /// the scene change never waits forever. On success it restarts the deadline poll, shows any
    /// server message, opens the result panel while the result's open flag is not set, shows any
    /// guides the player has not yet seen, and refreshes before it reports ready.
    /// </summary>
    public void OnViewInitialize()
    {
        strifeModel.GetStrifeInfo().OnComplete(t =>
	    {
	        if (t.Error != null)
	        {
	           GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
	           return;
	        }

	        // StopAllCoroutines ends any earlier poll, and any other coroutine on this behaviour,
	        // so only one CheckStrifeInfo runs after repeated loads.
	        StopAllCoroutines();
	        StartCoroutine(CheckStrifeInfo());

	        var errorMessage = t.Result.ErrorMessage;
	        
	        if(!string.IsNullOrEmpty(errorMessage))
	        {
	            GameModel.Current.ShowOkDialog(errorMessage, delegate { GameModel.Current.CloseDialog(); });
	        }
	        
	        if(strifeModel.WarResult != null && !strifeModel.WarResult.ExsistOpenFlag)
	        {
	            strifeInformationView.OpenStrifeResultPanel();	
	        }
	        
	        OpenGuide(false);

	        RefreshView();

	        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
	    });
    }

    /// <summary>
    /// Free (solo) entry for a match. A non-null server message counts as failure and goes to
    /// ShowErrorDialog, which reloads the scene.
    /// </summary>
    public void RegisterStrife(int scheduleID, string startTimeStr, string matchingTimeStr)
    {
        GameModel.Current.IndicatorController.BeginIndicator();
        strifeModel.RegisterStrife(scheduleID).OnComplete(r =>
        {
            GameModel.Current.IndicatorController.EndIndicator();
            if (r.Error != null) return;

			if (r.Result.ErrorMessage != null)
			{
				this.ShowErrorDialog(r.Result.ErrorMessage);
				return;
			}

			ShowRegisterStrifeDialogSuccess(startTimeStr, matchingTimeStr);
        });
    }

    public void CreateStrifeTeam(int scheduleID, string teamName)
    {
        GameModel.Current.IndicatorController.BeginIndicator();

        strifeModel.CreateStrifeTeam(scheduleID, teamName).OnComplete(t =>
        {
            GameModel.Current.IndicatorController.EndIndicator();
            if (t.Error != null) return;

            if (t.Result.ErrorMessage != null)
            {
                this.ShowErrorDialog(t.Result.ErrorMessage);
                return;
            }

            // The match start time is reduced to 24-hour "HH:mm", so a start at 20:30 shows as
            // "20:30".
            var warTime = DateTime.Parse(t.Result.WarMatch.StartTime).ToString("HH:mm");
            OpenCreateTeamEntryCompletionDialog(warTime, t.Result.EntryTeamInfo);
        });
    }

    private void OpenCreateTeamEntryCompletionDialog(string warTime, StrifeEntryTeamInfo teamInfo)
    {
        // Closing the dialog opens the entry-finish view, and that view only opens while the state
        // is still InEntry.
        GameModel.Current.ShowOkDialog(GenerateCreateTeamEntryCompletionText(warTime, teamInfo.TeamName), OpenEntryFinishView, CommonDialogWindow.DialogSize.Large);
    }

    /// <summary>
    /// Builds the message in this order: bracketed time, bracketed team name, completion text, then
    /// the tag and the caution text, with a line break between each part.
    /// </summary>
    private string GenerateCreateTeamEntryCompletionText(string warStartTime, string teamName)
    {
        var terms = TermDefinition.Instance;
        return string.Format(terms.StrifeWordInSquareBrackets, warStartTime) 
            + terms.LineBreak
            + string.Format(terms.StrifeWordInSquareBrackets, teamName)
            + terms.LineBreak
            + terms.StrifeCreateTeamCompletionDialog
            + terms.LineBreak
            + "[#FF3C3C]" 
            + terms.StrifeCreateTeamCompletionDialogCaution;
    }

    public void RegisterStrifeTeam(int scheduleID, int teamID)
    {
        GameModel.Current.IndicatorController.BeginIndicator();

        strifeModel.RegisterStrifeTeam(scheduleID, teamID).OnComplete(t =>
        {
            GameModel.Current.IndicatorController.EndIndicator();
            // This callback checks t.Error first, then ErrorMessage, before reading t.Result.
            if (t.Error != null) return;
            if (t.Result.ErrorMessage != null)
            {
                this.ShowErrorDialog(t.Result.ErrorMessage);
                return;
            }

            OpenSelectTeamEntryCompletionDialog(t.Result.EntryTeamInfo.TeamName);
        });
    }

    private void OpenSelectTeamEntryCompletionDialog(string teamName)
    {
        // Joining an existing team ends on the team member view instead of the entry-finish view.
        GameModel.Current.ShowOkDialog(GenerateSelectTeamEntryCompletionText(teamName), OpenTeamMemberView, CommonDialogWindow.DialogSize.Large);
    }

    private string GenerateSelectTeamEntryCompletionText(string teamName)
    {
        var terms = TermDefinition.Instance;
        return string.Format(terms.StrifeWordInSquareBrackets, teamName)
            +terms.LineBreak
            +terms.StrifeSelectTeamCompletionDialog
            +terms.LineBreak
            +"[#FF3C3C]"
            + terms.StrifeSelectTeamCompletionDialogCaution;
    }

    #endregion

    #region DissolveEntry

    /// <summary>
    /// Asks for confirmation first. A team member gets an extra caution line, and confirming
    /// dissolves the team entry; a solo entrant's confirmation cancels the solo entry.
    /// </summary>
    public void DissolveEntry()
    {
        var terms = TermDefinition.Instance;
        var isInTeam = strifeModel.HasEntryStrifeTeam();
        var descriptionForEntry = terms.StrifeDissolveConfirmDialogDescription;
        var descriptionForEntryTeam = isInTeam ? terms.LineBreak + "[#FF3C3C]" + terms.StrifeDissolveDialogCautionEntryTeam : string.Empty;
        // The cast gives the conditional a delegate type; without it, neither method group has a
        // type for var to take.
        var confirmEvent = isInTeam ? DissolveStrifeTeam : (Action)DissolveStrife;
        GameModel.Current.ShowConfirmDialog(descriptionForEntry + descriptionForEntryTeam, confirmEvent);
    }

    private void DissolveStrife()
    {
        GameModel.Current.IndicatorController.BeginIndicator();
        strifeModel.DissolveStrife().OnComplete(r =>
        {
            GameModel.Current.IndicatorController.EndIndicator();
            if (r.Error != null) return;

			if (r.Result.ErrorMessage != null)
			{
				this.ShowErrorDialog(r.Result.ErrorMessage);
				return;
			}

			ShowSuccessDialogOfDissolveStrife();
        });
    }

    private void DissolveStrifeTeam()
    {
        GameModel.Current.IndicatorController.BeginIndicator();
        strifeModel.DissolveStrifeTeam().OnComplete(t =>
        {
            GameModel.Current.IndicatorController.EndIndicator();
            if (t.Error != null) return;

            // An empty message also counts as success here, while the register and create paths
            // treat only null as success.
            if(!string.IsNullOrEmpty(t.Result.ErrorMessage))
            {
                this.ShowErrorDialog(t.Result.ErrorMessage);
                return;
            }

            ShowSuccessDialogOfDissolveStrifeTeam();
        });
    }

    private void ShowRegisterStrifeDialogSuccess(string startTimeStr, string matchingTimeStr)
    {
        GameModel.Current.ShowOkDialog(
            string.Format(
                TermDefinition.Instance.StrifeEntryedConfirmDialogDescription,
                startTimeStr,
                matchingTimeStr,
                "[#FF3C3C]"
                ),
            OpenEntryFinishView, CommonDialogWindow.DialogSize.MiddleWide);
    }

    private void ShowSuccessDialogOfDissolveStrife()
    {
        // After a cancel, the view is refreshed from the model instead of reloading the scene.
        GameModel.Current.ShowOkDialog(TermDefinition.Instance.DuelCancelDialogCompleteMessage, RefreshView);
    }

    private void ShowSuccessDialogOfDissolveStrifeTeam()
    {
        GameModel.Current.ShowOkDialog(TermDefinition.Instance.StrifeDissolveTeamCompletionDialog, RefreshView);
    }

    #endregion

    #region In Entry View

    public void OnOpenStrifeEntryMethodSelectionView()
    {
        var canTeamEntry = strifeModel.CanTeamEntry;
        strifeInformationView.OpenStrifeEntryMethodSelectionView(canTeamEntry);
    }

    /// <summary>
    /// Stores the method in the model, because OnSelectWarMatch later branches on
    /// strifeModel.EntryMethod, not on this argument.
    /// </summary>
    public void OnSelectEntryMethod(StrifeModel.EntryMethods entryMethod)
    {
        strifeModel.SetEntryMethod(entryMethod);
        strifeInformationView.OpenStrifeAppointmentView(strifeModel.WarMatches, entryMethod);
    }

    /// <summary>
    /// Free entry asks for confirmation with times shown as "HH:mm"; team creation asks for a name
    /// first; team selection fetches the joinable teams for that match and passes the team size
    /// limit to the view.
    /// </summary>
    public void OnSelectWarMatch(WarMatch warMatch)
    {
        switch (strifeModel.EntryMethod)
        {
            case StrifeModel.EntryMethods.FreeEntry:
                ShowEntryAppointmentConfirmDialog(warMatch.ScheduleId, DateTime.Parse(warMatch.StartTime).ToString("HH:mm"), DateTime.Parse(warMatch.MatchingTime).ToString("HH:mm"));
                break;

            case StrifeModel.EntryMethods.CreateTeam:
                strifeInformationView.OpenStrifeInputTeamNameView(warMatch);
                break;

            case StrifeModel.EntryMethods.SelectTeam:
                GameModel.Current.IndicatorController.BeginIndicator();
                strifeModel.GetStrifeEntryTeamInfoList(warMatch.ScheduleId).OnComplete(t =>
                {
                    GameModel.Current.IndicatorController.EndIndicator();
                    if (t.Error != null) return;
                    strifeInformationView.OpenTeamSelectView(warMatch, t.Result.EntryTeamInfos, strifeModel.StrifeInfo.MaxTeamMemberNum);
                });
                break;
        }
    }

    public void OnTapSortOfTeamSelectView()
    {
    }

    #endregion

    #region After Strife Finish

    /// <summary>
    /// Starts the same delayed fetch and synchronize sequence as the start dialog.
    /// </summary>
    public void ChangeSceneToWarMapAfterSynchronize()
    {
        StartCoroutine(GetStrifeInfoAndChangeSceneToWarMap());
    }

    #endregion

    public TimeSpan GetMatchingRemainingTime()
    {
        return strifeModel.GetMatchingRemainingTime();
    }

    /// <summary>
    /// Every server-side error message ends in a scene reload once the player presses OK.
    /// </summary>
    private void ShowErrorDialog(string errorMessage)
    {
        GameModel.Current.Dialog.ShowOkDialog(errorMessage, GameModel.Current.SceneChanger.Reload);
    }

    private void ShowEntryAppointmentConfirmDialog(int scheduleID, string startTimeStr, string matchingTimeStr)
    {
        GameModel.Current.ShowConfirmDialog(
            string.Format(TermDefinition.Instance.StrifeEntryConfirmDialogDescription, startTimeStr), 
            () => RegisterStrife(scheduleID, startTimeStr, matchingTimeStr), 
            CommonDialogWindow.DialogSize.SmallWide);
    }

    /// <summary>
    /// Moves this sort to its next state, rebuilds the list from both sort states, and updates both
    /// button colours before the list is redrawn.
    /// </summary>
    public void OnAverageRateSortButton(StrifeTeamSelectView view)
    {
        averageRateSortState = averageRateSortState.Next();
        var refinedList = strifeModel.GetSortedStrifeTeamInfoList(averageRateSortState, memberNumberSortState);
        view.SetSortButtonColor(averageRateSortState, memberNumberSortState);
        view.RefreshTeamList(refinedList, () => view.OnSortAverageRateButtonComplete());
    }

    public void OnMemberNumberSortButton(StrifeTeamSelectView view)
    {
        memberNumberSortState = memberNumberSortState.Next();
        var refinedList = strifeModel.GetSortedStrifeTeamInfoList(averageRateSortState, memberNumberSortState);
        view.SetSortButtonColor(averageRateSortState, memberNumberSortState);
        view.RefreshTeamList(refinedList, () => view.OnSortmemberNumberButtonComplete());
    }

    /// <summary>
    /// Trims the name, or returns empty when it is null or only whitespace; "  abc " becomes "abc"
    /// and "   " becomes "".
    /// </summary>
    public string ValidateTeamName(string value)
    {
        return IsNullOrWhiteSpace(value) ? string.Empty : value.Trim();
    }

    private bool IsNullOrWhiteSpace(string value)
    {
        return value == null || value.Trim() == string.Empty;
    }

    /// <summary>
    /// With showAll, both guides are shown, and the update guide is left out only when RuleVersion
    /// is 0. Otherwise each guide is shown once: the main guide while IsFirstStrifePlayGuide is
    /// set, and the update guide while the watched version is below the current one. Both flags are
    /// updated before the view opens. For example, at version 2 with watched 1, the first call
    /// shows "strifeguide" and "strifeupdateguide2", and a later call passes null for both.
    /// </summary>
    public void OpenGuide(bool showAll = true)
    {
	    var model = strifeModel;
	    var view = strifeInformationView;

        var version = model.RuleVersion;
        var guideKey = "strifeguide";
        var versionGuideKey = "strifeupdateguide" + version;

        if (showAll)
        {
            if (version == 0)
            {
                view.OpenGuide(guideKey, null);
            }
            else
            {
                view.OpenGuide(guideKey, versionGuideKey);
            }
        }
        else
        {
            if (model.IsFirstStrifePlayGuide)
            {
                model.IsFirstStrifePlayGuide = false;
            }
            else
            {
                guideKey = null;
            }

            if (model.WatchedStrifeGuideRuleVersion < version)
            {
                model.WatchedStrifeGuideRuleVersion = version;
            }
            else
            {
                versionGuideKey = null;
            }

            view.OpenGuide(guideKey, versionGuideKey);
        }
    }
}
