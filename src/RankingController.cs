/*
 * Opens the web page for a ranking chosen by the shared page state, then clears that state and
 * signals that the scene change may finish. While the subscription lasts, each error event from
 * the current game model spawns a reload panel.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;

public class RankingController : EventDrivenBehavior {
	
	/// <summary>
	/// エラー時に起動リロードパネルです。
	/// </summary>
	[SerializeField]
	private GameObject reloadPrefab = null;

	// Use this for initialization
	void Start () {
		GameModel.Current.Errored += this.ErrorResponsed;
		this.AddDisposable<GameModel>(GameModel.Current, (x) =>{
			x.Errored -= this.ErrorResponsed;
		});
		
		// Any state not matched below, None included, keeps this default path.
		var url = "/ranking/index";
		switch(GameModel.Current.HtmlData.OpenPageState)
		{
		case HtmlUseData.PageState.DuelRanking:// 決闘ランキング
			url = "/ranking/pvp";
			break;
		case HtmlUseData.PageState.LeagueDuelRanking:// リーグ戦ランキング
			url = "/pvp_league/ranking";
			break;
		case HtmlUseData.PageState.WarAllianceRanking:  // 大討伐グループランキング
			url = "/ranking/alliance_war";
			break;
		}
		
		GameModel.Current.OpenPage( url );
		
		// 画面遷移を呼び出し元に通知
		GameModel.Current.HtmlData.OpenPageState = HtmlUseData.PageState.None;
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
	}

	private void ErrorResponsed()
	{
		Instantiate(reloadPrefab);
	}
}
