/*
 * Holds one process-wide set of managers: scene changer, fade controller, asset loader and
 * material manager. All of them are created in the private constructor, reached through Instance
 * after CreateInstance has run. Initialize then wires them into the GameModel in dependency order.
 */
using Solleren.TSS.Models;

/// <summary>
/// システム管理マネージャー.
/// </summary>
public class GameSystemManager
{
    #region members

    /// <summary>インスタンス</summary>
    static GameSystemManager instance;

    // SceneChanger.
    SceneChanger sceneChanger;

    // FadeController.
    FadeController fadeController;

    // Asset Load Manager.
    AssetLoadManager assetLoadManager;

    // Material Manager.
    Assets.Scripts.Common.MaterialManager materialManager;

    #endregion // members

    #region constructor / destructor

    /// <summary>
    /// Initializes a new instance of the <see cref="GameSystemManager"/> class.
    /// </summary>
    GameSystemManager()
    {
        sceneChanger = new SceneChanger();
        fadeController = new FadeController();
        assetLoadManager = new AssetLoadManager();

        materialManager = new Assets.Scripts.Common.MaterialManager();
    }

    #endregion // constructor / destructor

    #region accessor

    /// <summary>
    /// インスタンスのアクセサ.
    /// </summary>
    public static GameSystemManager Instance
    {
        // Stays null until CreateInstance has been called.
        get { return instance; }
    }

    /// <summary>
    /// マテリアル管理クラスのアクセサ.
    /// </summary>
    public Assets.Scripts.Common.MaterialManager MaterialManager
    {
        get { return this.materialManager; }
    }

    #endregion // accessor

    #region public method

    /// <summary>
    /// インスタンスの生成. 
    /// </summary>
    public static void CreateInstance()
    {
        // A repeated call keeps the existing instance and its managers.
        if (instance == null) instance = new GameSystemManager();
    }

    /// <summary>
    /// 各クラスを初期化.
    /// </summary>
    /// <param name="gameModel"></param>
    public void Initialize(GameModel gameModel)
    {
        // With a null model, nothing is initialized.
        if (gameModel == null) return;

        SetGlobalSetting(gameModel);

        // 各マネージャの初期化
        ((IGameModelInitializer)gameModel).SetFader(fadeController);
        // The fader is handed to the model and initialized before the scene changer, which
        // receives it as a dependency.
        fadeController.Initialize();

        // The asset loader is initialized before the scene changer, which also depends on it.
        assetLoadManager.Initialize(gameModel);
        ((IGameModelInitializer)gameModel).SetScene(sceneChanger);
        sceneChanger.Initialize(fadeController, assetLoadManager);
    }

    #endregion // public method

    #region private method

    /// <summary>
    /// 全シーン共通の設定を行う.
    /// </summary>
    /// <param name="gameModel"></param>
    private void SetGlobalSetting(GameModel gameModel)
    {
        // シーンマスタの事前読み込み.
        gameModel.Master.GetSceneMaster("_Initialize", master => {});

        // ロード時アイコン設定マスタの取得.
        gameModel.Master.GetLoadContentsMaster("_Initialize", masterList => {});
    }

    #endregion // private method
}
