/*
 * Drives the war information screen. On start it clears the strife flag and the sync time, wires
 * the strife, exit and help buttons, and subscribes to the war-finished event, then requests war
 * info from the server. When the reply succeeds it starts the CheckWarInfo poller, may open the
 * result panel, fills the view and shows any guide not yet seen. The scene is reported ready
 * either way. The poller shows the preparation-end and war-start dialogs as their deadlines pass,
 * and the start dialog's button waits out the server clock gap, fetches war info again,
 * synchronizes and moves to the war map scene.
 */
using System;
using System.Collections;
using EZGUI;
using Solleren.IteratorTasks;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class WarInformationController : EventDrivenBehavior
{
    [SerializeField]
    private WarInformationView warInformationView;

    [SerializeField]
    private UIButton helpButton;

    [SerializeField]
    private CommonUIButton strifeButton;

    [SerializeField]
    private CommonUIButton exitButton;
    
    [SerializeField]
    private GameObject warResultPanelPrefab;
    
    /// <summary>
    /// Created on the first OpenWarResultPanel call and reused on later calls.
    /// </summary>
    private WarResultPanelController warResultPanel;

    private void Start()
    {
        this.Initialize();
    }

    public void Initialize()
    {
        // WarRemainingTimeView reads this flag in its Start to choose between war and strife
        // timing.
        GameModel.Current.War.IsStrife = false;
        GameModel.Current.InitializeWarLastSynchronizeTime();

        strifeButton.SetInputDelegate(OnStrifeButton);
        strifeButton.Text = string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Title_Strife);

        exitButton.SetInputDelegate(OnExitButton);
        exitButton.Text = string.Format(TermDefinition.Instance.BackTo, TermDefinition.Instance.City);

        this.helpButton.SetInputDelegate(this.OnHelpButton);

        GameModel.Current.SceneChanger.AdjustScreen();

        GameModel.Current.War.OnWarFinished += OnWarFinish;
        // Registers the matching unsubscribe with AddDisposable, so the handler on the shared war
        // model is removed together with this controller's disposables.
        this.AddDisposable(GameModel.Current.War, war => war.OnWarFinished -= OnWarFinish);

        GameModel.Current.War.ClearChatMessage();
        GameModel.Current.War.GetWarInfo().OnComplete(response =>
        {
            if (response.Error == null)
            {
                // Stops any earlier poller, so a repeated Initialize does not leave two
                // CheckWarInfo loops running.
                this.StopAllCoroutines();
                this.StartCoroutine(this.CheckWarInfo());

                var war = GameModel.Current.War;
                // The result panel opens by itself only when a result exists and its
                // ExsistOpenFlag is false.
                if (war.WarResult != null && war.WarResult.ExsistOpenFlag == false)
                {
                    this.OpenWarResultPanel();
                }

                Utility.SetActiveSelf(strifeButton.gameObject, response.Result.IsVisibleStrifeButton);

                // The view is filled only on success; after an error it is left as it was.
                warInformationView.Initialize(this);
                warInformationView.SetParams();

                // Passing false shows each guide only if it has not been seen yet; the help button
                // passes true.
                this.OpenGuide(false);
            }

            // Called whether or not the request failed, so the scene change completes in both
            // cases.
            GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
        });
    }

    /// <summary>
    /// Polls once a second for the moment a deadline passes. The loop ends once the start dialog is
    /// shown and waits while the preparation end dialog is open, so each dialog appears only once
    /// per loop.
    /// </summary>
    private IEnumerator CheckWarInfo()
    {
        while (true)
        {
            switch (GameModel.Current.War.WarState)
            {
                // Before matching there is no deadline to check, so the loop just keeps polling.
                case WarModel.WarStates.BeforeMatch:
                    break;
                case WarModel.WarStates.WarPreparation:
                    if (this.OpenWarPreparationEndDialog())
                    {
                        // The dialog's Close button sets the state to WarBeforeTheStart, which
                        // ends this frame-by-frame wait; the next pass then checks the start time.
                        while (GameModel.Current.War.WarState == WarModel.WarStates.WarPreparation)
                        {
                            yield return null;
                        }
                    }
                    break;

                case WarModel.WarStates.WarBeforeTheStart:
                    if (this.OpenWarStartDialog())
                    {
                        yield break;
                    }
                    break;

            }

            // One-second pause between deadline checks.
            yield return new WaitForSeconds(1);
        }
    }

    public void OpenWarResultPanel()
    {
        if (warResultPanel == null)
        {
            warResultPanel = Utility.InstantiateGetComponent<WarResultPanelController>(this.gameObject, warResultPanelPrefab);

            // Placed at z -400, the same depth WarInformationView uses for its guide panels.
            warResultPanel.transform.position = new Vector3(0.0f, 0.0f, -400.0f);

            warResultPanel.Initialize();
        }

        warResultPanel.Show();
    }
    
    /// <summary>
    /// ウォー開始確認
    /// </summary>
    public bool OpenWarStartDialog()
    {
        var startTime = DateTime.Parse(GameModel.Current.War.WarStartTime);
        // The start time is compared with GameModel.Current.Now, so a start already past at the
        // first poll shows the dialog right away.
        if (startTime <= GameModel.Current.Now)
        {
            GameModel.Current.ShowDialog(TermDefinition.Instance.WarStart,
                                         new CommonDialogWindow.ButtonStruct(
                                             string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.WarMap),
                                             t =>
                                             {
                                                 // The coroutine runs on this controller, and the
                                                 // dialog closes right after it starts.
                                                 this.StartCoroutine(this.GetWarInfoAndChangeSceneToWarMap());
                                                 GameModel.Current.CloseDialog();
                                             }));
            
            return true;
        }

        return false;
    }

    /// <summary>
    /// ウォー準備時間終了確認
    /// </summary>
    public bool OpenWarPreparationEndDialog()
    {
        var warPreparationEndTime = DateTime.Parse(GameModel.Current.War.WarPreparationEndTime);
        if (warPreparationEndTime <= GameModel.Current.Now)
        {
            var warStartTime = DateTime.Parse(GameModel.Current.War.WarStartTime);
            // Only the Minutes component of the gap is shown: a preparation end of 12:00 and a
            // start of 12:10 give 10, and a gap of 1h05m gives 5.
            var timeSpan = warStartTime - warPreparationEndTime;

            GameModel.Current.ShowDialog(
                string.Format(TermDefinition.Instance.WarPreparationEnd, timeSpan.Minutes),
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Close,
                    t =>
                    {
                        GameModel.Current.CloseDialog();
                        // This state change ends the waiting loop in CheckWarInfo.
                        GameModel.Current.War.WarState = WarModel.WarStates.WarBeforeTheStart;
                    }));

            return true;
        }

        return false;
    }
    
    /// <summary>
    /// ウォーマップへと移行
    /// </summary>
    public void ChangeSceneToWarMap()
    {
        GameModel.Current.IndicatorController.BeginIndicator();

        GameModel.Current.WarSynchronize().OnComplete(t =>
        {
            // The indicator is ended whether or not synchronization succeeded.
            GameModel.Current.IndicatorController.EndIndicator();

            if (t.Error == null)
            {
                var map = GameModel.Current.War.MapModel;
                var village = GameModel.Current.War.MapModel.Village.CurrentVillage;

                // Sets the map's current tile to the current village's coordinates before the
                // WarMap scene loads.
                map.CurrentTilePoint = new Point(village.VillageX, village.VillageY);
                GameModel.Current.SceneChanger.Change("WarMap");
            }
        });
    }
    
    private IEnumerator GetWarInfoAndChangeSceneToWarMap()
    {
        GameModel.Current.IndicatorController.BeginIndicator();

        // サーバーとmobileの時刻をあわせる為、差分分待機
        var diff = (int)GameModel.Current.TimeDifferenceWithServer.TotalSeconds;
        // The cast truncates, so a difference of -2.7 s becomes -2 and the wait is 3 s; with no
        // difference the wait is 1 s.
        yield return new WaitForSeconds(Mathf.Abs(diff) + 1);

        GameModel.Current.War.GetWarInfo().OnComplete(t =>
        {
            // Ends the indicator begun at the top of this coroutine; ChangeSceneToWarMap then
            // begins its own.
            GameModel.Current.IndicatorController.EndIndicator();
            if (t.Error == null)
            {
                ChangeSceneToWarMap();
            }
        });
    }
    
    /// <summary>
    /// With showAll both guides open regardless of what was seen, except that the update guide is
    /// dropped when the rule version is 0. With false, the play guide opens only while
    /// IsFirstWarPlayGuide is true, and this clears the flag. The update guide opens only when the
    /// rule version is above the watched one: watched 2 and rule 3 opens warupdateguide3 and
    /// records 3, and a later call opens neither.
    /// </summary>
    public void OpenGuide(bool showAll = true)
    {
        var war = GameModel.Current.War;
        var ruleVersion = war.RuleVersion;

        string playGuideName = "warguide";
        string updateGuideName = "warupdateguide" + ruleVersion;

        if (showAll)
        {
            warInformationView.OpenGuide(playGuideName, ruleVersion == 0 ? null : updateGuideName);
            return;
        }

        if (war.IsFirstWarPlayGuide)
        {
            war.IsFirstWarPlayGuide = false;
        }
        else
        {
            playGuideName = null;
        }

        if (war.WatchedWarGuideRuleVersion < ruleVersion)
        {
            war.WatchedWarGuideRuleVersion = ruleVersion;
        }
        else
        {
            updateGuideName = null;
        }

        warInformationView.OpenGuide(playGuideName, updateGuideName);
    }

    private void OnStrifeButton(ref POINTER_INFO ptr)
    {
        // Only taps act; other pointer events are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.ChangeSceneAfterPop("StrifeInformation");
        }
    }

    private void OnExitButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("City");
        }
    }

    // ヘルプ表示ボタン
    private void OnHelpButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            OpenGuide();
        }
    }
    
    private void OnWarFinish()
    {
        // Raised through the war model's OnWarFinished; the dialog's Close button calls
        // SceneChanger.Reload.
        GameModel.Current.ShowDialog(TermDefinition.Instance.WarFinish,
                                     new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, s => GameModel.Current.SceneChanger.Reload()));
    }
}
