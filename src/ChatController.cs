/*
 * Connects a ChatModel, which holds chat data and makes the server calls, to a ChatPanelView,
 * which draws the panel and calls back through the IChatViewEvent and IGroupChatViewEvent
 * interfaces. Each server action sets stateType to a REQUEST state, and its completion handler
 * moves it to RESPONSE or ERROR before redrawing. IsRequest reads that state to refuse overlapping
 * requests. The owner calls Update each frame. Update runs a no-op until OpenChatView, then a
 * request countdown and, once the first message load has succeeded, a recomputation of whether
 * shouting is allowed. Tabs are marked read before switches, closes and profile navigation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
//--------------------------------------------

public class ChatController : IChatViewEvent , IGroupChatViewEvent
{
    /// <summary> ワールドチャットの発言可能時間をカウントするために、定義 </summary>
    public const float COUNTDOWN_START_TIME  = -1.0f;
    
    /// <summary> チャットのデータを管理するモデル </summary>
    private ChatModel chatModel;
    /// <summary> コントロールの対象になるビューのパネル </summary>
    private ChatPanelView chatView;

    /// <summary> チャットの状態 </summary>
    private CHAT_CONTROLLER_STATE_TYPE stateType;
    /// <summary> チャットの発言可能状態 </summary>
    private SHOUT_STATE_TYPE shoutStateType = SHOUT_STATE_TYPE.SHOUT_CHAT_STATE_DONT_HAVE_AUTHORITY;
    /// <summary> チャットの送受信インターバルのカウント </summary>
    private float requestCountDown = COUNTDOWN_START_TIME;
    /// <summary> チャットの送受信インターバルの秒数管理 </summary>
    private float requestWaitTime;

    /// <summary> 判定の誤差の設定値 </summary>
    private int marginTimeOfJudgment;
    /// <summary> 発言禁止時間帯の開始値 </summary>
    private DateTime startTimeCanNotShout;
    /// <summary> 発言禁止時間帯の終了値 </summary>
    private DateTime endTimeCanNotShout;

    private string remarkNumRecoveryTime;
    /// <summary> ワールドチャットの残数 </summary>
    private int remainRemarkNum = -1;

    /// <summary>
    /// Update関数にない現在時間などの情報を伝えるのに使う構造体
    /// Updateだと、比較的早い時点で使用されるデータになるので、呼び出し元のUpdateで構造体を設定する
    /// </summary>
    public struct  ChatDeliverInfo
    {
        /// <summary>
        /// UpdateStep_CheckShout compares this value with the no-shout window that InitShoutSetting
        /// built from GameModel.Current.Now, and passes it to ChatModel.IsIdleTime. The caller
        /// fills it before each Update, and Update_ChatProcess copies it into the deliverInfo field
        /// for the parameterless steps.
        /// </summary>
        public DateTime nowTime;    // 送受信で使用する時刻（送受信中は固定値）
    }
    /// <summary> Updateの処理内容を差し替えるためのデリゲート </summary>
    private delegate void UpdateChatAction(ChatDeliverInfo deliverInfo);
    /// <summary> Updateの処理内容を差し替えて、複数のStateを持てるようなPatternにする </summary>
    private UpdateChatAction updateChatProcess;
    /// <summary> リクエスト中のタイムリミット制御の処理をUpdate処理に追加する </summary>
    private Action requestCountDownProcess;

    /// <summary> 発言可能時間か計算する処理をUpdate処理に追加する </summary>
    private Action checkShoutProcess;

    #region ViewからのAction
    /// <summary> チャットのView表示成功時に実行するAction </summary>
    private Action completedOpenChat;
    /// <summary> チャットのView終了時に実行するAction </summary>
    private Action completedCloseChat;
    /// <summary> チャットを送受信した後に、新着メッセージ情報を更新するAction </summary>
    private Action<bool> updateNewChatInfo;
    /// <summary>
    /// Stored by OpenChatView. HideChat invokes it with the inverse of isHideButton so the owner
    /// can show or hide its chat button. It stays null until OpenChatView runs, and HideChat checks
    /// for that before the call.
    /// </summary>
    private Action<bool> completedEnableControlChatButton;
    #endregion ViewからのAction
    
    /// <summary> ワールドチャットの発言禁止カウント </summary>
    private float worldChatMarginTimeCounter = 0f;

    /// <summary>
    /// バックエンドコントローラのコンストラクタ
    /// </summary>
    public ChatController(ChatPanelView chatPanelView)
    {
        // All three per-frame delegates start as no-ops, so Update and Update_ChatProcess can
        // invoke them without null checks. NoneChatProcess has two overloads: the one taking
        // ChatDeliverInfo fills updateChatProcess, and the parameterless one fills the two Action
        // fields.
        updateChatProcess = NoneChatProcess;
        requestCountDownProcess = NoneChatProcess;
        checkShoutProcess = NoneChatProcess;
        // A negative countdown makes IsRequestWait false. The first OnViewInitialize therefore
        // sends a request instead of redrawing cached data.
        requestCountDown = COUNTDOWN_START_TIME;
        // The wait time, the judgment margin and the no-shout window are read from the settings
        // master once for each controller. The world-chat margin time and the reset time are read
        // from the master again at each use.
        var setting = GameModel.Current.Master.SmallMasters.Data.ChatSettingMaster;
        requestWaitTime = (float)setting.RequestWaitTime;
        // Must be assigned before InitShoutSetting, which widens the no-shout window by this many
        // seconds at each end.
        marginTimeOfJudgment = setting.MarginTimeOfJudgment;
        // Builds the no-shout window for the server date at construction. No other method in this
        // class calls InitShoutSetting, so the window stays tied to that date for the life of the
        // controller.
        InitShoutSetting(setting);
        // 発言文字のゆらぎを吸収するController
        chatValidate = new ChatValidateDecoration();
        // Chat内で、Chat以外のパネルが開いている時に制御するController
        chatMemento = new ChatMementoBeforeDecoration();

        // The shared model gets the player, alliance and alliance post before the view is wired.
        // UpdateStep_CheckShout later reads AlliancePostType from the model to decide whether
        // friendly-alliance tabs may shout.
        chatModel = GameModel.Current.Chat;
        var playerId = GameModel.Current.User.SimpleUser.UserId;
        var allianceId = GameModel.Current.User.Alliance.AllianceId;
        var allianceType = GameModel.Current.User.AlliancePostType;
        chatModel.Initialize(playerId, allianceId, allianceType);

        chatView = chatPanelView;
        // The controller registers itself as both the chat and the group-chat event handler. From
        // this point, view callbacks such as OnTapSayRemark, OnChangeTab and OnAddNewGroup reach
        // this instance.
        chatView.SetEventInterface(this, this);
    }

    /// <summary>
    /// チャット画面の状態を返す
    /// </summary>
    public CHAT_CONTROLLER_STATE_TYPE StateType
    {
        get { return stateType; }
    }
    
    public int CurrentChatTabIndex
    {
        get
        {
            // Searches the tab list with the model's current tab group and stored identifier. When
            // both are present, a tab must match both.
            var currentTabInfo = FindTargetTabInfo(chatModel.GetChatTabGroupType(), chatModel.LoadCurrentChatTabIdentifier());
            if (currentTabInfo.HasValue) return currentTabInfo.Value.Key;
            // When no tab matches, the index falls back to 0, so reads, sends and deletes then
            // target the first tab of the current group.
            return 0;
        }
    }
    
    #region チャットステートIMPL

    /// <summary>
    /// チャットの表示状態せず保持している、チャット情報
    /// </summary>
    /// <param name="footerCheckChatNewInfo"> 更新後に実行する </param>
    public void InitForEndOfFrame(Action<bool> footerCheckChatNewInfo)
    {
        // Delegates entirely to the model, which passes its result to the footer callback. The
        // footer can refresh its new-message mark this way without the panel being opened.
        chatModel.CheckAllChatOneRemark(footerCheckChatNewInfo);
    }
    
    /// <summary>
    /// チャットのView処理
    /// </summary>
    public bool OpenChatView(ChatModel.ChatTabGroupType? tabGroupType, int? identifierID, Action completedOpenChat, Action<bool> updateNewChatInfo, Action<bool> completedEnableControlChatButton)
    {
        // The callbacks are stored whether or not the open succeeds, so later HideChat calls use
        // the button callback given here.
        this.completedOpenChat = completedOpenChat;
        this.updateNewChatInfo = updateNewChatInfo;
        this.completedEnableControlChatButton = completedEnableControlChatButton;
        // The real per-frame step is installed before the view opens, even if the open then fails.
        // It stays installed until OnViewClose puts the no-op back.
        updateChatProcess = Update_ChatProcess;

        var isSucceed = chatView.OpenChatView(tabGroupType, identifierID, updateNewChatInfo);
        // completedOpenChat runs synchronously, and only when the view reports that the open
        // succeeded.
        if (isSucceed && this.completedOpenChat != null)
        {
            this.completedOpenChat();
        }
        return isSucceed;
    }

    /// <summary>
    /// チャットのフッター表示時に、フッターのチャットボタンクリックするためのController設定する
    /// </summary>
    public void EnableColliderForFooter(GameObject footer)
    {
        // Pure delegation; the footer object is handed to the view, which sets up the click
        // handling on it.
        chatView.EnableColliderForFooter(footer);
    }

    /// <summary>
    /// チャットのフッターデリゲートを無効をにする
    /// </summary>
	public void DisableColliderForFooter()
    {
        chatView.DisableColliderForFooter();
    }

    /// <summary>
    /// チャットのViewを閉じる
    /// </summary>
    public bool CloseChatView(Action completedCloseChat)
    {
        // The callback is only stored here. OnViewClose invokes it once the view has finished
        // closing.
        this.completedCloseChat = completedCloseChat;
        var isSucceed = chatView.CloseChatView();
        return isSucceed;
    }

    /// <summary>
    /// チャットのViewを即時に閉じる
    /// </summary>
    public void CloseChatViewImmediately(Action completedCloseChat)
    {
        // Same as CloseChatView, but the view is asked to close without its normal closing
        // sequence. The stored callback is still invoked from OnViewClose.
        this.completedCloseChat = completedCloseChat;
        chatView.CloseChatViewImmediately();
    }

    #region チャットとWebView
    /// <summary> チャットビューが非表示の間の動作指示（WebView時）に使われる </summary>
    private ChatMementoBeforeDecoration chatMemento;

    /// <summary>
    /// 画面遷移前の情報を保存しておく
    /// </summary>
    public void SuspendBeforeChat()
    {
        var memento = new ChatMementoBeforeDecoration.MementoInfo();
        // Records the web view and task scheduler state before chat takes over. ResumeBeforeChat
        // restores exactly these two flags.
        memento.wasWebView = GameModel.Current.WebViewController.IsActive;
        // An inactive controller is not the last word: the scene name is also checked, so being in
        // the WebView scene counts as a web view too.
        if (memento.wasWebView == false)
        {
            var name = GameModel.Current.GetCurrentSceneName();
            memento.wasWebView = name == "WebView";
        }
        memento.wasSuspendTask = GameModel.Current.Scheduler.IsSuspend;

		// A web view that was showing is hidden while chat is on screen.
		if (memento.wasWebView)
		{
            GameModel.Current.WebViewController.SetWebViewActive(false);
		}

		// Tasks that were suspended are resumed while chat is open. The saved flag lets
		// ResumeBeforeChat suspend them again afterwards.
		if (memento.wasSuspendTask)
		{
			GameModel.Current.ResumeTasks();
		}
		
        // The memento is kept by chatMemento until ResumeBeforeChat reads it back.
        chatMemento.SuspendBeforeChat(memento);
    }

    /// <summary>
    /// 画面遷移を再開させる
    /// </summary>
    public void ResumeBeforeChat()
    {
        ChatMementoBeforeDecoration.MementoInfo memento;
        // Takes back the memento saved by SuspendBeforeChat and restores only what that method
        // changed.
        chatMemento.ResumeBeforeChat(out memento);
        
        // The web view is shown again and tasks suspended again only when the memento says they
        // were in that state before chat opened.
        if (memento.wasWebView)
        {
            GameModel.Current.WebViewController.SetWebViewActive(true);
        }
        if (memento.wasSuspendTask)
        {
            GameModel.Current.SuspendTasks();
        }
    }
    #endregion
    
    /// <summary>
    /// UpdateのPollingの順番にCallされる
    /// 表示しているチャット画面を更新する処理
    /// このUpdateは、必ず最初に実行される
    /// バーチャルパッドの前なので入力を上書きしないこと (2013.10.31時点)
    /// </summary>
    public void Update(ChatDeliverInfo deliverInfo)
    {
        #region-- ワールドチャットの制限カウント動作 --

        // The world-chat cooldown counts down by frame time whatever process is installed, so it
        // keeps running while updateChatProcess is the no-op. The counter is clamped at zero. For
        // example, 0.01 seconds left with a 0.016-second frame gives -0.006, which is set back to
        // 0.
        if (0 < worldChatMarginTimeCounter)
        {
            worldChatMarginTimeCounter -= Time.deltaTime;
            if (worldChatMarginTimeCounter <= 0)
            {
                worldChatMarginTimeCounter = 0.0f;
            }
        }

        #endregion
        // Runs the installed process: NoneChatProcess before opening and after closing,
        // Update_ChatProcess while the panel is open.
        updateChatProcess(deliverInfo);
    }
    
    /// <summary>
    /// 通信中か
    /// </summary>
    public bool IsRequest()
    {
        // Only the request states listed below count as in flight. The search, invite and banish
        // request states are not listed, so this returns false while those run. Every RESPONSE,
        // ERROR and FINISH state also returns false.
        var result = false;

        switch (stateType)
        {
            // 通信中はアクセスしない
            case CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_INIT_MESSAGE:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_GET_MESSAGE:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_SAY_REMARK:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_DEL_REMARK:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_CREATE_GROUP_CHAT:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_EDIT_GROUP_CHAT:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_DEL_GROUP_CHAT:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_GET_GROUP_CHAT_INFO:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_GET_GROUP_MEMBER_LIST:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_LEAVE_GROUP_CHAT_MEMBER:
                result = true;
                break;

            // 次の処理での一覧発言要求待ちなので、falseで大丈夫
            case CHAT_CONTROLLER_STATE_TYPE.STATE_RESPONSE_GET_GROUP_MEMBER_LIST:
                break;

            // 前の処理での一覧発言要求受け取ったが、エラーが起きたので、ここでエラー処理を実行しない
            case CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_GET_GROUP_MEMBER_LIST:
                break;

        }

        return result;
    }

    /// <summary>
    /// 通信領域でエラーが発生した状態か
    /// </summary>
    public bool IsCommunicationError()
    {
        // True only for the error states listed. ERROR_INIT_MESSAGE and the search, invite and
        // banish error states are not listed, so this returns false for them.
        bool result = false;

        switch (stateType)
        {
            case CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_GET_MESSAGE:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_SAY_REMARK:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_CREATE_GROUP_CHAT:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_EDIT_GROUP_CHAT:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_DEL_REMARK:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_DEL_GROUP_CHAT:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_GET_GROUP_CHAT_INFO:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_GET_GROUP_MEMBER_LIST:
            case CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_LEAVE_GROUP_CHAT_MEMBER:
                result = true;
                break;
        }

        return result;
    }

    /// <summary>
    /// チャットのViewが表示する状態か
    /// </summary>
    public bool IsActiveOfChatPanelView()
    {
        return chatView.IsActive();
    }
    
    /// <summary>
    /// 初期化処理
    /// 1.すでに取得している値をビューに表示する
    /// 　データの取得が出来ていない状態なら、APIで取得してから処理を進める
    /// </summary>
    public bool OnViewInitialize(ChatModel.ChatTabGroupType? tabGroupType, int? identifierID)
    {
        // Refused while a request is in flight. Returning false lets the caller try again later.
        if (IsRequest()) return false;

        // Shouting is turned off first. It comes back only through UpdateStep_CheckShout, which
        // OnCompleteInitChatMessage installs after the first successful load. If that step is
        // already installed, it re-evaluates on the next frame even on the cached path below.
        chatModel.SetCanShout(false);
        chatView.SetShoutButtonEnable(chatModel.CanShout);
        chatView.SetShoutEnable(false);

        #region 通信リトライ最中に要求を行えないようにする制御
        // While the request countdown from the last request is still running, the view is rebuilt
        // from cached model data with no server call. Reopening within requestWaitTime seconds
        // therefore sends no request.
        if (IsRequestWait())
        {
            System.Collections.Generic.KeyValuePair<int , ChatModel.TabInfo> tabInfo;
            int tabIndex;
            // If the requested tab cannot be found, or none was requested and the current tab is
            // missing or a notice tab, the alliance tab group is rebuilt and its first tab is
            // chosen.
            if(TryChangeTab(tabGroupType, identifierID, out tabInfo) == false)
            {
                ChangeTabButtons(ChatModel.ChatTabGroupType.AllianceGroup);
                tabIndex = 0;
            }
            else
            {
                tabIndex = tabInfo.Key;
            }
            chatModel.ChangeTab(tabIndex);
            // The model's current tab after ChangeTab is preferred. The pair from TryChangeTab is
            // used only when the model has none, and on the fallback path that pair is a default
            // value.
            tabInfo = chatModel.GetCurrentTabInfo() ?? tabInfo;
            var unreadNum = chatModel.UnreadTotalNum;
            // -1 is passed as the new-line count because no new data arrived. The server-response
            // paths pass RefreshNewLineNum instead.
            chatView.RefreshChatInfo(tabInfo.Value, chatModel.GetChatInfoList(tabIndex), -1, unreadNum);
            chatView.SetSelectedTabButton(tabIndex);
            return true;
        }
        #endregion
        
        #region CallStart Message
        // The state and the countdown are set before sending. IsRequest then blocks overlapping
        // actions, and IsRequestWait covers a reopen shortly after.
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_INIT_MESSAGE);
        StartRequestCountDown();
        // Both branches of the callback call EndIndicator, which keeps it paired with this
        // BeginIndicator.
        GameModel.Current.IndicatorController.BeginIndicator();

        chatModel.GetChatMessage(result =>
        {
            // On a null result the indicator is ended and the error state is set.
            if (result != null)
            {
                // The alliance count and the refreshed lists are stored first, because the tab
                // lookup in OnCompleteInitChatMessage searches the model's updated tab list.
                chatModel.SetAllianceNum(result.AllianceNum);
                chatModel.RefreshChatInfoList(result.ChatInfoList, result.GroupInfoList)
                .OnComplete(resTask =>
                {
                    GameModel.Current.IndicatorController.EndIndicator();
                    // Inside this branch result is not null, so the error flag is false and the
                    // success path runs. The shout counters from the response are stored after the
                    // view has been drawn.
                    OnCompleteInitChatMessage(tabGroupType, identifierID, result == null);
                    chatModel.SetShoutConditionInfoOfResponse(new ChatShoutConditionInfo(result.ShoutConditionInfo.ShoutedCountAnHour
                                                                                       , result.ShoutConditionInfo.CanShout));
                });
            }
            else
            {
                GameModel.Current.IndicatorController.EndIndicator();
                // A null result counts as a failed load: the state becomes ERROR_INIT_MESSAGE and
                // the view is not redrawn.
                OnCompleteInitChatMessage(tabGroupType, identifierID, true);
            }
        });
        #endregion CallStart Message
        return true;
    }

    /// <summary>
    /// チャットの初期化用
    /// 指定の表示タブのインデックスを探して、これに切り替える
    /// 指定情報が見つからなかったら、アライアンスのタブを選択して、表示する
    /// </summary>
    private bool TryChangeTab(ChatModel.ChatTabGroupType? tabGroupType, int? identifierID, out KeyValuePair<int, ChatModel.TabInfo> tabInfo)
    {
        // With an explicit group or identifier, the search result decides the tab. Without one,
        // the model's current tab is reused unless it is missing or a notice tab. On success the
        // tab buttons are rebuilt for the found tab's group. On failure nothing is rebuilt and
        // tabInfo is a default pair the caller must not use.
        if (tabGroupType.HasValue || identifierID.HasValue)
        {
            var findTab = FindTargetTabInfo(tabGroupType, identifierID);
            if (findTab.HasValue == false)
            {
                tabInfo = new KeyValuePair<int, ChatModel.TabInfo>();
                return false;
            }
            tabInfo = findTab.Value;
        }
        else
        {
            var currentTabInfo = chatModel.GetCurrentTabInfo();
            //現在タブがチャットのお知らせ欄ならアライアンス欄タブを開く
            if (currentTabInfo == null || IsNoticeTypeTab(currentTabInfo.Value.Value))
            {
                tabInfo = new KeyValuePair<int, ChatModel.TabInfo>();
                return false;
            }
            tabInfo = currentTabInfo.Value;
        }

        ChangeTabButtons(tabInfo.Value.tabGroupType);
        return true;
    }

    //お知らせ欄ならtrueを返す
    private bool IsNoticeTypeTab(ChatModel.TabInfo info)
    {
        // Notice tabs are excluded as a default so that opening chat without a target does not
        // land on the notice list.
        return info.dispGroupType == ChatDispGroupType.NoticeGroup;
    }

    /// <summary>
    /// タブをグループボタンから再構築して、選択状態にするボタンのインデックスを戻す
    /// </summary>
    private int ChangeTabButtons(ChatModel.ChatTabGroupType tabGroupType)
    {
        // The model's group must change first, because GetChatTabInfoList and CurrentChatTabIndex
        // both read the model's current group. Callers compare the value returned by SetTabButtons
        // with zero.
        chatModel.ChangeTabGroup(tabGroupType);
        var tabInfoList = chatModel.GetChatTabInfoList();
        var size = chatView.SetTabButtons(tabInfoList, CurrentChatTabIndex);
        return size;
    }
    
    /// <summary>
    /// タブボタンの選択番号を探して返す
    /// </summary>
    private KeyValuePair<int, ChatModel.TabInfo>? FindTargetTabInfo(ChatModel.ChatTabGroupType? tabGroupType, int? identifierID)
    {
        // Chooses the narrowest search the arguments allow: both values must match when both are
        // given, otherwise whichever one is present. With neither it returns null, and
        // TryChangeTab treats that as not found.
        var isTab = tabGroupType.HasValue;
        var isIdentifier = identifierID.HasValue;
        if (isTab && isIdentifier)
        {
            return FindTargetTabInfo(tabGroupType.Value, identifierID.Value);
        }
        if (isTab) return FindTargetTabInfo(tabGroupType.Value);
        if (isIdentifier) return FindTargetTabInfo(identifierID.Value);
        return null;
    }

    #region FindCollection
    /// <summary>
    /// The three overloads below each give the model a predicate; which tab the model returns when
    /// several match is decided inside FindTabInfo.
    /// </summary>
    private KeyValuePair<int, ChatModel.TabInfo>? FindTargetTabInfo(ChatModel.ChatTabGroupType tabGroupType, int identifierID)
    {
        var result = chatModel.FindTabInfo(info => (info.groupIdentifierId == identifierID) && (info.tabGroupType == tabGroupType));
        return result;
    }

    private KeyValuePair<int, ChatModel.TabInfo>? FindTargetTabInfo(ChatModel.ChatTabGroupType tabGroupType)
    {
        var result = chatModel.FindTabInfo(info => info.tabGroupType == tabGroupType);
        return result;
    }

    private KeyValuePair<int, ChatModel.TabInfo>? FindTargetTabInfo(int identifierID)
    {
        var result = chatModel.FindTabInfo(info => info.groupIdentifierId == identifierID);
        return result;
    }
    #endregion FindCollection

    /// <summary>
    /// クローズボタンを押して、最後の減速などの処理終了時に、Callされる
    /// </summary>
    public bool OnViewClose()
    {
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_FINISH_CHAT);
        // The state becomes FINISH and the per-frame process is removed, so no shout check runs
        // after close. The countdown delegate itself is left as it is and resumes with the next
        // OpenChatView.
        updateChatProcess = NoneChatProcess;

        var index = CurrentChatTabIndex;
        // The current tab is marked read before the close callback, so the owner sees the updated
        // unread counts.
        AlreadyReadChatTab(index, chatView.SelectedChatTabButton);
        
        if (completedCloseChat != null)
            completedCloseChat();
        
        return true;
    }

    /// <summary>
    /// 現在、開いているチャットのタブのRemarkの更新
    /// RefreshView側で通信は、常に前回リクエストため、呼び出す時はIsRequest()が、
    /// 候補要件の１つになる
    /// </summary>
    public bool OnRefreshView(ChatDirectionType directionType, int startingRemarkId)
    {
        var index = CurrentChatTabIndex;
        // Read marks are saved before the in-flight check, so they take effect even when the
        // refresh is refused.
        AlreadyReadChatTab(index, chatView.SelectedChatTabButton);
        if (IsRequest()) return false;
        
        #region 割り込み通信による虚無りを防ぐ適応処理
        // Within the wait window and with nothing unread, the cached list is redrawn with no
        // request. If anything is unread, the request goes out even inside the window.
        if (IsRequestWait() && chatModel.UnreadTotalNum == 0)
        {            
            var unreadNum = chatModel.UnreadTotalNum;
            var tab = chatModel.GetCurrentTabInfo();
            var info = tab.Value.Value;
            chatView.RefreshChatInfo(info, chatModel.GetChatInfoList(index), -1, unreadNum);
            return true;
        }
        #endregion

        ChatModel.ChatDataActionType actionType;
        // Upward with a negative starting remark is a pull-to-refresh, and upward from a real
        // remark id loads older lines. Any other direction scrolls down. For example, Upward with
        // -1 gives PushRefresh and Upward with 120 gives UpScroll.
        if (directionType == ChatDirectionType.Upward)
        {
            actionType =
                (startingRemarkId < 0)
                ? ChatModel.ChatDataActionType.PushRefresh
                : ChatModel.ChatDataActionType.UpScroll;
        }
        else
        {
            actionType = ChatModel.ChatDataActionType.DownScroll;
        }
        
        // CurrentChatTabIndex falls back to 0, so the else branch runs only when the lookup yields
        // a negative key. That branch re-runs the full initialization for the current tab.
        if (index >= 0)
        {
            ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_GET_MESSAGE);
            StartRequestCountDown();
            GameModel.Current.IndicatorController.BeginIndicator();

            chatModel
            .GetChatMessage(index, directionType, startingRemarkId)
            .OnComplete(t => {
                // On a transport error the indicator ends and the error state is set; t.Result is
                // not read.
                if (t.Error != null)
                {
                    GameModel.Current.IndicatorController.EndIndicator();
                    OnCompleteGetChatMessage(directionType, true);
                    return;
                }
                //データ保存
                chatModel.SetShoutConditionInfoOfResponse(t.Result.ShoutConditionInfo);
                // The shout counters and the merged list are stored before
                // OnCompleteGetChatMessage redraws. The error flag passed there is false, since
                // t.Error was already checked above.
                chatModel.RefreshChatInfoList(actionType, index, t.Result.ChatInfoList)
                         .OnComplete(resTask => 
                         {
                             GameModel.Current.IndicatorController.EndIndicator();
                             OnCompleteGetChatMessage(directionType, t.Error != null);
                         });
            });
        }
        else
        {            
            var groupType = GameModel.Current.Chat.GetChatTabGroupType();
            var info      = chatModel.GetCurrentTabInfo();
            var group     = info.Value.Value;
            OnViewInitialize(groupType, group.groupIdentifierId);
        }
        return true;
    }
    
    /// <summary>
    /// 同盟通信網の一覧を押した時に、既読更新
    /// </summary>
    public void OnTapLinkAllianceList()
    {
        var index = CurrentChatTabIndex;
        AlreadyReadChatTab(index, chatView.SelectedChatTabButton);
    }

    /// <summary>
    /// 発言のリクエスト処理
    /// チャットメッセージはサーバー側で、フィルターリングされる
    /// </summary>
    public bool OnTapSayRemark(string remarkMessage, bool shout)
    {
        // Returns false without sending when a request is in flight or there is no tab. True means
        // either a send has started or a confirm dialog is waiting for the player.
        var tabIndex = CurrentChatTabIndex;
        
        if (IsRequest() || tabIndex < 0) return false;
        
        #region ワールドチャット発言制限処理
        var tab = GameModel.Current.Chat.GetCurrentTabInfo();
        // World-group tabs go through the remaining-count, cooldown and line-count checks, and
        // every other tab sends at once.
        var dispFlag = tab.Value.Value.dispGroupType == ChatDispGroupType.WorldGroup;
        if (dispFlag)
        {
            // The remaining count is re-read from the model on each tap and kept in
            // remainRemarkNum for the confirm text.
            remainRemarkNum = chatModel.GetRemainRemarkNum(ChatDispGroupType.WorldGroup);
            var message = string.Empty;
            
            // A count of zero or less takes the limit branch below.
            if (0 < remainRemarkNum)
            {
                // 発言規制中
                if (worldChatMarginTimeCounter > 0)
                {
                    var masterTime = GameModel.Current.Master.SmallMasters.Data.ChatSettingMaster.WorldChatRemarkMarginTime;
                    // The cooldown error names the master's margin time. The counter itself is the
                    // one Update reduces each frame.
                    message = string.Format(TermDefinition.Instance.WorldChatRemarkMerginErrorMessage, masterTime);
                    GameModel.Current.ShowOkDialog(message);
                    return false;
                }
                // 改行数確認
                if (CheckNewLine(OnReplaceLineBreakCode(remarkMessage)))
                {
                    // 個数確認アラート表示
                    var worldName = GameModel.Current.World.WorldName;
                    // The confirm text shows the world name and the remaining count. The request
                    // is sent only when the player presses OK, so this method returns true before
                    // anything has been sent.
                    message = string.Format(TermDefinition.Instance.WorldChatRemarkConfirmMessage, worldName, remainRemarkNum);
                    GameModel.Current.ShowConfirmDialog(message, () =>
                    {
                        // OKボタン
                        GameModel.Current.IndicatorController.BeginIndicator();
                        // The indicator starts inside the OK handler, so dismissing the dialog any
                        // other way leaves no indicator running.
                        SayChatMessageRequest(tabIndex, remarkMessage, shout);
                        });
                    return true;
                }
                else
                {
                    // 改行数エラー表示
                    GameModel.Current.ShowOkDialog(TermDefinition.Instance.WorldChatNewLineErrorMessage);
                    return false;
                }
            }
            else
            {
                // 残り発言数が0の場合
                var setting = GameModel.Current.Master.SmallMasters.Data.ChatSettingMaster;
                // The error dialog shows the daily reset time from the master.
                message = string.Format(TermDefinition.Instance.WorldChatRemarkErrorDialogMessage, setting.WorldChatRemarkLimitUpdateTime);
                GameModel.Current.ShowOkDialog(message);
                remainRemarkNum = 0;
                // The count is written back to the model as 0, so later taps take this branch
                // until the model holds a new count.
                chatModel.SetRemainRemarkNum(tab.Value.Value.dispGroupType, remainRemarkNum);
                return false;
            }
        }
        #endregion ワールドチャット発言制限処理
        else
        {
            // 通常の発言リクエスト
            GameModel.Current.IndicatorController.BeginIndicator();
            SayChatMessageRequest(tabIndex, remarkMessage, shout);
        }
        return true;
    }
    
    // 発言処理
    private void SayChatMessageRequest(int tabIndex, string remarkMessage, bool isShout)
    {
        // Sets the state and the countdown, but leaves BeginIndicator to the caller. Each path of
        // the callback ends the indicator.
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_SAY_REMARK);
        StartRequestCountDown();

        chatModel.SayChatMessage(tabIndex, remarkMessage, isShout, result =>
        {
            // 入力フィールドの表示状態を閉じる
            chatView.SetShoutEnable(false);
            // The input field is closed on both success and failure, before the result is checked.
            chatView.CancelInputSetting();
            // A null result means the send failed. The error state is set and no model data
            // changes.
            if(result == null)
            {
                GameModel.Current.IndicatorController.EndIndicator();
                OnCompleteSayChatMessage(true);
                return;
            }
        
            var tab = GameModel.Current.Chat.GetCurrentTabInfo();
            var dispFlag = tab.Value.Value.dispGroupType == ChatDispGroupType.WorldGroup;
            // After a successful world-chat send, the cooldown restarts at the master's margin
            // time. Update counts it down and OnTapSayRemark checks it. The remaining count is
            // then re-read from the model.
            if (dispFlag)
            {
                // 発言後の規制カウントを有効
                worldChatMarginTimeCounter = GameModel.Current.Master.SmallMasters.Data.ChatSettingMaster.WorldChatRemarkMarginTime;
                remainRemarkNum = chatModel.GetRemainRemarkNum(tab.Value.Value.dispGroupType);
            }

            //データ保存
            chatModel.SetShoutConditionInfoOfResponse(result.ShoutConditionInfo);
            // The response list is merged into the model before OnCompleteSayChatMessage redraws
            // the list and the input field.
            chatModel.RefreshChatInfoList(ChatModel.ChatDataActionType.ActionResponse, tabIndex, result.ChatInfoList)
                     .OnComplete(resTask => 
                     {
                         GameModel.Current.IndicatorController.EndIndicator();
                         OnCompleteSayChatMessage(false);
                     });
        });
    }

    /// <summary>
    /// 改行数の確認
    /// </summary>
    private bool CheckNewLine(string remarkMessage)
    {
        // Counts the newline characters and adds one to get the number of lines. True means at
        // most two lines. For example, "a\nb" has one newline, so the count is 2 and the text is
        // accepted, while "a\nb\nc" gives 3 and is rejected. The caller passes the text through
        // OnReplaceLineBreakCode first, so the count depends on the line breaks that replacement
        // leaves.
        int count = remarkMessage
            .ToList()
            .Where(c => c.Equals('\n'))
            .Count() + 1;
        if (count < 3)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    
    /// <summary>
    /// 削除の発言リクエスト処理
    /// </summary>
    public bool OnTapDeleteRemark(ChatInfo messageInfo)
    {
        // The tab index is read before the in-flight check. The request targets that tab and the
        // given remark id.
        var index = CurrentChatTabIndex;
        if (IsRequest()) return false;
        
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_DEL_REMARK);
        StartRequestCountDown();
        // This BeginIndicator is matched by EndIndicator on both the error path and the success
        // path.
        GameModel.Current.IndicatorController.BeginIndicator();

        chatModel
        .DeleteChatMessage(messageInfo.RemarkId, index)
        .OnComplete(t => {
            if (t.Error != null)
            {
                GameModel.Current.IndicatorController.EndIndicator();
                OnCompleteDeleteChatMessage(true);
                return;
            }
            //データ保存
            chatModel.SetShoutConditionInfoOfResponse(t.Result.ShoutConditionInfo);
            // On success the shout counters and the merged list are stored before
            // OnCompleteDeleteChatMessage redraws. The error flag passed is false, since t.Error
            // was already checked above.
            chatModel.RefreshChatInfoList(ChatModel.ChatDataActionType.ActionResponse, index, t.Result.ChatInfoList)
                     .OnComplete(resTask => 
                     {
                         GameModel.Current.IndicatorController.EndIndicator();
                         OnCompleteDeleteChatMessage(t.Error != null);
                         var groupType = GameModel.Current.Chat.GetCurrentTabInfo().Value.Value.dispGroupType;
                     });
		});
        return true;
    }
    
    /// <summary>
    /// タブの切替リクエスト処理
    /// </summary>
    public bool OnChangeTab(int tabIndex, ChatTabButton preSelectedChatTabButton)
    {
        //前回データ保存
        var preTabInfo = chatModel.GetCurrentTabInfo();
        // The tab being left is marked read only when both its info and its button are known.
        if (preTabInfo != null && preSelectedChatTabButton != null)
        {
            AlreadyReadChatTab(preTabInfo.Value.Key , preSelectedChatTabButton);
        }
        // Runs before ChangeTab, so it acts on the list of the tab being left.
        chatModel.MarshalSeletectedChatInfoList();//今の表示データ退避、履歴を破棄変更。

        //切り替え
        chatModel.ChangeTab(tabIndex);
        
        // No request is sent when switching tabs: the view is redrawn from the model's cached list
        // for the new tab. The model must have a current tab here, because Value is read without a
        // check.
        var currentTabInfo = chatModel.GetCurrentTabInfo();
        var tabInfo = currentTabInfo.Value.Value;
        var unreadNum = chatModel.UnreadTotalNum;
        chatView.RefreshChatInfo(tabInfo, chatModel.GetChatInfoList(tabIndex), -1, unreadNum);
        return true;
    }

    /// <summary>
    /// チャットのタググループ選択変更して、呼ばれる
    /// IChatViewEventをインターフェースにしているので、Controllerから呼ぶこと
    /// </summary>
    public void ChangeTabGroup(ChatModel.ChatTabGroupType tabGroupType)
    {
        // Steps run in order: close the group picker, mark the old tab read, save its list, switch
        // group and then tab in the model, then rebuild the buttons and the view. The model's
        // group must change before CurrentChatTabIndex is read.
        chatView.CloseTabGroupChangeView();

        var preTabInfo = chatModel.GetCurrentTabInfo();
        if (preTabInfo != null)
        {
            AlreadyReadChatTab(preTabInfo.Value.Key , chatView.SelectedChatTabButton);
        }
        var nextTabGroup = tabGroupType;
        chatModel.MarshalSeletectedChatInfoList();//今の表示データ退避、履歴を破棄変更。

        chatModel.ChangeTabGroup(nextTabGroup);//切り替え
        // Evaluated after ChangeTabGroup, so the index is resolved against the new group; with no
        // match it is 0.
        chatModel.ChangeTab(CurrentChatTabIndex);
        var unreadNum = chatModel.UnreadTotalNum;

        var currentTabInfo = chatModel.GetCurrentTabInfo();
        var tabInfo = currentTabInfo.Value.Value;

        chatView.ResetTabButtonScrollAmount();

        var tabList = chatModel.GetChatTabInfoList();
        // tabIndex is whatever SetTabButtons returns. When that is not above 0, chatInfoList stays
        // null and the view is refreshed with no messages.
        var tabIndex = chatView.SetTabButtons(tabList, CurrentChatTabIndex);

        chatView.RefreshDisplaySettingOfTabGroup(nextTabGroup);

        List<ChatInfo> chatInfoList = null;
        if (0 < tabIndex)
        {
            chatInfoList = chatModel.GetChatInfoList(CurrentChatTabIndex);
        }

        chatView.RefreshChatInfo(tabInfo, chatInfoList, -1, unreadNum);
    }

    /// <summary> タブグループ切り替え要求を受け取った際の処理 </summary>
    public void OnChangeTabGroup(ChatModel.ChatTabGroupType nextTabGroup)
    {
        ChangeTabGroup(nextTabGroup);
    }

    /// <summary> 発言可能であるか </summary>
    public SHOUT_STATE_TYPE OnCheckShout()
    {
        // Returns the value last computed by UpdateStep_CheckShout. Before that step has run, it
        // is SHOUT_CHAT_STATE_DONT_HAVE_AUTHORITY.
        return shoutStateType;
    }

    /// <summary> 発言ボードが開いたタイミングで既読更新の処理  </summary>
    public void OnBoardViewOpen()
    {
        var index = CurrentChatTabIndex;
        AlreadyReadChatTab(index, chatView.SelectedChatTabButton);
    }
    #endregion チャットステートIMPL

    #region チャットの文字列の正規化
    /// <summary> チャット入力に使用する文字Validate </summary>
    private ChatValidateDecoration chatValidate;

    /// <summary> チャットの入力がされているか確認する </summary>
    public bool OnCheckMessageEmpty(string chatMessage)
    {
        // Emptiness is decided by the validation decorator, not by a plain length check here.
        return chatValidate.IsEmpty(chatMessage);
    }

    /// <summary>
    /// チャットの発言を反映する時に、置き換える固定文字に置き換える
    /// </summary>
    public string OnReplaceHTMLTagIdentifier(string chatMessage)
    {
        return chatValidate.ReplaceHTMLTagIdentifier(chatMessage);
    }

    /// <summary>
    /// チャットの発言に改行があったら、表示上の議要件から独自に改行を組み込めるように
    /// 改行コードを置き換える
    /// </summary>
    public string OnReplaceLineBreakCode(string chatMessage)
    {
        // OnTapSayRemark applies this replacement before counting lines, so the line limit applies
        // to the replaced text.
        return chatValidate.ReplaceLineBreakCode(chatMessage);
    }
    #endregion チャットの文字列の正規化
    
    #region 実装下書き
    
    /// <summary> 既読更新処理 </summary>
    public void OnRefreshAlreadyReadLine(int remarkId)
    {
        var index = CurrentChatTabIndex;
        // Uses the model's current tab; the remark id marks how far that tab has been read.
        chatModel.RefreshAlreadyReadLine(index, remarkId);
    }

    /// <summary> 既読更新処理 </summary>
    public void OnRefreshAlreadyReadTab()
    {
        var index = CurrentChatTabIndex;
        chatModel.RefreshAlreadyReadTab(index);
    }

    #endregion 実装下書き
    
    #region 【マクロ】グループチャット

    /// <summary> グループチャット作業の状態 </summary>
    public enum GROUP_CHAT_STATE_TYPE
    {
        /// <summary> 最初 </summary>
        GROUP_CHAT_STATE_NONE = 0,
        /// <summary> グループチャットパネルを開く時に、UIを初期化する画面のオープン </summary>
        GROUP_CHAT_STATE_OPEN_MENU,
        /// <summary> グループチャットに追加する時の処理処理の状態 </summary>
        GROUP_CHAT_STATE_WORK_ADD_GROUP,
        /// <summary> グループチャットを編集する時の状態 </summary>
        GROUP_CHAT_STATE_WORK_EDIT_GROUP,
        /// <summary> グループチャットを削除する時の状態 </summary>
        GROUP_CHAT_STATE_WORK_DEL_GROUP,

        GROUP_CHAT_STATE_TYPE_MAX,
    }

    /// <summary> グループメニューが開いている時に、メニューを開く </summary>
    public bool OnOpenGroupChatMenu()
    {
        // Shows no indicator and starts no countdown. The state is set before read marks are
        // saved. The view is told of success or failure before OnCompleteGetGroupDetail records
        // the state.
        var index = CurrentChatTabIndex;
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_GET_GROUP_CHAT_INFO);
        AlreadyReadChatTab(index, chatView.SelectedChatTabButton);
        
        chatModel.GetGroupChatInfo(index).OnComplete(t =>
        {
            if (t.Error == null)
            {
                // The group details are stored in the model first, so OnOpenEditGroup and
                // OnOpenGroupChatMemberList can later read them without a request.
                chatModel.RefreshGroupChatDetailInfo(index, t.Result.GroupChatInfo);
                chatView.GroupChatView.OnCompleteOpenGroupChatMenu(t.Result.GroupChatInfo);
            }
            else
            {
                chatView.GroupChatView.OnErrorOpenGroupChatMenu();
            }
            OnCompleteGetGroupDetail(t.Error != null);
        });
        return true;
    }
    
    /// <summary> グループチャットメンバーリストを開く </summary>
    public bool OnOpenGroupChatMemberList()
    {
        var index = CurrentChatTabIndex;
        // Reads the cached join list from the model; nothing is fetched.
        var groupChatJoinMemberList = chatModel.GetGroupChatJoinMemberInfoList(index);
        
        chatView.GroupChatView.MenuDialogPanel.OnCompleteOpenGroupChatMemberList(groupChatJoinMemberList);
        return true;
    }
    
    /// <summary> グループチャットメニューを閉じる </summary>
    public bool OnCloseGroupMenu()
    {
        return true;
    }

    /// <summary> グループチャットの追加画面を開く </summary>
    public bool OnOpenAddGroup()
    {
        var index = CurrentChatTabIndex;
        AlreadyReadChatTab(index, chatView.SelectedChatTabButton);
        // Alliance-group tabs fetch the alliance members first, and private-chat tabs open an
        // empty form at once. Any other group returns false and opens nothing.
        var tabType = GameModel.Current.Chat.GetChatTabGroupType();
        if (ChatModel.ChatTabGroupType.AllianceGroup == tabType)
        {
            ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_GET_GROUP_MEMBER_LIST);
            // -1 asks for the member list without a group. On success a new group field is
            // generated and filled, and the form gets every member except the leader.
            chatModel.GetGroupChatMemberList(-1).OnComplete(t =>
            {
                if (!t.HasError)
                {
                    // The generated field stays in the model until OnCloseGroupChatEditPanel
                    // cancels it. OnAddNewGroup reaches it through MakeRequestGroupChatMember with
                    // index -1.
                    var generatingIndex = chatModel.GenerateNewGroupChatField();
                    chatModel.RefreshGroupMemberList(generatingIndex, t.Result.MemberList);
                    var list = chatModel.GetGroupChatMemberInfoListOtherThanLeader(generatingIndex);
                    
                    // Group id -1 is the same placeholder that OnAddNewGroup passes to
                    // RefreshGroupChatDetailInfo for a group not yet created.
                    chatView.GroupChatView.OnCompleteOpenAddGroup(new GroupChatInfo()
                    {
                        GroupInfo = new ChatGroupInfo(-1, string.Empty, ChatDispGroupType.AllianceGroup, false, null),
                        Brief = string.Empty,
                        MemberList = list,
                    });
                }
                else
                {
                    chatView.GroupChatView.OnErrorOpenAddGroup();
                }
                OnCompleteGetMemberList(t.Error != null);
            });
        }
        else if(tabType == ChatModel.ChatTabGroupType.PrivateChatGroup)
        {
            chatView.GroupChatView.OnCompleteOpenAddGroup(new GroupChatInfo()
            {
                GroupInfo = new ChatGroupInfo(-1, string.Empty, ChatDispGroupType.PrivateChatGroup, false, null),
                Brief = string.Empty,
                MemberList = new List<GroupChatMemberInfo>() { },
            });
        }
        else
        {
            return false;
        }
        return true;
    }

    /// <summary> グループチャットの編集画面を開く </summary>
    public bool OnOpenEditGroup()
    {
        var index = CurrentChatTabIndex;
        // Built entirely from data cached by OnOpenGroupChatMenu. The detail's member list is
        // replaced with the members other than the leader before the panel opens.
        var groupChatJoinMemberList = chatModel.GetGroupChatMemberInfoListOtherThanLeader(index);
        
        var editGroupData = chatModel.GetGroupChatDetailInfo(index);
        editGroupData.MemberList = groupChatJoinMemberList;
        chatView.GroupChatView.MenuDialogPanel.OnCompleteOpenEditGroup(editGroupData);
        return true;
    }

    /// <summary> グループチャットの編集パネルを閉じる </summary>
    public bool OnCloseGroupChatEditPanel()
    {
        //拡張フィールドを削除
        chatModel.CancelNewGroupChatField();
        
        return true;
    }
    
    public void OnOpenInviteUserSearchPanel()
    {
        // This controller is passed as both event handlers, matching how the constructor wires
        // chatView.
        chatView.GroupChatView.UserSearchPanel.Open(this, this);
    }
    
    public bool OnAddNewGroup(GroupChatInfo groupChatInfo)
    {
        // The state is set before the request, and no indicator is shown for this call.
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_CREATE_GROUP_CHAT);

        // For alliance groups, the list is rebuilt as the admins of the generated field, marked as
        // joined, followed by the submitted members other than the leader. Private groups send the
        // list as given. The caller's GroupChatInfo is changed in place.
        if (groupChatInfo.GroupInfo.DispGroupType == ChatDispGroupType.AllianceGroup)
        {
            var request = MakeRequestGroupChatMember(-1, groupChatInfo.MemberList);
            groupChatInfo.MemberList = request;
        }
        
        chatModel.CreateGroupChat(groupChatInfo).OnComplete(t =>
        {
            //通信失敗
            if (t.Error != null)
            {
                // On failure only the edit panel is told; tabs and model stay as they were.
                chatView.GroupChatView.EditPanel.OnErrorAddNewGroup();
            }
            else
            {
                // -1 targets the newly generated field. The returned index is the new tab, which
                // is selected after the buttons are rebuilt for the current group.
                var index = chatModel.RefreshGroupChatDetailInfo(-1, t.Result.GroupChatInfo);
                var groupType = GameModel.Current.Chat.GetChatTabGroupType();
                ChangeTabButtons(groupType);
                chatModel.ChangeTab(index);
                var unreadNum = chatModel.UnreadTotalNum;
                var info = chatModel.GetCurrentTabInfo();
                var groupInfo = info.Value.Value;
                // グループチャットの時にキャッシュが残っているかもしれないので
                // 拡張フィールドを削除しない
                chatView.GroupChatView.EditPanel.RefreshCurrentGroupChatInfo(t.Result.GroupChatInfo);
                chatView.GroupChatView.EditPanel.OnCompleteAddNewGroup();
                chatView.RefreshChatInfo(groupInfo, chatModel.GetChatInfoList(index), -1, unreadNum);
                chatView.SetSelectedTabButton(index);
            }
            // Called on both paths after the view work, so the state moves from REQUEST to
            // RESPONSE or ERROR last.
            OnCompleteAddNewGroup(t.Error != null);
        });
        return true;
    }

    public bool OnEditGroup(GroupChatInfo groupChatInfo)
    {
        // The member list is rebuilt against the current tab's admins before sending, and the
        // caller's GroupChatInfo is modified in place.
        var index = CurrentChatTabIndex;
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_EDIT_GROUP_CHAT);
        var requestList = MakeRequestGroupChatMember(index, groupChatInfo.MemberList);
        groupChatInfo.MemberList = requestList;
        
        chatModel.EditGroupChat(index, groupChatInfo).OnComplete(t =>
        {
            // The view refresh waits for the chat-list merge, while OnCompleteEditGroup below runs
            // as soon as the request returns. The state can therefore read RESPONSE before the
            // panel is updated.
            if (t.Error == null)
            {
                //データ保存
                chatModel.RefreshChatInfoList(ChatModel.ChatDataActionType.ActionResponse, index, t.Result.ChatInfoList)
                    .OnComplete(resTask =>
                    {
                        chatModel.RefreshGroupChatDetailInfo(index, t.Result.GroupChatInfo);
                        var groupType = GameModel.Current.Chat.GetChatTabGroupType();
                        ChangeTabButtons(groupType);
                        chatModel.ChangeTab(index);
                        var unreadNum = chatModel.UnreadTotalNum;
                        var info = chatModel.GetCurrentTabInfo();
                        var groupInfo = info.Value.Value;
                        chatView.RefreshChatInfo(groupInfo, chatModel.GetChatInfoList(index), -1, unreadNum);
                        // The edit panel receives the submitted info with its rebuilt member list,
                        // not the group info returned by the server.
                        chatView.GroupChatView.EditPanel.RefreshCurrentGroupChatInfo(groupChatInfo);
                        chatView.GroupChatView.EditPanel.OnCompleteEditGroup();
                        chatView.ResetMessagePosition();
                        chatView.SetSelectedTabButton(index);
                    });
            }
            else
            {
                chatView.GroupChatView.EditPanel.OnErrorEditGroup();
            }
            OnCompleteEditGroup(t.Error != null);
        });
        return true;
    }

    public bool OnDeleteGroup()
    {
        var index = CurrentChatTabIndex;
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_DEL_GROUP_CHAT);

        // The tab is not removed here. OnCompleteDeleteGroup hands the removal to the menu panel
        // as an action.
        chatModel.DeleteGroupChat(index).OnComplete(t =>
        {
            OnCompleteDeleteGroup(t.Error != null);
        });
        return true;
    }

    public bool OnLeaveGroup()
    {
        var index = CurrentChatTabIndex;
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_LEAVE_GROUP_CHAT_MEMBER);
        
        // As with deletion, the tab is removed only through the action that OnCompleteLeaveGroup
        // passes to the menu panel.
        chatModel.LeaveGroupChatMember(index).OnComplete(t =>
        {
            OnCompleteLeaveGroup(t.Error != null);
        });
        return true;
    }

    public bool OnBanishGroupMember(int groupIdentifierId, int userId)
    {
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_BANISH_GROUP_MEMBER);
        // Banish, invite and search show the indicator and end it as soon as the request returns,
        // before their completion handler runs.
        GameModel.Current.IndicatorController.BeginIndicator();

        chatModel.BanishPrivateChatMember(groupIdentifierId, userId).OnComplete(t =>
        {
            GameModel.Current.IndicatorController.EndIndicator();
            OnCompleteBanishPrivateChatMember(t.HasError);
        });
        return true;
    }

    public bool OnInvitePrivateChat(int groupIdentifierId, int userId)
    {
        // The invite target is given by group identifier and user id, not by the current tab
        // index.
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_INVITE_GROUP_MEMBER);
        GameModel.Current.IndicatorController.BeginIndicator();

        chatModel.InvitePrivateChatMember(groupIdentifierId, userId).OnComplete(t =>
        {
            GameModel.Current.IndicatorController.EndIndicator();
            OnCompleteInvitePrivateChatMember(t.HasError);
        });
        return true;
    }

    public bool OnSearchUser(string userName)
    {
        // The search state set here is outside IsRequest's list, so other chat actions are not
        // blocked while it runs.
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_SEARCH_USER);
        GameModel.Current.IndicatorController.BeginIndicator();

        chatModel.SearchUserByName(userName).OnComplete(t =>
        {
            GameModel.Current.IndicatorController.EndIndicator();
            // t.Result is only read when t.HasError is false.
            OnCompleteUserSearch(t.HasError, t.HasError ? null : t.Result.UserInfo);
        });
        return true;
    }

    /// <summary>
    /// Always allows creation. The limit on the number of groups is checked separately by
    /// OnCheckGroupChatMax.
    /// </summary>
    public bool OnCheckMakeGroup(GroupChatInfo groupChatInfo)
    {
        // 施設ライセンスを所有していなくても作成できるので、チェックは不要
        return true;
    }
    #endregion 【マクロ】グループチャット

    #region サーバー通信結果
    /// <summary>
    /// チャット受信が成功した時
    /// </summary>
    private bool OnCompleteInitChatMessage(ChatModel.ChatTabGroupType? tabGroupType, int? identifierID, bool isError)
    {
        // An error sets ERROR_INIT_MESSAGE and redraws nothing. A response that arrives after the
        // state has left REQUEST_INIT_MESSAGE returns false and is ignored.
        if (isError)
        {
            ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_INIT_MESSAGE);
            return false;
        }
        //レスポンス受け取り状態だと、処理をしない
        if (stateType != CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_INIT_MESSAGE) return false;
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_RESPONSE_INIT_MESSAGE);
        
        //切り替え
        System.Collections.Generic.KeyValuePair<int , ChatModel.TabInfo> tabInfo;
        int tabIndex;
        // Chooses the tab the same way as the cached path in OnViewInitialize: the requested tab,
        // else the current non-notice tab, else the first alliance tab. After this the per-frame
        // shout check is installed.
        if(TryChangeTab(tabGroupType, identifierID, out tabInfo) == false)
        {
            ChangeTabButtons(ChatModel.ChatTabGroupType.AllianceGroup);
            tabIndex = 0;
        }
        else
        {
            tabIndex = tabInfo.Key;
        }
        chatModel.ChangeTab(tabIndex);
        tabInfo = chatModel.GetCurrentTabInfo() ?? tabInfo;
        var unreadNum = chatModel.UnreadTotalNum;

        // 受信後の発言可能フラグ確認を有効にする
        checkShoutProcess = UpdateStep_CheckShout;

        //初期化ビューの表示（専用タブのみチャット入力欄の表示有効）
        if(tabGroupType == ChatModel.ChatTabGroupType.WorldGroup && tabGroupType != null)
        {
            // InitDisplaySetting gets false only when the caller asked for the world group. A null
            // request or any other group gets true.
            chatView.InitDisplaySetting(false);
        }
        else
        {
            chatView.InitDisplaySetting(true);
        }
        
        // RefreshNewLineNum is passed here instead of -1, because this list has just come from the
        // server.
        var chatInfoList = chatModel.GetChatInfoList(tabIndex);
        chatView.RefreshDisplaySettingOfTabGroup(chatModel.GetChatTabGroupType());
        chatView.RefreshChatInfo(tabInfo.Value, chatInfoList, chatModel.RefreshNewLineNum, unreadNum);
        chatView.SetSelectedTabButton(tabIndex);
        return true;
    }

    /// <summary>
    /// チャット受信が成功した時
    /// </summary>
    private bool OnCompleteGetChatMessage(bool isError)
    {
        // Same state checks as the overload with a direction. The redraw uses the model's current
        // tab.
        if (isError)
        {
            ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_GET_MESSAGE);
            return false;
        }
        //レスポンス受け取り状態だと、処理をしない
        if (stateType != CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_GET_MESSAGE) return false;
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_RESPONSE_GET_MESSAGE);

        var theIndex = CurrentChatTabIndex;
        var chatInfoList = chatModel.GetChatInfoList(theIndex);
        var unreadNum = chatModel.UnreadTotalNum;
        var tab = chatModel.GetCurrentTabInfo();
        var tabInfo = tab.Value.Value;

        chatView.RefreshChatInfo(tabInfo, chatInfoList, chatModel.RefreshNewLineNum, unreadNum);
        return true;
    }
    
    /// <summary>
    /// チャット受信が成功した時
    /// </summary>
    private bool OnCompleteGetChatMessage(ChatDirectionType directionType, bool isError)
    {
        // A response that arrives after the state has left REQUEST_GET_MESSAGE returns false
        // without redrawing.
        if (isError)
        {
            ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_GET_MESSAGE);
            return false;
        }
        //レスポンス受け取り状態だと、処理をしない
        if (stateType != CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_GET_MESSAGE) return false;
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_RESPONSE_GET_MESSAGE);

        var theIndex = CurrentChatTabIndex;
        var chatInfoList = chatModel.GetChatInfoList(theIndex);
        var unreadNum = chatModel.UnreadTotalNum;
        var tab = chatModel.GetCurrentTabInfo();
        var tabInfo = tab.Value.Value;

        chatView.RefreshChatInfo(tabInfo, chatInfoList, chatModel.RefreshNewLineNum, unreadNum);
        return true;
    }

    /// <summary>
    /// 発言が成功した時
    /// </summary>
    private bool OnCompleteSayChatMessage(bool isError)
    {
        // Besides the message list, the input field is refreshed for the current tab.
        if (isError)
        {
            ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_SAY_REMARK);
            return false;
        }
        //レスポンス受け取り状態だと、処理をしない
        if (stateType != CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_SAY_REMARK) return false;
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_RESPONSE_SAY_REMARK);

        var theIndex = CurrentChatTabIndex;
        var chatInfoList = chatModel.GetChatInfoList(theIndex);
        var unreadNum = chatModel.UnreadTotalNum;
        var tab = chatModel.GetCurrentTabInfo();
        var tabInfo = tab.Value.Value;

        chatView.RefreshChatInfo(tabInfo, chatInfoList, chatModel.RefreshNewLineNum, unreadNum);
        chatView.RefreshInputField(theIndex, tabInfo);
        return true;
    }
    
    /// <summary>
    /// 発言の削除が成功した時
    /// </summary>
    private bool OnCompleteDeleteChatMessage(bool isError)
    {
        // Follows the same ERROR, stale-state and RESPONSE order as the other completion handlers,
        // then redraws the current tab.
        if (isError)
        {
            ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_DEL_REMARK);
            return false;
        }
        //リクエスト受け取り状態だと、処理をしない
        if (stateType != CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_DEL_REMARK) return false;
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_RESPONSE_DEL_REMARK);

        var theIndex = CurrentChatTabIndex;
        var chatInfoList = chatModel.GetChatInfoList(theIndex);
        var unreadNum = chatModel.UnreadTotalNum;
        var tab = chatModel.GetCurrentTabInfo();
        var tabInfo = tab.Value.Value;

        chatView.RefreshChatInfo(tabInfo, chatInfoList, chatModel.RefreshNewLineNum, unreadNum);
        return true;
    }

    #region グループチャットの処理

    /// <summary>
    /// グループチャットの情報を取得が成功した時
    /// </summary>
    private bool OnCompleteGetGroupDetail(bool isError)
    {
        // Only records the state. OnOpenGroupChatMenu has already told the menu view of success or
        // failure.
        if (isError)
        {
            ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_GET_GROUP_CHAT_INFO);
            return false;
        }
        //リクエスト受け取り状態だと、処理をしない
        if (stateType != CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_GET_GROUP_CHAT_INFO) return false;
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_RESPONSE_GET_GROUP_CHAT_INFO);

        return true;
    }

    /// <summary>
    /// アライアンスメンバーの一覧を取得が成功した時
    /// </summary>
    private bool OnCompleteGetMemberList(bool isError)
    {
        // Only records the state; OnOpenAddGroup has already opened the form or reported the
        // error.
        if (isError)
        {
            ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_GET_GROUP_MEMBER_LIST);
            return false;
        }
        //リクエスト受け取り状態だと、処理をしない
        if (stateType != CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_GET_GROUP_MEMBER_LIST) return false;
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_RESPONSE_GET_GROUP_MEMBER_LIST);

        return true;
    }

    /// <summary>
    /// グループチャットの作成が成功した時
    /// </summary>
    private bool OnCompleteAddNewGroup(bool isError)
    {
        // Only records the state; OnAddNewGroup has already updated the tabs and the edit panel.
        if (isError)
        {
            ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_CREATE_GROUP_CHAT);
            return false;
        }
        //リクエスト受け取り状態だと、処理をしない
        if (stateType != CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_CREATE_GROUP_CHAT) return false;
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_RESPONSE_CREATE_GROUP_CHAT);

        return true;
    }

    /// <summary>
    /// グループチャットの編集が成功した時
    /// </summary>
    private bool OnCompleteEditGroup(bool isError)
    {
        // Only records the state; the panel work in OnEditGroup may still be waiting for the list
        // merge.
        if (isError)
        {
            ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_EDIT_GROUP_CHAT);
            return false;
        }
        //リクエスト受け取り状態だと、処理をしない
        if (stateType != CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_EDIT_GROUP_CHAT) return false;
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_RESPONSE_EDIT_GROUP_CHAT);

        return true;
    }

    /// <summary>
    /// グループチャットの削除が成功した時
    /// </summary>
    private bool OnCompleteDeleteGroup(bool isError)
    {
        // The menu panel is told of the error both on failure and when the state has moved on. On
        // success it receives an action that removes the tab, selects the one before it and
        // rebuilds the buttons, and the panel runs that action.
        if (isError)
        {
            ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_DEL_GROUP_CHAT);
            chatView.GroupChatView.MenuDialogPanel.OnErrorDeleteGroup();
            return false;
        }
        //リクエスト受け取り状態だと、処理をしない
        if (stateType != CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_DEL_GROUP_CHAT)
        {
            chatView.GroupChatView.MenuDialogPanel.OnErrorDeleteGroup();
            return false;
        }
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_RESPONSE_DEL_GROUP_CHAT);
        
        // The index is captured when the response arrives, not when the panel runs the action.
        var tabIndex = CurrentChatTabIndex;
        
        var action = new Action(()=>{
            chatModel.DeleteGroupChatGroup(tabIndex);
            // For example, deleting tab 3 selects tab 2, and deleting tab 0 stays at 0, which is
            // now the next tab.
            if (0 < tabIndex) --tabIndex;
            chatModel.ChangeTab(tabIndex);
            var unreadNum = chatModel.UnreadTotalNum;
            var info = chatModel.GetCurrentTabInfo();
            var group = info.Value.Value;
            chatView.RefreshChatInfo(group, chatModel.GetChatInfoList(tabIndex), -1, unreadNum);
            ChangeTabButtons(GameModel.Current.Chat.GetChatTabGroupType());
            chatView.SetSelectedTabButton(tabIndex);
        });
        chatView.GroupChatView.MenuDialogPanel.OnCompleteDeleteGroup(action);
        // The input field is cancelled at once, before the panel runs the removal action.
        chatView.CancelInputSetting();
        return true;
    }

    /// <summary>
    /// グループチャットを脱退が成功した時
    /// </summary>
    private bool OnCompleteLeaveGroup(bool isError)
    {
        if (isError)
        {
            ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_LEAVE_GROUP_CHAT_MEMBER);
            chatView.GroupChatView.MenuDialogPanel.OnErrorOnLeaveGroup();
            return false;
        }
        //リクエスト受け取り状態だと、処理をしない
        if (stateType != CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_LEAVE_GROUP_CHAT_MEMBER)
        {
            chatView.GroupChatView.MenuDialogPanel.OnErrorOnLeaveGroup();
            return false;
        }
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_RESPONSE_LEAVE_GROUP_CHAT_MEMBER);
        
        // Same removal as for deletion, except that the selection is restored only when
        // ChangeTabButtons returns a value above 0.
        var tabIndex = CurrentChatTabIndex;
        var action = new Action(()=>{
            chatModel.DeleteGroupChatGroup(tabIndex);
            if (0 < tabIndex) --tabIndex;
            chatModel.ChangeTab(tabIndex);
            var unreadNum = chatModel.UnreadTotalNum;
            var info = chatModel.GetCurrentTabInfo();
            var group = info.Value.Value;
            chatView.RefreshChatInfo(group, chatModel.GetChatInfoList(tabIndex), -1, unreadNum);
            var tabNum = ChangeTabButtons(GameModel.Current.Chat.GetChatTabGroupType());
            if (0 < tabNum)
            {
                chatView.SetSelectedTabButton(tabIndex);
            }
        });
        chatView.GroupChatView.MenuDialogPanel.OnCompleteLeaveGroup(action);
        return true;
    }

    private bool OnCompleteUserSearch(bool isError, GroupChatMemberInfo member)
    {
        // A null member counts as a failed search.
        if (isError || member == null)
        {
            ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_SEARCH_USER);
            chatView.GroupChatView.UserSearchPanel.OnErrorUserSearch();
            return false;
        }
        //リクエスト受け取り状態だと、処理をしない
        if (stateType != CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_SEARCH_USER) return false;
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_RESPONSE_SEARCH_USER);

        // The search panel closes first. The result then goes to the private edit panel if it is
        // open, otherwise to the menu dialog if that is open; if neither is open, it is dropped.
        chatView.GroupChatView.UserSearchPanel.ClosePanel();
        if (chatView.GroupChatView.EditPanel is PrivateChatEditPanel &&
            chatView.GroupChatView.EditPanel.IsOpened)
        {
            var privateEdit = chatView.GroupChatView.EditPanel as PrivateChatEditPanel;
            // A duplicate shows an error dialog naming the user, and the member is not added.
            if (privateEdit.CheckDuplicateItem(member))
            {
                // 既に同じプレイヤーが登録されている
                var error = string.Format(TermDefinition.Instance.PrivateChatDuplicateMemberError, member.User.UserName);
                GameModel.Current.Dialog.ShowErrorDialog(error, (Task)null, ()=> {
                    GameModel.Current.CloseDialog();
                });
            }
            else
            {
                privateEdit.AddMemberList(member);
            }
        }
        else if (chatView.GroupChatView.MenuDialogPanel.IsOpened)
        {
            var menu = chatView.GroupChatView.MenuDialogPanel;
            menu.OnCompleteSearchUser(member);
        }
        return true;
    }

    private bool OnCompleteInvitePrivateChatMember(bool isError)
    {
        if (isError)
        {
            ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_INVITE_GROUP_MEMBER);
            return false;
        }
        //リクエスト受け取り状態だと、処理をしない
        if (stateType != CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_INVITE_GROUP_MEMBER) return false;
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_RESPONSE_INVITE_GROUP_MEMBER);
        
        // The menu is updated from the dialog's OK handler, and only if it is still open at that
        // moment.
        GameModel.Current.Dialog.ShowOkDialog(TermDefinition.Instance.PrivateChatInviteUserEndMessage, () =>
        {
            if (chatView.GroupChatView.MenuDialogPanel.IsOpened)
            {
                var menu = chatView.GroupChatView.MenuDialogPanel;
                menu.OnCompleteInvitePrivateChatMember();
            }
        });
        return true;
    }

    private bool OnCompleteBanishPrivateChatMember(bool isError)
    {
        if (isError)
        {
            ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_ERROR_BANISH_GROUP_MEMBER);
            return false;
        }
        //リクエスト受け取り状態だと、処理をしない
        if (stateType != CHAT_CONTROLLER_STATE_TYPE.STATE_REQUEST_BANISH_GROUP_MEMBER) return false;
        ChangeState(CHAT_CONTROLLER_STATE_TYPE.STATE_RESPONSE_BANISH_GROUP_MEMBER);
        
        // The member list is updated from the dialog's OK handler, and only when it is the
        // private-chat kind.
        GameModel.Current.Dialog.ShowOkDialog(TermDefinition.Instance.PrivateChatBanishUserEndMessage, () =>
        {
            if (chatView.GroupChatView.MemberListPanel is PrivateChatMemberListPanel)
            {
                var member = chatView.GroupChatView.MemberListPanel as PrivateChatMemberListPanel;
                member.OnCompleteBanishUser();
            }
        });
        return true;
    }
    #endregion グループチャットの処理

    /// <summary> グループチャットの所持数ライセンスのチェックに使う </summary>
    public bool OnCheckGroupChatMax()
    {
        // Returns true when the limit has been reached. Private tabs count private groups against
        // PrivateGroupChatMaxNum, and any other tab group counts GroupChat against
        // GroupChatMaxNum. For example, 5 groups with a maximum of 5 gives true.
        var tabType = GameModel.Current.Chat.GetChatTabGroupType();
        var isPrivate = tabType == ChatModel.ChatTabGroupType.PrivateChatGroup;
        var dispType = isPrivate ? ChatDispGroupType.PrivateChatGroup : ChatDispGroupType.GroupChat;
        var chatNum = chatModel.GetGroupChatNum(dispType);
        var chatMax = isPrivate ? chatModel.PrivateGroupChatMaxNum : chatModel.GroupChatMaxNum;
        return chatMax <= chatNum;
    }

    #endregion サーバー通信結果

    #region 発言確認の表現
    /// <summary> ダイアログの種類のEnum </summary>
    /// <param name="objectWord">データの置き換え文</param>
    /// <param name="dialogType">ゲーム内表現文を返す</param>
    /// <returns></returns>
    public string GenerateDialogMessage(string objectWord, ChatPanelView.DialogMessageType dialogType)
    {
        // Builds the warning text, then objectWord, then a suffix for Move, Close or Update. Any
        // other type returns the warning and the word only.
        var message = TermDefinition.Instance.ChatNotSayWarningMessage + objectWord;
        switch (dialogType)
        {
            case ChatPanelView.DialogMessageType.Move:
                message += TermDefinition.Instance.ChatMovePageMessage;
                break;
            case ChatPanelView.DialogMessageType.Close:
                message += TermDefinition.Instance.ChatCloseMessage;
                break;
            case ChatPanelView.DialogMessageType.Update:
                message += TermDefinition.Instance.ChatUpdateMessage;
                break;
            default:
                break;
        }
        return message;
    }


    /// <summary> チャットの入力がされているか確認する </summary>
    /// <returns>入力/未入力の確認結果</returns>
    public bool OnCheckMessageEmpty()
    {
        // True when the view holds no unsent text. Unlike the string overload, this reads the view
        // instead of a given message.
        return ! chatView.ExistsNotSaidMessage;
    }

    /// <summary> 入力をキャンセルするメソッドを呼び出す </summary>
    public void CancelInputSetting()
    {
        chatView.CancelInputSetting();
    }
    #endregion 発言確認の表現
    
    #region プロフィールのat
    /// <summary> 今開いているタブを既読済みにする </summary>
    /// <param name="userId">表示するプレイヤーのUserID</param>
    public void MoveUserProfile(int userId)
    {
        // The current tab is marked read before leaving. The profile controller is given
        // OnOpenMapAction and OnCompleteCloseMapAction as its open and close callbacks.
        var index = CurrentChatTabIndex;
        AlreadyReadChatTab(index, chatView.SelectedChatTabButton);
        ///プレイヤーのプロフィールへ移動する
        ///プロフィールから戻った場合、発言ボードを閉じた状態で表示する
        ProfileController.OpenProfileView(userId, OnOpenMapAction, OnCompleteCloseMapAction);
    }
    
    private void OnOpenMapAction()
    {
        // Hides both the panel and the owner's chat button.
        HideChat(true, true);
    }
    
    private void OnCompleteCloseMapAction(ProfileController.CloseStates state)
    {
        // Returning to the Map scene after the map was shown closes chat at once. Any other close
        // shows the panel and the button again.
        if (state == ProfileController.CloseStates.ShowedMap
            && GameModel.Current.GetCurrentSceneName() == "Map")
        {
            // 城画面に戻る際は、チャット画面を表示しない
            GameModel.Current.CloseChatImmediately();
        }
        else
        {
            HideChat(false, false);
        }
    }

    /// <summary> チャットOpen時にボタンを押した時に、発言ボードを表示して、ボタンの表示を変更する </summary>
    public void HideChat(bool isHide, bool isHideButton)
    {
        // The group chat view is toggled only for private and alliance tab groups. The owner's
        // button callback receives the inverse of isHideButton.
        chatView.HideChatPanelView(isHide);

        // グループチャット一覧等も表示/非表示
        var groupType = GameModel.Current.Chat.GetChatTabGroupType();
        if (groupType == ChatModel.ChatTabGroupType.PrivateChatGroup ||
            ChatModel.ChatTabGroupType.AllianceGroup == groupType)
        {
            chatView.GroupChatView.Enable(!isHide);
        }

        if (completedEnableControlChatButton != null)
        {
            completedEnableControlChatButton(!isHideButton);
        }
    }

    #endregion プロフィールのat

    #region UpdateのProcess

    private void NoneChatProcess(ChatDeliverInfo deliverInfo)
    {

    }

    private void NoneChatProcess()
    {

    }
    #endregion UpdateのProcess



    /// <summary>
    /// Update_ChatProcess copies the frame's info here so that the parameterless step
    /// UpdateStep_CheckShout can read the current time.
    /// </summary>
    private ChatDeliverInfo deliverInfo;
    /// <summary> Update内で、送信制限などの動作を実行する </summary>
    private void Update_ChatProcess(ChatDeliverInfo deliverInfo)
    {
        this.deliverInfo = deliverInfo;
        
        // The countdown runs before the shout check in each frame.
        requestCountDownProcess();
        checkShoutProcess();
    }

    /// <summary>
    /// Removes itself once the count reaches zero or less. For example, a requestWaitTime of 3
    /// reaches 0 after about 3 seconds of frames, which ends the cached-redraw window that
    /// IsRequestWait reports.
    /// </summary>
    private void UpdateStep_RequestCountDown()
    {
        requestCountDown -= Time.deltaTime;
        if (requestCountDown <= 0.0f)
        {
            requestCountDownProcess = NoneChatProcess;
        }
    }

    private void UpdateStep_CheckShout()
    {
        // Starts from CAN and applies the checks in order: time window, hourly count, idle, tab
        // group authority, tab permission. Each failing check clears isShout, and the last failing
        // check decides shoutStateType. A tab without permission therefore reports CAN_NOT_TAB
        // even inside the time window.
        var isShout = true;                                                          // 発言ボタンを制御する
        var sendStateDelegateShout = chatModel.CanShout;
        var serverTime = deliverInfo.nowTime;
        // DateTime.Compare returns a negative, zero or positive value; the time counts as inside
        // the window when start <= now < end.
        var currentTimeCompareStart = DateTime.Compare(serverTime, startTimeCanNotShout); // 発言禁止時間帯 開始判定 IsNotShout <= ServerTime < IsNotShout
        var currentTimeCompareEnd = DateTime.Compare(serverTime, endTimeCanNotShout);     // 発言禁止時間帯 終了判定 IsNotShout <= ServerTime < IsNotShout

        shoutStateType = SHOUT_STATE_TYPE.SHOUT_CHAT_STATE_CAN;

        //0時0分0秒に近い時間で待機をする時に、send状態が、発言制限時間由来で、遷移が困難になってしまったので、
        //処理を下記のように変更した
        if (0 <= currentTimeCompareStart && currentTimeCompareEnd < 0)    
        {
            // For example, master times 02:00 to 05:00 with a 300-second margin give 01:55 to
            // 05:05. At 03:00 the start comparison is positive and the end comparison negative, so
            // shouting is blocked.
            isShout = false;
            shoutStateType = SHOUT_STATE_TYPE.SHOUT_CHAT_STATE_CAN_NOT_DATETIME;
        }
		
		var shoutConditionInfo = chatModel.GetShoutConditionInfoOfResponse();
		// Blocked once the hourly count from the last response reaches the model's maximum; with a
		// maximum of 10, a count of 10 blocks.
		if (chatModel.ShoutMaxNumAnHour <= shoutConditionInfo.ShoutedCountAnHour)
		{
			isShout = false;
	        shoutStateType = SHOUT_STATE_TYPE.SHOUT_CHAT_STATE_CAN_NOT_COUNT;
		}
        
        // The idle check uses the same frame time as the window check.
        var isIdle = chatModel.IsIdleTime(serverTime);
        if (isIdle)
        {
            isShout = false;
            shoutStateType = SHOUT_STATE_TYPE.SHOUT_CHAT_STATE_CAN_NOT_IDLING;
        }

		var isAllianceTab = false;
		var isCanShout = false;
		var canChat = chatView.ExistsChatTab;
		var tabInfo = chatModel.GetCurrentTabInfo();
		// When the view has no chat tab, tabInfo is cleared and both tab flags stay false, so the
		// result ends as CAN_NOT_TAB.
		if (canChat == false) tabInfo = null;
        if (tabInfo.HasValue)
		{
			var info = tabInfo.Value.Value;
			var gType = info.dispGroupType;
		#region 発言タブ限定（ワールド、フレンドアライアンス）の場合
		    // World-group tabs never pass this check. Friendly-alliance tabs pass only for a
		    // Leader or SubLeader, and all other groups pass.
		    var isTabShoutIdentifier =
                (chatModel.AlliancePostType == AlliancePost.Leader || chatModel.AlliancePostType == AlliancePost.SubLeader);
		    isAllianceTab = (gType != ChatDispGroupType.WorldGroup) &&
                (gType != ChatDispGroupType.FriendlyAllianceGroup || isTabShoutIdentifier);
		#endregion 発言タブ限定（ワールド、フレンドアライアンス）の場合
		
		#region 発言のためのタブ許可確認
            // The tab's own canShout flag from the model is the final check.
            isCanShout = info.canShout;
		#endregion 発言のためのタブ許可確認
		}
       
		// 発言クラスの権限なら表示
        if (isAllianceTab == false)
        {
            isShout = false;
            shoutStateType = SHOUT_STATE_TYPE.SHOUT_CHAT_STATE_DONT_HAVE_AUTHORITY;
        }

		if (isCanShout == false)
		{
			isShout = false;
			shoutStateType = SHOUT_STATE_TYPE.SHOUT_CHAT_STATE_CAN_NOT_TAB;
		}
        
        // The model and the button are touched only when the result differs from the model's
        // current flag, so repeated frames do not resend the same enable state.
        if (sendStateDelegateShout != isShout)
        {
            chatModel.SetCanShout(isShout);
            chatView.SetShoutButtonEnable(isShout);
        }
    }
    
    #region State
    
    /// <summary> チャット作業の状態 </summary>
    public enum CHAT_CONTROLLER_STATE_TYPE
    {
        /// <summary> 最初 </summary>
        STATE_NONE = 0,
        /// <summary> データ受信要求時 </summary>
        STATE_REQUEST_INIT_MESSAGE,
        /// <summary> データ受信レスポンス時 </summary>
        STATE_RESPONSE_INIT_MESSAGE,
        /// <summary> データ受信エラー応答時 </summary>
        STATE_ERROR_INIT_MESSAGE,
        /// <summary> 更新依頼要求時 </summary>
        STATE_REQUEST_GET_MESSAGE,
        /// <summary> 新着メッセージ受信レスポンス時 </summary>
        STATE_RESPONSE_GET_MESSAGE,
        /// <summary> 更新依頼エラー応答時 </summary>
        STATE_ERROR_GET_MESSAGE,
        /// <summary> 発言要求時 </summary>
        STATE_REQUEST_SAY_REMARK,
        /// <summary> 発言レスポンス時 </summary>
        STATE_RESPONSE_SAY_REMARK,
        /// <summary> 発言エラー応答時 </summary>
        STATE_ERROR_SAY_REMARK,
        /// <summary> 発言削除要求時 </summary>
        STATE_REQUEST_DEL_REMARK,
        /// <summary> 発言削除レスポンス時 </summary>
        STATE_RESPONSE_DEL_REMARK,
        /// <summary> 発言削除エラー応答時 </summary>
        STATE_ERROR_DEL_REMARK,
        /// <summary> チャット終了時 </summary>
        STATE_FINISH_CHAT,

        /// <summary> グループチャット新規作成要求の時 </summary>
        STATE_REQUEST_CREATE_GROUP_CHAT,
        /// <summary> グループチャット新規作成レスポンスが成功した時 </summary>
        STATE_RESPONSE_CREATE_GROUP_CHAT,
        /// <summary> グループチャット新規作成に失敗した時 </summary>
        STATE_ERROR_CREATE_GROUP_CHAT,

        /// <summary> グループチャット編集要求の時 </summary>
        STATE_REQUEST_EDIT_GROUP_CHAT,
        /// <summary> グループチャット編集レスポンスが成功した時 </summary>
        STATE_RESPONSE_EDIT_GROUP_CHAT,
        /// <summary> グループチャットの編集に失敗した時 </summary>
        STATE_ERROR_EDIT_GROUP_CHAT,

        /// <summary> グループチャット削除要求の時 </summary>
        STATE_REQUEST_DEL_GROUP_CHAT,
        /// <summary> グループチャット削除レスポンスが成功した時 </summary>
        STATE_RESPONSE_DEL_GROUP_CHAT,
        /// <summary> グループチャットの削除に失敗した時 </summary>
        STATE_ERROR_DEL_GROUP_CHAT,

        /// <summary> グループ情報取得要求の時 </summary>
        STATE_REQUEST_GET_GROUP_CHAT_INFO,
        /// <summary> グループ情報取得が成功した時 </summary>
        STATE_RESPONSE_GET_GROUP_CHAT_INFO,
        /// <summary> グループ情報取得が失敗した時 </summary>
        STATE_ERROR_GET_GROUP_CHAT_INFO,

        /// <summary> アライアンスメンバー情報取得要求の時 </summary>
        STATE_REQUEST_GET_GROUP_MEMBER_LIST,
        /// <summary> アライアンスメンバー情報取得が成功した時 </summary>
        STATE_RESPONSE_GET_GROUP_MEMBER_LIST,
        /// <summary> アライアンスメンバー情報取得が失敗した時 </summary>
        STATE_ERROR_GET_GROUP_MEMBER_LIST,

        /// <summary> グループチャットメンバー脱退要求の時 </summary>
        STATE_REQUEST_LEAVE_GROUP_CHAT_MEMBER,
        /// <summary> グループチャットメンバー脱退が成功した時 </summary>
        STATE_RESPONSE_LEAVE_GROUP_CHAT_MEMBER,
        /// <summary> グループチャットメンバー脱退失敗した時 </summary>
        STATE_ERROR_LEAVE_GROUP_CHAT_MEMBER,

        /// <summary>
        /// Search, invite and banish follow the same request, response and error pattern but are
        /// not listed in IsRequest or IsCommunicationError.
        /// </summary>
        STATE_REQUEST_SEARCH_USER,
        STATE_RESPONSE_SEARCH_USER,
        STATE_ERROR_SEARCH_USER,
        
        STATE_REQUEST_INVITE_GROUP_MEMBER,
        STATE_RESPONSE_INVITE_GROUP_MEMBER,
        STATE_ERROR_INVITE_GROUP_MEMBER,

        STATE_REQUEST_BANISH_GROUP_MEMBER,
        STATE_RESPONSE_BANISH_GROUP_MEMBER,
        STATE_ERROR_BANISH_GROUP_MEMBER,

        STATE_TYPE_MAX,
    }

    #endregion State

    #region 発言規制情報
    /// <summary> チャットの発言を制限するステートの種類 </summary>
    public enum SHOUT_STATE_TYPE
    {
        /// <summary> 発言ができる状態 </summary>
        SHOUT_CHAT_STATE_CAN = 0,
        /// <summary> 発言が日時指定で制限された状態 </summary>
        SHOUT_CHAT_STATE_CAN_NOT_DATETIME,
        /// <summary> 発言回数で制限された状態 </summary>
        SHOUT_CHAT_STATE_CAN_NOT_COUNT,
        /// <summary> 発言が離席状態で制限された状態 </summary>
        SHOUT_CHAT_STATE_CAN_NOT_IDLING,
		/// <summary> チャットタブが可視状態で制限された状態</summary>
		SHOUT_CHAT_STATE_CAN_NOT_TAB,
		/// <summary> 発言権限 リーダー・サブリーダーのみ許可されている状態</summary>
		SHOUT_CHAT_STATE_DONT_HAVE_AUTHORITY,
		
        SHOUT_CHAT_STATE_TYPE_MAX,
    }
    
    /// <summary> 発言可能する時間の時刻を制限する処理をセットする </summary>
    /// <param name="chatSettingMaster"></param>
    private void InitShoutSetting(ChatSettingMaster chatSettingMaster)
    {
        // The master values are parsed as TimeSpan strings, and only their hours and minutes are
        // used. A start that is not earlier than the end moves the end to the next day, so equal
        // times give a 24-hour window.
        var csvStartTime = TimeSpan.Parse(chatSettingMaster.CanNotShoutStartTime);
        var csvEndTime = TimeSpan.Parse(chatSettingMaster.CanNotShoutEndTime);

        var durationOfCheckTime = csvStartTime.CompareTo(csvEndTime);

        int addDay = 0;
        if (0 <= durationOfCheckTime)
        {
            //CSVの開始時刻が、終了時刻より遅かったら、1日分加算して、処理を行う
            addDay = 1;
        }

        // 時間が狂ってると、チャットが変になるので、サーバー時刻を使用
        DateTime serverTime = GameModel.Current.Now;
        var setStartTime = new DateTime(serverTime.Year, serverTime.Month, serverTime.Day, csvStartTime.Hours, csvStartTime.Minutes, 0);
        // The start is moved earlier, and the end later, by marginTimeOfJudgment seconds. For
        // example, 02:00 to 05:00 with 300 gives 01:55 to 05:05 on the server date.
        setStartTime = setStartTime.AddSeconds(-marginTimeOfJudgment);
        startTimeCanNotShout = setStartTime;

        // When the start time is not earlier than the end time, the window crosses midnight, so
        // the end lands on the next day; e.g. 23:00 to 05:00 becomes today 23:00 to tomorrow
        // 05:00. The day is added after building the date, so it moves into the next month or
        // year when needed.
        var setEndTime = new DateTime(serverTime.Year, serverTime.Month, serverTime.Day, csvEndTime.Hours, csvEndTime.Minutes, 0).AddDays(addDay);
        setEndTime = setEndTime.AddSeconds(marginTimeOfJudgment);
        endTimeCanNotShout = setEndTime;
    }

    private bool isResetRemarkNum(string remarkDate)                    // ワールドチャット残り発言可数リセットの判定
    {
        DateTime setRemarkDate = DateTime.Parse(remarkDate);            // ワールド管理情報取得時の時刻
        DateTime resetRemarkDate = setRemarkDate;                       // リセット時刻

        var recoveryDate = DateTime.Parse(GameModel.Current.Master.SmallMasters.Data.ChatSettingMaster.WorldChatRemarkLimitUpdateTime);
        if (setRemarkDate.Hour > recoveryDate.Hour)
        {
            resetRemarkDate = resetRemarkDate.AddDays(1);
        }
        resetRemarkDate = new DateTime(resetRemarkDate.Year, resetRemarkDate.Month, resetRemarkDate.Day, recoveryDate.Hour, recoveryDate.Minute, recoveryDate.Second);

        DateTime serverTime = GameModel.Current.Now;
        return resetRemarkDate > serverTime;
    }

    #endregion 発言規制情報

    #region Task処理
    /// <summary>
    /// 状態を処理を進めた状態に変更する
    /// </summary>
    private void ChangeState(CHAT_CONTROLLER_STATE_TYPE stateType)
    {
        // Any state may be set from any other; the REQUEST, RESPONSE and ERROR order is kept by
        // the callers.
        this.stateType = stateType;
    }

    /// <summary>
    /// リクエストの待機時間をControllerタイマー側を初期化する
    /// </summary>
    private void StartRequestCountDown()
    {
        // Restarting while a countdown is running reloads the full wait, and installs the
        // countdown step for Update_ChatProcess to run.
        requestCountDown = requestWaitTime;
        requestCountDownProcess = UpdateStep_RequestCountDown;
    }

    /// <summary>
    /// リクエストの待機中かを確認して、結果をreturn演算子の0 > の
    /// フラグで取得する
    /// </summary>
    private bool IsRequestWait()
    {
        // True for any positive remaining time. The initial -1 and values left at or below zero
        // after counting down both mean no wait.
        return 0.0f < requestCountDown;
    }

    /// <summary>
    /// メンバ情報をで送信データにする
    /// </summary>
    private List<GroupChatMemberInfo> MakeRequestGroupChatMember(int tabIndex, List<GroupChatMemberInfo> memberList)
    {
        // A negative index means the group being created, which is resolved to the generated
        // field's tab. The request holds that tab's admins, each with JoinGroup set, followed by
        // the submitted members other than the leader.
        var request = new List<GroupChatMemberInfo>() { };

        if (tabIndex < 0)
        {
            tabIndex = chatModel.GetTabIndexOfGeneratingGroupChatField();
        }

        // 管理者をリクエストデータに含める
        var admin = chatModel.GetGroupChatMemberInfoListOnlyAdmin(tabIndex);
        // 申請した項目を含める
        var adminOther = chatModel.GetGroupChatMemberInfoListOtherThanLeader(memberList);

        foreach (var user in admin)
        {
            user.JoinGroup = true;
        }
        
        request.AddRange(admin);
        request.AddRange(adminOther);
        return request;
    }
    #endregion Task処理
    
    /// <summary> タブの発言を既読にする </summary>
    private void AlreadyReadChatTab(int tabIndex, ChatTabButton targetChatTabButton)
    {
        // Does nothing when the view has no chat tab. Otherwise the model marks every message in
        // the tab read, the given button's new icon is cleared if there is a button, and the view
        // is told.
        if (!chatView.ExistsChatTab) return;
        
        chatModel.AlreadyReadAllChatInfo(tabIndex);
        if (targetChatTabButton != null)
        {
            targetChatTabButton.InitNewIcon(false);
        }
        chatView.AlreadyReadAllMessage();
    }
}
