/*
 * Drives one row of a chat member list: SetUser, SetHomeVilliagePosition, SetLoginStatusIcon and
 * SetIndex fill the name button, coordinate button, status icon and row colour, and Start wires
 * both buttons. A name press opens the profile view for the stored user; a coordinate press shows
 * the world map at the stored point. When scene change confirmation is enabled, either press first
 * shows an accept/decline dialog and proceeds only on accept. The hide-chat, closing and refresh
 * actions set by the owner are run from the profile callbacks and after the map is shown, to hide,
 * close or restore the chat.
 */
using System;
using Solleren.Extensions;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using UnityEngine;

/// <summary>
/// チャットメンバーリスト１行分のビュー
/// </summary>
public class ChatMemberListItemView : NGUIBase
{
    //--------------------------------------------------------------------------
    #region Inspectorで設定する値
    /// <summary>プレイヤー名ボタン</summary>
    [SerializeField]
    protected NGUIButton playerNameButton;

    /// <summary>本拠地座標ボタン</summary>
    [SerializeField]
    protected NGUIButton homeVilliageButton;

    /// <summary>ログインステータスのアイコン</summary>
    [SerializeField]
    protected UISprite loginStatusIcon;

    /// <summary>背景</summary>
    [SerializeField]
    protected UISprite background;

    /// <summary>
    /// 背景の色 (奇数列用)
    /// </summary>
    [SerializeField]
    protected Color backgroundColorOdd = new Color(246 / 255f, 246 / 255f, 246 / 255f, 1);

    /// <summary>
    /// 背景の色 (偶数列用)
    /// </summary>
    [SerializeField]
    protected Color backgroundColorEven = new Color(216 / 255f, 216 / 255f, 216 / 255f, 1);

    #endregion
    //--------------------------------------------------------------------------

    protected bool enablesSceneChangeConfirmation;
    /// <summary>
    /// Prefix of the confirmation text; GetSceneChangeConfirmationWholeMessage concatenates it, the
    /// scene term and the move-page term, and a null prefix just contributes nothing.
    /// </summary>
    protected string sceneChangeConfirmationMessage;
    /// <summary>
    /// Called with (true, true) from the profile view's first callback and with (false, true) when
    /// the profile closes other than to the map; both calls check for null.
    /// </summary>
    protected Action<bool ,bool> hideChat;
    protected Action onClosing;
    protected Action refresh;

    /// <summary>
    ///  UserInfo構造体
    /// </summary>
    public SimpleUser UserData { get; private set; }

    /// <summary>
    ///  本拠地座標構造体
    /// </summary>
    public Point UserPosition { get; private set; }

    /// <summary>
    /// Wires both buttons and then calls the OnInitialize hook for derived rows.
    /// </summary>
    protected void Start()
    {
        playerNameButton.SetOnClickDelegate(OnUserNameButton);
        homeVilliageButton.SetOnClickDelegate(OnPositionButton);
        OnInitialize();
    }

    /// <summary>
    /// ユーザーを設定する
    /// </summary>
    /// <param name="user">ユーザーの情報</param>
    public void SetUser(SimpleUser user)
    {
        playerNameButton.Text = user.UserName;
        this.UserData = user;
    }

    /// <summary>
    /// 本拠地座標を設定する
    /// </summary>
    /// <param name="homeX">本拠地のx座標</param>
    /// <param name="homeY">本拠地のy座標</param>
    public virtual void SetHomeVilliagePosition(int? homeX, int? homeY)
    {
        // A null coordinate becomes 0 in UserPosition, but the label formats the raw nullable, so
        // (null, 5) stores (0, 5) and shows ",5".
        UserPosition = new Point(homeX == null ? 0 : (int)homeX, homeY == null ? 0 : (int)homeY);
        homeVilliageButton.Text = string.Format("{0},{1}", homeX, homeY);
    }

    /// <summary>
    /// ログインステータスのアイコンを設定する
    /// </summary>
    /// <param name="loginStatus">ログインステータス。nullの場合はアイコンが設定されない</param>
    public void SetLoginStatusIcon(LoginStatusType? loginStatus)
    {
        // A null status returns early and keeps the previous sprite; a value missing from the
        // switch also changes nothing.
        if (loginStatus == null)
        {
            return;
        }

        switch (loginStatus)
        {
            case LoginStatusType.Within24Hours:
                loginStatusIcon.spriteName = "iconLogin24h";
                break;
            case LoginStatusType.MoreThan24Hours:
                loginStatusIcon.spriteName = "iconLogin24h+";
                break;
            case LoginStatusType.Within3Days:
                loginStatusIcon.spriteName = "iconLogin3d";
                break;
            case LoginStatusType.Within7Days:
                loginStatusIcon.spriteName = "iconLogin7d";
                break;
            case LoginStatusType.Within14Days:
                loginStatusIcon.spriteName = "iconLogin14d";
                break;
            case LoginStatusType.MoreThan14Days:
                loginStatusIcon.spriteName = "iconLogin14d+";
                break;
        }
    }

