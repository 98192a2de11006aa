/*
 * Scene navigation contract. Change, ChangeSceneAfterPop, ForceChange, Back and Reload move
 * between scenes, with overloads taking a screen type and, for one Change overload, an
 * isSceneStack flag. Read-only properties expose the previous, unstacked previous and current
 * scene names, plus IsFadeOut and IsAlreadyChanged. OnBeforeSceneChange is paired with
 * ClearOnBeforeSceneChangeAction, which removes its handlers, and AdjustScreen can take a screen
 * type too.
 */
using System;
using System.Collections.Generic;

namespace Solleren.TSS.Models
{
    public interface ISceneChanger
    {
        /// <summary>
        /// Raised just before the next scene change, which then removes every handler (ClearOnBeforeSceneChangeAction).
        /// </summary>
        event Action OnBeforeSceneChange;
        void ClearOnBeforeSceneChangeAction();
        bool IsFadeOut { get; }
        bool IsAlreadyChanged { get; }
        /// <summary>
        /// If true, the scene generation will be finished.
        /// </summary>
        bool ChangedSynchronize { get; set; }
        void Clear();
        bool Back();
        bool Back(SceneChanger.SceneChangeScreenType screenType);
        void Change(string sceneName);
        void Change(string sceneName, TSS.Models.SceneChanger.SceneChangeScreenType screenType);
        void Change(string sceneName, bool isSceneStack,TSS.Models.SceneChanger.SceneChangeScreenType screenType);
        void ChangeSceneAfterPop(string sceneName);
        void ChangeSceneAfterPop(string sceneName, TSS.Models.SceneChanger.SceneChangeScreenType screenType);
        void ForceChange(string sceneName);
        void NotifyThatSceneChangeIsReady();
        void Reload();
        void Reload(TSS.Models.SceneChanger.SceneChangeScreenType screenType);
        void AdjustScreen();
        void AdjustScreen(TSS.Models.SceneChanger.SceneChangeScreenType screenType);
        /// <summary>
        /// The Stack&lt;string&gt; holds scene names, the same string names used by Change and the
        /// name properties.
        /// </summary>
        void SetStaticState(Stack<string> sceneStack);
        string PrevSceneName { get; }
        string UnstackedPrevSceneName { get; }
        string SceneNameOfNow { get; }
    }
}
