/*
 * Builds the order change screen: the player's deck rows, which can be reordered by drag, and the
 * next opponent's rows, shown only when an opponent is known (otherwise a next-matching notice is
 * shown instead). Initialize must be called before SetParams. SetParams takes a fresh copy of the
 * editing decks and of the row list. Each completed drag swaps the same two positions in both
 * copies and swaps the rows' Index values, then calls the onChangeOrder callback. GetEditingDeck
 * returns the reordered deck list.
 */
using System.Collections.Generic;
using UnityEngine;
using EZGUI;
using Solleren.TSS.RPC;
using System;
using System.Linq;
using Solleren.TSS.Models;

public class ChainDuelOrderView : MonoBehaviour
{
    [SerializeField]
    private GameObject ownOrderRoot;

    [SerializeField]
    private GameObject opponentOrderRoot;

    [SerializeField]
    private GameObject ownOrderListItemPrefab;

    [SerializeField]
    private GameObject opponentOrderListItemPrefab;

    [SerializeField]
    List<UISlicedSprite> orderLabelList = new List<UISlicedSprite>();

    [SerializeField]
    List<Vector2> ownOrderItemPosList = new List<Vector2>();

    [SerializeField]
    List<Vector2> opponentOrderItemPosList = new List<Vector2>();

    [SerializeField]
    ChainDuelNextMatchingView chainDuelNextMatchingView;

    DuelModel duelModel;
    CardModelBase cardModel;

    /// <summary>
    /// A separate list from the model's, built in SetParams, holding the deck order as the user
    /// edits it. editingOrder keeps the matching rows at the same positions.
    /// </summary>
    List<DuelDeck> editingDeck;
    List<ChainDuelOrderDeckItemView> editingOrder;
    List<ChainDuelOrderDeckItemView> ownOrderList = new List<ChainDuelOrderDeckItemView>();
    List<ChainDuelOrderDeckItemView> opponentOrderList = new List<ChainDuelOrderDeckItemView>();
    /// <summary>
    /// A drag flag shared by all own rows through GetDragState, OnDragStart and OnDragFinish.
    /// </summary>
    bool isDraging = false;
    Action onChangeOrder;

    public void Initialize(DuelModel duelModel, CardModelBase cardModel)
    {
        this.duelModel = duelModel;
        this.cardModel = cardModel;

        chainDuelNextMatchingView.Initialize(duelModel);
    }

    public void SetParams(Action onChangeOrder)
    {
        this.onChangeOrder = onChangeOrder;

        var hasNextMatching = duelModel.ChainDuel.NextOpponent != null;

        Utility.SetActiveRecursively(chainDuelNextMatchingView.gameObject, !hasNextMatching);

        CreateOwnOrderListItem(duelModel, cardModel);

        if (hasNextMatching)
        {
            CreateOpponentOrderListItem(duelModel, cardModel);
        }
        else
        {
            chainDuelNextMatchingView.SetParams();
        }

        // Copied lists are rebuilt on every SetParams call, so any edits not yet read through
        // GetEditingDeck are dropped.
        this.editingDeck = new List<DuelDeck>(duelModel.ChainDuel.GetEditingDecks());
        this.editingOrder = new List<ChainDuelOrderDeckItemView>(ownOrderList);
        SetOrderLabel(duelModel);

        Utility.SetActive(opponentOrderRoot, hasNextMatching);
    }

    void SetOrderLabel(DuelModel duelModel)
    {
        for (int i = 0; i < orderLabelList.Count; ++i)
        {
            if (i < duelModel.ChainDuel.OrderNames.Count)
            {
                orderLabelList[i].Text = duelModel.ChainDuel.OrderNames[i];
            }
            else
            {
                orderLabelList[i].Text = string.Empty;
            }
            // A label is hidden when no order name exists for its slot, and also when the order
            // name itself is an empty string.
            Utility.SetActive(orderLabelList[i].gameObject, orderLabelList[i].Text != string.Empty);
        }
    }

