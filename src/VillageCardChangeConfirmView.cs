/*
 * Shows a confirmation dialog for changing the village card, with an optional "do not show again"
 * checkbox whose state is kept in PlayerPrefs under KeyHideVillageCardChangeConfirmDialog.
 * Initialize must be called first: it fills the texts, restores the checkbox from the saved flag
 * and wires the accept, back and panel-close buttons. A tap on accept saves the checkbox state,
 * destroys the dialog and runs the accept callback. A tap on either close button destroys the
 * dialog and runs the close callback.
 */
using UnityEngine;
using EZGUI;
using System;

/// <summary>
/// 村カード変更確認ビュークラス
/// </summary>
public class VillageCardChangeConfirmView : MonoBehaviour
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

	private Action onClosed;

	public void Initialize(Action onAccepted, bool isCheckBox, Action onClosed)
	{
		//テキスト設定
		this.confirmText.Text = "[#000000]" + TermDefinition.Instance.VillageCardDeckViewChangeWarning;

		//チェックボックスを表示するか
		this.doNotShowAgainText.gameObject.SetActiveSelf(isCheckBox);
		this.doNotShowAgainToggleButton.gameObject.SetActiveSelf(isCheckBox);
		this.doNotShowAgainText.Text = TermDefinition.Instance.DoNotShowDialogAgain;
		// Toggle state 1 means checked. A saved true restores state 1, and OnAccepted saves true
		// only when the state is 1.
		this.doNotShowAgainToggleButton.SetToggleState(PlayerPrefsUtil.GetBool("KeyHideVillageCardChangeConfirmDialog") ? 1 : 0);

		//決定ボタン
		this.acceptButton.Text = TermDefinition.Instance.Change;
		this.acceptButton.SetInputDelegate(this.OnAccepted);

		//閉じるボタン
		this.closeButton.Text = TermDefinition.Instance.Back;
		this.closeButton.SetInputDelegate(this.OnCloseButton);

		//閉じるボタン2
		this.panelBackground.CloseButton.SetInputDelegate(this.OnCloseButton);

		this.onAccepted = onAccepted;
		this.onClosed = onClosed;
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
			PlayerPrefsUtil.SetBool("KeyHideVillageCardChangeConfirmDialog",
				this.doNotShowAgainToggleButton.ToggleState() == 1);
			// Unity defers Destroy to the end of the frame, so the callback below still runs
			// against this instance's fields.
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
			if (onClosed != null) { onClosed(); }
		}
	}
}
