/*
 * Lets the player build a card deck: it holds a list of owned cards and a set of deck slots, and
 * it drives dragging, sorting, filtering and card detail popups for them. BeginDeckView must run
 * first, because it sets the card model, the CardInput, the CardDragView and the CardListView that
 * almost every other method uses. A drag from the list goes through CardListDragStart into
 * deckStructCardList. The caller then polls isDrop and isBehindDeck to find the target slot, and
 * places the card with OverrideDeck, ChangeDeck or ChangeDeckEx. A card placed in a slot is locked
 * in the list, and destroying it unlocks it again. OnCardChanged is raised whenever a slot's
 * contents change.
 */
using EZGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Input;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

/// <summary>
/// デッキ表示処理
/// </summary>
public class DeckView : MonoBehaviour
{
	/// <summary>デッキタイプ列挙</summary>
	public enum DeckType
	{
		/// <summary>
		/// TypeOfDeck holds one of these values, and it chooses the flags that CreateDeckCard,
		/// CardListDragStart and OnCardInput pass on. VILLAGE_DECK is not tested anywhere in this
		/// class.
		/// </summary>
		DECK		= 1,
		UNION		= 2,
		DUEL		= 3,
		CARD_SELECTOR = 4,
		WAR_CARD_SELECTOR = 5,
		WARDECK	= 6,
		CHAIN_DUEL = 7,
		DUNGEON = 8,
		ASSIST_DECK = 9,
		VILLAGE_DECK = 10,
		TOWER_DECK = 11,
	};

	//デッキカード構造体
	public class DeckStruct : CardDragView.CardMoveStruct
	{
		/// <summary>
		/// SetDeckStruct stores the struct in button.data, so OnCardInput can get the slot back
		/// from the pressed button. isDrag is set when a drag starts and cleared by isDrop or
		/// DragEnd. posIndex and isAssignable are not read in this class.
		/// </summary>
		public UIButton button;			//操作用ボタン
		public int posIndex;			//デッキ配置位置列
		public bool isDrag;				//カードドラッグ中ならtrue
		public bool isAssignable;		// 移動可能か
	};

	// ドラッグ判定閾値
	[SerializeField]
	private int dragThreshold = 6;

	//デッキカードのプレハブ
	[SerializeField]
	private GameObject cardPrefab;

	/// <summary>
	/// ドラッグ中カードのプレハブ
	/// </summary>
	private GameObject dragCardPrefab;

	/// <summary>
	/// ドラッグ中カード
	/// </summary>
	private int dragCardId;

	/// <summary>カードリストの参照</summary>
	[SerializeField]
	private GameObject cardListViewGameObject;

	/// <summary>ソートダイアログの参照</summary>
	[SerializeField]
	private UIBistateInteractivePanel sortDialogPanel;

	/// <summary>フィルタダイアログリストの参照</summary>
	[SerializeField]
	private UIBistateInteractivePanel filterDialogPanel;
	/// <summary>カードタイプ選択ダイアログリストの参照</summary>
	[SerializeField]
	private UIBistateInteractivePanel selectTypeDialogPanel;

	/// <summary>ソートボタンの現在のソート順表示</summary>
	[SerializeField]
	private SpriteText sortButtonOrder;
	/// <summary>フィルタボタンの現在設定されてるフィルタ状態表示</summary>
	[SerializeField]
	private SpriteText filterButtonStatus;

	/// <summary>カード入力処理</summary>
	private CardInput cardInput;

	/// <summary>カード詳細画面参照</summary>
	private CardDetailPopupView detailPopUpView;
	/// <summary>カード詳細画面オブジェクト参照</summary>
	private GameObject cardDetailPanel;
	//象さんカード詳細画面参照.
	private VillageCardDetailPanelController villageCardDetailPanelController;
	/// <summary>カード移動ビュー処理</summary>
	private CardDragView cardDragView;
	/// <summary>カードリスト処理</summary>
	private CardListView cardListView;
	/// <summary>カードモデル処理</summary>
	private CardModelBase cardModel;
	/// <summary>マップモデル処理</summary>
	private MapModelBase mapModel;

	/// <summary>デッキカード構造体</summary>
	private DeckStruct deckStructCardList	   = new DeckStruct();

	/// <summary>ソート設定</summary>
	public SortConfig SortConf { get; set; }

	/// <summary>カードリスト取得</summary>
	public CardListView CardList {
		// Stays null until BeginDeckView runs, which is why SetFilterButtonStatusText checks it.
		get { return cardListView; }
	}

	/// <summary>
	/// カードタップ時のコールバック
	/// </summary>
	private Action<int> OnTapCard;

	/// <summary>保存時処理</summary>
	private Action saveDelegate;

	/// <summary>カードデッキの状態変更時のコールバック</summary>
	public event Action OnCardChanged = () => {};

	/// <summary>
	/// カードデッキの種類
	/// 上位ビューの初期化時に設定する
	/// </summary>
	public DeckType TypeOfDeck { get; private set; }

	void Start()
	{
		// If BeginDeckView has not run yet, CardList is null here and the button shows the "not
		// set" text.
		SetFilterButtonStatusText();
	}

