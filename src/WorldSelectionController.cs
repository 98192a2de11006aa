/*
 * Runs the world selection screen. Start restores login flags from PlayerPrefs and fetches the
 * world list, then either logs back into the last world or shows the list, adding a recommended
 * world for users registered in none. Each LateUpdate reads the scroll list's snapped item, makes
 * that world current in GameModel and sets which buttons are shown and enabled. A tap on enter
 * runs the LoginWorld coroutine, which picks the next scene. A tap on register goes to
 * StartRegister, with split/union worlds passing through a description panel first; both panels
 * load world setting masters through GetWorldSettingMaster.
 */
#pragma warning disable 168
#pragma warning disable 219

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using EZGUI;
using static CommonDialogWindow;
using Solleren.IteratorTasks;
using Solleren.Extensions;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.Models.KPI;

public class WorldSelectionController : MonoBehaviour
{
    [SerializeField] WorldListView listView;
    [SerializeField] WorldDetailView detailView;
    [SerializeField] RecommendedWorldView recommendedWorldView;
    [SerializeField] UIButton startButton;
    [SerializeField] UIButton registButton;
    [SerializeField] UIButton backButton;
    [SerializeField] UIButton worldDetailButton;
    [SerializeField] GameObject worldDescriptionPanelObj;
    [SerializeField] GameObject worldDetailPanelPrefab;
    [SerializeField] UIButton cpLogButton;

    /// <summary>
    /// Created lazily on first read by pushing the prefab as a child panel in front of the primary
    /// camera; later reads reuse the cached instance, so the panel is built at most once per
    /// controller.
    /// </summary>
    WorldDescriptionPanelView WorldDescriptionPanel
    {
        get
        {
            return _worldDescriptionPanel
                ?? (_worldDescriptionPanel = NGUIUtility.PushFrontChildPanelToPrimaryCamera<WorldDescriptionPanelView>(NGUIUtility.Root, worldDescriptionPanelObj));
        }
    }
    private WorldDescriptionPanelView _worldDescriptionPanel = null;

    /// <summary>
    /// Same lazy pattern as WorldDescriptionPanel, built from worldDetailPanelPrefab on first use
    /// by OnWorldDetail.
    /// </summary>
    private WorldDetailPanelView WorldDetailPanel
    {
        get
        {
            return _worldDetailPanel
                ?? (_worldDetailPanel = NGUIUtility.PushFrontChildPanelToPrimaryCamera<WorldDetailPanelView>(NGUIUtility.Root, worldDetailPanelPrefab));
        }
    }
    private WorldDetailPanelView _worldDetailPanel = null;

    /// <summary>
    /// Stays null until the world list task completes, and UpdateSelectedWorld does nothing while
    /// it is null; it is indexed by the snapped scroll item's Index, matching the list passed to
    /// listView.SetData.
    /// </summary>
    List<GameWorld> _gameWorldList = null;
    UIScrollList scrollList = null;
    /// <summary>
    /// Starts at -1 so the first snapped item always differs and triggers a refresh of the detail
    /// view and buttons.
    /// </summary>
    int lastSelectedIndex = -1;
    /// <summary>
    /// Also read by NextScene to choose a forced scene change and passed to ProfileController for
    /// history mode.
    /// </summary>
    bool isAutoLogin = false; // 自動ログインしたかのフラグ
    /// <summary>
    /// While true, UpdateSelectedWorld skips selection handling and only polls whether the
    /// recommended view is still active.
    /// </summary>
    bool isShowRecommendedWorldFlag = false; // おすすめワールドを表示したかのフラグ
    ICPLogEvent cpLogEventInterface = null;

    void OnDestroy()
    {
        listView = null;
        detailView = null;
        recommendedWorldView = null;
        startButton = null;
        registButton = null;
        backButton = null;
        worldDetailButton = null;
        _gameWorldList = null;
        scrollList = null;
        cpLogEventInterface = null;
    }

