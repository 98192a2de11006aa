using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// The chat overlay: tab strip, message board, input with speak and shout buttons, the tab group
/// switcher and the group chat view. It shows what ChatController hands it and reports the
/// player's actions through IChatViewEvent.
/// </summary>
public class ChatPanelView : NGUIBase
{
	/// <summary>
	/// What the player is about to do while unsent text is in the input; chooses the ending of the
	/// warning message.
	/// </summary>
	public enum DialogMessageType
	{
		Move,
		Close,
		Update,
	}

	private const string ChatTabButtonPrefabPath = "NGUI/Chat/ChatTabBtn";
	private const string ChatMessagePrefabPath = "NGUI/Chat/ChatMessageView";
	private const string ChatMessageForLotPrefabPath = "NGUI/Chat/ChatMessageViewForLot";

	/// <summary>The board, input and tabs; hidden by HideChatPanelView.</summary>
	[SerializeField]
	private GameObject contentsRoot;
	[SerializeField]
	private UITable tabButtonTable;
	[SerializeField]
	private UIScrollView tabButtonScrollView;
	[SerializeField]
	private UIInput input;
	[SerializeField]
	private UIScrollView messageScrollView;
	[SerializeField]
	private UITable messageTable;
	/// <summary>At the end of the message list: the list pulled past it asks for older remarks.</summary>
	[SerializeField]
	private ChatPagerView chatPagerView;
	[SerializeField]
	private UISprite speakButton;
	[SerializeField]
	private ShoutButton shoutButton;
	[SerializeField]
	private UISprite messageBackground;
	[SerializeField]
	private UIButton updateButton;
	[SerializeField]
	private NGUIButton boardButton;
	[SerializeField]
	private NGUIButton changeTabGroupButton;
	[SerializeField]
	private NGUIButton closeButton;
	[SerializeField]
	private UILabel cautionLabel;
	[SerializeField]
	private GroupChatView groupChatView;

	/// <summary>The tab group switcher and one button per group.</summary>
	[SerializeField]
	private GameObject tabGroupChangeView;
	[SerializeField]
	private NGUIButton allianceGroupButton;
	[SerializeField]
	private NGUIButton worldGroupButton;
	[SerializeField]
	private NGUIButton friendlyAllianceGroupButton;
	[SerializeField]
	private NGUIButton privateChatGroupButton;

	private IChatViewEvent eventInterface;
	private IGroupChatViewEvent groupEventInterface;
	private Action<bool> updateNewChatInfo;
	private GameObject footer;

	private readonly List<ChatTabButton> tabButtons = new List<ChatTabButton>();
	private readonly List<ChatMessageView> messageViews = new List<ChatMessageView>();
	private ChatTabButton selectedChatTabButton;

	public GroupChatView GroupChatView
	{
		get { return groupChatView; }
	}

	/// <summary>
	/// The selected tab, or null while no tab is selected.
	/// </summary>
	public ChatTabButton SelectedChatTabButton
	{
		get { return selectedChatTabButton; }
	}

	/// <summary>
	/// True while the current tab group has at least one tab.
	/// </summary>
	public bool ExistsChatTab
	{
		get { return tabButtons.Count > 0; }
	}

	/// <summary>
	/// True while the input holds text that has not been said.
	/// </summary>
	public bool ExistsNotSaidMessage
	{
		get { return eventInterface != null && !eventInterface.OnCheckMessageEmpty(input.value); }
	}

	private GroupChatView.ChatPanelViewParts ViewParts
	{
		get
		{
			return new GroupChatView.ChatPanelViewParts
			{
				tabButtonTable = tabButtonTable,
				tabButtonScrollView = tabButtonScrollView,
				input = input,
				messageScrollView = messageScrollView,
				speakButton = speakButton,
				shoutButton = shoutButton,
				messageBackground = messageBackground,
				updateButton = updateButton,
				boardButton = boardButton,
				changeTabGroupButton = changeTabGroupButton,
				cautionLabel = cautionLabel,
			};
		}
	}

	void Awake()
	{
		Utility.SetActiveSelf(gameObject, false);
	}

