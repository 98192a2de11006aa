/*
 * Shows the sortie panel for a map tile and keeps it in step with the card model. Show creates the
 * panel from its prefab on first use, sets the tile data, keeps the panel dismissed and asks the
 * sortie model for unit status. When StatusLoaded fires, LoadedUnitStatus hides the whole-map
 * view, brings the panel in, refreshes the view and unsubscribes itself; Hide restores the map
 * view. Start first synchronizes the map when a war or strife is on. It then reopens the sortie
 * view if the map model's flag is set.
 */
using System;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.Properties;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

/// <summary>
/// Responsible for controlling the sortie panel view.
/// </summary>
public class WarSortieController : GameEventDrivenBehavior
{
    /// <summary>
    /// Resources path of the panel prefab that Show instantiates the first time it runs.
    /// </summary>
    private const string SortiePanelPath = "Map/Prefabs/SortiePanel";

    [SerializeField]
    private WarMapController mapController;

    private GameObject sortiePanel;
    private GameObject mapTiles;

    public event Action OnShow;

    public event Action OnHidden;

    public UIBistateInteractivePanel Panel { get; private set; }

    public SortieView View { get; private set; }

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        model.Card.BattleQueue.Updated += OnBattleQueueUpdated;
        model.Card.TroopQueue.Updated += OnTroopUpdate;
        model.Card.Cards.Updated += OnCardUpdate;
        GameModel.Current.Synchronized += OnSynchronized;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        model.Card.BattleQueue.Updated -= OnBattleQueueUpdated;
        model.Card.TroopQueue.Updated -= OnTroopUpdate;
        model.Card.Cards.Updated -= OnCardUpdate;
        GameModel.Current.Synchronized -= OnSynchronized;
    }

    void Awake()
    {
        SetGame(GameModel.Current);
        // Found by name, so it can be null; Hide and LoadedUnitStatus check for that before
        // toggling it.
        mapTiles = GameObject.Find("MapWholeView");
    }

    void Start()
    {
        var isStrife = GameModel.Current.War.IsStrife;
        // The busy indicator covers the synchronize request, and the sortie view opens only after
        // it completes.
        if (GameModel.Current.IsInWarOrStrife(isStrife))
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            mapController.Synchronize(isStrife)
                .OnComplete(t =>
                {
                    GameModel.Current.IndicatorController.EndIndicator();
                    ShowSotieViewIfFlagIsOn();
                });
        }
        else
        {
            ShowSotieViewIfFlagIsOn();
        }
    }

    private void ShowSotieViewIfFlagIsOn()
    {
        var model = GameModel.Current.War.MapModel;
        if (model.IsSortieView)
        {
            var point = model.CurrentTilePoint;
            // Map data is indexed [x, y] with the current tile's coordinates.
            Show(point.X, point.Y, model.MapData[point.X, point.Y]);
        }
    }

    void OnTroopUpdate(QueueUpdateType type, IEnumerable<QueueTroop> queue)
    {
        LoadStatusWhenViewActive();
    }

    void OnCardUpdate(EntitySet<CardCharacter>.EntitySetUpdateType type, IEnumerable<CardCharacter> cards)
    {
        LoadStatusWhenViewActive();
    }

    void OnSynchronized()
    {
        LoadStatusWhenViewActive();
    }

    void LoadStatusWhenViewActive()
    {
        var model = mapController.MapModel;
        // Status is reloaded only while the view exists and is visible in the hierarchy, so model
        // updates received in the background send no requests.
        if (View != null && View.gameObject.activeInHierarchy)
        {
            model.SortieModel.LoadStatus(model.Village.CurrentVillageId);
        }
    }

    public void Show(int tileX, int tileY, MapTileData tile)
    {
        var model = mapController.MapModel;
        var warMapSortieModel = model.SortieModel as WarMapSortieModel;
        mapController.CardModel.Units.UpdateMoveType(mapController.CardModel.BattleQueue);

        if (!sortiePanel)
        {
            var prefab = Resources.Load(SortiePanelPath);
            sortiePanel = Instantiate(prefab) as GameObject;
            sortiePanel.transform.parent = this.transform;
            sortiePanel.transform.localPosition = new Vector3(0f, 0f, 0f);
            View = sortiePanel.GetComponent<SortieView>();
            Panel = sortiePanel.GetComponent<UIBistateInteractivePanel>();

			var card = GameModel.Current.War.Card;

            View.Initialize(mapController, card, "WarDeck", Hide, GameModel.Current.IsCurrentSceneWarMap());
        }

        View.SetData(tileX, tileY, tile);
        // The panel is kept dismissed here and brought in only by LoadedUnitStatus, once the
        // status has arrived.
        Panel.Dismiss();

        // A handler is added on every Show call, and LoadedUnitStatus removes it after the first
        // event, so each Show gets one refresh.
        warMapSortieModel.StatusLoaded += LoadedUnitStatus;
        warMapSortieModel.LoadStatus(model.Village.CurrentVillageId);
    }

    public void Hide()
    {
        if (mapTiles != null)
        {
            mapTiles.SetActive(true);
        }
        GameModel.Current.CloseDialog();
        Panel.Dismiss();
        if (OnHidden != null)
        {
            OnHidden();
        }
    }

    public void LoadedUnitStatus(UnitTroopStatus status, int x, int y)
    {
        var model = mapController.MapModel;
        if (mapTiles != null)
        {
            mapTiles.SetActive(false);
        }
        // The panel is brought in only after status arrives and the whole-map view has been turned
        // off.
        Panel.BringIn();
        // ステータスが取得できて、マップが描画されてからView更新する
        View.UpdateViews();
        model.SortieModel.StatusLoaded -= LoadedUnitStatus;
        if (OnShow != null)
        {
            OnShow();
        }
    }

    private void OnBattleQueueUpdated(QueueUpdateType type, IEnumerable<QueueBattle> items)
    {
        // The Unity object test also covers a panel that was never created or has been destroyed,
        // so View is reloaded only when the panel exists and is active.
        if (Panel && Panel.gameObject.activeInHierarchy)
        {
            View.Reload();
        }
    }
}