    // Use this for initialization
    void Start()
    {
        GameModel.Current.KpiDriver.LogEvent("WorldSelectionStart");
        GameModel.Current.SceneChanger.AdjustScreen();

        startButton.Text = TermDefinition.Instance.EnterToGame;
        registButton.Text = TermDefinition.Instance.Register;
        backButton.Text = TermDefinition.Instance.Back;
        worldDetailButton.Text = TermDefinition.Instance.ConfirmDetails;

        // Each handler checks for a TAP event itself, because the delegate is called for other
        // pointer events as well.
        startButton.SetInputDelegate(OnGameStart);
        registButton.SetInputDelegate(OnRegister);
        backButton.SetInputDelegate(GotoSceneStart);
        worldDetailButton.SetInputDelegate(OnWorldDetail);

        // ワールドに新規参加するときは登録だけ、既に登録済みの場合は入場だけ表示する
        startButton.Hide(true);
        registButton.Hide(false);
        worldDetailButton.Hide(false);

        GameModel.Current.ResetHtmlAndAPIBaseURL();
        if (!PlayerPrefs.HasKey("FirstOwnerId") || !PlayerPrefs.HasKey("IsActivated"))
        {
            // ウェルカムリクエストを投げていない場合は最初からやり直し
            var e = new RpcoderException("RESTART", TermDefinition.Instance.ErrorLoginToken);
            // The early return stops Start here, so no world list is requested and the CP log
            // button is never wired.
            GameModel.Current.HandleRpcoderException(e);
            return;
        }
        GameModel.Current.LoginInfo.FirstOwnerID = PlayerPrefs.GetString("FirstOwnerId");
        // Stored as an int; any nonzero value reads as activated.
        GameModel.Current.LoginInfo.IsActivated = (PlayerPrefs.GetInt("IsActivated") != 0);

        cpLogEventInterface = new CPLogController();
        cpLogButton.Text = TermDefinition.Instance.CPLogButtonText;
        cpLogButton.SetInputDelegate(OnCpLogButton);

        var worldsTask = GameModel.Current.GetGameWorldList();

        // When auto-login succeeds the list is not filled and NotifyThatSceneChangeIsReady is not
        // called here, because LoginWorld moves on to the next scene instead.
        worldsTask.OnComplete(t =>
        {
            _gameWorldList = t.Result;
            isAutoLogin = AutoLogin();
            if (!isAutoLogin)
            {
                if (CheckNewUser(_gameWorldList))
                {
                    // おすすめワールド表示
                    ShowRecommendedWorld(_gameWorldList);
                }
                listView.SetData(_gameWorldList);
                GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
            }
        });

        // Looked up right away in Start, usually before the world task completes;
        // UpdateSelectedWorld reads it every frame once _gameWorldList is set.
        scrollList = listView.GetComponentInChildren<UIScrollList>();
    }


    // 保存しておいたログイン情報から、前回ログインしたワールドに自動ログインする
    bool AutoLogin()
    {
        // Returns true only when IsLogin is "true", LoginWorldId matches a fetched world and that
        // world is still registered. If IsLogin holds any other value, nothing is cleared and
        // false is returned.
        bool isAutoLogin = false;
        if (PlayerPrefs.HasKey("IsLogin") && PlayerPrefs.HasKey("LoginWorldId"))
        {
            var isLoginStr = PlayerPrefs.GetString("IsLogin");
            if (isLoginStr == "true")
            {
                var loginWorldId = PlayerPrefs.GetInt("LoginWorldId");
                // Searches the freshly fetched list, so a world no longer returned by the server
                // counts as missing.
                var loginWorld = _gameWorldList.Find(w => w.WorldId == loginWorldId);
                if (loginWorld != null)
                {
                    if (!loginWorld.RegistFlg)
                    {
                        // 登録削除された場合
                        PlayerPrefs.DeleteKey("IsLogin");
                        PlayerPrefs.DeleteKey("LoginWorldId");
                        PlayerPrefs.Save();
                        GameModel.Current.SceneChanger.Change("Title");
                        isAutoLogin = false;
                    }
                    else
                    {
                        // The world must be current before StartLoginWorld, because LoginWorld
                        // reads GameModel.Current.World rather than taking the world as an
                        // argument.
                        GameModel.Current.SetWorld(loginWorld);
                        StartLoginWorld(loginWorld);
                        isAutoLogin = true;
                    }
                }
                else
                {
                    PlayerPrefs.DeleteKey("IsLogin");
                    PlayerPrefs.DeleteKey("LoginWorldId");
                    PlayerPrefs.Save();
                    GameModel.Current.SceneChanger.Change("Title");
                    isAutoLogin = false;
                }
            }
        }
        else
        {
            isAutoLogin = false;
        }

        return isAutoLogin;
    }