	public void SetEventInterface(IChatViewEvent eventInterface, IGroupChatViewEvent groupEventInterface)
	{
		this.eventInterface = eventInterface;
		this.groupEventInterface = groupEventInterface;

		UIEventListener.Get(speakButton.gameObject).onClick = go => OnSpeakButton();
		shoutButton.SetOnClickDelegate(OnShoutButton);
		// 叫べない間はボタンの代わりに無効アイコンが押される
		foreach (var icon in shoutButton.GetComponentsInChildren<UIButton>(true))
		{
			if (icon != shoutButton.Button)
			{
				EventDelegate.Add(icon.onClick, () => OnShoutButton(shoutButton));
			}
		}
		updateButton.onClick.Clear();
		EventDelegate.Add(updateButton.onClick, OnUpdateButton);
		messageScrollView.onDragFinished = OnMessageDragFinished;
		boardButton.SetOnClickDelegate(button => OnBoardButton());
		changeTabGroupButton.SetOnClickDelegate(button => Utility.SetActiveSelf(tabGroupChangeView, !Utility.IsActive(tabGroupChangeView)));
		// 閉じるのはフッター経由（フッターがチャットの開閉を覚え, 閉じた事を知らせる）
		closeButton.SetOnClickDelegate(button => GameModel.Current.OpenChat(false));
		allianceGroupButton.SetOnClickDelegate(button => OnTabGroupButton(ChatModel.ChatTabGroupType.AllianceGroup));
		worldGroupButton.SetOnClickDelegate(button => OnTabGroupButton(ChatModel.ChatTabGroupType.WorldGroup));
		friendlyAllianceGroupButton.SetOnClickDelegate(button => OnTabGroupButton(ChatModel.ChatTabGroupType.FriendyAllianceGroup));
		privateChatGroupButton.SetOnClickDelegate(button => OnTabGroupButton(ChatModel.ChatTabGroupType.PrivateChatGroup));
		Utility.SetActiveSelf(tabGroupChangeView, false);

		groupChatView.Initialize(ViewParts, groupEventInterface, eventInterface);
	}

	/// <summary>
	/// Shows the panel and asks the controller for the tab to show; false when the controller
	/// refused (a request is running).
	/// </summary>
	public bool OpenChatView(ChatModel.ChatTabGroupType? tabGroupType, int? identifierID, Action<bool> updateNewChatInfo)
	{
		this.updateNewChatInfo = updateNewChatInfo;
		Utility.SetActiveSelf(gameObject, true);
		HideChatPanelView(false);
		NGUIRoot.Instance.RefreshEZGUIColliders(true);
		var isSucceed = eventInterface.OnViewInitialize(tabGroupType, identifierID);
		if (!isSucceed)
		{
			CloseChatViewImmediately();
		}
		return isSucceed;
	}

	/// <summary>
	/// Keeps the footer's colliders on while the chat is open, so its chat button still closes the
	/// chat.
	/// </summary>
	public void EnableColliderForFooter(GameObject footer)
	{
		this.footer = footer;
		SetFooterColliders(true);
	}

	public void DisableColliderForFooter()
	{
		footer = null;
	}

	private void SetFooterColliders(bool enable)
	{
		if (footer == null)
		{
			return;
		}
		foreach (var collider in footer.GetComponentsInChildren<Collider>(true))
		{
			collider.enabled = enable;
		}
	}

	/// <summary>
	/// Closes the panel; with unsent text the player confirms first. Returns false when the close
	/// waits for that confirmation.
	/// </summary>
	public bool CloseChatView()
	{
		if (!IsActive())
		{
			return false;
		}
		if (ExistsNotSaidMessage)
		{
			var message = eventInterface.GenerateDialogMessage(string.Empty, DialogMessageType.Close);
			GameModel.Current.ShowConfirmDialog(message, () =>
			{
				CancelInputSetting();
				CloseChatViewImmediately();
			});
			return false;
		}
		CloseChatViewImmediately();
		return true;
	}

