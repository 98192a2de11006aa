/// <summary>
/// チャットのグループ情報編集パネルのビュー
/// </summary>
using System;
using System.Collections.Generic;
using Solleren.Extensions;
using Solleren.IteratorTasks;
using Solleren.IteratorTasks.Implement;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

using UnityEngine;

using Task = Solleren.IteratorTasks.Task;

public abstract class ChatEditPanel : NGUIBase
{
    #region Inspectorで設定する値
    /// <summary>グループ詳細入力フィールド背景初期の高さ</summary>
    [Header("グループ詳細入力フィールド背景初期の高さ")]
    [SerializeField]
    protected int inputGroupDetailBgMinHeight = 41;

    /// <summary>グループ詳細入力エリア背景初期の高さ</summary>
    [Header("グループ詳細入力エリア背景初期の高さ")]
    [SerializeField]
    protected int groupDetailBgMinHeight = 100;

    /// <summary>保存ボタン</summary>
    [SerializeField]
    protected NGUIButton saveButton;

    /// <summary>編集画面を閉じるボタン</summary>
    [SerializeField]
    protected NGUIButton closePanelButton;

    /// <summary>グループ詳細入力フィールド系見出し</summary>
    [SerializeField]
    protected UILabel groupDetailSectionLabel;

    /// <summary>グループ詳細</summary>
    [SerializeField]
    protected UIInput inputGroupDetail;

    /// <summary>グループ詳細入力フィールド系背景</summary>
    [SerializeField]
    protected UISprite inputGroupDetailBackground;

    /// <summary>グループ詳細入力エリア背景</summary>
    [SerializeField]
    protected UISprite groupDetailBackground;

    /// <summary>メンバー選択系見出し</summary>
    [SerializeField]
    protected UILabel memberSelectSectionLabel;

    /// <summary>メンバー選択リスト系全体背景</summary>
    [SerializeField]
    protected UISprite memberSelectViewBackground;

    /// <summary>メンバー選択にある背景色</summary>
    [SerializeField]
    protected UISprite groupMemberTableBackground;

    /// <summary>メンバーリスト</summary>
    [SerializeField]
    protected UITable groupMemberTable;

    /// <summary>リストが格納されている親</summary>
    [SerializeField]
    protected GameObject memberSelectView;

    /// <summary>スクロール可能エリア</summary>
    [SerializeField]
    protected UIScrollView scrollArea;

    /// <summary>メンバーリスト1行分の高さ</summary>
    [SerializeField]
    [Header("リストのアイテム1つの高さ")]
    protected int groupMemberColumnHeight = 68;

    /// <summary>メンバーリストのマージン </summary>
    [SerializeField]
    [Header("MemberSelectViewとGroupDetailViewの間の隙間のサイズ")]
    protected int uiMergin = 4;

    /// <summary>グループ詳細入力欄の初期のテキストの高さ</summary>
    [SerializeField]
    [Header("グループ詳細入力欄の初期のテキストの高さ")]
    protected int defaultTextHeight = 22;

    /// <summary>メンバーリスト系の背景</summary>
    [SerializeField]
    [Header("リスト格納部を含めた背景の最小の高さ")]
    protected int memberSelectViewBackgroundMinHeight = 204;

    /// <summary>メンバー画像の背景</summary>
    [SerializeField]
    [Header("リスト格納部の最小の高さ")]
    protected int groupMemberTableBackgroundMinHeight = 92;

    /// <summary>デフォルトで表示できるリスト数</summary>
    [SerializeField]
    [Header("背景を拡張しなくても表示できるリスト数")]

    protected int defaultListNum = 1;

    //--------------------------------------------------------------------------
    #endregion

    protected readonly Color bgColorForEditorPanel = new Color(  223 / 255f, 226 / 255f, 214 / 255f, 1);
    /// <summary>
    /// Open assigns this as the panel's local position each time it opens, after RefreshView has
    /// run.
    /// </summary>
    protected readonly Vector3 viewPosition = new Vector3(-6f, 30, 0f); 

    /// <summary>リスト要素名</summary>
    protected const string listItemStoreName = "ListItemStore";

    /// <summary>
    /// 入力グループ詳細文字数上限
    /// </summary>
    protected const int maxInputGroupDescriptionCharLimit = 200;

    protected GameObject editMemberListItemPrefab;

