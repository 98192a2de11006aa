/*
 * Routes each chat, group chat, user search and profile call either to a replaceable handler or to
 * the wrapped _api object. Each endpoint has a settable Logic delegate property that decides the
 * path. When the delegate is non-null, the full overload packs the arguments and two callbacks
 * into a request object, calls the delegate to get a coroutine, and returns that coroutine wrapped
 * by RunWithCancellationToken. When it is null, the call and all its arguments go straight to
 * _api. On the handler path a response reaches the caller's success callback first and is then
 * re-published through IResponseRaiser.RaiseResponded, while short overloads pass null for error,
 * cancellation and progress, and a null error callback becomes this.ErrorHandler on both paths.
 */
namespace Solleren.TSS.RPC {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using CsvHelper;
	using Miscellaneous2;
	using Miscellaneous;
	using Rpcoder;
	using Solleren.TSS.Util;
	using Solleren;
	using LitJson.Solleren;
	using Newtonsoft.Json;
	using Rpcoder.JsonParser;

	public partial class APIDummyServer : APIInterface, IResponseRaiser {

		/// <summary>
		/// Has no short overload here. The handler path builds a request that carries only the two
		/// callbacks, while reportProgress reaches _api only on the fallback path.
		/// </summary>
		public IEnumerator GetOperatedTerritoryInfo(Action<GetOperatedTerritoryInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested,
			Action<float> reportProgress) {
			// The Logic property is read once per call. Replacing the handler later affects only
			// later calls, not a coroutine this method has already returned.
			if( GetOperatedTerritoryInfoLogic != null ) {
				// The delegate is invoked right away, before the caller starts iterating anything.
				// Its request carries the callbacks the handler uses to report its outcome.
				IEnumerator work = GetOperatedTerritoryInfoLogic(new GetOperatedTerritoryInfoRequest() {
					Success = (x) => {
						// The caller's callback runs before RaiseResponded, so response listeners
						// are notified only after the caller has handled x. success is invoked
						// without a null check, so it must be non-null whenever a handler is set.
						// The response is turned into JSON text with JsonExtensions.ToJson and
						// parsed back by the LitJson mapper, so listeners receive a parsed
						// structure rather than x itself.
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				// Only the cancellation check travels with the coroutine on this path;
				// reportProgress is not passed anywhere.
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			// Fallback when no handler is set. A null error argument is swapped for
			// this.ErrorHandler here as well, so both paths share the same default.
			return _api.GetOperatedTerritoryInfo(success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Optional replacement for GetNewChatInfo; while it is null, calls go to _api. The
		/// delegate receives AcquisitionNum copied from the argument and returns the coroutine to
		/// run.
		/// </summary>
		public Func<GetNewChatInfoRequest, IEnumerator> GetNewChatInfoLogic { get; set; }

		/// <summary>
		/// Example: GetNewChatInfo(20, cb) becomes GetNewChatInfo(20, cb, null, null, null). The
		/// full overload then uses this.ErrorHandler as the error callback and passes null as the
		/// cancellation check.
		/// </summary>
		public IEnumerator GetNewChatInfo(int acquisitionNum, Action<GetNewChatInfoResponse> success) {
			return GetNewChatInfo(acquisitionNum, success, null, null, null);
		}

		public IEnumerator GetNewChatInfo(int acquisitionNum, Action<GetNewChatInfoResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( GetNewChatInfoLogic != null ) {
				// The error fallback is evaluated while the request is built. A later change to
				// ErrorHandler does not reach a request that already exists.
				IEnumerator work = GetNewChatInfoLogic(new GetNewChatInfoRequest() {
					AcquisitionNum = acquisitionNum,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			// The five arguments are passed to _api in the same order they arrived, with only
			// error possibly replaced.
			return _api.GetNewChatInfo(acquisitionNum, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler for chat retrieval. It receives all four query arguments unchanged in
		/// GroupIdentifierId, AcquisitionNum, StartingRemarkId and DirectionType.
		/// </summary>
		public Func<GetChatInfoRequest, IEnumerator> GetChatInfoLogic {
			get;
			set;
		}

		/// <summary>
		/// Example: GetChatInfo(3, 50, 120, d, cb) calls the full overload with the same four
		/// values and null error, cancellation and progress.
		/// </summary>
		public IEnumerator GetChatInfo(int groupIdentifierId, int acquisitionNum, int startingRemarkId,
			ChatDirectionType directionType, Action<GetChatInfoResponse> success) {
			return GetChatInfo(groupIdentifierId, acquisitionNum, startingRemarkId, directionType, success, null, null, null);
		}

		public IEnumerator GetChatInfo(int groupIdentifierId, int acquisitionNum, int startingRemarkId,
			ChatDirectionType directionType, Action<GetChatInfoResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( GetChatInfoLogic != null ) {
				// No argument is checked or adjusted before it goes into the request. Zero or
				// negative ids reach the handler exactly as given.
				IEnumerator work = GetChatInfoLogic(new GetChatInfoRequest() {
					GroupIdentifierId = groupIdentifierId,
					AcquisitionNum = acquisitionNum,
					StartingRemarkId = startingRemarkId,
					DirectionType = directionType,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			// Eight arguments are passed through positionally. Adding a parameter requires
			// matching changes here, in the short overload and in GetChatInfoRequest.
			return _api.GetChatInfo(groupIdentifierId, acquisitionNum, startingRemarkId, directionType, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler for posting a remark. It receives the group id, the message text, AcquisitionNum
		/// and the Shout flag unchanged.
		/// </summary>
		public Func<SayChatRemarkRequest, IEnumerator> SayChatRemarkLogic {
			get;
			set;
		}

		/// <summary>
		/// The message string is passed on as is. A null or empty message is not rejected here on
		/// either path.
		/// </summary>
		public IEnumerator SayChatRemark(int groupIdentifierId, string message, int acquisitionNum, bool shout, Action<SayChatRemarkResponse> success) {
			return SayChatRemark(groupIdentifierId, message, acquisitionNum, shout, success, null, null, null);
		}

		public IEnumerator SayChatRemark(int groupIdentifierId, string message, int acquisitionNum, bool shout, Action<SayChatRemarkResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( SayChatRemarkLogic != null ) {
				// Shout is copied as a plain bool; this method gives it no other meaning.
				IEnumerator work = SayChatRemarkLogic(new SayChatRemarkRequest() {
					GroupIdentifierId = groupIdentifierId,
					Message = message,
					AcquisitionNum = acquisitionNum,
					Shout = shout,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			// Fallback forwards message and shout in the same positions as the public signature.
			return _api.SayChatRemark(groupIdentifierId, message, acquisitionNum, shout, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler for deleting a remark. RemarkId comes first, followed by the group id and
		/// AcquisitionNum, mirroring the method's parameter order.
		/// </summary>
		public Func<DeleteChatRemarkRequest, IEnumerator> DeleteChatRemarkLogic {
			get;
			set;
		}

		/// <summary>
		/// Because the first two parameters are both ints, swapping remarkId and groupIdentifierId
		/// at a call site compiles silently.
		/// </summary>
		public IEnumerator DeleteChatRemark(int remarkId, int groupIdentifierId, int acquisitionNum, Action<DeleteChatRemarkResponse> success) {
			return DeleteChatRemark(remarkId, groupIdentifierId, acquisitionNum, success, null, null, null);
		}

		public IEnumerator DeleteChatRemark(int remarkId, int groupIdentifierId, int acquisitionNum, Action<DeleteChatRemarkResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( DeleteChatRemarkLogic != null ) {
				// All three integers are copied into the request without range checks.
				IEnumerator work = DeleteChatRemarkLogic(new DeleteChatRemarkRequest() {
					RemarkId = remarkId,
					GroupIdentifierId = groupIdentifierId,
					AcquisitionNum = acquisitionNum,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			return _api.DeleteChatRemark(remarkId, groupIdentifierId, acquisitionNum, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler for creating a group chat. It receives the caller's GroupChatInfo value in the
		/// request.
		/// </summary>
		public Func<CreateGroupChatRequest, IEnumerator> CreateGroupChatLogic {
			get;
			set;
		}

		/// <summary>
		/// The short overload forwards groupChatInfo with null error, cancellation and progress; a
		/// null groupChatInfo is not rejected.
		/// </summary>
		public IEnumerator CreateGroupChat(GroupChatInfo groupChatInfo, Action<CreateGroupChatResponse> success) {
			return CreateGroupChat(groupChatInfo, success, null, null, null);
		}

		public IEnumerator CreateGroupChat(GroupChatInfo groupChatInfo, Action<CreateGroupChatResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( CreateGroupChatLogic != null ) {
				// This request has no AcquisitionNum, unlike the edit request below.
				IEnumerator work = CreateGroupChatLogic(new CreateGroupChatRequest() {
					GroupChatInfo = groupChatInfo,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			return _api.CreateGroupChat(groupChatInfo, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler for editing a group chat. It receives the GroupChatInfo together with
		/// AcquisitionNum.
		/// </summary>
		public Func<EditGroupChatRequest, IEnumerator> EditGroupChatLogic {
			get;
			set;
		}

		public IEnumerator EditGroupChat(GroupChatInfo groupChatInfo, int acquisitionNum, Action<EditGroupChatResponse> success) {
			return EditGroupChat(groupChatInfo, acquisitionNum, success, null, null, null);
		}

		public IEnumerator EditGroupChat(GroupChatInfo groupChatInfo, int acquisitionNum, Action<EditGroupChatResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( EditGroupChatLogic != null ) {
				// The GroupChatInfo and AcquisitionNum pair is passed through untouched, the same
				// way as in CreateGroupChat.
				IEnumerator work = EditGroupChatLogic(new EditGroupChatRequest() {
					GroupChatInfo = groupChatInfo,
					AcquisitionNum = acquisitionNum,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			return _api.EditGroupChat(groupChatInfo, acquisitionNum, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler for deleting a group chat. The request carries only GroupIdentifierId and the
		/// callbacks.
		/// </summary>
		public Func<DeleteGroupChatRequest, IEnumerator> DeleteGroupChatLogic {
			get;
			set;
		}

		public IEnumerator DeleteGroupChat(int groupIdentifierId, Action<DeleteGroupChatResponse> success) {
			return DeleteGroupChat(groupIdentifierId, success, null, null, null);
		}

		public IEnumerator DeleteGroupChat(int groupIdentifierId, Action<DeleteGroupChatResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( DeleteGroupChatLogic != null ) {
				// Apart from the request type, this follows the same single-id pattern as
				// GetGroupChatInfo and GetGroupChatMemberList below.
				IEnumerator work = DeleteGroupChatLogic(new DeleteGroupChatRequest() {
					GroupIdentifierId = groupIdentifierId,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			return _api.DeleteGroupChat(groupIdentifierId, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler that supplies group chat details for one GroupIdentifierId.
		/// </summary>
		public Func<GetGroupChatInfoRequest, IEnumerator> GetGroupChatInfoLogic {
			get;
			set;
		}

		public IEnumerator GetGroupChatInfo(int groupIdentifierId, Action<GetGroupChatInfoResponse> success) {
			return GetGroupChatInfo(groupIdentifierId, success, null, null, null);
		}

		public IEnumerator GetGroupChatInfo(int groupIdentifierId, Action<GetGroupChatInfoResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( GetGroupChatInfoLogic != null ) {
				IEnumerator work = GetGroupChatInfoLogic(new GetGroupChatInfoRequest() {
					GroupIdentifierId = groupIdentifierId,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			return _api.GetGroupChatInfo(groupIdentifierId, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler for listing the members of a group chat identified by GroupIdentifierId.
		/// </summary>
		public Func<GetGroupChatMemberListRequest, IEnumerator> GetGroupChatMemberListLogic {
			get;
			set;
		}

		public IEnumerator GetGroupChatMemberList(int groupIdentifierId, Action<GetGroupChatMemberListResponse> success) {
			return GetGroupChatMemberList(groupIdentifierId, success, null, null, null);
		}

		public IEnumerator GetGroupChatMemberList(int groupIdentifierId, Action<GetGroupChatMemberListResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( GetGroupChatMemberListLogic != null ) {
				// The success wrapper publishes the member list response through RaiseResponded,
				// just as every other endpoint in this class does.
				IEnumerator work = GetGroupChatMemberListLogic(new GetGroupChatMemberListRequest() {
					GroupIdentifierId = groupIdentifierId,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			return _api.GetGroupChatMemberList(groupIdentifierId, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler for user search by name. UserName is the only query field.
		/// </summary>
		public Func<SearchUserByNameRequest, IEnumerator> SearchUserByNameLogic {
			get;
			set;
		}

		/// <summary>
		/// userName is forwarded unchanged; null or empty strings are passed through on both paths.
		/// </summary>
		public IEnumerator SearchUserByName(string userName, Action<SearchUserByNameResponse> success) {
			return SearchUserByName(userName, success, null, null, null);
		}

		public IEnumerator SearchUserByName(string userName, Action<SearchUserByNameResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( SearchUserByNameLogic != null ) {
				IEnumerator work = SearchUserByNameLogic(new SearchUserByNameRequest() {
					UserName = userName,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			return _api.SearchUserByName(userName, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler for inviting a user into a group chat. It receives both the group id and the
		/// invited userId.
		/// </summary>
		public Func<InvitePrivateChatMemberRequest, IEnumerator> InvitePrivateChatMemberLogic {
			get;
			set;
		}

		public IEnumerator InvitePrivateChatMember(int groupIdentifierId, int userId, Action<InvitePrivateChatMemberResponse> success) {
			return InvitePrivateChatMember(groupIdentifierId, userId, success, null, null, null);
		}

		public IEnumerator InvitePrivateChatMember(int groupIdentifierId, int userId, Action<InvitePrivateChatMemberResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( InvitePrivateChatMemberLogic != null ) {
				// GroupIdentifierId and UserId are copied in the same order as the method
				// parameters.
				IEnumerator work = InvitePrivateChatMemberLogic(new InvitePrivateChatMemberRequest() {
					GroupIdentifierId = groupIdentifierId,
					UserId = userId,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			return _api.InvitePrivateChatMember(groupIdentifierId, userId, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler for leaving a group chat. Only the group id is sent, so no user id is supplied
		/// by this method.
		/// </summary>
		public Func<LeaveGroupChatMemberRequest, IEnumerator> LeaveGroupChatMemberLogic {
			get;
			set;
		}

		public IEnumerator LeaveGroupChatMember(int groupIdentifierId, Action<LeaveGroupChatMemberResponse> success) {
			return LeaveGroupChatMember(groupIdentifierId, success, null, null, null);
		}

		public IEnumerator LeaveGroupChatMember(int groupIdentifierId, Action<LeaveGroupChatMemberResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( LeaveGroupChatMemberLogic != null ) {
				IEnumerator work = LeaveGroupChatMemberLogic(new LeaveGroupChatMemberRequest() {
					GroupIdentifierId = groupIdentifierId,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			return _api.LeaveGroupChatMember(groupIdentifierId, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler for removing a user from a group chat. It has the same shape as
		/// InvitePrivateChatMember, with group id first and userId second.
		/// </summary>
		public Func<BanishPrivateChatMemberRequest, IEnumerator> BanishPrivateChatMemberLogic {
			get;
			set;
		}

		public IEnumerator BanishPrivateChatMember(int groupIdentifierId, int userId, Action<BanishPrivateChatMemberResponse> success) {
			return BanishPrivateChatMember(groupIdentifierId, userId, success, null, null, null);
		}

		public IEnumerator BanishPrivateChatMember(int groupIdentifierId, int userId, Action<BanishPrivateChatMemberResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( BanishPrivateChatMemberLogic != null ) {
				// As in the invite request, both ints go into the request with no checks.
				IEnumerator work = BanishPrivateChatMemberLogic(new BanishPrivateChatMemberRequest() {
					GroupIdentifierId = groupIdentifierId,
					UserId = userId,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			return _api.BanishPrivateChatMember(groupIdentifierId, userId, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler that supplies a profile for one UserId.
		/// </summary>
		public Func<GetUserProfileRequest, IEnumerator> GetUserProfileLogic {
			get;
			set;
		}

		public IEnumerator GetUserProfile(int userId, Action<GetUserProfileResponse> success) {
			return GetUserProfile(userId, success, null, null, null);
		}

		public IEnumerator GetUserProfile(int userId, Action<GetUserProfileResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( GetUserProfileLogic != null ) {
				// The profile response goes to success first, and is then re-serialized and raised
				// to listeners.
				IEnumerator work = GetUserProfileLogic(new GetUserProfileRequest() {
					UserId = userId,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			return _api.GetUserProfile(userId, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler for a target user's village information, keyed by TargetUserId.
		/// </summary>
		public Func<GetAllianceMemberVillageInfoRequest, IEnumerator> GetAllianceMemberVillageInfoLogic {
			get;
			set;
		}

		public IEnumerator GetAllianceMemberVillageInfo(int targetUserId, Action<GetAllianceMemberVillageInfoResponse> success) {
			return GetAllianceMemberVillageInfo(targetUserId, success, null, null, null);
		}

		public IEnumerator GetAllianceMemberVillageInfo(int targetUserId, Action<GetAllianceMemberVillageInfoResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( GetAllianceMemberVillageInfoLogic != null ) {
				IEnumerator work = GetAllianceMemberVillageInfoLogic(new GetAllianceMemberVillageInfoRequest() {
					TargetUserId = targetUserId,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			return _api.GetAllianceMemberVillageInfo(targetUserId, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler for the village browse check. It receives TargetUserId and TargetVillageId
		/// together.
		/// </summary>
		public Func<CheckBrowseVillageAuthorityRequest, IEnumerator> CheckBrowseVillageAuthorityLogic {
			get;
			set;
		}

		/// <summary>
		/// Example: CheckBrowseVillageAuthority(7, 2, cb) reaches the handler as TargetUserId 7 and
		/// TargetVillageId 2, or _api.CheckBrowseVillageAuthority(7, 2, cb, ErrorHandler, null,
		/// null) when no handler is set.
		/// </summary>
		public IEnumerator CheckBrowseVillageAuthority(int targetUserId, int targetVillageId, Action<CheckBrowseVillageAuthorityResponse> success) {
			return CheckBrowseVillageAuthority(targetUserId, targetVillageId, success, null, null, null);
		}

		public IEnumerator CheckBrowseVillageAuthority(int targetUserId, int targetVillageId, Action<CheckBrowseVillageAuthorityResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( CheckBrowseVillageAuthorityLogic != null ) {
				IEnumerator work = CheckBrowseVillageAuthorityLogic(new CheckBrowseVillageAuthorityRequest() {
					TargetUserId = targetUserId,
					TargetVillageId = targetVillageId,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			return _api.CheckBrowseVillageAuthority(targetUserId, targetVillageId, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler for changing the profile comment. It receives the Comment string unchanged.
		/// </summary>
		public Func<ChangeProfileCommentRequest, IEnumerator> ChangeProfileCommentLogic {
			get;
			set;
		}

		public IEnumerator ChangeProfileComment(string comment, Action<ChangeProfileCommentResponse> success) {
			return ChangeProfileComment(comment, success, null, null, null);
		}

		public IEnumerator ChangeProfileComment(string comment, Action<ChangeProfileCommentResponse> success,
			RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if( ChangeProfileCommentLogic != null ) {
				// A null or empty comment is placed in the request as given.
				IEnumerator work = ChangeProfileCommentLogic(new ChangeProfileCommentRequest() {
					Comment = comment,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(JsonExtensions.ToJson(x)));
					},
					Error = error == null ? this.ErrorHandler : error
				});
				return RunWithCancellationToken(work, throwIfCancelRequested);
			}
			return _api.ChangeProfileComment(comment, success, error == null ? this.ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Handler property for changing the user name. Like the others, it stays null until
		/// assigned.
		/// </summary>
		public Func<ChangeUserNameRequest, IEnumerator> ChangeUserNameLogic {
			get;
			set;
		}

		/// <summary>
		/// Like the other short overloads, this passes name and success to the full ChangeUserName
		/// overload with null error, cancellation check and progress reporter.
		/// </summary>
		public IEnumerator ChangeUserName(string name, Action<ChangeUserNameResponse> success) {
			return ChangeUserName(name, success, null, null, null);
		}
	}

}
