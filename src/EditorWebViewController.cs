using System;
using System.Runtime.CompilerServices;
using Solleren.TSS.Models;
using UnityEngine;

/// <summary>
/// 汎用WebView操作クラス
/// </summary>
public class EditorWebViewController : IWebViewController
{
    /// <summary>外部へのアクセス回数</summary>
    private int openWebPageCount = 0;

    /// <summary>WebページOpenイベント</summary>
    public event Action Opened;

    /// <summary>WebページCloseイベント</summary>
    public event Action Closed;

    /// <summary>
    /// ウィンドウが開いているかどうか
    /// </summary>
    public bool IsOpenWebPage
    {
        // Counts opens minus closes; any nonzero count means a page is treated as open, even
        // though the browser is external.
        get { return (this.openWebPageCount != 0); }
    }

    /// <summary>表示状態</summary>
    private bool _isActive = true;

    /// <summary>表示状態</summary>
    public bool IsActive { get { return this._isActive; } private set { this._isActive = value; } }

    /// <summary>前回の表示状態</summary>
    private bool _isPrevActive = true;

    /// <summary>前回の表示状態</summary>
    public bool IsPrevActive { get { return this._isPrevActive; } set { this._isPrevActive = value; } }

    /// <summary>
    ///  キャッシュクリア
    /// </summary>
    public void ClearWebCache()
    {

    }

    /// <summary>
    /// 外部ブラウザを開く
    /// </summary>
    /// <param name="path">特定のURLを直接開く</param>
    public int Open(string path)
    {
        // The count rises before the browser opens, so Opened handlers already see IsOpenWebPage
        // as true.
        ++this.openWebPageCount;
        this.IsActive = true;
        Debug.Log("Open URL :" + path);
        Application.OpenURL(path);

        // WebViewのページが開いた時のイベントを送信する
        var opened = this.Opened;
        if(opened != null){ opened();}
        // Returns 0 as the view ID; Close(int) ignores the ID and lowers the same counter.
        return 0;
    }

    /// <summary>
    /// 外部ブラウザを開く(フルスクリーン)
    /// </summary>
    /// <param name="path">特定のURLを直接開く</param>
    public int OpenFullScreen(string path)
    {
        return this.Open(path);
    }

    public void OpenURLWithBrowser(string path)
    {
    }

    /// <summary>
    /// WebViewを閉じる
    /// </summary>
    public void Close()
    {
        // Keeps the count from dropping below zero when Close runs more often than Open; Closed
        // still fires either way.
        if (this.openWebPageCount > 0)
        {
            --this.openWebPageCount;
        }
        // WebViewのページが閉じた時のイベントを送信する
        var closed = this.Closed;
        if(closed != null){ closed();}
    }

    /// <summary>
    /// 指定したウィンドウを閉じる
    /// </summary>
    /// <param name="viewId">閉じるウィンドウのビューID</param>
    public void Close(int viewId)
    {
        if (this.openWebPageCount > 0)
        {
            --this.openWebPageCount;
        }
        // WebViewのページが閉じた時のイベントを送信する
        var closed = this.Closed;
        if(closed != null){ closed();}
    }

    /// <summary>
    /// 途中離脱阻止ダイアログ
    /// </summary>
    /// <param name="title">ダイアログタイトル</param>
    /// <param name="message">メッセージ</param>
    /// <param name="acceptBtnText">受諾ボタン名</param>
    /// <param name="declineBtnText">拒否ボタン名</param>
    public void ShowGameExitDialog(string title, string message, string acceptBtnText, string declineBtnText)
    {
    }

    /// <summary>
    /// 途中離脱阻止ダイアログ
    /// </summary>
    /// <param name="title">ダイアログタイトル</param>
    /// <param name="message">メッセージ</param>
    /// <param name="closeBtnText">ボタン名</param>
    public void ShowGameExitDialog(string title, string message, string closeBtnText)
    {
    }

    /// <summary> タイトルへ戻る確認ダイアログ（WebViewから呼び出される用）</summary>
    /// <param name="title"> ダイアログタイトル </param>
    /// <param name="message"> メッセージ </param>
    /// <param name="acceptBtnText"> 受諾ボタン名 </param>
    /// <param name="declineBtnText"> 拒否ボタン名 </param>
    public void ShowReturnTitleDialog(string title, string message, string acceptBtnText, string declineBtnText)
    {
    }

    public bool WebViewGoBack()
    {
        // There is no in-editor history to step back through, so this always reports false.
        return false;
    }

    public bool GetGPUOption()
    {
        return false;
    }

    public void SetGPUOption(bool enabled)
    {
    }

    /// <summary>
    /// ウインドウがアクティブかどうか
    /// </summary>
    public void SetWebViewActive(bool active)
    {
        // Only records the flag; there is no view to show or hide.
        this.IsActive = active;
    }
}
