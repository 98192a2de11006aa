/*
 * Shows a short status label on a card: where its unit is moving, or, for village cards, whether
 * the card is cooling down or cannot be set. SetData resolves the card, follows an assisting card
 * to the card it assists, reads that unit's move type and hands it to SetMoveTypeLabel. The first
 * SetData also subscribes to unit updates, so a Replace update runs SetData again with the stored
 * arguments. GetMoveType exposes the move type currently stored, or null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EZGUI;
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class MoveTypeLabel : GameEventDrivenBehavior
{
    private SpriteText text;
    private SimpleSprite sprite;
    private CardModelBase cardModel;
    private int CardId;

    private int? moveType;
    public int? GetMoveType
    {
        get { return this.moveType; }
    }

    private bool checkMoveStatus = true;
    private DeckView.DeckType deckType;

    /// <summary>
    /// Finds the child SpriteText and this object's SimpleSprite, and points the sprite at a fixed
    /// atlas region. If no SpriteText is found, SetData does nothing.
    /// </summary>
    private void Awake()
    {
        this.text = this.gameObject.GetComponentInChildren<SpriteText>();
        this.sprite = this.gameObject.GetComponent<SimpleSprite>();

        this.sprite.SetUVs(new Rect(2f/512f, 448f/512f, 124f/512f, 36f/512f));
    }

    /// <summary>
    /// Empty overrides: this label listens only to the card model's unit updates, which SetData
    /// subscribes to.
    /// </summary>
    protected override void SubscribeModel(GameModel.ChildModels model)
    {
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
    }

    public void SetData(CardModelBase cardModel, int cardId, bool checkMoveStatus, DeckView.DeckType deckType)
    {
        if (this.text == null)
        {
            return;
        }

        // Only the first call stores the model, subscribes, and registers the unsubscribe through
        // AddDisposable. Later calls do not subscribe again, and refreshes from UpdateByUnits
        // always use the model stored here.
        var isFirst = (this.cardModel == null);
        if (isFirst)
        {
            this.cardModel = cardModel;
            cardModel.Units.Updated += UpdateByUnits;
            AddDisposable(cardModel, x => x.Units.Updated -= UpdateByUnits);
        }
        CardId = cardId;
        this.checkMoveStatus = checkMoveStatus;

        int? moveType = null;
        this.deckType = deckType;
        var cardWithMaster = cardModel.Cards.GetCardAndMaster(this.CardId);
        var card = cardWithMaster.Card;
        // An assisting card takes its unit from the card it assists, so it shows that card's
        // movement.
        var assistCard = card.IsAssistCard ? cardModel.Cards.GetById(card.AssistTargetCardId.Value) : null;
        if (cardWithMaster.Master.IsVillageCard)
        {
            SetVillageDeckLabel(card, deckType);
            return;
        }

        var unit = (assistCard == null) ? cardModel.Units.GetByCardId(this.CardId) : cardModel.Units.GetByCardId(assistCard.CardId);
        if (unit != null)
        {
            // With no unit, moveType stays null, which hides the label unless the provisional
            // exploring rule below applies.
            moveType = unit.MoveType;
        }

        // 合戦中かつ移動状態が未確定の時に移動状態底に暫定表示状態を作る
        if (GameModel.Current.IsCurrentSceneUnion()
            && (moveType == null || moveType == (int)UnitSet.MoveType.Stay)
            && ((assistCard != null && assistCard.ExploringDungeon.HasValue && assistCard.ExploringDungeon.Value)
            || (assistCard == null && card.ExploringDungeon.HasValue && card.ExploringDungeon.Value)))
        {
            moveType = (int)UnitSet.MoveType.Exploring;
        }

        SetMoveTypeLabel(moveType);
    }

    /// <summary>
    /// Outside the village deck the label stays hidden and empty. Inside it, a pending cooldown
    /// wins over the cannot-set check. moveType is cleared, so GetMoveType returns null for village
    /// cards.
    /// </summary>
    private void SetVillageDeckLabel(CardCharacter card, DeckView.DeckType deckType)
    {
        var isActive = false;
        this.moveType = null;
        this.text.Text = string.Empty;
        if (deckType == DeckView.DeckType.VILLAGE_DECK)
        {
            if (card.VillageSkillCooldownDate != null)
            {
                isActive = true;
                this.text.Text = TermDefinition.Instance.UnitIsCoolingtime;
            }
            else if (!GameModel.Current.VillageCard.CanSetToCurrentVillage(card))
            {
                isActive = true;
                this.text.Text = TermDefinition.Instance.UnitCannotSet;
            }
        }

        this.sprite.Hide(!isActive);
    }

    /// <summary>
    /// Only Replace updates trigger a refresh.
    /// </summary>
    private void UpdateByUnits(EntitySet<Unit>.EntitySetUpdateType type, IEnumerable<Unit> updatedUnits)
    {
        if (type == EntitySet<Unit>.EntitySetUpdateType.Replace)
        {
            this.SetData(this.cardModel, this.CardId, this.checkMoveStatus, this.deckType);
        }
    }

    /// <summary>
    /// The text and stored move type need checkMoveStatus and a known move type. The sprite also
    /// stays hidden for Stay and Exploring, yet these keep their stored value, so GetMoveType can
    /// report Exploring while nothing is shown.
    /// </summary>
    private void SetMoveTypeLabel(int? moveType)
    {
        this.moveType = null;
        this.text.Text = string.Empty;
        if (this.checkMoveStatus && moveType != null)
        {
            this.text.Text = GetMoveTypeString((UnitSet.MoveType)moveType.Value);
            this.moveType = moveType.Value;
        }

        var isActive = (this.checkMoveStatus
            && moveType != null
            && (moveType.Value != (int) UnitSet.MoveType.Stay
                && moveType.Value != (int)UnitSet.MoveType.Exploring));
        this.sprite.Hide(!isActive);
    }

    /// <summary>
    /// War variants share text with their ordinary counterparts. Dungeon, Stay and any type without
    /// a case, Exploring included, return an empty string.
    /// </summary>
    public static string GetMoveTypeString(UnitSet.MoveType moveType)
    {
        var moveTypeString = string.Empty;
        switch (moveType)
        {
            case UnitSet.MoveType.Dungeon:
                break;
            case UnitSet.MoveType.ReInforcement:
                moveTypeString = TermDefinition.Instance.ReinforceTroopsIsDispatching;
                break;
            case UnitSet.MoveType.Attack:
                moveTypeString = TermDefinition.Instance.UnitIsDispatching;
                break;
            case UnitSet.MoveType.UnitReturn:
                moveTypeString = TermDefinition.Instance.UnitIsReturning;
                break;
            case UnitSet.MoveType.StayOther:
                moveTypeString = TermDefinition.Instance.ReinforceTroopsWaiting;
                break;
            case UnitSet.MoveType.WarAttack:
                moveTypeString = TermDefinition.Instance.UnitIsDispatching;
                break;
            case UnitSet.MoveType.WarUnitReturn:
                moveTypeString = TermDefinition.Instance.UnitIsReturning;
                break;
            case UnitSet.MoveType.WarReInforcement:
                moveTypeString = TermDefinition.Instance.ReinforceTroopsIsDispatching;
                break;
            case UnitSet.MoveType.WarStayOther:
                moveTypeString = TermDefinition.Instance.ReinforceTroopsWaiting;
                break;
            case UnitSet.MoveType.Stay:
                break;
        }
        return moveTypeString;
    }
}
