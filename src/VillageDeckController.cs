/*
 * Drives the village deck scene: it lists owned cards, lets the player drag one into the village
 * card slot, and commits the chosen card to the server through VillageCardModel.SetVillageCard.
 * Start takes the models from GameModel.Current and runs Initialize as a task once the cards are
 * loaded. Initialize builds the list, applies the saved sort and sets up VillageDeckView, and only
 * then sets initialized, which gates Update and OnSynchronized. Update finishes drags by handing
 * the dropped card and its position to VillageDeckView.RefreshDeck. A one-second timer requests a
 * server synchronisation once the nearest village card sync date passes, and each synchronisation
 * refreshes the views and re-arms the timer.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using EZGUI;
using UniRx;

/// <summary>
/// 村の編成
/// </summary>
public class VillageDeckController : GameEventDrivenBehavior, IVillageDeckViewEvent
{
	/// <summary>
	/// These give read-only access to the models that Start takes from GameModel.Current, and they
	/// are null until Start has run.
	/// </summary>
	public VillageCardModel VillageCardModel { get { return this.villageCardModel; } }
	public CardModelBase CardModel { get { return this.cardModel; } }
	public MapModelBase MapModel { get { return this.mapModel; } }

	[SerializeField]
	private SpriteText sceneTitle;

	[SerializeField]
	private CardListView cardListView;

	[SerializeField]
	private CardDragView cardDragView;

	[SerializeField]
	private CardDetailPopupView cardDetailView;

	[SerializeField]
	private VillageDeckView villageDeckView;

	[SerializeField]
	private SortDialogWindow sortDialogPanel;

	[SerializeField]
	private FilterDialogWindow filterDialogPanel;

	[SerializeField]
	private GameObject villageCardSetConfirmDialogPrefab;

	[SerializeField]
	private GameObject villageCardChangeConfirmDialogPrefab;

	private VillageCardModel villageCardModel;
	private CardModelBase cardModel;
	private MapModelBase mapModel;

	private CardDetailViewStatus cardDetailViewStatus;
	private CardInput cardInput;
	/// <summary>
	/// This is set at the end of Initialize, and until then Update and OnSynchronized return at
	/// once.
	/// </summary>
	private bool initialized;
	private SortConfig sortConfig;
	/// <summary>
	/// This is created the first time a village card's detail is shown and reused afterwards, and
	/// OnSynchronized refreshes it while it is open.
	/// </summary>
	private VillageCardDetailPanelController villageCardDetailPanelController;
	/// <summary>
	/// This holds the running sync timer and is null when none is armed. The timer sets it back to
	/// null when it fires, and Initialize and OnSynchronized start a new timer only while it is
	/// null.
	/// </summary>
	private IDisposable syncTimer;

	/// <summary>
	/// This subscribes to GameModel.Current rather than the passed model, and UnsubscribeModel
	/// removes the same handler.
	/// </summary>
	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		GameModel.Current.Synchronized += OnSynchronized;
	}

	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		GameModel.Current.Synchronized -= OnSynchronized;
	}

	private void Awake()
	{
		SetGame(GameModel.Current);
	}

	/// <summary>
	/// 初期化
	/// </summary>
	private void Start()
	{
		GameModel.Current.SceneChanger.AdjustScreen();
		this.villageCardModel = GameModel.Current.VillageCard;
		this.cardModel = GameModel.Current.Card;
		this.mapModel = GameModel.Current.WorldMap;
		// Initialize runs only after LoadIfInvalid has completed, so the list views read loaded
		// cards.
		GameModel.Current.StartTask(new Task(cardModel.Cards.LoadIfInvalid()).ContinueWith(Initialize));
	}

	private IEnumerator Initialize()
	{
		//村カード情報読み込み
		sceneTitle.Text = Utility.GetTitleTextFromSceneName("VillageDeck");
		this.cardDetailViewStatus = new CardDetailViewStatus(CardDetailType.VillageDeck);
		this.cardInput = CardInput.Instance(6);
		this.sortConfig = CreateDeckSortConfig();

		// Each yield return null spreads the setup over a further frame.
		yield return null;

		//カード一覧
		cardListView.BeginCardListView(cardModel, DeckView.DeckType.VILLAGE_DECK, CardListDragStart, cardInput, ShowCardDetail, filterDialogPanel);

		yield return null;

		//カードソート
		OrderSetting sortSetting = Utility.CardCharacterSort.GetSortOrder(sortConfig);
		// ExecSort takes the order as an index string, the same form the sort dialog's button
		// passes, so the saved setting is turned into its position in OrderList.
		int index = sortConfig.OrderList.ToList().IndexOf(sortSetting);
		ExecSort(index.ToString(), sortConfig);

		yield return null;

		//村の編成
		this.villageDeckView.Initialize(this, this, cardModel, mapModel, villageCardModel);
		// If a card is already set on the server, it is shown in the slot; with none set, the slot
		// stays empty.
		int? villageCardId = villageCardModel.VillageCardId;
		if(villageCardId != null)
		{
			this.villageDeckView.RefreshVillageCardArea(villageCardId.Value);
		}

		yield return null;
		initialized = true;

		// OnSynchronized arms the timer only after the setup, so it starts here; each later
		// synchronisation arms it again.
		if(syncTimer==null)
			StartVillageCardSyncTimer();

		// The scene changer is signalled only after every setup step above has run.
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
	}

	/// <summary>
	/// 更新
	/// </summary>
	void Update()
	{
		if (!initialized)
		{
			return;
		}
		// ドラッグしていなければ処理をパスしする
		if (cardDragView.GetCardDragState() == CardDragView.CardDragState.NONE)
		{
			return;
		}

		// Drag終了した時の処理
		bool isDragEnd = cardDragView.GetCardDragState() == CardDragView.CardDragState.DRAG_END;
		// When a drag ends, CardDragEnd reads the dragged card's id and drop position and
		// re-enables the list, and RefreshDeck then uses the position to place the card.
		if (isDragEnd)
		{
			Vector3 cardPos = Vector3.zero;
			int draggedCardId = -1;

			CardDragEnd(cardInput, cardDragView, out cardPos, out draggedCardId);
			villageDeckView.RefreshDeck(draggedCardId, cardPos);
		}
	}

	private void OnSynchronized()
	{
		// A sync that ends before Initialize has set the views up has nothing to refresh: Initialize reads the same model.
		if (!initialized)
		{
			return;
		}
		// The previous id is captured before UpdateVillageCard, with -1 for no card. If the update
		// leaves no card, the slot is emptied only when it still shows that previous card.
		int lastVillageCardId = villageCardModel.VillageCardId != null ? villageCardModel.VillageCardId.Value : -1;
		villageCardModel.UpdateVillageCard();
		int? villageCardId = villageCardModel.VillageCardId;
		// A null id and an id of -1 both count as no card set.
		if (villageCardId != null && villageCardId != -1)
		{
			villageDeckView.RefreshVillageCardArea(villageCardId.Value);
		}
		else if(villageDeckView.IsSameCard(lastVillageCardId))
		{
			villageDeckView.UnsetCard();
		}

		cardListView.UpdateCardListViewPanel();    // 所持カード一覧

		// リアルタイム制限カード詳細画面のリフレッシュ
		if (this.villageCardDetailPanelController != null && this.villageCardDetailPanelController.IsOpend)
		{
			this.villageCardDetailPanelController.RefreshView();
		}

		// When the timer fires, its callback disposes it and clears syncTimer, so after a
		// timer-triggered sync a new timer starts here for the next sync date.
		if (syncTimer == null)
			StartVillageCardSyncTimer();
	}

	/// <summary>
	/// 編成カードのバリデーターメソッド
	/// </summary>
	/// <param name="cardId">カードID</param>
	public void OnValidateVillageCard(int cardId, out string warningMessageForOneButton, out string warningMessageForTwoButtons, out string errorMessage)
	{
		List<string> errorMessages = new List<string>();
		List<string> warningMessagesForOneButton = new List<string>();
		List<string> warningMessagesForTwoButtons = new List<string>();

		// Messages are joined with newlines, and an empty list leaves its output as string.Empty.
		errorMessage = string.Empty;
		warningMessageForOneButton = string.Empty;
		warningMessageForTwoButtons = string.Empty;

		//エラーメッセージが存在した場合は連結してメッセージを設定する
		if (errorMessages.Count > 0)
		{
			errorMessage = string.Join("\n", errorMessages.ToArray());
		}

		//警告が存在した場合は連結してメッセージを設定する
		if (warningMessagesForTwoButtons.Count > 0)
		{
			warningMessageForTwoButtons = string.Join("\n", warningMessagesForTwoButtons.ToArray());
		}

		//警告が存在した場合は連結してメッセージを設定する
		if (warningMessagesForOneButton.Count > 0)
		{
			warningMessageForOneButton = string.Join("\n", warningMessagesForOneButton.ToArray());
		}
	}

	/// <summary>
	/// 決定ボタンイベント
	/// </summary>
	public void OnConfirmButtonEvent(int? villageCardId)
	{
		// Confirming the card that is already set skips the server call and the dialogs and
		// returns to City. This is a nullable comparison, so confirming no card when none is set
		// also returns directly.
		if (villageCardId == villageCardModel.VillageCardId)
		{
			GameModel.Current.SceneChanger.Change("City");
		}
		else
		{
			// This is the shared commit step. It shows the indicator and sends the card, or null
			// to clear it, for the current village. It changes to City only if the call returned
			// without error, and on an error the indicator is still ended and the scene stays.
			Action sceneChange = () =>
			{
				GameModel.Current.IndicatorController.BeginIndicator();
				villageCardModel.SetVillageCard(mapModel.Village.CurrentVillageId, villageCardId)
					.OnComplete(t =>
					{
						GameModel.Current.IndicatorController.EndIndicator();
						if (t.Error == null)
						{
							GameModel.Current.SceneChanger.Change("City");
						}
					});
			};
			// A non-null id means setting a card, and its dialog shows the active duration from
			// the master of the card's first skill. Null means removing the card, which uses the
			// change dialog instead.
			if (villageCardId != null)
			{
				//確認ダイアログ
				if (!PlayerPrefsUtil.GetBool("KeyHideVillageCardSetConfirmDialog"))
				{
					var view = EZGUIOverlayCamera.InstantiateGetComponent<VillageCardSetConfirmView>(villageCardSetConfirmDialogPrefab, true);
					view.transform.localPosition = new Vector3(0, 0, -5);
					Utility.ChangeLayersRecursively(view.transform, 10);
					view.Initialize(cardModel.Cards.GetById(villageCardId.Value).Skill[0].GetSkillMaster().VillageSkillActiveTimeDuration,
						true, () =>
						{
							sceneChange();
						});
				}
				else
				{
					sceneChange();
				}
			}
			else
			{
				//確認ダイアログ
				if (!PlayerPrefsUtil.GetBool("KeyHideVillageCardChangeConfirmDialog"))
				{
					var view = EZGUIOverlayCamera.InstantiateGetComponent<VillageCardChangeConfirmView>(villageCardChangeConfirmDialogPrefab, true);
					view.transform.localPosition = new Vector3(0, 0, -5);
					Utility.ChangeLayersRecursively(view.transform, 10);
					view.Initialize(() =>
					{
						sceneChange();
					}, true, () =>
					{
						// Cancelling a removal puts the current card back in the slot.
						// VillageCardId.Value holds a value here, because this branch runs only
						// when the new id is null and differs from the current one.
						villageDeckView.RefreshVillageCardArea(villageCardModel.VillageCardId.Value);
					});
				}
				else
				{
					sceneChange();
				}
			}				
		}
	}

	/// <summary>
	/// 項目切り替えボタンイベント
	/// </summary>
	public void OnVillageButtonEvent(int? villageCardId, Action onSuccess)
	{
		// This follows the same flow as OnConfirmButtonEvent, with onSuccess in place of the scene
		// change. Here both dialogs always appear with the checkbox hidden, regardless of the
		// saved hide flags.
		if (villageCardId == villageCardModel.VillageCardId)
		{
			onSuccess();
		}
		else
		{
			// This commits the card to the server and calls onSuccess only when the call returns
			// without error.
			Action openDialog = () =>
			{
				GameModel.Current.IndicatorController.BeginIndicator();
				villageCardModel.SetVillageCard(mapModel.Village.CurrentVillageId, villageCardId)
					.OnComplete(t =>
					{
						GameModel.Current.IndicatorController.EndIndicator();
						if (t.Error == null)
						{
							onSuccess();
						}
					});
			};
			if(villageCardId != null)
			{
				var view = EZGUIOverlayCamera.InstantiateGetComponent<VillageCardSetConfirmView>(villageCardSetConfirmDialogPrefab, true);
				view.transform.localPosition = new Vector3(0, 0, -5);
				Utility.ChangeLayersRecursively(view.transform, 10);
				view.Initialize(cardModel.Cards.GetById(villageCardId.Value).Skill[0].GetSkillMaster().VillageSkillActiveTimeDuration,
					false, () =>
					{
						openDialog();
					});
			}
			else
			{
				//確認ダイアログ
				var view = EZGUIOverlayCamera.InstantiateGetComponent<VillageCardChangeConfirmView>(villageCardChangeConfirmDialogPrefab, true);
				view.transform.localPosition = new Vector3(0, 0, -5);
				Utility.ChangeLayersRecursively(view.transform, 10);
				view.Initialize(() =>
				{
					openDialog();
				}, false, () =>
				{
					villageDeckView.RefreshVillageCardArea(villageCardModel.VillageCardId.Value);
				});
			}			
		}
	}

	/// <summary>
	/// List drags pass cloneAndDrag as true and deck drags pass false, and both are ignored while a
	/// drag is already running.
	/// </summary>
	private void CardListDragStart(GameObject card)
	{
		if (!cardDragView.isDrag)
		{
			CardDragStart(card, true);
		}
	}

	private void CardDeckDragStart(GameObject card)
	{
		if (!cardDragView.isDrag)
		{
			CardDragStart(card, false);
		}
	}

	private void CardDragStart(GameObject card, bool cloneAndDrag)
	{
		cardDragView.CardDragStart(card, cloneAndDrag, isWeakenedForcedOverlayDragDataVillageDeck: true, isWeakenedForcedOverlayDragPlayAnimation: true, releaseEndClose: true);

		// The list stays disabled for the whole drag and is enabled again in CardDragEnd.
		cardListView.CardlistEnable(false);
	}

	private void CardDragEnd(CardInput cardInput, CardDragView cardDragView, out Vector3 cardPos, out int draggedCardId)
	{
		draggedCardId = cardDragView.GetCardId();
		cardPos = cardDragView.GetCardPosition();

		cardDragView.CardDragEndForAssistDeck(cardInput);
		cardListView.CardlistEnable(true);
	}

	/// <summary>
	/// Set範囲設定
	/// </summary>
	/// <param name="cardId">カードID</param>
	public void OnSetCardArea(int cardId)
	{
		// The card is locked in the list while it sits in the slot, and its effect end time is
		// shown using the active duration from its first skill's master.
		cardListView.LockCard(cardId, true);
		this.villageDeckView.SetEffectEndDateText(cardModel.Cards.GetById(cardId).Skill[0].GetSkillMaster().VillageSkillActiveTimeDuration, cardId);
	}

	/// <summary>
	/// Set範囲解除
	/// </summary>
	/// <param name="cardId">カードID</param>
	public void OnUnsetCardArea(int cardId)
	{
		cardListView.LockCard(cardId, false);
		this.villageDeckView.ClearEffectEndDateText();
	}

	/// <summary>
	/// Village cards open the dedicated village card panel. Other cards open the generic popup with
	/// no unit, no callbacks and no material flag.
	/// </summary>
	private void ShowCardDetail(int cardId)
	{
		var pair = cardModel.Cards.GetCardAndMaster(cardId);
		if (pair.Master.IsVillageCard)
		{
			ShowVillageCardDetail(pair);
		}
		else
		{
			ShowCardDetail(cardId, null, false, null, null, cardDetailViewStatus);
		}
	}

	private void ShowCardDetail(int cardId, Solleren.TSS.RPC.Unit editingUnit, bool isMaterial, Action onSellCallBack, Action onCloseCallBack, CardDetailViewStatus viewStatus)
	{
		CardMasterPair pair = cardModel.Cards.GetCardAndMaster(cardId);

		cardDetailView.PopupFromCardList(pair, cardModel, null, editingUnit,
			() =>
			{
				CloseCardDetailView();
				if (onCloseCallBack != null) onCloseCallBack();
			}, onSellCallBack, viewStatus, null);
		// カード一覧タッチを無効
		cardListView.CardlistEnable(false);

		// 暫定対応
		Utility.SetActiveRecursively(InputProxy.GetInstance().gameObject, false);
	}

	private void CloseCardDetailView()
	{
		this.cardDetailView.ClosePopup();

		// カード一覧パネルに触れるようにする
		cardListView.CardlistEnable(true);

		// This re-enables the InputProxy object that ShowCardDetail deactivated while the popup
		// was open.
		Utility.SetActiveRecursively(InputProxy.GetInstance().gameObject, true);
	}

	private void ShowVillageCardDetail(CardMasterPair pair)
	{
		if (this.villageCardDetailPanelController == null)
		{
			this.villageCardDetailPanelController = VillageCardDetailPanelController.Instantiate(true); ;
		}

		this.villageCardDetailPanelController.Open(pair, cardModel, () =>
		{
		}, () =>
		{
			// The second callback empties the slot when the slot still holds the card whose detail
			// was opened.
			if (villageDeckView.IsSameCard(pair.Card.CardId))
			{
				villageDeckView.UnsetCard();
			}
		});
	}

	private int GetCardId(GameObject card)
	{
		var deckCard = card.GetComponent<CardThumbnailView>();
		// CardId is nullable, and Value throws if the thumbnail has no id.
		return deckCard.CardId.Value;
	}

	public void OnRefreshCardThumbnail(int cardId, CardThumbnailView thumb)
	{
		CardMasterPair pair = cardModel.Cards.GetCardAndMaster(cardId);
		var viewModel = new CardViewModel(cardModel, DeckView.DeckType.VILLAGE_DECK)
		{
			Card = pair.Card,
			IsDeckSet = false,
			IsIncludeBonusStatus = true,
			IsShowTroopCount = false,
			ReflectsHPStatus = true,
			ReflectsMoraleStatus = true
		};
		thumb.SetData(viewModel, isSetIcon: true, isDownLoadIcon: true, isReflectsMoraleColor: true, isNotNewIcon: false);
		thumb.isDeckSet = viewModel.IsDeckSet;
		var button = thumb.gameObject.GetComponentInChildren<UIButton>();
		// Taps and drags on this thumbnail are routed through OnClickCardThumbnail.
		button.SetInputDelegate(OnClickCardThumbnail);
	}

	private void OnClickCardThumbnail(ref POINTER_INFO ptr)
	{
		// CardInput classifies the pointer event. Only DRAG and TAP are handled, and any other
		// result is ignored.
		CardInput.CARD_INPUT input = cardInput.OnCardInput(ref ptr);  // カードに対する操作

		switch (input)
		{
			case CardInput.CARD_INPUT.DRAG:
				// The button is a child of the thumbnail, so the thumbnail view is on the parent
				// object. Locked cards, such as the one in the slot, are not dragged.
				GameObject card = ptr.targetObj.gameObject.transform.parent.gameObject;
				CardThumbnailView deckCard = card.GetComponent<CardThumbnailView>();
				if (!deckCard.isLocked)
				{
					CardDeckDragStart(card);
				}
				break;
			case CardInput.CARD_INPUT.TAP:
				GameObject tappedCard = ptr.targetObj.gameObject.transform.parent.gameObject;
				CardThumbnailView tappedDeckCard = tappedCard.GetComponent<CardThumbnailView>();

				ShowCardDetail(tappedDeckCard.CardId.Value);
				break;
		}
	}

	/// 以下ソート関連
	public void OnPressSortButtonEvent()
	{
		sortDialogPanel.SetDialogData(TermDefinition.Instance.SortOrderDialogText, sortConfig.OrderList,
																	Utility.CardCharacterSort.GetSortOrder(sortConfig),
																	new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.SortOrderAscButtonText, (orderStr) => { ExecSort(orderStr, sortConfig); }),
																	CloseSortDialog);
		sortDialogPanel.GetComponent<UIBistateInteractivePanel>().Reveal();
	}

	private void CloseSortDialog()
	{
		sortDialogPanel.GetComponent<UIBistateInteractivePanel>().Hide();
	}

	private void ExecSort(string orderStr, SortConfig sortConfig)
	{
		// If the string cannot be parsed, TryParse leaves index at 0, so the first order, Type 1,
		// is used. For example, "2" selects Type 0.
		var index = 0;
		int.TryParse(orderStr, out index);

		var profkey = sortConfig.ProfKey;
		var orderSetting = sortConfig.OrderList.ElementAt(index);

		// The chosen order is saved under ProfKey before it is applied to the list, and paging is
		// then reset to the first page.
		Utility.CardCharacterSort.SaveSortOrder(profkey, orderSetting);
		cardListView.ViewModel.OrderSetting = orderSetting;
		cardListView.RefreshCardList(sortKey: orderSetting.Type, filterKey: orderSetting.Type);
		cardListView.ViewModel.PageReset();

		villageDeckView.SetSortButtonOrderText(Utility.CardCharacterSort.GetSortText(orderSetting));
		CloseSortDialog();
	}

	private SortConfig CreateDeckSortConfig()
	{
		var sortConfig = new SortConfig()
		{
			ProfKey = "SortVillageDeck",
			OrderList = new OrderSetting[]
			{
				new OrderSetting() { Type = 1, },
				new OrderSetting() { Type = 13	},
				new OrderSetting() { Type = 0 },
			}
		};

		return sortConfig;
	}

	/// <summary>
	/// サーバー側の村カード状態を更新するためのタイマー開始
	/// </summary>
	private void StartVillageCardSyncTimer()
	{
		//サーバー時間で設定した時刻からのローカル目標時間を算出
		var syncDate = GameModel.Current.VillageCard.GetNearestVillageCardSyncDate();
		// syncDate is computed once when the timer is armed. The timer ticks immediately and then
		// every second, stops when this component is disabled, and on each tick compares syncDate
		// with the current game time.
		syncTimer = Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(1))
		.TakeUntilDisable(this)
		.Subscribe(_ =>
		{
			if (syncDate.CompareTo(GameModel.Current.Now) < 0)
			{
				//サーバーとの時刻のズレに1秒のマージンをとる
				var sec = (int)GameModel.Current.TimeDifferenceWithServer.TotalSeconds;
				// The truncated server offset is made positive and padded by one second. For
				// example, an offset of -2.6 s becomes -2, so Synchronize receives 3.
				GameModel.Current.Synchronize(Mathf.Abs(sec) + 1);
				// Disposing the timer inside its own tick stops it, and clearing the field lets
				// OnSynchronized start the next one.
				syncTimer.Dispose();
				syncTimer = null;
			}
		}
		, () =>
		{
		});
	}
}
