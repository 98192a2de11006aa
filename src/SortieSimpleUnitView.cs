/*
 * Shows up to three card thumbnails of one unit on pedestals in a sortie panel, for campaign maps,
 * tower troops and tower NPC floors. One of the three Initialize overloads first sets the card
 * model, deck scene, role and background tint. Then DisplayUnit, DisplayUnitForTower or
 * DisplayCardCharacterForTowerNpc destroys the previous thumbnails, builds new ones under
 * unitBases and refreshes the message area and the unavailable-slot markers. The role button
 * cycles currentRole and redraws from sortieModel.CurrentUnit, and the deck button stores the
 * unit, role and tile in the models before changing scene. Tapping a thumbnail opens a shared card
 * detail popup, and closing it invokes the reload callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EZGUI;

using Solleren.TSS.Models;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

/// <summary>
/// 出撃パネルの部隊表示
/// </summary>
public class SortieSimpleUnitView : MonoBehaviour
{
	// サムネイルのプレハブ
	[SerializeField]
	GameObject cardThumbnailPrefab; 
	// メッセージ欄
	[SerializeField]
	GameObject messageArea;
	// メッセージ
	[SerializeField]
	SpriteText emptyMessage;
	// 部隊編成ボタン
	[SerializeField]
	UIButton deckButton;
	/// <summary>
	/// Switches currentRole; Initialize shows it only when support units are usable or the scene is
	/// Map.
	/// </summary>
	[SerializeField]
	UIButton roleButton;
	// 配置情報
	[SerializeField]
	GameObject dispatchInfomationPrefab;

	// 出撃ユニットタブ選択画面で使用するメンバーを配置できないの位置を表す表示物
	[SerializeField]
	SimpleSprite unavailableLeftSlot;
	[SerializeField]
	SimpleSprite unavailableCenterSlot;
	[SerializeField]
	SimpleSprite unavailableRightSlot;

	// カード詳細への参照
	CardDetailPopupView cardPopupView;
	/// <summary>
	/// Created on the first thumbnail tap and reused afterwards; cardPopupView is the component
	/// taken from it for each tap.
	/// </summary>
	GameObject cardDetailPanel;

	/// <summary>
	/// Pedestal i holds the thumbnail for card slot i; the create loops run over this length and
	/// index cardIds or cards with it, so those arrays need at least this many entries.
	/// </summary>
	[SerializeField]
	// ユニットを置く台座
	SimpleSprite[] unitBases = new SimpleSprite[3];

	/// <summary>
	/// Background objects tagged SupportToggleBG, searched for on the first Initialize and tinted
	/// by setBGColor.
	/// </summary>
	GameObject[] bgs;

	/// <summary>
	/// カードモデル
	/// </summary>
	private CardModelBase cardModel;

	/// <summary>
	/// マップモデル
	/// </summary>
	private MapModelBase mapModel;

	/// <summary>
	/// 出撃のモデル
	/// </summary>
	private SortieModel sortieModel;

	/// <summary>
	/// 再読み込み用
	/// </summary>
	private Action ReloadCallback;

	UnitViewHelper viewHelper = new UnitViewHelper();

	// ユニットメンバー
	GameObject[] unitMembers = new GameObject[3];
	// 配置情報
	DispatchInformation dispatchInfomation;
	// 部隊編成で使われるシーンの名前
	string deckSceneName = "Deck";

	/// <summary>
	/// Tints that setBGColor applies to every background for ATTACK and SUPPORT respectively.
	/// </summary>
	readonly UnityEngine.Color bgColorForAttack = new Color(0.4039f, 0.3568627f, 0.419607f);
	readonly UnityEngine.Color bgColorForSupport = new Color(0.05882353f, 0.313725f, 0.43529412f);

	private CardCharacter.Role currentRole;
	/// <summary>
	/// Set when the tower Initialize receives troops; it suppresses the empty-unit message in
	/// DisplayMessageArea.
	/// </summary>
	private bool isTowerTroop;

	/// <summary>
	/// With both buttons shown they sit 58 units either side of centre; the deck button alone goes
	/// to x 0.
	/// </summary>
	readonly UnityEngine.Vector3 singleButtonLocalPos = new Vector3(0f, -48f, -0.2f);
	readonly UnityEngine.Vector3 leftButtonLocalPos = new Vector3(-58f, -48f, -0.2f);
	readonly UnityEngine.Vector3 rightButtonLocalPos = new Vector3(58f, -48f, -0.2f);

	
	/// <summary>
	/// Keeps the message area hidden until DisplayMessageArea decides whether it should show.
	/// </summary>
	private void Awake()
	{
		Utility.SetActiveRecursively(messageArea, false);
	}


	void Start () 
	{
		if (deckButton != null)
		{			
			deckButton.Text = TermDefinition.Instance.UnitEdit;
			deckButton.SetInputDelegate(OnDeckButton);
		}

		if (roleButton != null)
		{
			roleButton.SetInputDelegate(OnRoleButton);
		}
	}

	/// <summary>
	/// The dispatch information is parented to this object's grandparent rather than to this
	/// object, so disabling the panel does not hide it; it is hidden here explicitly.
	/// </summary>
	private void OnDisable()
	{
		if (dispatchInfomation != null)
		{
			Utility.SetActiveRecursively(dispatchInfomation.gameObject, false);
		}
	}

	/// <summary>
	/// キャンペーンカードを出撃パネルで初期化
	/// </summary>
	/// <param name="cardModel">Card model.</param>
	/// <param name="mapModel">Map model.</param>
	/// <param name="deckSceneName">Deck scene name.</param>
	/// <param name="reloadFunc">Reload function.</param>
	/// <param name="openMap">Open map.</param>
	public void Initialize(CardModelBase cardModel, MapModelBase mapModel, string deckSceneName, CardCharacter.Role defaultRole, Action reloadFunc,Action<Solleren.TSS.Models.Point> openMap)
	{
		// Only this campaign overload sets mapModel, sortieModel, ReloadCallback and
		// dispatchInfomation, which DisplayUnit, OnRoleButton and the deck button's tile
		// bookkeeping rely on.
		this.cardModel = cardModel;
		this.mapModel = mapModel;
		this.deckSceneName = deckSceneName;
		this.sortieModel = mapModel.SortieModel;
		ReloadCallback = reloadFunc;
		this.currentRole = defaultRole;

		// Searched only once; later Initialize calls keep the first result.
		if (bgs == null)
		{
			bgs = new GameObject[4];
			bgs = GameObject.FindGameObjectsWithTag("SupportToggleBG");
		}

		setBGColor(currentRole);
		roleButton.Text = GetRoleButtonText(currentRole);
		UpdateAvailableSlot();

		// In a clan battle the Strife setting decides, otherwise the War setting; the Map scene
		// shows the button regardless.
		bool isClanBattle = GameModel.Current.War.IsStrife;
		bool isShowRoleButton = (
			(isClanBattle ? GameModel.Current.Strife.IsSupportUse : GameModel.Current.War.IsSupportUse)
			|| GameModel.Current.GetCurrentSceneName() == "Map");

		Utility.SetActiveSelf(roleButton.gameObject, isShowRoleButton);
		if (isShowRoleButton) {
			deckButton.transform.localPosition = leftButtonLocalPos;
			roleButton.transform.localPosition = rightButtonLocalPos;
		} else {
			deckButton.transform.localPosition = singleButtonLocalPos;
		}
		
		// Created once and reused, so the openMap callback from the first call stays in effect for
		// later calls.
		if (dispatchInfomation == null)
		{
			Vector3 localPos = new Vector3 (116.5f, 21.5f, -1f);
			dispatchInfomation = Instantiate(dispatchInfomationPrefab).GetComponent<DispatchInformation>();
			dispatchInfomation.transform.parent = base.transform.parent.parent;
			dispatchInfomation.transform.localPosition = localPos;
			dispatchInfomation.Initialize(cardModel, openMap);
		}
	}

	/// <summary>
	/// タワーユニットを出撃パネルで初期化
	/// </summary>
	/// <param name="unit">Unit.</param>
	/// <param name="troops">Troops.</param>
	public void Initialize(CardCharacter.Role defaultRole, Unit unit, UserTroop troops)
	{
		isTowerTroop = troops != null;

		TowerInit(defaultRole);

        DisplayUnitForTower(unit, troops);
	}

	/// <summary>
	/// NPCカードを出撃パネルで初期化
	/// </summary>
	/// <param name="cards">Cards.</param>
	public void Initialize(CardCharacter.Role defaultRole, List<CardCharacter> cards)
	{
		TowerInit(defaultRole, true);

		DisplayCardCharacterForTowerNpc(cards);
	}

	/// <summary>
	/// Shared setup for both tower overloads: deck scene TowerDeck and the tower or tower NPC card
	/// model; it leaves mapModel, sortieModel and dispatchInfomation unset and does not set the
	/// role button text.
	/// </summary>
	void TowerInit(CardCharacter.Role defaultRole, bool isNpc = false)
	{
		this.deckSceneName = "TowerDeck";
		this.cardModel = (isNpc) ? GameModel.Current.TowerNpcCard : GameModel.Current.TowerCard;
		this.currentRole = defaultRole;

		if (bgs == null)
		{
			bgs = new GameObject[4];
			bgs = GameObject.FindGameObjectsWithTag("SupportToggleBG");
		}

		setBGColor(currentRole);

		UpdateAvailableSlot();
	}

	void UpdateAvailableSlot()
	{
		// All three markers must be assigned, otherwise nothing is updated; the helper hides or
		// shows each marker through the two callbacks according to currentRole.
		var slots = new List<SimpleSprite>(){unavailableRightSlot,unavailableLeftSlot,unavailableCenterSlot};
		if (slots.Contains(null))
		{
			return;
		}
		viewHelper.UpdateAvailableSlot(slots, (obj) => {
			Utility.SetActiveSelf(obj.gameObject, false);
		}, currentRole, (obj) => {
			Utility.SetActiveSelf(obj.gameObject, true);
		});
	}

    /// <summary>
    /// 部隊編成に遷移する
    /// </summary>
    /// <param name="ptr">Ptr.</param>
    void OnDeckButton(ref POINTER_INFO ptr)
    {
        // For a campaign panel the unit id, role, tile and sortie flags are stored so the deck
        // scene knows what to edit and where to return. In a tower scene the tap is ignored while
        // the tower unit view's confirm dialog is open.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (mapModel != null)
            {
                cardModel.CurrentUnitId = sortieModel.CurrentUnit.UnitId;
				cardModel.CurrentRole = currentRole;
                cardModel.ComesFromSortiePanel = true;
                mapModel.IsSortieView = true;
				mapModel.CurrentTilePoint = new Solleren.TSS.Models.Point(sortieModel.CurrentTileX, sortieModel.CurrentTileY);

			}

			if (GameModel.Current.IsCurrentSceneTower()) {
				var obj = GameObject.Find ("TowerUnitView (Prefab)");
				if (obj) {
					var towerUnit = obj.GetComponent<TowerUnitView> ();
					if (towerUnit && towerUnit.IsConfirmDialogOpen) {
						CustomDebug.Log ("IsConfirmDialogOpen: true", "#ffffaa");
						return;
					}
				}
				Solleren.TSS.Models.GameModel.Current.Tower.IsTowerUnitView = true;

			} 
			Solleren.TSS.Models.GameModel.Current.SceneChanger.Change(deckSceneName);
		}
	}

	/// <summary>
	/// Advances the role, then updates label, tint and members; it reads sortieModel, so it needs
	/// the campaign Initialize first.
	/// </summary>
	void OnRoleButton(ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			currentRole = GetNextRole(currentRole);
			roleButton.Text = GetRoleButtonText(currentRole);
			setBGColor(currentRole);

			DisplayUnit(sortieModel.CurrentUnit);
		}
	}

	// ロールを1周してメンバ表示する
	CardCharacter.Role GetNextRole(CardCharacter.Role role) {
		// Wraps around the enum: for a role whose integer is 1 in a two-member enum, (1 + 1) % 2
		// gives 0.
		int nextRole = (int)role + 1;
		int roleCount = Enum.GetValues(typeof(CardCharacter.Role)).Length;
		return (CardCharacter.Role)(nextRole % roleCount);
	}

	string GetRoleButtonText(CardCharacter.Role role)
	{
		switch (role) {
		case CardCharacter.Role.ATTACK:
			return TermDefinition.Instance.ChangeUnitRoleToSupport;
		case CardCharacter.Role.SUPPORT:
			return TermDefinition.Instance.ChangeUnitRoleToAttack;
		}
		// Roles other than these two get an empty label.
		return string.Empty;
	}

	void setBGColor(CardCharacter.Role role)
	{
		// Roles other than the two listed keep a default-constructed Color.
		Color bgColor = new Color ();
		switch (role) {
		case CardCharacter.Role.ATTACK:
			bgColor = this.bgColorForAttack;
			break;
		case CardCharacter.Role.SUPPORT:
			bgColor = this.bgColorForSupport;
			break;
		}
		// Each background must carry a UISlicedSprite.
		for (int b=0; b<bgs.Length; b++)
		{
			var tube = bgs [b].GetComponent<UISlicedSprite> ();

			tube.Color = bgColor;
		}
	}

	/// <summary>
	/// ポップアップを閉じる
	/// </summary>
	public void CreateSortieSimpleUnit()
	{
		// Same closing as OnTouchDetailClose plus hiding the message area, but with no reload.
		if(cardPopupView != null)
		{
			cardPopupView.ClosePopup();
		}
		cardPopupView = null;
		Utility.SetActiveRecursively(messageArea, false);
	}
	
	/// <summary>
	/// ポップアップを閉じる
	/// </summary>
	void OnTouchDetailClose()
	{
		if(cardPopupView != null)
		{
			cardPopupView.ClosePopup();
		}
		cardPopupView = null;

		// Passed to PopupFromSortie as the close callback, so the owner can refresh after the
		// detail popup closes.
		if (ReloadCallback != null) {
			ReloadCallback.Invoke ();
		}
	}

	/// <summary>
	/// サムネイルのタッチ　キャンペーン
	/// </summary>
	/// <param name="cardId">Card id.</param>
	/// <param name="cardModel">Card model.</param>
	void OnTouchUnitMember(int cardId, CardModelBase cardModel)
	{
		// Taps are ignored while a dialog is busy.
		if (!Solleren.TSS.Models.GameModel.Current.Dialog.IsIdle) {
			return;
		}

		var cardAndMaster = cardModel.Cards.GetCardAndMaster(cardId);
		// In a tower scene the panel becomes a child of this object, 1 unit in front, with every
		// child on the GUIOverlap layer; elsewhere it stays unparented, 50 units in front of the
		// parent.
		if (cardDetailPanel == null)
		{
			UnityEngine.Object obj = Resources.Load("Card/Prefabs/CardDetailPanel");
			cardDetailPanel = Instantiate(obj) as GameObject;

			if (GameModel.Current.IsCurrentSceneTower()) {
				cardDetailPanel.transform.parent = this.transform;
				cardDetailPanel.transform.position = this.transform.parent.position + new Vector3 (0, 0, -1f);
				SetLayerAllChild (cardDetailPanel, LayerMask.NameToLayer ("GUIOverlap"));
			} else {
				cardDetailPanel.transform.position = this.transform.parent.position + new Vector3 (0, 0, -50f);
			}

			cardDetailPanel.name = "CardDetailPanel";
		}
		CardDetailViewStatus cardDetailViewStatus = new CardDetailViewStatus(cardModel.GetSoriteType());
		this.cardPopupView = cardDetailPanel.GetComponent<CardDetailPopupView>();
		this.cardPopupView.PopupFromSortie(cardAndMaster, cardModel, mapModel, OnTouchDetailClose, cardDetailViewStatus);
	}
	
	/// <summary>
	/// NPC variant: same popup, but always unparented at 50 units in front and without a layer
	/// change.
	/// </summary>
	void OnTouchNPCUnitMember(int cardId)
	{
		if (!Solleren.TSS.Models.GameModel.Current.Dialog.IsIdle) {
			return;
		}

		var cardAndMaster = cardModel.Cards.GetCardAndMaster(cardId);
		if (cardDetailPanel == null)
		{
			UnityEngine.Object obj = Resources.Load("Card/Prefabs/CardDetailPanel");
			cardDetailPanel = Instantiate(obj) as GameObject;	

			cardDetailPanel.transform.position = this.transform.parent.position + new Vector3(0, 0, -50f);		
			cardDetailPanel.name = "CardDetailPanel";
		}
		CardDetailViewStatus cardDetailViewStatus = new CardDetailViewStatus(cardModel.GetSoriteType());
		this.cardPopupView = cardDetailPanel.GetComponent<CardDetailPopupView>();
		this.cardPopupView.PopupFromSortie(cardAndMaster, cardModel, mapModel, OnTouchDetailClose, cardDetailViewStatus);
	}

	/// <summary>
	/// ユニットを表示
	/// </summary>
	/// <param name="unit">Unit.</param>
	public void DisplayUnit(Unit unit)
	{
		// dispatchInfomation must already exist, so this needs the campaign Initialize.
		dispatchInfomation.SetData(unit);

		// Ends morale watchers from an earlier call before new ones start for every unit in the
		// current village.
		StopAllCoroutines();

		var units = cardModel.Units.GetByVillageId(this.mapModel.Village.CurrentVillageId);
		StartCheckUnitMoraleCoroutines(units);

		DestroyUnitMembers();

		if (unit != null)
		{
            CreateUnitMembers(unit.GetCardIds(currentRole), null);
			// Editing is allowed only while the dispatch information is hidden; with no unit the
			// button is disabled.
			deckButton.controlIsEnabled = !dispatchInfomation.gameObject.activeSelf;
		}
		else
		{
			deckButton.controlIsEnabled = false;
		}

		DisplayMessageArea(unit);
		UpdateAvailableSlot();
	}

	/// <summary>
	/// タワー用ユニットを表示
	/// </summary>
	/// <param name="unit">Unit.</param>
	/// <param name="troops">Troops.</param>
	public void DisplayUnitForTower(Unit unit, UserTroop troops)
	{
		// Tower variant: no morale watching, and the deck button stays enabled even without a
		// unit.
		StopAllCoroutines();

		DestroyUnitMembers();

		if (unit != null)
		{
            CreateUnitMembers(unit.GetCardIds(currentRole), troops);
		}

		deckButton.controlIsEnabled = true;
		
		DisplayMessageArea(unit);
		UpdateAvailableSlot();
	}

	/// <summary>
	/// タワー用NPCカードを表示
	/// </summary>
	/// <param name="cards">Cards.</param>
	public void DisplayCardCharacterForTowerNpc(List<CardCharacter> cards)
	{
		StopAllCoroutines();

		DestroyUnitMembers();

		if(cards != null)
		{
			// Thumbnails come from the NpcCards of the selected tower's selected floor; the cards
			// argument only decides whether any are drawn.
			var towerFloors = GameModel.Current.Master.GetTowerFloorMaster(GameModel.Current.Tower.SelectedTowerId);
			var towerFloor = towerFloors.Find (y => y.FloorId == Solleren.TSS.Models.GameModel.Current.Tower.SelectedFloorId);
			CreateTowerNpcUnitMembers(towerFloor.NpcCards);
		}

		UpdateAvailableSlot();
	}
	
	// 部隊のメンバーを破棄する
	private void DestroyUnitMembers()
	{
		// Destroys each existing thumbnail and clears its slot so the next create starts empty.
		for (int i = 0; i < unitMembers.Length; i++)
		{
			if (unitMembers[i])
			{
				Destroy(unitMembers[i]);
				unitMembers[i] = null;
			}
		}
	}

	// ユニットのモラルが回復次第更新する
	IEnumerator CheckUnitMorale(Unit unit)
	{
		// Polls once a second; when the unit's morale reaches max it reloads the sortie status for
		// the current village once and stops. StopAllCoroutines in a Display method also ends it.
		while (true)
		{
			if (unit == null)
			{
				yield break;
			}
			if (unit.IsMoralMax(null, this.cardModel))
			{
				mapModel.SortieModel.LoadStatus(mapModel.Village.CurrentVillageId);
				yield break;
			}

			yield return new WaitForSeconds(1);
		}
	}

	// ユニットのモラル回復監視コルーチンを開始する
	private void StartCheckUnitMoraleCoroutines(List<Unit> units)
	{
		// units must not be null; null entries and units already at max morale are skipped.
		foreach (var unit in units)
		{
			if (unit != null)
			{
				if (!unit.IsMoralMax(null, this.cardModel))
				{
					StartCoroutine(CheckUnitMorale(unit));
				}
			}
		}
	}
	
	// 部隊のメンバーを生成する
	private void CreateUnitMembers(int?[] cardIds, UserTroop troopNum = null)
	{
		// A filled slot gets a thumbnail. An empty slot with troops shows its slot label and the
		// troop count for that position (front, middle, back for 0, 1, 2), and without troops both
		// labels are hidden.
		for (int i = 0; i < unitBases.Length; i++)
		{
            if (cardIds[i] != null)
            {
                var card = (GameObject)Instantiate(cardThumbnailPrefab);

				var cardThumb = card.gameObject.GetComponent<CardThumbnailView>();
				var cardAndMaster = cardModel.Cards.GetCardAndMaster(cardIds[i].Value);
				// Campaign and tower troop thumbnails use the WARDECK type, and a tap opens the
				// detail popup for this card model.
				cardThumb.SetData(new CardViewModel(cardModel, DeckView.DeckType.WARDECK) { 
					Card = cardAndMaster.Card,
				});
				cardThumb.SetInputDelegate(OnTouchUnitMember);
                card.transform.parent = unitBases[i].transform;
                // The small negative z puts the thumbnail just in front of its pedestal.
                card.transform.localPosition = new Vector3(0, 0, -0.1f);

				if (GameModel.Current.IsCurrentSceneTower()) {
					SetLayerAllChild (card, LayerMask.NameToLayer ("GUIOverlap"));
				}

                unitMembers[i] = card;
            }
            else
            {
                if (troopNum != null)
                {
                    var unitTroopNum = new List<int?>() { troopNum.FrontCardTroop, troopNum.MiddleCardTroop, troopNum.BackCardTroop };
                    if (slotText != null && i < slotText.Length && slotText[i] != null)
                    {
                        slotText[i].gameObject.SetActive(true);
                    }
                    if (unitUnSetSlotText != null && i < unitUnSetSlotText.Length && unitUnSetSlotText[i] != null)
                    {
                        int num = 0;
                        // A null troop count shows as 0, e.g. MiddleCardTroop null at i = 1
                        // formats "0".
                        if (unitTroopNum[i] != null)
                        {
                            num = unitTroopNum[i].Value;
                        }
                        unitUnSetSlotText[i].gameObject.SetActive(true);
                        unitUnSetSlotText[i].Text = string.Format(TermDefinition.Instance.TowerUnitSetTroopNum, num.ToString());

                    }

                }
                else
                {
                    if (slotText != null && i < slotText.Length && slotText[i] != null)
                    {
                        slotText[i].gameObject.SetActive(false);
                    }
                    if (unitUnSetSlotText != null && i < unitUnSetSlotText.Length && unitUnSetSlotText[i] != null)
                    {
                        unitUnSetSlotText[i].gameObject.SetActive(false);
                    }

                }
            }
		}
	}

	// 部隊のメンバーを生成する
	private void CreateTowerNpcUnitMembers(List<CardCharacter> cards)
	{
		// A null entry leaves that pedestal empty; the list needs at least three entries.
		// Thumbnails use the tower NPC card model and the TOWER_DECK type.
		for (int i = 0; i < unitBases.Length; i++)
		{
			if (cards[i] != null)
			{
				var cardId = cards[i].CardId;
				var card = (GameObject)Instantiate(cardThumbnailPrefab);

				if (GameModel.Current.IsCurrentSceneTower()) {
					SetLayerAllChild (card, LayerMask.NameToLayer ("GUIOverlap"));
				}

				var cardThumb = card.gameObject.GetComponent<CardThumbnailView>();
				var towerNpcCard = GameModel.Current.TowerNpcCard;
				var cardAndMaster = towerNpcCard.Cards.GetCardAndMaster(cardId);
				cardThumb.SetData(new CardViewModel(towerNpcCard, DeckView.DeckType.TOWER_DECK) {
					Card = cardAndMaster.Card,
				});
				cardThumb.SetInputDelegate(OnTouchUnitMember);
				card.transform.parent = unitBases[i].transform;
				card.transform.localPosition = new Vector3(0, 0, -0.1f);

				unitMembers[i] = card;
			}
		}
	}

	/// <summary>
	/// Unity layers do not propagate to children, so the layer is set on every descendant
	/// recursively.
	/// </summary>
	private void SetLayerAllChild(GameObject go, int layer)
	{
		go.layer = layer;
		foreach (Transform child in go.transform) {
			SetLayerAllChild (child.gameObject, layer);
		}
	}

	// ユニットが空の時にメッセージを表示する
	private void DisplayMessageArea(Unit unit)
	{		
		// ユニットタブがロックされているか
		if (unit == null)
		{
			// A null unit means the tab is locked: once the unlock messages are loaded, the lock
			// text for the current tab is shown in red. Until then the message area keeps its
			// previous state.
			GameModel.Current.Master.AwaitUnitUnlockMessages().OnComplete((_) => {
				var tabNo = sortieModel.CurrentTabNo;
				var message = cardModel.GetUnitLockText(tabNo);
				emptyMessage.Text = message;
				emptyMessage.SetColor(Constants.RedFontColor);
				Utility.SetActiveRecursively(messageArea, true);
			});
			return;
		}

		// Shown only when the current role has no members, the unit can be edited and it is not a
		// tower troop. E.g. viewing SUPPORT with attackers set but no supporters selects
		// EmptySupport.
		if (unit.IsEmpty(currentRole) && unit.CanEdit() && !isTowerTroop)
		{
			bool onlySupport = !unit.IsEmpty (CardCharacter.Role.ATTACK);
			emptyMessage.Text = onlySupport ? TermDefinition.Instance.EmptySupport : TermDefinition.Instance.EmptyUnit;
			emptyMessage.SetColor(Constants.RedFontColor);
			
			Utility.SetActiveRecursively(messageArea, true);
		}
		else
		{
			Utility.SetActiveRecursively(messageArea, false);
		}
	}
	
	/// <summary>
	/// Per-pedestal labels used only by CreateUnitMembers for empty slots; each access checks for
	/// null and length.
	/// </summary>
	[SerializeField]
	SpriteText[] slotText;
    [SerializeField]
    SpriteText[] unitUnSetSlotText;
}
