/*
 * Drives the tab area of the chat screen for group and private chats. It shows the add-group and
 * menu buttons according to tab group and alliance post, and builds member list, edit, menu dialog
 * and user search panels from Resources prefabs the first time each is needed. To open a panel, it
 * locks the shared controls, starts the busy indicator and asks eventInterface for data; the
 * matching OnComplete or OnError method ends the indicator. Each panel gets
 * SetDefaultActiveSetting as the callback that restores the controls. Initialize must run before
 * EditPanel is first read, because that panel is built from the fields Initialize sets.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.Api;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using static Solleren.TSS.Models.ChatModel;

public class GroupChatView : NGUIBase
{
	/// <summary>
	/// Controls owned by the surrounding chat screen. The fields are component references, so a
	/// copy of the struct still toggles the same on-screen objects.
	/// </summary>
	public struct ChatPanelViewParts
	{
		public UITable			tabButtonTable;
		public UIScrollView		tabButtonScrollView;
		public UIInput			input;
		public UIScrollView		messageScrollView;

		public UISprite			speakButton;
		public ShoutButton		shoutButton;

		public UISprite			messageBackground;

		public UIButton			updateButton;
		public NGUIButton		boardButton;
		public NGUIButton		changeTabGroupButton;
		
		public UILabel			cautionLabel;
	}

	public struct GroupInputInfo
	{
		public string					name;
		public string					brief;
		public List<GroupChatMemberInfo> memberList;
	}

	private const int maxInputGroupNameCharLimit = 8;

	[SerializeField] 
	private NGUIButton addGroupButton;

	[SerializeField] 
	private NGUIButton menuButton;
	
	[SerializeField]
	private GameObject panelObject;

	/// <summary>
	/// Holds one member list panel and one edit panel per tab group; each is built on first access
	/// through the properties below and reused after that.
	/// </summary>
	private Dictionary<ChatTabGroupType, ChatMemberListPanel>	memberListPanelDict = new Dictionary<ChatTabGroupType, ChatMemberListPanel>();
	private Dictionary<ChatTabGroupType, ChatEditPanel>			editPanelDict = new Dictionary<ChatTabGroupType, ChatEditPanel>();
	private GroupChatMenuDialogPanel							menuDialogPanel = null;
	private GroupChatUserSearchPanel							userSearchPanel = null;	

	private IGroupChatViewEvent			eventInterface = null;
	private IChatViewEvent 				chatCommonInterface = null;
	private ChatPanelViewParts			panelViewParts;

	private ChatTabButton				selectedTab = null;

	public ChatMemberListPanel MemberListPanel
	{
		get
		{
			// The cache key is the tab group current at call time, so reading this after a tab
			// group switch returns, or builds, a different panel. GroupChat gets the group prefab
			// and every other tab group gets the private prefab.
			ChatTabGroupType chatTabGroup = GameModel.Current.Chat.GetChatTabGroupType();

			if (memberListPanelDict.ContainsKey(chatTabGroup))
			{
				return memberListPanelDict[chatTabGroup];
			}
			else
			{
				GameObject			objectPrefab = null;
				ChatMemberListPanel	chatMemberListPanel = null;

				if (chatTabGroup == ChatTabGroupType.GroupChat)
				{
					objectPrefab = Resources.Load("NGUI/Chat/GroupChatMemberListPanel") as GameObject;
					chatMemberListPanel = NGUIUtility.CreateUI<GroupChatMemberListPanel>(panelObject, objectPrefab);
				}
				else
				{
					objectPrefab = Resources.Load("NGUI/Chat/PrivateChatMemberListPanel") as GameObject;
					chatMemberListPanel = NGUIUtility.CreateUI<PrivateChatMemberListPanel>(panelObject, objectPrefab);
				}
				
				chatMemberListPanel.Initialize(delegate(){SetDefaultActiveSetting();});
				memberListPanelDict.Add(chatTabGroup, chatMemberListPanel);
				Utility.SetActive (chatMemberListPanel.gameObject, false);
				return chatMemberListPanel;
			}
		}
	}

	public ChatEditPanel EditPanel
	{
		get
		{
			ChatTabGroupType chatTabGroup = GameModel.Current.Chat.GetChatTabGroupType();

			if (editPanelDict.ContainsKey(chatTabGroup))
			{
				return editPanelDict[chatTabGroup];
			}
			else
			{
				GameObject	objectPrefab = null;
				ChatEditPanel chatEditPanel = null;

				if (chatTabGroup == ChatTabGroupType.GroupChat)
				{
					objectPrefab = Resources.Load("NGUI/Chat/GroupChatEditPanel") as GameObject;
					chatEditPanel = NGUIUtility.CreateUI<GroupChatEditPanel>(panelObject, objectPrefab);
				}
				else
				{
					objectPrefab = Resources.Load("NGUI/Chat/PrivateChatEditPanel") as GameObject;
					chatEditPanel = NGUIUtility.CreateUI<PrivateChatEditPanel>(panelObject, objectPrefab);
				}
				
				// panelViewParts and both interfaces are set only in Initialize; a panel first
				// built before then would get a default struct and null interfaces and stay cached
				// with them.
				chatEditPanel.Initialize(panelViewParts, eventInterface, chatCommonInterface, delegate(){SetDefaultActiveSetting();});
				editPanelDict.Add(chatTabGroup, chatEditPanel);
				Utility.SetActive (chatEditPanel.gameObject, false);
				return chatEditPanel;
			}
		}
	}
	
	public GroupChatMenuDialogPanel MenuDialogPanel
	{
		get
		{
			if (menuDialogPanel == null)
			{
				GameObject objectPrefab = Resources.Load("NGUI/Chat/GroupChatMenuDialogPanel") as GameObject;
				// Built once under panelObject and shared by every tab group, unlike the per-group
				// panels above.
				menuDialogPanel = NGUIUtility.CreateUI<GroupChatMenuDialogPanel>(panelObject, objectPrefab);
				Utility.SetActive (menuDialogPanel.gameObject, false);
			}
			
			return menuDialogPanel;
		}
	}
	
	public GroupChatUserSearchPanel UserSearchPanel
	{
		get
		{
			if (userSearchPanel == null)
			{
				GameObject objectPrefab = Resources.Load("NGUI/Chat/GroupChatUserSearchPanel") as GameObject;
				// Instantiated through NGUIRoot rather than under panelObject, and hidden until
				// opened.
				userSearchPanel = NGUIRoot.InstantiateGetComponent<GroupChatUserSearchPanel>(objectPrefab);
				Utility.SetActive(userSearchPanel.gameObject, false);
			}
			
			return userSearchPanel;
		}
	}

	/// <summary>
	/// True for alliance Leader or SubLeader; decides add-group and menu edit rights outside
	/// private chat groups.
	/// </summary>
	private bool IsAdmin
	{
		get { return GameModel.Current.User.AlliancePostType == AlliancePost.Leader || GameModel.Current.User.AlliancePostType == AlliancePost.SubLeader; }
	}

	/// <summary>
	/// Background color used while at least one tab exists; with none, gray is used instead.
	/// </summary>
	private static readonly Color bgColorForMessages = new Color(1, 1, 1);

	void Awake()
	{
		Utility.SetActiveSelf(gameObject, false);
	}

	public void Initialize(ChatPanelViewParts panelViewParts, 	IGroupChatViewEvent eventInterface, IChatViewEvent chatCommonInterface )
	{
		// Stored first because EditPanel, reached from the menu callbacks below, reads these
		// fields.
		this.eventInterface = eventInterface;
		this.panelViewParts = panelViewParts;
		this.chatCommonInterface = chatCommonInterface;
		
		addGroupButton.SetOnClickDelegate(OnAddGroupButton);
		
		menuButton.Text = TermDefinition.Instance.GroupChatMenuButtonLabel;
		menuButton.SetOnClickDelegate(OnOpenGroupChatMenu);
		
		MemberListPanel.Initialize(delegate(){SetDefaultActiveSetting();});
		
		// The callbacks read MemberListPanel and EditPanel when invoked, so they get the panel for
		// the tab group current at that moment. The member list receives !OnCheckMessageEmpty(),
		// which is true when unsent input exists. EditPanel.Open receives true here and false in
		// OnCompleteOpenAddGroup.
		MenuDialogPanel.Initialize(eventInterface, chatCommonInterface,
		                           delegate(){SetDefaultActiveSetting();},
		                           delegate(GroupChatInfo info, List<GroupChatMemberInfo> members){ MemberListPanel.Open(eventInterface, members, info, !chatCommonInterface.OnCheckMessageEmpty(), chatCommonInterface.HideChat); },
		                           delegate(GroupChatInfo info){ EditPanel.Open(info, true); });

		// Each table reposition, including the one SetDefaultActiveSetting triggers, re-centers
		// the tab strip on the selected tab.
		this.panelViewParts.tabButtonTable.onReposition = () => 
		{
			ScrollPositionToSelectedTab(selectedTab); };

		SetDefaultActiveSetting();
	}

	private void OnAddGroupButton(NGUIButton button)
	{
		// At the group count limit only an error dialog appears.
		if (eventInterface.OnCheckGroupChatMax() == true)
		{
			GameModel.Current.Dialog.ShowErrorDialog("[#FF3C3C]" + TermDefinition.Instance.GroupChatWarningGroupChatMax, null, () => GameModel.Current.CloseDialog());
			return;
		}

		// When the input holds unsent text, a confirmation comes first; only Accept clears the
		// input state and then takes the same opening steps as the branch below.
		if (chatCommonInterface.OnCheckMessageEmpty() == false)
		{
			string message = chatCommonInterface.GenerateDialogMessage(TermDefinition.Instance.GroupChatCreateView, ChatPanelView.DialogMessageType.Move);

			CommonDialogWindow.ButtonStruct okButton = new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.Accept,
				(window) =>
				{
					GameModel.Current.IndicatorController.BeginIndicator();
					chatCommonInterface.CancelInputSetting();
					HideOrDisableButtonsWhenPanelOpen();
					eventInterface.OnOpenAddGroup();
					GameModel.Current.CloseDialog();
				});

			CommonDialogWindow.ButtonStruct cancelButton = new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.Decline,
				(window) =>
				{
					GameModel.Current.CloseDialog();
				});

			GameModel.Current.ShowDialog(
				message, null, okButton, cancelButton,
				CommonDialogWindow.DialogSize.AutoWide,
				CommonDialogWindow.AlignmentType.Center,
				TermDefinition.Instance.ConfirmationDialogTitle);

			return;
		}
		else
		{
			// OnCompleteOpenAddGroup and OnErrorOpenAddGroup each end the indicator begun here.
			GameModel.Current.IndicatorController.BeginIndicator();
			HideOrDisableButtonsWhenPanelOpen();
			eventInterface.OnOpenAddGroup();
		}
	}

	public void OnCompleteOpenAddGroup(GroupChatInfo info)
	{
		EditPanel.Open(info, false);
		
		GameModel.Current.IndicatorController.EndIndicator();
	}

	/// <summary>
	/// Nothing opened, so the controls locked in OnAddGroupButton are restored.
	/// </summary>
	public void OnErrorOpenAddGroup()
	{
		SetDefaultActiveSetting();
		
		GameModel.Current.IndicatorController.EndIndicator();
	}

	/// <summary>
	/// OnCompleteOpenGroupChatMenu or OnErrorOpenGroupChatMenu ends this indicator.
	/// </summary>
	private void OnOpenGroupChatMenu(NGUIButton button)
	{
		GameModel.Current.IndicatorController.BeginIndicator();
		HideOrDisableButtonsWhenPanelOpen();
		eventInterface.OnOpenGroupChatMenu();
	}

	public void OnCompleteOpenGroupChatMenu(GroupChatInfo groupChatInfo)
	{
		HideOrDisableButtonsWhenPanelOpen();

		// In a private chat group only the creator may update; in any other group only a Leader or
		// SubLeader may. For example, an ordinary member who created a private group gets true,
		// but gets false in an alliance group.
		bool canUpdate = false;
		if (groupChatInfo.GroupInfo.DispGroupType == ChatDispGroupType.PrivateChatGroup)
		{
			canUpdate = groupChatInfo.CreateUserId == GameModel.Current.User.SimpleUser.UserId;
		}
		else
		{
			canUpdate = IsAdmin;
		}
		
		MenuDialogPanel.Open(groupChatInfo, canUpdate);

		GameModel.Current.IndicatorController.EndIndicator();
	}

	public void OnErrorOpenGroupChatMenu()
	{
		SetDefaultActiveSetting();
		
		GameModel.Current.IndicatorController.EndIndicator();
	}

	/// <summary>
	/// Undoes HideOrDisableButtonsWhenPanelOpen. With zero tab buttons, the update button is
	/// disabled, the background turns gray and the caution label shows, while speak and shout are
	/// left as they are. With one or more tabs, update, speak and shout return and the background
	/// uses bgColorForMessages.
	/// </summary>
	private void SetDefaultActiveSetting()
	{
		List<Transform> children = panelViewParts.tabButtonTable.GetChildList();
		foreach (var child in children)
		{
			child.GetComponent<UIButton>().isEnabled = true;
		}
		
		Utility.SetActiveSelf(menuButton.gameObject, selectedTab != null &&
		                      selectedTab.IsGroupChat);

		if (children.Count > 0)
		{
			panelViewParts.updateButton.isEnabled = true;
		}
		else
		{
			panelViewParts.updateButton.isEnabled = false;
		}
		
		panelViewParts.boardButton.Button.isEnabled = true;
		panelViewParts.changeTabGroupButton.Button.isEnabled = true;

		ChatTabGroupType chatTabGroup = GameModel.Current.Chat.GetChatTabGroupType();
		// Shown to everyone in a private chat group; in any other tab group, only to admins.
		if (chatTabGroup == ChatTabGroupType.PrivateChatGroup)
		{
			Utility.SetActiveSelf(addGroupButton.gameObject, true);
		}
		else
		{
			Utility.SetActiveSelf(addGroupButton.gameObject, IsAdmin);
		}

		Utility.SetActiveSelf(panelViewParts.input.gameObject, true);
		if (children.Count > 0)
		{
			Utility.SetActiveSelf (panelViewParts.speakButton.gameObject, true);
			Utility.SetActiveSelf (panelViewParts.shoutButton.gameObject, true);
			panelViewParts.messageBackground.color = bgColorForMessages;
		}
		else
		{
			panelViewParts.messageBackground.color = Color.gray;
			Utility.SetActiveSelf(panelViewParts.cautionLabel.gameObject, true);
		}
		
		Utility.SetActiveSelf(panelViewParts.messageScrollView.gameObject, true);
		Utility.SetActiveSelf(panelViewParts.messageScrollView.verticalScrollBar.gameObject, true);

		panelViewParts.tabButtonTable.Reposition ();
		GameModel.Current.EnableChatButton(true);
	}
	
	/// <summary>
	/// Records the tab that onReposition and SetDefaultActiveSetting use; tab must not be null,
	/// since IsGroupChat is read from it.
	/// </summary>
	public void OnChangeSelectedTab(ChatTabButton tab)
	{
		selectedTab = tab;
		Utility.SetActiveSelf(menuButton.gameObject, tab.IsGroupChat);
	}

	public void ChangeButtonState(ChatTabGroupType tabGroup)
	{
		Utility.SetActiveSelf(addGroupButton.gameObject, IsEnableAddGroup(tabGroup));

		// In a private chat group with no tabs the menu button is hidden; otherwise it is left as
		// it is.
		if (tabGroup == ChatTabGroupType.PrivateChatGroup)
		{
			List<Transform> children = panelViewParts.tabButtonTable.GetChildList();
			if (children.Count == 0)
			{
				Utility.SetActiveSelf(menuButton.gameObject, false);
			}
		}
	}

	/// <summary>
	/// GroupChat allows admins only, PrivateChatGroup allows everyone, and any other tab group
	/// hides the button.
	/// </summary>
	private bool IsEnableAddGroup(ChatTabGroupType tabGroup)
	{
		if (tabGroup == ChatTabGroupType.GroupChat)
			return IsAdmin;
		else if (tabGroup == ChatTabGroupType.PrivateChatGroup)
			return true;

		return false;
	}
	
	private	void ScrollPositionToSelectedTab(ChatTabButton selectedTab)
	{
		if (selectedTab != null)
		{
			// Centers the strip by invoking the tab's UICenterOnClickWithinArea click handler
			// directly.
			selectedTab.GetComponent<UICenterOnClickWithinArea>().OnClick();
		}
	}
	
	/// <summary>
	/// Locks the chat area while a request or panel is open. It disables tab, update, board and
	/// tab-group buttons and hides the add, menu, input, speak, shout, message list, scroll bar and
	/// caution label.
	/// </summary>
	private void HideOrDisableButtonsWhenPanelOpen()
	{
		List<Transform> children = panelViewParts.tabButtonTable.GetChildList();
		foreach (var child in children)
		{
			child.GetComponent<UIButton>().isEnabled = false;
		}
		
		Utility.SetActiveSelf(menuButton.gameObject, false);
		panelViewParts.updateButton.isEnabled = false;
		panelViewParts.boardButton.Button.isEnabled = false;
		panelViewParts.changeTabGroupButton.Button.isEnabled = false;
		Utility.SetActiveSelf(addGroupButton.gameObject, false);
		
		Utility.SetActiveSelf(panelViewParts.input.gameObject, false);
		Utility.SetActiveSelf(panelViewParts.speakButton.gameObject, false);
		Utility.SetActiveSelf(panelViewParts.shoutButton.gameObject, false);
		Utility.SetActiveSelf(panelViewParts.messageScrollView.gameObject, false);
		Utility.SetActiveSelf(panelViewParts.messageScrollView.verticalScrollBar.gameObject, false);
		Utility.SetActiveSelf(panelViewParts.cautionLabel.gameObject, false);
		
		GameModel.Current.EnableChatButton(false);
	}
	
	public void Enable(bool enable)
	{
		Utility.SetActiveSelf(gameObject, enable);
	}
}
