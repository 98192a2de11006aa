/*
 * Rebuilds the horizontal lot carousel for one category and keeps the page dots and the
 * controller's selected index in step with it. Initialize stores the controller and hooks the
 * grid's UICenterOnChild callbacks. Refresh destroys the old cards, shows or hides the chance lot
 * panel and resizes the scroll area around it, creates one card per lot, lays the cards out and
 * centers the selected one. After a drag, OnCenter updates the dots and OnFinished reports the
 * centered card's sibling index, which equals the lot index because cards are added in order.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class LotListView : NGUIBase
{
	[SerializeField] private ParticleSystem particleSystem;
	[SerializeField] private int particleRenderQueue = 3005;
	[SerializeField] private UIWidget scrollArea;
	[SerializeField] private UIGrid grid;
	[SerializeField] private int space = 28;
	[SerializeField] private ChanceLotView chanceLotView;
	[SerializeField] private GameObject luckyBagLotListItemPrefab;
	[SerializeField] private GameObject specialLotListItemPrefab;
	[SerializeField] private GameObject boxLotListItemPrefab;
	[SerializeField] private GameObject goldLotListItemPrefab;
	[SerializeField] private GameObject ticketLotListItemPrefab;
	[SerializeField] private GameObject liteLotListItemPrefab;
	[SerializeField] private LotPageListView lotPageListView;
	private LotController controller;
	/// <summary>
	/// The card most recently centered by UICenterOnChild; it is null until the first centering.
	/// </summary>
	private GameObject selectLotListItemView;

	public void Initialize(LotController controller)
	{
		this.controller = controller;

		var centerOnChild = grid.GetComponent<UICenterOnChild>();
		if (centerOnChild != null)
		{
			centerOnChild.onCenter = OnCenter;
			centerOnChild.onFinished = OnFinished;
		}

		var renderer = particleSystem.GetComponent<Renderer>();
		if (renderer != null)
		{
			// renderer.material gives this renderer its own material instance, so the queue change
			// does not alter the shared material.
			renderer.material.renderQueue = particleRenderQueue;
		}

		Utility.SetActiveSelf(chanceLotView.gameObject, false);
	}

	public void Refresh(LotCategory lotCategory)
	{
		// Children are detached before Destroy because Destroy only takes effect at the end of the
		// frame. Without this, the grid's child count and Reposition would still include the old
		// cards.
		for (var i = grid.transform.childCount - 1; i >= 0; i--)
		{
			var child = grid.transform.GetChild(i);
			if (child != null)
			{
				child.parent = null;
				Destroy(child.gameObject);
			}
		}

		var hasChanceLot = GameModel.Current.Lot.LotInfo.HasChanceLot(lotCategory);

		if (hasChanceLot)
		{
			chanceLotView.SetData(controller, GameModel.Current.Lot.LotInfo.ChanceLotInfo);
		}

		Utility.SetActiveSelf(chanceLotView.gameObject, hasChanceLot);

		AdjustScrollArea(hasChanceLot);

		var count = GameModel.Current.Lot.LotInfo.GetLotInfoCount(lotCategory);
		// The zero-padded name prefix is as wide as the count's digit count. A count of 12 gives
		// floor(log10 12) + 1 = 2, the format {0:D2}_ and the names 01_ to 12_, which compare as
		// strings in index order.
		var format = "{0:D" + (Mathf.FloorToInt(Mathf.Log10(count <= 0 ? 1 : count)) + 1).ToString() + "}_";
		UISprite sprite = null;
		// The card to center is the first card by default; the card at SelectLotIndex replaces it
		// when that index is within range.
		Transform selectTransform = null;
		switch (lotCategory)
		{
			case LotCategory.LuckyBag:
				sprite = luckyBagLotListItemPrefab.GetComponent<UISprite>();
				// Indexing the info list by i assumes count does not exceed its length; the same
				// pairing holds in every category below.
				for (var i = 0; i < count; i++)
				{
					var luckyBagLotListItemView = NGUIUtility.InstantiateGetComponent<LuckyBagLotListItemView>(grid.gameObject, luckyBagLotListItemPrefab);
					if (luckyBagLotListItemView != null)
					{
						luckyBagLotListItemView.name = string.Format(format, i + 1) + luckyBagLotListItemView.name;
						luckyBagLotListItemView.SetData(controller, GameModel.Current.Lot.LotInfo.LuckyBagLotInfo[i]);

						if (i == 0 || i == GameModel.Current.Lot.SelectLotIndex)
						{
							selectTransform = luckyBagLotListItemView.transform;
						}
					}
				}
				break;
			case LotCategory.Special:
				sprite = specialLotListItemPrefab.GetComponent<UISprite>();
				for (var i = 0; i < count; i++)
				{
					var specialLotListItemView = NGUIUtility.InstantiateGetComponent<SpecialLotListItemView>(grid.gameObject, specialLotListItemPrefab);
					if (specialLotListItemView != null)
					{
						specialLotListItemView.name = string.Format(format, i + 1) + specialLotListItemView.name;
						specialLotListItemView.SetData(controller, GameModel.Current.Lot.LotInfo.SpecialLotInfo[i]);

						if (i == 0 || i == GameModel.Current.Lot.SelectLotIndex)
						{
							selectTransform = specialLotListItemView.transform;
						}
					}
				}
				break;
			case LotCategory.Box:
				sprite = boxLotListItemPrefab.GetComponent<UISprite>();
				for (var i = 0; i < count; i++)
				{
					var boxLotListItemView = NGUIUtility.InstantiateGetComponent<BoxLotListItemView>(grid.gameObject, boxLotListItemPrefab);
					if (boxLotListItemView != null)
					{
						boxLotListItemView.name = string.Format(format, i + 1) + boxLotListItemView.name;
						boxLotListItemView.SetData(controller, GameModel.Current.Lot.LotInfo.BoxLotInfo[i]);

						if (i == 0 || i == GameModel.Current.Lot.SelectLotIndex)
						{
							selectTransform = boxLotListItemView.transform;
						}
					}
				}
				break;
			case LotCategory.Gold:
				sprite = goldLotListItemPrefab.GetComponent<UISprite>();
				for (var i = 0; i < count; i++)
				{
					var goldLotListItemView = NGUIUtility.InstantiateGetComponent<GoldLotListItemView>(grid.gameObject, goldLotListItemPrefab);
					if (goldLotListItemView != null)
					{
						goldLotListItemView.name = string.Format(format, i + 1) + goldLotListItemView.name;
						goldLotListItemView.SetData(controller, GameModel.Current.Lot.LotInfo.GoldLotInfo[i]);

						if (i == 0 || i == GameModel.Current.Lot.SelectLotIndex)
						{
							selectTransform = goldLotListItemView.transform;
						}
					}
				}
				break;
			case LotCategory.Ticket:
				sprite = ticketLotListItemPrefab.GetComponent<UISprite>();
				for (var i = 0; i < count; i++)
				{
					var ticketLotListItemView = NGUIUtility.InstantiateGetComponent<TicketLotListItemView>(grid.gameObject, ticketLotListItemPrefab);
					if (ticketLotListItemView != null)
					{
						ticketLotListItemView.name = string.Format(format, i + 1) + ticketLotListItemView.name;
						ticketLotListItemView.SetData(controller, GameModel.Current.Lot.LotInfo.TicketLotInfo[i]);

						if (i == 0 || i == GameModel.Current.Lot.SelectLotIndex)
						{
							selectTransform = ticketLotListItemView.transform;
						}
					}
				}
				break;
			case LotCategory.Lite:
				sprite = liteLotListItemPrefab.GetComponent<UISprite>();
				for (var i = 0; i < count; i++)
				{
					var liteLotListItemView = NGUIUtility.InstantiateGetComponent<LiteLotListItemView>(grid.gameObject, liteLotListItemPrefab);
					if (liteLotListItemView != null)
					{
						liteLotListItemView.name = string.Format(format, i + 1) + liteLotListItemView.name;
						liteLotListItemView.SetData(controller, GameModel.Current.Lot.LotInfo.LiteLotInfo[i]);

						if (i == 0 || i == GameModel.Current.Lot.SelectLotIndex)
						{
							selectTransform = liteLotListItemView.transform;
						}
					}
				}
				break;
		}

		if (sprite != null)
		{
			// The cell width is the prefab sprite width plus space, so a 400-wide card gives 428.
			grid.cellWidth = sprite.width + space;
			grid.cellHeight = 0;
		}
		grid.Reposition();

		// ResetPosition runs after Reposition so the scroll view measures the newly laid-out
		// cards.
		var scrollView = grid.transform.parent.GetComponent<UIScrollView>();
		if (scrollView != null)
		{
			scrollView.ResetPosition();
		}

		var centerOnChild = grid.GetComponent<UICenterOnChild>();
		if (centerOnChild != null && selectTransform != null)
		{
			centerOnChild.CenterOn(selectTransform);
		}

		// The dots are rebuilt for the new count before the stored selection is highlighted,
		// because SetPage only restyles dots that already exist.
		lotPageListView.Refresh(count);
		lotPageListView.SetPage(GameModel.Current.Lot.SelectLotIndex);
	}

	/// <summary>
	/// Called by UICenterOnChild when a card becomes centered; the card's sibling index is also its
	/// page index.
	/// </summary>
	private void OnCenter(GameObject centeredObject)
	{
		if (centeredObject != null)
		{
			selectLotListItemView = centeredObject;
			lotPageListView.SetPage(selectLotListItemView.transform.GetSiblingIndex());
		}
	}

	/// <summary>
	/// The selection is reported only when centering ends, so the controller does not get one call
	/// for each card passed during a drag.
	/// </summary>
	private void OnFinished()
	{
		if (selectLotListItemView == null)
		{
			return;
		}

		controller.SelectLotIndex(selectLotListItemView.transform.GetSiblingIndex());
	}

	/// <summary>
	/// A 960-wide view with a 200-wide chance panel moves the scroll area to x 200 and narrows it
	/// to 760. Without the panel, the area spans the full 960 from x 0.
	/// </summary>
	private void AdjustScrollArea(bool hasChanceLot)
	{
		var sprite = gameObject.GetComponent<UISprite>();
		if (sprite != null)
		{
			var localPosition = scrollArea.transform.localPosition;
			var chanceLotSprite = chanceLotView.GetComponent<UISprite>();
			if (chanceLotSprite != null && hasChanceLot == true)
			{
				localPosition.x = chanceLotSprite.width;
				scrollArea.width = sprite.width - chanceLotSprite.width;
			}
			else
			{
				localPosition.x = 0;
				scrollArea.width = sprite.width;
			}
			scrollArea.transform.localPosition = localPosition;
		}
	}
}
