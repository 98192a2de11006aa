/*
 * Asks the player to accept or decline reconfiguring a box lottery. It reuses the progress panel
 * of BoxLotRemainConfirmView, then overrides the title and adds the remaining reset count,
 * warnings and accept/decline buttons. Declining only removes the dialog. Accepting removes it and
 * then calls the controller's OnResetBoxLot.
 */
using UnityEngine;

using System;

using UniRx;

using Solleren.TSS.Controller.GameSetting;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Rest;
using Solleren.TSS.Rest.RestRequest;

public class BoxLotResetConfirmView : BoxLotRemainConfirmView
{
	[SerializeField]
	private UILabel description;

	[SerializeField]
	private UILabel resetLimitLabel;

	[SerializeField]
	private UILabel resetLimitCount;

	[SerializeField]
	private UILabel comment;

	[SerializeField]
	private NGUIButton acceptButton;

	public void ShowDialog(
		LotController controller,
		BoxLotInfo boxLotInfo)
	{
		// The panel is filled before full-screen mode is forced on.
		SetData(controller, boxLotInfo);
		var handler = this.gameObject.GetComponent<NGUIRootHandler>();
		if (handler != null)
		{
			handler.SetForceFullScreen(true);
		}
	}

	private void SetData(
		LotController controller,
		BoxLotInfo boxLotInfo)
	{
		// Calls the base panel setup with isCloseButton false, so the close button gets no hide
		// subscription there. It is rebound below as the decline button.
		SetData(boxLotInfo, false);
		
		// This runs after the base call, which has already written the lineup name, so this title
		// replaces it.
		title.text = TermDefinition.Instance.BoxLotResetConfirmTitle;

		// The bracketed hex prefix is an NGUI color tag applied to the text that follows.
		description.text = "[FF3C3C]" + TermDefinition.Instance.BoxLotResetConfirmDescription;
		
		resetLimitLabel.text = TermDefinition.Instance.BoxLotResetConfirmResetLimitLabel;
		resetLimitCount.text = boxLotInfo.ResetLimitCount.ToString();
		
		comment.text = "[FF3C3C]" + TermDefinition.Instance.BoxLotResetConfirmComment;
		// The warning comment is shown only while the box still has cards left.
		Utility.SetActiveSelf(comment.gameObject, boxLotInfo.GetBoxCardsRemainCount() > 0);
		
		// 断る
		closeButton.Text = TermDefinition.Instance.Decline;
		RxUtility.OnClickAsObservable(closeButton)
			.ThrottleFirst(TimeSpan.FromSeconds(1f))
			.Subscribe(_ => this.DestoryDialog())
			.AddTo(this);

		// 受け入れる
		acceptButton.Text = TermDefinition.Instance.Accept;
		// With no resets left (ResetLimitCount of 0 or less), accept is disabled and only decline
		// can close the dialog.
		acceptButton.Button.isEnabled = boxLotInfo.ResetLimitCount > 0;
		RxUtility.OnClickAsObservable(acceptButton)
			.ThrottleFirst(TimeSpan.FromSeconds(1f))
			.Subscribe(
				_ =>
				{
					// The dialog is removed before OnResetBoxLot runs, so the controller acts with
					// this view already gone.
					this.DestoryDialog();

					// 再構成を受け入れた場合のアクション
					controller.OnResetBoxLot(boxLotInfo);
				})
			.AddTo(this);
	}

	/// <summary>
	/// ダイアログを削除する
	/// </summary>
	private void DestoryDialog()
	{
		var handler = this.gameObject.GetComponent<NGUIRootHandler>();
		if (handler != null)
		{
			handler.SetForceFullScreen(false);
		}

		UnityEngine.Object.DestroyImmediate(this.gameObject);
	}
}