	// 表示開始
	public void BeginDeckView(DeckType type, CardModelBase cardModel, MapModelBase map, Action<int> onTapCard)
	{
		// These fields are stored before the list is started, because the list calls back into
		// CardListDragStart and OnTapCard, and those use them.
		OnTapCard = onTapCard;
		TypeOfDeck = type;
		this.cardModel = cardModel;
		this.mapModel = map;

		//カード入力処理の初期化
		cardInput = CardInput.Instance(dragThreshold);

		//カードドラッグビュー参照の初期化
		cardDragView = GetComponent<CardDragView>();

		//リスト初期化
		cardListView = cardListViewGameObject.GetComponent<CardListView>();

		// The filter dialog window is passed to the list so that list filtering can read the
		// dialog's settings.
		var fdw = filterDialogPanel.GetComponent<FilterDialogWindow>();

		cardListView.BeginCardListView(
			cardModel,
			TypeOfDeck,
			CardListDragStart,
			cardInput,
			OnTapCard,
			fdw
		);

		//ソート順初期化
		var order = GetSortOrder();
		// GetSortOrder reads SortConf, so SortConf must be assigned before BeginDeckView is
		// called.
		sortButtonOrder.Text = GetSortText(order);
		//ソート初期設定
		cardListView.ViewModel.OrderSetting = order;

		// The list starts in the EnterScene state with no base card (null), and the current order
		// type is passed for both type arguments.
		cardListView.StateOfSort = CardListView.SortState.EnterScene;
		cardListView.RefreshCardList(null, order.Type, order.Type);
	}

	/// <summary>
	/// 保存時処理
	/// </summary>
	public void SetSaveDelegate(Action save)
	{
		// ShowCardDetail hands this delegate to the default detail popup each time it opens.
		saveDelegate = save;
	}

	#region カード移動の当たり判定

	/// <summary>
	/// デッキ位置に最も近いインデックスを取得する
	/// </summary>
	/// <param name="vec"></param>
	/// <param name="deckPosList"></param>
	/// <returns></returns>
	private int NearDeckPosition(Vector3 vec, Vector3[] deckPosList)
	{
		// Finds the slot nearest to vec by Manhattan distance over x and y, ignoring z. Index 0
		// always seeds the search, and a tie keeps the earlier index because the test is a strict
		// less-than. Example: vec (0,0) with slots (10,0), (3,4) and (5,2) gives distances 10, 7
		// and 7, so the result is 1. An empty array returns 0.
		int near = 0;
		float dis = 0;
		for ( int i=0; i<deckPosList.Length; i++ ) {
			float dx = Math.Abs(deckPosList[i].x-vec.x);
			float dy = Math.Abs(deckPosList[i].y-vec.y);
			if ( i==0 || (dx+dy<dis) ) {
				dis = dx+dy;
				near = i;
			}
		}

		return near;
	}

