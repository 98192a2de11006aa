/*
 * Shows a confirmation dialog for drawing the whole box, with text built from the box's reset
 * limit. ShowDialog fills the dialog and forces the root to full screen. The throttled OK button
 * removes the dialog. When resets remain, it then hands control to the controller's reset
 * confirmation dialog.
 */
using UnityEngine;

using System;

using UniRx;

using Solleren.TSS.Controller.GameSetting;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Rest;
using Solleren.TSS.Rest.RestRequest;

public class BoxLotAllDrawConfirmView : NGUIBase
{
	[SerializeField]
	private UILabel description;

	[SerializeField]
	private NGUIButton okButton;

	public void ShowDialog(
		LotController controller,
		BoxLotInfo boxLotInfo)
	{
		// Binds the label and the OK subscription before full-screen mode is switched on.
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
		// The term template receives ResetLimitCount as its first format argument.
		description.text = string.Format(
			TermDefinition.Instance.BoxLotAllDrawConfirmDescription,
			boxLotInfo.ResetLimitCount);

		okButton.Text = TermDefinition.Instance.Ok;
		// ThrottleFirst drops repeat taps for one second after the first, and AddTo ends the
		// subscription with this component.
		RxUtility.OnClickAsObservable(okButton)
			.ThrottleFirst(TimeSpan.FromSeconds(1f))
			.Subscribe(_ =>
				{
					// Removes this dialog before the next one opens. The lambda still holds
					// boxLotInfo, so the check below can run after the destroy call.
					this.DestoryDialog();
					if (boxLotInfo.ResetLimitCount > 0)
					{
						// カード総枚数ガチャ確認画面(カード再構成確認ダイアログ)の表示
						controller.ShowBoxLotResetConfirmDialog(boxLotInfo);
					}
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
			// Full-screen mode is cleared while the handler is still reachable, before
			// DestroyImmediate removes it with the object.
			handler.SetForceFullScreen(false);
		}

		UnityEngine.Object.DestroyImmediate(this.gameObject);
	}
}
