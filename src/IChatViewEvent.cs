using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// ChatViewController用のイベント
/// </summary>
public interface IChatViewEvent
{
    /// <summary>
    /// Viewの初期化
    /// </summary>
    bool OnViewInitialize(ChatModel.ChatTabGroupType? tabGroupType, int? identifierID);
    
    /// <summary>
    /// Viewのクローズ
    /// </summary>
    bool OnViewClose();

    /// <summary>
    /// Viewのリフレッシュ
    /// </summary>
    bool OnRefreshView(ChatDirectionType directionType, int startingRemarkId);

    /// <summary>
    /// 同盟一覧リンク
    /// </summary>
    void OnTapLinkAllianceList();

    /// <summary>
    /// 発言ボタン
    /// </summary>
    bool OnTapSayRemark(string remarkMessage, bool shout);
    
    /// <summary>
    /// 発言削除ボタン
    /// </summary>
    bool OnTapDeleteRemark(ChatInfo message);

    /// <summary>
    /// タブ切り替え
    /// </summary>
    bool OnChangeTab(int tabIndex, ChatTabButton preSelectedChatTabButton);

    /// <summary>
    /// タブグループ切り替え
    /// </summary>
    void OnChangeTabGroup(ChatModel.ChatTabGroupType tabGroupType);

    /// <summary>
    /// プレイヤーが急いで発言してるかどうかチェック
    /// </summary>
    ChatController.SHOUT_STATE_TYPE OnCheckShout();
    
    /// <summary>
    /// ボードViewを開く
    /// </summary>
    void OnBoardViewOpen();

    /// <summary>
    /// メッセージが入っているかどうかチェック
    /// </summary>
    bool OnCheckMessageEmpty(string chatMessage);

    /// <summary>
    /// タグ示す文字列を置き換える
    /// </summary>
    string OnReplaceHTMLTagIdentifier(string chatMessage);
    
    /// <summary>
    /// 改行コードを置き換える
    /// </summary>
    string OnReplaceLineBreakCode(string chatMessage);
    
    /// <summary>
    /// 表示中のルーム内の未読の最後の発言を既読済に更新する
    /// </summary>
    /// <param name="remarkId">既読にする発言ID</param>
    void OnRefreshAlreadyReadLine(int remarkId);

    /// <summary>
    /// 表示中のチャットタブ内の未読の最後の発言を既読済に更新する
    /// </summary>
    void OnRefreshAlreadyReadTab();

    /// <summary>
    /// メッセージ発言時のダイアログメッセージを生成する
    /// </summary>
    string GenerateDialogMessage(string objectWord, ChatPanelView.DialogMessageType dialogType);

    /// <summary>
    /// Overload without an argument; unlike the one above, it does not take the message to check.
    /// </summary>
    bool OnCheckMessageEmpty();

    /// <summary>
    /// 入力設定をキャンセルする
    /// </summary>
    void CancelInputSetting();

    /// <summary>
    /// Moves to the profile of the given user.
    /// </summary>
    void MoveUserProfile(int userId);

    /// <summary>
    /// isHide sets the chat's visibility and isHideButton the chat button's, each on its own.
    /// </summary>
    void HideChat(bool isHide, bool isHideButton);
}