	/// <summary>
	/// デッキ位置の範囲にいるか調べる
	/// </summary>
	/// <param name="src"></param>
	/// <param name="tgt"></param>
	/// <returns></returns>
	private bool IsInsideDeckPosition(Vector3 src, Vector3 tgt, bool isWideCollision)
	{
		// A strict box test around the slot: the half-width is 50 on x (90 when wide) and 50 on y.
		// Example: dx 70 and dy 10 fail the normal test but pass the wide one.
		float dx = Math.Abs(tgt.x-src.x);
		float dy = Math.Abs(tgt.y-src.y);

		// ワイド設定が有効になっていれば、X 軸は判定を広げる
		if ( ((dx < (isWideCollision ? 90 : 50)) ) &&
			 (dy < 50) ) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// 当たり判定中か
	/// </summary>
	/// <param name="deckStructList"></param>
	/// <param name="index"></param>
	/// <returns></returns>
	public bool isBehindDeck(GameObject gameObject, DeckStruct[] deckStructList, out int index)
	{
		// 渡されてきたデッキの配置位置情報を抜き出す
		Vector3[] deckPosList = new Vector3[deckStructList.Length];
		// This overload takes each slot's targetPos and always uses the narrow collision box.
		for ( int i=0; i<deckStructList.Length; i++ ) {
			deckPosList[i] = deckStructList[i].targetPos;
		}

		// 判定する
		return isBehindDeck(gameObject, deckPosList, out index, false);
	}

	/// <summary>
	/// 当たり判定中か
	/// </summary>
	/// <param name="deckPosList"></param>
	/// <param name="index"></param>
	/// <returns></returns>
	public bool isBehindDeck(GameObject gameObject, Vector3[] deckPosList, out int index, bool isWideCollision)
	{
		// index is assigned before the null check because it is an out parameter, so a null card
		// yields false with index 0.
		index = 0;

		if ( gameObject == null ) {
			return false;
		}

		//カード座標取得
		var src = gameObject.transform.position;

		//指定座標に近いデッキを取得
		index = NearDeckPosition(src, deckPosList);

		// Only the nearest slot is tested, so index always names that slot, even when the result
		// is false.
		var tgt = deckPosList[index];

		return IsInsideDeckPosition(src, tgt, isWideCollision);
	}
	#endregion

	#region カード移動に関する処理

	/// <summary>
	/// デッキへのカード挿入(定義付き)
	/// </summary>
	/// <param name="gameObject">カードオブジェクト</param>
	/// <param name="deck">カードデッキ情報</param>
	public void OverrideDeck(GameObject gameObject, DeckStruct deck)
	{
		// Keeps the list's current page.
		OverrideDeck(gameObject, deck, false);
	}

	/// <summary>
	/// デッキへのカード挿入(定義付き)
	/// </summary>
	/// <param name="gameObject">カードオブジェクト</param>
	/// <param name="deck">カードデッキ情報</param>
	/// <param name="isPageInit">ページの保持を無視して最初のページを表示するか</param>
	public void OverrideDeck(GameObject gameObject, DeckStruct deck, bool isPageInit)
	{
		// An occupied slot is emptied first. RemoveCard ends the current drag, destroys the old
		// card, unlocks its id and raises OnCardChanged.
		if ( deck.gameObject ) {
			RemoveCard(deck);
		}

		// The given object is not placed in the slot. Its card id and position are used to create
		// a new deck card, and CreateDeckCard also locks that id in the list.
		var card = gameObject.GetComponent<CardThumbnailView>();
		var pos = gameObject.transform.position;
		CreateDeckCard(card.CardId.Value, deck, pos);

		// The page reset happens only after the new card exists.
		if ( isPageInit ) cardListView.ViewModel.PageReset();
	}

	/// <summary>
	/// デッキへのカード挿入
	/// </summary>
	/// <param name="deckStructList">デッキリスト</param>
	/// <param name="srcIndex">カードのインデックス</param>
	/// <param name="dstIndex">デッキのインデックス</param>
	/// <param name="pos">カードの座標</param>
	public void ChangeDeck(DeckStruct[] deckStructList, int srcIndex, int dstIndex, Vector3 pos)
	{
		// Moves a card from slot srcIndex to slot dstIndex and then re-registers it with
		// ChangeDeckEx. When both indexes are the same, the card is only re-registered at pos.
		var deck = deckStructList[dstIndex];

		//同じインデックスへ差し込む時は何もしない
		if ( srcIndex != dstIndex ) {
			//差し込み先にデッキがあれば破棄
			if ( deck.gameObject ) DestroyCard(deck.gameObject);

			//差し込み元からデッキ情報を取得
			deck.gameObject = deckStructList[srcIndex].gameObject;
			// The button travels with the object, and the source slot's gameObject is cleared so
			// that only one slot owns the object.
			deck.button = deckStructList[srcIndex].button;

			//差し込み元からデッキ情報を破棄
			deckStructList[srcIndex].gameObject = null;
		}

		//デッキからカードリストへリリース(簡易版)
		ChangeDeckEx(deck.gameObject, deck, pos);
	}

	/// <summary>
	/// デッキへのカード挿入(簡易版)
	/// </summary>
	/// <param name="gameObject">カードオブジェクト</param>
	/// <param name="deck">カードデッキ情報</param>
	/// <param name="pos">カードの座標</param>
	public void ChangeDeckEx(GameObject gameObject, DeckStruct deck, Vector3 pos)
	{
		//ゲームオブジェクトの中のボタン要素をクリック入力デリゲートの設定をする
		UIButton button = gameObject.transform.FindChild("Button").GetComponent<UIButton>();
		// The input delegate is bound again, so an object arriving from another slot or from
		// elsewhere routes its input through OnCardInput.
		button.SetInputDelegate(this.OnCardInput);

		//デッキリストに設定
		deck.gameObject = gameObject;
		deck.button = button;

		// Hide(false) makes the button visible.
		button.Hide(false);

		SetDeckStruct(deck, pos);

		//ドラッグ対象外に設定
		cardListView.LockCard(GetCardId(deck.gameObject), true);

		// OnCardChanged fires twice on this path, once inside SetDeckStruct and once here.
		OnCardChanged();
	}

	/// <summary>
	/// カード詳細画面呼び出し
	/// </summary>
	/// <param name="cardId"></param>
	public void ShowCardDetailFromUnion(int cardId, IEnumerable<int> materialCardList, Action onSellCallBack)
	{
		// この画面は素材カードから呼ばれるので、第二引数 isMaterial を
		// すべてのカードについて正しく判定する
		var isMaterial = false;
		// The card is a material when its id appears anywhere in materialCardList. Otherwise
		// isMaterial stays false.
		foreach (var materialCardId in materialCardList) {
			if (materialCardId == cardId) {
				isMaterial = true;
				break;
			}
		}

		// The view status is the Deck detail type with IsUnionMaterial set to the same value as
		// isMaterial.
		ShowCardDetail(cardId, null, isMaterial, onSellCallBack, null, new CardDetailViewStatus(Solleren.TSS.Models.Card.CardDetailType.Deck) { IsUnionMaterial = isMaterial });
	}

	/// <summary>
	/// Always passes isMaterial as false.
	/// </summary>
	public void ShowCardDetailFromDeck(int cardId, Unit editingUnit, Action onSellCallBack = null, Action onCloseCallBack = null, CardDetailViewStatus viewStatus = null) {
		ShowCardDetail(cardId, editingUnit, false, onSellCallBack, onCloseCallBack, viewStatus);
	}

	public void ShowCardDetailFromCardSelector(int cardId, CardDetailViewStatus viewStatus)
	{
		// Always treats the card as a material and passes no sell or close callback.
		ShowCardDetail(cardId, null, true, null, null, viewStatus);
	}

	/// <summary>
	/// カード詳細画面呼び出し.
	/// 象さんカードの場合は象さんカード用のパネルが出る.
	/// </summary>
	/// <param name="cardId">カードID.</param>
	/// <param name="editingUnit">編集ユニット.</param>
	/// <param name="isMaterial">素材カードかどうか.</param>
	/// <param name="onSellCallBack">売却後のコールバック.</param>
	/// <param name="onCloseCallBack">閉じた後のコールバック.</param>
	/// <param name="viewStatus">Card detail view status.</param>
	private void ShowCardDetail(int cardId, Unit editingUnit, bool isMaterial, Action onSellCallBack, Action onCloseCallBack, CardDetailViewStatus viewStatus)
	{
		// カードのマスター情報を取得.
		var pair = cardModel.Cards.GetCardAndMaster(cardId);
		// 象さんのカードだったら.
		if (pair.Master.IsVillageCard) {
			// 象さんカードの場合は象さんカード用のパネルをだす.
			ShowVillageCardDetail(pair, editingUnit, isMaterial, onSellCallBack, onCloseCallBack, viewStatus);
			// Village cards go only to their own panel. The steps below, which disable the list
			// and input and pass on the save delegate, do not run for them.
			return;
		}

		// The popup is loaded from Resources once, placed at z -51 and reused on later calls.
		if (cardDetailPanel == null) {
			//カード詳細画面表示設定
			var template = Resources.Load( "Card/Prefabs/CardDetailPanel" );
			cardDetailPanel = Instantiate(template
				, new Vector3( 0.0f, 0.0f, -51.0f ), Quaternion.identity ) as GameObject;
			detailPopUpView = cardDetailPanel.GetComponent<CardDetailPopupView>();

			cardDetailPanel.name = "CardDetailPanel";
		}

		//カード詳細表示
		detailPopUpView.PopupFromCardList( pair, cardModel, mapModel, editingUnit, ()=>
		{
			// On close, the list and input are restored first, then the caller's callback runs.
			// After that, a DeckUnitView or UnionDeckView on the same object refreshes, and the
			// extra steps below run.
			OnDetailCloseCallBack();
			if (onCloseCallBack != null) {
				onCloseCallBack();
			}

			var deckUnit = GetComponent<DeckUnitView>();
			if (deckUnit != null) {
				//カードリストによっては装備カードも所持カードとして表示するため、
				//レベルアップ素材から一時的に装備カードに切り替わり
				//再度カードリストに戻る際、再取得しておかしていいように取ってくる
				CardList.RefreshListView();

				//カード詳細から戻ってきたら、デッキのステータスを更新する
				deckUnit.RefreshDeck(true);
			}
			//ユニオンデッキ
			var unionDeck = GetComponent<UnionDeckView>();
			if( unionDeck != null ){
				CardList.RefreshListView();
				unionDeck.RefreshBaseCard();
			}

			//いっぱいドラッグをしていてソート順で「守護獣」を選んでいる場合に
			//ソートされない症状を修正
			if( GetSortOrder().Name.Equals( TermDefinition.Instance.SortOrderProtectCardUp ) ) {
				// Only when the current sort name equals the protect-card sort term is the panel
				// updated before the list is refreshed.
				CardList.UpdateCardListViewPanel();
				CardList.RefreshListView();
			}
		}, onSellCallBack, viewStatus, UpdateCardList);

		// Both are turned off while the popup is open, and OnDetailCloseCallBack turns them back
		// on.
		cardListView.CardlistEnable(false);
		Utility.SetActiveRecursively(InputProxy.GetInstance().gameObject, false);
		if (saveDelegate != null) {
			// UpdateCardList was passed to the popup above as its last callback.
			detailPopUpView.SetSaveDelegate(saveDelegate);
		}
	}

	/// <summary>
	/// カード詳細画面呼び出し.
	/// </summary>
	private void ShowVillageCardDetail(CardMasterPair pair, Unit editingUnit, bool isMaterial, Action onSellCallBack, Action onCloseCallBack, CardDetailViewStatus viewStatus) {
		if (villageCardDetailPanelController == null) {
			// Created once with these arguments and reused on later calls.
			villageCardDetailPanelController = VillageCardDetailPanelController.Instantiate(true, 0);
		}

		//カード詳細表示
		villageCardDetailPanelController.Open(pair, cardModel, () =>
		{
			// This close path does not call OnDetailCloseCallBack, because this method never
			// disabled the list or the input proxy.
			if (onCloseCallBack != null) {
				onCloseCallBack();
			}

			var deckUnit = GetComponent<DeckUnitView>();
			if (deckUnit != null) {
				//カードリストによっては装備カードも所持カードとして表示するため、
				//レベルアップ素材から一時的に装備カードに切り替わり
				//再度カードリストに戻る際、再取得しておかしていいように取ってくる
				CardList.RefreshListView();

				//カード詳細から戻ってきたら、デッキのステータスを更新する
				deckUnit.RefreshDeck(true);
			}
			//ユニオンデッキ
			var unionDeck = GetComponent<UnionDeckView>();
			if( unionDeck != null ){
				CardList.RefreshListView();
				unionDeck.RefreshBaseCard();
			}

			//いっぱいドラッグをしていてソート順で「守護獣」を選んでいる場合に
			//ソートされない症状を修正
			if( GetSortOrder().Name.Equals( TermDefinition.Instance.SortOrderProtectCardUp ) ) {
				CardList.UpdateCardListViewPanel();
				CardList.RefreshListView();
			}
		}, onSellCallBack);
	}

	/// <summary>
	/// カード詳細画面を閉じた後のコールバック
	/// </summary>
	void OnDetailCloseCallBack()
	{
		// Reverses what ShowCardDetail did: it closes the popup, enables the list and reactivates
		// the input proxy.
		detailPopUpView.ClosePopup();
		cardListView.CardlistEnable(true);

		Utility.SetActiveRecursively(InputProxy.GetInstance().gameObject, true);
	}
	#endregion

	#region カードドラッグビューの転送

	/// <summary>
	/// 各カード位置更新処理
	/// </summary>
	/// <param name="deck"></param>
	public void UpdatePosition(CardDragView.CardMoveStruct deck)
	{
		// UpdateCardMove is forwarded only while delta is below 1.0. SetDeckStruct and
		// CardListDragStart reset delta to 0.
		if ( deck != null && deck.gameObject != null && deck.delta < 1.0f ) {
			cardDragView.UpdateCardMove(deck);
		}
	}

	/// <summary>
	/// カードリストのドラッグが終了したか
	/// </summary>
	/// <returns></returns>
	public bool isDrop()
	{
		// Checks the struct used for drags that start in the card list.
		return isDrop(deckStructCardList);
	}

	/// <summary>
	/// カードドラッグが終了したか
	/// </summary>
	/// <param name="deck"></param>
	/// <returns></returns>
	public bool isDrop(DeckStruct deck)
	{
		// Returns true once, when the struct is flagged as dragging but CardDragView no longer is.
		// It clears the flag and the input, so later calls return false.
		if ( deck != null && deck.gameObject != null && deck.isDrag && !cardDragView.isDrag ) {
			deck.isDrag = false;

			cardInput.Clear();

			return true;
		}

		return false;
	}

	/// <summary>
	/// 移動カードの強制終了
	/// </summary>
	/// <param name="deck"></param>
	public void RemoveCard(DeckStruct deck)
	{
		// Ends whatever drag CardDragView currently holds before the card is destroyed.
		cardDragView.CardDragDestroy();
		cardDragView.CardDragEnd();

		DestroyCard(deck.gameObject);

		deck.gameObject = null;

		OnCardChanged();
	}

	public void DestroyCard(GameObject card) {
		// The id is unlocked before Destroy because GetCardId needs the object's
		// CardThumbnailView.
		if (card != null) {
			//ドラッグ不可を解除
			cardListView.LockCard(GetCardId(card), false);

			Destroy(card);
		}
	}

	/// <summary>
	/// デッキリストにカード情報を設定
	/// </summary>
	/// <param name="deck"></param>
	/// <param name="pos"></param>
	private void SetDeckStruct(DeckStruct deck, Vector3 pos)
	{
		// The back-link deck.button.data is what OnCardInput casts back into a DeckStruct.
		deck.delta = 0f;
		deck.startPos = pos;
		deck.button.data = deck;

		OnCardChanged();
	}

	/// <summary>
	/// カードプレハブ生成
	/// </summary>
	/// <param name="cardId"></param>
	/// <param name="deck"></param>
	/// <param name="startPos"></param>
	public void CreateDeckCard(int cardId, DeckStruct deck, Vector3 startPos)
	{
		GameObject gameObject = Instantiate(cardPrefab) as GameObject;
		var view = gameObject.GetComponent<CardThumbnailView>();

		// Each flag tests for a single deck type. The combinations below decide which statuses and
		// view options the new card shows.
		bool deckType = (TypeOfDeck == DeckType.DECK);
		bool chainDeckType = (TypeOfDeck == DeckType.CHAIN_DUEL);
		bool wardeckType = (TypeOfDeck == DeckType.WARDECK);
		bool duelType = (TypeOfDeck == DeckType.DUEL);
		bool unionType = (TypeOfDeck == DeckType.UNION);
		bool typeCardSelector = (TypeOfDeck == DeckType.WAR_CARD_SELECTOR);
		bool cardSelectorType = (TypeOfDeck == DeckType.CARD_SELECTOR);
		bool dungeonType = (TypeOfDeck == DeckType.DUNGEON);
		bool towerDeckType = (TypeOfDeck == DeckType.TOWER_DECK);
		bool assistDeckType = (TypeOfDeck == DeckType.ASSIST_DECK);

		// Unit 情報を渡すなどの処理があり面倒なので ViewModel をここで生成する
		var pair = cardModel.Cards.GetCardAndMaster(cardId);
		// For example, DUNGEON gets bonus status, HP and morale but no troop count, while DUEL
		// gets bonus status only.
		CardViewModel vm = new CardViewModel(cardModel, TypeOfDeck) {
			Card = pair.Card,
			IsDeckSet = false,
			IsIncludeBonusStatus = (deckType || duelType || wardeckType || unionType || typeCardSelector || chainDeckType || dungeonType || towerDeckType),
			IsShowTroopCount = (deckType || wardeckType || unionType || typeCardSelector || towerDeckType),
			ReflectsHPStatus = (deckType || wardeckType || unionType || dungeonType),
			ReflectsMoraleStatus = (deckType || wardeckType || unionType || dungeonType)
		};

		// The second argument is true only for ASSIST_DECK and UNION. The third is false for DUEL
		// and CHAIN_DUEL. The fourth and fifth are false for DUEL, CARD_SELECTOR,
		// WAR_CARD_SELECTOR and CHAIN_DUEL.
		view.SetData(vm, assistDeckType || unionType, !(duelType || chainDeckType), !(duelType || cardSelectorType || typeCardSelector || chainDeckType), !(duelType || cardSelectorType || typeCardSelector || chainDeckType));
		gameObject.tag = "Card";

		//ゲームオブジェクトの中のボタン要素をクリック入力デリゲートの設定をする
		UIButton button = gameObject.transform.FindChild("Button").GetComponent<UIButton>();
		button.SetInputDelegate(this.OnCardInput);

		//デッキリストに設定
		deck.gameObject = gameObject;
		deck.button = button;

		SetDeckStruct(deck, startPos);

		// The position is set after SetDeckStruct, and both use the same startPos.
		gameObject.transform.position = startPos;

		//ドラッグ対象外に設定
		cardListView.LockCard(GetCardId(deck.gameObject), true);
	}

	/// <summary>
	/// カードドラッグ開始
	/// </summary>
	/// <param name="card"></param>
	public void CardListDragStart(GameObject card)
	{
		//まだドラッグ情報がなければ
		if ( deckStructCardList.gameObject == null ) {

			// Only one list drag can exist at a time, and a new start is ignored while
			// deckStructCardList still holds an object. Unlike CreateDeckCard, CHAIN_DUEL is not
			// excluded from the last two flags here.
			bool duelType = (TypeOfDeck == DeckType.DUEL);
			bool unionType = (TypeOfDeck == DeckType.UNION);
			bool typeCardSelector = (TypeOfDeck == DeckType.WAR_CARD_SELECTOR);
			bool cardSelectorType = (TypeOfDeck == DeckType.CARD_SELECTOR);

			GameObject gameObject = cardDragView.CardDragStart(card, true, unionType, !(duelType || cardSelectorType || typeCardSelector), !(duelType || cardSelectorType || typeCardSelector));

			// When CardDragStart returns null, nothing is recorded and the list stays enabled.
			if (gameObject != null) {
				deckStructCardList.delta = 0;
				deckStructCardList.gameObject = gameObject;
				deckStructCardList.startPos = card.transform.position;
				deckStructCardList.isDrag = true;

				var dragCardId = GetCardId(card);
				this.dragCardId = dragCardId;

				cardListView.CardlistEnable(false);
			}
		}
	}

	/// <summary>
	/// デッキリストのカードドラッグ中のカードを取得する
	/// </summary>
	/// <returns></returns>
	public GameObject GetCardListDragCard()
	{
		// Returns null when no list drag is in progress.
		return deckStructCardList.gameObject;
	}

	/// <summary>
	/// カードドラッグ終了
	/// </summary>
	public void DragEnd()
	{
		// Unlike RemoveCard, this clears the list drag state and destroys the drag view without
		// calling CardDragEnd.
		deckStructCardList.gameObject = null;
		deckStructCardList.isDrag = false;

		cardDragView.CardDragDestroy();

		//クリアして副作用を削除
		cardInput.Clear();
		cardListView.CardlistEnable(true);
	}
	#endregion

	#region デッキカードの操作
	/// <summary>
	/// マスターカード登録
	/// </summary>
	/// <param name="card"></param>
	public void SetMasterCard(GameObject card)
	{
		// The previous base card is unlocked, the list is rebuilt around the new card, and the new
		// card is then locked.
		var cardId = GetCardId(card);
		if ((cardListView.ViewModel.BaseCard != null) ) {
			cardListView.LockCard(cardListView.ViewModel.BaseCard.CardId, false);
		}

		var order = GetSortOrder();
		cardListView.StateOfSort = CardListView.SortState.SetBaseCard;
		cardListView.RefreshCardList(cardId, order.Type, order.Type);

		cardListView.LockCard(cardId, true);

		// 合成画面で、スキルで絞るトグルでオンになっているボタン表示用のデータを生成.
		cardListView.ViewModel.OriginalFilteredSkillId = new List<CardViewModel>(cardListView.ViewModel.Original);
		// Works on a copy of Original and keeps only the models that IsContainedBaseSkillId
		// accepts for the new base card.
		cardListView.ViewModel.OriginalFilteredSkillId.RemoveAll(
			model => { return !cardListView.IsContainedBaseSkillId(cardListView.ViewModel.BaseCard.CardId, model.Card); }
		);

		// When sorting by skill, the list returns to the first page.
		if (order.Type == CardOrder.Order.SkillId) {
			cardListView.ViewModel.PageReset();
		}
	}

	/// <summary>
	/// 強化素材登録
	/// </summary>
	/// <param name="card"></param>
	public void SetMaterialCard(GameObject card)
	{
		// Locking marks the card as taken in the list. RemoveMaterialCard undoes this.
		cardListView.LockCard(GetCardId(card), true);
	}

	/// <summary>強化素材除外</summary>
	public void RemoveMaterialCard(GameObject card)
	{
		cardListView.LockCard(GetCardId(card), false);
	}

	/// <summary>マスターカード除外</summary>
	public void RemoveMasterCard(GameObject card)
	{
		// The base card must be cleared before the refresh, or the card stays out of the list.
		cardListView.StateOfSort = CardListView.SortState.UnSetBaseCard;
		//BaseCardをnullにしておかないとリストから消えない
		cardListView.ViewModel.SetBaseCardOnOrderChanged(null);
		cardListView.RefreshCardList(null, GetSortOrder().Type, GetSortOrder().Type);

		cardListView.LockCard(GetCardId(card), false);
	}

	/// <summary>カードの所持状態を元に戻す</summary>
	public void UpdateCardList ()
	{
		// ビューモデルクラスが持つカードリストの状態を元に戻す処理はそれぞれ別になっているので
		// それぞれ呼びます。
		if (cardListView.ViewModel.BaseCardId != null) {
			// The sort state depends on whether a base card is set, as in SetSortOrder.
			cardListView.StateOfSort = CardListView.SortState.ChangeSortWithBaseCard;
		} else {
			cardListView.StateOfSort = CardListView.SortState.ChangeSortWithoutBaseCard;
		}
		cardListView.RefreshCardList(cardListView.ViewModel.BaseCardId, GetSortOrder().Type, GetSortOrder().Type);

		// 先にRefreshCardList()を呼んで素材タイプでフィルタリングするとマジックカードがフィルターされてしまうので、
		// フィルターの状態をリセットした後でもう一度フィルタリング処理する
		var filterWindow = filterDialogPanel.GetComponent<FilterDialogWindow>();
		// The second filtering pass runs after the refresh has reset the filter state.
		CardList.FilteringAndRefreshCardList(cardListView.ViewModel.BaseCardId, filterWindow);
	}

	#endregion

	#region ソート

	public void CreateSortDialog()
	{
		CreateSortDialog(null);
	}

	public void CreateSortDialog(Action closeFunc)
	{
		// Each call replaces the stored close callback, and null means no callback.
		// CloseSortDialog invokes it.
		_closeSortDialogFunc = closeFunc;

		CreateSortPanel(SortConf.OrderList);

		sortDialogPanel.Reveal();
	}

	/// <summary>
	/// ソートパネル作成
	/// </summary>
	/// <param name="list"></param>
	private void CreateSortPanel(IEnumerable<OrderSetting> list)
	{
		var order = GetSortOrder();

		// The button callback receives the chosen index as a string, which DecodeExecSort parses.
		sortDialogPanel.GetComponent<SortDialogWindow>()
			.SetDialogData(TermDefinition.Instance.SortOrderDialogText, list, order,
				new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.SortOrderAscButtonText, (string f)=>
				{
					DecodeExecSort(f, list);
				}),
				CloseSortDialog);
	}

