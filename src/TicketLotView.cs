/*
 * Fills a slide-scroll list with four ticket lot items: knight, hero, champion and goddess.
 * Initialize creates each item once from its prefab and then hides the view. Open and the model's
 * LotInfoUpdated event refill every item from the ticket entry whose lot type matches that item's
 * constant. While the object is enabled, a coroutine shows or hides the previous and next buttons
 * every 0.1 seconds, and Close stops it. Initialize must run before Open or any lot info update,
 * because LotInfoUpdate uses the item views directly.
 */
using System.Collections;
using System.Linq;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using UnityEngine;

public class TicketLotView : GameEventDrivenBehavior
{
	#region Members

	private const string TicketLotImageAssetName = "TicketLotImage";

	/// <summary>
	/// These lot types select each item's entry in TicketLotInfo.
	/// </summary>
	private const int KnightTicketLotType = 500;

	private const int HeroTicketLotType = 600;

	private const int ChampionTicketLotType = 700;

	private const int GoddessTicketLotType = 800;

	[SerializeField]
	private CommonUISlideScrollList scrollList;

	[SerializeField]
	private GameObject knightLotPrefab;

	[SerializeField]
	private GameObject heroLotPrefab;

	[SerializeField]
	private GameObject championLotPrefab;

	[SerializeField]
	private GameObject goddessLotPrefab;

	[SerializeField]
	private LineupView lineupView;

	private TicketLotItemView knightLotView;

	private TicketLotItemView heroLotView;

	private TicketLotItemView championLotView;

	private TicketLotItemView goddessLotView;

	#endregion Members

	#region Properties

	/// <summary>
	/// Holds the result of the last Open (true) or Close (false) call.
	/// </summary>
	public bool Active { get; private set; }
	
	#endregion Properties

	#region UnityMethod
	
	private void Start()
	{
		SetGame(GameModel.Current);
	}

	#endregion UnityMethod
	
	#region IGameEventDrivenBehavior

	/// <summary>
	/// The model argument is not used, and the handler is attached to GameModel.Current.
	/// </summary>
	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		GameModel.Current.Lot.LotInfoUpdated += LotInfoUpdate;
	}

	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		GameModel.Current.Lot.LotInfoUpdated -= LotInfoUpdate;
	}
	#endregion IGameEventDrivenBehavior

	#region MethodSelector

	/// <summary>
	/// Closing the lot packages also closes this view, and AddDisposable undoes that subscription
	/// later. The null checks mean that calling this again adds no duplicate items.
	/// </summary>
	public void Initialize(LotController lotController)
	{
		lotController.LotView.OnCloselotPackages += Close;
		AddDisposable(lotController.LotView, x => { x.OnCloselotPackages -= Close; });

		scrollList.Initialize();
		// The previous button stays hidden until the polling coroutine first evaluates
		// CanPrevScroll.
		Utility.SetActiveSelf(scrollList.PrevButton.gameObject, false);

		if (knightLotView == null)
		{
			knightLotView = Utility.InstantiateGetComponent<TicketLotItemView>(null, knightLotPrefab);
			// Every item gets the same callback, which applies the loaded material and a fixed
			// 134×150 size to its sprite.
			knightLotView.Initialize(lotController, lineupView, "ticketlotimage", TicketLotImageAssetName,
				(material, sprite) =>
				{
					sprite.SetMaterial(material);
					sprite.SetSize(134f, 150f);
				});
			scrollList.AddItem(knightLotView.gameObject);
		}

		if (heroLotView == null)
		{
			heroLotView = Utility.InstantiateGetComponent<TicketLotItemView>(null, heroLotPrefab);
			heroLotView.Initialize(lotController, lineupView, "ticketlotimage", TicketLotImageAssetName,
				(material, sprite) =>
				{
					sprite.SetMaterial(material);
					sprite.SetSize(134f, 150f);
				});
			scrollList.AddItem(heroLotView.gameObject);
		}

		if (championLotView == null)
		{
			championLotView = Utility.InstantiateGetComponent<TicketLotItemView>(null, championLotPrefab);
			championLotView.Initialize(lotController, lineupView, "ticketlotimage", TicketLotImageAssetName,
				(material, sprite) =>
				{
					sprite.SetMaterial(material);
					sprite.SetSize(134f, 150f);
				});
			scrollList.AddItem(championLotView.gameObject);
		}

		if (goddessLotView == null)
		{
			goddessLotView = Utility.InstantiateGetComponent<TicketLotItemView>(null, goddessLotPrefab);
			goddessLotView.Initialize(lotController, lineupView, "ticketlotimage", TicketLotImageAssetName, 
				(material, sprite) =>
				{
					sprite.SetMaterial(material);
					sprite.SetSize(134f, 150f);
				});
			scrollList.AddItem(goddessLotView.gameObject);
		}

		Close();
	}

	/// <summary>
	/// Runs until it is stopped by name, or until the object is deactivated.
	/// </summary>
	private IEnumerator UpdateScrollButton()
	{
		while (true)
		{
			Utility.SetActiveSelf(scrollList.PrevButton.gameObject, scrollList.CanPrevScroll());
			Utility.SetActiveSelf(scrollList.NextButton.gameObject, scrollList.CanNextScroll());
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	private void LotInfoUpdate(Solleren.TSS.RPC.LotInfo info)
	{
		// SingleOrDefault gives null when a type is absent and throws on duplicate types. A null
		// entry is passed straight to SetParams.
		var lotInfo = info.TicketLotInfo.SingleOrDefault(e => e.LotType == KnightTicketLotType);

		knightLotView.SetParams(TermDefinition.Instance.TicketLot_Knight, lotInfo);

		lotInfo = info.TicketLotInfo.SingleOrDefault(e => e.LotType == HeroTicketLotType);
		heroLotView.SetParams(TermDefinition.Instance.TicketLot_Hero, lotInfo);

		lotInfo = info.TicketLotInfo.SingleOrDefault(e => e.LotType == ChampionTicketLotType);
		championLotView.SetParams(TermDefinition.Instance.TicketLot_Champion, lotInfo);

		lotInfo = info.TicketLotInfo.SingleOrDefault(e => e.LotType == GoddessTicketLotType);
		goddessLotView.SetParams(TermDefinition.Instance.TicketLot_Goddess, lotInfo);
	}

	public void Open()
	{
		Active = true;
		Utility.SetActiveRecursively(gameObject, Active);

		// Every Open starts the list back at its beginning.
		scrollList.ScrollListTo(0f);

		// Fills the items from the current model at once, instead of waiting for the next update
		// event.
		LotInfoUpdate(GameModel.Current.Lot.LotInfo);
	}

	public void Close()
	{
		// Stopping by name works because the coroutine was started with the string overload in
		// OnEnable.
		StopCoroutine("UpdateScrollButton");
		Active = false;
		Utility.SetActiveRecursively(gameObject, Active);
	}

	public void OnEnable()
	{
		// Stops any running instance first, so that enabling the object again does not start a
		// second polling loop.
		StopCoroutine("UpdateScrollButton");
		StartCoroutine("UpdateScrollButton");
	}

	#endregion MethodSelector
}
