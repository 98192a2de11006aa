/*
 * Deck view callbacks on the unit being edited; two take an onSuccess action.
 */
using Solleren.TSS.RPC;
using System;

public interface IDeckViewEvent
{
    void OnChangeDeckIndex(Unit editingUnit, Action onSuccess);
    void OnChangeCardRole(Unit editingUnit, CardCharacter.Role nextCardRole);
    bool OnValidateAndSaveUnit(Unit editingUnit, Action onSuccess);
}