	public void CloseChatViewImmediately()
	{
		Utility.SetActiveSelf(tabGroupChangeView, false);
		Utility.SetActiveSelf(gameObject, false);
		NGUIRoot.Instance.RefreshEZGUIColliders(false);
		SetFooterColliders(true);
		eventInterface.OnViewClose();
	}

	public bool IsActive()
	{
		return Utility.IsActive(gameObject);
	}

	public void HideChatPanelView(bool isHide)
	{
		if (contentsRoot != null)
		{
			Utility.SetActiveSelf(contentsRoot, !isHide);
		}
	}

	public void SetShoutButtonEnable(bool isEnable)
	{
		shoutButton.SetButtonEnable(isEnable);
	}

	public void SetShoutEnable(bool isEnable)
	{
		shoutButton.SetShoutEnable(isEnable);
	}

	/// <summary>
	/// The input is shown only where the player can speak; the world tab group opens read-only
	/// until a tab that allows it is chosen.
	/// </summary>
	public void InitDisplaySetting(bool enableInput)
	{
		Utility.SetActiveSelf(input.gameObject, enableInput);
		Utility.SetActiveSelf(speakButton.gameObject, enableInput);
		Utility.SetActiveSelf(cautionLabel.gameObject, false);
	}

	/// <summary>
	/// The group chat view (group menu, add group) belongs to the alliance and private tab groups.
	/// </summary>
	public void RefreshDisplaySettingOfTabGroup(ChatModel.ChatTabGroupType tabGroupType)
	{
		var hasGroupChat = tabGroupType == ChatModel.ChatTabGroupType.AllianceGroup
			|| tabGroupType == ChatModel.ChatTabGroupType.PrivateChatGroup;
		groupChatView.Enable(hasGroupChat);
		if (hasGroupChat)
		{
			groupChatView.ChangeButtonState(tabGroupType);
		}
	}

	public void CloseTabGroupChangeView()
	{
		Utility.SetActiveSelf(tabGroupChangeView, false);
	}

	public void ResetTabButtonScrollAmount()
	{
		tabButtonScrollView.ResetPosition();
	}

	/// <summary>
	/// Rebuilds the tab strip from the tab list and selects the tab at currentIndex; returns the
	/// number of tabs.
	/// </summary>
	public int SetTabButtons(IEnumerable<KeyValuePair<int, ChatModel.TabInfo>> tabInfoList, int currentIndex)
	{
		foreach (var button in tabButtons)
		{
			button.transform.parent = null;
			Destroy(button.gameObject);
		}
		tabButtons.Clear();
		selectedChatTabButton = null;

		var prefab = Resources.Load(ChatTabButtonPrefabPath) as GameObject;
		if (tabInfoList != null)
		{
			foreach (var pair in tabInfoList)
			{
				var info = pair.Value;
				var button = NGUIUtility.CreateUI<ChatTabButton>(tabButtonTable.gameObject, prefab);
				var isGroupChat = info.dispGroupType == ChatDispGroupType.AllianceGroup
					|| info.dispGroupType == ChatDispGroupType.PrivateChatGroup;
				button.SetData(pair.Key, info.name, isGroupChat, info.unreadNum > 0, OnTabButton);
				tabButtons.Add(button);
			}
		}
		tabButtonTable.Reposition();
		SetSelectedTabButton(currentIndex);

		var hasTabs = tabButtons.Count > 0;
		updateButton.isEnabled = hasTabs;
		// With no tab there is no group to speak in (as GroupChatView restores it)
		Utility.SetActiveSelf(speakButton.gameObject, hasTabs);
		Utility.SetActiveSelf(cautionLabel.gameObject, !hasTabs);
		var tabGroupType = GameModel.Current.Chat.GetChatTabGroupType();
		cautionLabel.text = tabGroupType == ChatModel.ChatTabGroupType.PrivateChatGroup
			? TermDefinition.Instance.PrivateChatGroupNothing : TermDefinition.Instance.NoGroupCautionMessage;
		if (!hasTabs)
		{
			// no tab to open the menu of (the last private chat deleted or left)
			groupChatView.ChangeButtonState(tabGroupType);
		}
		messageBackground.color = hasTabs ? Color.white : Color.gray;
		return tabButtons.Count;
	}

