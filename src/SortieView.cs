/*
 * Drives the panel for sending a unit from one of the player's villages to a map tile, either to
 * attack or to reinforce. Initialize must run first: it stores the map and card models, and the
 * two coroutines started in OnEnable wait until the map model is set. SetData writes the target
 * tile and village into mapModel.SortieModel, and Dispatch and OnSortieButton later read that
 * shared state. Model events, unit and battle-queue updates, village changes and the castle-fall
 * timer all end in Reload, which refreshes the child views. A tap on a button opens a confirmation
 * dialog, and only its accept button sends the dispatch request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Views;
using Solleren.Extensions;
using EZGUI;
using UnityEngine;
using Point = Solleren.TSS.Models.Point;

public class SortieView : EventDrivenBehavior
{
    [SerializeField]
    private CommonPanelBackground background;

    [SerializeField]
    private SimpleSprite element;

    [SerializeField]
    private SortieSimpleUnitView unitView;

    [SerializeField]
    private SortieDataListView dataListView;

    [SerializeField]
    private SortieVillageListView villageListView;
    
    [SerializeField]
    private SpriteText sortieText;

    [SerializeField]
    private UIButton sortieButton;

    [SerializeField]
    private UIButton reinforcementButton;

    [SerializeField]
    private SortieTabController tabController;
    
    /// <summary>
    /// Set in Initialize; the dialog button for base-capture details casts it to
    /// WorldMapController.
    /// </summary>
    private MapControllerBase mapController;

    private MapModelBase mapModel;

    private CardModelBase cardModel;
	
	private MapTileData mapTileData;

    /// <summary>
    /// Index of the selected unit tab. ChangeVillage resets it to 0, UpdateViews sets it from the
    /// saved unit, and on a war map it is clamped to the village's unit limit.
    /// </summary>
    int selectedTab;//Tab情報 拠点を変えると0に戻る
    bool isWarMap;

    /// <summary>
    /// Handles to the running coroutines, kept so that OnEnable can stop the old ones before
    /// starting new ones.
    /// </summary>
    IEnumerator periodicallyUpdater;
    IEnumerator castleFallEndObserver;

    public event Action HideTroopDispatch;
    public event Action Hide;

    /// <summary>
    /// Transforms exposed to other code; they are resolved in Awake, so they are null until the
    /// object has woken.
    /// </summary>
    public Transform DeckButton { get; set; }

    public Transform SortieButton { get; set; }

    void Awake()
    {
        // FindChild returns null when the child is missing, so the chained call would throw if
        // "CardArea" were not a direct child of the unit view.
        DeckButton = unitView.transform.FindChild("CardArea").FindChild("DeckButton");
        SortieButton = sortieButton.transform;
    }

    void Start()
    {
        this.reinforcementButton.Text = TermDefinition.Instance.Reinforce;
        this.sortieButton.Text = TermDefinition.Instance.Dispatch;

        sortieButton.SetInputDelegate(OnSortieButton);
        reinforcementButton.SetInputDelegate(OnReinforcementButton);
        background.CloseButton.SetInputDelegate(OnCloseButton);

        // Each subscription is paired with its removal through AddDisposable, so the handlers are
        // detached together with this behaviour.
        mapModel.SortieModel.StatusChanged += Reload;
        this.AddDisposable(mapModel.SortieModel, x => x.StatusChanged -= Reload);

        villageListView.VillageChanged += ChangeVillage;
        this.AddDisposable(villageListView, x => x.VillageChanged -= ChangeVillage);
    }

    void OnEnable()
    {
        // Stops any coroutine left from an earlier enable, so re-enabling never runs two pollers
        // at once.
        if (periodicallyUpdater != null)
            StopCoroutine(periodicallyUpdater);
        periodicallyUpdater = UpdatePeriodically();
        StartCoroutine(periodicallyUpdater);

        if (castleFallEndObserver != null)
            StopCoroutine(castleFallEndObserver);
        castleFallEndObserver = ObserveCastleFallEnd(OnCastleFallEnd);
        StartCoroutine(castleFallEndObserver);
    }

    void OnDisable()
    {
        periodicallyUpdater = null;
        castleFallEndObserver = null;
    }

    IEnumerator UpdatePeriodically()
    {
        // Polls every frame until Initialize has supplied the map model, then refreshes the
        // buttons and text once per second.
        while (mapModel == null)
            yield return null;

        while (true)
        {
            mapModel.SortieModel.UpdateButtonsAndText(mapModel.Village.CurrentVillageId, sortieText, sortieButton, reinforcementButton);

            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Checks once per second whether the castle has fallen. Once it has, it waits out the
    /// remaining fall time plus one second, then runs the callback. For example, with 4.5 s
    /// remaining it waits 5.5 s. The loop then starts again, so the check repeats after every fall.
    /// </summary>
    IEnumerator ObserveCastleFallEnd(Action onCastleFallEnd)
    {
        while (mapModel == null)
            yield return null;

        while (true)
        {
            if (!mapModel.SortieModel.CastleHasFallen())
            {
                yield return new WaitForSeconds(1);
                continue;
            }

            var waitTime = mapModel.SortieModel.GetRemainingCastleFallTime() + TimeSpan.FromSeconds(1);
            yield return new WaitForSeconds((float)waitTime.TotalSeconds);

            if (onCastleFallEnd != null)
                onCastleFallEnd();
        }
    }

    void OnCastleFallEnd()
    {
        // Status is loaded again for the current village before Reload, so the refreshed views
        // show data from after the fall.
        mapModel.SortieModel.LoadStatus(mapModel.Village.CurrentVillageId);
        Reload();
    }

    /// <summary>
    /// hideFunc replaces the Hide event outright, which drops any handlers attached before this
    /// call.
    /// </summary>
    public void Initialize(MapControllerBase mapController,CardModelBase card, string deckSceneName, Action hideFunc, bool isWarMap)
    {
        this.mapController = mapController;
        this.mapModel = mapController.MapModel;
        this.cardModel = card;
        this.isWarMap = isWarMap;

        cardModel.Units.Updated += Units_Updated;
        this.AddDisposable(cardModel.Units, x => x.Updated -= Units_Updated);

        cardModel.BattleQueue.Updated += BattleQueue_Updated;
        this.AddDisposable(cardModel.BattleQueue, x => x.Updated -= BattleQueue_Updated);

        // Units default to the attack role. When the panel is opened as the sortie view, the
        // card's current role is used instead and the current tile is loaded as the target.
        Solleren.TSS.RPC.CardCharacter.Role allowedRole = Solleren.TSS.RPC.CardCharacter.Role.ATTACK;

        if (this.mapModel.IsSortieView)
        {
            allowedRole = card.CurrentRole;

            Point p = mapModel.CurrentTilePoint;
            SetData(p.X, p.Y, this.mapModel.MapData[p.X, p.Y]);
        }
        Hide = hideFunc;
        // The unit view gets Reload as its refresh callback, and a callback that scrolls the map
        // to a point and then hides this panel.
        unitView.Initialize(cardModel, mapModel, deckSceneName, allowedRole, Reload, p =>
        {
            mapController.MoveToPosition(p);
            if (Hide != null)
                Hide();
        });

        tabController.Initialize(mapModel.SortieModel);
        dataListView.Initialize(mapModel, cardModel);
    }

    void BattleQueue_Updated(QueueUpdateType arg1, System.Collections.Generic.IEnumerable<Solleren.TSS.RPC.QueueBattle> arg2)
    {
        Reload();
    }

    void Units_Updated(EntitySet<Unit>.EntitySetUpdateType arg1, System.Collections.Generic.IEnumerable<Solleren.TSS.RPC.Unit> arg2)
    {
        Reload();
    }

    /// <summary>
    /// Records the target tile in SortieModel and titles the panel with its name, coordinates and
    /// rank. An empty tile has no Detail, so the target relation and village id are cleared to null
    /// rather than left from the previous tile.
    /// </summary>
    public void SetData(int tileX, int tileY, Solleren.TSS.Map.MapTileData tile)
    {
        mapTileData = tile;

        mapModel.SortieModel.CurrentTileX = tileX;
        mapModel.SortieModel.CurrentTileY = tileY;

        if (tile.Detail != null)
        {
            mapModel.SortieModel.TargetAllianceRelation = tile.Detail.RelationType;
            mapModel.SortieModel.TgtVillageId = tile.Detail.SimpleVillage.VillageId;
        }
        else
        {
            mapModel.SortieModel.TargetAllianceRelation = null;
            mapModel.SortieModel.TgtVillageId = null;
        }

        string name = tile.Detail == null ? TermDefinition.Instance.EmptyTile : tile.Detail.SimpleVillage.VillageName;
        var rank = GameModel.Current.WorldMap.GetTileRankString(tile);

        // For example, tile (12,34) gives "<DispatchTarget>:<name>(12,34) " followed by the first
        // two rank strings. The rank must therefore hold at least two entries.
        background.Title = TermDefinition.Instance.DispatchTarget + ":" + name + "(" + tileX + "," + tileY + ") " + rank[0] + rank[1];

        int element = MapTileViewModel.GetTileElement(tile);

        // An element of -1 means the tile has none, so the icon is hidden. Any other value indexes
        // Constants.ElementIconUVs.
        if (element == -1)
            this.element.Hide(true);
        else
        {
            this.element.Hide(false);
            this.element.SetUVs(Constants.ElementIconUVs[element]);
        }
    }

    public void Reload()
    {
        // Events can arrive while the panel is hidden; this return skips the refresh until it is
        // active again.
        if (!this.gameObject.IsActive())
            return;

        dataListView.OnUpdateUnitData();
        mapModel.SortieModel.UpdateButtonsAndText(mapModel.Village.CurrentVillageId, sortieText, sortieButton, reinforcementButton);
        unitView.DisplayUnit(mapModel.SortieModel.CurrentUnit);
        villageListView.CreateVillageList(mapModel);
    }

	/// <summary>
	/// Switches the source village, loads its sortie status and goes back to the first unit tab.
	/// </summary>
	public void ChangeVillage(int villageId)
    {
        mapModel.Village.CurrentVillageId = villageId;
        mapModel.SortieModel.LoadStatus(villageId);
        selectedTab = 0;
        tabController.ChangeVillageTabList(selectedTab);


		if(isWarMap)
		{
			// On a war map, the unit tabs beyond the village's war unit limit are disabled; a
			// limit of 1 is used when there is no village model.
			int targetVillageUnitMax = mapModel.Village != null ? mapModel.Village.GetMaxUnitNumForWar() : 1;
			tabController.ChangeUnitTabListEnabledForWar(targetVillageUnitMax);
		}
    }

    void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
            if (Hide != null)
                Hide();
    }

    /// <summary>
    /// Loads the arrival-time prefab and creates a new instance for each dialog, bound to the
    /// current SortieModel.
    /// </summary>
    EZGUI.UIListItemContainer CreateArrivalTimeTextItem()
    {
        UnityEngine.Object prefub = Resources.Load("Map/Prefabs/SortieArrivalTimeView", typeof(GameObject));

        GameObject go = Instantiate(prefub) as GameObject;

        SortieArrivalTimeView textItem = go.GetComponent<SortieArrivalTimeView>();
        textItem.SetData(this.mapModel.SortieModel);

        return go.gameObject.GetComponent<UIListItemContainer>();
    }

    /// <summary>
    /// Rebuilds the unit, data and village lists, then picks the unit tab to show.
    /// </summary>
    public void UpdateViews()
    {
        unitView.CreateSortieSimpleUnit();
        dataListView.CreateDispatchUnitData();
        villageListView.CreateVillageList(mapModel);

        //SortieViewを最初に表示した時に現在のユニットのIndexを取得
        if (mapModel.IsSortieView)
        {
            // Only on the first display after opening the sortie view: the tab becomes the saved
            // unit's position in this village's unit list, or 0 if it is absent. IsSortieView is
            // then cleared, so later calls keep the current tab.
            List<Unit> units = this.cardModel.Units.GetByVillageId(mapModel.Village.CurrentVillageId);

            var savedUnit = cardModel.GetSavedUnitByCurrentUnitId();

            int selectUnit = units.IndexOf(savedUnit);
            selectUnit = (selectUnit == -1)? 0:selectUnit;

            selectedTab = selectUnit;

            mapModel.IsSortieView = false;
        }

		if(isWarMap)
		{
			int targetVillageUnitMax = mapModel.Village != null ? mapModel.Village.GetMaxUnitNumForWar() : 1;
			// For example, with a limit of 2 a stored tab of 3 is past the last allowed index, 1,
			// so it falls back to 0.
			if (selectedTab > targetVillageUnitMax - 1) //押した部隊タブが上限の城に存在しない場合は第一部隊選択
				selectedTab = 0;
			tabController.ChangeVillageTabList(selectedTab);
			tabController.ChangeUnitTabListEnabledForWar(targetVillageUnitMax);
		}
		else
		{
			tabController.ChangeVillageTabList(selectedTab);
		}
	}

    /// <summary>
    /// Only a tap opens the reinforcement confirmation. Accept starts the busy indicator, and
    /// Dispatch's response callback ends it.
    /// </summary>
    void OnReinforcementButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
            return;

        string message = TermDefinition.Instance.SortieConfirmation + "\n";

        var items = new List<EZGUI.IUIListObject>();
        items.Add(CreateArrivalTimeTextItem());

        GameModel.Current.ShowDialog(message + "\n", items,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, (f) =>
            {
                GameModel.Current.IndicatorController.BeginIndicator();
                CloseDialog();
                Dispatch(mapModel.GetReInforcementKindID());
            }),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, (f) =>
            {
                CloseDialog();
            })
            , CommonDialogWindow.DialogSize.Middle);
    }

    /// <summary>
    /// Sends the current unit to the stored tile with the given operation kind. In the response
    /// callback it ends the indicator and sets the unit's MoveType locally for the four listed
    /// kinds, leaving it unchanged for any other kind. It then redraws the unit, refreshes the
    /// buttons and hides the panel.
    /// </summary>
    private void Dispatch(QueueOperationKind type)
    {
        var card = mapModel.SortieModel.CurrentUnit;
        var x = mapModel.SortieModel.CurrentTileX;
        var y = mapModel.SortieModel.CurrentTileY;

        cardModel.DispatchUnit(card.UnitId, (int)type, x, y, res =>
        {
            GameModel.Current.IndicatorController.EndIndicator();
            switch (type)
            {
                case QueueOperationKind.Attack: card.MoveType = 302; break;
                case QueueOperationKind.WarAttack: card.MoveType = 1504; break;
                case QueueOperationKind.ReInforcement: card.MoveType = 301; break;
                case QueueOperationKind.WarReInforcement: card.MoveType = 1503; break;
            }

            unitView.DisplayUnit(card);

            mapModel.SortieModel.UpdateButtonsAndText(mapModel.Village.CurrentVillageId, sortieText, sortieButton, reinforcementButton);

            if (Hide != null)
                Hide();
        });
    }

    /// <summary>
    /// If the target is a base-capture target and is registered, the detail is fetched first and
    /// the extended dialog opens from that callback. Otherwise the plain dialog opens at once.
    /// </summary>
    void OnSortieButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
            return;

        var p = new Position(mapModel.SortieModel.CurrentTileX, mapModel.SortieModel.CurrentTileY);

        if (GameModel.Current.BaseCaptureModel.CheckIfBaseCaptureTarget(mapTileData)
            && GameModel.Current.BaseCaptureModel.CheckRegistration(
                new Point(p.X, p.Y)))
        {
            GameModel.Current.BaseCaptureModel.GetBaseCaptureDetail(p, detailInfo => {
                ShowDispatchDialogWithBaseCaptureDetail(detailInfo);
                });
        }
        else
        {
            ShowDispatchDialog();
        }

        return;
    }

    private void ShowDispatchDialog()
    {
        string message = TermDefinition.Instance.SortieConfirmation + "\n";

        message += mapModel.SortieModel.GetDispatchWarningText(this.mapModel, mapTileData);

        ShowDispatchDialog(message);

        return;
    }

    /// <summary>
    /// Appends the base-capture detail text and then the dispatch warning to the confirmation. Its
    /// third button hides the panel and opens the target's detail view.
    /// </summary>
    private void ShowDispatchDialogWithBaseCaptureDetail(BaseCaptureDetail detail)
    {
        string message = TermDefinition.Instance.SortieConfirmation + "\n";

        message += GameModel.Current.BaseCaptureModel.GetBaseCaptureDetailText(mapModel, detail);

        message += mapModel.SortieModel.GetDispatchWarningText(this.mapModel, mapTileData);

        Action<string> infoButton = delegate(string text)
        {
            if (Hide != null)
                Hide();

            ((WorldMapController)mapController).
                BaseCaptureView.
                OpenTargetDetail(detail, true);
        };

        GameModel.Current.Dialog.ShowDialog(
            message,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, OnDispatchButton),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, OnCancelButton),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.BaseCaptureInformationButtonLabel, infoButton),
            new List<IUIListObject>() { CreateArrivalTimeTextItem() },
            CommonDialogWindow.DialogSize.MiddleWide,
            CommonDialogWindow.AlignmentType.Center);

        return;
    }

    private void ShowDispatchDialog(string message)
    {
        GameModel.Current.ShowDialog(
            message,
            new List<EZGUI.IUIListObject>() { CreateArrivalTimeTextItem() },
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, OnDispatchButton),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, OnCancelButton),
            CommonDialogWindow.DialogSize.Middle);
    }

    /// <summary>
    /// Accept starts the indicator, closes the dialog and dispatches with the map model's attack
    /// kind.
    /// </summary>
    void OnDispatchButton(string text)
    {
        GameModel.Current.IndicatorController.BeginIndicator();
        CloseDialog();
        if (HideTroopDispatch != null)
            HideTroopDispatch();
        Dispatch(mapModel.GetAttackKindID());
    }

    void OnCancelButton(string text)
    {
        CloseDialog();
    }

    /// <summary>
    /// Every dialog exit passes through here, so HideTroopDispatch is raised whenever a dispatch
    /// dialog closes.
    /// </summary>
    void CloseDialog()
    {
        GameModel.Current.CloseDialog();
        if (HideTroopDispatch != null)
            HideTroopDispatch();
    }
}
