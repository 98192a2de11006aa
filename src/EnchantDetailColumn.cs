/*
 * Shows one row of enhancement detail: a title, a left/right text pair and a button. SetParams
 * fills the widgets and stores a callback. The button's input delegate forwards only tap events to
 * that callback.
 */
using UnityEngine;

using System;

using EZGUI;

/// <summary>
/// 強化詳細の一行分の表示
/// </summary>
internal class EnchantDetailColumn : MonoBehaviour
{
	[SerializeField]
	private SpriteText title;

	[SerializeField]
	private TextPairView textPairView;

	[SerializeField]
	private CommonUIButton button;

	private Action onButtonPressed;

	/// <summary>
	/// 表示内容を設定する
	/// </summary>
	/// <param name="title">タイトル</param>
	/// <param name="leftText">左側のテキスト</param>
	/// <param name="rightText">右側のテキスト</param>
	/// <param name="buttonText">ボタンのテキスト</param>
	/// <param name="onButtonPressed">ボタン押下時の処理</param>
	public void SetParams(string title, string leftText, string rightText, string buttonText, Action onButtonPressed)
	{
		this.title.Text = title;
		this.textPairView.SetParams(leftText, rightText);
		this.button.Text = buttonText;
		// The callback is stored before the delegate is registered, so a tap arriving right after
		// can already reach it.
		this.onButtonPressed = onButtonPressed;
		this.button.SetInputDelegate(OnButtonPressed);
	}

	/// <summary>
	/// ボタンがタップされたときの処理
	/// </summary>
	/// <param name="ptr">入力情報</param>
	private void OnButtonPressed(ref POINTER_INFO ptr)
	{
		// Other pointer events, such as press or drag, are ignored, and a null callback is
		// skipped.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.onButtonPressed != null)
		{
			this.onButtonPressed();
		}
	}
}
