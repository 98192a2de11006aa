using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

/// <summary>
/// Controller of the Profile and ProfileForMap scenes, and of the profile opened over another
/// screen (OpenProfileView): loads a player's profile and black list, shows ProfileView and carries
/// out what the player asks from it.
/// </summary>
public class ProfileController : MonoBehaviour, IProfileViewEvent
{
	/// <summary>
	/// How the profile was left.
	/// </summary>
	public enum CloseStates
	{
		/// <summary>The player closed it.</summary>
		UserRequest,
		/// <summary>It jumped to a tile of the map.</summary>
		ShowedMap,
	}

	private const string ProfileViewPrefabPath = "NGUI/Profile/ProfileView";
	private const string PrivateGroupChatSelectionPopupPrefabPath = "NGUI/Profile/PrivateGroupChatSelectionPopupView";

	private ProfileView view;
	private int userId;
	/// <summary>
	/// True when opened over another screen by OpenProfileView; false as a scene's controller.
	/// </summary>
	private bool isOverlay;
	private Action onOpen;
	private Action<CloseStates> onClose;
	private GetUserProfileResponse profileData;
	private GetBlackListResponse blackListData;
	private Vector2? suspendedScrollAmount;
	/// <summary>
	/// True when the screen under the overlay had stopped the tasks (a web page does): they run
	/// while the profile is open and stop again when it closes.
	/// </summary>
	private bool wereTasksSuspended;

	/// <summary>
	/// Opens the profile of the player over the current screen; onOpen runs when it shows,
	/// onClose when it is left. A null id shows the player's own profile.
	/// </summary>
	public static void OpenProfileView(int? userId, Action onOpen = null, Action<CloseStates> onClose = null)
	{
		var go = new GameObject("ProfileController");
		var controller = go.AddComponent<ProfileController>();
		controller.isOverlay = true;
		controller.userId = userId ?? GameModel.Current.User.SimpleUser.UserId;
		controller.onOpen = onOpen;
		controller.onClose = onClose;
	}

	/// <summary>
	/// Changes to the profile scene showing the player (the player's own when null); from the
	/// world map the map's own profile scene is used.
	/// </summary>
	public static void MoveToProfileScene(int? userId, bool isAutoLogin)
	{
		var game = GameModel.Current;
		game.Profile.ProfileUserId = userId ?? game.User.SimpleUser.UserId;
		var sceneName = game.GetCurrentSceneName() == "Map" ? "ProfileForMap" : "Profile";
		game.SceneChanger.Change(sceneName);
	}

