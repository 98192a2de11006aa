/*
 * Shows a modal-style dialog with a message, a title, a text field and accept/decline buttons.
 * Display fills in the texts, stores the callbacks and activates the hierarchy. The button
 * delegates are registered once in Start. A tap on either button runs its callback, if one is set,
 * and then closes the dialog. Accept is enabled only while the field holds text.
 */
using System;
using UnityEngine;

using EZGUI;

/// <summary>
/// 入力付きダイアログ.
/// </summary>
public class InputDialog : MonoBehaviour
{
    #region SerializeField

    /// <summary>メッセージ本文</summary>
    [SerializeField]
    EZGUI.SpriteText text;

    /// <summary>タイトル文</summary>
    [SerializeField]
    EZGUI.SpriteText titleText;

    /// <summary>入力フィールド</summary>
    [SerializeField]
    EZGUI.UITextField inputText;

    /// <summary>決定ボタン</summary>
    [SerializeField]
    EZGUI.UIButton acceptButton;

    /// <summary>取り消しボタン</summary>
    [SerializeField]
    EZGUI.UIButton declineButton;

    #endregion

    #region private member

    /// <summary>決定ボタン押下時処理</summary>
    Action<string> onAccept;

    /// <summary>取り消しボタン押下時処理</summary>
    Action onDecline;

    #endregion

    #region unity override method

    private void Start()
    {
        // Registered once per component lifetime, not on each Display call.
        acceptButton.SetInputDelegate(OnAcceptButton);
        declineButton.SetInputDelegate(OnDeclineButton);
    }

    #endregion

    #region public method

    /// <summary>
    /// ダイアログ表示（取り消しボタンは閉じるだけ）
    /// </summary>
    public void Display(
        string message,
        string title,
        string defaultText,
        string acceptButtonText,
        string declineButtonText,
        Action<string> onAccept)
    {
        // Passes a null decline callback, so declining only closes the dialog.
        Display(message, title, defaultText, acceptButtonText, declineButtonText, onAccept, null);
    }

    /// <summary>
    /// ダイアログ表示
    /// </summary>
    /// <param name="message">メッセージ</param>
    /// <param name="title">タイトル</param>
    /// <param name="defaultText">入力フィールドの初期値</param>
    /// <param name="acceptButtonText">決定ボタンのボタンテキスト</param>
    /// <param name="declineButtonText">取り消しボタンのボタンテキスト</param>
    /// <param name="onAccept">決定ボタンを押したら発火する関数</param>
    /// <param name="onDecline">取り消しボタンを押したら発火する関数</param>
    public void Display(
        string message,
        string title,
        string defaultText,
        string acceptButtonText,
        string declineButtonText,
        Action<string> onAccept,
        Action onDecline)
    {
        this.text.Text = message;
        this.titleText.Text = title;
        this.acceptButton.Text = acceptButtonText;
        this.declineButton.Text = declineButtonText;

        this.onAccept = onAccept;
        this.onDecline = onDecline;

        // Activated before the field is set, so the controls are live when the text and the
        // validator are applied.
        Utility.SetActiveRecursively(this.gameObject, true);

        // DefaultValueの設定
        this.inputText.SetValueChangedDelegate(ValidateInputText);
        this.inputText.Text = defaultText;

    }

    /// <summary>
    /// UITextFieldの文字数を設定する
    /// </summary>
    public void SetMaxLength(int length)
    {
        this.inputText.maxLength = length;
    }

    /// <summary>
    /// このダイアログを閉じます
    /// </summary>
    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    #endregion

    #region private method

    /// <summary>
    /// 入力テキストフィールドの入力判定.
    /// </summary>
    /// <param name="obj"></param>
    private void ValidateInputText(IUIObject obj)
    {
        // An empty field disables accept. The button is written only when its state actually
        // differs.
        bool flug = this.inputText.Text.Length != 0;
        if (this.acceptButton.controlIsEnabled != flug)
            this.acceptButton.controlIsEnabled = flug;
    }

    /// <summary>
    /// 決定ボタンが押された時のディリゲート関数
    /// </summary>
    /// <param name="ptr">PointerInfo</param>
    void OnAcceptButton(ref POINTER_INFO ptr)
    {
        // Only TAP counts. Press, release and drag events are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (this.onAccept != null)
            {
                // Receives the field text as it is at tap time.
                this.onAccept(this.inputText.Text);
            }
            // The dialog closes whether or not a callback was set.
            this.Close();
        }
    }

    /// <summary>
    /// 取り消しボタンが押された時のディリゲート関数
    /// </summary>
    /// <param name="ptr">PointerInfo</param>
    void OnDeclineButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (this.onDecline != null)
            {
                this.onDecline();
            }
            // Closes after the callback, so the callback runs while the dialog is still active.
            this.Close();
        }
    }
    #endregion
}
