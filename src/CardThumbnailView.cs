/*
 * Renders one card thumbnail from a CardViewModel: frame, element, illustration, cost, combat
 * power and rank, HP and morale bars, troop count, assist icon, and sprites for dungeon search and
 * protection. It also sets an overlay colour and the isLocked flag. SetData is the entry point. On
 * its first call it subscribes to the card model's status, troop queue and card set events, and
 * registers the matching unsubscriptions with AddDisposable. Those events call UpdateParam or
 * Reload, and Reload replays SetData with the stored flags. Most members read _vm and
 * CardId.Value, so SetData must run before them.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

using EZGUI;

using System;
using System.Collections.Generic;

using UnityEngine;

public class CardThumbnailView : CardThumbnailViewBase
{
    /// <summary>
    /// Local positions for the status sprites; the search sprite uses SearchStatusPos instead of
    /// SetStatusPos when the card is deck-set or in use elsewhere.
    /// </summary>
    readonly Vector3 SetStatusPos = new Vector3(-16.5f, 28.5f, -0.2f);
    readonly Vector3 SearchStatusPos = new Vector3(6.0f, 28.5f, -0.2f);
    readonly Vector3 ProtectStatusPos = new Vector3(-22.5f, -14.5f, -0.2f);

    /// <summary>移動後残留中の移動タイプ</summary>
    const int RemainMoveType = 307;
    
    /// <summary>ViewModel</summary>
    CardViewModel _vm;

    /// <summary>
    /// Besides holding the model, a null value here tells SetData that the events are not yet
    /// subscribed.
    /// </summary>
    CardModelBase cardModel;
    bool _isCheckCurrentUnit;
    /// <summary>
    /// _isOverlay and _isLock choose the branches of UpdateOverlay and the search sprite position.
    /// </summary>
    bool _isOverlay;
    bool _isLock;

    /// <summary>操作不能判定の有無</summary>
    bool _isCheckMoveStatus;

    public CardViewModel ViewModel
    {
        get { return _vm; }
    }

    /// <summary>
    /// カードが操作不能かどうか
    /// </summary>
    /// <remarks>外部からは読み込み専用で</remarks>
    public bool isLocked
    {
        // Only UpdateOverlay assigns this, and some of its branches leave the earlier value
        // unchanged.
        get;
        private set;
    }

    public int? CardId
    {
        // Null until SetData assigns a view model.
        get { return _vm == null ? null : (int?)_vm.Card.CardId; }
    }

    public bool isDeckSet
    {
        private get
        {
            return _vm.IsDeckSet;
        }

        set
        {
            // The overlay and the search sprite position both branch on isDeckSet, so both are
            // refreshed after the value changes.
            _vm.IsDeckSet = value;

            this.UpdateOverlay();

            if (CardId != null)
            {
                this.SetSearchStatusData((int)CardId);
            }
        }
    }

    // ユニット編成中かどうかを判定
    private bool IsUsed
    {
        get
        {
            // Village cards count as used when any village holds them. Other cards count as used
            // when a unit contains them, or, for assist cards, when a unit contains the card they
            // assist.
            var cardMasterPair = _vm.CardModel.Cards.GetCardAndMaster(CardId.Value);
            CardCharacter card = cardMasterPair == null ? null : cardMasterPair.Card;
            if (cardMasterPair == null) return false;

            if (cardMasterPair.Master.CardType == (int)CardCharacterMaster.CardTypeEnum.Village)
            {
                foreach (Village village in GameModel.Current.WorldMap.Village.Villages)
                {
                    if(village.VillageCardId != null && village.VillageCardId == card.CardId) {
                        return true;
                    }
                }

                return false;
            }
            else
            {
                Unit unit = null;
                if (card != null && card.IsAssistCard)
                {
                    var AssistTargetId = (int)card.AssistTargetCardId;
                    unit = _vm.CardModel.Units.GetByCardId(AssistTargetId);
                }
                else
                {
                    unit = _vm.CardModel.Units.GetByCardId((int)CardId);
                }

                return (unit != null);
            }
        }
    }

    // カードが移動中か移動後残留中（＜操作不能判定＞）
    private bool IsMoveBusy {
        get {
            // Move state counts only when move checking is on. Type 0 and RemainMoveType (307) are
            // not busy, and any other non-null type is busy.
            if (!_isCheckMoveStatus) return false;
            var moveType = this.MoveTypeLabel.GetMoveType;
            if (!moveType.HasValue) return false;
            return moveType.Value != 0 && moveType.Value != RemainMoveType;
        }
    }

    // カードが出撃編成中のカードかを判定
    private bool IsCurrentRoleAndUnit
    {
        get
        {
            // Checks the model's current unit for this card in the model's current role; no
            // current unit means false.
            Unit unit = _vm.CardModel.Units.GetById(cardModel.CurrentUnitId);
            if (unit == null) return false;
            return unit.Has(cardModel.CurrentRole, (int)CardId);
        }
    }

    protected override void Awake()
    {
        base.Awake();
        _isCheckCurrentUnit = false;
    }

    public void SetData(CardViewModel vm)
    {
        // The short form turns off overlay and lock handling and keeps move status checking on.
        SetData(vm, false, false, false, true);
    }

    public void SetMoveTypeLabelData(CardModelBase cardModelBase, int cardId, bool checkMoveStatus)
    {
        // Reads DeckType from ViewModel, so _vm must already be set.
        this.MoveTypeLabel.SetData(cardModelBase, cardId, checkMoveStatus, this.ViewModel.DeckType);
    }

    /// <summary>
    /// 検挙停止のデータ
    /// </summary>
    /// <param name="cardId">カードID</param>
    public void SetSearchStatusData(int cardId)
    {
        if (_vm == null) return;

        /// 合成・デッキ画面でのみ表示する
        bool searchLimit = false;
        // The search sprite appears only in the union and deck scenes.
        if (GameModel.Current.IsCurrentSceneUnion() || GameModel.Current.IsCurrentSceneDeck())
        {
            searchLimit = true;
        }

        var card = _vm.CardModel.Cards.GetById(cardId);
        if (searchLimit &&
            card != null &&
            card.ExploringDungeon == true
        ) {
            Utility.SetActiveSelf(searchStatusSprite.gameObject, true);

            Vector3 pos = SetStatusPos;
            // SearchStatusPos is used when the card is deck-set, or when locking is on, the card
            // is in use and it is not the current unit's card while current-unit checking is off;
            // otherwise SetStatusPos is used.
            if (isDeckSet)
            {
                pos = SearchStatusPos;
            }
            else
            {
                //出撃・補助出撃に編成されている、かつ、出撃編成中のカード以外の場合に表示
                if (_isLock && IsUsed)
                {
                    bool flag = !_isCheckCurrentUnit && IsCurrentRoleAndUnit;
                    if (!flag)
                    {
                        pos = SearchStatusPos;
                    }
                }
            }

            searchStatusSprite.transform.localPosition = pos;
        }
        else
        {
            Utility.SetActiveSelf(searchStatusSprite.gameObject, false);
        }
    }

    /// <summary>
    /// 見張り中のデータ
    /// </summary>
    public void SetProtectStatusData()
    {
        if (_vm == null) return;

        if (CardId == null) return;

        /// 合成・デッキ画面でのみ表示する
        var searchLimit = false;
        if (GameModel.Current.IsCurrentSceneUnion() || GameModel.Current.IsCurrentSceneDeck())
        {
            searchLimit = true;
        }

        var cardId = this.CardId.Value;
        var card = _vm.CardModel.Cards.GetById(cardId);
        // As with the search sprite, protection shows only in the union and deck scenes and for a
        // card with ProtectFlg set.
        if (searchLimit && card != null && card.ProtectFlg)
        {
            Utility.SetActiveSelf(this.protectStatusSprite.gameObject, true);
            protectStatusSprite.transform.localPosition = this.ProtectStatusPos;
            
            // The UV rectangle covers the left half of the texture width at full height.
            protectStatusSprite.SetUVs(new Rect(0, 0, 0.5f, 1));
        }
        else
        {
            Utility.SetActiveSelf(this.protectStatusSprite.gameObject, false);
        }
    }

    public void SetData(CardViewModel vm, bool isCheckCurrentUnit, bool isOverlay, bool isLock, bool isCheckMoveStatus)
    {
        _vm = vm;
        _isCheckCurrentUnit = isCheckCurrentUnit;
        _isOverlay = isOverlay;
        _isLock = isLock;
        _isCheckMoveStatus = isCheckMoveStatus;

        // Subscriptions are made only for the first model seen; Reload and later calls skip this
        // block.
        var isUninitialized = (this.cardModel == null);

        this.cardModel = _vm.CardModel;
        if (isUninitialized)
        {
            this.cardModel.CardStatusUpdated += UpdateParam;
            // Each subscription is paired with a registered unsubscription on the same model.
            this.AddDisposable<CardModelBase>(this.cardModel, x => { x.CardStatusUpdated -= UpdateParam; });

            this.cardModel.TroopQueue.Updated += OnTroopQueueUpdated;
            this.AddDisposable<CardModelBase>(this.cardModel, x => { x.TroopQueue.Updated -= OnTroopQueueUpdated; });

            this.cardModel.Cards.Updated += OnCardsUpdated;
            this.AddDisposable<CardModelBase>(this.cardModel, x => { x.Cards.Updated -= OnCardsUpdated; });
        }

        // The card must exist in the model's card set here; there is no null check.
        var cardMasterPair = vm.CardModel.Cards.GetCardAndMaster(vm.Card.CardId);
        SetFrame(cardMasterPair.Master.Rarity);
        SetElement(cardMasterPair.Master.Element);
        LoadThumbnailIllust(cardMasterPair.Master.CharacterId);
        SetCost((int)cardMasterPair.Master.Cost);
        SetMoveTypeLabelData(_vm.CardModel, this.CardId.Value, isCheckMoveStatus);

        this.UpdateParam();
        this.UpdateOverlay();
        this.SetSearchStatusData(this.CardId.Value);
        this.SetProtectStatusData();

        // アシストカードのときは専用アイコンを設定
        var isAssist = _vm.CardModel.Cards.GetById(cardMasterPair.Card.CardId).IsAssistCard;
        if (isAssist)
        {
            this.SetAssistStatusIcon(CardCharacter.AssistStatus.ASSIST);
        }
        else
        {
            // アシストカードを持っているなら専用アイコンを設定
            var assistCard = _vm.CardModel.GetAssistCard(cardMasterPair.Card.CardId);
            if (assistCard != null)
            {
                this.SetAssistStatusIcon(CardCharacter.AssistStatus.MAIN);
            }
            else
            {
                this.SetAssistStatusIcon(CardCharacter.AssistStatus.NONE);
            }
        }
    }

    public void SetInputDelegate(Action<int> inputDelegate)
    {
        // Only taps call the delegate, and CardId is read at tap time, so it reflects the latest
        // SetData.
        ThumbnailButton.SetInputDelegate(delegate(ref POINTER_INFO ptr)
        {
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
            {
                inputDelegate(this.CardId.Value);
            }
        });
    }

    public void SetInputDelegate(Action<int, CardModelBase> inputDelegate)
    {
        ThumbnailButton.SetInputDelegate(delegate(ref POINTER_INFO ptr)
        {
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
            {
                inputDelegate(this.CardId.Value, this.cardModel);
            }
        });
    }

    protected override bool HasCardStill(int characterId)
    {
        // True only when a master exists and its CharacterId matches the given id.
        var cardMaster = this._vm.Card.GetCardMaster();
        return !(cardMaster == null) && characterId == cardMaster.CharacterId;
    }

    #region prepare for model event handling
    /// <summary>
    /// Empty, because this view subscribes to its card model in SetData.
    /// </summary>
    protected override void SubscribeModel(GameModel.ChildModels model)
    {
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
    }
    #endregion

    private void OnTroopQueueUpdated(QueueUpdateType type, IEnumerable<QueueTroop> items)
    {
        // Inactive thumbnails ignore queue changes.
        if(!Utility.IsActive(this.gameObject)) return;

        QueueTroop target = null;
        foreach (var item in items)
        {
            // Reloads only when at least one updated queue item belongs to this card.
            if (item.CardId == CardId)
            {
                target = item;
                break;
            }
        }

        if (target != null)
        {
            this.Reload();
        }
    }

    private void OnCardsUpdated(EntitySet<CardCharacter>.EntitySetUpdateType type, IEnumerable<CardCharacter> cards)
    {
        // Removals are skipped; any other update reloads, even when it concerns other cards.
        if(!Utility.IsActive(this.gameObject) || (type == EntitySet<CardCharacter>.EntitySetUpdateType.Remove)) return;
        this.Reload();
    }

    private void Reload()
    {
        if (!Utility.IsActive(this.gameObject)) return;

        if (this.CardId == null) return;

        // Refreshes the stored card from the set and replays SetData with the saved flags; if the
        // card is gone, nothing changes.
        var cardAndMaster = this._vm.CardModel.Cards.GetCardAndMaster(this.CardId.Value);
        if(cardAndMaster != null) {
            this._vm.Card = cardAndMaster.Card;
            this.SetData(
                this._vm,
                this._isCheckCurrentUnit,
                this._isOverlay,
                this._isLock,
                this._isCheckMoveStatus
            );
        }
    }

    private void UpdateOverlay()
    {
        var cardMasterPair = this._vm.CardModel.Cards.GetCardAndMaster(this.CardId.Value);
        if (cardMasterPair == null) return;

        var card = cardMasterPair.Card;
        var registeredAsSupport = card.registeredAsSupport(this._vm.CardModel);

        /// 各種処理を置かないため、固定で半暗表示
        if (!_isOverlay)
        {
            SetOverlayColor(OverlayStatus.ENABLE, registeredAsSupport);
            return;
        }

        /// デッキ構築／クエストパーティ中は赤で表示
        if (isDeckSet)
        {
            SetOverlayColor(OverlayStatus.DISABLE, registeredAsSupport);
            this.isLocked = true;
            return;
        }

        /// 各種処理中は赤か半暗で表示
        if (_isLock)
        {
            //土地自体に編成されてる（＝IsUsed）かつ、現在の情報でない場合――つまり、VIEW ELEMENTS/遠征編成で呼ばれてるとき
            if (this.IsUsed)
            {
                // NEUTRAL when current-unit checking is off and the card belongs to the current
                // role and unit, DISABLE otherwise.
                bool flag = !_isCheckCurrentUnit && IsCurrentRoleAndUnit;
                SetOverlayColor(flag ? OverlayStatus.NEUTRAL : OverlayStatus.DISABLE, registeredAsSupport);

                // 村エレメントなら今編成されてる方だけ触り続けられるように
                // 注視地の拡張状態により、出撃している土地のカード移動登録可能になるようボタンを有効化
                var CurrentVillage = (Village)GameModel.Current.WorldMap.Village.CurrentVillage;
                // In a village deck, a used card other than the current village's card is locked;
                // no village card gives -1 for the comparison. Move-busy cards are locked in any
                // deck.
                this.isLocked = (
                    _vm.DeckType == DeckView.DeckType.VILLAGE_DECK &&
                    (CurrentVillage.VillageCardId ?? -1) != card.CardId
                ) || IsMoveBusy;
            }
            else
            {
                // An unused village card in cooldown, or one that cannot be set to the current
                // village, is disabled, has its set sprite hidden and is locked. Otherwise it
                // locks only while move-busy.
                if (_vm.DeckType == DeckView.DeckType.VILLAGE_DECK)
                {
                    //スキルクールタイム中はロックする
                    if(card.VillageSkillCooldownDate != null) {
                        this.SetOverlayColor(OverlayStatus.DISABLE, false);
                        this.EnableSetStatusSprite(false);

                        this.isLocked = true;
                    //設定中の街以外の街カードを付けた時は設定変更ボタンが付かないように           
                    } else if (!GameModel.Current.VillageCard.CanSetToCurrentVillage(card)) {
                        this.SetOverlayColor(OverlayStatus.DISABLE, false);
                        this.EnableSetStatusSprite(false);

                        this.isLocked = true;
                    } else {
                        /// 設定中の街ならば半暗、移動ロックのときは押せないようにする
                        SetOverlayColor(OverlayStatus.ENABLE, registeredAsSupport);
                        this.isLocked = IsMoveBusy;
                    }
                }
                else
                {
                    /// 編成中以外、普通に半暗で表示
                    SetOverlayColor(OverlayStatus.ENABLE, registeredAsSupport);
                    this.isLocked = IsMoveBusy;
                }
            }
            return;
        }

        /// どちらでもなければ、半暗で表示
        SetOverlayColor(OverlayStatus.ENABLE, registeredAsSupport);
        // With overlay on but neither deck-set nor lock handling, the card is never locked.
        isLocked = false;
    }

    private void UpdateParam()
    {
        if (!Utility.IsActive(this.gameObject)) return;

        // Returns early when the card has left the set.
        var vm = this.cardModel.Cards.GetCardAndMaster(this.CardId.Value);
        if (vm == null) return;

        // 最新の部隊ボーナスを取得
        cardModel.UpdateTroopBonus(vm);

        var card = vm.Card;
        // The troop bonus is refreshed just above, so combat power and bars read current values.
        SetCombatPower(card);

        SetStatusBar(card);

        SetTroops(cardModel.GetNowTroops(card.CardId, false));
    }

    private void SetCombatPower(CardCharacter card)
    {
        // Shows the power without bonus, the power with bonus if the view model includes it, and
        // the limit. The rank comes from the base combat power.
        int combatPower = card.GetCombatPower(_vm.IsIncludeBonusStatus);
        int combatPowerWithoutBonus = card.GetCombatPower(false);
        int combatPowerMax = card.GetLimitCombatPower();
        int rank = GameModel.Current.Master.GetCombatPowerRank(card.BaseCombatPower);
        this.SetCombatPowerText(combatPowerWithoutBonus, combatPower, combatPowerMax);
        this.SetRankIcon(rank);
    }

    /// <summary>
    /// 兵数の表示. hidesBuff なら表示しない、isBusy（訓練中）なら警告色.
    /// </summary>
    private new void SetTroopText(bool hidesBuff, int troops, bool isBusy)
    {
        base.SetTroopText(hidesBuff, troops, isBusy);
    }

    private void SetTroops(int troops)
    {
        // Counts are hidden when the view model says so, and shown as busy while this card trains.
        // The max icon hides when counts are hidden or troops are below the training maximum.
        this.SetTroopText(
            hidesBuff: !(_vm.IsShowTroopCount),
            troops: troops,
            isBusy: this._vm.CardModel.TroopQueue.CheckTraining(this.CardId.Value)
        );

        /// 兵隊MAX愛称アイコンの制御
        HideMaxIcon(!_vm.IsShowTroopCount || troops < cardModel.GetTrainTroopCountMax());
    }

    private void SetStatusBar(CardCharacter card)
    {
        float rate = this.GetHPRateForDisplaying(card.CardId);
        // The deck's required HP ratio is passed to the bar together with the rate.
        double dispHpRatio = GameModel.Current.User.RequiredHpRatioForDeck;
        this.SetHpBar(rate, dispHpRatio);

        // 士気
        var morale = this.GetMoraleValueForDisplaying(card.CardId);
        this.SetMoraleBar(morale);
    }

    float GetHPRateForDisplaying(int cardID)
    {
        // When HP is not reflected, the bar shows full (1.0).
        if (_vm.ReflectsHPStatus) return this.GetHPRate(cardID);
        return 1.0f;
    }

    float GetHPRate(int cardID)
    {
        int hp = _vm.CardModel.GetNowHp(cardID);
        int maxHp = _vm.CardModel.GetMaxHp(cardID);
        // A max of zero or less gives 0 instead of dividing; for example 30 of 120 HP gives 0.25.
        return (maxHp <= 0) ? 0 : hp / (float)maxHp;
    }

    int GetMoraleValueForDisplaying(int cardID)
    {
        // When morale is not reflected, 100 is shown.
        if (_vm.ReflectsMoraleStatus) return _vm.CardModel.GetNowMorale(cardID);
        return 100;
    }
}
