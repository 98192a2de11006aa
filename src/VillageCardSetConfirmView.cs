/*
 * Shows a confirmation dialog for setting a village card, with the given effective time inserted
 * into the warning text. It has an optional "do not show again" checkbox kept in PlayerPrefs under
 * KeyHideVillageCardSetConfirmDialog. Initialize must run first to fill the texts, restore the
 * checkbox and wire the buttons. Accepting saves the checkbox state, destroys the dialog and runs
 * the accept callback. Closing through either button only destroys the dialog and runs no
 * callback.
 */
using UnityEngine;
using EZGUI;
using System;

/// <summary>
/// 村カード設定確認ビュークラス
/// </summary>
public class VillageCardSetConfirmView : MonoBehaviour
{
	[SerializeField]
	private SpriteText confirmText;

	[SerializeField]
	private SpriteText doNotShowAgainText;

	[SerializeField]
	private UIStateToggleBtn doNotShowAgainToggleButton;

	[SerializeField]
	private CommonPanelBackground panelBackground;

	[SerializeField]
	private UIButton acceptButton;

	[SerializeField]
	private UIButton closeButton;

	private Action onAccepted;

	/// <summary>
	/// effectiveTime fills the format slot of the warning term. When the checkbox is hidden,
	/// accepting writes back the value that was restored here, so the stored flag does not change.
	/// </summary>
	public void Initialize(string effectiveTime, bool isCheckBox, Action onAccepted)
	{
		//テキスト設定
		this.confirmText.Text = "[#24162A]" + string.Format(TermDefinition.Instance.VillageCardSetWarning, effectiveTime);

		//チェックボックスを表示するか
		this.doNotShowAgainText.gameObject.SetActiveSelf(isCheckBox);
		this.doNotShowAgainToggleButton.gameObject.SetActiveSelf(isCheckBox);
		this.doNotShowAgainText.Text = TermDefinition.Instance.DoNotShowDialogAgain;
		this.doNotShowAgainToggleButton.SetToggleState(PlayerPrefsUtil.GetBool("KeyHideVillageCardSetConfirmDialog") ? 1 : 0);

		//決定ボタン
		this.acceptButton.Text = TermDefinition.Instance.Change;
		this.acceptButton.SetInputDelegate(this.OnAccepted);

		//キャンセルボタン
		this.closeButton.Text = TermDefinition.Instance.Back;
		this.closeButton.SetInputDelegate(this.OnCloseButton);

		//キャンセルボタン2
		this.panelBackground.CloseButton.SetInputDelegate(this.OnCloseButton);

		this.onAccepted = onAccepted;
	}

	/// <summary>
	/// 決定ボタンイベント
	/// </summary>
	private void OnAccepted(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			CustomDebug.Log("Toggle: " + this.doNotShowAgainToggleButton.ToggleState(), "#00ff00");
			//次回から表示しない設定を保存
			PlayerPrefsUtil.SetBool("KeyHideVillageCardSetConfirmDialog",
				this.doNotShowAgainToggleButton.ToggleState() == 1);
			UnityEngine.Object.Destroy(this.gameObject);
			if (onAccepted != null) { onAccepted(); }
		}
	}

	/// <summary>
	/// 閉じるボタンイベント
	/// </summary>
	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