	private Action _closeSortDialogFunc;
	private Action _closeFilterDialogFunc;

	private void CloseSortDialog()
	{
		sortDialogPanel.Hide();

		if (_closeSortDialogFunc != null) _closeSortDialogFunc();
	}
		
	/// <summary>
	/// 選択されたソートオーダーを探索してセット
	/// </summary>
	/// <param name="orderStr"></param>
	private void DecodeExecSort(string orderStr, IEnumerable<OrderSetting> list)
	{
		// If parsing fails, n stays 0 and the first entry in the list is used.
		int n = 0;
		int.TryParse(orderStr, out n);

		var order = list.ElementAt(n);

		// The new order is applied and saved, the list returns to page one, and then the dialog
		// closes.
		SetSortOrder(order);

		//一番最初のページに戻す
		cardListView.ViewModel.PageReset();

		///ダイアログを閉じる
		CloseSortDialog();
	}

	/// <summary>
	/// ソートボタンの表示を作成
	/// </summary>
	/// <param name="order"></param>
	/// <returns></returns>
	private string GetSortText(OrderSetting order)
	{
		// FillSettingName fills in order.Name before it is read below, and the result gets the
		// same fixed prefix used for the filter text.
		CardOrder.FillSettingName(order);

		return "[#24162A]" + order.Name;
	}