    /// <summary>
    /// Loaded once in Initialize from Resources; Open instantiates a fresh group-name tab from it
    /// under the shared tab table, and ClosePanel destroys that instance.
    /// </summary>
    protected GameObject chatTabBtnPrefab;

    /// <summary>
    /// グループ名用入力欄
    /// </summary>
    protected ChatTabButton groupNameInputTabButton;

    /// <summary>
    /// グループ詳細用入力欄の当たり判定
    /// </summary>
    protected BoxCollider inputGroupDetailBoxCollider;
    /// <summary>
    /// 現在のグループごとのビューに関連する情報
    /// </summary>
    protected GroupChatInfo currentGroupChatInfo;

    /// <summary>
    /// GroupChatViewのイベント
    /// </summary>
    protected IGroupChatViewEvent eventInterface;

    /// <summary>
    /// Chatのバリデーション処理
    /// </summary>
    protected IChatViewEvent validateInterface;

    /// <summary>
    /// Panelをクローズ時に呼ばれる。
    /// グループごとの設定を行う。
    /// </summary>
    protected Action setDefaultActiveSetting;

    /// <summary>
    /// チャットビュー取得用
    /// </summary>
    protected GroupChatView.ChatPanelViewParts panelViewParts;

    /// <summary>
    /// メンバーリスト要素の格納先
    /// </summary>
    protected GameObject listItemStore;

    /// <summary>
    /// 編集モードか
    /// </summary>
    protected bool isEditMode = false;

    /// <summary>
    /// 追加したメンバーがいること
    /// </summary>
    protected bool isInviteMemberExists = false;

    /// <summary>
    /// パネルの表示
    /// </summary>
    public bool IsOpened
    {
        // Mirrors the GameObject's active state, which Open sets to true and ClosePanel sets to
        // false.
        get { return Utility.IsActive(gameObject); }
    }

    /// <summary>
    /// 1グループに登録できる最大のメンバー数
    /// </summary>
    protected virtual int MaxMemberNum
    {
        // Returns 0 unless a derived panel overrides it.
        get { return 0; }
    }

    /// <summary>
    /// 現在のリストのメンバー数
    /// </summary>
    protected virtual int CurrentMemberNum
    {
        // UpdateMemberSelectViewBgHeight multiplies the row height by this count, so with the base
        // value of 0 and the default defaultListNum of 1 the computed heights fall below the
        // minimums and are clamped back to them.
        get { return 0; }
    }

    /// <summary>
    /// パネルの初期化処理.
    /// </summary>
    /// <param name="panelViewParts">チャットビュー取得用</param>
    /// <param name="eventInterface">GroupChatViewのイベント</param>
    /// <param name="validateInterface">Chatのバリデーション処理</param>
    /// <param name="setDefaultActiveSetting">Panelをクローズ時に呼ばれる。</param>
    public void Initialize(GroupChatView.ChatPanelViewParts panelViewParts,
                                         IGroupChatViewEvent eventInterface,
                                         IChatViewEvent validateInterface,
                                         Action setDefaultActiveSetting)
    {
        // Initialize must run before Open or any button handler, because those use the interfaces,
        // the close action, the tab prefab and the detail collider stored here without null
        // checks.
        this.panelViewParts = panelViewParts;
        this.eventInterface = eventInterface;
        this.validateInterface = validateInterface;
        this.setDefaultActiveSetting = setDefaultActiveSetting;
        // Caps the group detail text at 200 characters inside the input itself, before any
        // validation in the save path.
        inputGroupDetail.characterLimit = maxInputGroupDescriptionCharLimit;
        memberSelectSectionLabel.text = TermDefinition.Instance.GroupChatTitleLabelForMemberSelect;
        groupDetailSectionLabel.text = TermDefinition.Instance.GroupChatTitleLabelForGroupDescription;
        inputGroupDetail.label.text = TermDefinition.Instance.GroupChatInputGuideDescription;

        closePanelButton.Text = string.Empty;
        closePanelButton.SetOnClickDelegate(OnEditPanelCloseButton);

        saveButton.SetOnClickDelegate(OnEditPanelSaveButton);
        // A maxLineCount of 0 lets the detail label keep growing line by line, which
        // OnGroupNameInputChange relies on when it resizes the backgrounds from the label height.
        inputGroupDetail.label.maxLineCount = 0;

        // Unityのモードによって動作が異なるためEventDelegateを作って登録する
        var onChanged = new EventDelegate(this, "OnGroupNameInputChange");
        // The delegate is resolved by the method name string and is attached to the group detail
        // input's onChange, so renaming OnGroupNameInputChange without changing this string
        // silently stops the resizing.
        this.inputGroupDetail.onChange.Add(onChanged);

        chatTabBtnPrefab = Resources.Load("NGUI/Chat/GroupChatTabBtn") as GameObject;
        // Fetched once here; OnGroupNameInputChange resizes this collider each time the detail
        // text changes.
        inputGroupDetailBoxCollider = inputGroupDetail.GetComponent<BoxCollider>();

        // Prafabの格納先が無い場合には作成する。
        if (listItemStore == null)
        {
            // GameObject.Find only sees active objects with this exact name, so an existing store
            // is reused and a new empty object is created only when none is found.
            listItemStore = GameObject.Find(listItemStoreName);
            if (listItemStore == null)
            {
                listItemStore = new GameObject(listItemStoreName);
            }
        }

        // Called last so that a derived panel's setup sees every field above already assigned.
        this.OnInitialize();
    }

