/*
 * Holds the client's chat state: the chat groups from the server, the remarks of each group keyed
 * by identifier, group chat details and members, and the selected tab. Tabs are positions within
 * the groups of the current tab group, so most methods turn a tab index into a group identifier
 * through IdentifierAt before touching data or calling the API. Received remarks pass through
 * Merge, which removes duplicates, sorts newest first and marks remarks unread against read
 * positions kept in PlayerPrefs. API calls start their task on the game, and several of them stamp
 * the last action time that IsIdleTime measures from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// チャットのタブ（発言グループ）, 発言, 未読, 発言制限, グループチャットを持つモデル
	/// </summary>
	public class ChatModel : ModelBase
	{
		/// <summary>タブをまとめて切り替える単位</summary>
		public enum ChatTabGroupType
		{
			/// <summary>
			/// The GroupChat member declared below has this same value, so the two names are
			/// interchangeable in switches and comparisons.
			/// </summary>
			AllianceGroup,
			FriendyAllianceGroup,
			WorldGroup,
			PrivateChatGroup,
			/// <summary>同盟内のグループチャット（同盟タブグループにある）</summary>
			GroupChat = AllianceGroup,
		}

		/// <summary>発言一覧を更新した操作</summary>
		public enum ChatDataActionType
		{
			PushRefresh,
			UpScroll,
			DownScroll,
			ActionResponse,
		}

		/// <summary>1つのタブ</summary>
		public struct TabInfo
		{
			public ChatTabGroupType tabGroupType;
			public ChatDispGroupType dispGroupType;
			public int groupIdentifierId;
			public string name;
			public bool canShout;
			public int unreadNum;
		}

		const string CurrentTabIdentifierKey = "ChatCurrentTabIdentifier";
		const string LatestTabGroupTypeKey = "ChatLatestTabGroupType";
		const string LatestRemarkIdKey = "ChatLatestRemarkId";
		/// <summary>作成中のグループチャットのタブ番号</summary>
		const int GeneratingFieldIndex = -2;

		private List<ChatGroupInfo> _groups = new List<ChatGroupInfo>();
		/// <summary>
		/// Keyed by group identifier. Entries are created on demand by GetList, and key -1 collects
		/// lookups for the generating tab or an unknown index.
		/// </summary>
		private readonly Dictionary<int, List<ChatInfo>> _chatInfos = new Dictionary<int, List<ChatInfo>>();
		private readonly Dictionary<int, GroupChatInfo> _groupDetails = new Dictionary<int, GroupChatInfo>();
		/// <summary>
		/// Members per group identifier; key -1 holds the members chosen for a group that is being
		/// created.
		/// </summary>
		private readonly Dictionary<int, List<GroupChatMemberInfo>> _members = new Dictionary<int, List<GroupChatMemberInfo>>();
		private ChatTabGroupType _tabGroupType = ChatTabGroupType.AllianceGroup;
		private int _currentTabIndex;
		/// <summary>
		/// This default holds until a reply supplies a condition; a null condition in a reply keeps
		/// the previous value.
		/// </summary>
		private ChatShoutConditionInfo _shoutCondition = new ChatShoutConditionInfo(0, true);
		/// <summary>
		/// MinValue means no request has been made yet, which IsIdleTime treats as not idle.
		/// </summary>
		private DateTime _lastActionTime = DateTime.MinValue;
		private int _playerId;
		private int _allianceId;
		private int _allianceNum;

		public ChatModel(GameModel game) : base(game)
		{
		}

		#region プロパティ

		ChatSettingMaster Setting
		{
			get { return Game.Master.SmallMasters.Data.ChatSettingMaster; }
		}

		public AlliancePost AlliancePostType { get; private set; }

		public bool CanShout { get; private set; }

		/// <summary>全タブの未読数</summary>
		public int UnreadTotalNum
		{
			// Recounted on every read from the UnreadFlg of all stored remarks.
			get { return _chatInfos.Values.Sum(list => list.Count(c => c.UnreadFlg)); }
		}

		/// <summary>直前の更新で増えた発言の数</summary>
		public int RefreshNewLineNum { get; private set; }

		public int ShoutMaxNumAnHour { get { return Setting.ShoutNumAnHour; } }
		public int GroupChatMaxNum { get { return Setting.GroupMaxNum; } }
		public int PrivateGroupChatMaxNum { get { return Setting.PrivateGroupMaxNum; } }

		#endregion

		public void Initialize(int playerId, int allianceId, AlliancePost alliancePostType)
		{
			_playerId = playerId;
			_allianceId = allianceId;
			AlliancePostType = alliancePostType;
		}

		public void SetAllianceNum(int allianceNum)
		{
			_allianceNum = allianceNum;
		}

		public void SetCanShout(bool canShout)
		{
			CanShout = canShout;
		}

		public void SetShoutConditionInfoOfResponse(ChatShoutConditionInfo info)
		{
			if (info != null)
				_shoutCondition = info;
		}

		public ChatShoutConditionInfo GetShoutConditionInfoOfResponse()
		{
			return _shoutCondition;
		}

		/// <summary>最後の通信から離席判定時間（秒）を過ぎたか</summary>
		public bool IsIdleTime(DateTime now)
		{
			var idle = Setting.IdleTimeOfJudgment;
			// A setting of 0 or less turns the idle check off.
			return idle > 0 && _lastActionTime != DateTime.MinValue && (now - _lastActionTime).TotalSeconds > idle;
		}

		#region タブ

		/// <summary>
		/// Each display type maps to one tab group. WorldTopicGroup joins WorldGroup, and any type
		/// not listed falls into AllianceGroup.
		/// </summary>
		static ChatTabGroupType ToTabGroup(ChatDispGroupType dispType)
		{
			switch (dispType)
			{
				case ChatDispGroupType.FriendlyAllianceGroup:
					return ChatTabGroupType.FriendyAllianceGroup;
				case ChatDispGroupType.WorldGroup:
				case ChatDispGroupType.WorldTopicGroup:
					return ChatTabGroupType.WorldGroup;
				case ChatDispGroupType.PrivateChatGroup:
					return ChatTabGroupType.PrivateChatGroup;
				default:
					return ChatTabGroupType.AllianceGroup;
			}
		}

		TabInfo MakeTabInfo(ChatGroupInfo group)
		{
			// unreadNum is counted from the stored remarks; reading it creates an empty list for a
			// group not seen before.
			return new TabInfo
			{
				tabGroupType = ToTabGroup(group.DispGroupType),
				dispGroupType = group.DispGroupType,
				groupIdentifierId = group.IdentifierId,
				name = group.Name,
				canShout = group.CanShout,
				unreadNum = GetList(group.IdentifierId).Count(c => c.UnreadFlg),
			};
		}

		List<ChatGroupInfo> GroupsOf(ChatTabGroupType tabGroupType)
		{
			// Keeps the order of _groups, so a tab index is a position in this filtered list and
			// shifts when groups are added or removed.
			return _groups.Where(g => ToTabGroup(g.DispGroupType) == tabGroupType).ToList();
		}

		ChatGroupInfo GroupAt(int tabIndex)
		{
			// Out-of-range indexes, negative ones included, give null.
			return GroupsOf(_tabGroupType).ElementAtOrDefault(tabIndex);
		}

		int IdentifierAt(int tabIndex)
		{
			// The generating tab has no group yet, so it maps to -1, the same as an unknown index.
			if (tabIndex == GeneratingFieldIndex)
				return -1;
			var group = GroupAt(tabIndex);
			return group == null ? -1 : group.IdentifierId;
		}

		List<ChatInfo> GetList(int identifierId)
		{
			List<ChatInfo> list;
			// Creates and stores an empty list on first use, so callers can add to the returned
			// list.
			if (!_chatInfos.TryGetValue(identifierId, out list))
			{
				list = new List<ChatInfo>();
				_chatInfos[identifierId] = list;
			}
			return list;
		}

		public ChatTabGroupType GetChatTabGroupType()
		{
			return _tabGroupType;
		}

		public void ChangeTabGroup(ChatTabGroupType tabGroupType)
		{
			_tabGroupType = tabGroupType;
			// _currentTabIndex is kept as it is and now indexes the tabs of the new tab group.
			PlayerPrefs.SetInt(LatestTabGroupTypeKey, (int)tabGroupType);
		}

		public void ChangeTab(int tabIndex)
		{
			_currentTabIndex = tabIndex;
			var group = GroupAt(tabIndex);
			// The saved value is the group identifier, which LoadLatestChatTabIdentifier returns
			// later. An index with no group saves nothing.
			if (group != null)
				PlayerPrefs.SetInt(CurrentTabIdentifierKey, group.IdentifierId);
		}

		public IEnumerable<KeyValuePair<int, TabInfo>> GetChatTabInfoList()
		{
			// Keys are positions within the current tab group, matching the tabIndex taken by the
			// other methods.
			return GroupsOf(_tabGroupType).Select((g, i) => new KeyValuePair<int, TabInfo>(i, MakeTabInfo(g))).ToList();
		}

		public KeyValuePair<int, TabInfo>? GetCurrentTabInfo()
		{
			var group = GroupAt(_currentTabIndex);
			if (group == null)
				return new KeyValuePair<int, TabInfo>(_currentTabIndex, new TabInfo { tabGroupType = _tabGroupType, groupIdentifierId = -1 });
			return new KeyValuePair<int, TabInfo>(_currentTabIndex, MakeTabInfo(group));
		}

		/// <summary>全タブグループから探す. キーはそのタブグループの中の番号</summary>
		public KeyValuePair<int, TabInfo>? FindTabInfo(Func<TabInfo, bool> match)
		{
			// Searches the tab groups in this fixed order and returns the first match. The key is
			// the position inside that tab group, which the returned TabInfo names in
			// tabGroupType.
			foreach (ChatTabGroupType type in new[] { ChatTabGroupType.AllianceGroup, ChatTabGroupType.FriendyAllianceGroup, ChatTabGroupType.WorldGroup, ChatTabGroupType.PrivateChatGroup })
			{
				var groups = GroupsOf(type);
				for (var i = 0; i < groups.Count; i++)
				{
					var info = MakeTabInfo(groups[i]);
					if (match(info))
						return new KeyValuePair<int, TabInfo>(i, info);
				}
			}
			return null;
		}

		public int? LoadCurrentChatTabIdentifier()
		{
			return LoadLatestChatTabIdentifier();
		}

		public static int? LoadLatestChatTabIdentifier()
		{
			// A missing key gives null rather than 0.
			return PlayerPrefs.HasKey(CurrentTabIdentifierKey) ? PlayerPrefs.GetInt(CurrentTabIdentifierKey) : (int?)null;
		}

		public static ChatTabGroupType? LoadLatestTabGroupType()
		{
			return PlayerPrefs.HasKey(LatestTabGroupTypeKey) ? (ChatTabGroupType)PlayerPrefs.GetInt(LatestTabGroupTypeKey) : (ChatTabGroupType?)null;
		}

		/// <summary>端末に覚えた既読位置とタブを消す（別のワールド・ユーザーで始めるとき）</summary>
		public static void DeleteAllChatLatestRemarkId()
		{
			PlayerPrefs.DeleteKey(LatestRemarkIdKey);
			PlayerPrefs.DeleteKey(CurrentTabIdentifierKey);
			PlayerPrefs.DeleteKey(LatestTabGroupTypeKey);
			PlayerPrefs.Save();
		}

		public int GetRemainRemarkNum(ChatDispGroupType dispGroupType)
		{
			var group = _groups.FirstOrDefault(g => g.DispGroupType == dispGroupType);
			// Uses the first group of that display type; no group, or no value, gives 0.
			return group == null ? 0 : group.RemainRemarkNum.GetValueOrDefault();
		}

		public void SetRemainRemarkNum(ChatDispGroupType dispGroupType, int remainRemarkNum)
		{
			foreach (var group in _groups.Where(g => g.DispGroupType == dispGroupType))
				group.RemainRemarkNum = remainRemarkNum;
		}

		public List<ChatGroupInfo> GetChatGroupInfoList(ChatDispGroupType dispGroupType)
		{
			return _groups.Where(g => g.DispGroupType == dispGroupType).ToList();
		}

		public int GetGroupChatNum(ChatDispGroupType dispGroupType)
		{
			return _groups.Count(g => g.DispGroupType == dispGroupType);
		}

		#endregion

		#region 既読

		/// <summary>グループごとの既読済みの最新発言ID（端末に保存）</summary>
		Dictionary<int, int> LoadLatestRemarkIds()
		{
			var result = new Dictionary<int, int>();
			// Stored as comma-separated identifier:remarkId pairs, for example 5:120,7:98.
			// Malformed pairs are skipped.
			foreach (var pair in PlayerPrefs.GetString(LatestRemarkIdKey, string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				var kv = pair.Split(':');
				int id, remark;
				if (kv.Length == 2 && int.TryParse(kv[0], out id) && int.TryParse(kv[1], out remark))
					result[id] = remark;
			}
			return result;
		}

		void SaveLatestRemarkId(int identifierId, int remarkId)
		{
			var ids = LoadLatestRemarkIds();
			int old;
			// Read positions only move forward; an older or equal id leaves the saved value as it
			// is.
			if (ids.TryGetValue(identifierId, out old) && old >= remarkId)
				return;
			ids[identifierId] = remarkId;
			// Writes the whole map back in the same pair format.
			PlayerPrefs.SetString(LatestRemarkIdKey, string.Join(",", ids.Select(p => p.Key + ":" + p.Value).ToArray()));
		}

		public void AlreadyReadAllChatInfo(int tabIndex)
		{
			var id = IdentifierAt(tabIndex);
			var list = GetList(id);
			// Marks every loaded remark as read and records the largest remark id. An empty list
			// saves nothing.
			foreach (var info in list)
				info.UnreadFlg = false;
			if (list.Count > 0)
				SaveLatestRemarkId(id, list.Max(c => c.RemarkId));
		}

		public void RefreshAlreadyReadLine(int tabIndex, int remarkId)
		{
			var id = IdentifierAt(tabIndex);
			// Remarks up to and including remarkId become read; newer ones keep their flag.
			foreach (var info in GetList(id).Where(c => c.RemarkId <= remarkId))
				info.UnreadFlg = false;
			SaveLatestRemarkId(id, remarkId);
		}

		public void RefreshAlreadyReadTab(int tabIndex)
		{
			AlreadyReadAllChatInfo(tabIndex);
		}

		#endregion

		#region 発言

		public List<ChatInfo> GetChatInfoList(int tabIndex)
		{
			return GetList(IdentifierAt(tabIndex));
		}

		/// <summary>表示中のタブの履歴を1回の取得行数まで切り詰める</summary>
		public void MarshalSeletectedChatInfoList()
		{
			var list = GetList(IdentifierAt(_currentTabIndex));
			var max = Setting.GetLineNum;
			// Lists are sorted newest first, so removing entries past max drops the oldest
			// remarks. With max 50 and 80 stored, the 50 newest are kept.
			if (max > 0 && list.Count > max)
				list.RemoveRange(max, list.Count - max);
		}

		/// <summary>全タブの最新発言を取得する（失敗時は null）</summary>
		public void GetChatMessage(Action<GetNewChatInfoResponse> callback)
		{
			GetNewChatInfo(Setting.GetLineNumOpen, callback);
		}

		void GetNewChatInfo(int acquisitionNum, Action<GetNewChatInfoResponse> callback)
		{
			_lastActionTime = Game.Now;
			// callback must not be null; it receives null when the request fails.
			var task = Game.Api.GetNewChatInfoAsync(acquisitionNum).OnComplete(t => callback(t.Error == null ? t.Result : null));
			Game.StartTask(task);
		}

		/// <summary>チャットを閉じている間の新着確認. 未読があれば true を渡す</summary>
		public void CheckAllChatOneRemark(Action<bool> callback)
		{
			// Asks for only one remark per group, which is enough to tell whether anything new
			// exists.
			GetNewChatInfo(1, result =>
			{
				if (result == null)
				{
					// On failure, the answer comes from the remarks already stored.
					if (callback != null)
						callback(UnreadTotalNum > 0);
					return;
				}
				SetAllianceNum(result.AllianceNum);
				SetShoutConditionInfoOfResponse(result.ShoutConditionInfo);
				// Clears every stored remark list and refills it from this small reply before
				// counting unread.
				RefreshChatInfoList(result.ChatInfoList, result.GroupInfoList);
				if (callback != null)
					callback(UnreadTotalNum > 0);
			});
		}

		public Task<GetChatInfoResponse> GetChatMessage(int tabIndex, ChatDirectionType directionType, int startingRemarkId)
		{
			_lastActionTime = Game.Now;
			// Unlike GetNewChatInfo, the reply is not merged here; the caller passes it to
			// RefreshChatInfoList.
			var task = Game.Api.GetChatInfoAsync(IdentifierAt(tabIndex), Setting.GetLineNum, startingRemarkId, directionType);
			Game.StartTask(task);
			return task;
		}

		/// <summary>全タブの一覧と発言を受け取った内容に置き換える</summary>
		public Task RefreshChatInfoList(List<ChatInfo> chatInfoList, List<ChatGroupInfo> groupInfoList)
		{
			if (groupInfoList != null)
				_groups = groupInfoList;
			// Remark ids held before the refresh, used afterwards to count the new lines.
			var before = _chatInfos.Values.SelectMany(l => l).Select(c => c.RemarkId).ToList();
			// Lists are cleared rather than removed, so list objects already handed out stay the
			// stored ones.
			foreach (var list in _chatInfos.Values)
				list.Clear();
			if (chatInfoList != null)
			{
				foreach (var group in chatInfoList.GroupBy(c => c.GroupIdentifierId))
					Merge(GetList(group.Key), group);
			}
			// If ids 10, 11 and 12 were held before and the reply holds 11, 12, 13 and 14,
			// RefreshNewLineNum is 2.
			RefreshNewLineNum = _chatInfos.Values.SelectMany(l => l).Count(c => !before.Contains(c.RemarkId));
			// Completes at once, because all the work above is synchronous.
			return Task.Return(0);
		}

		/// <summary>1つのタブの発言を更新する. スクロールは追加, それ以外は置き換え</summary>
		public Task RefreshChatInfoList(ChatDataActionType actionType, int tabIndex, List<ChatInfo> chatInfoList)
		{
			var list = GetList(IdentifierAt(tabIndex));
			var before = list.Select(c => c.RemarkId).ToList();
			// Push refreshes and action responses replace the list; scroll actions add to it.
			if (actionType == ChatDataActionType.PushRefresh || actionType == ChatDataActionType.ActionResponse)
				list.Clear();
			if (chatInfoList != null)
				Merge(list, chatInfoList);
			RefreshNewLineNum = list.Count(c => !before.Contains(c.RemarkId));
			return Task.Return(0);
		}

		/// <summary>発言IDで重ねて新しい順に並べる. 既読位置より新しい他人の発言は未読. 削除できるかはサーバーが決める</summary>
		void Merge(List<ChatInfo> list, IEnumerable<ChatInfo> received)
		{
			var latest = LoadLatestRemarkIds();
			foreach (var info in received)
			{
				int read;
				// Your own remarks are never unread. Others are unread when the group has no saved
				// read position or the remark is newer than it.
				info.UnreadFlg = info.RemarkUserId != _playerId && (!latest.TryGetValue(info.GroupIdentifierId, out read) || info.RemarkId > read);
				info.DeletableFlg = true;
				// A remark already present is replaced by the received copy, so repeated fetches
				// do not create duplicates.
				list.RemoveAll(c => c.RemarkId == info.RemarkId);
				list.Add(info);
			}
			// Sorts by descending remark id, so the newest remark comes first.
			list.Sort((a, b) => b.RemarkId.CompareTo(a.RemarkId));
		}

		/// <summary>発言する（失敗時は null）</summary>
		public void SayChatMessage(int tabIndex, string message, bool shout, Action<SayChatRemarkResponse> callback)
		{
			_lastActionTime = Game.Now;
			// The group is looked up before the request, so the reply updates the group of the tab
			// that was used.
			var group = GroupAt(tabIndex);
			var task = Game.Api.SayChatRemarkAsync(IdentifierAt(tabIndex), message, Setting.GetLineNum, shout).OnComplete(t =>
			{
				// 残り発言数は応答が知らせる（公開チャットのみ）
				if (t.Error == null && group != null && t.Result.RemainRemarkNum.HasValue)
					group.RemainRemarkNum = t.Result.RemainRemarkNum;
				// callback is called without a null check and receives null on error.
				callback(t.Error == null ? t.Result : null);
			});
			Game.StartTask(task);
		}

		public Task<DeleteChatRemarkResponse> DeleteChatMessage(int remarkId, int tabIndex)
		{
			_lastActionTime = Game.Now;
			return Start(Game.Api.DeleteChatRemarkAsync(remarkId, IdentifierAt(tabIndex), Setting.GetLineNum));
		}

		#endregion

		#region グループチャット

		Task<T> Start<T>(Task<T> task)
		{
			Game.StartTask(task);
			return task;
		}

		public Task<GetGroupChatInfoResponse> GetGroupChatInfo(int tabIndex)
		{
			return Start(Game.Api.GetGroupChatInfoAsync(IdentifierAt(tabIndex)));
		}

		/// <summary>グループの詳細を覚える. tabIndex が負なら新しいグループとしてタブに加える. そのタブの番号を返す</summary>
		public int RefreshGroupChatDetailInfo(int tabIndex, GroupChatInfo info)
		{
			// Nothing is stored when the info or its group is missing, and the given index is
			// returned as it is.
			if (info == null || info.GroupInfo == null)
				return tabIndex;
			var id = info.GroupInfo.IdentifierId;
			_groupDetails[id] = info;
			if (info.MemberList != null)
				_members[id] = info.MemberList;
			var index = _groups.FindIndex(g => g.IdentifierId == id);
			// An existing group is replaced in place and keeps its tab position; a new group goes
			// to the end.
			if (index >= 0)
				_groups[index] = info.GroupInfo;
			else
				_groups.Add(info.GroupInfo);
			// Returns the position within the group's own tab group, which may differ from the
			// current one. The group was just stored, so the result is never -1 here.
			return GroupsOf(ToTabGroup(info.GroupInfo.DispGroupType)).FindIndex(g => g.IdentifierId == id);
		}

		public GroupChatInfo GetGroupChatDetailInfo(int tabIndex)
		{
			GroupChatInfo info;
			if (_groupDetails.TryGetValue(IdentifierAt(tabIndex), out info))
				return info;
			var group = GroupAt(tabIndex);
			// Without stored details, a default with no members is built. For the generating tab
			// its GroupInfo is null, and the creator is the local player.
			return new GroupChatInfo { GroupInfo = group, Brief = string.Empty, MemberList = new List<GroupChatMemberInfo>(), CreateUserId = _playerId };
		}

		List<GroupChatMemberInfo> MembersAt(int tabIndex)
		{
			List<GroupChatMemberInfo> list;
			return _members.TryGetValue(IdentifierAt(tabIndex), out list) ? list : new List<GroupChatMemberInfo>();
		}

		/// <summary>グループの管理者（作成者. 作成中のグループでは自分）</summary>
		int AdminUserId(int tabIndex)
		{
			GroupChatInfo info;
			// Without stored details, as while a group is being created, the local player counts
			// as the admin.
			return _groupDetails.TryGetValue(IdentifierAt(tabIndex), out info) ? info.CreateUserId : _playerId;
		}

		public List<GroupChatMemberInfo> GetGroupChatJoinMemberInfoList(int tabIndex)
		{
			return MembersAt(tabIndex).Where(m => m.JoinGroup.GetValueOrDefault()).ToList();
		}

		public List<GroupChatMemberInfo> GetGroupChatMemberInfoListOnlyAdmin(int tabIndex)
		{
			var admin = AdminUserId(tabIndex);
			return MembersAt(tabIndex).Where(m => m.User != null && m.User.UserId == admin).ToList();
		}

		public List<GroupChatMemberInfo> GetGroupChatMemberInfoListOtherThanLeader(int tabIndex)
		{
			return GetGroupChatMemberInfoListOtherThanLeader(MembersAt(tabIndex), AdminUserId(tabIndex));
		}

		public List<GroupChatMemberInfo> GetGroupChatMemberInfoListOtherThanLeader(List<GroupChatMemberInfo> memberList)
		{
			return GetGroupChatMemberInfoListOtherThanLeader(memberList, AdminUserId(_currentTabIndex));
		}

		List<GroupChatMemberInfo> GetGroupChatMemberInfoListOtherThanLeader(List<GroupChatMemberInfo> memberList, int adminUserId)
		{
			if (memberList == null)
				return new List<GroupChatMemberInfo>();
			// Members with no User are kept, since they cannot match the admin.
			return memberList.Where(m => m.User == null || m.User.UserId != adminUserId).ToList();
		}

		/// <summary>新しいグループのメンバー候補（-1 は作成中のグループ）</summary>
		public Task<GetGroupChatMemberListResponse> GetGroupChatMemberList(int groupIdentifierId)
		{
			return Start(Game.Api.GetGroupChatMemberListAsync(groupIdentifierId));
		}

		public int GenerateNewGroupChatField()
		{
			// Resets the member list used by the generating tab, which maps to identifier -1.
			_members[-1] = new List<GroupChatMemberInfo>();
			return GeneratingFieldIndex;
		}

		public int GetTabIndexOfGeneratingGroupChatField()
		{
			return GeneratingFieldIndex;
		}

		public void CancelNewGroupChatField()
		{
			_members.Remove(-1);
		}

		public void RefreshGroupMemberList(int tabIndex, List<GroupChatMemberInfo> memberList)
		{
			_members[IdentifierAt(tabIndex)] = memberList ?? new List<GroupChatMemberInfo>();
		}

		public Task<CreateGroupChatResponse> CreateGroupChat(GroupChatInfo groupChatInfo)
		{
			return Start(Game.Api.CreateGroupChatAsync(groupChatInfo));
		}

		public Task<EditGroupChatResponse> EditGroupChat(int tabIndex, GroupChatInfo groupChatInfo)
		{
			if (groupChatInfo.GroupInfo != null)
				groupChatInfo.GroupInfo.IdentifierId = IdentifierAt(tabIndex);
			return Start(Game.Api.EditGroupChatAsync(groupChatInfo, Setting.GetLineNum));
		}

		public Task<DeleteGroupChatResponse> DeleteGroupChat(int tabIndex)
		{
			return Start(Game.Api.DeleteGroupChatAsync(IdentifierAt(tabIndex)));
		}

		public Task<LeaveGroupChatMemberResponse> LeaveGroupChatMember(int tabIndex)
		{
			return Start(Game.Api.LeaveGroupChatMemberAsync(IdentifierAt(tabIndex)));
		}

		/// <summary>削除・脱退したグループをタブから外す</summary>
		public void DeleteGroupChatGroup(int tabIndex)
		{
			var id = IdentifierAt(tabIndex);
			// Removes the group and all data stored under its identifier. Later tabs in the same
			// tab group move down one index, and _currentTabIndex is not adjusted.
			_groups.RemoveAll(g => g.IdentifierId == id);
			_chatInfos.Remove(id);
			_groupDetails.Remove(id);
			_members.Remove(id);
		}

		public Task<BanishPrivateChatMemberResponse> BanishPrivateChatMember(int groupIdentifierId, int userId)
		{
			return Start(Game.Api.BanishPrivateChatMemberAsync(groupIdentifierId, userId));
		}

		public Task<InvitePrivateChatMemberResponse> InvitePrivateChatMember(int groupIdentifierId, int userId)
		{
			return Start(Game.Api.InvitePrivateChatMemberAsync(groupIdentifierId, userId));
		}

		public Task<SearchUserByNameResponse> SearchUserByName(string userName)
		{
			return Start(Game.Api.SearchUserByNameAsync(userName));
		}

		#endregion
	}
}
