/*
 * Keeps the parameters for opening web pages and a history of shown pages. The OpenWebView
 * overloads store the path, query and callbacks in pageParam and change to the WebView scene.
 * There, ShowWebViewPage builds the URL and opens it, and an empty path restores the top history
 * entry instead. The OpenWebViewOnCurrentScene overloads build and open the URL at once, with no
 * scene change and no history. Both paths add the user's TSSID to the query when logged in, and
 * OpenWebViewWithCloseButton supplies a close action that goes back one scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace Solleren.TSS.Models
{
	public class WebViewModel : ModelBase
	{
		public class WebViewOpenParam
		{
			public string phpPath = string.Empty;
			public Dictionary<string, string> queryDictionary = new Dictionary<string, string>();
			public Action onOpenPage;
			public Action onCloseButton;

			public WebViewOpenParam()
			{
			}

			/// <summary>
			/// Copies the query dictionary so later edits do not leak into the history entry.
			/// onCloseButton is copied, so a restored page keeps its close panel.
			/// </summary>
			public WebViewOpenParam(WebViewOpenParam source)
			{
				phpPath = source.phpPath;
				queryDictionary = new Dictionary<string, string> (source.queryDictionary);	// 中身のコピー
				onOpenPage = source.onOpenPage;
				onCloseButton = source.onCloseButton;
			}

			/// <summary>
			/// MemberwiseClone shares the path and both delegates; only the query dictionary is
			/// replaced by a new copy, as in the copy constructor.
			/// </summary>
			public WebViewOpenParam DeepCopy()
			{
				var param = (WebViewOpenParam)this.MemberwiseClone ();
				param.queryDictionary = new Dictionary<string, string> (queryDictionary);	// 中身のコピー
				return param;
			}
		}

		/// <summary>
		/// Write-only; readers go through DeepCopyPageParam, which returns a copy with its own
		/// query dictionary.
		/// </summary>
		public WebViewOpenParam PageParam {
			set {
				pageParam = value;
			}
		}

		private WebViewOpenParam pageParam = new WebViewOpenParam();
		/// <summary>
		/// The top entry is the page shown last; entries are copies made before TSSID is added.
		/// </summary>
		private Stack<WebViewOpenParam> pageHistory = new Stack<WebViewOpenParam> ();

		private const string TSSID_TAG = "TSSID";

		public WebViewModel(GameModel game) : base(game)
		{
			ClearWebViewOpenParams ();
			ClearWebViewHistory ();
		}

		public WebViewOpenParam DeepCopyPageParam()
		{
			return pageParam.DeepCopy ();
		}

		// WebView系の画面を開く＋次画面も「戻る」ボタンを付ける（クエリなし）
		public void OpenWebViewWithCloseButton(string phpPath)
		{
			OpenWebViewWithCloseButton (phpPath, null, null);
		}

		// WebView系の画面を開く＋次画面も「戻る」ボタンを付ける（開いた時の処理なし）
		public void OpenWebViewWithCloseButton(string phpPath, Dictionary<string, string> query)
		{
			OpenWebViewWithCloseButton (phpPath, query, null);
		}

		// WebView系の画面を開く＋次画面も「戻る」ボタンを付ける
		public void OpenWebViewWithCloseButton(string phpPath, Dictionary<string, string> query, Action onOpenPage)
		{
			OpenWebView (phpPath, query, onOpenPage, () => GameModel.Current.SceneChanger.Back ());
		}

		// WebView系の画面を今のシーン上に開く
		public void OpenWebViewOnCurrentScene(string phpPath, Dictionary<string, string> query, Action onOpenPage)
		{
			OpenWebViewOnCurrentScene (phpPath, query, onOpenPage, null);
		}

		public void OpenWebViewOnCurrentScene(string phpPath, Dictionary<string, string> query, Action onOpenPage, Action onCloseButton)
		{
			if (query == null) {
				query = new Dictionary<string, string>();
			}
			// Adds the TSSID to the caller's own dictionary when one is passed; Dictionary.Add
			// throws if TSSID is already a key.
			if (GameModel.Current.LoginInfo != null && GameModel.Current.LoginInfo.IsLogin) {
				query.Add (TSSID_TAG, GameModel.Current.User.TssID);
			}
			var url = GameModel.Current.HtmlBaseURL + phpPath;
			url = AddQuery (url, query);
			// onOpenPage runs before the web view opens.
			if (onOpenPage != null) {
				onOpenPage ();
			}
			// Without a close action the page opens bare; with one, it opens with a close panel
			// that runs that action.
			if (onCloseButton == null) {
				GameModel.Current.WebViewController.Open (url);
			} else {
				GameModel.Current.OpenWithWebViewClosePanel (url, onCloseButton);
			}
		}

		// WebView系の画面を開く（クエリなし）
		public void OpenWebView(string phpPath)
		{
			OpenWebView (phpPath, null, null);
		}

		// WebView系の画面を開く（開いた時の処理なし）
		public void OpenWebView(string phpPath, Dictionary<string, string> query)
		{
			OpenWebView (phpPath, query, null);
		}

		// WebView系の画面を開く
		public void OpenWebView(string phpPath, Dictionary<string, string> query, Action onOpenPage)
		{
			OpenWebView (phpPath, query, onOpenPage, null);
		}

		// WebView系の画面を開く
		public void OpenWebView(string phpPath, Dictionary<string, string> query, Action onOpenPage, Action onCloseButton)
		{
			pageParam.phpPath = phpPath;
			pageParam.onOpenPage = onOpenPage;
			pageParam.onCloseButton = onCloseButton;
			// The caller's dictionary is stored as-is, not copied, so later edits to it show up in
			// pageParam.
			pageParam.queryDictionary = query == null ? new Dictionary<string, string> () : query;
			GameModel.Current.SceneChanger.Change("WebView");
		}

		// WebView画面を表示する
		public void ShowWebViewPage()
		{
			string url = string.Empty;
			WebViewOpenParam param = null;
			// Stack.Pop throws on an empty stack, so an empty path needs an earlier page to have
			// been shown.
			if ( string.IsNullOrEmpty(pageParam.phpPath) ) {
				// WebViewPageの戻るを押した時など
				// phpPath が入っていない場合、一つ前のWebView画面を復元する
				param = pageHistory.Pop ();
			}
			else
			{
				param = pageParam;
			}
			// 戻せるように積む
			pageHistory.Push (new WebViewOpenParam( param ));

			// TSSID is added after the history copy is made, so restored entries come back without
			// it and adding it again does not hit a duplicate key.
			if (GameModel.Current.LoginInfo != null && GameModel.Current.LoginInfo.IsLogin) {
				param.queryDictionary.Add (TSSID_TAG, GameModel.Current.User.TssID);
			}
			url = GameModel.Current.HtmlBaseURL + param.phpPath;
			url = AddQuery (url, param.queryDictionary);
			GameModel.Current.WebViewController.Close(); // 無条件に閉じる。

			// 閉じるボタンがない場合
			if (param.onCloseButton == null) {
				GameModel.Current.WebViewController.Open (url);
			} else {
				GameModel.Current.OpenWithWebViewClosePanel (url, param.onCloseButton);
			}

			if (pageParam.onOpenPage != null) {
				pageParam.onOpenPage ();
			}
		}

		// WebViewの値を全てクリアする
		public void ClearWebViewOpenParams()
		{
			pageParam.phpPath = string.Empty;
			pageParam.onOpenPage = null;
			pageParam.onCloseButton = null;
			// Clears the dictionary in place, which also empties a caller dictionary that
			// OpenWebView stored without copying.
			pageParam.queryDictionary.Clear ();
		}

		// WebView画面の履歴をクリアする
		public void ClearWebViewHistory()
		{
			pageHistory.Clear ();
		}

		/// <summary>
		/// Appends each pair as key=value, using '?' for the first and '&amp;' after, e.g. "a.php"
		/// with {x:1, y:2} gives "a.php?x=1&amp;y=2". A null value becomes empty, giving "k=", and
		/// a pair with an empty key is logged and skipped.
		/// </summary>
		string AddQuery(string url, Dictionary<string, string> query)
		{
			foreach (var pair in query) {
				var key = pair.Key;
				var value = pair.Value;
				if ( !string.IsNullOrEmpty(key) ) {
					if ( string.IsNullOrEmpty(value) ) {
						value = string.Empty;
					}

					if ( 0 <= url.IndexOf ("?") ) {
						url += "&";
					} else {
						url += "?";
					}
					url += string.Format( "{0}={1}", key, value );
				} else {
					Debug.LogError( string.Format("AddQuery Failed: key[{0}], value[{1}].", key, value));
				}
			}

			return url;
		}
	}
}
