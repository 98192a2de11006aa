/*
 * Game model initializer: setters inject the data path, updater, scene changer, fader, common
 * object, dialog manager, task scheduler and native hook, while IsOrdinary, IsWar, IsStrife and
 * IsDungeon report which mode the initializer targets.
 */
namespace Solleren.TSS.Models
{
    /// <summary>
    /// GameModelを初期化させるイニシャライザ用のインターフェイス
    /// </summary>
    internal interface IGameModelInitializer
    {
        void SetDataPath(string dataPath);
        void SetUpdater(IUpdater updater);
        void SetScene(ISceneChanger scene);
        void SetFader(IFader fader);
        void SetCommonObject(ICommonObject common);
        void SetDialogManager(IDialogManager manager);
        void SetTaskScheduler(ITaskScheduler scheduler);
        void SetNativeHook(INativeHook hook);

        /// <summary>
        /// 通常の処理を指定するメソッド
        /// </summary>
        bool IsOrdinary();
        
        /// <summary>
        /// 陣容戦を指定するメソッド
        /// </summary>
        bool IsWar();

        /// <summary>
        /// ストライフを指定するメソッド
        /// </summary>
        bool IsStrife();
        bool IsDungeon();
    }
}
