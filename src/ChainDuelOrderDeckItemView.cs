/*
 * One draggable row in the order change screen, showing a deck number, up to three card portraits
 * and a combat power value. One SetParams overload serves the player's own deck: it turns dragging
 * on, resolves cards through the card model and asks the chain duel model for combat power. The
 * other serves an opponent deck: it turns dragging off, looks cards up by master card number and
 * uses the deck's own stored combat power. A null deck leaves the row unchanged.
 */
using System;
using UnityEngine;
using EZGUI;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class ChainDuelOrderDeckItemView : OrderChangeItemView
{
    [SerializeField]
    private SpriteText combatPowerLabel;

    [SerializeField]
    private SpriteText deckName;

    [SerializeField]
    private SpriteText combatPowerValue;

    [SerializeField]
    private CardImageIconView card1;
    [SerializeField]
    private CardImageIconView card2;
    [SerializeField]
    private CardImageIconView card3;

    DuelModel duelModel;
    CardModelBase cardModel;

    /// <summary>
    /// Must run before the own-deck SetParams, which reads both models.
    /// </summary>
    public void Initialize(DuelModel duelModel, CardModelBase cardModel)
    {
        this.duelModel = duelModel;
        this.cardModel = cardModel;

        combatPowerLabel.Text = TermDefinition.Instance.ChainDuelUnitCombatPowerLabel;
    }

    /// <summary>
    /// The three callbacks let all rows share one drag state held by the owner, and report which
    /// two indices a drop swaps.
    /// </summary>
    public void SetParams(int index, DuelDeck deck, Func<bool> getDragState = null, Action onDragStart = null, Action<int?, int?> onDragFinish = null)
    {
        if (deck == null) return;

        SetOrderChangeParams(index, getDragState, onDragStart, onDragFinish);
        EnabledDrag = true;

        // Only three portrait slots exist, so the deck may hold at most three card entries. Empty
        // entries clear their slot.
        var cards = new [] {card1, card2, card3};
        for (int i = 0; i < deck.CardId.Count; ++i)
        {
            if (deck.CardId[i].HasValue)
            {
                CardMasterPair pair = cardModel.Cards.GetCardAndMaster(deck.CardId[i].Value);
                cards[i].SetImage(pair.Master.CharacterId);
            }
            else
            {
                cards[i].SetImage(null);
            }
        }

        int combatPower = duelModel.ChainDuel.GetUnitTotalCombatPower(deck);
        combatPowerValue.Text = combatPower.ToString();
        deckName.Text = string.Format(TermDefinition.Instance.ChainDuelDeckLabel, (index+1));
    }

    /// <summary>
    /// Opponent rows get no drag callbacks and are locked against dragging.
    /// </summary>
    public void SetParams(int index, OpponentDuelDeck deck)
    {
        if (deck == null) return;

        SetOrderChangeParams(index, null, null, null);
        EnabledDrag = false;

        var cards = new [] {card1, card2, card3};
        for (int i = 0; i < deck.CardNumber.Count; ++i)
        {
            if (deck.CardNumber[i].HasValue)
            {
                CardCharacterMaster master = GameModel.Current.Master.GetCardMaster(deck.CardNumber[i].Value);
                cards[i].SetImage(master.CharacterId);
            }
            else
            {
                cards[i].SetImage(null);
            }
        }

        int combatPower = deck.CombatPower;
        combatPowerValue.Text = combatPower.ToString();
        deckName.Text = string.Format(TermDefinition.Instance.ChainDuelDeckLabel, (index+1));
    }
}
