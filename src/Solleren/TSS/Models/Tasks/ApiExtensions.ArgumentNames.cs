/*
 * Wraps calls on APIInterface in extension methods whose parameters carry other names. Each
 * wrapper passes its arguments by position to the APIInterface method of the same name and returns
 * the IEnumerator that call gives back, without stepping it. Because the arguments go by position,
 * only callers that use named arguments see a difference. In every wrapper the trailing order is
 * the same: success, error, a parameterless cancellation callback, then a float progress callback.
 * Nothing is checked, copied or caught here, so null arguments, failures and cancellation reach
 * APIInterface as the caller sent them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{
    public static partial class ApiExtensions
    {
        // The API calls with the argument names the task wrappers of ApiExtensions.Dungeon (cancel, progress) and
        // ApiExtensions.GroupChatAndProfile (checkCancellationRequested, progress) give them; APIInterface names them
        // throwIfCancelRequested and reportProgress.

        public static IEnumerator WarVillageToTerritory(this APIInterface api, int villageId, Action<WarVillageToTerritoryResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            // villageId goes on unchanged. This wrapper never iterates the returned IEnumerator,
            // so the caller has to drive it.
            return api.WarVillageToTerritory(villageId, success, error, cancel, progress);
        }
        /// <summary>
        /// Same pass-through as the wrapper above. Only the villageId and the response type differ,
        /// so choosing the wrong one of the two cancel wrappers still compiles.
        /// </summary>
        public static IEnumerator CancelQueueTerritory(this APIInterface api, int villageId, Action<CancelQueueTerritoryResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.CancelQueueTerritory(villageId, success, error, cancel, progress);
        }
        /// <summary>
        /// Like CancelQueueTerritory, this takes a villageId, but it calls the war-queue variant
        /// and gets back CancelWarQueueTerritoryResponse.
        /// </summary>
        public static IEnumerator CancelWarQueueTerritory(this APIInterface api, int villageId, Action<CancelWarQueueTerritoryResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.CancelWarQueueTerritory(villageId, success, error, cancel, progress);
        }
        /// <summary>
        /// Takes no identifier, so the only inputs are the four callbacks.
        /// </summary>
        public static IEnumerator GetDungeon(this APIInterface api, Action<GetDungeonResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.GetDungeon(success, error, cancel, progress);
        }
        /// <summary>
        /// dungeonId is forwarded unchanged; no range or existence check happens here.
        /// </summary>
        public static IEnumerator GetDungeonSkillInfo(this APIInterface api, int dungeonId, Action<GetDungeonSkillInfoResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.GetDungeonSkillInfo(dungeonId, success, error, cancel, progress);
        }
        public static IEnumerator GetDungeonFloorOutlines(this APIInterface api, int dungeonId, Action<GetDungeonFloorOutlinesResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.GetDungeonFloorOutlines(dungeonId, success, error, cancel, progress);
        }
        /// <summary>
        /// dungeonId and floorNumber are both ints and are forwarded in this order, so swapping
        /// them at the call site compiles silently.
        /// </summary>
        public static IEnumerator GetDungeonFloor(this APIInterface api, int dungeonId, int floorNumber, Action<GetDungeonFloorResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.GetDungeonFloor(dungeonId, floorNumber, success, error, cancel, progress);
        }
        /// <summary>
        /// Same two-int order as GetDungeonFloor: dungeonId first, then floorNumber.
        /// </summary>
        public static IEnumerator GetDungeonAreas(this APIInterface api, int dungeonId, int floorNumber, Action<GetDungeonAreasResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.GetDungeonAreas(dungeonId, floorNumber, success, error, cancel, progress);
        }
        public static IEnumerator GetDungeonCardCharacter(this APIInterface api, Action<GetDungeonCardCharacterResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.GetDungeonCardCharacter(success, error, cancel, progress);
        }
        public static IEnumerator SeeDungeonReport(this APIInterface api, int dungeonReportId, Action<SeeDungeonReportResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.SeeDungeonReport(dungeonReportId, success, error, cancel, progress);
        }
        /// <summary>
        /// cardId is a sequence of nullable ints. Null entries and its length reach APIInterface as
        /// given, with no filtering here.
        /// </summary>
        public static IEnumerator SetDungeonUnitCardCharacter(this APIInterface api, int unitId, IEnumerable<int?> cardId, Action<SetDungeonUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.SetDungeonUnitCardCharacter(unitId, cardId, success, error, cancel, progress);
        }
        /// <summary>
        /// Three ints go through in this order: dungeonId, unitId, huntTimeId. A mix-up between
        /// them is not caught by the compiler.
        /// </summary>
        public static IEnumerator HuntDungeon(this APIInterface api, int dungeonId, int unitId, int huntTimeId, Action<HuntDungeonResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.HuntDungeon(dungeonId, unitId, huntTimeId, success, error, cancel, progress);
        }
        public static IEnumerator CancelQueueDungeon(this APIInterface api, int queueId, Action<CancelQueueDungeonResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.CancelQueueDungeon(queueId, success, error, cancel, progress);
        }
        /// <summary>
        /// Unlike ReduceTimeAreaDungeonHunt further down, this one takes no queueId.
        /// </summary>
        public static IEnumerator ReduceTimeDungeonHunt(this APIInterface api, Action<ReduceTimeDungeonHuntResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.ReduceTimeDungeonHunt(success, error, cancel, progress);
        }
        /// <summary>
        /// routeAreaIdList keeps the order the caller gave it, and it sits between floorNumber and
        /// unitId in the forwarded call.
        /// </summary>
        public static IEnumerator HuntAreaDungeon(this APIInterface api, int dungeonId, int floorNumber, IEnumerable<int> routeAreaIdList, int unitId, Action<HuntAreaDungeonResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.HuntAreaDungeon(dungeonId, floorNumber, routeAreaIdList, unitId, success, error, cancel, progress);
        }
        /// <summary>
        /// queueId here and in CancelQueueDungeon are both plain ints, so the method name alone
        /// selects which queue is cancelled.
        /// </summary>
        public static IEnumerator CancelQueueAreaDungeon(this APIInterface api, int queueId, Action<CancelQueueAreaDungeonResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.CancelQueueAreaDungeon(queueId, success, error, cancel, progress);
        }
        public static IEnumerator GetAreaDungeonReports(this APIInterface api, int dungeonId, Action<GetAreaDungeonReportsResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.GetAreaDungeonReports(dungeonId, success, error, cancel, progress);
        }
        /// <summary>
        /// The area-hunt variant of ReduceTimeDungeonHunt, and the only one of the pair that takes
        /// a queueId.
        /// </summary>
        public static IEnumerator ReduceTimeAreaDungeonHunt(this APIInterface api, int queueId, Action<ReduceTimeAreaDungeonHuntResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.ReduceTimeAreaDungeonHunt(queueId, success, error, cancel, progress);
        }
        /// <summary>
        /// This is the last wrapper that names its cancellation callback cancel; the wrappers after
        /// it call it checkCancellationRequested but still pass it in the same position.
        /// </summary>
        public static IEnumerator GetDuel(this APIInterface api, Action<GetDuelResponse> success, RpcoderErrorHandler error, Action cancel, Action<float> progress)
        {
            return api.GetDuel(success, error, cancel, progress);
        }
        /// <summary>
        /// groupChatInfo is forwarded as the same object reference the caller passed.
        /// </summary>
        public static IEnumerator CreateGroupChat(this APIInterface api, GroupChatInfo groupChatInfo, Action<CreateGroupChatResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.CreateGroupChat(groupChatInfo, success, error, checkCancellationRequested, progress);
        }
        /// <summary>
        /// acquisitionNum sits between groupChatInfo and the callbacks, matching the order of the
        /// forwarded call.
        /// </summary>
        public static IEnumerator EditGroupChat(this APIInterface api, GroupChatInfo groupChatInfo, int acquisitionNum, Action<EditGroupChatResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.EditGroupChat(groupChatInfo, acquisitionNum, success, error, checkCancellationRequested, progress);
        }
        /// <summary>
        /// groupIdentifierId is the only input; the chat wrappers that follow take it first as
        /// well.
        /// </summary>
        public static IEnumerator DeleteGroupChat(this APIInterface api, int groupIdentifierId, Action<DeleteGroupChatResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.DeleteGroupChat(groupIdentifierId, success, error, checkCancellationRequested, progress);
        }
        public static IEnumerator GetGroupChatInfo(this APIInterface api, int groupIdentifierId, Action<GetGroupChatInfoResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.GetGroupChatInfo(groupIdentifierId, success, error, checkCancellationRequested, progress);
        }
        public static IEnumerator GetGroupChatMemberList(this APIInterface api, int groupIdentifierId, Action<GetGroupChatMemberListResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.GetGroupChatMemberList(groupIdentifierId, success, error, checkCancellationRequested, progress);
        }
        /// <summary>
        /// userName goes through as given, with no trimming and no empty-string check here.
        /// </summary>
        public static IEnumerator SearchUserByName(this APIInterface api, string userName, Action<SearchUserByNameResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.SearchUserByName(userName, success, error, checkCancellationRequested, progress);
        }
        /// <summary>
        /// groupIdentifierId comes before userId. Both are ints, so their order is not checked by
        /// the compiler; BanishPrivateChatMember uses the same order.
        /// </summary>
        public static IEnumerator InvitePrivateChatMember(this APIInterface api, int groupIdentifierId, int userId, Action<InvitePrivateChatMemberResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.InvitePrivateChatMember(groupIdentifierId, userId, success, error, checkCancellationRequested, progress);
        }
        public static IEnumerator LeaveGroupChatMember(this APIInterface api, int groupIdentifierId, Action<LeaveGroupChatMemberResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.LeaveGroupChatMember(groupIdentifierId, success, error, checkCancellationRequested, progress);
        }
        public static IEnumerator BanishPrivateChatMember(this APIInterface api, int groupIdentifierId, int userId, Action<BanishPrivateChatMemberResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.BanishPrivateChatMember(groupIdentifierId, userId, success, error, checkCancellationRequested, progress);
        }
        public static IEnumerator GetUserProfile(this APIInterface api, int userId, Action<GetUserProfileResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.GetUserProfile(userId, success, error, checkCancellationRequested, progress);
        }
        /// <summary>
        /// targetUserId is forwarded unchanged.
        /// </summary>
        public static IEnumerator GetAllianceMemberVillageInfo(this APIInterface api, int targetUserId, Action<GetAllianceMemberVillageInfoResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.GetAllianceMemberVillageInfo(targetUserId, success, error, checkCancellationRequested, progress);
        }
        /// <summary>
        /// targetUserId then targetVillageId, in that order, both ints.
        /// </summary>
        public static IEnumerator CheckBrowseVillageAuthority(this APIInterface api, int targetUserId, int targetVillageId, Action<CheckBrowseVillageAuthorityResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.CheckBrowseVillageAuthority(targetUserId, targetVillageId, success, error, checkCancellationRequested, progress);
        }
        /// <summary>
        /// The comment string is forwarded as given; any length or content rule is left to
        /// APIInterface or the server.
        /// </summary>
        public static IEnumerator ChangeProfileComment(this APIInterface api, string comment, Action<ChangeProfileCommentResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.ChangeProfileComment(comment, success, error, checkCancellationRequested, progress);
        }
        /// <summary>
        /// Same as ChangeProfileComment: the name string is not validated here.
        /// </summary>
        public static IEnumerator ChangeUserName(this APIInterface api, string name, Action<ChangeUserNameResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.ChangeUserName(name, success, error, checkCancellationRequested, progress);
        }
        /// <summary>
        /// Takes no arguments besides the callbacks.
        /// </summary>
        public static IEnumerator GetBlackList(this APIInterface api, Action<GetBlackListResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.GetBlackList(success, error, checkCancellationRequested, progress);
        }
        /// <summary>
        /// AddBlackList and DeleteBlackList take the same single userId, so the method name is what
        /// decides the action.
        /// </summary>
        public static IEnumerator AddBlackList(this APIInterface api, int userId, Action<AddBlackListResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.AddBlackList(userId, success, error, checkCancellationRequested, progress);
        }
        public static IEnumerator DeleteBlackList(this APIInterface api, int userId, Action<DeleteBlackListResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.DeleteBlackList(userId, success, error, checkCancellationRequested, progress);
        }
        public static IEnumerator GetUserCoupon(this APIInterface api, int userId, Action<GetUserCouponResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.GetUserCoupon(userId, success, error, checkCancellationRequested, progress);
        }
        /// <summary>
        /// Like every wrapper here, this returns the IEnumerator from APIInterface unchanged.
        /// </summary>
        public static IEnumerator GetPossessionItem(this APIInterface api, int userId, Action<GetPossessionItemResponse> success, RpcoderErrorHandler error, Action checkCancellationRequested, Action<float> progress)
        {
            return api.GetPossessionItem(userId, success, error, checkCancellationRequested, progress);
        }
    }
}
