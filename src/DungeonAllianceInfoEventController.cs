/*
 * Handles events from the alliance dungeon info view. The constructor instantiates the view from
 * its resource path and passes itself in as the view's event sink. Reload fetches the member
 * status list while the indicator shows. Close returns to the Dungeon scene, a profile request
 * refreshes the scroll view afterwards, and chat events toggle the view's GameObject.
 */
using System;
using Solleren.TSS.Models;

public class DungeonAllianceInfoEventController : IDungeonAllianceInfoViewEvent
{
    public DungeonAllianceInfoView View {
        get;
        private set;
    }

    public DungeonAllianceInfoEventController()
    {
        View = NGUIRoot.InstantiateGetComponent<DungeonAllianceInfoView> ("NGUI/Dungeon/DungeonAllianceInfo");
        View.Initialize (this);
    }

    public void OnClose()
    {
        GameModel.Current.SceneChanger.Change ("Dungeon");
    }

    /// <summary>
    /// The view is refreshed only on success; the callback gets null when the request failed.
    /// </summary>
    public void OnReload(Action<Solleren.TSS.RPC.GetAllianceMemberDungeonStatusListResponse> onComplete)
    {
        var currentGameModel = GameModel.Current;
        currentGameModel.IndicatorController.BeginIndicator ();
        currentGameModel.Dungeon.GetAllianceMemberDungeonStatusList().OnComplete(t=>{
            // The indicator is ended before the error check, so it also ends on failure.
            currentGameModel.IndicatorController.EndIndicator();
            if (!t.HasError) {
                View.RefreshView(t.Result);
            }
            if (onComplete != null) {
                onComplete (t.HasError ? null : t.Result);
            }
        });
    }

    public void OnShowProfile(int userId)
    {
        // Once the profile view reports back, the scroll view is refreshed to pick up any changes.
        ProfileController.OpenProfileView(userId, null, state => View.RefreshScrollView());
    }

    public void OnChatOpen ()
    {
        View.gameObject.SetActive(false);
    }

    public void OnChatClose ()
    {
        View.gameObject.SetActive(true);
    }
}
