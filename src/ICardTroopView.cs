/*
 * Card troop view that takes card details through SetDetail and raises OnTroopCountUpdated.
 */
using System;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public interface ICardTroopView
{
    event Action OnTroopCountUpdated;

    void SetDetail(CardMasterPair pair, CardModelBase cardModel, CardDetailViewStatus viewStatus, Unit editingUnit);
}
