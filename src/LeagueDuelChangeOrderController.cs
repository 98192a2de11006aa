/*
 * When the scene starts, fits the screen and requests the league duel member order info; on
 * success it sets up the order view by calling Initialize, then SetParams, then the announcement,
 * in that order.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.IteratorTasks;

public class LeagueDuelChangeOrderController : MonoBehaviour
{
	[SerializeField]
	private LeagueDuelChangeOrderView changeOrderView;

	void Start ()
	{
		var sceneChanger = GameModel.Current.SceneChanger;
		sceneChanger.AdjustScreen();

		GameModel.Current.Duel.GetLeagueDuelMemberOrderInfo()
			.OnComplete( (Task<GetLeagueDuelMemberOrderInfoResponse> r) => 
		{
			if ( r.Error == null )
			{
				this.changeOrderView.Initialize();
				this.changeOrderView.SetParams( GameModel.Current.Duel );
                this.changeOrderView.ShowChangeOrderAnnouncementForNonLeader();

			}
			// Runs even when the request failed, so the scene change is never left waiting.
			sceneChanger.NotifyThatSceneChangeIsReady();
		});
	}
}
