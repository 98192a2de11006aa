/*
 * Alliance info view callbacks; OnReload delivers the member dungeon status response to
 * onComplete.
 */
using System;
using Solleren.TSS.RPC;

public interface IDungeonAllianceInfoViewEvent
{
    void OnShowProfile(int userId);
    void OnClose();
    void OnReload(Action<GetAllianceMemberDungeonStatusListResponse> onComplete);
}
