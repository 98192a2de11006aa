/*
 * Top-level profile panel. Initialize wires the buttons and passes the event interface and the
 * shared input dialog to the heading, contents and bottom child views. RefreshView pushes one
 * profile response into all three children and toggles the invite buttons. Open and Close toggle
 * the object and subscribe or unsubscribe the chat handlers. Those handlers report suspend, with
 * the current scroll offset, and resume to the event interface. The village list panel is created
 * on the first ShowVillageList and released by CloseVillageList. OnDestroy unsubscribes, closes
 * that panel and notifies the event interface.
 */
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class ProfileView : NGUIBase
{
	[SerializeField]
	private UISprite panelBackground;

	[SerializeField]
	private UISprite scrollViewBackground;

	[SerializeField]
	private UIScrollView scrollView;

	[SerializeField]
	private UILabel profileTitleLabel;

	[SerializeField]
	private NGUIButton closeButton;

	[SerializeField]
	private NGUIButton inviteButton;

	[SerializeField]
	private NGUIButton inviteBannerButton;

	[SerializeField]
	private ProfileHeadingView headingView;

	[SerializeField]
	private ProfileContentsView contentsView;

	[SerializeField]
	private ProfileBottomContentsView bottomContentsView;

	[SerializeField]
	private InputDialogPanelView inputDialog;

	[SerializeField]
	private Prefab profileVillageListPanelPrefab;

	private ProfileVillageListPanelView villageListPanelView;

	private IProfileViewEvent eventInterface;

	public ProfileHeadingView HeadingView
	{
		get
		{
			return headingView;
		}
	}

	public ProfileContentsView ContentsView
	{
		get
		{
			return contentsView;
		}
	}

	public InputDialogPanelView InputDialog
	{
		get
		{
			return inputDialog;
		}
	}

	public void Initialize(IProfileViewEvent eventInterface)
	{
		this.eventInterface = eventInterface;
		profileTitleLabel.text = TermDefinition.Instance.Profile;
		closeButton.Text = TermDefinition.Instance.Close;
		closeButton.SetOnClickDelegate(OnCloseButton);
		inviteButton.Text = TermDefinition.Instance.InviteButtonLabel;
		inviteButton.SetOnClickDelegate(OnInviteButton);
		inviteBannerButton.Text = string.Empty;
		inviteBannerButton.SetOnClickDelegate(OnInviteBannerButton);
		headingView.Initialize(eventInterface, inputDialog);
		contentsView.Initialize(eventInterface, inputDialog);
		bottomContentsView.Initialize(eventInterface);
		scrollView.GetComponent<UIPanel>().clipping = UIDrawCall.Clipping.SoftClip;
	}

	public void RefreshView(GetUserProfileResponse profileData, GetBlackListResponse blackListData, bool resetPosition)
	{
		Utility.SetActive(inviteButton.gameObject, profileData.CanInvite);
		headingView.RefreshView(profileData, blackListData);
		contentsView.RefreshView(profileData);
		bottomContentsView.RefreshView(profileData);
		// flag is true when the viewed profile is the current user's own. The truce dialog appears
		// only then, and again on every refresh while InTruce holds.
		bool flag = profileData.User.UserId == GameModel.Current.User.SimpleUser.UserId;
		if (flag && profileData.InTruce)
		{
			GameModel.Current.Dialog.ShowOkDialog(TermDefinition.Instance.TruceDialogMessage);
		}
		Utility.SetActive(inviteBannerButton.gameObject, profileData.ShowFriendInvitationButton);
		if (resetPosition)
		{
			scrollView.ResetPosition();
		}
	}

	/// <summary>
	/// Resets the scroll view, then shifts the clip offset and the transform by the same amount in
	/// opposite directions, which scrolls the content by offset. For example, (0, 50) raises
	/// clipOffset by 50 and lowers the transform by 50. This restores the clipOffset handed to
	/// SuspendView in OnChatOpened.
	/// </summary>
	public void SetScrollAmount(Vector2 offset)
	{
		scrollView.ResetPosition();
		scrollView.panel.clipOffset += offset;
		scrollView.transform.localPosition -= (Vector3)offset;
	}

	public void AddEvent()
	{
		GameModel.Current.ChatOpened += OnChatOpened;
		GameModel.Current.ChatClosed += OnChatClosed;
	}

	public void RemoveEvent()
	{
		RemoveEvents(1);
	}

	/// <summary>
	/// Each -= removes one subscription, so this undoes count earlier AddEvent calls. A count of 0
	/// or less removes nothing.
	/// </summary>
	public void RemoveEvents(int count)
	{
		for (int num = count; num >= 1; num--)
		{
			GameModel.Current.ChatOpened -= OnChatOpened;
			GameModel.Current.ChatClosed -= OnChatClosed;
		}
	}

	public void Open()
	{
		Utility.SetActiveSelf(base.gameObject, true);
		AddEvent();
	}

	public void Close()
	{
		Utility.SetActiveSelf(base.gameObject, false);
		RemoveEvent();
	}

	public void ShowVillageList(List<ProfileVillageInfo> villageList)
	{
		// The panel is instantiated only when none is held, so repeat calls reuse it until
		// CloseVillageList clears the reference.
		if (villageListPanelView == null && profileVillageListPanelPrefab != null)
		{
			villageListPanelView = NGUIRoot.InstantiateGetComponent<ProfileVillageListPanelView>(profileVillageListPanelPrefab.gameObject);
		}
		NGUIRoot.Instance.RefreshEZGUIColliders(true);
		villageListPanelView.Open(villageList, eventInterface);
	}

	public void CloseVillageList()
	{
		if (villageListPanelView != null)
		{
			villageListPanelView.Close();
			villageListPanelView = null;
		}
	}

	private void OnCloseButton(NGUIButton button)
	{
		eventInterface.OnCloseView(ProfileController.CloseStates.UserRequest, true);
	}

	private void OnInviteButton(NGUIButton obj)
	{
		eventInterface.OnCreateInviteMail();
	}

	private void OnInviteBannerButton(NGUIButton obj)
	{
		eventInterface.OnShowWorldInvitationView();
	}

	private void OnDestroy()
	{
		RemoveEvent();
		CloseVillageList();
		if (eventInterface != null)
		{
			eventInterface.OnDestroyView();
		}
	}

	private void OnChatOpened()
	{
		eventInterface.SuspendView(scrollView.panel.clipOffset);
	}

	private void OnChatClosed()
	{
		eventInterface.ResumeView();
	}
}
