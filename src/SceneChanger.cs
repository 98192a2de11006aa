/*
 * Drives scene transitions with a history stack. A request records the target, starts asset
 * preloading, may redirect to the campaign scene, pushes the target onto the history and fades out
 * with ChangeScene as the continuation. ChangeScene stops the scheduler and hands loading to
 * SceneControlUpdate. Its completion callback fades in, switches music, logs the timing and clears
 * _alreadyChanged. While that flag is set, Change and Back requests are ignored. Initialize and
 * SetStaticState must both run first, because they supply the controllers and the stack.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Common;
using Solleren.TSS.Models;

/// <summary>
/// シーン切り替え用クラス
/// 
/// アクセスすることで切り替えるシーンを指定します。
/// </summary>
public class SceneChanger : IFadeSequenceEvent, ISceneChanger
{
    #region Constants

    private const string screenPrefabPath = "LoadingScreen/";
    private const string SceneControlUpdatePrefabName = "SceneControlUpdate";

    #endregion

    /// <summary>
    /// シーン切り替え時の画面の種類
    /// </summary>
    public enum SceneChangeScreenType
    {
        /// <summary>
        /// 黒い画面のみ表示
        /// </summary>
        BlackScreen,

        /// <summary>
        /// アニメーションのロード画面を表示
        /// </summary>
        AnimationLoadingScreen
    }

    #region Fields

    private AssetLoadManager assetLoadManager;
    private FadeController fadeController;
    private SceneControlUpdate updateProcess;

    /// <summary>
    /// 履歴保持用スタック
    /// </summary>
    private Stack<string> SceneStack { get; set; }

    /// <summary>
    /// 現在フェードアウトが完了しているかを返します
    /// </summary>
    public bool IsFadeOut
    {
        get
        {
            return (GameModel.Current != null
                    && GameModel.Current.Fader != null
                    && GameModel.Current.Fader.IsFadeOut);
        }
    }

    /// <summary>
    /// 前のシーン名を直接取得
    /// </summary>
    public string PrevSceneName
    {
        get
        {
            if (SceneStack.Count <= 0)
            {
                return string.Empty;
            }

            // Reads the second entry by popping the top, peeking, then pushing the top back, so
            // the stack ends unchanged. Example: Title, Home, Shop (top) gives Home; a single
            // entry gives an empty string.
            var temp = SceneStack.Pop();
            var prev = (SceneStack.Count <= 0 ? string.Empty : SceneStack.Peek());
            SceneStack.Push(temp);

            return prev;
        }
    }

    /// <summary>
    /// Unstack前のシーン名
    /// </summary>
    public string UnstackedPrevSceneName { get; private set; }

    /// <summary>
    /// 切り替え後のシーン名
    /// </summary>
    public string SceneNameOfNow
    {
        get
        {
            // Never null. Before any request it is empty; during a change it holds the target,
            // which may be "Campaign" instead of the requested scene.
            var name = (!string.IsNullOrEmpty(_nextSceneName))
                       ? _nextSceneName
                       : string.Empty;
            return name;
        }
    }

    public bool IsAlreadyChanged { get { return _alreadyChanged; } }

    /// <summary>
    /// シーン変更後にサーバーと同期する
    /// </summary>
    public bool ChangedSynchronize { get; set; }

    #endregion

    #region Initialize

    public void Initialize(FadeController fadeController, AssetLoadManager assetLoadManager)
    {
        fadeController.FadeSequenceEventInterface(this);
		this.fadeController = fadeController;
        this.assetLoadManager = assetLoadManager;
        updateProcess = Utility.InstantiateGetComponent<SceneControlUpdate>(null, screenPrefabPath + SceneControlUpdatePrefabName);
    }

    #endregion

    #region 監視系処理

    //fadeOutが終わり次第切り替える
    private bool _alreadyChanged;

    /// <summary>
    /// ChangeScene's callbacks read this again each time they run, so they see whatever value it
    /// holds at that moment.
    /// </summary>
    private string _nextSceneName = string.Empty;

    #endregion

    #region シーン切り替え処理
    
    /// <summary>
    /// ロード画面の表示を調整する
    /// </summary>
    void ISceneChanger.AdjustScreen()
    {
        fadeController.AdjustScreen(fadeController.UseFadeScreenType, _nextSceneName);
    }

    void ISceneChanger.AdjustScreen(SceneChangeScreenType screenType)
    {
        // The cast relies on SceneChangeScreenType having the same underlying values as
        // FadeController.ScreenType, so the two enums must stay in the same order.
        fadeController.AdjustScreen((FadeController.ScreenType)screenType, _nextSceneName);
    }

    void ISceneChanger.Change(string sceneName)
    {
        // CheckSceneChange returns false when a change is flagged but the fade controller has
        // finished outside a FinishFadeIn or FinishFadeOut state. In that case the flag is cleared
        // so this request is not ignored. Every public change method starts with this step.
        var isAvailable = this.CheckSceneChange();
        if (!isAvailable)
        {
            _alreadyChanged = false;
        }

        ChangeInternal(sceneName, true, SceneChangeScreenType.AnimationLoadingScreen);
    }

    void ISceneChanger.Change(string sceneName, SceneChangeScreenType screenType)
    {
        var isAvailable = this.CheckSceneChange();
        if (!isAvailable)
        {
            _alreadyChanged = false;
        }
        ChangeInternal(sceneName, true, screenType);
    }

    void ISceneChanger.Change(string sceneName, bool isSceneStack, SceneChangeScreenType screenType)
    {
        var isAvailable = this.CheckSceneChange();
        if (!isAvailable)
        {
            _alreadyChanged = false;
        }
        ChangeInternal(sceneName, isSceneStack, screenType);
    }

    void ISceneChanger.ForceChange(string sceneName)
    {
        var isAvailable = this.CheckSceneChange();
        if (!isAvailable)
        {
            _alreadyChanged = false;
        }

        // Skips ChangeInternal entirely: there is no in-progress check, no campaign redirect, no
        // fade-out and no before-change handlers. The history is reset to this single scene, and
        // loading starts at once.
        _nextSceneName = sceneName;
        SceneStack.Clear();
        SceneStack.Push(sceneName);
        ChangeScene();
    }

    void ISceneChanger.Reload()
    {
        var isAvailable = this.CheckSceneChange();
        if (!isAvailable)
        {
            _alreadyChanged = false;
        }
        // Reloading the loaded scene adds no history entry, because ChangeInternal skips the push
        // when the target equals the loaded level.
        ChangeInternal(Application.loadedLevelName, true, SceneChangeScreenType.AnimationLoadingScreen);
    }

    void ISceneChanger.Reload(SceneChangeScreenType screenType)
    {
        var isAvailable = this.CheckSceneChange();
        if (!isAvailable)
        {
            _alreadyChanged = false;
        }
        ChangeInternal(Application.loadedLevelName, true, screenType);
    }

    /// <summary>
    /// 戻るボタン処理
    /// </summary>
    /// <returns>シーン切り替えができたかどうか</returns>
    bool ISceneChanger.Back()
    {
        // Back is refused when there is no second history entry or that entry is empty. This
        // overload checks before touching the in-progress flag.
        if (string.IsNullOrEmpty(PrevSceneName))
        {
            return false;
        }

        var isAvailable = this.CheckSceneChange();
        if (!isAvailable)
        {
            _alreadyChanged = false;
        }

        return BackInternal(SceneChangeScreenType.AnimationLoadingScreen);
    }

    bool ISceneChanger.Back(SceneChangeScreenType screenType)
    {
        var isAvailable = this.CheckSceneChange();
        if (!isAvailable)
        {
            _alreadyChanged = false;
        }

        return BackInternal(screenType);
    }

    /// <summary>
    /// 動的生成シーンが切り替え準備完了のフラグを立てる
    /// </summary>
    void ISceneChanger.NotifyThatSceneChangeIsReady()
    {
        // Releases SceneControlUpdate's wait after the level loads. The change only finishes once
        // this is called or a dialog is shown.
        updateProcess.NotifyReadyOfScene();
    }

    /// <summary>
    /// 各シーン切り替え時に別ロードでゲームオブジェクトを一つだけ生成するが、
    /// Inspectorが見えなくなるので、切り替え時に同一のデータが入るようにする。
    /// </summary>
    /// <param name="sceneStack"></param>
    void ISceneChanger.SetStaticState(Stack<string> sceneStack)
    {
        SceneStack = sceneStack;
    }

    /// <summary>
    /// シーン切り替えのフェードインの始点
    /// </summary>
    void IFadeSequenceEvent.OnFadeInBegins()
    {
    }

    /// <summary>
    /// シーン切り替えのフェードインの終点
    /// </summary>
    void IFadeSequenceEvent.OnFadeInCompleted()
    {
        GameModel.Current.IndicatorController.EndIndicator();
    }

    /// <summary>
    /// シーン切り替えのフェードアウトの始点
    /// </summary>
    void IFadeSequenceEvent.OnFadeOutBegins()
    {
        // The busy indicator starts only for black-screen fades. It ends when the fade-in
        // completes or when a new request starts.
        if(fadeController.UseFadeScreenType == FadeController.ScreenType.BlackScreen)
            GameModel.Current.IndicatorController.BeginIndicator();
    }

    /// <summary>
    /// シーン切り替えのフェードアウトの終点
    /// </summary>
    void IFadeSequenceEvent.OnFadeOutCompleted()
    {
    }

    #endregion

    /// <summary>
    /// Handlers run once, on the next fade-out started by ChangeInternal, and are then dropped.
    /// Back and ForceChange do not invoke them.
    /// </summary>
    public event Action OnBeforeSceneChange;

    /// <summary>
    /// 指定したシーンへ切り替え
    /// </summary>
    /// <param name="sceneName">切り替えたいシーンの名前</param>
    /// <param name="isSceneStack">切り替えたいシーンを履歴に残すかどうか</param>
    /// <param name="screenType">切り替えた際に暗転のみかロード画面を表示するか</param>
    private void ChangeInternal(string sceneName, bool isSceneStack, SceneChangeScreenType screenType)
    {
        CustomDebug.Log("---- Start SceneChange sceneName:" + sceneName + " screenType:" + screenType + " _alreadyChanged:" + _alreadyChanged + " ----");

        GameModel.Current.IndicatorController.EndIndicator();

        // A second request while a change is in progress is dropped silently.
        if (_alreadyChanged)
        { return; }

        // フェード出力
        fadeController.AdjustScreen((FadeController.ScreenType)screenType, _nextSceneName);

        // Assigned after the screen adjustment above, so that call still receives the previous
        // target name.
        _nextSceneName = sceneName;

        // アセットを事前ロードリクエスト
        assetLoadManager.RequestLoad(_nextSceneName);

        // データ同期処理
        if(ChangedSynchronize)
        {
            // One-shot flag: it is reset after a single synchronization.
            GameModel.Current.Synchronize();
            ChangedSynchronize = false;
        }
        
        // キャンペーン情報が更新されていればキャンペーン画面へ切り替える
        if(GameModel.Current.User != null &&
           GameModel.Current.User.CampaignInfo != null &&
           GameModel.Current.LoginInfo.IsLogin &&
           !GameModel.Current.User.IsTutorial)
        {
            // Campaign redirect for a logged-in user past the tutorial. If the campaign update
            // date differs from the one stored for this world, the player goes to the Campaign
            // scene instead, once per new date.
            var worldId = GameModel.Current.GetWorldId();
            var key = "CampaignInfo.WorldId" + worldId;
            var serverDate = GameModel.Current.User.CampaignInfo.UpdateDate;
            var prefDate = string.Empty;
            if(PlayerPrefs.HasKey(key))
            {
                prefDate = PlayerPrefs.GetString(key, string.Empty);
            }

            // Example: nothing is stored yet and the server date is non-empty, so the redirect
            // happens. The server date is then stored, and the next change is not redirected.
            if(serverDate != prefDate)
            {
                _nextSceneName = "Campaign";
                isSceneStack = false;
                // The requested scene is saved under a fixed key, and the redirect is left out of
                // the history.
                PlayerPrefs.SetString("CampaignNextSceneName", sceneName);
                PlayerPrefs.SetString(key, serverDate);
                        PlayerPrefs.Save();
            }
        }
		
        //残しておく時だけスタックを残す
        if (isSceneStack && _nextSceneName != Application.loadedLevelName)
        {
            // Example: Change("Shop") from Home pushes Shop, while Reload() in Shop pushes
            // nothing, so each scene appears once in a row.
            SceneStack.Push(_nextSceneName);
        }

        // The handlers are passed as a delegate value before the event is cleared, so this fade
        // still receives them. ChangeScene is handed over as the callback that continues the
        // change.
        fadeController.FadeOutBeforeSceneChange((FadeController.ScreenType)screenType, OnBeforeSceneChange, ChangeScene);
        ClearOnBeforeSceneChangeAction();

        // Stays set until the completion callback in ChangeScene clears it.
        _alreadyChanged = true;
    }

    private void ChangeScene()
    {
        var startTime = GameModel.Current.Now;
        var currentSceneName = Application.loadedLevelName;
        UnstackedPrevSceneName = currentSceneName;
        GameModel.Current.WebViewController.Close();
        GameModel.Current.ResumeTasks();
        GameModel.Current.Scheduler.Shutdown(() =>
            {
                GameModel.Current.ClearErrorInProgress();

                UserModel user = GameModel.Current.User;
                if (user != null)
                {
                    user.DefaultTutorialCompletedCallback();
                }

                if (GameModel.Current.IsGoogleAnalyticsEnabled)
                {
                    GoogleAnalyticsV4.getInstance().LogScreen(_nextSceneName);
                }

                SceneMaster targetSceneMaster = null;
                // targetSceneMaster is set inside a callback and read on the next line. The BGM
                // type is only right if GetSceneMaster calls back before it returns.
                GameModel.Current.Master.GetSceneMaster(_nextSceneName, (master) => targetSceneMaster = master);
                SoundController.BGM_TYPE nowPlayingBgmType = SoundController.GetBgmType(targetSceneMaster);

                // Three callbacks follow. The first runs after the level loads (adjust screen,
                // stop music of a different type), the second after the overlay camera initializes
                // (adjust screen again), and the last on completion.
                updateProcess.StartToChangeScene(assetLoadManager, _nextSceneName,
                                                                 () =>
                                                                 {
                    fadeController.AdjustScreen(fadeController.UseFadeScreenType, _nextSceneName);

                    SoundController.StopDifferentTypeOfBGM(nowPlayingBgmType);
                }, () => {
                    fadeController.AdjustScreen(fadeController.UseFadeScreenType, _nextSceneName);
                }, () =>
                                                                 {
                    CustomDebug.Log("---- Finished SceneChange(LoadLevel) sceneName:" + _nextSceneName + " ----");
                    fadeController.FadeInAfterSceneChange(_nextSceneName);

                    // For TITLE, the same-category flag is true only when the target is
                    // WorldSelection. CITY, MAP and WAR always pass true, and other types start no
                    // music here.
                    switch (nowPlayingBgmType)
                    {
                        case SoundController.BGM_TYPE.TITLE:
                            {
                                bool nextSceneIsSameBgmCategory =
                                    (_nextSceneName.Equals("WorldSelection"));
                                SoundController.PlayGameBgm(nowPlayingBgmType, nextSceneIsSameBgmCategory);
                                break;
                            }
                        case SoundController.BGM_TYPE.CITY:
                        case SoundController.BGM_TYPE.MAP:
                        case SoundController.BGM_TYPE.WAR:
                            SoundController.PlayGameBgm(nowPlayingBgmType, true);
                            break;
                        default:
                             break;
                    }
                    _alreadyChanged = false;

                    string category = "SCENE_CHANGE";
                    // Example: Home to Shop taking 850.4 ms logs "[SCENE_CHANGE]Home_Shop:850.4"
                    // and reports 850 ms to analytics, because the long cast truncates.
                    string label = string.Format("{0}_{1}", currentSceneName, _nextSceneName);
                    TimeSpan totalTime = GameModel.Current.Now - startTime;
                    CustomDebug.Log(string.Format("[{0}]{1}:{2}", category, label, totalTime.TotalMilliseconds));

                    if(GameModel.Current.IsGoogleAnalyticsEnabled)
                    {
                        GoogleAnalyticsV4.getInstance().LogTiming(category, (long)totalTime.TotalMilliseconds, label, label);
                    }
                });
            });
    }

    private bool BackInternal(SceneChangeScreenType screenType)
    {
        GameModel.Current.IndicatorController.EndIndicator();

        if (_alreadyChanged) { return false; }
        // Needs at least two entries: the current scene on top and the one to return to.
        if (SceneStack.Count <= 1) { return false; }

        // データ同期処理
        if (ChangedSynchronize)
        {
            GameModel.Current.Synchronize();
            ChangedSynchronize = false;
        }

        // 履歴スタックからポップ
        SceneStack.Pop();

        // Example: Title, Home, Shop (top) becomes Title, Home, and Home is the target. Nothing is
        // pushed, since the target is already on the stack.
        _nextSceneName = SceneStack.Peek();
        // アセットを事前ロードリクエスト
        assetLoadManager.RequestLoad(_nextSceneName);

        // Uses GameModel's Fader instead of fadeController, and passes no before-change handlers.
        GameModel.Current.Fader.FadeOut((FadeController.ScreenType)screenType, null, ChangeScene);
        
        _alreadyChanged = true;

        return true;
    }

    /// <summary>
    /// シーン切り替え実行が可能か返す
    /// </summary>
    /// <returns>切り替え可能かどうかを返します</returns>
    private bool CheckSceneChange()
    {
        bool isAvailable = true;
        FadeController.FadeSequenceState state = fadeController.FadeSequenceStatus;

        if (_alreadyChanged &&
            state != FadeController.FadeSequenceState.FinishFadeIn &&
            state != FadeController.FadeSequenceState.FinishFadeOut &&
            fadeController.IsFinished)
        {
            isAvailable = false;
        }

        return isAvailable;
    }

    #region Utility

    /// <summary>
    /// Stackせず、スタック上の一つ前のシーンに一回だけ遷移する
    /// </summary>
    /// <param name="sceneName"></param>
    public void ChangeSceneAfterPop(string sceneName)
    {
        // 前回のシーン遷移が完了していない場合
        var isAvailable = this.CheckSceneChange();
        if (!isAvailable)
        {
            _alreadyChanged = false;
        }

        // いったん現在状態をClearする
        if (!_alreadyChanged && SceneStack.Count > 0)
        {
            // Removing the current top first makes the new scene replace it. Example: Home, Shop
            // (top), then ChangeSceneAfterPop("Battle") gives Home, Battle, so Back returns to
            // Home.
            SceneStack.Pop();
        }

        ChangeInternal(sceneName, true, SceneChangeScreenType.AnimationLoadingScreen);
    }

    /// <summary>
    /// Stackせず、スタック上の一つ前のシーンに一回だけ遷移する
    /// </summary>
    /// <param name="sceneName"></param>
    /// <param name="screenType"></param>
    public void ChangeSceneAfterPop(string sceneName, SceneChangeScreenType screenType)
    {
        // 前回のシーン遷移が完了していない場合
        var isAvailable = this.CheckSceneChange();
        if (!isAvailable)
        {
            _alreadyChanged = false;
        }

        // いったん現在状態をClearする
        if (!_alreadyChanged && SceneStack.Count > 0)
        {
            SceneStack.Pop();
        }

        ChangeInternal(sceneName, true, screenType);
    }

    public void Clear()
    {
        SceneStack.Clear();
    }

    public void ClearOnBeforeSceneChangeAction()
    {
        OnBeforeSceneChange = null;
    }
    
    #endregion
}