    /// <summary>
    /// パネルのオープン処理
    /// </summary>
    /// <param name="groupChatInfo">グループごとの情報</param>
    /// <param name="isEditMode">編集モードか</param>
    public void Open(GroupChatInfo groupChatInfo, bool isEditMode)
    {
        // Activated first so the widgets touched below belong to an active panel.
        Utility.SetActiveSelf(gameObject, true);
        currentGroupChatInfo = groupChatInfo;
        this.isEditMode = isEditMode;
        // Tints the shared chat message background with the editor colour while this panel is
        // open.
        panelViewParts.messageBackground.color = bgColorForEditorPanel;
        // RefreshView runs before the name and detail inputs are filled, so a derived panel
        // building its member list here cannot read those inputs.
        RefreshView(panelViewParts, currentGroupChatInfo);
        transform.localPosition = viewPosition;
        // A new tab is created on every Open and only ClosePanel destroys it and clears this
        // field, so each Open should be paired with one ClosePanel.
        groupNameInputTabButton = NGUIUtility.CreateUI<ChatTabButton>(panelViewParts.tabButtonTable.gameObject, chatTabBtnPrefab);

        //保存されているグループ名を設定
        UIInput groupNameInput = groupNameInputTabButton.GetComponentInChildren<UIInput>();
        groupNameInput.value = groupChatInfo.GroupInfo.Name;

        inputGroupDetail.value = groupChatInfo.Brief;

        // Repositions the tab table so the new tab has its final place before the simulated click
        // centres it.
        panelViewParts.tabButtonTable.Reposition();
        // グループ名入力欄を選択させる。
        groupNameInputTabButton.GetComponent<UICenterOnClickWithinArea>().OnClick();
    }

    /// <summary>
    /// 現在の所属グループの情報を再設定する
    /// </summary>
    /// <param name="newCurrentGroupChatInfo">新しい所属グループの情報</param>
    public void RefreshCurrentGroupChatInfo(GroupChatInfo newCurrentGroupChatInfo)
    {
        // Only swaps the reference and redraws nothing; the completion handlers and
        // SaveGroupChatInfo read the group name, id and type from this field.
        currentGroupChatInfo = newCurrentGroupChatInfo;
    }

    /// <summary>
    /// グループ作成完了処理
    /// </summary>
    public void OnCompleteAddNewGroup()
    {
        // ClosePanel clears the inputs and destroys the tab but leaves currentGroupChatInfo
        // untouched, so the dialog below can still use the group name.
        ClosePanel();

        var dispType = currentGroupChatInfo.GroupInfo.DispGroupType;
        var msg = string.Empty;

        // ディスプレイタイプが「PrivateChatGroup」の場合は表示メッセージが変わる
        if (dispType == ChatDispGroupType.PrivateChatGroup)
        {
            msg = TermDefinition.Instance.PrivateChatCreateEndConfirmText;
            // When the flag is set, the invite notice is appended after a blank line made of two
            // newlines.
            if (isInviteMemberExists)
                msg += "\n\n" + TermDefinition.Instance.PrivateChatCreateEndConfirmInviteText;
        }
        else
        {
            msg = TermDefinition.Instance.GroupChatCreateEndConfirmText;
        }
        // The chosen text is used as a format string whose {0} receives the group name.
        GameModel.Current.Dialog.ShowCloseDialog(
            TermDefinition.Instance.ConfirmationDialogTitle,
             string.Format(msg, currentGroupChatInfo.GroupInfo.Name));

        // Ends the indicator that the save confirmation callback began; every completion and error
        // handler here ends it once.
        GameModel.Current.IndicatorController.EndIndicator();
    }

