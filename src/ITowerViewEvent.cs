/*
 * Tower view callbacks for showing tower, floor and unit lists, challenging floors, reward details
 * and reports; OnKeyButton says whether CP is used.
 */
using Solleren.TSS.RPC;

/// <summary>
/// タワーのイベントメソッドのインターフェース
/// </summary>
public interface ITowerViewEvent
{
    void OnShowTowerFloorListView(TowerMaster data);
    void OnShowTowerListView();
    void OnShowTowerUnitView(int floorId);
    void OnChallengeFloor(int floorId);
    void OnRewardDetail(TowerFloorMaster data);
    void OnShowTowerReport();
    void OnKeyButton(bool useCp);
    void OnRewardDetailClose();
    bool IsWebViewOpening();
}