	/// <summary>
	/// 現在のソート順を取得
	/// </summary>
	/// <returns></returns>
	public OrderSetting GetSortOrder()
	{
		return Utility.CardCharacterSort.GetSortOrder(SortConf);
	}

	/// <summary>
	/// ソート順を保存
	/// </summary>
	/// <param name="setting"></param>
	private void SetSortOrder(OrderSetting setting)
	{
		//BaseCardIdがnullじゃない場合、ユニオンデッキ等でベースカード設定が行われている
		//その際は再度ソートを行っても、ソート対象外のカードは所持状態が戻らずに固定になる
		//そのためここで判別して対応したSortStateを設定する
		if (cardListView.ViewModel.BaseCardId != null) {
			cardListView.StateOfSort = CardListView.SortState.ChangeSortWithBaseCard;
		} else {
			cardListView.StateOfSort = CardListView.SortState.ChangeSortWithoutBaseCard;
		}

		// The list's OrderSetting is assigned before the refresh. The second type argument comes
		// from GetSortOrder, which is called before SaveSortOrder stores the new setting.
		cardListView.ViewModel.OrderSetting = setting;
		cardListView.RefreshCardList(cardListView.ViewModel.BaseCardId, setting.Type, GetSortOrder().Type);

		// Saved under SortConf.ProfKey.
		Utility.CardCharacterSort.SaveSortOrder(SortConf.ProfKey, setting);

		sortButtonOrder.Text = GetSortText(setting);
	}
	#endregion

