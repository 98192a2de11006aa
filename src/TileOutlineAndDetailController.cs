/*
 * Manages two popup panels for a map tile: a small outline popup above the selected tile and a
 * larger detail window. Both are created on first use and reused after that. Both display paths
 * first copy the tile and its coordinates into one shared view model through SetViewModel, then
 * create or reuse their panel and bring it in. Initialize must run before either display call,
 * because it creates the view model and subscribes to map detail updates. When an update touches
 * the tile in an active detail panel, the model is refreshed and Reload rebinds the detail view.
 */
using Solleren.TSS;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.View;
using EZGUI;
using System;
using System.Linq;
using UnityEngine;

// マップ上タイルの上のview から呼ばれるコールバック
public class TileOutlineAndDetailController : GameEventDrivenBehavior
{
    /// <summary>
    /// Raised by RefreshToDisplay, and only while this object is active in the hierarchy.
    /// SubscribeModel attaches Reload to it and UnsubscribeModel detaches it.
    /// </summary>
    public event Action OnRefreshToDisplay;

    public MapTileDetailViewModel ViewModel
    {
        get { return viewModel; }
    }

    [SerializeField]
    WorldMapController mapController;
    [SerializeField]
    protected SortieController sortieController;
    GameObject mapTileOutlinePanel; //タイル上のポップアップ
    GameObject mapTileDetailPanel;
    /// <summary>
    /// Created by Initialize and shared by both panels. Until Initialize runs it is null, so
    /// SetViewModel would throw a NullReferenceException when it assigns through ViewModel.
    /// </summary>
    MapTileDetailViewModel viewModel;
    MapTileDetailView detailView;
    /// <summary>
    /// Stored by Initialize and invoked by Close. If it is null, Close does nothing.
    /// </summary>
    Action closeFunc;
    WorldMapTileOutlineView outlineView;

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        OnRefreshToDisplay += Reload;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        OnRefreshToDisplay -= Reload;
    }

    void Start()
    {
        SetGame(GameModel.Current);
    }

    public void Initialize(Action closeFunc)
    {
        viewModel = new MapTileDetailViewModel();
        // Subscribes OnMapUpdated to detail updates and passes AddDisposable a lambda that removes
        // the same handler from the same map data.
        mapController.MapModel.MapData.MapDetailUpdated += OnMapUpdated;
        AddDisposable(mapController.MapModel.MapData,
            mapData => mapData.MapDetailUpdated -= OnMapUpdated);
        this.closeFunc = closeFunc;
    }

    // MapTileOutlinePanelを生成する
    private void CreateOutlinePanel()
    {
        // The prefab is instantiated only once. The component lookup and Initialize below still
        // run on every call, so the view is re-initialized each time the outline is shown.
        if (!mapTileOutlinePanel)
        {           
            var MapTileDetalilPrefab = Resources.Load("Map/Prefabs/MapTileOutlinePanel");
            mapTileOutlinePanel = Instantiate(MapTileDetalilPrefab) as GameObject;
            mapTileOutlinePanel.name = "MapTileOutlinePanel";
            // Parenting under this transform makes the local position below relative to the
            // controller.
            mapTileOutlinePanel.transform.parent = transform;
            //選択タイルサイズ上にオーバーレイしないようにする
            mapTileOutlinePanel.transform.localPosition = new Vector3(0, 26.5f, -40);
        }

        outlineView = mapTileOutlinePanel.GetComponent<WorldMapTileOutlineView>();
        outlineView.Initialize(this, mapController, sortieController);
    }
       
    /// <summary>MapTileDetailPanelを生成する</summary>
    private void CreateDetailPanel()
    {
        if (!mapTileDetailPanel)
        {
            var MapTileDetalilPrefab = Resources.Load("Map/Prefabs/MapTileDetailPanel");
            mapTileDetailPanel = Instantiate(MapTileDetalilPrefab) as GameObject;
            mapTileDetailPanel.name = "MapTileDetailPanel";
            mapTileDetailPanel.transform.parent = transform;
            // Sets z to -50, ten units further along negative z than the outline panel's -40.
            mapTileDetailPanel.transform.localPosition = new Vector3(0, 0, -50);
        }

        detailView = mapTileDetailPanel.GetComponent<MapTileDetailView>();
        detailView.SetMapController(mapController);
        // Begin runs on every call, including when an existing panel is reused.
        detailView.Begin();
    }

    // タイルの詳細ウィンドウを表示する
    public void DisplayMapTileDetailWindow(int x, int y)
    {
        Point point = new Point(x, y);
        var masterMapTile = GameModel.Current.Master.MapTiles;
        // The result of CheckRegistration for this point is handed to Display as
        // ownerTownAudioName.
        var ownerTownAudioName = GameModel.Current.BaseCaptureModel.CheckRegistration(point);
        // If the tile is not loaded, the view model keeps the previous tile and position, but
        // ownerTownAudioName above was computed for the new point.
        SetViewModel(point);

        CreateDetailPanel();
        detailView.GetComponent<UIPanel>().BringIn();
        detailView.Display(masterMapTile, viewModel.TilePos, viewModel.MapTile, ownerTownAudioName);
    }

    // タイル上のポップアップのViewを構築する
    public void DisplayMapTileOutlineView(Vector3 viewportPoint, Point tilePoint)
    {
        SetViewModel(tilePoint);
        CreateOutlinePanel();
        outlineView.GetComponent<UIBistateInteractivePanel>().BringIn();
        // The panel is brought in right away, but filling it waits until the master tiles have
        // loaded. The captured viewportPoint and the shared ViewModel are read when the callback
        // runs.
        GameModel.Current.Master.AwaitMapTiles().OnComplete(_ =>
        {   
            outlineView.Display(viewportPoint, ViewModel);
        });
    }

    /// <summary>
    /// マスタタイルマップを更新する
    /// </summary>
    /// <param name="points">更新がかかったタイルの座標</param>
    void OnMapUpdated(Point[] points)
    {
        // These guards skip updates when there is no detail panel, it is inactive, or there is no
        // view model, since then nothing on screen shows tile details.
        if (!mapTileDetailPanel) return;
        if (!mapTileDetailPanel.IsActive()) return;
        if (viewModel == null) return;
        // viewと同じmapTileの時だけbindする
        if (points.Any(p => p == viewModel.TilePos))
        {
            // Reads the tile again at the stored coordinates. For example, an update for points
            // (3,4) and (5,6) while (5,6) is shown rebinds the view, while an update for (3,4)
            // alone is ignored.
            var mapTile = mapController.MapModel.MapData[viewModel.TilePos.X, viewModel.TilePos.Y];
            viewModel.MapTile = mapTile;
            Reload();
        }
    }

    public void Close()
    {
        if (closeFunc != null)
            closeFunc();
    }

    public void RefreshToDisplay()
    {
        // An inactive object does not raise the event, so Reload does not run for hidden panels.
        if (gameObject.IsActiveInHierarchy() == false)
            return;

        if (OnRefreshToDisplay != null)
            OnRefreshToDisplay();
    }

    protected void SetViewModel(Point point)
    {
        var mapTile = mapController.MapModel.MapData[point.X, point.Y];
        // Returning before either assignment keeps MapTile and TilePos consistent with each other.
        if (!mapTile.IsLoaded)
            return;
        ViewModel.MapTile = mapTile;
        ViewModel.TilePos = point;
    }

    /// <summary>
    /// 現在のviewModelの状態を情報としてbindする
    /// </summary>
    public void Reload()
    {
        // Does nothing until CreateDetailPanel has run. Only the detail view is rebound here, not
        // the outline view.
        if (!detailView)
            return;

        var masterMapTile = GameModel.Current.Master.MapTiles;
        var ownerTownAudioName = GameModel.Current.BaseCaptureModel.CheckRegistration(viewModel.TilePos);
        detailView.Display(masterMapTile, viewModel.TilePos, viewModel.MapTile, ownerTownAudioName);
    }

    public void CancelTerritoryQueue(Action<string> accept)
    {
        // The accept button runs the caller's callback. The decline button closes the dialog
        // through CloseDialogWindow.
        GameModel.Current.ShowDialog(
            TermDefinition.Instance.CancelConfirmation,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, accept, null),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, s => CloseDialogWindow(), null)
            );
    }

    public void CloseDialogWindow()
    {
        GameModel.Current.CloseDialog();
    }

    public MapDetailViewState GetMapDetailViewState()
    {
        // Starts as None, so a village type that matches no branch below keeps that value.
        MapDetailViewState viewState = MapDetailViewState.None;
        MapTileData tileData = viewModel.MapTile;
        // A null Detail means the tile is empty. The relation checks come before the village
        // checks, so a tile with one of the listed relations never reaches the owner tests.
        if (tileData.Detail == null)
        {
            viewState = MapDetailViewState.EmptyTerritory;
        }
        else if (tileData.Detail.RelationType == AllianceRelation.Legion)
        {
            viewState = MapDetailViewState.LegionTerritory;
        }
        else if (tileData.Detail.RelationType == AllianceRelation.FriendlyAlliance)//判定順は重要
        {
            viewState = MapDetailViewState.FriendTerritory;
        }
        else if (tileData.Detail.RelationType == AllianceRelation.AntagonisticAlliance)//判定順は重要
        {
            viewState = MapDetailViewState.AntagonizeTerritory;
        }
        else if (tileData.Detail.SimpleVillage.VillageType == 3)
        {
            // For village type 3, a tile owned by the current user comes first, then one sharing
            // the current user's alliance id, and anything else counts as an enemy.
            if (tileData.Detail.SimpleVillage.User.UserId == GameModel.Current.User.SimpleUser.UserId)
            {
                viewState = MapDetailViewState.OwnTerritory; // Owned territory
            }
            else if (tileData.Detail.SimpleVillage.Alliance.AllianceId == GameModel.Current.User.Alliance.AllianceId)
            {
                viewState = MapDetailViewState.AllianceTerritory; // Alliance territory
            }
            else
            {
                viewState = MapDetailViewState.EnemyTerritory; // Enemy territory
            }
        }
        else if (tileData.Detail.SimpleVillage.VillageType == 2)
        {
            SimpleVillage fort = tileData.Detail.SimpleVillage as SimpleVillage;
            // For type 2, a BackgroundId of 4 yields NpcTerritory before any owner check. Type 0
            // below does the same with BackgroundId 3.
            if (fort.BackgroundId == 4)
            {
                viewState = MapDetailViewState.NpcTerritory;
            }
            else if (tileData.Detail.SimpleVillage.User.UserId == GameModel.Current.User.SimpleUser.UserId)
            {
                viewState = MapDetailViewState.OwnFort; // Owned territory
            }
            else if (tileData.Detail.SimpleVillage.Alliance.AllianceId == GameModel.Current.User.Alliance.AllianceId)
            {
                viewState = MapDetailViewState.AllianceTerritory; // Alliance territory
            }
            else
            {
                viewState = MapDetailViewState.EnemyTerritory; // Enemy territory
            }
        }
        else if (tileData.Detail.SimpleVillage.VillageType == 0)
        {
            SimpleVillage town = tileData.Detail.SimpleVillage as SimpleVillage;
            if (town.BackgroundId == 3)
            {
                viewState = MapDetailViewState.NpcTerritory;
            }
            else if (tileData.Detail.SimpleVillage.User.UserId == GameModel.Current.User.SimpleUser.UserId)
            {
                // Type 0 gives OwnCastle where type 2 gives OwnFort and type 3 gives OwnTerritory.
                // The alliance and enemy cases map to the same states in all three types.
                viewState = MapDetailViewState.OwnCastle; // Owned territory
            }
            else if (tileData.Detail.SimpleVillage.Alliance.AllianceId == GameModel.Current.User.Alliance.AllianceId)
            {
                viewState = MapDetailViewState.AllianceTerritory; // Alliance territory
            }
            else
            {
                viewState = MapDetailViewState.EnemyTerritory; // Enemy territory
            }
        }
        else
        {
            // Reached for any village type other than 0, 2 or 3 when no relation matched.
            viewState = MapDetailViewState.None; // default
        }

        return viewState;
    }
}
