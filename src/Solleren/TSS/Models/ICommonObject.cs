namespace Solleren.TSS.Models
{
    /// <summary>
    /// Cross-scene shared services: chat, web view and purchase popups.
    /// </summary>
    public interface ICommonObject
    {
        /// <summary>
        /// Raised when the chat panel opens or closes, in step with IsChatOpen.
        /// </summary>
        event System.Action ChatOpened;
        event System.Action ChatClosed;

        /// <summary>
        /// Open the given URL in a WebView with a close panel; closeCallBack is called after closing
        /// </summary>
        void OpenWithWebViewClosePanel(string url, System.Action closeCallBack);

        /// <summary>
        /// Open the shop popup shown when CP is not enough.
        /// </summary>
        void OpenShopNotEnoughCPPopupWindow(int chargeItemId, int price, bool changesScene, bool showOfferButton);
        /// <summary>
        /// Overload adding a callback run on close and an optional confirmation text; null leaves
        /// the default text.
        /// </summary>
        void OpenShopNotEnoughCPPopupWindow(int chargeItemId, int price, bool changesScene, bool showOfferButton, System.Action closeAction, string confirmMessage = null);

        /// <summary>
        /// Controller of the purchase window that can be opened anywhere
        /// </summary>
        IPurchaseAnywhereController PurchaseAnywhereController { get; }
        
        /// <summary>
        /// Whether the chat panel is open
        /// </summary>
        bool IsChatOpen { get; }

        /// <summary>
        /// Open the chat
        /// </summary>
        /// <param name="active">true:Open false:Close</param>
        void OpenChat(bool active);
        
        /// <summary>
        /// Open the Friendly Alliance chat
        /// </summary> 
        /// <param name="identifierID"> Friendly Alliance Identifier</param>
        void OpenFriendlyAllianceChat(int identifierID);

        /// <summary>
        /// Close the chat immediately
        /// </summary>
        void CloseChatImmediately();
        
        /// <summary>
        ///  Control the display of chat and buttons
        /// </summary>
        /// <param name="enable">true:Display false:Do not display</param>
        void EnableChatButton(bool enable);
    }
}