	#region フィルタ

	public void CreateFilterDialog()
	{
		CreateFilterDialog(null);
	}

	public void CreateFilterDialog(Action closeFunc)
	{
		// Stored the same way as the sort callback and invoked by CloseFilterDialog.
		_closeFilterDialogFunc = closeFunc;

		CreateFilterPanel();

		filterDialogPanel.Reveal();
	}


	/// <summary>
	/// フィルタリングパネル作成
	/// </summary>
	private void CreateFilterPanel()
	{
		var dialog = filterDialogPanel.GetComponent<FilterDialogWindow>();
		// The dialog is given the type selection panel before its data is set.
		dialog.selectTypeDialogPanel = selectTypeDialogPanel;
		dialog.SetDialogData(TermDefinition.Instance.FilterOrderDialogText, cardListView.filterSettingInDeck, cardListView.filterSettingInDialog,
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.FilterOrderAcceptButtonText, (string f) =>
			{
				ExecFilteringFromDialog();
				SetFilterButtonStatusText();
			}),
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.FilterOrderClearButtonText, (string f) =>
			{
				// Clearing first asks for confirmation. On confirm, the deck filter is reset, the
				// original order is restored and filtering runs, which also closes the filter
				// dialog; then the confirmation dialog closes.
				GameModel.Current.ShowDialog(TermDefinition.Instance.FilterOrderClearConfirmDialogText, null,
					new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.FilterOrderClearButtonText, (string s) =>
					{ 
						ClearFilterSetting();
						cardListView.ViewModel.ReOriginalizeOrder();
						ExecFilteringFromDialog();
						GameModel.Current.CloseDialog();
						SetFilterButtonStatusText();
					}),
					new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (string s) => {
						GameModel.Current.CloseDialog();
					})
				);
				}),
			CloseFilterDialog
		);
	}

	/// <summary>
	/// フィルタダイアログを閉じる
	/// </summary>
	public void CloseFilterDialog() {
		// The button text is refreshed on every close, including closes from
		// ExecFilteringFromDialog.
		SetFilterButtonStatusText();
		filterDialogPanel.Hide();

		if (_closeFilterDialogFunc != null) _closeFilterDialogFunc();
	}

	/// <summary>
	/// ダイアログからフィルタリング処理を実行
	/// </summary>
	public void ExecFilteringFromDialog()
	{
		var dialog = filterDialogPanel.GetComponent<FilterDialogWindow>();

		// ユニオンデッキ画面との判定.
		var isUnionScene = UnityEngine.Application.loadedLevelName == "Union";
 		// スキルで並び替えか判定.
		var isSortBySkill = GetSortOrder().Type == CardOrder.Order.SkillId;
		// ベースカードがあるかどうか.
		var isSetBaseCard = cardListView.ViewModel.BaseCardId != null;

		// ベースカードがセットされていればそれをIDにしてソートする.
		if (isSetBaseCard) {
			// ユニオンデッキ画面かつスキルIDでソートしている場合は専用の処理を行う.
			if (isUnionScene && isSortBySkill != false) {
				// This special path is used only in the Union scene, sorted by skill id, with a
				// base card set.
				cardListView.ViewModel.SetBaseCardOnOrderChangedWhenUnionSceneAndSkillIdSortAndIsBaseCard(cardListView.ViewModel.BaseCard);
				}
			else {
				cardListView.ViewModel.SetBaseCardOnOrderChanged(cardListView.ViewModel.BaseCard);
				}
		}
		else {
			// With no base card, the list is reset with null.
			cardListView.ViewModel.SetBaseCardOnOrderChanged(null);
		}

		//フィルタリングしてから、ダイアログを閉じて反映させる
		CardList.FilteringAndRefreshCardList(cardListView.ViewModel.BaseCardId, dialog);

		// Filtering runs before the dialog closes, so the list already reflects the result when it
		// closes.
		CloseFilterDialog();
	}

	/// <summary>
	/// ダイアログ初期状態作成
	/// </summary>
	private void ClearFilterSetting() {
		// Only the deck-side filter setting is reset. The dialog-side setting is passed to the
		// dialog separately in CreateFilterPanel.
		cardListView.filterSettingInDeck.Initialize();
	}
	#endregion

	#region デッキリストのカード操作

	/// <summary>
	/// カードリストの入力イベント
	/// </summary>
	/// <param name="ptr"></param>
	private void OnCardInput(ref POINTER_INFO ptr)
	{
		// なぜか情報がNullのままコールバックが来ることがあるっぽ
		if (ptr.targetObj == null) {
			// Input arriving with no target is ignored.
			return;
		}

		//ドラッグ中情報を抜き出す
		DeckStruct deck = (DeckStruct)((UIButton)ptr.targetObj).Data;

		bool duelType = (TypeOfDeck == DeckType.DUEL);
		bool unionType = (TypeOfDeck == DeckType.UNION);
		bool typeCardSelector = (TypeOfDeck == DeckType.WAR_CARD_SELECTOR);
		bool cardSelectorType = (TypeOfDeck == DeckType.CARD_SELECTOR);

		//ドラッグ中でなく（CardDragViewのドラッグ状態確認と、インプットパネルのドラッグ情報の両方を見ます）
		//古いドラッグ情報が残っていなければ
		if ( deck.isDrag == false && cardDragView.isDrag == false ) {
			//ドラッグ中の入力情報を取得する
			CardInput.CARD_INPUT input = cardInput.OnCardInput(ref ptr);

			//入力がドラッグなら
			switch (input) {
				case CardInput.CARD_INPUT.DRAG:
				{
					// The button is a child of the card, and the CardThumbnailView sits on its
					// parent.
					GameObject parent = ptr.targetObj.gameObject.transform.parent.gameObject;
					CardThumbnailView view = parent.GetComponent<CardThumbnailView>();

					//「素材カードにのみドラッグ可能」の設定が合った場合、
					//ドラッグ中の動作に関しては次のドラッグ時に戻される
					//データを直接書き換えて値を戻してしまうので、
					//IsLockedを用いて判別する
					if (view.isLocked == false) {
						//デッキからの移動は現籍分のみ
						var cardDragCard = cardDragView.CardDragStart(deck.gameObject, false, unionType, !(duelType || cardSelectorType || typeCardSelector), !(duelType || cardSelectorType || typeCardSelector));

						//カードドラッグ可能オブジェクトであれば
						if (cardDragCard) {
							// Only a successful drag start on an unlocked view records the id,
							// flags the slot and disables the list.
							dragCardId = view.CardId.Value;
							deck.isDrag = true;

							cardListView.CardlistEnable(false);
						}
					}
				}
				break;

				case CardInput.CARD_INPUT.TAP:
				{
					GameObject parent = ptr.targetObj.gameObject.transform.parent.gameObject;
					var cardId = GetCardId(parent);
					// Calls the tap callback given to BeginDeckView with the card's id.
					OnTapCard(cardId);
				}
					break;
			}
		}
	}

	public int GetCardId(GameObject card)
	{
		// Requires the object to carry a CardThumbnailView whose CardId has a value.
		CardThumbnailView cardView = card.GetComponent<CardThumbnailView>();
		return cardView.CardId.Value;
	}
	#endregion

	//フィルター設定が行われているかをボタンに表示する
	public void SetFilterButtonStatusText()
	{
		//テキストをボタンに設定していないなら扱わないが
		if (filterButtonStatus != null) {
			//カードリストがないまま呼ぶのは通常ありえないが
			if (CardList) {
				//フィルタが設定されてるなら
				if (CardList.filterSettingInDeck.IsSettingFilter()) {
					//設定中の文字
					filterButtonStatus.Text = "[#24162A]" + TermDefinition.Instance.FilterButtonTextAtSetting;
				}
				else {
					//未設定の文字
					filterButtonStatus.Text = "[#24162A]" + TermDefinition.Instance.FilterButtonTextAtNotSetting;
				}
			}
			else {
				// With no card list, the button falls back to the "not set" text.
				filterButtonStatus.Text = "[#24162A]" + TermDefinition.Instance.FilterButtonTextAtNotSetting;
			}
		}
	}
}
