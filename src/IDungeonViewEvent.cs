/*
 * Dungeon view callbacks for panels, reward lists, alliance info, hunt cancelling and reports;
 * most take IDungeonData, the troop panel a Dungeon and HuntDetail.
 */
using Solleren.TSS.RPC;

public interface IDungeonViewEvent
{
    void OnShowHuntPanel(IDungeonData data);
    void OnShowRewardList(IDungeonData data);
    void OnShowDungeonAllianceInfo();
    void OnShowReduceTimePanel(IDungeonData data);
    void OnShowTroopPanel(Dungeon dungeon, HuntDetail hunt);
    void OnCancelHunt(IDungeonData data);
    void OnShowReport(DungeonReport report);
}
