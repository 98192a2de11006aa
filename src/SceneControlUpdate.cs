/*
 * Runs the loading half of a scene change as a coroutine on an object that survives scene loads.
 * It unloads unused assets, waits for preloading and loads the level asynchronously. It then waits
 * for the new scene to report ready and for the overlay camera to initialize, calling the caller's
 * three callbacks between those steps. A new request stops the one already running.
 */
using UnityEngine;
using System;
using System.Collections;
using Assets.Scripts.Common;

public class SceneControlUpdate : MonoBehaviour
{
    // 前シーンが読み込み終わっていたらtrueをもらう
    private bool isNotReadyOfScene = true;

    private void Awake()
    {
        // Update処理を破棄しないように
        DontDestroyOnLoad(this);
    }

    private void OnDestroy()
    {
        CustomDebug.Log("Call SceneControlUpdate::OnDestroy");
    }

    public void StartToChangeScene(AssetLoadManager assetLoadManager, string changeSceneName, Action justAfterToChangeSceneFunc, Action justAfterToInitializeEZGUIOverlayCameraFunc, Action completedFunc)
    {
        var arg = new CoroutineArg();
        arg.assetLoadManager = assetLoadManager;     
        arg.changeSceneName = changeSceneName;
        arg.justAfterToChangeSceneFunc = justAfterToChangeSceneFunc;
        arg.justAfterToInitializeEZGUIOverlayCameraFunc = justAfterToInitializeEZGUIOverlayCameraFunc;
        arg.completedFunc = completedFunc;

        // Stopping by name works only because the coroutine is also started by name. An
        // interrupted run never calls its completion callback.
        StopCoroutine("ChangeSceneInternal");
        StartCoroutine("ChangeSceneInternal", arg);
    }

    public void NotifyReadyOfScene()
    {
        isNotReadyOfScene = false;
    }

    #region シーン切り替え制御

    private IEnumerator ChangeSceneInternal(CoroutineArg arg)
    {
        // Reset at the start, so a readiness notice sent earlier is discarded and only a notice
        // from the new scene ends the wait below.
        isNotReadyOfScene = true;

        // シーン切り替え前にアンロード
        Resources.UnloadUnusedAssets();
        yield return null;

        // ロード終了を待つ
        if (arg.assetLoadManager != null)
        {
            while (!arg.assetLoadManager.IsCompletedLoad())
            {
                yield return null;
            }
        }

        AsyncOperation async = Application.LoadLevelAsync(arg.changeSceneName);
        yield return async;

        if (arg.justAfterToChangeSceneFunc != null)
        {
            arg.justAfterToChangeSceneFunc();
        }

        GC.Collect();
        yield return null;

        while (isNotReadyOfScene)
        {
            // A visible dialog also ends the wait, so the change completes even if the scene never
            // reports ready.
            if (isNotReadyOfScene && DialogManager.Instance.IsDialogShown)
            {
                isNotReadyOfScene = false;
            }
            yield return null;
        }

        bool initialized = false;
        while (!initialized)
        {
            initialized = EZGUIOverlayCamera.Instance.IsInitialized;

            // The callback runs once, on the first frame initialization is seen, and completion
            // follows one frame later.
            if (initialized && arg.justAfterToInitializeEZGUIOverlayCameraFunc != null)
            {
                arg.justAfterToInitializeEZGUIOverlayCameraFunc();
            }

            yield return null;
        }

        if (arg.completedFunc != null)
        {
            arg.completedFunc();
        }
    }

    #endregion



    struct CoroutineArg
    {
        public AssetLoadManager assetLoadManager;
        public string changeSceneName;
        public Action justAfterToChangeSceneFunc;
        public Action justAfterToInitializeEZGUIOverlayCameraFunc;
        public Action completedFunc;
    }

}