    /// <summary>
    /// Rows are created only when the list is shorter than the deck count, so repeat calls reuse
    /// the existing rows. ownOrderItemPosList needs a position for every deck index.
    /// </summary>
    void CreateOwnOrderListItem(DuelModel duelModel, CardModelBase cardModel)
    {
        var decks = duelModel.ChainDuel.GetEditingDecks();

        if (decks == null) return;

        for (int deckIndex = 0; deckIndex < decks.Count; ++deckIndex)
        {
            // Decks with no cards keep a hidden row, so the row list stays indexed by deck index.
            var hasCards = decks[deckIndex].CardId.Any(x => x.HasValue);

            ChainDuelOrderDeckItemView item = null;

            if (ownOrderList.Count <= deckIndex)
            {
                item = Utility.InstantiateGetComponent<ChainDuelOrderDeckItemView>(ownOrderRoot, ownOrderListItemPrefab);
                item.Initialize(duelModel, cardModel);
                ownOrderList.Add(item);
            }
            else
            {
                item = ownOrderList[deckIndex];
            }

            var pos = ownOrderItemPosList[deckIndex];
            item.transform.localPosition = new Vector3(pos.x, pos.y, -0.3f);

            // A deck with no cards still keeps its row, hidden and not refreshed with the new deck
            // data.
            Utility.SetActive(item.gameObject, hasCards);
            if (!hasCards) continue;

            item.SetParams(deckIndex, decks[deckIndex], GetDragState, OnDragStart, OnDragFinish);
        }
    }

    void CreateOpponentOrderListItem(DuelModel duelModel, CardModelBase cardModel)
    {
        // Opponent rows are built only once. Later calls keep the rows from the first opponent
        // shown, so a different NextOpponent would not be redrawn here.
        if (opponentOrderList.Count != 0) return;
        var opponent = duelModel.ChainDuel.NextOpponent;

        if (opponent == null) return;

        var decks = opponent.Decks;
        for (int deckIndex = 0; deckIndex < decks.Count; ++deckIndex)
        {
            var item = Utility.InstantiateGetComponent<ChainDuelOrderDeckItemView>(opponentOrderRoot, opponentOrderListItemPrefab);

            var pos = opponentOrderItemPosList[deckIndex];
            item.transform.localPosition = new Vector3(pos.x, pos.y, -0.2f);

            item.Initialize(duelModel, cardModel);
            item.SetParams(deckIndex, decks[deckIndex]);
            opponentOrderList.Add(item);
        }
    }

    public List<DuelDeck> GetEditingDeck()
    {
        return editingDeck;
    }

    /// <summary>
    /// Example: dropping row 0 onto row 2 swaps editingDeck[0] with editingDeck[2] and
    /// editingOrder[0] with editingOrder[2]. It also swaps the two rows' Index values, so each row
    /// reports its new slot on the next drag.
    /// </summary>
    void OnSwitchOrder(int deckIndex1, int deckIndex2)
    {
        var deck1 = editingDeck[deckIndex1];
        var deck2 = editingDeck[deckIndex2];
        editingDeck[deckIndex1] = deck2;
        editingDeck[deckIndex2] = deck1;

        var order1 = editingOrder[deckIndex1];
        var order2 = editingOrder[deckIndex2];
        editingOrder[deckIndex1] = order2;
        editingOrder[deckIndex2] = order1;
        var tmpIndex = order1.Index;
        order1.Index = order2.Index;
        order2.Index = tmpIndex;

        if (onChangeOrder != null) onChangeOrder();
    }

    bool GetDragState()
    {
        return isDraging;
    }

    void OnDragStart()
    {
        isDraging = true;
    }

    void OnDragFinish(int? index1, int? index2)
    {
        isDraging = false;
        // A swap happens only when both indices are set. A drop with either index null just ends
        // the drag.
        if (index1 != null && index2 != null)
        {
            OnSwitchOrder(index1.Value, index2.Value);
        }
    }
}