    /// <summary>
    /// グループ作成失敗時の処理
    /// </summary>
    public void OnErrorAddNewGroup()
    {
        // Only the indicator is ended: the panel stays open with its inputs intact, so the user
        // can press save again.
        GameModel.Current.IndicatorController.EndIndicator();
    }

    /// <summary>
    /// グループ編集完了処理
    /// </summary>
    public void OnCompleteEditGroup()
    {
        // Same order as the add case: close first, then report with the name kept in
        // currentGroupChatInfo.
        ClosePanel();
        GameModel.Current.Dialog.ShowCloseDialog(
            TermDefinition.Instance.ConfirmationDialogTitle,
            string.Format(TermDefinition.Instance.GroupMenuEditEndConfirmText, currentGroupChatInfo.GroupInfo.Name));
        GameModel.Current.IndicatorController.EndIndicator();
    }

    /// <summary>
    /// グループ編集失敗時の処理
    /// </summary>
    public void OnErrorEditGroup()
    {
        GameModel.Current.IndicatorController.EndIndicator();
    }

    /// <summary>
    /// 表示切替処理.
    /// </summary>
    /// <param name="panelViewParts">チャットビュー取得用</param>
    /// <param name="groupChatInfo">グループごとの情報</param>
    protected virtual void RefreshView(GroupChatView.ChatPanelViewParts panelViewParts, GroupChatInfo groupChatInfo)
    {

    }

    /// <summary>
    /// 初期化時、継承先のクラスで使用するため用意
    /// </summary>
    protected virtual void OnInitialize()
    {
    }

    /// <summary>
    /// メンバーリストから要素を削除する
    /// </summary>
    protected virtual void ClearMemberObjects()
    {
    }

    /// <summary>
    /// 現在リストに入っているメンバーを取得する
    /// </summary>
    /// <returns>現在のメンバーの情報</returns>
    protected virtual List<GroupChatMemberInfo> GetMembers()
    {
        // The base null becomes the MemberList of the saved GroupChatInfo unless a derived panel
        // overrides this.
        return null;
    }

    /// <summary>
    /// グループ編集の確認を行うMessageを取得する。
    /// </summary>
    /// <returns>確認メッセージの定義</returns>
    protected virtual string GetEditConfirmMessage()
    {
        // An empty format string yields an empty confirmation text in OnEditPanelSaveButton unless
        // overridden.
        return string.Empty;
    }

    /// <summary>
    /// グループ作成の確認を行うMessageを取得する。
    /// </summary>
    /// <returns>確認メッセージの定義</returns>
    protected virtual string GetCreateGroupConfirmMessage()
    {
        return string.Empty;
    }

    /// <summary>
    /// 自動でメンバー参加するかどうか。
    /// </summary>
    /// <returns>自動参加するか。指定しない場合はnullを返す。</returns>
    protected virtual bool? IsAutoJoinNewMember()
    {
        // Null means unspecified and is passed through unchanged to AutoInviteNewMemberFlg.
        return null;
    }

    /// <summary>
    /// 保存ボタンを押した時の処理
    /// </summary>
    protected void OnEditPanelSaveButton(NGUIButton btn)
    {
        //グループ名取得
        string inputValue = groupNameInputTabButton.GetComponentInChildren<UIInput>().value;

        //グループ詳細取得
        string inputGroupDetail = this.inputGroupDetail.value;

        //制御文字によるエスケープ処理は後で行うのでここでは行わない。

        if (validateInterface.OnCheckMessageEmpty(inputValue))
        {
            //未入力エラー表示
            GameModel.Current.Dialog.ShowErrorDialog("[#FF3C3C]" + TermDefinition.Instance.GroupChatSendEmptyWarningGroupName, null, () => GameModel.Current.CloseDialog());
            // Returning here skips the detail check, so at most one error dialog appears for each
            // press.
            return;
        }

        // The detail is checked only after the name has passed.
        if (validateInterface.OnCheckMessageEmpty(inputGroupDetail))
        {
            GameModel.Current.Dialog.ShowErrorDialog("[#FF3C3C]" + TermDefinition.Instance.GroupChatSendEmptyWarningGroupDetail, null, () => GameModel.Current.CloseDialog());
            return;
        }

        //確認メッセージ
        var message = !isEditMode ? string.Format(GetCreateGroupConfirmMessage(), inputValue) : string.Format(GetEditConfirmMessage(), inputValue);

        //確認メッセージ後、グループ情報更新
        GameModel.Current.ShowConfirmDialog(message, TermDefinition.Instance.ConfirmationDialogTitle, () =>
        {
            // Runs only after the user accepts, using the name and detail captured when save was
            // pressed, not the inputs' values at acceptance time.
            GameModel.Current.IndicatorController.BeginIndicator();

            //グループ情報保存処理
            this.SaveGroupChatInfo(inputValue, inputGroupDetail);
        });
    }

