/*
 * Drives the world map scene on top of MapControllerBase. Start initializes it with the shared
 * world map, card and village models and hides the map's outer view while chat is open. Initialize
 * then wires the tile outline, the base capture view, the sortie panel and the personal
 * destination flags, refreshing the flags when bookmarks load, when the game model synchronizes
 * and when alliance bookmarks change. Each completed map fetch may refresh an open tile detail and
 * starts a coroutine that looks for a neighbouring tile to point the troop dispatch tutorial at.
 * The static ShowMap jumps to a tile, either in place or through a scene change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.Map;
using JetBrains.Annotations;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Models;
public class WorldMapController : MapControllerBase
{
    [SerializeField] protected TileOutlineAndDetailController tileOutlineController;

    [SerializeField] protected SortieController sortieController;

    [SerializeField] private BaseCaptureView baseCaptureView;

    [SerializeField] public PersonalDestinationView personalDestinationView;

    /// <summary>
    /// Set when CheckTroopDispatch begins, so GetMapCompleted launches the check only once;
    /// CheckTroopDispatchTutorial can still restart it directly.
    /// </summary>
    private bool showTroopDispatchTutorial;

    /// <summary>
    /// 出兵のチュートリアルが変更した際に発生するイベント
    /// </summary>
    public event Action<Tutorial, Vector3> TroopDispatchTutorialChanged;

    public BaseCaptureView BaseCaptureView { get { return baseCaptureView; } }

    /// <summary>
    /// マップ周辺のマージン
    /// </summary>
    private Point mapMargin = new Point(45, 45);

    /// <summary>
    /// Update前処理
    /// </summary>
    private void Start()
    {
        Initialize(
            GameModel.Current.WorldMap as MapModelBase,
            GameModel.Current.Card,
            GameModel.Current.WorldMap.Village.Villages);

        GameModel.Current.ChatOpened += OnChatOpened;
        // Each event subscription is paired with an unsubscribe handed to AddDisposable.
        AddDisposable(() => { GameModel.Current.ChatOpened -= OnChatOpened; });
        GameModel.Current.ChatClosed += OnChatClosed;
        AddDisposable(() => { GameModel.Current.ChatClosed -= OnChatClosed; });

        // 脊髄反射で何もしないreadyが返るのでComponentは遅延しない
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    private void OnChatOpened()
    {
        // Opening chat hides the map's outer view, and closing chat shows it again.
        HideMapWholeView(true);
    }

    private void OnChatClosed()
    {
        HideMapWholeView(false);
    }

    /// <summary>
    /// マップ外周にも描画される領域を隠す
    /// </summary>
    /// <param name="hide">trueで隠す</param>
    public void HideMapWholeView(bool hide)
    {
        Utility.SetActiveSelf(map.gameObject, !hide);
    }

    /// <summary>
    /// タイルアウトラインを生成する
    /// </summary>
    /// <param name="viewportPoint">マップ上の座標</param>
    /// <param name="tilePoint">タイル上の座標</param>
    protected override void OpenTileOutlineView(Vector3 viewportPoint, Point tilePoint)
    {
        tileOutlineController.DisplayMapTileOutlineView(viewportPoint, tilePoint);
    }

    /// <summary>
    /// タイルの詳細表示
    /// </summary>
    /// <param name="pos">タイル座標</param>
    public override void OpenTileDetailView(Point pos)
    {
        MapModel.IsTileDetail = false;

        map.SetBlinkFrame(pos);
        tileOutlineController.DisplayMapTileDetailWindow(pos.X, pos.Y);
    }

    public override void RefreshTileDetailView()
    {
        tileOutlineController.RefreshToDisplay();
    }

    /// <summary>
    /// 拠点情報の初期化
    /// </summary>
    /// <param name="model">マップモデル</param>
    /// <param name="villages">拠点モデル</param>
    protected override void Initialize(MapModelBase model, CardModelBase cardModel, VillageSet villages)
    {
        base.Initialize(model, cardModel, villages);

        // マップモデルの更新
        model.DispatchCancellationLimitTime = GameModel.Current.User.DispatchCancellationLimitTime;
        tileOutlineController.Initialize(() => { });

        // The base capture view is optional and receives this controller only when it is assigned.
        if (baseCaptureView != null)
        {
            baseCaptureView.Initialize(this);
        }

        // 戦術画面が消える時の周辺
        sortieController.OnHidden += InvokeCacheDisplayMode;
        // When the sortie panel hides, InvokeCacheDisplayMode runs and the location balloon is
        // raised again. The balloon is also raised once right away.
        sortieController.OnHidden += ShowLocationBalloon;

        ShowLocationBalloon();

        // Must run before any UpdatePersonalDestination call below, because it creates the sign
        // pool that ShowAllowDestination fills.
        personalDestinationView.Initialize(this);

        if (GameModel.Current.WorldMap.PersonalBookmarks == null)
        {
            // 座標ブックマークの情報が取得できていない場合は取得リクエスト
            GameModel.Current.WorldMap.InitializeBookmarks(UpdatePersonalDestination);
        }
        else
        {
            // 座標ブックマーク情報が取得済みの場合は即座に反映
            UpdatePersonalDestination();
        }


        // 再取得された個人向けブックマーク情報で目的地を更新
        GameModel.Current.Synchronized += UpdatePersonalDestination;
        // Removed through AddDisposable, like the chat handlers.
        this.AddDisposable(GameModel.Current, x => x.Synchronized -= UpdatePersonalDestination);

        // 再取得された共同ブックマーク情報で目的地を更新
        GameModel.Current.WorldMap.OnAllianceBookmarksUpdated += UpdatePersonalDestination;
        this.AddDisposable(GameModel.Current.WorldMap, x => x.OnAllianceBookmarksUpdated -= UpdatePersonalDestination);


        // 基地一覧を取得する
        GameModel.Current.BaseCaptureModel.GetBaseCaptureList(false);
    }

    /// <summary>
    /// マップコントローラ登録
    /// </summary>
    protected override void RegisterMapController()
    {
        base.RegisterMapController();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        tileOutlineController = null;
    }

    /// <summary>
    /// マップ情報更新処理に必要な処理
    /// </summary>
    /// <param name="pos">現在のマップポイント</param>
    protected void RefreshMapProcess(Point pos)
    {
        Point currentPoint, refreshPoint;

        currentPoint = MapModel.CurrentTilePoint;

        // タイル詳細が表示している時は表示されているタイルと同じ場合はタイル詳細を更新
        refreshPoint = new Point(currentPoint.X, MapModel.CurrentTilePoint.Y);

        // refreshPoint is the model's current tile point, so the detail reopens only when the
        // fetched tile is the one shown. For example, a fetch of (10,4) while the detail for
        // (10,4) is open reopens it.
        if (MapModel.IsTileDetail && pos == refreshPoint)
        {
            OpenTileDetailView(pos);
        }
    }

    protected override void GetMapCompleted(bool isSuccess, Point p)
    {
        // On failure the indicator is not ended here, but the tutorial check below still runs.
        if (isSuccess)
        {
            RefreshMapProcess(p);

            GameModel.Current.IndicatorController.EndIndicator();
        }

        if (!showTroopDispatchTutorial)
        {
            CheckTroopDispatchTutorial();
        }
    }

    /// <summary>
    /// 出兵のチュートリアルを表示するか確認
    /// </summary>
    public void CheckTroopDispatchTutorial()
    {
        // Starting and stopping by name lets the stop cancel any check still waiting from an
        // earlier call before a new one begins.
        StopCoroutine("CheckTroopDispatch");
        StartCoroutine("CheckTroopDispatch");
    }

    private IEnumerator CheckTroopDispatch()
    {
        showTroopDispatchTutorial = true;

        var v = GameModel.Current.WorldMap.Village.CurrentVillage;
        Point pos = new Point(v.VillageX, v.VillageY);

        // Offsets of the eight neighbouring tiles: the four orthogonal ones first, then the
        // diagonals. The first matching tile wins.
        List<Point> deltaPositionList = new List<Point>()
        {
            { new Point(1, 0) },
            { new Point(0, -1) },
            { new Point(0, 1) },
            { new Point(-1, 0) },
            { new Point(1, -1) },
            { new Point(1, 1) },
            { new Point(-1, -1) },
            { new Point(-1,1) }
        };

        int i = 0;
        while (i < deltaPositionList.Count)
        {
            int x = pos.X + deltaPositionList[i].X;
            int y = pos.Y + deltaPositionList[i].Y;

            MapTileData tile = MapModel.MapData[x, y];
            // A tile without data makes the loop wait one frame and retest the same index, so the
            // scan pauses until that tile's data arrives.
            if (tile.TilePower == (int)TilePowerType.NO_DATA)
            {
                yield return null;
            }
            else
            {
                // The target is a neighbour with tile power 1 and no Detail, and only while the
                // map object still exists. For example, with the village at (20,30), (21,30) is
                // checked first, then (20,29).
                if (tile.TilePower == (int)TilePowerType.TILE_POWER_1
                    && tile.Detail == null && map)
                {
                    Vector2 p = map.Coordinate.Convert(x, y);
                    if (TroopDispatchTutorialChanged != null)
                    {
                        // The marker is raised 8 units above the converted tile position, at z
                        // -150.
                        TroopDispatchTutorialChanged(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.LocationIndicator),
                            new Vector3(p.x, p.y + 8, -150f));
                    }
                    // The scan stops at the first hit. If none of the eight tiles match, the
                    // coroutine ends without raising the event.
                    break;
                }
                else
                {
                    i++;
                }
            }
        }
    }

    public void ShowLocationBalloon()
    {
        if (TroopDispatchTutorialChanged != null)
        {
            // Unlike the dispatch marker, this balloon uses a fixed position instead of one
            // derived from a tile.
            TroopDispatchTutorialChanged(TutorialViewModel.GetCurrentQuestTutorial(
                TutorialName.LocationMessage), new Vector3(0f, 120f, 1030f));
        }
    }

    public override Point GetMapMargin()
    {
        return mapMargin;
    }

    public override float GetFooterHeightMargin(Vector2 viewport)
    {
        // Scales with viewport height; for example, a height of 800 gives -(800/4)+15 = -185.
        return -(viewport.y / 4) + 15;
    }

    /// <summary>
    /// 目的地を更新する
    /// </summary>
    private void UpdatePersonalDestination()
    {
        personalDestinationView.ShowAllowDestination(GameModel.Current.WorldMap.PersonalBookmarks);
    }

    /// <summary>
    /// 指定タイルにマップで遷移
    /// </summary>
    /// <param name="x">座標X</param>
    /// <param name="y">座標Y</param>
    public static void ShowMap(int x, int y)
    {
        var pos = new Point(x, y);
        ShowMap(pos);
    }

    /// <summary>
    /// 指定タイルにマップで遷移
    /// </summary>
    /// <param name="pos">座標</param>
    public static void ShowMap(Point pos)
    {
        // Inside the Map scene the existing controller is reused; otherwise the target is stored
        // on the model and the scene is changed.
        if (GameModel.Current.GetCurrentSceneName() == "Map")
        {
            // マップ上ならタイル詳細を開く
            var map = FindObjectOfType<WorldMapController>();
            if (map == null)
            {
                return;
            }

            map.MapModel.CurrentTilePoint = pos;
            // The API caller's interval is reset before the outline is shown for the new tile.
            map._apiCaller.ResetJustBeforeInterval();
            map.ShowOutlineView(pos);
            return;
        }

        // The sortie view is turned off and the outline flag and tile set on the shared world map
        // model before the scene is switched.
        var model = GameModel.Current.WorldMap;
        model.IsSortieView = false;
        model.IsOutlineViewShow = true;
        model.CurrentTilePoint = pos;
        GameModel.Current.SceneChanger.Change("Map");
    }
}