    // 新規ユーザー判定
    bool CheckNewUser(List<GameWorld> gameWorldList)
    {
        // A user is new only if no world has BeforeRegistFlg or RegistFlg; an empty list therefore
        // also counts as new.
        foreach (GameWorld gameWorld in gameWorldList)
        {
            if (gameWorld.BeforeRegistFlg || gameWorld.RegistFlg)
            {
                return false;
            }
        }
        return true;
    }

    // おすすめワールド表示
    void ShowRecommendedWorld(List<GameWorld> gameWorldList)
    {
        // Shows at most the first world flagged as recommended, and nothing if the view is already
        // active; setting the flag pauses selection handling until the view closes.
        foreach (GameWorld gameWorld in gameWorldList)
        {
            if (gameWorld.RecommendedWorldFlg && !Utility.IsActive(recommendedWorldView.gameObject))
            {
                isShowRecommendedWorldFlag = true;
                recommendedWorldView.SetRecommendedWorld(gameWorld);
                Utility.SetActiveRecursively(recommendedWorldView.gameObject, true);
                return;
            }
        }
    }

    void OnGameStart(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The button's Data is the GameWorld stored by UpdateSelectedWorld; the target object
            // is cast to IEZDragDrop to read it back.
            GameWorld gameWorld = (ptr.targetObj as IEZDragDrop).Data as GameWorld;
            StartLoginWorld(gameWorld);
        }
    }

    void StartLoginWorld(GameWorld world)
    {
        // A null world is ignored; a non-null ReasonForDeletion means a deleted world, which shows
        // a dialog instead of logging in.
        if (world == null) { return; }

        if (world.ReasonForDeletion != null)
        {
            ShowWorldDeletedMessage(world);
        }
        else
        {
            // Login runs as a coroutine on GameModel's task runner and uses the already current
            // world.
            GameModel.Current.StartTask(new Task(this.LoginWorld()));
        }
    }

    /// <summary>
    /// Register goes to UserRegistration unless the world has hit its registration limit, in which
    /// case a second dialog explains that; Close returns to Title.
    /// </summary>
    void ShowWorldDeletedMessage(GameWorld world)
    {
        var regist = new ButtonStruct(TermDefinition.Instance.Register, _ =>
        {
            GameModel.Current.CloseDialog();
            if (!world.IsMaxRegistCount)
            {
                GameModel.Current.SceneChanger.Change("UserRegistration");
            }
            else
            {
                GameModel.Current.ShowDialog(TermDefinition.Instance.MaxRegisterCountMessage, new ButtonStruct(TermDefinition.Instance.Close, t => GameModel.Current.CloseDialog()));
            }
        });

        var close = new ButtonStruct(TermDefinition.Instance.Close, _ =>
        {
            GameModel.Current.CloseDialog();
            GameModel.Current.SceneChanger.Change("Title");
        });

        GameModel.Current.ShowDialog(world.ReasonForDeletion, regist, close);
    }

    /// <summary>
    /// Inquiry opens a mailto link to the configured address and closes the dialog; the dialog uses
    /// the wide size.
    /// </summary>
    void ShowTransferErrorMessage(GameWorld world)
    {
        var inquiry = new ButtonStruct(TermDefinition.Instance.Inquiry, _ =>
        {
            Application.OpenURL("mailto:" + TermDefinition.Instance.InquiryMailAddress);
            GameModel.Current.CloseDialog();
        });
        var close = new ButtonStruct(TermDefinition.Instance.Close, _ => GameModel.Current.CloseDialog());
        GameModel.Current.ShowDialog(world.YabageTransferErrorMessage, inquiry, close, DialogSize.Wide);
    }


    void LateUpdate()
    {
        // Polling here lets the detail view and buttons follow the scroll list's snapping without
        // a selection event.
        UpdateSelectedWorld();
    }

    /// <summary>
    /// Work is done only when the snapped index changes. Example: scrolling from item 0 to item 2
    /// sets lastSelectedIndex to 2, makes _gameWorldList[2] current and updates the buttons; later
    /// frames with item 2 still snapped return early.
    /// </summary>
    void UpdateSelectedWorld()
    {
        if (!isShowRecommendedWorldFlag)
        {
            if (_gameWorldList != null
                && scrollList.SnappedItem != null)
            {
                if (lastSelectedIndex == scrollList.SnappedItem.Index)
                {
                    return;
                }

                lastSelectedIndex = scrollList.SnappedItem.Index;
                var world = _gameWorldList[scrollList.SnappedItem.Index];
                detailView.SetData(world);
                GameModel.Current.SetWorld(world);

                UIButton targetButton = null;

                // Registered worlds show the enter button and others the register button;
                // targetButton is whichever one stays visible.
                if (world.RegistFlg)
                {
                    startButton.Hide(false);
                    registButton.Hide(true);
                    targetButton = startButton;
                }
                else
                {
                    startButton.GetComponent<UIButton>().Hide(true);
                    registButton.GetComponent<UIButton>().Hide(false);
                    targetButton = registButton;
                }

                // ワールドがメンテナンス中ならば、入場ボタンとワールド詳細ボタンは押せない
                var isMaintenance = world.MaintenanceComment != null;
                // Example for an unregistered world not in maintenance: IsMaxRegistCount false
                // leaves register enabled, but if it is also an advanced world with
                // CanRegistAdvancedWorldFlg false, the button is disabled.
                targetButton.controlIsEnabled = !isMaintenance;

                if (targetButton.controlIsEnabled && !world.RegistFlg)
                {
                    targetButton.controlIsEnabled = !world.IsMaxRegistCount;

                    // 上級ワールドで続けて登録できないならば、「登録」ボタンは押せない
                    if (world.IsAdvancedWorld && !world.CanRegistAdvancedWorldFlg)
                    {
                        targetButton.controlIsEnabled = false;
                    }
                }

                // OnGameStart reads this Data back when enter is tapped.
                targetButton.Data = world;

                // The detail button depends only on maintenance, not on registration state.
                worldDetailButton.controlIsEnabled = !isMaintenance;
            }
            return;
        }

        // おすすめワールド画面を閉じた場合
        isShowRecommendedWorldFlag = Utility.IsActive(recommendedWorldView.gameObject);
    }

    void GotoSceneStart(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("Title");
        }
    }

    /// <summary>
    /// Uses GameModel.Current.World, set on selection, rather than the button's Data; split/union
    /// worlds go through the description panel, which calls StartRegister with the world chosen
    /// there.
    /// </summary>
    void OnRegister(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            var world = GameModel.Current.World;

            if (world == null) { return; }

            if (world.IsSplitUnionWorld)
            {
                ShowSplitUnionWorldDescription(world, w => StartRegister(w));
            }
            else
            {
                StartRegister(world);
            }
        }
    }

    /// <summary>
    /// Panel state: advanced worlds get AdvancedWorld; never-registered worlds get NewRegistration;
    /// worlds already taken over to another split world need a confirm dialog first, then
    /// HasTakenOverOtherWorld; all others get TakeOver.
    /// </summary>
    void ShowSplitUnionWorldDescription(GameWorld world, Action<GameWorld> register)
    {
        if (world.IsAdvancedWorld)
        {
            OpenWorldDescriptionPanel(WorldDescriptionPanelView.State.AdvancedWorld, world, w => register(w));
        }
        else
        {
            var isInitialState = !world.BeforeRegistFlg;
            if (isInitialState)
            {
                OpenWorldDescriptionPanel(WorldDescriptionPanelView.State.NewRegistration, world, w => register(w));
            }
            else
            {
                if (world.HasTakenOverToAnotherSplitWorld())
                {
                    GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.StartToNewRegistration, () =>
                        OpenWorldDescriptionPanel(WorldDescriptionPanelView.State.HasTakenOverOtherWorld, world, w => register(w)));
                }
                else
                {
                    OpenWorldDescriptionPanel(WorldDescriptionPanelView.State.TakeOver, world, w => register(w));
                }
            }
        }
    }

    void OpenWorldDescriptionPanel(WorldDescriptionPanelView.State state, GameWorld world, Action<GameWorld> accepted)
    {
        // Split/union ids come from the current world, not the world parameter; with no ids the
        // method returns without opening anything.
        var currentWorld = GameModel.Current.World;
        var currentWorldId = currentWorld.WorldId;
        var worldIds = currentWorld.GetSplitUnionWorldIds();

        if (worldIds == null || worldIds.Count < 1) { return; }

        GetWorldSettingMaster(worldIds).OnComplete(t =>
        {
            // A failed fetch is dropped silently and no panel opens.
            if (t.Error != null) { return; }
            WorldDescriptionPanel.Initialize(
                state,
                world,
                t.Result.WorldSettingMasters,
                () =>
                {
                    WorldDescriptionPanel.Open();
                    NGUIRoot.Instance.RefreshEZGUIColliders();
                },
                selectedWorldId =>
                {
                    // ダウンロードして取得したワールドを検索する
                    var selectedWorld = GameModel.Current.GameWorlds.FirstOrDefault(w => w.WorldId == selectedWorldId)
                        ?? GameModel.Current.World;

                    accepted.TryInvoke(selectedWorld);
                },
                () => NGUIRoot.Instance.RefreshEZGUIColliders());
        });
    }

    /// <summary>
    /// Checks run in order: advanced first, then transfer error, then take-over, otherwise new
    /// registration, so a world meeting several conditions takes the first branch.
    /// </summary>
    void StartRegister(GameWorld world)
    {
        CustomDebug.Log("StartRegister");
        if (world.IsAdvancedWorld)
        {
            CustomDebug.Log("上級・中級ワールドに登録開始");
            // True only when exactly one world is advanced and still open for registration; with
            // two such worlds it is false.
            var isContinueRegister = GameModel.Current.GameWorlds.Where(w => w.IsAdvancedWorld && w.CanRegistAdvancedWorldFlg).Count() == 1;
            CustomDebug.Log("続けて登録モード: " + isContinueRegister);
            GameModel.Current.TakeOver.StartTakeOverAdvancedWorld(world, isContinueRegister);
        }
        else if (world.IsYabageTransferWorld == true && world.YabageTransferErrorMessage != null)
        {
            // 移管エラー
            CustomDebug.Log("移管エラー");
            ShowTransferErrorMessage(world);
        }
        else if(world.TakingOverFlg 
                && world.BeforeRegistFlg 
                && !world.HasTakenOverToAnotherSplitWorld())
        {
            // 引継ぎ
            CustomDebug.Log("引き継ぎ");
            // Child models and take-over state are prepared before the world is set and the scene
            // changes.
            GameModel.Current.CreateChildModels();
            GameModel.Current.TakeOver.Init();
            GameModel.Current.TakeOver.IsAdvancedWorld = false;
            GameModel.Current.SetWorld(world);
            GameModel.Current.SceneChanger.Change("TakeOverWorld");
        }
        else
        {
            // 新規登録
            CustomDebug.Log("新規登録");
            GameModel.Current.SetWorld(world);
            GameModel.Current.SceneChanger.Change("UserRegistration");
        }
    }

    void OnWorldDetail(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            var currentWorld = GameModel.Current.World;

            if (currentWorld == null) { return; }

            var currentWorldId = currentWorld.WorldId;

            // 分割前ワールドIDが取得できなかった時の対策として、現在のワールドを含める
            var worldIds = (currentWorld.GetSplitUnionWorldIds() ?? new List<int>());
            // The current id is always appended and duplicates removed. Example: split ids [5, 7]
            // with current 7 give [5, 7] and index 1; null ids with current 9 give [9] and index
            // 0.
            var targetWorldIds = worldIds.Concat(currentWorldId.EnumerateOnce()).Distinct().ToList();
            var currentWorldIndex = targetWorldIds.FindIndex(id => id == currentWorldId);
            
            GetWorldSettingMaster(targetWorldIds).OnComplete(t =>
            {
                if (t.Error != null) { return; }
                
                WorldDetailPanel.Initialize(
                    t.Result.WorldSettingMasters,
                    currentWorldIndex);
                WorldDetailPanel.Open(() => NGUIRoot.Instance.RefreshEZGUIColliders());

                NGUIRoot.Instance.RefreshEZGUIColliders();
            });
        }
    }

    /// <summary>
    /// Only HtmlBaseURL is saved and restored, and it is restored right after the request is
    /// started, not after it completes.
    /// </summary>
    Task<GetWorldSettingMasterResponse> GetWorldSettingMaster(IEnumerable<int> worldIds)
    {
        // 移管ワールドもダウンロード可能にしたかったので、htmlのURLを一時的にゼウス本部に再設定
        var url = GameModel.Current.HtmlBaseURL;
        GameModel.Current.ResetHtmlAndAPIBaseURL();

        GameModel.Current.IndicatorController.BeginIndicator();
        // The indicator is ended in the completion callback whether or not the request failed.
        var task = GameModel.Current.Api.GetWorldSettingMasterAsync(worldIds)
            .OnComplete(t => GameModel.Current.IndicatorController.EndIndicator());

        GameModel.Current.StartTask(task);
        GameModel.Current.HtmlBaseURL = url;

        // The returned task has already been started, so callers only attach OnComplete handlers.
        return task;
    }

    IEnumerator LoginWorld()
    {
        GameModel game = GameModel.Current;
        // The start time is taken before the request so the logged duration covers the whole login
        // call.
        var startTime = game.Now;

        GameModel.Current.IndicatorController.BeginIndicator();

        //      ログイン処理の通信
        bool hasError = false;
        // The coroutine waits on the login task, passing 120 along with it to StartTask.
        yield return game.StartTask(game.LoginWorld(GameModel.Current.World.WorldId)
            .OnComplete(t =>
    		{
		        hasError = (null != t.Error);

                if (!hasError)
                {
                    // Saved only on success, so AutoLogin can reuse this world on the next launch.
                    PlayerPrefs.SetString("IsLogin", "true");
                    PlayerPrefs.SetInt("LoginWorldId", GameModel.Current.World.WorldId);
                    PlayerPrefs.Save();
                }
    		})
		, 120
		);

        // The indicator is closed and the timing logged even when login failed; only the move to
        // the next scene is skipped.
        GameModel.Current.IndicatorController.EndIndicator();

        var tagName = "LOGIN";
        var timingName = "LoginWorld";
        var diff = game.Now - startTime;
        CustomDebug.Log(string.Format("[{0}]{1}:{2}", tagName, timingName, diff.TotalMilliseconds));
        if(GameModel.Current.IsGoogleAnalyticsEnabled)
        {
            GoogleAnalyticsV4.getInstance().LogTiming(tagName, (long)diff.TotalMilliseconds, timingName, timingName);
        }

        if (hasError) { yield break; }

        NextScene();
    }

    void NextScene()
    {
        // The scene changer is cleared before any branch below picks a destination.
        GameModel.Current.SceneChanger.Clear();

        if (GameModel.Current.LoginInfo.IsHistoryMode)
        {
            // セピアモードに移行
            ProfileController.MoveToProfileScene(GameModel.Current.User.SimpleUser.UserId, isAutoLogin);
            return;
        }

        string strSceneName = string.Empty;
        // Tutorial users go to Quest unless the world is in pre-open limited mode, where a null
        // value counts as false; everyone else goes to City.
        if (GameModel.Current.User.IsTutorial && !GameModel.Current.World.IsPreOpenLimitedMode.GetValueOrDefault())
        {
            strSceneName = "Quest";
        }
        else
        {
            strSceneName = "City";
        }

        // 自動ログイン場合のシーン遷移はオンラインで実施されているため
        // 強制シーン遷移とする
        if (isAutoLogin)
        {
            GameModel.Current.SceneChanger.ForceChange(strSceneName);
        }
        else
        {
            // シーン遷移
            GameModel.Current.SceneChanger.Change(strSceneName, SceneChanger.SceneChangeScreenType.AnimationLoadingScreen);
        }
    }

    void OnCpLogButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The interface is created in Start only after the stored login flags pass their
            // check.
            cpLogEventInterface.OnOpenButton();
        }
    }
}