    /// <summary>
    /// グループ情報を保存する
    /// </summary>
    /// <param name="inputValue">グループ名</param>
    /// <param name="inputGroupDetail">グループ詳細</param>
    protected void SaveGroupChatInfo(string inputValue, string inputGroupDetail)
    {
        // エスケープ処理
        inputValue = validateInterface.OnReplaceHTMLTagIdentifier(inputValue);
        // For each field the HTML tag replacement runs before the line break replacement.
        inputValue = validateInterface.OnReplaceLineBreakCode(inputValue);
        
        inputGroupDetail = validateInterface.OnReplaceHTMLTagIdentifier(inputGroupDetail);
        inputGroupDetail = validateInterface.OnReplaceLineBreakCode(inputGroupDetail);

        // Only the name, brief, members, creator and auto-invite flag come from this panel; the
        // id, display type and shout flag are copied from the current group, and the creator is
        // the current user even when editing.
        var groupChatInfo = new GroupChatInfo
        {
            GroupInfo = new ChatGroupInfo(
                currentGroupChatInfo.GroupInfo.IdentifierId,
                inputValue,
                currentGroupChatInfo.GroupInfo.DispGroupType,
                currentGroupChatInfo.GroupInfo.CanShout
                ),
            Brief = inputGroupDetail,
            MemberList = GetMembers(),
            CreateUserId = GameModel.Current.User.SimpleUser.UserId,
            AutoInviteNewMemberFlg = IsAutoJoinNewMember()
        };

        // The isEditMode value given to the last Open decides which event receives the new info.
        if (isEditMode)
        {
            eventInterface.OnEditGroup(groupChatInfo);
        }
        else
        {
            eventInterface.OnAddNewGroup(groupChatInfo);
        }
    }

    /// <summary>
    /// スクロールエリアのcolliderをメンバーセレクト、グループ詳細の高さから取得し、サイズ変更する
    /// </summary>
    protected void UpdateScrollArea()
    {
        // The width is the z component of the scroll panel's final clip region; the height adds
        // both section backgrounds and the margin between them.
        var width = scrollArea.panel.finalClipRegion.z;
        var height = memberSelectViewBackground.height + groupDetailBackground.height + uiMergin;

        var boxCollider = scrollArea.gameObject.GetComponent<BoxCollider>();
        var boxCenter = boxCollider.size;
        var scrollSize = new Vector3(width, height, 0);
        // Although named boxCenter, that value is the collider's old size, so this is the growth
        // in size.
        var sizeDiff = scrollSize - boxCenter;
        var center = boxCollider.center;
        // Moving the centre down by half the growth keeps the top edge in place: an old size.y of
        // 300 with centre.y -150 (top at 0) growing to 400 gives centre.y -200, so the top stays
        // at 0.
        var centerY = center.y - sizeDiff.y * 0.5f;
        boxCollider.size = scrollSize;
        // x and z of the centre are reset to 0 while only y keeps the shifted value.
        boxCollider.center = new Vector3(0, centerY, 0);
    }

