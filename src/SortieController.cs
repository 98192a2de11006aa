/*
 * Opens and closes the sortie panel for a map tile. Show loads the panel prefab the first time,
 * wires its view and the tutorial, keeps the panel dismissed, then asks the sortie model to load
 * the village's troop status. When StatusLoaded fires, LoadedUnitStatus hides the whole-map tiles,
 * brings the panel in and raises OnShow. Hide reverses this and raises OnHidden. Queue, card and
 * sync events reload the status or the view only while the panel is active.
 */
using EZGUI;
using UnityEngine;

using Solleren.TSS.Audio;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

using System;

public class SortieController : GameEventDrivenBehavior
{
	#region Constants

	/// <summary>
	/// This is a Resources-relative path, loaded and instantiated only once per controller.
	/// </summary>
	private const string SortiePanelPath = "Map/Prefabs/SortiePanel";

	#endregion

	[SerializeField]
	private TroopDispatchTutorialController tutorialController;
	[SerializeField]
	private WorldMapController mapController;


	public event Action OnShow;
	public event Action OnHidden;

	public UIBistateInteractivePanel Panel { get; private set; }
	public SortieView View { get; private set; }
	private GameObject sortiePanel;
	private GameObject mapTiles;

	/// <summary>
	/// UnsubscribeModel must remove exactly these four handlers, including the one on
	/// GameModel.Current.
	/// </summary>
	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		model.Card.BattleQueue.Updated += OnBattleQueueUpdated;
		model.Card.TroopQueue.Updated  += OnTroopUpdate;
		model.Card.Cards.Updated       += OnCardUpdate;
		
		GameModel.Current.Synchronized += OnSynchronized;
	}

	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		model.Card.BattleQueue.Updated -= OnBattleQueueUpdated;
		model.Card.TroopQueue.Updated  -= OnTroopUpdate;
		model.Card.Cards.Updated       -= OnCardUpdate;
		
		GameModel.Current.Synchronized -= OnSynchronized;
	}

	private void Awake()
	{
		SetGame(GameModel.Current);
		// This can be null if no object of that name exists; every use is null-checked.
		mapTiles = GameObject.Find("MapWholeView");
	}

	void Start()
	{
		var worldMap = GameModel.Current.WorldMap;
		// If the world map is already in its sortie state when this scene starts, the panel
		// reopens on the current tile.
		if (worldMap.IsSortieView) {
			var p = worldMap.CurrentTilePoint;
			this.Show(p.X, p.Y, worldMap.MapData[p.X, p.Y]);
		}
	}

	private void OnTroopUpdate(Solleren.TSS.Models.QueueUpdateType type, System.Collections.Generic.IEnumerable<Solleren.TSS.RPC.QueueTroop> queue)
	{
		LoadStatusWhenViewActive();
	}

	private void OnCardUpdate(EntitySet<CardCharacter>.EntitySetUpdateType type, System.Collections.Generic.IEnumerable<CardCharacter> cards)
	{
		LoadStatusWhenViewActive();
	}

	private void OnSynchronized()
	{
		MapModelBase mapModel = this.mapController.MapModel;
		if(this.View != null && View.gameObject.IsActive())
		{
			mapModel.SortieModel.LoadStatus(mapModel.Village.CurrentVillageId);
		}
	}

	private void LoadStatusWhenViewActive()
	{
		MapModelBase mapModel = mapController.MapModel;
		if ( View != null && View.gameObject.IsActive() )
		{
			mapModel.SortieModel.LoadStatus(mapModel.Village.CurrentVillageId);
		}
	}

	public void Show(int tileX, int tileY, MapTileData tile)	
	{
		MapModelBase mapModel = this.mapController.MapModel;
		WorldMapSortieModel sortieModel = mapModel.SortieModel as WorldMapSortieModel;

		// Unit move types are refreshed against the battle queue before the view reads unit data.
		this.mapController.CardModel.Units.UpdateMoveType(this.mapController.CardModel.BattleQueue);

		// This uses Unity's object truth test. The panel is created on the first Show and reused
		// by later calls.
		if (!this.sortiePanel)
		{
			UnityEngine.Object sortiePrefab = Resources.Load(SortiePanelPath);
			this.sortiePanel = Instantiate(sortiePrefab) as GameObject;
			this.sortiePanel.transform.parent = transform;
			this.sortiePanel.transform.localPosition = new Vector3(0, 0, 0);
		}

		View = this.sortiePanel.GetComponent<SortieView>();
		Panel = this.sortiePanel.GetComponent<UIBistateInteractivePanel>();


		tutorialController.Initialize(View, sortieModel);

		View.Initialize(this.mapController,
		                GameModel.Current.Card, 
		                "Deck",
		                this.Hide,
		                GameModel.Current.IsCurrentSceneWarMap());

		View.SetData(tileX, tileY, tile);

		// The panel stays dismissed until LoadedUnitStatus brings it in, so it never appears
		// before the status arrives.
		Panel.Dismiss();

		// The handler is attached before LoadStatus is called. LoadedUnitStatus detaches itself,
		// so each Show adds one subscription.
		sortieModel.StatusLoaded += LoadedUnitStatus;
		sortieModel.LoadStatus(mapModel.Village.CurrentVillageId);
	}

	/// <summary>
	/// This is also the close callback handed to View.Initialize. It restores the map tiles hidden
	/// in LoadedUnitStatus.
	/// </summary>
	public void Hide()
	{

		if(mapTiles != null)
		{
			mapTiles.SetActive(true);
		}

		GameModel.Current.CloseDialog();
		Panel.Dismiss();
		if (this.OnHidden != null)
		{
			this.OnHidden();
		}
	}

	/// <summary>
	/// The status and coordinates are not read here; the view pulls its data from the model in
	/// UpdateViews.
	/// </summary>
	public void LoadedUnitStatus(UnitTroopStatus status, int x, int y)
	{
		MapModelBase mapModel = mapController.MapModel;

		if (mapTiles != null)
		{
			mapTiles.SetActive(false);
		}
		
		Panel.BringIn();
		View.UpdateViews();

		// This is the same model object Show subscribed on, reached through the map model rather
		// than the cast.
		mapModel.SortieModel.StatusLoaded -= LoadedUnitStatus;
		
		if (this.OnShow != null)
		{
			this.OnShow();
		}
	}

	private void OnBattleQueueUpdated(Solleren.TSS.Models.QueueUpdateType type, System.Collections.Generic.IEnumerable<Solleren.TSS.RPC.QueueBattle> items)
	{
		// Panel stays null until the first Show, so the Unity truth test guards both the null case
		// and an inactive panel.
		if (Panel && Panel.gameObject.IsActive())
		{
			View.Reload();
		}
	}
}
