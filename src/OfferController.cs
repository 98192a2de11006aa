/*
 * Drives the offer screen: Start fits the scene, signals it is ready, fills the labels and hooks
 * both buttons. Tapping the offer button opens the external offer wall for the first owner ID.
 * Tapping the reward button asks the server to transfer offer rewards and reports the CP gained.
 * Both taps first require a non-empty first owner ID; otherwise they show an error dialog and
 * stop.
 */
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;

public class OfferController : GameEventDrivenBehavior 
{
	[SerializeField]
	private EZGUI.SpriteText OfferText;
	[SerializeField]
	private EZGUI.UIButton OpenOfferBtn;
	[SerializeField]
	private EZGUI.UIButton RewardBtn;

	/// <summary>
	/// Both overrides are empty, so this screen follows no model changes.
	/// </summary>
	protected override void SubscribeModel(GameModel.ChildModels model){}
	protected override void UnsubscribeModel(GameModel.ChildModels model){}

	void Start () 
	{
		GameModel.Current.SceneChanger.AdjustScreen ();
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady ();
		this.SetGame (GameModel.Current);

		// 各文言をアサインする
		OpenOfferBtn.Text = TermDefinition.Instance.OpenOfferButtonText;
		RewardBtn.Text = TermDefinition.Instance.RewardText;
		OfferText.Text = "[#24162A]" + TermDefinition.Instance.OfferExplainText;

		OpenOfferBtn.SetInputDelegate(OnOpenOfferBtn);
		RewardBtn.SetInputDelegate(OnRewardBtn);
	}

	public void OnOpenOfferBtn(ref EZGUI.POINTER_INFO ptr)
	{
		// Only taps act; other pointer events reaching the delegate are ignored.
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP) {
			var firstOwnerID = GameModel.Current.LoginInfo.FirstOwnerID;

			if ( string.IsNullOrEmpty( firstOwnerID ) )
			{
				CustomDebug.Log("Can't open OfferWall because of null guid(FirstOwnerID). Note: Force login can cause this");
				GameModel.Current.ShowOkDialog (TermDefinition.Instance.RackOfInformationAndGoToTitle);
				return;
			}

			MetapsSDK.Metaps.LaunchOfferWall(firstOwnerID,"scenario");
		}
	}

	public void OnRewardBtn(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP) {
			var firstOwnerID = GameModel.Current.LoginInfo.FirstOwnerID;
			if ( string.IsNullOrEmpty( firstOwnerID ) )
			{
				CustomDebug.Log("Can't open OfferWall because of null guid(FirstOwnerID). Note: Force login can cause this");
				GameModel.Current.ShowOkDialog (TermDefinition.Instance.RackOfInformationAndGoToTitle);
				return;
			}

			// ProfilePanelチェック時に、CPが足りない場合にパラメータを消すが、offerWallに行っている間はプロフィールの画面を表示しないため、この後ろに記述する
			var beforeCP = GameModel.Current.User.UserPoint.Cp;
			// The CP read above is the baseline; the indicator stays up until the request
			// completes, whether or not it failed.
			GameModel.Current.IndicatorController.BeginIndicator();

			// 「オファー後の獲得CPをプロフィールに反映」の処理中は常にSSL側に通信を発行してしまうので、とりあえずTRUNKのURLに変更する
			var prevUrl = GameModel.Current.HtmlBaseURL;
			GameModel.Current.ResetHtmlAndAPIBaseURL();
			GameModel.Current.Offer.RequestTransferOfferReward (firstOwnerID, GameModel.Current.World.WorldId).OnComplete (t => {
				// The indicator is ended first; when the task has an error, no dialog is shown.
				GameModel.Current.IndicatorController.EndIndicator();
				if (t.Error == null) {
					var message = string.Empty;
					// Gain is the server's returned CP minus the baseline, e.g. 100 before and 130
					// returned gives 30; zero or a drop shows the no-reward text instead.
					var getCP = t.Result.UserPoint.Cp - beforeCP;
					if (0 < getCP) {
						message = string.Format (TermDefinition.Instance.OfferRewardReceiveCP, getCP);
					} else {
						message = TermDefinition.Instance.OfferRewardNone;
					}

					var closeButtonStruct = new CommonDialogWindow.ButtonStruct (TermDefinition.Instance.Close, str => {
						GameModel.Current.CloseDialog();
						// Closing the dialog also leaves this screen by going back one scene.
						GameModel.Current.SceneChanger.Back ();
					});

					GameModel.Current.ShowDialog (message, closeButtonStruct);
				}
			});
			// The saved URL is put back right after the request call returns, not in the
			// completion callback.
			GameModel.Current.HtmlBaseURL = prevUrl;
		}
	}
}
