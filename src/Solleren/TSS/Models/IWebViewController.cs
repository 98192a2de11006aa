using Solleren.TSS.Models;
using System;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// Web view control; each Open returns a view ID that Close(int) takes.
    /// </summary>
    public interface IWebViewController
    {
        /// <summary>
        /// イベント：WebViewが開かれた
        /// </summary>
        event Action Opened;

        /// <summary>
        /// イベント：WebViewが閉じられた
        /// </summary>
        event Action Closed;

        /// <summary>
        /// Webページを開いているかどうかフラグ
        /// </summary>
        bool IsOpenWebPage { get; }

        /// <summary>
        /// WebViewが表示中か
        /// </summary>
        bool IsActive { get; }

        /// <summary>
        /// 以前WebViewが表示中だったか
        /// </summary>
        bool IsPrevActive { get; set; }

        /// <summary>
        /// WebViewのキャッシュを削除する
        /// </summary>
        void ClearWebCache();

        /// <summary>
        /// WebViewを開く
        /// </summary>
        /// <param name="path">開きたいPath</param>
        /// <returns>開いてるViewのId</returns>
        int Open(string path);

        /// <summary>
        /// WebViewをフルスクリーンで開く
        /// </summary>
        /// <param name="path">開きたいPath</param>
        /// <returns>開いてるViewのId</returns>
        int OpenFullScreen(string path);

        /// <summary>
        /// ブラウザでURLを開く
        /// </summary>
        /// <param name="path"></param>
        void OpenURLWithBrowser(string path);

        /// <summary>
        /// WebViewを閉じる
        /// </summary>
        void Close();

        /// <summary>
        /// viewIdで指定したWebViewを閉じる
        /// </summary>
        /// <param name="viewId">閉じたいwebViewのId</param>
        void Close(int viewId);

        /// <summary>
        /// ゲーム終了ダイアログ
        /// </summary>
        void ShowGameExitDialog(string title, string message, string acceptBtnText, string declineBtnText);
        /// <summary>
        /// Single-button overload that takes only the close button text.
        /// </summary>
        void ShowGameExitDialog(string title, string message, string closeBtnText);
        
        /// <summary>
        /// タイトル画面へ戻る確認ダイアログ
        /// </summary>
        void ShowReturnTitleDialog(string title, string message, string acceptBtnText, string declineBtnText);

        /// <summary>
        /// WebViewで戻れるときに戻る
        /// trueが返ってきたら戻れた falseが帰ってきたら戻れなかった
        /// </summary>
        bool WebViewGoBack();

        /// <summary>
        /// UniWebViewのGPUの利用状況を取得する
        /// </summary>
        /// <returns></returns>
        bool GetGPUOption();

        /// <summary>
        /// UniWebViewのGPUの利用状況を切り替える
        /// </summary>
        /// <param name="enabled"></param>
        void SetGPUOption(bool enabled);

        /// <summary>
        /// WebViewの表示状態を設定する
        /// </summary>
        /// <param name="active"></param>
        void SetWebViewActive(bool active);
    }
}