	public void SetSelectedTabButton(int tabIndex)
	{
		selectedChatTabButton = tabButtons.Find(b => b.TabIndex == tabIndex);
		foreach (var button in tabButtons)
		{
			button.SetSelected(button == selectedChatTabButton);
		}
		if (selectedChatTabButton != null)
		{
			groupChatView.OnChangeSelectedTab(selectedChatTabButton);
		}
	}

	/// <summary>
	/// Shows the remarks of the tab; unreadNum is the unread count over all tabs, handed on to the
	/// footer's new-remark mark.
	/// </summary>
	public void RefreshChatInfo(ChatModel.TabInfo tabInfo, List<ChatInfo> chatInfoList, int newLineNum, int unreadNum)
	{
		foreach (var view in messageViews)
		{
			view.transform.parent = null;
			Destroy(view.gameObject);
		}
		messageViews.Clear();

		if (chatInfoList != null)
		{
			var prefab = Resources.Load(ChatMessagePrefabPath) as GameObject;
			var lotPrefab = Resources.Load(ChatMessageForLotPrefabPath) as GameObject;
			for (var i = 0; i < chatInfoList.Count; i++)
			{
				var info = chatInfoList[i];
				ChatMessageView view = (info.CardDisplayFlg && info.DrawnCard != null)
					? NGUIUtility.CreateUI<ChatMessageViewForLot>(messageTable.gameObject, lotPrefab)
					: NGUIUtility.CreateUI<ChatMessageView>(messageTable.gameObject, prefab);
				view.SetMessage(info, i, () => ExistsNotSaidMessage);
				view.RefreshBackgroundColor(i);
				view.onDeleteButtonClick += OnDeleteButton;
				view.onUserNameClick += userId => eventInterface.MoveUserProfile(userId);
				// a remark's coordinates open that tile on the map (within the map the chat closes by hand, as no scene changes)
				view.onMapPositionClick += (x, y) =>
				{
					WorldMapController.ShowMap(x, y);
					if (GameModel.Current.GetCurrentSceneName() == "Map") GameModel.Current.CloseChatImmediately();
				};
				view.onLinkButtonClick += () => eventInterface.OnTapLinkAllianceList();
				messageViews.Add(view);
			}
		}
		chatPagerView.transform.SetAsLastSibling();
		messageTable.Reposition();
		messageScrollView.InvalidateBounds();
		chatPagerView.ChangeState(ChatPagerView.PagingState.Default);
		if (newLineNum >= 0)
		{
			messageScrollView.ResetPosition();
		}

		if (updateNewChatInfo != null)
		{
			updateNewChatInfo(unreadNum > 0);
		}
	}

	/// <summary>
	/// After a remark is said: the input is emptied.
	/// </summary>
	public void RefreshInputField(int tabIndex, ChatModel.TabInfo tabInfo)
	{
		input.value = string.Empty;
	}

	public void ResetMessagePosition()
	{
		messageScrollView.ResetPosition();
	}

	/// <summary>
	/// Empties the input and turns shouting off.
	/// </summary>
	public void CancelInputSetting()
	{
		input.value = string.Empty;
		input.isSelected = false;
		shoutButton.SetShoutEnable(false);
	}

	public void AlreadyReadAllMessage()
	{
		foreach (var view in messageViews)
		{
			view.SetAlreadyReaded();
		}
	}

	private void OnTabButton(ChatTabButton button)
	{
		if (button == selectedChatTabButton)
		{
			return;
		}
		var preSelected = selectedChatTabButton;
		SetSelectedTabButton(button.TabIndex);
		eventInterface.OnChangeTab(button.TabIndex, preSelected);
	}

	private void OnTabGroupButton(ChatModel.ChatTabGroupType tabGroupType)
	{
		if (ExistsNotSaidMessage)
		{
			var message = eventInterface.GenerateDialogMessage(string.Empty, DialogMessageType.Move);
			GameModel.Current.ShowConfirmDialog(message, () =>
			{
				CancelInputSetting();
				eventInterface.OnChangeTabGroup(tabGroupType);
			});
			return;
		}
		eventInterface.OnChangeTabGroup(tabGroupType);
	}