    /// <summary>
    /// Chatを非表示にする処理のActionをセットする。
    /// </summary>
    public void SetHideChatAction(Action<bool, bool> hideChat)
    {
        this.hideChat = hideChat;
    }

    public void SetCallbackForWhenViewClosing(Action onClosing)
    {
        this.onClosing = onClosing;
    }

    public void SetRefreshViewAction(Action refresh)
    {
        this.refresh = refresh;
    }

    /// <summary>プレイヤーが操作したときのシーン遷移確認を行うか。チャットなどで使用する。</summary>
    public void EnableSceneChangeConfirmation(bool enables)
    {
        this.enablesSceneChangeConfirmation = enables;
    }

    public void SetSceneChangeConfirmationMessage(string message)
    {
        this.sceneChangeConfirmationMessage = message;
    }

    /// <summary>
    /// 偶数列と奇数列の背景色分け処理
    /// </summary>
    /// <param name="index"> 現在のメンバーのリスト成分 </param>
    public void SetIndex(int index)
    {
        // The index is zero-based: index 0 gets the even colour and index 1 the odd colour.
        background.color = (index % 2 != 0) ? backgroundColorOdd : backgroundColorEven;
    }

    protected virtual void OnInitialize()
    { }

    /// <summary>
    ///プレイヤーネームボタン押下時の処理
    /// </summary>
    protected void OnUserNameButton(NGUIButton button)
    {
        if (this.enablesSceneChangeConfirmation)
        {
            var message = GetSceneChangeConfirmationWholeMessage(TermDefinition.Instance.Profile);
            this.OpenConfirmationDialog(message, () => this.OpenProfileView(UserData.UserId));
        }
        else
        {
            this.OpenProfileView(UserData.UserId);
        }
    }

    /// <summary>
    /// プロフィールビューを開く。
    /// </summary>
    protected void OpenProfileView(int? userID)
    {
        // The first callback hides the chat; the second receives the state in which the profile
        // closed.
        ProfileController.OpenProfileView(userID, () =>
        {
            if (this.hideChat != null) { this.hideChat(true, true); }
        }, state =>
        {
            // The chat is closed only when the profile closed by showing the map and the current
            // scene is "Map"; in any other case it is shown again and refreshed.
            if (state == ProfileController.CloseStates.ShowedMap && GameModel.Current.GetCurrentSceneName() == "Map")
            {
                this.onClosing.TryInvoke();
                GameModel.Current.CloseChatImmediately();
            }
            else
            {
                if (this.hideChat != null) { this.hideChat(false, true); }
                this.refresh.TryInvoke();
            }
        });
    }

    /// <summary>
    /// 本拠地座標ボタン押下時の処理
    /// </summary>
    protected void OnPositionButton(NGUIButton button)
    {
        if (this.enablesSceneChangeConfirmation)
        {
            var message = GetSceneChangeConfirmationWholeMessage(TermDefinition.Instance.Map);
            this.OpenConfirmationDialog(message, () => this.MoveToWorldMapPosition(this.UserPosition));
        }
        else
        {
            MoveToWorldMapPosition(UserPosition);
        }
    }

    /// <summary>
    /// 本拠地座標に移動する
    /// </summary>
    /// <param name="p">移動先の座標</param>
    protected void MoveToWorldMapPosition(Point p)
    {
        // The map is shown in every case; the chat is closed afterwards only when the current
        // scene name is "Map".
        WorldMapController.ShowMap((int)p.X, (int)p.Y);

        if (GameModel.Current.GetCurrentSceneName() == "Map")
        {
            this.onClosing.TryInvoke();
            GameModel.Current.CloseChatImmediately();
        }
    }

    /// <summary>
    /// 移動する前に出す確認画面のメッセージを使えるものにする
    /// </summary>
    protected string GetSceneChangeConfirmationWholeMessage(string sceneName)
    {
        var terms = TermDefinition.Instance;
        return this.sceneChangeConfirmationMessage + sceneName + terms.ChatMovePageMessage;
    }

    /// <summary>
    /// 確認画面を出す
    /// </summary>
    protected void OpenConfirmationDialog(string message, Action onAccepted)
    {
        // Accept runs the action before closing the dialog; decline only closes it.
        var acceptButton = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, f =>
        {
            onAccepted.TryInvoke();
            GameModel.Current.CloseDialog();
        });
        var rejectButton = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, f =>
        {
            GameModel.Current.CloseDialog();
        });

        GameModel.Current.ShowDialog(
            message, null, acceptButton, rejectButton, CommonDialogWindow.DialogSize.SmallWide,
            CommonDialogWindow.AlignmentType.Center, TermDefinition.Instance.ConfirmationDialogTitle);
    }
}
