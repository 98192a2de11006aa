/*
 * Opens a login bonus panel from a list and update string; reports whether open.
 */
using Solleren.TSS.RPC;
using System.Collections.Generic;

namespace Solleren.TSS.Models
{
    public interface ILoginBonusController
    {
        void Open(List<LoginBonus> list, string updateDt);
        bool IsLoginBonusPanelOpened();
    }
}