	private void Start()
	{
		var game = GameModel.Current;
		if (!isOverlay)
		{
			game.SceneChanger.AdjustScreen();
			userId = game.Profile.ProfileUserId != 0 ? game.Profile.ProfileUserId : game.User.SimpleUser.UserId;
		}
		else
		{
			wereTasksSuspended = game.Scheduler.IsSuspend;
			if (wereTasksSuspended)
			{
				game.ResumeTasks();
			}
		}
		var prefab = Resources.Load(ProfileViewPrefabPath) as GameObject;
		view = NGUIUtility.PushFrontChildWidget<ProfileView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), prefab);
		view.Initialize(this);
		Utility.SetActiveSelf(view.gameObject, false);
		LoadProfile(true, () =>
		{
			view.Open();
			if (onOpen != null)
			{
				onOpen();
			}
			if (!isOverlay)
			{
				game.SceneChanger.NotifyThatSceneChangeIsReady();
			}
		});
	}

	private void OnDestroy()
	{
		if (view != null)
		{
			view.RemoveEvent();
		}
	}

	/// <summary>
	/// Fetches the profile and the black list, then shows them; on an error nothing changes.
	/// </summary>
	private void LoadProfile(bool resetPosition, Action onLoaded)
	{
		var game = GameModel.Current;
		game.IndicatorController.BeginIndicator();
		game.Profile.GetUserProfile(userId).OnComplete(t =>
		{
			if (t.Error != null)
			{
				game.IndicatorController.EndIndicator();
				return;
			}
			profileData = t.Result;
			game.Profile.GetBlackList().OnComplete(b =>
			{
				game.IndicatorController.EndIndicator();
				blackListData = b.Error == null ? b.Result : null;
				// the view is shown first: its contents find their parts by name among the active objects
				if (onLoaded != null)
				{
					onLoaded();
				}
				view.RefreshView(profileData, blackListData, resetPosition);
			});
		});
	}

	public void OnCloseView(CloseStates state, bool isRankingBack = true)
	{
		view.Close();
		if (isOverlay)
		{
			Destroy(view.gameObject);
			Destroy(gameObject);
			if (wereTasksSuspended)
			{
				GameModel.Current.SuspendTasks();
			}
			if (onClose != null)
			{
				onClose(state);
			}
			return;
		}
		if (isRankingBack)
		{
			GameModel.Current.SceneChanger.Back();
		}
	}

	public void OnDestroyView()
	{
		view.RemoveEvent();
	}

	public void OnSaveUserName(string name)
	{
		var game = GameModel.Current;
		var task = game.Api.ChangeUserNameAsync(name);
		game.StartTask(task);
		task.OnComplete(t =>
		{
			if (t.Error != null)
			{
				view.HeadingView.OnErrorSaveUserName();
				return;
			}
			game.User.SimpleUser.UserName = t.Result.Name;
			profileData.User.UserName = t.Result.Name;
			profileData.CanChangeUserName = false;
			view.HeadingView.OnCompleteSaveUserName(profileData);
		});
	}

	public void OnSaveComment(string comment)
	{
		var game = GameModel.Current;
		var task = game.Api.ChangeProfileCommentAsync(comment);
		game.StartTask(task);
		task.OnComplete(t =>
		{
			if (t.Error != null)
			{
				view.ContentsView.CommentView.OnErrorSaveComment();
				return;
			}
			profileData.Comment = t.Result.Comment;
			view.ContentsView.CommentView.OnCompleteSaveComment(profileData);
		});
	}

	public void OnCreateInviteMail()
	{
		OpenMail(profileData.OpenInviteMailUri);
	}

	public void OnCreateMail()
	{
		OpenMail(profileData.OpenNormalMailUri);
	}

	private void OpenMail(string uri)
	{
		if (string.IsNullOrEmpty(uri))
		{
			return;
		}
		SuspendView(Vector2.zero);
		GameModel.Current.WebView.OpenWebViewOnCurrentScene(uri, null, null, ResumeView);
	}

	public void OnAddBlackList(int userId, string userName)
	{
		var term = TermDefinition.Instance;
		if (blackListData != null && blackListData.BlackList.Count >= profileData.BlackListMax)
		{
			GameModel.Current.Dialog.ShowOkDialog(term.OverBlackListMessage);
			return;
		}
		ChangeBlackList(string.Format(term.AddBlackListDialogConfirmationMessage, userName), term.AddBlackList, term.AddedBlackListMessage,
			() => GameModel.Current.Profile.AddBlackList(userId));
	}

	public void OnDeleteBlackList(int userId, string userName)
	{
		var term = TermDefinition.Instance;
		ChangeBlackList(string.Format(term.DeleteBlackListDialogConfirmationMessage, userName), term.DeleteBlackList, term.DeletedBlackListMessage,
			() => GameModel.Current.Profile.DeleteBlackList(userId));
	}

	/// <summary>
	/// Asks for confirmation, then sends the change of the black list; its result is shown and the
	/// profile read again when that message closes.
	/// </summary>
	private void ChangeBlackList(string confirmMessage, string title, string resultMessage, Func<Task> request)
	{
		var game = GameModel.Current;
		game.Dialog.ShowAcceptDeclineDialog(title, confirmMessage, () =>
		{
			game.IndicatorController.BeginIndicator();
			request().OnComplete(t =>
			{
				game.IndicatorController.EndIndicator();
				if (t.Error == null)
				{
					game.Dialog.ShowOkDialog(resultMessage, title, () => LoadProfile(false, null));
				}
			});
		});
	}

	public void OnManageBlackList()
	{
		ChangeScene("BlackList");
	}

	/// <summary>
	/// Lets the player pick one of the private chat groups to invite the user to.
	/// </summary>
	public void OnInvitePrivateChat(SimpleUser targetUser)
	{
		var groups = GameModel.Current.Chat.GetChatGroupInfoList(ChatDispGroupType.PrivateChatGroup);
		var prefab = Resources.Load(PrivateGroupChatSelectionPopupPrefabPath) as GameObject;
		var holder = new GameObject("PrivateGroupChatSelectionPopup");
		holder.transform.parent = view.transform;
		var popup = NGUIUtility.InstantiateGetComponent<PrivateGroupChatSelectionPopupView>(holder, prefab);
		popup.Initialize(this, targetUser);
		popup.Open(groups, 0);
	}

	public void InvitePrivateGroupChat(int userId, int groupId)
	{
		var game = GameModel.Current;
		game.IndicatorController.BeginIndicator();
		game.Chat.InvitePrivateChatMember(groupId, userId).OnComplete(t =>
		{
			game.IndicatorController.EndIndicator();
			if (t.Error == null)
			{
				game.ShowOkDialog(TermDefinition.Instance.PrivateChatInviteUserEndMessage);
			}
		});
	}

	public void OnShowPossessionItemView()
	{
		ChangeScene("PossessionItem");
	}

	public void OnShowAllianceMemberVillageList()
	{
		var game = GameModel.Current;
		game.IndicatorController.BeginIndicator();
		var task = game.Api.GetAllianceMemberVillageInfoAsync(userId);
		game.StartTask(task);
		task.OnComplete(t =>
		{
			game.IndicatorController.EndIndicator();
			if (t.Error == null)
			{
				view.ShowVillageList(t.Result.VillageList);
			}
		});
	}

	/// <summary>
	/// Jumps to the member's base on the world map when the player may look at it.
	/// </summary>
	public void OnMoveAllianceVillageInfo(int villageId, int mapX, int mapY)
	{
		var game = GameModel.Current;
		game.IndicatorController.BeginIndicator();
		var task = game.Api.CheckBrowseVillageAuthorityAsync(userId, villageId);
		game.StartTask(task);
		task.OnComplete(t =>
		{
			game.IndicatorController.EndIndicator();
			if (t.Error != null)
			{
				return;
			}
			if (!t.Result.HasAuthority)
			{
				game.ShowOkDialog(TermDefinition.Instance.HaveNoBrowseAuthority);
				return;
			}
			view.CloseVillageList();
			OnCloseView(CloseStates.ShowedMap, false);
			WorldMapController.ShowMap(mapX, mapY);
		});
	}

	public void OnShowAllianceView()
	{
		// the alliance page of the profile's alliance
		GameModel.Current.HtmlData.SelectAllianceId = profileData.Alliance.AllianceId;
		ChangeScene("Alliance");
	}

	public void OnShowWorldInvitationView()
	{
		OnCreateInviteMail();
	}

	public void ShowCastleDetailView()
	{
		CustomDebug.Log("ProfileController::ShowCastleDetailView");
	}

	public void ShowTrophyDetailView()
	{
		CustomDebug.Log("ProfileController::ShowTrophyDetailView");
	}

	public void ShowSerialCodeView()
	{
		CustomDebug.Log("ProfileController::ShowSerialCodeView");
	}

	public void ShowSNSCooperationView()
	{
		ChangeScene("Activation");
	}

	public void ShowNotificationSettingView()
	{
		ChangeScene("PushNotificationSetting");
	}

	public void ShowLemuriaHistoryView()
	{
		CustomDebug.Log("ProfileController::ShowLemuriaHistoryView");
	}

	public void ShowRewardSettingsView()
	{
		ChangeScene("RewardSettings");
	}

	public void ShowMailMagazineRegistrationView()
	{
		CustomDebug.Log("ProfileController::ShowMailMagazineRegistrationView");
	}

	public void ShowLoginBonusReportView()
	{
		ChangeScene("LoginBonusReport");
	}

	/// <summary>
	/// Hides the profile while another view is in front, keeping its scroll position.
	/// </summary>
	public void SuspendView(Vector2 scrollAmount)
	{
		suspendedScrollAmount = scrollAmount;
		view.Close();
	}

	public void ResumeView()
	{
		view.Open();
		if (suspendedScrollAmount.HasValue)
		{
			view.SetScrollAmount(suspendedScrollAmount.Value);
			suspendedScrollAmount = null;
		}
	}

	/// <summary>
	/// Leaves the profile for another scene; the profile over another screen is closed first.
	/// </summary>
	private void ChangeScene(string sceneName)
	{
		if (isOverlay)
		{
			OnCloseView(CloseStates.UserRequest, false);
		}
		GameModel.Current.SceneChanger.Change(sceneName);
	}
}
