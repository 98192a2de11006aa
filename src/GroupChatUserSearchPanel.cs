/*
 * Drives the panel where a user types a name to search for someone to invite. Start sets up
 * labels, button handlers and the input field, with the execute button off until the input holds
 * text; Open supplies the two event interfaces and shows the panel. Searches are sent to
 * eventInterface, and a failure comes back through OnErrorUserSearch.
 */
using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// 招待するユーザーの検索パネル
/// </summary>
public class GroupChatUserSearchPanel : NGUIBase
{
    /// <summary>
    /// 戻るボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton closeButton;

    /// <summary>
    /// Title Label
    /// </summary>
    [SerializeField]
    private UILabel titleLabel;

    /// <summary>
    /// キャンセルボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton cancelButton;

    /// <summary>
    /// 実行ボタン
    /// </summary>
    [SerializeField]
    private NGUIButton executeButton;

    /// <summary>
    /// ユーザーネーム入力欄.
    /// </summary>
    [SerializeField]
    private UIInput userNameInputField;

    /// <summary>
    /// グループチャットのイベントインターフェース.
    /// </summary>
    private IGroupChatViewEvent eventInterface;

    /// <summary>
    /// グループチャットと個別チャット共通インターフェース
    /// </summary>
    private IChatViewEvent validateInterface;

    /// <summary>
    /// 初期化
    /// </summary>
    private void Start()
    {
        this.titleLabel.text = TermDefinition.Instance.SearchInviteUser;

        // ボタンDelegate書き変え
        this.cancelButton.Text = TermDefinition.Instance.Cancel;
        this.cancelButton.SetOnClickDelegate(this.OnCloseButtonClick);
        this.closeButton.SetOnClickDelegate(this.OnCloseButtonClick);
        this.executeButton.Text = TermDefinition.Instance.Confirm;
        this.executeButton.SetOnClickDelegate(this.OnExecuteButtonClick);
        // Starts disabled; OnChangeInput turns it on only once the input holds more than blank
        // text.
        this.executeButton.Button.isEnabled = false;

        //検索文字が表示される欄をセット
        this.userNameInputField.label.multiLine = false;
        // The limit of 12 is also inserted into the placeholder text, so both always show the same
        // number.
        this.userNameInputField.characterLimit = 12;
        this.userNameInputField.defaultText = string.Format(TermDefinition.Instance.UserSearchLabelDefaultText, this.userNameInputField.characterLimit);
        this.userNameInputField.onReturnKey = UIInput.OnReturnKey.Default;
        // NGUI finds the handler by its method name, so renaming OnChangeInput silently breaks
        // this hookup.
        EventDelegate eventDelegate = new EventDelegate(this, "OnChangeInput");
        this.userNameInputField.onChange.Add(eventDelegate);
    }

    /// <summary>
    /// オープンする
    /// </summary>
    /// <param name="groupChatEvent">グループチャットのイベントインターフェース.</param>
    /// <param name="validateInterface">チャット共通処理インターフェース.</param>
    public void Open(IGroupChatViewEvent groupChatEvent, IChatViewEvent validateInterface)
    {
        // Set before the input is cleared below, so any onChange callback that clearing causes can
        // already use validateInterface.
        this.eventInterface = groupChatEvent;
        this.validateInterface = validateInterface;

        // テキスト初期形成
        this.userNameInputField.value = string.Empty;
        this.gameObject.SetActiveSelf(true);
    }

    /// <summary>
    /// ユーザー検索パネルを閉じる
    /// </summary>
    public void ClosePanel()
    {
        // Rebuilds the placeholder with the same format and character limit that Start used.
        this.userNameInputField.defaultText = string.Format(TermDefinition.Instance.UserSearchLabelDefaultText, this.userNameInputField.characterLimit);
        this.gameObject.SetActiveSelf(false);
    }

    /// <summary>
    /// 戻るボタン.
    /// </summary>
    /// <param name="button">Button.</param>
    private void OnCloseButtonClick(NGUIButton button)
    {
        this.ClosePanel();
    }

    /// <summary>
    /// 検索実行ボタン
    /// </summary>
    /// <param name="button">Button.</param>
    private void OnExecuteButtonClick(NGUIButton button)
    {
        //ユーザー名を取得
        var userName = this.userNameInputField.value;

        //名前が空,もしくは空白のみの時
        if (this.validateInterface.OnCheckMessageEmpty(userName))
        {
            GameModel.Current.Dialog.ShowErrorDialog("[#FF3C3C]" + TermDefinition.Instance.UserSearchEmptyWarningUserName, null, () =>
            {
                GameModel.Current.CloseDialog();
            });

            return;
        }

        //name入力欄に問題がない時
        this.eventInterface.OnSearchUser(userName);
    }

    /// <summary>
    /// ユーザー検索に失敗した時.見当たらなかった時.
    /// </summary>
    public void OnErrorUserSearch()
    {
        // Reads the input again so the error message names the name that was searched for.
        var userName = this.userNameInputField.value;
        GameModel.Current.Dialog.ShowErrorDialog(string.Format(TermDefinition.Instance.UserSearchNotFoundErrorMessage, userName), null, ()=> {
                GameModel.Current.CloseDialog();
        });
    }

    /// <summary>
    /// 入力欄が入力された時.
    /// 文字列がない場合,実行ボタンを押せなくする.
    /// </summary>
    private void OnChangeInput()
    {
        var userName = this.userNameInputField.value;
        //名前が空,もしくは,全角空文字,半角・タブ・改行のみの時
        if (this.validateInterface.OnCheckMessageEmpty(userName))
        {
            this.executeButton.Button.isEnabled = false;
        }
        else
        {
            //名前が空じゃない時
            this.executeButton.Button.isEnabled = true;
        }
    }
}
