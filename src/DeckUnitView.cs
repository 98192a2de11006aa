/*
 * Drives the three-slot deck editing strip. It keeps one slot struct per position, places card
 * objects at fixed slot positions, and each frame polls the DeckView for released drags: a slot
 * card being moved or removed, or a list card being placed. Initialize must run first. It stores
 * the controller, view and event handler, builds the labels, spawns the dispatch panel, applies
 * the village limits, lays out the saved unit and subscribes to model sync events. Until then
 * Update does nothing. The unit being edited is rebuilt on demand from the slot objects, and the
 * cost, troop and combat power labels are computed from that rebuilt unit. Saving, unit switching
 * and role switching are handed to the IDeckViewEvent handler.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using Unit = Solleren.TSS.RPC.Unit;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;
using Solleren.Extensions;
using Solleren.TSS.RPC;
using EZGUI;

/// <summary>
/// デッキ設定画面のUI表示を司るクラス。WarDeckViewなど画面ごとの固有処理はこのクラスを継承して別クラスに記述する
/// </summary>
public class DeckUnitView : GameEventDrivenBehavior
{
    /// <summary>
    /// デフォルトのユニット表示種別（バトルで使用）
    /// </summary>
    const CardCharacter.Role DefaultRole = CardCharacter.Role.ATTACK;

    /// <summary>
    /// ユニット切の変更ボタン
    /// </summary>
    [SerializeField]
    private UIButton toggleUnitButton;

    /// <summary>
    /// 領地切り替えボタン
    /// 領地画面でのみ使用
    /// </summary>
    [SerializeField]
    private UIButton selectVillageButton;

    /// <summary>
    /// 陣の変更ボタン
    /// </summary>
    [SerializeField]
    private UIButton formationChangeButton;

    /// <summary>
    /// 陣の効果の詳細をみるボタン
    /// </summary>
    [SerializeField]
    private UIButton formationEffectDetailButton;

    /// <summary>
    /// バトル用・支援用カード切り替えボタン
    /// </summary>
    [SerializeField]
    private UIButton changeCardRoleButton;

    /// <summary>
    /// パネルマネージャー
    /// </summary>
    [SerializeField]
    private UIPanelManager panelManager;

    /// <summary>
    /// ユニット一覧パネル
    /// </summary>
    /// <remarks>
    /// ユニット一覧表示を経由するのは以下の2画面
    /// 1：討伐画面（閲覧）
    /// 2：Duel準備・表示画面（閲覧・設定）
    /// </remarks>
    [SerializeField]
    private UIBistateInteractivePanel unitSelectPanel;

    /// <summary>
    /// デッキ編集補足UI（ドラッグでカード切り替えてね的なやつ）
    /// </summary>
    [SerializeField]
    private GameObject navigationBalloon;

    /// <summary>
    /// 出撃情報Prefab
    /// </summary>
    [SerializeField]
    private GameObject dispatchInfomationPrefab;

    /// <summary>
    /// ユニット名表示
    /// </summary>
    [SerializeField]
    private SpriteText unitText;

    /// <summary>
    /// 領地名表示
    /// </summary>
    [SerializeField]
    private SpriteText headerVillage;

    /// <summary>
    /// コスト欄
    /// </summary>
    [SerializeField]
    private GameObject CostField;

    /// <summary>
    /// 兵数欄
    /// </summary>
    [SerializeField]
    private GameObject TroopField;

    /// <summary>
    /// 戦力欄
    /// </summary>
    [SerializeField]
    private GameObject CombatPowerField;

    /// <summary>
    /// 陣のFrame
    /// </summary>
    [SerializeField]
    List<FormationPositionFrameSpriteMap> formationGuardBelts;

    /// <summary>
    /// 陣の効果詳細
    /// </summary>
    [SerializeField]
    private GameObject formationEffectDetailViewPrefab;

    /// <summary>
    /// サポートカードの背景
    /// </summary>
    [SerializeField]
    private GameObject bgForSupport;

    /// <summary>
    /// チェンデュエルでだけ使う変数
    /// 今どのユニットを編集しているのかを[現在設定中ユニット 10/13　装備]みたいに表示
    /// </summary>
    /// <value>The current unit change label.</value>
    [SerializeField]
    private EZGUI.SpriteText currentUnitChangeLabel;

    /// <summary>
    /// Overlay shown on the left slot when the current role cannot use it. UpdateAvailableSlot does
    /// nothing unless all three overlays are assigned.
    /// </summary>
    [SerializeField]
    private SimpleSprite unavailableLeftSlot;

    /// <summary>
    /// Overlay for the centre slot, handled together with the other two in UpdateAvailableSlot.
    /// </summary>
    [SerializeField]
    private SimpleSprite unavailableCenterSlot;

    /// <summary>
    /// Overlay for the right slot, handled together with the other two in UpdateAvailableSlot.
    /// </summary>
    [SerializeField]
    private SimpleSprite unavailableRightSlot;

    /// <summary>
    /// Decides, from the current card role, which slots get the "available" action and which get
    /// the "unavailable" action in UpdateAvailableSlot.
    /// </summary>
    readonly UnitViewHelper viewHelper = new UnitViewHelper();

    /// <summary>
    /// デッキのカード位置テーブル。左・中・右。
    /// </summary>
    Vector3[] deckPosTable = { new Vector3(-96, -108, -1.5f),
        new Vector3(-28, -108, -1.5f), new Vector3(40, -108, -1.5f) };

    /// <summary>
    /// 攻撃用カードのメッセージ
    /// </summary>
    string attackBalloonText;

    /// <summary>
    /// 支援カードのメッセージ
    /// </summary>
    string supportBalloonText;

    /// <summary>
    /// Header labels are looked up under a "Header" child of each field in InitializeUI. A label
    /// stays null when its field is not assigned.
    /// </summary>
    SpriteText costHeader;
    SpriteText troopHeader;
    SpriteText combatPowerHeader;

    /// <summary>
    /// Value labels come from the "Value" child. The Update* text methods return early when their
    /// label is null, so a field may be left out of the prefab.
    /// </summary>
    SpriteText costValue;
    SpriteText troopValue;
    SpriteText combatPowerValue;

    /// <summary>
    /// Receives validate-and-save, unit change and role change requests. This view never persists a
    /// unit itself.
    /// </summary>
    IDeckViewEvent deckViewEventInterface;

    /// <summary>
    /// Supplies saved units, cost, troop and HP checks, unit validation and the card and map models
    /// used throughout.
    /// </summary>
    DeckControllerBase controller;
    DeckView deckView;

    FormationEffectDetailView formationEffectDetailView;

    /// <summary>
    /// Only when true does SetEditingVillage copy the village troop cap. Otherwise deckTroopsMax
    /// stays at the 0 set in InitializeUI.
    /// </summary>
    bool useTroop;
    /// <summary>
    /// Passed straight to CalculateTotalCombatPower.
    /// </summary>
    bool showBonusStatus;
    /// <summary>
    /// Write through DeckCostLimit rather than this field so the cost label is redrawn.
    /// </summary>
    double deckCostLimit;
    int deckTroopsMax;

    /// <summary>
    /// 掴めるオブジェクトかどうか
    /// </summary>
    bool _initialized = false;

    /// <summary>
    /// 出撃情報
    /// </summary>
    DispatchInformation dispatchInformation;

    /// <summary>
    /// 今どのカードであわせるか(攻撃カードか支援カードか)を判定
    /// </summary>
    CardCharacter.Role currentCardRole;

    /// <summary>
    /// 編集開始時のデッキユニット情報を防衛する
    /// </summary>
    Unit editedUnitOnSynchronizing;

    /// <summary>
    /// Created on the first formation button tap and reused on later taps.
    /// </summary>
    FormationEffectSelectView formationEffectSelectView;

    /// <summary>
    /// デッキのカード構造体配列
    /// </summary>
    public DeckView.DeckStruct[] deckStruct = new DeckView.DeckStruct[3];

    /// <summary>
    /// デッキボーナスを赤くするためのフォント色変更タグ
    /// </summary>
    string deckBonusColorTag = "[#009999]";

    /// <summary>
    /// デッキのコスト限界値
    /// </summary>
    /// <value>The deck cost limit.</value>
    public double DeckCostLimit
    {
        // Returns the stored limit without recomputing it.
        get
        {
            return deckCostLimit;
        }
        // Setting the limit also redraws the cost label. UpdateCost asks the controller for the
        // bonus before it checks the label, so controller must already be set.
        set
        {
            deckCostLimit = value;
			// Redraws the cost text immediately so the shown limit matches the new value.
			UpdateCost();
        }
    }

    /// <summary>
    /// チェンデュエル中でかどうかを確認
    /// </summary>
    /// <value><c>true</c> if this instance is chain duel; otherwise, <c>false</c>.</value>
    bool IsChainDuel
    {
        // Chain duel mode is decided only by whether currentUnitChangeLabel is assigned on the
        // prefab. That choice also decides which duel deck CurrentFormation reads and writes.
        get
        {
            return currentUnitChangeLabel != null;
        }
    }

    /// <summary>
    /// True for DUEL and CHAIN_DUEL. Those decks skip the HP requirement when a card is placed or
    /// moved.
    /// </summary>
    bool IsDuelDeck()
    {
        bool isDuelDeck = false;

        DeckView.DeckType type = deckView.TypeOfDeck;

        switch (type)
        {
            case DeckView.DeckType.DUEL:
            case DeckView.DeckType.CHAIN_DUEL:
                isDuelDeck = true;
                break;
        }
        return isDuelDeck;
    }

    /// <summary>
    /// True for WAR_CARD_SELECTOR and WARDECK. War decks show the role button only when support
    /// cards are allowed.
    /// </summary>
    bool IsWarDeck()
    {
        bool isWarDeck = false;

        DeckView.DeckType type = deckView.TypeOfDeck;

        switch (type)
        {
            case DeckView.DeckType.WAR_CARD_SELECTOR:
            case DeckView.DeckType.WARDECK:
                isWarDeck = true;
                break;
        }
        return isWarDeck;
    }

    /// <summary>
    /// Reads the formation id from the chain duel's deck being edited, or from the plain duel deck,
    /// and resolves it through the master data.
    /// </summary>
    FormationMaster CurrentFormation
    {
        get
        {
            // The duel model is read on every access, so the value follows changes made elsewhere.
            var duel = GameModel.Current.Duel;

            int formationId = IsChainDuel ?
                duel.ChainDuel.GetCurrentEditingDeck().FormationId
                : duel.Deck.FormationId;

            return GameModel.Current.Master.GetFormationMasterFindOrFirst(formationId);
        }
        // Only the formation id is written back, to the same deck the getter reads from.
        set
        {
            if (IsChainDuel)
            {
                GameModel.Current.Duel.ChainDuel.ChangeFormationID(value.FormationId);
            }
            else
            {
                GameModel.Current.Duel.Deck.ChangeFormationID(value.FormationId);
            }
        }
    }

	/// <summary>
	/// Dereferences controller, so it only works after Initialize has stored it. Initialize calls
	/// SetGame last.
	/// </summary>
	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		this.controller.CardModel.TroopQueue.Updated += OnTroopUpdated;
		this.controller.CardModel.CurrentUnitIdUpdated += OnCurrentUnitIdUpdated;
        this.controller.CardModel.CardStatusUpdated += UpdateCombatPower;
	}

	/// <summary>
	/// Removes exactly the three handlers added in SubscribeModel.
	/// </summary>
	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		this.controller.CardModel.TroopQueue.Updated -= OnTroopUpdated;
		this.controller.CardModel.CurrentUnitIdUpdated -= OnCurrentUnitIdUpdated;
        this.controller.CardModel.CardStatusUpdated -= UpdateCombatPower;
	}

	/// <summary>
	/// Both the update kind and the items are ignored. Any troop queue change simply recomputes all
	/// the labels.
	/// </summary>
	private void OnTroopUpdated(QueueUpdateType type, IEnumerable<QueueTroop> items)
	{
		this.UpdateUIText();		
	}

	/// <summary>
	/// Loads the saved unit for the new id into the slots with the entry animation, then refreshes
	/// the card list.
	/// </summary>
	private void OnCurrentUnitIdUpdated(int unitId)
	{
		this.RefreshDeck(this.controller.GetSavedUnitByCurrentUnitId());
		this.deckView.UpdateCardList();
	}

    /// <summary>
    /// Records the saved unit before the model sync starts.
    /// </summary>
    void OnSynchronizing()
    {
        editedUnitOnSynchronizing = controller.GetSavedUnitByCurrentUnitId();
    }

    /// <summary>
    /// Runs after a model sync between the indicator begin and end calls. It either reloads the
    /// slots from saved data or refreshes only the card list, so edits in progress can survive a
    /// sync.
    /// </summary>
    void OnSynchronized()
    {
        GameModel.Current.IndicatorController.BeginIndicator();
        // Village decks can reach here before any village is loaded. In that case the home base is
        // selected, the current unit id is reset if the village changed, and the slots are
        // reloaded.
        if (controller.IsVillageDeckController && controller.CurrentVillage == null)
        {
			// 領地の読み込みは非同期なので、読み込む前にここに来ることがある。
			// その場合は常にホームベースの領地に行く。
			SetEditingVillage(this.controller.MapModel.Village.HomeBaseVillageId, true);
            RefreshDeck(controller.GetSavedUnitByCurrentUnitId());
            deckView.UpdateCardList();
        }
        else
        {
            // For deck types that do not need a sync, only the list is refreshed and the unsaved
            // slot contents stay as they are.
            if (NeedToSyncDeckView(editedUnitOnSynchronizing, deckView.TypeOfDeck))
            {
                RefreshDeck(controller.GetSavedUnitByCurrentUnitId());
                deckView.UpdateCardList();
            }
            else
            {
                deckView.UpdateCardList();
            }
        }
        GameModel.Current.IndicatorController.EndIndicator();
    }

    /// <summary>
    /// Deck types not listed in the switch keep the default of true. DECK and WARDECK reload only
    /// while the dispatch panel is active. The other listed types never reload the slots on sync.
    /// </summary>
    bool NeedToSyncDeckView(Unit editedUnit, DeckView.DeckType type)
    {
        bool needToSync = true;

        switch (type)
        {
            case DeckView.DeckType.DECK:
            case DeckView.DeckType.WARDECK:
                /// ストーリーバトルのバトル開始ダイアログを閉じると、編集した画面ではデッキが更新されているが、
                /// バトルの出撃ボタンを押すと、ユーザーモデルからユニット情報を取得して表示するので、正しく反映されない。
                /// 
                /// このため、ストーリーバトルダイアログ表示中か確認して、同期を制御する
                needToSync = (dispatchInformation != null)
                    && Utility.IsActive(dispatchInformation.gameObject);
                break;
            case DeckView.DeckType.UNION:
            case DeckView.DeckType.DUEL:
            case DeckView.DeckType.CARD_SELECTOR:
            case DeckView.DeckType.WAR_CARD_SELECTOR:
            case DeckView.DeckType.CHAIN_DUEL:
            case DeckView.DeckType.DUNGEON:
            case DeckView.DeckType.TOWER_DECK:
                needToSync = false;
                break;
        }
        return needToSync;
    }

    /// <summary>
    /// Runs every frame once initialized. The entry animation coroutines also clear _initialized,
    /// so drops are ignored while cards slide in.
    /// </summary>
    void Update()
    {
        if (!_initialized)
        {
            return;
        }

        // Slot cards are checked first. A released slot card is moved or removed, and then every
        // slot card is moved toward its target position.
        for (int i = 0; i < deckStruct.Length; i++)
        {
            var cardStruct = deckStruct[i];
            // A card that was dragged out of this slot and released.
            if (deckView.isDrop(cardStruct))
            {
                ChangeCardFromDeck(deckStruct, i);
            }
            deckView.UpdatePosition(cardStruct);
        }
        // A card dragged from the card list and released. SetCardInDeck decides whether it lands
        // in a slot.
        if (deckView.isDrop())
        {
            SetCardInDeck(deckView.GetCardListDragCard());
        }
    }

    /// <summary>
    /// カードが増えたり減ったった時に呼ぶ関数.
    /// そのときのconditionに応じて、navigationBalloonを表示/非表示にする。
    /// </summary>
    void OnCardChanged()
    {
        // Labels are redrawn first. The balloon is then shown only while the unit is editable and
        // has no cards for the current role.
        UpdateUIText();

        bool isNavigationBalloonVisible = IsEditableEmptyUnit(currentCardRole);
        Utility.SetActiveRecursively(navigationBalloon, isNavigationBalloonVisible);
        if (isNavigationBalloonVisible)
        {
            UpdateBalloonText();
        }
    }

    /// <summary>
    /// Clears the serialized and cached references after the base teardown. Fields such as
    /// formationGuardBelts and the overlays are left as they are.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();

        toggleUnitButton = null;
        selectVillageButton = null;
        formationChangeButton = null;
        formationEffectDetailButton = null;
        changeCardRoleButton = null;
        unitSelectPanel = null;
        panelManager = null;
        unitText = null;
        headerVillage = null;
        navigationBalloon = null;
        dispatchInformation = null;
        CostField = null;
        TroopField = null;
        CombatPowerField = null;
        costHeader = null;
        troopHeader = null;
        combatPowerHeader = null;
        costValue = null;
        troopValue = null;
        combatPowerValue = null;
        deckView = null;
    }

    /// <summary>
    /// コンポーネント類の初期化処理。
    /// とくに陣が参照しているデータは、ユーザモデルのデータを参照するので、それ以前に呼ぶとNULLチェックで落ちる。
    /// </summary>
    void InitializeUI()
    {
        //デッキ構造体初期化
        for (int i = 0; i < deckStruct.Length; i++)
        {
            // Each slot learns its index and resting position from deckPosTable. Every slot starts
            // assignable until UpdateAvailableSlot runs.
            deckStruct[i] = new DeckView.DeckStruct();
            deckStruct[i].posIndex = i;
            deckStruct[i].targetPos = deckPosTable[i];
            deckStruct[i].isAssignable = true;
        }
        // Both limits start at zero. SetEditingVillage overwrites them for village decks.
        deckCostLimit = 0;
        deckTroopsMax = 0;

        if (CostField != null)
        {
            // The field must have children named "Header" and "Value" with a SpriteText. Otherwise
            // this lookup throws a null reference.
            costHeader = CostField.transform.FindChild("Header").GetComponent<SpriteText>();
            costValue = CostField.transform.FindChild("Value").GetComponent<SpriteText>();
            costHeader.Text = TermDefinition.Instance.Cost;
        }

        if (TroopField != null)
        {
            troopHeader = TroopField.transform.FindChild("Header").GetComponent<SpriteText>();
            troopValue = TroopField.transform.FindChild("Value").GetComponent<SpriteText>();
            troopHeader.Text = TermDefinition.Instance.Servant;
        }

        if (CombatPowerField != null)
        {
            combatPowerHeader = CombatPowerField.transform.FindChild("Header").GetComponent<SpriteText>();
            combatPowerValue = CombatPowerField.transform.FindChild("Value").GetComponent<SpriteText>();
            combatPowerHeader.Text = TermDefinition.Instance.TotalCombatPower;
        }

        if (toggleUnitButton != null)
        {
            // In chain duel mode the button gets its own caption and the "deck n/name" label is
            // filled in at once.
            if (IsChainDuel)
            {
                toggleUnitButton.Text = TermDefinition.Instance.ChainDuelUnitChangeButton;
                UpdateChainDuelUnitName();
            }
            else
            {
                toggleUnitButton.Text = TermDefinition.Instance.UnitSwitching;
            }
            toggleUnitButton.SetInputDelegate(this.OnToggleUnitButton);
        }

        if (formationChangeButton != null)
        {
            // Reading CurrentFormation and writing it back through UpdateFormation draws the slot
            // belts and the button caption for the stored formation. This needs
            // formationGuardBelts populated.
            UpdateFormation(CurrentFormation);
            formationChangeButton.SetInputDelegate(this.OnFormationChangeButton);
        }

        if (formationEffectDetailButton != null)
        {
            formationEffectDetailButton.Text = TermDefinition.Instance.FormationEffectDetail;
            formationEffectDetailButton.SetInputDelegate(OnFormationEffectDetailButton);
            formationEffectDetailButton.controlIsEnabled = true;
        }

        // 戦争でサポートカードスロットが使用可能かどうか
        bool isWarSupportSlotAvailable =
            IsWarDeck() && (
                !GameModel.Current.War.IsStrife && GameModel.Current.War.IsSupportUse ||
                GameModel.Current.War.IsStrife && GameModel.Current.Strife.IsSupportUse
            );

        // The flag is computed above from the War model's support flag in a normal war, or from
        // the Strife model's flag when IsStrife is true.
        if (changeCardRoleButton != null)
        {
            // Non-war decks always get the role button. In a war deck without support use the
            // button is hidden.
            if (!IsWarDeck() || isWarSupportSlotAvailable)
            {
                changeCardRoleButton.Text = TermDefinition.Instance.AttackCardDeckButtonLabel;
                changeCardRoleButton.SetInputDelegate(this.OnChangeCardRoleButton);
            }
            else
            {
                changeCardRoleButton.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Pairs each overlay with the slot of the same index, so an overlay and its slot always change
    /// together.
    /// </summary>
    void UpdateAvailableSlot()
    {
		var unavailableSlotSprites = new List<SimpleSprite>() {
			unavailableLeftSlot,
			unavailableCenterSlot,
			unavailableRightSlot
		};
        
		if (unavailableSlotSprites.Contains(null)) {
			return;
		}

		// Only the order in which the pairs reach the helper changes (right, left, centre). Each
		// sprite stays matched with its own slot.
		var indexes = new List<int>() {2, 0, 1};

		var items = Enumerable.Select(indexes, index =>
			Utility.MakeTuple<GameObject, DeckView.DeckStruct>(unavailableSlotSprites[index].gameObject, deckStruct[index])
		).ToList();

		// The first action hides the overlay and lets the slot take cards. The second shows it and
		// blocks drops, which SetCardInDeck and ChangeCardFromDeck check through isAssignable.
		this.viewHelper.UpdateAvailableSlot<Utility.Tuple<GameObject, DeckView.DeckStruct>>(
			items, obj =>
			{
				Utility.SetActiveSelf(obj.First, false);
				obj.Second.isAssignable = true;
			},
			this.currentCardRole, obj =>
			{
				Utility.SetActiveSelf(obj.First, true);
				obj.Second.isAssignable = false;
			}
		);
    }

    /// <summary>
    /// Defaults to no map callback, the attack role and the standard balloon texts.
    /// </summary>
    public void Initialize(IDeckViewEvent deckViewEventInterface, DeckControllerBase controller, DeckView deckView, bool useTroop, bool showBonusStatus)
    {
        Initialize(deckViewEventInterface, controller, deckView, useTroop, showBonusStatus, null);
    }

    /// <summary>
    /// Defaults to the attack role and both standard balloon texts.
    /// </summary>
    public void Initialize(IDeckViewEvent deckViewEventInterface, DeckControllerBase controller, DeckView deckView, bool useTroop, bool showBonusStatus, Action<Point> openMap)
    {
        Initialize(deckViewEventInterface, controller, deckView, CardCharacter.Role.ATTACK, useTroop, showBonusStatus, TermDefinition.Instance.DragHereToCard, TermDefinition.Instance.DragHereToSupportCard, openMap);
    }

    /// <summary>
    /// Uses the given starting role with the standard balloon texts.
    /// </summary>
    public void Initialize(IDeckViewEvent deckViewEventInterface, DeckControllerBase controller, DeckView deckView, CardCharacter.Role defaultRole, bool useTroop, bool showBonusStatus, Action<Point> openMap)
    {
        Initialize(deckViewEventInterface, controller, deckView, defaultRole, useTroop, showBonusStatus, TermDefinition.Instance.DragHereToCard, TermDefinition.Instance.DragHereToSupportCard, openMap);
    }
    /// <summary>
    /// Uses a custom attack balloon text and the standard support text.
    /// </summary>
    public void Initialize(IDeckViewEvent deckViewEventInterface, DeckControllerBase controller, DeckView deckView, bool useTroop, bool showBonusStatus, string attackBalloonText, Action<Point> openMap)
    {
        Initialize(deckViewEventInterface, controller, deckView, CardCharacter.Role.ATTACK, useTroop, showBonusStatus, attackBalloonText, TermDefinition.Instance.DragHereToSupportCard, openMap);
    }
    /// <summary>
    /// Every field is stored before InitializeUI because the UI setup reads deckView, controller
    /// and the current role.
    /// </summary>
    public void Initialize(IDeckViewEvent deckViewEventInterface, DeckControllerBase controller, DeckView deckView, CardCharacter.Role defaultRole, bool useTroop, bool showBonusStatus, string attackBalloonText, string supportBalloonText, Action<Point> openMap)
    {
        this.deckViewEventInterface = deckViewEventInterface;

        this.controller = controller;
        this.deckView = deckView;
        this.useTroop = useTroop;
        this.showBonusStatus = showBonusStatus;
        currentCardRole = defaultRole;

        this.attackBalloonText = attackBalloonText;
        this.supportBalloonText = supportBalloonText;

        InitializeUI();

        // The village header and the village button are only meaningful for village deck
        // controllers. For other controllers the header is blank and the button is hidden.
        if (selectVillageButton != null)
        {
            headerVillage.Text = controller.IsVillageDeckController ?
                TermDefinition.Instance.TerritoryBase +
                TermDefinition.Instance.Infomation : string.Empty;

            selectVillageButton.SetInputDelegate(this.OnSelectVillageButton);

            selectVillageButton.Hide(!controller.IsVillageDeckController);
        }
        // The dispatch panel is created as a child at a fixed local position and gets the map
        // callback, which may be null.
        Vector3 dispatchInformationPos = new Vector3(-49, -101, -2);
        GameObject dispatchInformationObj = (GameObject)Instantiate(dispatchInfomationPrefab);
        dispatchInformation = dispatchInformationObj.GetComponent<DispatchInformation>();
        dispatchInformation.transform.parent = transform;
        dispatchInformation.transform.localPosition = dispatchInformationPos;
        dispatchInformation.Initialize(controller.CardModel, openMap);

        // Village decks take their cost and troop limits from the controller's current village,
        // which must not be null here. No reset is requested.
        if (controller.IsVillageDeckController)
        {
            //領地名・必要コスト上限・兵数上限を決定
            SetEditingVillage(controller.CurrentVillage.VillageId);
        }

        // The saved unit is laid out with the entry animation. Each coroutine has already run up
        // to its first wait and cleared _initialized before the line below sets it back to true.
        RefreshDeck(controller.GetSavedUnitByCurrentUnitId(), currentCardRole, false);
        OnCardChanged();

		// Every event subscription is paired with a disposable that removes it, so handlers do not
		// outlive this view.
		GameModel.Current.Synchronizing += OnSynchronizing;
		this.AddDisposable(GameModel.Current, x => x.Synchronizing -= OnSynchronizing);

		GameModel.Current.Synchronized += OnSynchronized;
		this.AddDisposable(GameModel.Current, x => x.Synchronized -= OnSynchronized);

        //DeckViewの内容が更新されるとき、このクラスで変更したい内容のイベント受け取り
        deckView.OnCardChanged += OnCardChanged;
        this.AddDisposable(deckView, x => x.OnCardChanged -= OnCardChanged);

        // Runs last, once controller is set, because SubscribeModel dereferences it.
        SetGame(GameModel.Current);

        // From here on, Update processes drops.
        _initialized = true;
    }
    /// <summary>
    /// 吹き出し情報を変更する.
    /// </summary>
    void UpdateBalloonText()
    {
        // Writes to the first SpriteText under the balloon. Nothing happens if there is none.
        var label = navigationBalloon.GetComponentInChildren<SpriteText>();
        if (label)
        {
            label.Text = GetBalloonText(currentCardRole);
        }
    }

    /// <summary>
    /// currentCardRoleに応じて、バルーンテキストを返す関数
    /// </summary>
    /// <returns>The balloon text.</returns>
    string GetBalloonText(CardCharacter.Role role)
    {
        // The colour tag is prefixed in every case, so an unknown role yields only the tag.
        string fontColor = "[#24162A]";

        switch (role)
        {
            case CardCharacter.Role.ATTACK:
                return fontColor + attackBalloonText;
            case CardCharacter.Role.SUPPORT:
                return fontColor + supportBalloonText;
            default:
                return fontColor + string.Empty;
        }
    }

    /// <summary>
    /// Redraws cost, combat power and troop texts, and the chain duel deck label when in chain duel
    /// mode.
    /// </summary>
    void UpdateUIText()
    {
        UpdateCost();
        UpdateCombatPower();
        UpdateTroopCount();

        if (IsChainDuel)
        {
            UpdateChainDuelUnitName();
        }
    }

    /// <summary>
    /// Red when the cost exceeds the full limit, but the denominator shows the limit minus the
    /// bonus. For example, cost 14, limit 15 and bonus 3 gives "14/12(+3)" in the normal colour,
    /// and cost 16 turns red.
    /// </summary>
    void UpdateCost()
    {
		int bonus = controller.GetCostBonus();

        if (costValue == null)
        {
            return;
        }

        double cost = controller.GetTotalCost(GetEditingUnitOnDeck());
        string text = (cost > deckCostLimit ? "[#FF3C3C]" : "[#675B6B]") + cost;
        text += "[#675B6B]/";
        text += deckCostLimit - bonus;

        if (bonus > 0)
        {
            text += (deckBonusColorTag + "(+" + bonus + ")");
        }
        costValue.Text = text;
    }

    /// <summary>
    /// For example, 8 of 10 uses the normal colour and 11 of 10 is red. With useTroop off the cap
    /// stays 0, so any count above zero shows red.
    /// </summary>
    void UpdateTroopCount()
    {
        if (troopValue == null)
        {
            return;
        }

        var troopCount = controller.GetTotalTroopCount(GetEditingUnitOnDeck());
        troopValue.Text = (troopCount <= deckTroopsMax ? "[#675B6B]" : "[#FF3C3C]") + troopCount + "/" + deckTroopsMax;
    }

    /// <summary>
    /// Only attack-role card ids are counted, even while support cards are shown. Those ids then
    /// come from the saved unit that GetEditingUnitOnDeck starts from.
    /// </summary>
    void UpdateCombatPower()
    {
        if (combatPowerValue == null)
        {
            return;
        }

        var totalCombatPower = controller.CardModel.CalculateTotalCombatPower(GetEditingUnitOnDeck().GetCardIds(CardCharacter.Role.ATTACK), showBonusStatus);
        combatPowerValue.Text = "[#675B6B]" + totalCombatPower.ToString();
    }

    /// <summary>
    /// The editing index is zero-based and shown one higher. For example, index 0 is displayed as
    /// deck 1 with the first order name.
    /// </summary>
    void UpdateChainDuelUnitName()
    {
        if (currentUnitChangeLabel != null)
        {
            var index = GameModel.Current.Duel.ChainDuel.EditingDeckIndex;
            var nowIndex = index + 1;
            var displayName = GameModel.Current.Duel.ChainDuel.OrderNames[index];
            currentUnitChangeLabel.Text = string.Format(TermDefinition.Instance.ChainDuelDeckLabelWithName, nowIndex, displayName);
        }
    }

    /// <summary>
    /// 現在デッキ部にセットされているカードを破壊
    /// </summary>
    void ClearDeckSturct()
    {
        // Destroys each slot card through deckView and clears the slot reference. OnCardChanged
        // then redraws the labels and the balloon for the now empty strip.
        for (int i = 0; i < deckStruct.Length; i++)
        {
            if (deckStruct[i].gameObject)
            {
                deckView.DestroyCard(deckStruct[i].gameObject);
                deckStruct[i].gameObject = null;
            }
        }

        OnCardChanged();
    }

    /// <summary>
    /// Expects at least three ids for the role. A null id leaves its slot empty.
    /// </summary>
    void SetUnitOnDeck(Unit unit, CardCharacter.Role cardRole)
    {
        ClearDeckSturct();
        int?[] cardIds = unit.GetCardIds(cardRole);
        for (int i = 0; i < deckStruct.Length; i++)
        {
            InitializeDeckPosition(cardIds[i], i);
        }
    }

    /// <summary>
    /// Same layout as SetUnitOnDeck, but each slot slides in through its own coroutine.
    /// </summary>
    void SetUnitOnDeckWithAnimation(Unit unit, CardCharacter.Role cardRole)
    {
        ClearDeckSturct();
        int?[] cardIds = unit.GetCardIds(cardRole);
        for (int i = 0; i < deckStruct.Length; i++)
        {
            StartCoroutine(InitializeDeckPositionWithAnimation(cardIds[i], i));
        }
    }

    /// <summary>
    /// Creates the card straight at its slot position. Empty ids create nothing.
    /// </summary>
    void InitializeDeckPosition(int? cardId, int i)
    {
        if (cardId.HasValue)
        {
            deckView.CreateDeckCard(cardId.Value, deckStruct[i], deckPosTable[i]);
        }
    }

    /// <summary>
    /// The card starts 20 units above its slot, so the left card spawns at (-96, -88). After a
    /// delay of i × 0.07 seconds (0, 0.07 and 0.14) it is moved to the slot. _initialized becomes
    /// true again as soon as any one of these coroutines finishes.
    /// </summary>
    IEnumerator InitializeDeckPositionWithAnimation(int? cardId, int i)
    {
        _initialized = false;
        if (cardId.HasValue)
        {
            var pos = deckPosTable[i];
            pos.y += 20;
            deckView.CreateDeckCard(cardId.Value, deckStruct[i], pos);
        }
        yield return new WaitForSeconds(i * 0.07f);
        if (cardId.HasValue)
        {
            deckView.UpdatePosition(deckStruct[i]);
        }
        _initialized = true;
    }

    /// <summary>
    /// Selects a village without resetting the current unit id.
    /// </summary>
    void SetEditingVillage(int villageId)
    {
        SetEditingVillage(villageId, false);
    }

    /// <summary>
    /// Stores the new village id. With isReset, the current unit id is reset only when the id
    /// actually changed.
    /// </summary>
    public void SetEditingVillage(int villageId, bool isReset)
    {
        //領地名・必要コスト上限・兵数上限を決定
        var preId = controller.MapModel.Village.CurrentVillageId;
        controller.MapModel.Village.CurrentVillageId = villageId;

		//チェンジしたタイミングでリセット
		if (isReset && preId != controller.MapModel.Village.CurrentVillageId) {
			controller.CardModel.ResetCurrentUnitId();
		}

        // An unknown village id falls back to the home base. If both are missing, a reload error
        // is raised and the limits stay as they were.
        IVillage village = controller.MapModel.Village.Villages.GetById(villageId);
        if (village == null)
        {
            village = controller.MapModel.Village.Villages.GetById(controller.MapModel.Village.HomeBaseVillageId);
        }
        if (village == null) {
			var exception = new Solleren.TSS.Models.Tasks.RpcoderException("RELOAD", TermDefinition.Instance.VillageNotFound, null);
			GameModel.Current.HandleRpcoderException(exception);
            return;
        }

        // Goes through the property so the cost label is redrawn with the new limit.
        DeckCostLimit = village.CardCostLimit;
        if (useTroop) { deckTroopsMax = village.VillageTroopMax; }

        UpdateCombatPower();
        // Switching units makes sense only when the current village has more than one saved unit.
        EnableDeckSwitchButton(controller.GetSavedUnitsOnCurrentVillage().Count > 1);
    }

    /// <summary>
    /// Builds three ids in slot order, null for an empty slot. They are set for the current role
    /// only, on the Clone() of the saved unit. The unit also gets CheckAndSave as its
    /// ValidateAndSaveAction.
    /// </summary>
    public Unit GetEditingUnitOnDeck()
    {
        var cardIds = new List<int?>();
        foreach (var deckStruct in deckStruct)
        {
            if (deckStruct.gameObject != null)
            {
                cardIds.Add(GetCardId(deckStruct.gameObject));
            }
            else
            {
                cardIds.Add(null);
            }
        }
        var unit = controller.GetSavedUnitByCurrentUnitId().Clone();
        unit.SetCardIds(cardIds, currentCardRole);
        unit.ValidateAndSaveAction = this.CheckAndSave; 
        return unit;
    }

    /// <summary>
    /// The card lands only when it is behind a slot, passes controller validation and the slot is
    /// assignable. Every path ends the drag.
    /// </summary>
    public void SetCardInDeck(GameObject dragCardPrefab)
    {
        //DeckUI状態がDrop状態なら、該当位置に設定

        int index;
        if (deckView.isBehindDeck(dragCardPrefab, deckStruct, out index))
        {
            // The dragged list card must carry a CardThumbnailView with a card id.
            CardThumbnailView cardThumbnailView = dragCardPrefab.GetComponent<CardThumbnailView>();
            var cardId = cardThumbnailView.CardId;

            string errorMessage;

            if (controller.IsUnitValid(cardId.Value, out errorMessage) &&
                deckStruct[index].isAssignable)
            {
                // Outside duel decks, a card below the required HP is refused with a dialog and
                // the slot is left unchanged.
                if (!controller.CheckCardHp(cardId.Value) && !IsDuelDeck())
                {
                    // 必要体力に満たない場合はデッキに載せられないようにする
                    var card = controller.CardModel.Cards.GetById(cardId.Value);
                    int max = controller.CardModel.GetMaxHp(card.CardId);
                    // For example, max HP 200 with a ratio of 0.5 requires 100.
                    double requiredHp = max * GameModel.Current.User.RequiredHpRatioForDeck;
                    string recoveryDate = GetDeckHpRequiredRecoveryDate(card);

                    Func<string> GetDialogMessage = () => GetGetShortageRequiredHpMessageText((int)requiredHp, recoveryDate);

                    // ダイアログを出す。
                    GameModel.Current.ShowOkDialog(GetDialogMessage(), dialogWindow => OnDialogShowed(dialogWindow, GetDialogMessage));
                }
                else
                {
                    // Puts the dragged card into the target slot and redraws combat power.
                    deckView.OverrideDeck(dragCardPrefab, deckStruct[index]);
                    UpdateCombatPower();
                }
            }
            else
            {
                // The dialog shows the message produced by IsUnitValid.
                GameModel.Current.ShowOkDialog(errorMessage);
            }
        }
        deckView.DragEnd();
    }

    /// <summary>
    /// The message is rebuilt at once and then every second until the dialog object is disabled, so
    /// the remaining time keeps counting down.
    /// </summary>
    private void OnDialogShowed(CommonDialogWindow commonDialogWindow, Func<string> GetDialogMessage)
    {
        // ダイアログの表示状態を監視して、メッセージメッセージなどを更新する
        Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(1)).TakeUntilDisable(commonDialogWindow.gameObject).Subscribe(_ => commonDialogWindow.SetDialogMessage(GetDialogMessage()));
    }

    /// <summary>
    /// Assumes HP recovers linearly until FullRecoveryHpDate. For example, max 200, current 50 and
    /// ratio 0.5 give a required 100. If full recovery is 3000 s away, the wait is 3000 × 50 / 150
    /// = 1000 s.
    /// </summary>
    private string GetDeckHpRequiredRecoveryDate(CardCharacter card)
    {
        var nowHp = controller.CardModel.GetNowHp(card.CardId);
        var max = controller.CardModel.GetMaxHp(card.CardId);
        var requiredHp = max * GameModel.Current.User.RequiredHpRatioForDeck;

        var totalSeconds = (DateTime.Parse(card.FullRecoveryHpDate) - GameModel.Current.Now).TotalSeconds;
        // (現在の体力 / 最大体力) = (必要な時間 / すべて回復するために必要な時間)
        var secondsToRecoveryCompletion = totalSeconds * (requiredHp - nowHp) / (max - nowHp);

        return Utility.GetCompletionTimeStringWithYear(GameModel.Current.Now, new TimeSpan(0, 0, (int)secondsToRecoveryCompletion));
    }

    /// <summary>
    /// Four lines, each ending in a newline: the shortage warning, the required HP, the remaining
    /// time and the completion time.
    /// </summary>
    private static string GetGetShortageRequiredHpMessageText(int requiredHp, string recoveryDate)
    {
        var term = TermDefinition.Instance;
        var message = string.Format(term.DeckWarningShortageRequiredHpMessage, requiredHp) + "\n";
        message += string.Format(term.RequiredHpDialogMessage, requiredHp) + "\n";
        message += string.Format(term.DeckSetRemainingTime, Utility.GetRemainingTimeString(recoveryDate, GameModel.Current.Now)) + "\n";
        message += string.Format(term.DeckSetCompletionTime, recoveryDate) + "\n";
        return message;
    }

    /// <summary>
    /// Handles a released slot card. A drop on a slot moves it there if allowed. A valid card with
    /// low HP, outside duel decks, goes back to its own slot with the HP dialog. An invalid card or
    /// a non-assignable target removes it with the error dialog. A drop off the strip removes it.
    /// Every path ends the drag.
    /// </summary>
    void ChangeCardFromDeck(DeckView.DeckStruct[] deckStructList, int index)
    {
        int destIndex;
        var deckStruct = deckStructList[index];

        if (deckView.isBehindDeck(deckStruct.gameObject, deckStructList, out destIndex))
        {
            int cardId = GetCardId(deckStruct.gameObject);

            string errorMessage;
            var destStruct = deckStructList[destIndex];

            if (controller.IsUnitValid(cardId, out errorMessage) &&
                destStruct.isAssignable)
            {
                if (!controller.CheckCardHp(cardId) && !IsDuelDeck())
                {
                    // 必要体力に満たない場合はデッキに載せられないようにする
                    var card = controller.CardModel.Cards.GetById(cardId);
                    int max = controller.CardModel.GetMaxHp(card.CardId);
                    double requiredHp = max * GameModel.Current.User.RequiredHpRatioForDeck;
                    var recoveryDate = GetDeckHpRequiredRecoveryDate(card);

					// The source and destination are both the original slot, so the card returns
					// to where it was.
					deckView.ChangeDeck(deckStructList, index, index, deckStruct.gameObject.transform.position);
                    Func<string> GetDialogMessage = () => GetGetShortageRequiredHpMessageText((int)requiredHp, recoveryDate);

                    // ダイアログを出す。
                    GameModel.Current.ShowOkDialog(GetDialogMessage(), dialogWindow => OnDialogShowed(dialogWindow, GetDialogMessage));
                }
                else
                {
					// Moves the card from its slot to the slot it was dropped on.
					deckView.ChangeDeck(deckStructList, index, destIndex, deckStruct.gameObject.transform.position);
                }
            }
            else
            {
                deckView.RemoveCard(deckStruct);
                GameModel.Current.ShowOkDialog(errorMessage);
            }
        }
        else
        {
            deckView.RemoveCard(deckStruct);
        }
        deckView.DragEnd();
    }

    /// <summary>
    /// Re-lays out whatever the slots currently hold, rebuilt from the slot objects before they are
    /// cleared.
    /// </summary>
    public void RefreshDeck(bool ignoreAnimation)
    {
        Unit unit = GetEditingUnitOnDeck();
        RefreshDeck(unit, currentCardRole, ignoreAnimation);
    }

    /// <summary>
    /// Reloads the given unit with the current role and the entry animation.
    /// </summary>
    public void RefreshDeck(Unit unit)
    {
        RefreshDeck(unit, currentCardRole, false);
    }

    /// <summary>
    /// The role is stored first because slot availability, the labels and the layout below all read
    /// it.
    /// </summary>
    public void RefreshDeck(Unit unit, CardCharacter.Role cardRole, bool ignoreAnimation)
    {
        currentCardRole = cardRole;

        UpdateAvailableSlot();

        // Unlike InitializeUI, this accepts either the War or the Strife support flag without
        // checking IsStrife. It only affects the role button caption.
        bool isWarSupportSlotAvailable =
            IsWarDeck() && (
                GameModel.Current.War.IsSupportUse ||
                GameModel.Current.Strife.IsSupportUse
            );

        if (changeCardRoleButton != null)
        {
            if (!IsWarDeck() || isWarSupportSlotAvailable)
            {
                changeCardRoleButton.Text = currentCardRole == CardCharacter.Role.ATTACK ?
                    TermDefinition.Instance.AttackCardDeckButtonLabel :
                    TermDefinition.Instance.SupportCardDeckButtonLabel;
            }
        }

        // ignoreAnimation places cards directly. Otherwise they slide in and drops pause briefly.
        if (ignoreAnimation)
        {
            SetUnitOnDeck(unit, currentCardRole);
        }
        else
        {
            SetUnitOnDeckWithAnimation(unit, currentCardRole);
        }

        if (unitText != null)
        {
			// The label takes the controller's unit text. For village decks the role name may be
			// appended below.
			unitText.Text = this.controller.GetUnitLabelText();
        }

        // For village decks the village button shows the village name. This assumes
        // selectVillageButton is assigned whenever unitText is.
        if (controller.IsVillageDeckController && controller.CurrentVillage != null)
        {
            if (unitText != null)
            {
                selectVillageButton.Text = controller.CurrentVillage.VillageName;

                if (changeCardRoleButton != null)
                {
                    unitText.Text += " ";
                    unitText.Text +=
                        currentCardRole == CardCharacter.Role.ATTACK ?
                        TermDefinition.Instance.AttackCardDeckLabel :
                        TermDefinition.Instance.SupportCardDeckLabel;

                    // The support background is shown whenever the role is not ATTACK.
                    Utility.SetActiveSelf(bgForSupport,
                        currentCardRole != CardCharacter.Role.ATTACK);
                }
            }
        }

        // The dispatch panel shows the unit that was passed in, which may differ from what the
        // slots hold.
        dispatchInformation.SetData(unit);

        // Ends any drag in progress so a reload never leaves a card stuck to the pointer.
        deckView.DragEnd();
    }

    /// <summary>
    /// The object must carry a CardThumbnailView with a card id.
    /// </summary>
    int GetCardId(GameObject card)
    {
        CardThumbnailView cardThumbnailView = card.GetComponent<CardThumbnailView>();
        return cardThumbnailView.CardId.Value;
    }

    /// <summary>
    /// True when the rebuilt unit, for the current role's slots plus the other role's ids from the
    /// saved unit, is not empty.
    /// </summary>
    public bool IsDeckSet()
    {
        return !GetEditingUnitOnDeck().IsEmpty();
    }

	/// <summary>
	/// A null role is passed straight to Unit.IsEmpty.
	/// </summary>
	public bool IsEditableEmptyUnit(CardCharacter.Role? role)
    {
        Unit unit = GetEditingUnitOnDeck();
        return unit.CanEdit() && unit.IsEmpty(role);
    }

    void OnSelectVillageButton(ref POINTER_INFO ptr)
    {
        // Acts on taps only. The village list opens only through the callback handed to
        // OnValidateAndSaveUnit.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            var openSelectVillagePanel = new Action(() =>
            {
                controller.HideTutorial();
                var panel = unitSelectPanel.GetComponent<DeckVillageListView>();
                // The list receives SetEditingVillage to apply the chosen village.
                panel.Initialize(controller, SetEditingVillage);
                panel.InitializeTutorial(controller.ShowTutorial, controller.HideTutorial);
                panelManager.BringIn(unitSelectPanel);
            });

            deckViewEventInterface.OnValidateAndSaveUnit(GetEditingUnitOnDeck(), openSelectVillagePanel);
        }
    }

    void OnToggleUnitButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Hands the unit switch to the event handler with the current edits and no follow-up
            // action.
            deckViewEventInterface.OnChangeDeckIndex(GetEditingUnitOnDeck(), null);
        }
    }

    void OnFormationChangeButton(ref POINTER_INFO ptr)
    {
        // The selection panel is loaded from a resource path on the first tap. Its change callback
        // routes through UpdateFormation.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // 陣変更Panel初期化
            if(formationEffectSelectView == null)
            {
                Action<FormationMaster> formationChanged = formation =>
                {
                    UpdateFormation(formation);
                };

                formationEffectSelectView = Utility.InstantiateGetComponent<FormationEffectSelectView>(
                    gameObject, "Duel/Prefabs/UnitFormationSelectPanel");
                formationEffectSelectView.Initialize(panelManager, formationChanged);
            }

            // Opens the panel with the formation currently stored in the duel model.
            formationEffectSelectView.BringIn(CurrentFormation);
        }
    }

    /// <summary>
    /// Writes the formation id into the duel model first. The belt and button updates then read it
    /// back through CurrentFormation.
    /// </summary>
    public void UpdateFormation(FormationMaster formation)
    {
        CurrentFormation = formation;
        ChangeFormationSlotBelt();
        ChangeFormationButtonText();
    }

    void ChangeFormationButtonText()
    {
        // The button caption shows the stored formation's name inside the term's format.
        formationChangeButton.Text =
            string.Format(TermDefinition.Instance.FormationOnEffectText, CurrentFormation.FormationName);
    }

    /// <summary>
    /// Formation position i sets the belt at index i, so formationGuardBelts needs at least as many
    /// entries as there are positions. PositionId is cast directly to the position type.
    /// </summary>
    void ChangeFormationSlotBelt()
    {
        CurrentFormation
            .FormationPositions
            .ForEach((formationPosition, i) =>
        {
            var type = (DuelModel.FormationPositionType)formationPosition.PositionId;
            formationGuardBelts[i].Type = type;
        });
        // Activates the common parent of the belts, found through the first belt.
        Utility.SetActiveRecursively(formationGuardBelts[0].transform.parent.gameObject, true);
    }

    /// <summary>
    /// 陣の効果詳細をオープンする
    /// </summary>
    /// <param name="ptr">Ptr.</param>
    void OnFormationEffectDetailButton(ref POINTER_INFO ptr)
    {
        // Created from the prefab on the first tap and reused. It always opens on the stored
        // formation.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // 陣の効果詳細Panel初期化
            if(formationEffectDetailView == null)
            {
                formationEffectDetailView = Utility.InstantiateGetComponent<FormationEffectDetailView>(
                                                this.gameObject, formationEffectDetailViewPrefab);
                formationEffectDetailView.Initialize();
            }

            formationEffectDetailView.Open(CurrentFormation);
        }
    }

    void OnChangeCardRoleButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // ATTACK becomes SUPPORT and any other role becomes ATTACK. The handler receives the
            // current edits and the next role.
            var nextCardRole = currentCardRole == CardCharacter.Role.ATTACK ?
                CardCharacter.Role.SUPPORT :
                CardCharacter.Role.ATTACK;

            deckViewEventInterface.OnChangeCardRole(GetEditingUnitOnDeck(), nextCardRole);
        }
    }

    public void EnableDeckSwitchButton(bool enable)
    {
        // Does nothing if the button is missing or hidden.
        if (toggleUnitButton != null &&
            !toggleUnitButton.IsHidden())
        {
            toggleUnitButton.controlIsEnabled = enable;
        }
    }

    public Vector3 GetDeckPos(int pos)
    {
        // Valid positions are 0, 1 and 2. Any other value throws.
        return deckPosTable[pos];
    }

    /// <summary>
    /// 決定ボタンのためのコールバック
    /// </summary>
    /// <param name="onSuccess">On success.</param>
    public bool CheckAndSave(Action onSuccess)
    {
        // Defaults to reloading the slots with the entry animation after a successful save.
        return CheckAndSave(onSuccess, true);
    }

    /// <summary>
    /// 決定ボタンのためのコールバック
    /// </summary>
    /// <param name="onSuccess">On success.</param>
    public bool CheckAndSave(Action onSuccess, bool setWithAnimation)
    {
        // Saves the unit rebuilt from the slots through the event handler. Only on success are the
        // slots reloaded from that same unit, animated when setWithAnimation is true.
        Unit unit = GetEditingUnitOnDeck();
        bool result = deckViewEventInterface.OnValidateAndSaveUnit(unit, onSuccess);

        if (result)
        {
            RefreshDeck(unit, currentCardRole, !setWithAnimation);
        }
        return result;
    }
}