	/// <summary>
	/// An empty input is warned about; a shout is confirmed first.
	/// </summary>
	private void OnSpeakButton()
	{
		var message = input.value;
		if (eventInterface.OnCheckMessageEmpty(message))
		{
			GameModel.Current.ShowOkDialog(TermDefinition.Instance.ChatSendEmptyWarningMessage);
			return;
		}
		message = eventInterface.OnReplaceHTMLTagIdentifier(message);
		message = eventInterface.OnReplaceLineBreakCode(message);
		if (shoutButton.IsEnable)
		{
			GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.ChatShoutConfirmMessage, () => eventInterface.OnTapSayRemark(message, true));
			return;
		}
		eventInterface.OnTapSayRemark(message, false);
	}

	/// <summary>
	/// Turns shouting on or off; where the limits forbid it (the disabled button's icon is tapped), tells why.
	/// </summary>
	private void OnShoutButton(NGUIButton button)
	{
		string reason = null;
		switch (eventInterface.OnCheckShout())
		{
			case ChatController.SHOUT_STATE_TYPE.SHOUT_CHAT_STATE_CAN:
				shoutButton.SetShoutEnable(shoutButton.IsNextShoutState());
				return;
			case ChatController.SHOUT_STATE_TYPE.SHOUT_CHAT_STATE_CAN_NOT_COUNT:
				reason = TermDefinition.Instance.ChatNotShoutReasonCount;
				break;
			case ChatController.SHOUT_STATE_TYPE.SHOUT_CHAT_STATE_CAN_NOT_DATETIME:
				reason = TermDefinition.Instance.ChatNotShoutReasonTime;
				break;
			case ChatController.SHOUT_STATE_TYPE.SHOUT_CHAT_STATE_CAN_NOT_IDLING:
				reason = TermDefinition.Instance.ChatNotShoutReasonIdling;
				break;
		}
		if (reason != null)
		{
			GameModel.Current.ShowOkDialog(reason);
		}
	}

	private void OnUpdateButton()
	{
		if (ExistsNotSaidMessage)
		{
			var message = eventInterface.GenerateDialogMessage(string.Empty, DialogMessageType.Update);
			GameModel.Current.ShowConfirmDialog(message, () =>
			{
				CancelInputSetting();
				eventInterface.OnRefreshView(ChatDirectionType.UpNew, -1);
			});
			return;
		}
		eventInterface.OnRefreshView(ChatDirectionType.UpNew, -1);
	}

	/// <summary>
	/// While the message list is pulled past its end the pager says to let go; while older remarks load it waits.
	/// </summary>
	void Update()
	{
		if (chatPagerView.CurrentPagingState != ChatPagerView.PagingState.Loading)
		{
			var bounds = messageScrollView.bounds;
			var pastEnd = messageScrollView.panel.CalculateConstrainOffset(bounds.min, bounds.max).y < 0f;
			chatPagerView.ChangeState(pastEnd ? ChatPagerView.PagingState.Dragging : ChatPagerView.PagingState.Default);
		}
	}

	/// <summary>
	/// Let go past the end: the remarks older than the list's last (oldest) one are asked for; the pager loads until
	/// the list is shown again (at once where the controller refuses).
	/// </summary>
	private void OnMessageDragFinished()
	{
		if (chatPagerView.CurrentPagingState != ChatPagerView.PagingState.Dragging || messageViews.Count == 0)
		{
			return;
		}
		chatPagerView.ChangeState(ChatPagerView.PagingState.Loading);
		if (!eventInterface.OnRefreshView(ChatDirectionType.DownOld, messageViews[messageViews.Count - 1].Info.RemarkId))
		{
			chatPagerView.ChangeState(ChatPagerView.PagingState.Default);
		}
	}

	private void OnBoardButton()
	{
		HideChatPanelView(false);
		eventInterface.OnBoardViewOpen();
	}

	private void OnDeleteButton(ChatMessageView view)
	{
		var info = view.Info;
		GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.ChatRemoveMessageDialogText, () => eventInterface.OnTapDeleteRemark(info));
	}
}
