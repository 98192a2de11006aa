/*
 * Activates every slot, then, for the support role only, deactivates the leading slots that exceed
 * the player's support card limit out of three.
 */
using System;
using System.Collections.Generic;
using Solleren.Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System.Linq;

class UnitViewHelper
{
    public void UpdateAvailableSlot<T>(
        List<T> slots,
        Action<T> activateSlot,
        CardCharacter.Role role,
        Action<T> deactivateSlot)
    {
        slots.ForEach(activateSlot);

        if (role != CardCharacter.Role.SUPPORT)
        {
            return;
        }

        int cardMax = GameModel.Current.Card.MaxSupportCardNum;
        // For example, a limit of 1 gives 2, so the first two slots are deactivated. A limit of 3
        // or more gives zero or less, and Take then yields no slots.
        int cardRestricted = 3 - cardMax;
        slots.Take(cardRestricted).ForEach(deactivateSlot);
    }
}
