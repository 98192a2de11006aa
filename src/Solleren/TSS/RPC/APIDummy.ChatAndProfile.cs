/*
 * Gives APIDummy in-process answers to chat, map bookmark, war ranking, picture box and user
 * profile calls, so callers of APIInterface get responses without a server. Each call has a short
 * overload that forwards to a full one, passing a null error handler, cancel check and progress
 * reporter. The full overload is an iterator. When it is first advanced, it asks HandleError
 * whether to take the error path. Otherwise it fetches the ArrayList that GetDummySuccess returns
 * for the call's name, casts its items by position into a new response and passes that response to
 * success. Each full overload then yields null once and ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace Solleren.TSS.RPC
{
    public partial class APIDummy : APIInterface
    {
        /// <summary>
        /// This overload is not an iterator. It returns the enumerator built by the full overload
        /// straight away, and no dummy work happens until a caller, such as a coroutine runner,
        /// advances that enumerator. The cast on each null gives the literal its parameter type.
        /// </summary>
        public IEnumerator GetStrifeMapInfo(string clientLastMapSyncTime, Action<GetStrifeMapInfoResponse> success)
        {
            return GetStrifeMapInfo(clientLastMapSyncTime, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Because of the yield, the body runs on the first MoveNext, not at the call. The success
        /// callback runs inside that MoveNext before the single null is produced, and a second
        /// MoveNext returns false.
        /// </summary>
        public IEnumerator GetStrifeMapInfo(string clientLastMapSyncTime, Action<GetStrifeMapInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // HandleError is checked before any dummy data is read. When it returns true, success
            // is never called, but the enumerator still yields its one null.
            if (!HandleError(error))
            {
                // Items are matched to fields by index only, so this call reads nine entries, at
                // indexes 0 to 8, in the order below. A list with fewer entries throws
                // ArgumentOutOfRangeException, and an entry holding the wrong boxed type throws
                // InvalidCastException.
                System.Collections.ArrayList arguments = GetDummySuccess("GetStrifeMapInfo");
                // success is called without a null check, so a null success fails at the callback
                // call, after the whole response is built.
                var callback = success;
                GetStrifeMapInfoResponse response;
                response = new GetStrifeMapInfoResponse();
                // Unboxing to int needs a boxed int. A null entry throws NullReferenceException,
                // and a boxed long or short throws InvalidCastException even if its value fits in
                // an int.
                response.StrifeReport = (int)arguments[0];
                // As int?, the entry may be null, which gives a response with no chat id. A boxed
                // int such as 42 comes through as 42.
                response.ServerLatestChatId = (int?)arguments[1];
                // The cast does not copy: the response refers to the same list object that sits at
                // index 2. Generic lists are not covariant, so a list of any element type other
                // than WarChatMessage fails the cast.
                response.ChatMessages = (List<WarChatMessage>)arguments[2];
                // Both flags must be boxed bools. A null entry throws NullReferenceException; it
                // does not read as false.
                response.SynchronizeFlg = (bool)arguments[3];
                response.MapSynchronizeFlg = (bool)arguments[4];
                // Time values stay strings here. A null entry gives a null string, and no parsing
                // or format check takes place.
                response.LatestDispatchTime = (string)arguments[5];
                response.LatestBookmarkHash = (string)arguments[6];
                response.LatestUseTacticsId = (int?)arguments[7];
                response.LatestUseTacticsTime = (string)arguments[8];
                callback(response);
            }
            // This line runs on both the success path and the HandleError path, so each call
            // produces exactly one null before it finishes.
            yield return null;
        }
        public IEnumerator SetWarAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetWarAllianceBookmarkMapResponse> success)
        {
            return SetWarAllianceBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// The reply is built from the single item at index 0 of the list returned for this call's
        /// name.
        /// </summary>
        public IEnumerator SetWarAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetWarAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("SetWarAllianceBookmarkMap");
                var callback = success;
                SetWarAllianceBookmarkMapResponse response;
                response = new SetWarAllianceBookmarkMapResponse();
                // A null entry passes this reference cast and gives a response whose BookmarkMap
                // is null. Any other non-BookmarkMap object throws InvalidCastException.
                response.BookmarkMap = (BookmarkMap)arguments[0];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator SetStrifeTeamBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetStrifeTeamBookmarkMapResponse> success)
        {
            return SetStrifeTeamBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Uses the same one-item layout as the alliance bookmark call, but its data is looked up
        /// under its own name, "SetStrifeTeamBookmarkMap".
        /// </summary>
        public IEnumerator SetStrifeTeamBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetStrifeTeamBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("SetStrifeTeamBookmarkMap");
                var callback = success;
                SetStrifeTeamBookmarkMapResponse response;
                response = new SetStrifeTeamBookmarkMapResponse();
                // The entry at index 0 must be a BookmarkMap or null, as in the alliance version.
                response.BookmarkMap = (BookmarkMap)arguments[0];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator DeleteWarAllianceBookmarkMap(int bookmarkMapId, Action<DeleteWarAllianceBookmarkMapResponse> success)
        {
            return DeleteWarAllianceBookmarkMap(bookmarkMapId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads one item, the id of the deleted bookmark, at index 0.
        /// </summary>
        public IEnumerator DeleteWarAllianceBookmarkMap(int bookmarkMapId, Action<DeleteWarAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("DeleteWarAllianceBookmarkMap");
                var callback = success;
                DeleteWarAllianceBookmarkMapResponse response;
                response = new DeleteWarAllianceBookmarkMapResponse();
                // The id is a plain int, so the entry must be a boxed int. A null entry throws
                // rather than giving zero.
                response.BookmarkMapId = (int)arguments[0];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator DeleteStrifeTeamBookmarkMap(int bookmarkMapId, Action<DeleteStrifeTeamBookmarkMapResponse> success)
        {
            return DeleteStrifeTeamBookmarkMap(bookmarkMapId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Mirrors DeleteWarAllianceBookmarkMap with the same one-int layout, looked up under
        /// "DeleteStrifeTeamBookmarkMap".
        /// </summary>
        public IEnumerator DeleteStrifeTeamBookmarkMap(int bookmarkMapId, Action<DeleteStrifeTeamBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("DeleteStrifeTeamBookmarkMap");
                var callback = success;
                DeleteStrifeTeamBookmarkMapResponse response;
                response = new DeleteStrifeTeamBookmarkMapResponse();
                response.BookmarkMapId = (int)arguments[0];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator GetWarMemberInfo(Action<GetWarMemberInfoResponse> success)
        {
            return GetWarMemberInfo(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads seven items: three rankings at indexes 0 to 2, the ranking date, two nullable
        /// counts, and the next update date at index 6.
        /// </summary>
        public IEnumerator GetWarMemberInfo(Action<GetWarMemberInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("GetWarMemberInfo");
                var callback = success;
                GetWarMemberInfoResponse response;
                response = new GetWarMemberInfoResponse();
                // The three rankings must come in point, defence, attack order, since each one is
                // taken only by its position.
                response.PointRanking = (WarRanking)arguments[0];
                response.DefenceRanking = (WarRanking)arguments[1];
                response.AttackRanking = (WarRanking)arguments[2];
                response.RankingDate = (string)arguments[3];
                // The ally and opponent counts accept null. A boxed int such as 12 gives 12, and a
                // null entry gives a count with no value.
                response.AllyNum = (int?)arguments[4];
                response.OpponentNum = (int?)arguments[5];
                response.NextUpdateDate = (string)arguments[6];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator GetStrifeMemberInfo(Action<GetStrifeMemberInfoResponse> success)
        {
            return GetStrifeMemberInfo(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads the same seven items in the same order as GetWarMemberInfo, looked up under
        /// "GetStrifeMemberInfo". An ArrayList shaped for one of the two calls therefore fits the
        /// other.
        /// </summary>
        public IEnumerator GetStrifeMemberInfo(Action<GetStrifeMemberInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("GetStrifeMemberInfo");
                var callback = success;
                GetStrifeMemberInfoResponse response;
                response = new GetStrifeMemberInfoResponse();
                response.PointRanking = (WarRanking)arguments[0];
                response.DefenceRanking = (WarRanking)arguments[1];
                response.AttackRanking = (WarRanking)arguments[2];
                response.RankingDate = (string)arguments[3];
                // Both counts are nullable here too, so null entries are allowed at indexes 4 and
                // 5.
                response.AllyNum = (int?)arguments[4];
                response.OpponentNum = (int?)arguments[5];
                response.NextUpdateDate = (string)arguments[6];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator GetPictureBox(Action<GetPictureBoxResponse> success)
        {
            return GetPictureBox(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads two items: the card numbers at index 0 and the reward list at index 1.
        /// </summary>
        public IEnumerator GetPictureBox(Action<GetPictureBoxResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("GetPictureBox");
                var callback = success;
                GetPictureBoxResponse response;
                response = new GetPictureBoxResponse();
                // The entry must be exactly a List<int?>. A List<int> holding the same numbers
                // fails the cast, because generic lists are not covariant.
                response.CardNumbers = (List<int?>)arguments[0];
                response.Rewards = (List<PictureBoxRewardItem>)arguments[1];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator AcquirePictureBoxReward(PictureBoxRewardItem reward, Action<AcquirePictureBoxRewardResponse> success)
        {
            return AcquirePictureBoxReward(reward, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Unlike most calls here, this one does not call GetDummySuccess. It needs no dummy data
        /// for its name and only signals success.
        /// </summary>
        public IEnumerator AcquirePictureBoxReward(PictureBoxRewardItem reward, Action<AcquirePictureBoxRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // The response is new and unfilled, so each of its fields keeps its default value.
                success(new AcquirePictureBoxRewardResponse());
            }
            yield return null;
        }
        public IEnumerator GetOperatedTerritoryInfo(Action<GetOperatedTerritoryInfoResponse> success)
        {
            return GetOperatedTerritoryInfo(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads one item, an OperatedTerritoryInfo at index 0. A null entry gives a null
        /// OperatedTerritoryInfo.
        /// </summary>
        public IEnumerator GetOperatedTerritoryInfo(Action<GetOperatedTerritoryInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("GetOperatedTerritoryInfo");
                var callback = success;
                GetOperatedTerritoryInfoResponse response;
                response = new GetOperatedTerritoryInfoResponse();
                response.OperatedTerritoryInfo = (OperatedTerritoryInfo)arguments[0];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator GetNewChatInfo(int acquisitionNum, Action<GetNewChatInfoResponse> success)
        {
            return GetNewChatInfo(acquisitionNum, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads four items: the group list, the chat list, the alliance count and the shout
        /// condition info.
        /// </summary>
        public IEnumerator GetNewChatInfo(int acquisitionNum, Action<GetNewChatInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("GetNewChatInfo");
                var callback = success;
                GetNewChatInfoResponse response;
                response = new GetNewChatInfoResponse();
                response.GroupInfoList = (List<ChatGroupInfo>)arguments[0];
                response.ChatInfoList = (List<ChatInfo>)arguments[1];
                // AllianceNum is a plain int, unlike the nullable counts in the ranking calls, so
                // a null entry at index 2 throws NullReferenceException.
                response.AllianceNum = (int)arguments[2];
                // The shout condition info sits at index 3 here, but at index 1 in GetChatInfo,
                // SayChatRemark, DeleteChatRemark, CreateGroupChat, GetGroupChatInfo and
                // GetGroupChatMemberList.
                response.ShoutConditionInfo = (ChatShoutConditionInfo)arguments[3];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator GetChatInfo(int groupIdentifierId, int acquisitionNum, int startingRemarkId, ChatDirectionType directionType, Action<GetChatInfoResponse> success)
        {
            return GetChatInfo(groupIdentifierId, acquisitionNum, startingRemarkId, directionType, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads two items, the chat list and then the shout condition info. DeleteChatRemark uses
        /// the same two-item layout.
        /// </summary>
        public IEnumerator GetChatInfo(int groupIdentifierId, int acquisitionNum, int startingRemarkId, ChatDirectionType directionType, Action<GetChatInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("GetChatInfo");
                var callback = success;
                GetChatInfoResponse response;
                response = new GetChatInfoResponse();
                // Only a List<ChatInfo> or null passes this cast.
                response.ChatInfoList = (List<ChatInfo>)arguments[0];
                response.ShoutConditionInfo = (ChatShoutConditionInfo)arguments[1];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator SayChatRemark(int groupIdentifierId, string message, int acquisitionNum, bool shout, Action<SayChatRemarkResponse> success)
        {
            return SayChatRemark(groupIdentifierId, message, acquisitionNum, shout, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads three items: it adds the remaining remark count at index 2 to the two-item chat
        /// layout.
        /// </summary>
        public IEnumerator SayChatRemark(int groupIdentifierId, string message, int acquisitionNum, bool shout, Action<SayChatRemarkResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("SayChatRemark");
                var callback = success;
                SayChatRemarkResponse response;
                response = new SayChatRemarkResponse();
                response.ChatInfoList = (List<ChatInfo>)arguments[0];
                response.ShoutConditionInfo = (ChatShoutConditionInfo)arguments[1];
                // RemainRemarkNum may be null. A boxed int such as 5 becomes 5.
                response.RemainRemarkNum = (int?)arguments[2];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator DeleteChatRemark(int remarkId, int groupIdentifierId, int acquisitionNum, Action<DeleteChatRemarkResponse> success)
        {
            return DeleteChatRemark(remarkId, groupIdentifierId, acquisitionNum, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Uses the same two-item layout as GetChatInfo: the chat list at index 0 and the shout
        /// condition info at index 1.
        /// </summary>
        public IEnumerator DeleteChatRemark(int remarkId, int groupIdentifierId, int acquisitionNum, Action<DeleteChatRemarkResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("DeleteChatRemark");
                var callback = success;
                DeleteChatRemarkResponse response;
                response = new DeleteChatRemarkResponse();
                response.ChatInfoList = (List<ChatInfo>)arguments[0];
                response.ShoutConditionInfo = (ChatShoutConditionInfo)arguments[1];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator CreateGroupChat(GroupChatInfo groupChatInfo, Action<CreateGroupChatResponse> success)
        {
            return CreateGroupChat(groupChatInfo, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads two items, with the group at index 0 and the shout condition info at index 1.
        /// </summary>
        public IEnumerator CreateGroupChat(GroupChatInfo groupChatInfo, Action<CreateGroupChatResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("CreateGroupChat");
                var callback = success;
                CreateGroupChatResponse response;
                response = new CreateGroupChatResponse();
                // The GroupChatInfo in the reply is the object stored at index 0 of the list
                // returned by GetDummySuccess.
                response.GroupChatInfo = (GroupChatInfo)arguments[0];
                response.ShoutConditionInfo = (ChatShoutConditionInfo)arguments[1];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator EditGroupChat(GroupChatInfo groupChatInfo, int acquisitionNum, Action<EditGroupChatResponse> success)
        {
            return EditGroupChat(groupChatInfo, acquisitionNum, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads three items. Because the chat list sits at index 1, the shout condition info moves
        /// to index 2, unlike CreateGroupChat, where it sits at index 1.
        /// </summary>
        public IEnumerator EditGroupChat(GroupChatInfo groupChatInfo, int acquisitionNum, Action<EditGroupChatResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("EditGroupChat");
                var callback = success;
                EditGroupChatResponse response;
                response = new EditGroupChatResponse();
                response.GroupChatInfo = (GroupChatInfo)arguments[0];
                response.ChatInfoList = (List<ChatInfo>)arguments[1];
                // A list built for CreateGroupChat's two-item layout would throw
                // ArgumentOutOfRangeException here.
                response.ShoutConditionInfo = (ChatShoutConditionInfo)arguments[2];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator DeleteGroupChat(int groupIdentifierId, Action<DeleteGroupChatResponse> success)
        {
            return DeleteGroupChat(groupIdentifierId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads a single item, the shout condition info at index 0.
        /// </summary>
        public IEnumerator DeleteGroupChat(int groupIdentifierId, Action<DeleteGroupChatResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("DeleteGroupChat");
                var callback = success;
                DeleteGroupChatResponse response;
                response = new DeleteGroupChatResponse();
                response.ShoutConditionInfo = (ChatShoutConditionInfo)arguments[0];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator GetGroupChatInfo(int groupIdentifierId, Action<GetGroupChatInfoResponse> success)
        {
            return GetGroupChatInfo(groupIdentifierId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Same two-item layout as CreateGroupChat, looked up under "GetGroupChatInfo".
        /// </summary>
        public IEnumerator GetGroupChatInfo(int groupIdentifierId, Action<GetGroupChatInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("GetGroupChatInfo");
                var callback = success;
                GetGroupChatInfoResponse response;
                response = new GetGroupChatInfoResponse();
                response.GroupChatInfo = (GroupChatInfo)arguments[0];
                response.ShoutConditionInfo = (ChatShoutConditionInfo)arguments[1];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator GetGroupChatMemberList(int groupIdentifierId, Action<GetGroupChatMemberListResponse> success)
        {
            return GetGroupChatMemberList(groupIdentifierId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads the member list at index 0 and the shout condition info at index 1.
        /// </summary>
        public IEnumerator GetGroupChatMemberList(int groupIdentifierId, Action<GetGroupChatMemberListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("GetGroupChatMemberList");
                var callback = success;
                GetGroupChatMemberListResponse response;
                response = new GetGroupChatMemberListResponse();
                // The member list must be a List<GroupChatMemberInfo> or null.
                response.MemberList = (List<GroupChatMemberInfo>)arguments[0];
                response.ShoutConditionInfo = (ChatShoutConditionInfo)arguments[1];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator SearchUserByName(string userName, Action<SearchUserByNameResponse> success)
        {
            return SearchUserByName(userName, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads one item. The result is a single member record, not a list.
        /// </summary>
        public IEnumerator SearchUserByName(string userName, Action<SearchUserByNameResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("SearchUserByName");
                var callback = success;
                SearchUserByNameResponse response;
                response = new SearchUserByNameResponse();
                // A null entry passes the cast and gives a response whose UserInfo is null.
                response.UserInfo = (GroupChatMemberInfo)arguments[0];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator InvitePrivateChatMember(int groupIdentifierId, int userId, Action<InvitePrivateChatMemberResponse> success)
        {
            return InvitePrivateChatMember(groupIdentifierId, userId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reports success with an unfilled response and never calls GetDummySuccess.
        /// </summary>
        public IEnumerator InvitePrivateChatMember(int groupIdentifierId, int userId, Action<InvitePrivateChatMemberResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                success(new InvitePrivateChatMemberResponse());
            }
            yield return null;
        }
        public IEnumerator LeaveGroupChatMember(int groupIdentifierId, Action<LeaveGroupChatMemberResponse> success)
        {
            return LeaveGroupChatMember(groupIdentifierId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads a single item, the shout condition info at index 0, like DeleteGroupChat.
        /// </summary>
        public IEnumerator LeaveGroupChatMember(int groupIdentifierId, Action<LeaveGroupChatMemberResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("LeaveGroupChatMember");
                var callback = success;
                LeaveGroupChatMemberResponse response;
                response = new LeaveGroupChatMemberResponse();
                response.ShoutConditionInfo = (ChatShoutConditionInfo)arguments[0];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator BanishPrivateChatMember(int groupIdentifierId, int userId, Action<BanishPrivateChatMemberResponse> success)
        {
            return BanishPrivateChatMember(groupIdentifierId, userId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Like InvitePrivateChatMember, passes a new, empty response to success and reads no dummy
        /// data.
        /// </summary>
        public IEnumerator BanishPrivateChatMember(int groupIdentifierId, int userId, Action<BanishPrivateChatMemberResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                success(new BanishPrivateChatMemberResponse());
            }
            yield return null;
        }
        public IEnumerator GetUserProfile(int userId, Action<GetUserProfileResponse> success)
        {
            return GetUserProfile(userId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads 27 items, at indexes 0 to 26. Because fields are matched by position only, adding
        /// or removing an entry shifts every later field onto the wrong index and usually causes a
        /// cast failure.
        /// </summary>
        public IEnumerator GetUserProfile(int userId, Action<GetUserProfileResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("GetUserProfile");
                var callback = success;
                GetUserProfileResponse response;
                response = new GetUserProfileResponse();
                response.User = (SimpleUser)arguments[0];
                response.Alliance = (Alliance)arguments[1];
                // The entry is unboxed to int first and then converted to the enum. A boxed 2
                // gives the AlliancePost with value 2, and the conversion does not check that 2 is
                // a named member.
                response.AlliancePostType = (AlliancePost)(int)arguments[2];
                response.VillageName = (string)arguments[3];
                response.VillagePosition = (Position)arguments[4];
                // VillageCount and UserTotalPopulation are plain ints, so their entries at indexes
                // 5 and 6 must be boxed ints and not null.
                response.VillageCount = (int)arguments[5];
                response.UserTotalPopulation = (int)arguments[6];
                response.Ranking = (ProfileRankingInfo)arguments[7];
                response.Trophys = (List<TrophyInfo>)arguments[8];
                response.Comment = (string)arguments[9];
                // The three period times at indexes 10 to 12 are kept as strings and may be null.
                response.CannotJoinPeriodTime = (string)arguments[10];
                response.DefeatedPeriodTime = (string)arguments[11];
                response.ProtectedPeriodTime = (string)arguments[12];
                // The entries at indexes 13 to 21 must all be boxed bools. A null entry at any of
                // them throws NullReferenceException.
                response.InTruce = (bool)arguments[13];
                response.IsSuspendedAccount = (bool)arguments[14];
                response.CanChangeUserName = (bool)arguments[15];
                response.ShowHistoryButton = (bool)arguments[16];
                response.ShowSerialButton = (bool)arguments[17];
                response.ShowFriendInvitationButton = (bool)arguments[18];
                response.ShowSnsButton = (bool)arguments[19];
                response.ShowRewardSettingsButton = (bool)arguments[20];
                response.ShowMailMagazineButton = (bool)arguments[21];
                // Index 22, between two runs of bools, holds an int. A bool placed here by mistake
                // throws InvalidCastException.
                response.BlackListMax = (int)arguments[22];
                // Index 23 returns to a bool, followed by three strings at indexes 24 to 26.
                response.CanInvite = (bool)arguments[23];
                response.InviteWarningMessage = (string)arguments[24];
                // The two URI values are plain strings and are not parsed or checked.
                response.OpenNormalMailUri = (string)arguments[25];
                response.OpenInviteMailUri = (string)arguments[26];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator GetAllianceMemberVillageInfo(int targetUserId, Action<GetAllianceMemberVillageInfoResponse> success)
        {
            return GetAllianceMemberVillageInfo(targetUserId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads three items: the village list, the alliance, and a nullable alliance post.
        /// </summary>
        public IEnumerator GetAllianceMemberVillageInfo(int targetUserId, Action<GetAllianceMemberVillageInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("GetAllianceMemberVillageInfo");
                var callback = success;
                GetAllianceMemberVillageInfoResponse response;
                response = new GetAllianceMemberVillageInfoResponse();
                response.VillageList = (List<ProfileVillageInfo>)arguments[0];
                response.MyAllianceInfo = (Alliance)arguments[1];
                // Unlike the double cast in GetUserProfile, this is a nullable enum cast, so a
                // null entry is allowed and gives no post.
                response.MyAlliancePost = (AlliancePost?)arguments[2];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator CheckBrowseVillageAuthority(int targetUserId, int targetVillageId, Action<CheckBrowseVillageAuthorityResponse> success)
        {
            return CheckBrowseVillageAuthority(targetUserId, targetVillageId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads three items. Indexes 1 and 2 use the same alliance and nullable post layout as
        /// GetAllianceMemberVillageInfo.
        /// </summary>
        public IEnumerator CheckBrowseVillageAuthority(int targetUserId, int targetVillageId, Action<CheckBrowseVillageAuthorityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("CheckBrowseVillageAuthority");
                var callback = success;
                CheckBrowseVillageAuthorityResponse response;
                response = new CheckBrowseVillageAuthorityResponse();
                // HasAuthority must be a boxed bool. A null entry throws NullReferenceException;
                // it does not deny authority.
                response.HasAuthority = (bool)arguments[0];
                response.MyAllianceInfo = (Alliance)arguments[1];
                response.MyAlliancePost = (AlliancePost?)arguments[2];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator ChangeProfileComment(string comment, Action<ChangeProfileCommentResponse> success)
        {
            return ChangeProfileComment(comment, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads one item, a string at index 0.
        /// </summary>
        public IEnumerator ChangeProfileComment(string comment, Action<ChangeProfileCommentResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("ChangeProfileComment");
                var callback = success;
                ChangeProfileCommentResponse response;
                response = new ChangeProfileCommentResponse();
                // The comment in the reply is the canned string at index 0 of the dummy list.
                response.Comment = (string)arguments[0];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator ChangeUserName(string name, Action<ChangeUserNameResponse> success)
        {
            return ChangeUserName(name, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads one item, a string at index 0, the same layout as ChangeProfileComment.
        /// </summary>
        public IEnumerator ChangeUserName(string name, Action<ChangeUserNameResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("ChangeUserName");
                var callback = success;
                ChangeUserNameResponse response;
                response = new ChangeUserNameResponse();
                // A null entry gives a response whose Name is null.
                response.Name = (string)arguments[0];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator GetBlackList(Action<GetBlackListResponse> success)
        {
            return GetBlackList(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reads two items: the user list and then the maximum list size.
        /// </summary>
        public IEnumerator GetBlackList(Action<GetBlackListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                System.Collections.ArrayList arguments = GetDummySuccess("GetBlackList");
                var callback = success;
                GetBlackListResponse response;
                response = new GetBlackListResponse();
                response.BlackList = (List<SimpleUser>)arguments[0];
                // This limit comes from this call's own dummy list at index 1, separately from the
                // BlackListMax at index 22 of GetUserProfile.
                response.BlackListMax = (int)arguments[1];
                callback(response);
            }
            yield return null;
        }
        public IEnumerator AddBlackList(int userId, Action<AddBlackListResponse> success)
        {
            return AddBlackList(userId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
        /// <summary>
        /// Reports success with an empty response without calling GetDummySuccess, like
        /// AcquirePictureBoxReward.
        /// </summary>
        public IEnumerator AddBlackList(int userId, Action<AddBlackListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                success(new AddBlackListResponse());
            }
            yield return null;
        }
        /// <summary>
        /// Returns the enumerator of the overload that takes an error handler, cancel check and
        /// progress reporter, passing null for each, as the other short overloads do.
        /// </summary>
        public IEnumerator DeleteBlackList(int userId, Action<DeleteBlackListResponse> success)
        {
            return DeleteBlackList(userId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
    }
}
