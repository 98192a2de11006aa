/*
 * Gives screens one place to show dialogs, check the current scene, open server web pages and
 * reach the shared chat, web view and purchase objects. The dialog helpers build OK, accept and
 * decline buttons and pass everything down to Dialog.ShowDialog. Each button handler closes the
 * dialog before it runs the caller's action, and each helper does nothing when Dialog is null. The
 * scene checks compare Unity's loaded level name with fixed names. The common-object members
 * forward to _commonObject and do nothing, or return false or null, when it is absent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EZGUI;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// ダイアログ, シーン, 共通オブジェクト(チャット・WebView・購入)の窓口
    /// </summary>
    public partial class GameModel
    {
        #region ダイアログ

        /// <summary>チェックボックス付き確認ダイアログの項目</summary>
        const string CheckBoxConfirmPrefabPath = "Common/Prefabs/ConfirmationCheckBox";

        public void CloseDialog()
        {
            if (Dialog != null)
                Dialog.CloseDialog();
        }

        /// <summary>
        /// ボタン1(右)とボタン2(左)のダイアログ. ボタンの処理で CloseDialog を呼ぶこと.
        /// </summary>
        public void ShowDialog(string text, CommonDialogWindow.ICommonDialogButton button1, CommonDialogWindow.ICommonDialogButton button2 = null,
            CommonDialogWindow.DialogSize size = CommonDialogWindow.DialogSize.Auto, CommonDialogWindow.AlignmentType alignment = CommonDialogWindow.AlignmentType.Center)
        {
            // Passes no list. Size and alignment default to Auto and Center.
            ShowDialog(text, null, button1, button2, size, alignment);
        }

        /// <summary>
        /// 表示された時にウィンドウを受け取るダイアログ (表示中に文言を更新する時など)
        /// </summary>
        public void ShowDialog(string text, CommonDialogWindow.ICommonDialogButton button1, CommonDialogWindow.ICommonDialogButton button2,
            CommonDialogWindow.DialogSize size, Action<CommonDialogWindow> dialogShowed)
        {
            // This is the only overload that passes dialogShowed. It always uses Center alignment,
            // with no list and no title.
            if (Dialog != null)
                Dialog.ShowDialog(text, button1, button2, null, null, size, CommonDialogWindow.AlignmentType.Center, null, null, dialogShowed);
        }

        /// <summary>
        /// 項目リスト・タイトル付きのダイアログ
        /// </summary>
        public void ShowDialog(string text, List<IUIListObject> list, CommonDialogWindow.ICommonDialogButton button1, CommonDialogWindow.ICommonDialogButton button2,
            CommonDialogWindow.DialogSize size = CommonDialogWindow.DialogSize.Auto, CommonDialogWindow.AlignmentType alignment = CommonDialogWindow.AlignmentType.Center,
            string title = null, Action showCloseButton = null)
        {
            if (Dialog != null)
                Dialog.ShowDialog(text, button1, button2, null, list, size, alignment, title, showCloseButton, null);
        }

        /// <summary>OK ボタンだけのダイアログ</summary>
        public void ShowOkDialog(string message)
        {
            // The cast to Action selects the overload that takes a close callback instead of the
            // one that takes the window.
            ShowOkDialog(message, (Action)null, CommonDialogWindow.DialogSize.Auto);
        }

        /// <summary>OK ボタンだけのダイアログ. 閉じた後に onClose を呼ぶ</summary>
        public void ShowOkDialog(string message, Action onClose)
        {
            ShowOkDialog(message, onClose, CommonDialogWindow.DialogSize.Auto);
        }

        public void ShowOkDialog(string message, Action onClose, CommonDialogWindow.DialogSize size)
        {
            ShowDialog(message, OkButton(onClose), null, size);
        }

        /// <summary>OK ボタンだけのダイアログ. 表示された時にウィンドウを受け取る</summary>
        public void ShowOkDialog(string message, Action<CommonDialogWindow> dialogShowed, CommonDialogWindow.DialogSize size = CommonDialogWindow.DialogSize.Auto)
        {
            ShowDialog(message, OkButton(null), null, size, dialogShowed);
        }

        CommonDialogWindow.ButtonStruct OkButton(Action onClose)
        {
            // The OK button closes the dialog first and then calls onClose, if one was given.
            return new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, s =>
            {
                CloseDialog();
                if (onClose != null)
                    onClose();
            }, null);
        }

        /// <summary>はい/いいえの確認ダイアログ. はいで閉じて onAccept を呼ぶ</summary>
        public void ShowConfirmDialog(string message, Action onAccept)
        {
            // Every public confirm overload leads to the private one. A missing title becomes
            // null, a missing size becomes Auto, and the decline text falls back to the shared
            // Decline term.
            ShowConfirmDialog(message, null, onAccept, TermDefinition.Instance.Decline, CommonDialogWindow.DialogSize.Auto);
        }

        public void ShowConfirmDialog(string message, Action onAccept, CommonDialogWindow.DialogSize size)
        {
            ShowConfirmDialog(message, null, onAccept, TermDefinition.Instance.Decline, size);
        }

        /// <summary>いいえボタンの文言を変えた確認ダイアログ</summary>
        public void ShowConfirmDialog(string message, Action onAccept, string declineText)
        {
            ShowConfirmDialog(message, null, onAccept, declineText, CommonDialogWindow.DialogSize.Auto);
        }

        /// <summary>タイトル付きの確認ダイアログ</summary>
        public void ShowConfirmDialog(string message, string title, Action onAccept)
        {
            ShowConfirmDialog(message, title, onAccept, TermDefinition.Instance.Decline, CommonDialogWindow.DialogSize.Auto);
        }

        void ShowConfirmDialog(string message, string title, Action onAccept, string declineText, CommonDialogWindow.DialogSize size)
        {
            var accept = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, s =>
            {
                CloseDialog();
                if (onAccept != null)
                    onAccept();
            }, null);
            // Decline only closes the dialog and never calls onAccept.
            var decline = new CommonDialogWindow.ButtonStruct(declineText, s => CloseDialog(), null);
            ShowDialog(message, null, accept, decline, size, CommonDialogWindow.AlignmentType.Center, title);
        }

        /// <summary>
        /// チェックを入れるまで「はい」を押せない確認ダイアログ
        /// </summary>
        public void ShowCheckBoxConfirmDialog(string message, string checkBoxMessage, CommonDialogWindow.DialogSize size, Action onAccept)
        {
            if (Dialog == null)
                return;

            // The checkbox row is created from a prefab and becomes the dialog's only list item.
            var container = Utility.InstantiateGetComponent<UIListItemContainer>(null, CheckBoxConfirmPrefabPath);
            var checkBox = container.GetComponent<ConfirmationCheckBoxView>();
            // The window is not known until the dialog reports it. Until then, the checkbox
            // callback only records the state.
            CommonDialogWindow window = null;
            var isChecked = false;
            checkBox.Initialize(checkBoxMessage, selected =>
            {
                isChecked = selected;
                // Each toggle enables or disables the button to match the box once the window is
                // known.
                if (window != null)
                    window.EnableButton(isChecked, true);
            });

            var accept = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, s =>
            {
                // The state is checked again on press, so a press while the box is unchecked does
                // nothing and leaves the dialog open.
                if (!isChecked)
                    return;
                CloseDialog();
                if (onAccept != null)
                    onAccept();
            }, null);
            var decline = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, s => CloseDialog(), null);
            Dialog.ShowDialog(message, accept, decline, null, new List<IUIListObject> { container }, size,
                CommonDialogWindow.AlignmentType.Center, null, null, w =>
                {
                    // When the dialog appears, the window is kept and the button is set from the
                    // current state, so it starts disabled while the box is unchecked.
                    window = w;
                    window.EnableButton(isChecked, true);
                });
        }

        #endregion

        #region シーン

        /// <summary>戻るキーを受け取る画面があれば, そちらで処理させる</summary>
        public event Action Escaped;

        /// <summary>戻るキーを Escaped の購読者が処理したら true</summary>
        public bool OnEscaped()
        {
            // Returns true whenever there is any subscriber, whatever that subscriber did. With
            // several subscribers, all of them run.
            var handler = Escaped;
            if (handler == null)
                return false;
            handler();
            return true;
        }

        public string GetCurrentSceneName()
        {
            return Application.loadedLevelName;
        }

        public bool IsCurrentSceneCity() { return GetCurrentSceneName() == "City"; }
        /// <summary>
        /// Both the City and Map scenes count as city-or-world-map.
        /// </summary>
        public bool IsCurrentSceneCityOrWorldMap() { return IsCurrentSceneCity() || GetCurrentSceneName() == "Map"; }
        public bool IsCurrentSceneTower() { return GetCurrentSceneName() == "Tower"; }
        public bool IsCurrentSceneLot() { return GetCurrentSceneName() == "Lot"; }
        public bool IsCurrentSceneDungeonRewards() { return GetCurrentSceneName() == "DungeonRewards"; }
        public bool IsCurrentSceneUnion() { return GetCurrentSceneName() == "Union"; }
        public bool IsCurrentSceneDeck() { return GetCurrentSceneName() == "Deck"; }
        public bool IsCurrentSceneWarMap() { return GetCurrentSceneName() == "WarMap"; }
        public bool IsCurrentSceneWebView() { return GetCurrentSceneName() == "WebView"; }
        public bool IsCurrentScenePictureBox() { return GetCurrentSceneName() == "PictureBox"; }

        /// <summary>
        /// サーバーの Web ページ (HtmlBaseURL 以下) を WebView で開く. param は "&amp;key=value" の形で付け足す.
        /// </summary>
        public void OpenPage(string path)
        {
            OpenPage(path, null);
        }

        public void OpenPage(string path, string param)
        {
            // Example: path "/news" with param "&page=2" opens HtmlBaseURL + "/news?TSSID=" + the
            // user's id + "&page=2". Because param comes after the id, it must start with "&". A
            // null param adds nothing.
            WebViewController.Open(HtmlBaseURL + path + "?TSSID=" + User.TssID + (param ?? string.Empty));
        }

        #endregion

        #region 共通オブジェクト

        public event Action ChatOpened
        {
            // With no common object, the subscription is dropped and is not added later when one
            // appears. The same holds for unsubscribing.
            add { if (_commonObject != null) _commonObject.ChatOpened += value; }
            remove { if (_commonObject != null) _commonObject.ChatOpened -= value; }
        }

        public event Action ChatClosed
        {
            add { if (_commonObject != null) _commonObject.ChatClosed += value; }
            remove { if (_commonObject != null) _commonObject.ChatClosed -= value; }
        }

        public bool IsChatOpen
        {
            // False when there is no common object.
            get { return _commonObject != null && _commonObject.IsChatOpen; }
        }

        public void OpenChat(bool active)
        {
            // Like the other forwarding methods below, this call is skipped when there is no
            // common object.
            if (_commonObject != null)
                _commonObject.OpenChat(active);
        }

        public void OpenFriendlyAllianceChat(int identifierID)
        {
            if (_commonObject != null)
                _commonObject.OpenFriendlyAllianceChat(identifierID);
        }

        public void CloseChatImmediately()
        {
            if (_commonObject != null)
                _commonObject.CloseChatImmediately();
        }

        public void EnableChatButton(bool enable)
        {
            if (_commonObject != null)
                _commonObject.EnableChatButton(enable);
        }

        public void OpenWithWebViewClosePanel(string url, Action closeCallBack)
        {
            if (_commonObject != null)
                _commonObject.OpenWithWebViewClosePanel(url, closeCallBack);
        }

        public void OpenShopNotEnoughCPPopupWindow(int chargeItemId, int price, bool changesScene, bool showOfferButton)
        {
            if (_commonObject != null)
                _commonObject.OpenShopNotEnoughCPPopupWindow(chargeItemId, price, changesScene, showOfferButton);
        }

        public void OpenShopNotEnoughCPPopupWindow(int chargeItemId, int price, bool changesScene, bool showOfferButton, Action closeAction, string confirmMessage = null)
        {
            if (_commonObject != null)
                _commonObject.OpenShopNotEnoughCPPopupWindow(chargeItemId, price, changesScene, showOfferButton, closeAction, confirmMessage);
        }

        public IPurchaseAnywhereController PurchaseAnywhereController
        {
            // Null when there is no common object, so callers must check it before use.
            get { return _commonObject != null ? _commonObject.PurchaseAnywhereController : null; }
        }

        #endregion
    }
}