    /// <summary>
    /// メンバーリストの状態により、メンバーの背景の高さを計算し、設定する
    /// </summary>
    protected void UpdateMemberSelectViewBgHeight()
    {
        // メンバー情報の空白を計算し取得
        var paddingY = Mathf.FloorToInt(this.groupMemberTable.padding.y * 2f);
        // baseHeight is the height of the rows that fit without enlarging the background; e.g.
        // padding.y 2 gives paddingY 4, so with rows of 68 and defaultListNum 1 it is 72.
        var baseHeight = this.defaultListNum * (this.groupMemberColumnHeight + paddingY);
        // リストに表示させるメンバーの高さを取得し、ベースの高さの差分を計算する。
        this.memberSelectViewBackground.height =
            this.memberSelectViewBackgroundMinHeight + (this.groupMemberColumnHeight + paddingY) * this.CurrentMemberNum - baseHeight;

        // With those numbers, 3 members give 204 + 72 × 3 - 72 = 348, while 0 or 1 member gives
        // 204 or less and is clamped to the minimum.
        if (this.memberSelectViewBackground.height <= this.memberSelectViewBackgroundMinHeight)
        {
            this.memberSelectViewBackground.height = this.memberSelectViewBackgroundMinHeight;
        }

        //表示させるメンバーの高さを取得し、ベースの高さの差分を計算する。
        this.groupMemberTableBackground.height =
            this.groupMemberTableBackgroundMinHeight + (this.groupMemberColumnHeight + paddingY) * this.CurrentMemberNum - baseHeight;

        // The inner table background follows the same rule from its own minimum: 92 + 216 - 72 =
        // 236 for 3 members.
        if (this.groupMemberTableBackground.height <= this.groupMemberTableBackgroundMinHeight)
        {
            this.groupMemberTableBackground.height = this.groupMemberTableBackgroundMinHeight;
        }

        // スクロールエリアを再設定
        this.UpdateScrollArea();
    }

    /// <summary>
    /// グループ名入力時の処理
    /// </summary>
    protected void OnGroupNameInputChange()
    {
        // The previous height is kept so that the change can be applied to the member section's
        // position below.
        var beforeHeight = inputGroupDetailBackground.height;
        // The gap between the two minimum heights (100 - 41 = 59 by default) is kept constant as
        // both backgrounds grow.
        var defaultGroupBgBoxColliderHeightDiff = this.groupDetailBgMinHeight - this.inputGroupDetailBgMinHeight;
        // Grows by however much the label exceeds its default text height; e.g. a 44 label with
        // the default 22 gives 41 + 22 = 63, and the outer background becomes 63 + 59 = 122.
        inputGroupDetailBackground.height = this.inputGroupDetailBgMinHeight +
                                            (inputGroupDetail.label.height - this.defaultTextHeight);
        groupDetailBackground.height = inputGroupDetailBackground.height + defaultGroupBgBoxColliderHeightDiff;
        var detailWidth = inputGroupDetailBackground.width;
        var detailHeight = inputGroupDetailBackground.height;

        inputGroupDetailBoxCollider.size = new Vector3(detailWidth, detailHeight, 0);
        // The centre at (w/2, -h/2) places the collider's top-left corner at the widget's local
        // origin, so it spans the whole background downwards.
        inputGroupDetailBoxCollider.center = new Vector3(detailWidth * 0.5f, detailHeight * -0.5f, 0);

        // 以前の値と比較して、何ピクセル変動があったか計算する。
        var variationHeight = inputGroupDetailBackground.height - beforeHeight;
        var memberViewPosition = memberSelectView.transform.localPosition;

        // memberSelectViewを何ピクセル下げるか計算する。
        memberViewPosition.y -= variationHeight;
        memberSelectView.transform.localPosition = memberViewPosition;

        // The scroll collider is recomputed because groupDetailBackground.height, part of its
        // height, has just changed.
        this.UpdateScrollArea();
    }


    /// <summary>
    /// 編集用パネルを閉じるボタン押下時の処理
    /// </summary>
    protected void OnEditPanelCloseButton(NGUIButton button)
    {
        ClosePanel();
    }

    /// <summary>
    /// 編集用パネルを閉じる処理
    /// </summary>
    protected void ClosePanel()
    {
        // The owner is notified first, before the inputs are cleared and the tab is destroyed.
        eventInterface.OnCloseGroupChatEditPanel();

        //入力値初期化
        inputGroupDetail.value = string.Empty;

        //タブを一つ残して後は破棄
        groupNameInputTabButton.transform.parent = null;
        Destroy(groupNameInputTabButton.gameObject);
        groupNameInputTabButton = null;

        // The list is cleared before the height update so the backgrounds are sized from the
        // emptied list.
        ClearMemberObjects();
        UpdateMemberSelectViewBgHeight();

        scrollArea.ResetPosition();
        Utility.SetActiveSelf(gameObject, false);
        // Invoked last, after deactivation, and without a null check, so Initialize must have
        // received a non-null action.
        setDefaultActiveSetting();
    }
}
