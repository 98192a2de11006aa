/*
 * Routes a set of game RPC calls either to a replaceable test hook or to the wrapped real API, and
 * defines the request objects that hooks receive. For each call, when its matching Logic property
 * has been assigned, the arguments are packed into a request object whose Success callback first
 * forwards the typed response to the caller and then raises the Responded event with that response
 * re-parsed as a JSON tree. The hook's enumerator is then run through RunWithCancellationToken
 * with the caller's cancellation check. When no hook is set, the call goes to _api with the same
 * arguments, with ErrorHandler standing in for a null error handler. The nested request classes
 * hold each call's parameters plus Success and Error callbacks, and their ToString methods render
 * the parameters as JSON-style text with snake_case keys.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using LitJson.Solleren;

#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 219

namespace Solleren.TSS.RPC
{
    public partial class APIDummyServer : APIInterface, IResponseRaiser
    {
        /// <summary>
        /// Both branches call the hook or _api right away to obtain an enumerator, and hand that
        /// enumerator back for the caller to iterate.
        /// </summary>
        public IEnumerator GetEventWorldTakeOverCards(Action<GetEventWorldTakeOverCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // A non-null hook replaces the real call completely, and _api is not touched. Setting
            // the property back to null restores pass-through.
            if (GetEventWorldTakeOverCardsLogic != null)
            {
                // The Success wrapper runs the caller's callback before raising Responded, so
                // listeners hear of a response only after the caller has handled it. The response
                // is serialized with JsonExtensions.ToJson and parsed back with
                // JsonMapper.ToObject, so listeners get an untyped JSON tree. On this path
                // reportProgress is not given to the hook.
                return RunWithCancellationToken(
                    GetEventWorldTakeOverCardsLogic(new GetEventWorldTakeOverCardsRequest
                    {
    
                        Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); },
                        Error = error ?? ErrorHandler,
    
                    }), throwIfCancelRequested);
            }
            else
            {
                // Pass-through path: success, the cancellation check and reportProgress reach _api
                // unchanged. A null error becomes ErrorHandler, so _api never receives a null
                // error handler from here.
                return _api.GetEventWorldTakeOverCards(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
    
        /// <summary>
        /// Hook for RegisterEventWorldTakeOverCards. It gets the filled request and returns the
        /// enumerator that stands in for the server call. Null means calls go to _api.
        /// </summary>
        public Func<RegisterEventWorldTakeOverCardsRequest, IEnumerator> RegisterEventWorldTakeOverCardsLogic { get; set; }
        /// <summary>
        /// Short overload: it passes null for error, cancellation check and progress. The full
        /// overload then swaps the null error for ErrorHandler.
        /// </summary>
        public IEnumerator RegisterEventWorldTakeOverCards(IEnumerable<int?> cardIds, Action<RegisterEventWorldTakeOverCardsResponse> success)
        {
            return RegisterEventWorldTakeOverCards(cardIds, success, null, null, null);
        }
        /// <summary>
        /// Same branching as the call above, with cardIds carried into the request on the hook path
        /// and passed straight to _api otherwise.
        /// </summary>
        public IEnumerator RegisterEventWorldTakeOverCards(IEnumerable<int?> cardIds, Action<RegisterEventWorldTakeOverCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (RegisterEventWorldTakeOverCardsLogic != null)
            {
                // cardIds is stored as a reference to the caller's sequence, so a hook that
                // enumerates it later sees the sequence as it is at that moment. A null cardIds is
                // passed on as null.
                return RunWithCancellationToken(
                    RegisterEventWorldTakeOverCardsLogic(new RegisterEventWorldTakeOverCardsRequest
                    {
    
                        CardIds = cardIds,        
    
                        Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); },
                        Error = error ?? ErrorHandler,
    
                    }), throwIfCancelRequested);
            }
            else
            {
                // The card ids go to _api exactly as received. Only the error handler is
                // substituted when null.
                return _api.RegisterEventWorldTakeOverCards(cardIds, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
    
        /// <summary>
        /// Hook for GetLoginBonusList; null routes calls to _api.
        /// </summary>
        public Func<GetLoginBonusListRequest, IEnumerator> GetLoginBonusListLogic { get; set; }
        /// <summary>
        /// Short overload with null error, cancellation check and progress; errors then fall back
        /// to ErrorHandler.
        /// </summary>
        public IEnumerator GetLoginBonusList(Action<GetLoginBonusListResponse> success)
        {
            return GetLoginBonusList(success, null, null, null);
        }
        /// <summary>
        /// This call has no parameters of its own, so on the hook path the request carries only the
        /// two callbacks.
        /// </summary>
        public IEnumerator GetLoginBonusList(Action<GetLoginBonusListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetLoginBonusListLogic != null)
            {
                // Wrapper order matters: reordering the two statements in Success would let
                // Responded listeners run before the caller's own handler.
                return RunWithCancellationToken(
                    GetLoginBonusListLogic(new GetLoginBonusListRequest
                    {
    
                        Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); },
                        Error = error ?? ErrorHandler,
    
                    }), throwIfCancelRequested);
            }
            else
            {
                return _api.GetLoginBonusList(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
    
        /// <summary>
        /// Hook for GetLoginBonusReportList; null routes calls to _api.
        /// </summary>
        public Func<GetLoginBonusReportListRequest, IEnumerator> GetLoginBonusReportListLogic { get; set; }
        public IEnumerator GetLoginBonusReportList(Action<GetLoginBonusReportListResponse> success)
        {
            return GetLoginBonusReportList(success, null, null, null);
        }
        /// <summary>
        /// Mirrors GetLoginBonusList: callback-only request on the hook path, direct _api call
        /// otherwise.
        /// </summary>
        public IEnumerator GetLoginBonusReportList(Action<GetLoginBonusReportListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetLoginBonusReportListLogic != null)
            {
                return RunWithCancellationToken(
                    GetLoginBonusReportListLogic(new GetLoginBonusReportListRequest
                    {
    
                        Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); },
                        Error = error ?? ErrorHandler,
    
                    }), throwIfCancelRequested);
            }
            else
            {
                return _api.GetLoginBonusReportList(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
    
        /// <summary>
        /// Hook for GetPanelQuestList; null routes calls to _api.
        /// </summary>
        public Func<GetPanelQuestListRequest, IEnumerator> GetPanelQuestListLogic { get; set; }
        public IEnumerator GetPanelQuestList(Action<GetPanelQuestListResponse> success)
        {
            return GetPanelQuestList(success, null, null, null);
        }
        /// <summary>
        /// Parameterless call; the hook request holds only Success and Error.
        /// </summary>
        public IEnumerator GetPanelQuestList(Action<GetPanelQuestListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetPanelQuestListLogic != null)
            {
                return RunWithCancellationToken(
                    GetPanelQuestListLogic(new GetPanelQuestListRequest
                    {
    
                        Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); },
                        Error = error ?? ErrorHandler,
    
                    }), throwIfCancelRequested);
            }
            else
            {
                return _api.GetPanelQuestList(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
    
        /// <summary>
        /// Hook for ReceivePanelQuestReward; the hook reads the quest id from the request's
        /// QuestId.
        /// </summary>
        public Func<ReceivePanelQuestRewardRequest, IEnumerator> ReceivePanelQuestRewardLogic { get; set; }
        /// <summary>
        /// Short overload: the quest id is kept, and error, cancellation check and progress are
        /// null.
        /// </summary>
        public IEnumerator ReceivePanelQuestReward(int questId, Action<ReceivePanelQuestRewardResponse> success)
        {
            return ReceivePanelQuestReward(questId, success, null, null, null);
        }
        public IEnumerator ReceivePanelQuestReward(int questId, Action<ReceivePanelQuestRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ReceivePanelQuestRewardLogic != null)
            {
                // questId is an int, so the request holds its own copy of the value.
                return RunWithCancellationToken(
                    ReceivePanelQuestRewardLogic(new ReceivePanelQuestRewardRequest
                    {
                        QuestId = questId,        
    
                        Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); },
                        Error = error ?? ErrorHandler,
    
                    }), throwIfCancelRequested);
            }
            else
            {
                // The quest id goes straight to _api along with reportProgress, which the hook
                // path does not receive.
                return _api.ReceivePanelQuestReward(questId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
    
        /// <summary>
        /// Hook for GetAllianceMemberDungeonStatusList; null routes calls to _api.
        /// </summary>
        public Func<GetAllianceMemberDungeonStatusListRequest, IEnumerator> GetAllianceMemberDungeonStatusListLogic { get; set; }
        public IEnumerator GetAllianceMemberDungeonStatusList(Action<GetAllianceMemberDungeonStatusListResponse> success)
        {
            return GetAllianceMemberDungeonStatusList(success, null, null, null);
        }
        /// <summary>
        /// Parameterless call following the same hook-or-_api choice as the calls above.
        /// </summary>
        public IEnumerator GetAllianceMemberDungeonStatusList(Action<GetAllianceMemberDungeonStatusListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetAllianceMemberDungeonStatusListLogic != null)
            {
                return RunWithCancellationToken(
                    GetAllianceMemberDungeonStatusListLogic(new GetAllianceMemberDungeonStatusListRequest
                    {
    
                        Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); },
                        Error = error ?? ErrorHandler,
    
                    }), throwIfCancelRequested);
            }
            else
            {
                return _api.GetAllianceMemberDungeonStatusList(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
    

        /// <summary>
        /// Request with no parameters besides the callbacks, so its ToString yields {}.
        /// </summary>
        public class GetForceLoginWorldRequest : IDummyRequest<GetForceLoginWorldResponse>
        {
    

    

            /// <summary>
            /// Callback through which the receiver of the request delivers a successful result.
            /// </summary>
            public Action<GetForceLoginWorldResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                // With no entries, string.Join returns an empty string, so the method returns
                // exactly {}.
                string[] strs = new string[] {
    
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// Both identifiers are optional. For example, with UserId and UserName both null, ToString
        /// gives {"user_id":null,"user_name":null}.
        /// </summary>
        public class GetForceLoginUserRequest : IDummyRequest<GetForceLoginUserResponse>
        {
    
            public int? UserId { get; set; }
            public string UserName { get; set; }
    

            public Action<GetForceLoginUserResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                // Each entry is written whether or not its value is set, so the key list and its
                // order stay fixed and only the values change.
                string[] strs = new string[] {
    
                    "\"user_id\":" + (UserId == null ? "null" : JsonExtensions.ToJson(UserId)),
                    "\"user_name\":" + (UserName == null ? "null" : JsonExtensions.ToJson(UserName)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// UserId and IsNotStealth are value types and are always serialized directly.
        /// ContractVersion and DeviceName go to JsonExtensions.ToJson without a null branch, and
        /// the device token and the four admin fields print null when unset.
        /// </summary>
        public class ForceLoginRequest : IDummyRequest<ForceLoginResponse>
        {
    
            public string ContractVersion { get; set; }
            public int UserId { get; set; }
            public string DeviceName { get; set; }
            public string DeviceToken { get; set; }
            public bool IsNotStealth { get; set; }
            public string AdminName { get; set; }
            public string AdminPasswd { get; set; }
            public string AdminUnixtimestamp { get; set; }
            public string AdminHash { get; set; }
    

            public Action<ForceLoginResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                // Every field appears in the returned text, the admin password and hash included,
                // in declaration order.
                string[] strs = new string[] {
    
                    "\"contract_version\":" + (JsonExtensions.ToJson(ContractVersion)),
                    "\"user_id\":" + (JsonExtensions.ToJson(UserId)),
                    "\"device_name\":" + (JsonExtensions.ToJson(DeviceName)),
                    "\"device_token\":" + (DeviceToken == null ? "null" : JsonExtensions.ToJson(DeviceToken)),
                    "\"is_not_stealth\":" + (JsonExtensions.ToJson(IsNotStealth)),
                    "\"admin_name\":" + (AdminName == null ? "null" : JsonExtensions.ToJson(AdminName)),
                    "\"admin_passwd\":" + (AdminPasswd == null ? "null" : JsonExtensions.ToJson(AdminPasswd)),
                    "\"admin_unixtimestamp\":" + (AdminUnixtimestamp == null ? "null" : JsonExtensions.ToJson(AdminUnixtimestamp)),
                    "\"admin_hash\":" + (AdminHash == null ? "null" : JsonExtensions.ToJson(AdminHash)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// LoginToken and DeviceToken print null when unset; the other four strings have no null
        /// branch in ToString.
        /// </summary>
        public class UserLoginGameOAuthRequest : IDummyRequest<UserLoginGameOAuthResponse>
        {
    
            public string ContractVersion { get; set; }
            public string LoginToken { get; set; }
            public string DeviceName { get; set; }
            public string DeviceToken { get; set; }
            public string ClientVersion { get; set; }
            public string BundleVersion { get; set; }
    

            public Action<UserLoginGameOAuthResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                // Keys are fixed strings, and only the values go through JsonExtensions.ToJson.
                string[] strs = new string[] {
    
                    "\"contract_version\":" + (JsonExtensions.ToJson(ContractVersion)),
                    "\"login_token\":" + (LoginToken == null ? "null" : JsonExtensions.ToJson(LoginToken)),
                    "\"device_name\":" + (JsonExtensions.ToJson(DeviceName)),
                    "\"device_token\":" + (DeviceToken == null ? "null" : JsonExtensions.ToJson(DeviceToken)),
                    "\"client_version\":" + (JsonExtensions.ToJson(ClientVersion)),
                    "\"bundle_version\":" + (JsonExtensions.ToJson(BundleVersion)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// Single-field request; AccessToken is serialized without a null branch.
        /// </summary>
        public class GetFacebookLoginTokenRequest : IDummyRequest<GetFacebookLoginTokenResponse>
        {
    
            public string AccessToken { get; set; }
    

            public Action<GetFacebookLoginTokenResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                string[] strs = new string[] {
    
                    "\"access_token\":" + (JsonExtensions.ToJson(AccessToken)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// Parameterless request; ToString yields {}.
        /// </summary>
        public class GetNoticeUpdateDateRequest : IDummyRequest<GetNoticeUpdateDateResponse>
        {
    

    

            public Action<GetNoticeUpdateDateResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                string[] strs = new string[] {
    
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// Parameterless request; ToString yields {}.
        /// </summary>
        public class GetRecommendedAllianceRequest : IDummyRequest<GetRecommendedAllianceResponse>
        {
    

    

            public Action<GetRecommendedAllianceResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                string[] strs = new string[] {
    
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// All three filters are optional. With none set, ToString gives
        /// {"mood_id":null,"experience_id":null,"keyword":null}.
        /// </summary>
        public class SearchRecommendationAllianceRequest : IDummyRequest<SearchRecommendationAllianceResponse>
        {
    
            public int? MoodId { get; set; }
            public int? ExperienceId { get; set; }
            public string Keyword { get; set; }
    

            public Action<SearchRecommendationAllianceResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                string[] strs = new string[] {
    
                    "\"mood_id\":" + (MoodId == null ? "null" : JsonExtensions.ToJson(MoodId)),
                    "\"experience_id\":" + (ExperienceId == null ? "null" : JsonExtensions.ToJson(ExperienceId)),
                    "\"keyword\":" + (Keyword == null ? "null" : JsonExtensions.ToJson(Keyword)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// AllianceId is a plain int, 0 until assigned, and always serialized. Greeting is optional
        /// and prints null when absent.
        /// </summary>
        public class RequestJoinAllianceRequest : IDummyRequest<RequestJoinAllianceResponse>
        {
    
            public int AllianceId { get; set; }
            public string Greeting { get; set; }
    

            public Action<RequestJoinAllianceResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                string[] strs = new string[] {
    
                    "\"alliance_id\":" + (JsonExtensions.ToJson(AllianceId)),
                    "\"greeting\":" + (Greeting == null ? "null" : JsonExtensions.ToJson(Greeting)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// Parameterless request; ToString yields {}.
        /// </summary>
        public class GetRecommendedAllianceProfileRequest : IDummyRequest<GetRecommendedAllianceProfileResponse>
        {
    

    

            public Action<GetRecommendedAllianceProfileResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                string[] strs = new string[] {
    
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// Unlike the search request, MoodId and ExperienceId here are plain ints, so an unset
        /// value is serialized from 0 rather than printed as null. Only Description has a null
        /// branch.
        /// </summary>
        public class SetRecommendedAllianceProfileRequest : IDummyRequest<SetRecommendedAllianceProfileResponse>
        {
    
            public bool IsShow { get; set; }
            public int MoodId { get; set; }
            public int ExperienceId { get; set; }
            public string Description { get; set; }
    

            public Action<SetRecommendedAllianceProfileResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                string[] strs = new string[] {
    
                    "\"is_show\":" + (JsonExtensions.ToJson(IsShow)),
                    "\"mood_id\":" + (JsonExtensions.ToJson(MoodId)),
                    "\"experience_id\":" + (JsonExtensions.ToJson(ExperienceId)),
                    "\"description\":" + (Description == null ? "null" : JsonExtensions.ToJson(Description)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// None of the four strings has a null branch here, so each value goes to
        /// JsonExtensions.ToJson as it stands.
        /// </summary>
        public class GetGameWorldRequest : IDummyRequest<GetGameWorldResponse>
        {
    
            public string LoginToken { get; set; }
            public string ClientVersion { get; set; }
            public string BundleVersion { get; set; }
            public string ContractVersion { get; set; }
    

            public Action<GetGameWorldResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                string[] strs = new string[] {
    
                    "\"login_token\":" + (JsonExtensions.ToJson(LoginToken)),
                    "\"client_version\":" + (JsonExtensions.ToJson(ClientVersion)),
                    "\"bundle_version\":" + (JsonExtensions.ToJson(BundleVersion)),
                    "\"contract_version\":" + (JsonExtensions.ToJson(ContractVersion)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// CanOffer is a nullable bool with three states: true, false, or unset, the last written
        /// as null. WorldId is a plain int and is 0 when unassigned.
        /// </summary>
        public class UserLoginWorldRequest : IDummyRequest<UserLoginWorldResponse>
        {
    
            public string ContractVersion { get; set; }
            public string LoginToken { get; set; }
            public int WorldId { get; set; }
            public string DeviceName { get; set; }
            public string DeviceToken { get; set; }
            public bool? CanOffer { get; set; }
    

            public Action<UserLoginWorldResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                string[] strs = new string[] {
    
                    "\"contract_version\":" + (JsonExtensions.ToJson(ContractVersion)),
                    "\"login_token\":" + (JsonExtensions.ToJson(LoginToken)),
                    "\"world_id\":" + (JsonExtensions.ToJson(WorldId)),
                    "\"device_name\":" + (JsonExtensions.ToJson(DeviceName)),
                    "\"device_token\":" + (DeviceToken == null ? "null" : JsonExtensions.ToJson(DeviceToken)),
                    "\"can_offer\":" + (CanOffer == null ? "null" : JsonExtensions.ToJson(CanOffer)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// Parameterless request; ToString yields {}.
        /// </summary>
        public class GetLegionInfoRequest : IDummyRequest<GetLegionInfoResponse>
        {
    

    

            public Action<GetLegionInfoResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                string[] strs = new string[] {
    
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// LegionId is optional; with it unset, ToString gives {"legion_id":null}.
        /// </summary>
        public class GetDirectionInfoRequest : IDummyRequest<GetDirectionInfoResponse>
        {
    
            public int? LegionId { get; set; }
    

            public Action<GetDirectionInfoResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                string[] strs = new string[] {
    
                    "\"legion_id\":" + (LegionId == null ? "null" : JsonExtensions.ToJson(LegionId)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// Both strings are serialized without a null branch. UserRegistRequest, below, carries the
        /// same two fields but null-checks them.
        /// </summary>
        public class CheckYabageTransferCodeRequest : IDummyRequest<CheckYabageTransferCodeResponse>
        {
    
            public string FirstOwnerId { get; set; }
            public string YabageTransferCode { get; set; }
    

            public Action<CheckYabageTransferCodeResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                string[] strs = new string[] {
    
                    "\"first_owner_id\":" + (JsonExtensions.ToJson(FirstOwnerId)),
                    "\"yabage_transfer_code\":" + (JsonExtensions.ToJson(YabageTransferCode)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// The largest request in this set. LegionId is the only nullable number, and device token,
        /// first owner id and transfer code print null when unset, while login token and device
        /// name have no null branch.
        /// </summary>
        public class UserRegistRequest : IDummyRequest<UserRegistResponse>
        {
    
            public string LoginToken { get; set; }
            public int CardNumber { get; set; }
            public int WorldId { get; set; }
            public int? LegionId { get; set; }
            public int DirectionId { get; set; }
            public string DeviceName { get; set; }
            public string DeviceToken { get; set; }
            public string FirstOwnerId { get; set; }
            public string YabageTransferCode { get; set; }
    

            public Action<UserRegistResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                // Nine entries in declaration order. The three plain ints, CardNumber, WorldId and
                // DirectionId, are always written, as 0 if never assigned.
                string[] strs = new string[] {
    
                    "\"login_token\":" + (JsonExtensions.ToJson(LoginToken)),
                    "\"card_number\":" + (JsonExtensions.ToJson(CardNumber)),
                    "\"world_id\":" + (JsonExtensions.ToJson(WorldId)),
                    "\"legion_id\":" + (LegionId == null ? "null" : JsonExtensions.ToJson(LegionId)),
                    "\"direction_id\":" + (JsonExtensions.ToJson(DirectionId)),
                    "\"device_name\":" + (JsonExtensions.ToJson(DeviceName)),
                    "\"device_token\":" + (DeviceToken == null ? "null" : JsonExtensions.ToJson(DeviceToken)),
                    "\"first_owner_id\":" + (FirstOwnerId == null ? "null" : JsonExtensions.ToJson(FirstOwnerId)),
                    "\"yabage_transfer_code\":" + (YabageTransferCode == null ? "null" : JsonExtensions.ToJson(YabageTransferCode)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// Login token plus a world id. The id is a plain int, so an unassigned one serializes from
        /// 0.
        /// </summary>
        public class GetTakingOverWorldRequest : IDummyRequest<GetTakingOverWorldResponse>
        {
    
            public string LoginToken { get; set; }
            public int WorldId { get; set; }
    

            public Action<GetTakingOverWorldResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                string[] strs = new string[] {
    
                    "\"login_token\":" + (JsonExtensions.ToJson(LoginToken)),
                    "\"world_id\":" + (JsonExtensions.ToJson(WorldId)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// Same shape as the request above, keyed by sub_world_id instead of world_id.
        /// </summary>
        public class GetSubWorldCardCharacterRequest : IDummyRequest<GetSubWorldCardCharacterResponse>
        {
    
            public string LoginToken { get; set; }
            public int SubWorldId { get; set; }
    

            public Action<GetSubWorldCardCharacterResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                string[] strs = new string[] {
    
                    "\"login_token\":" + (JsonExtensions.ToJson(LoginToken)),
                    "\"sub_world_id\":" + (JsonExtensions.ToJson(SubWorldId)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// Registration request that also carries two parallel-looking sequences, sub-world ids and
        /// sub-world cards. Nothing here checks that their lengths match.
        /// </summary>
        public class TakeOverUserRegistRequest : IDummyRequest<TakeOverUserRegistResponse>
        {
    
            public string LoginToken { get; set; }
            public int WorldId { get; set; }
            public int SelectWorldId { get; set; }
            public int DirectionId { get; set; }
            public string DeviceName { get; set; }
            public string DeviceToken { get; set; }
            /// <summary>
            /// ToString enumerates this sequence through Enumerable.Select, so a lazily built
            /// sequence is re-evaluated on each ToString call.
            /// </summary>
            public IEnumerable<int?> SubWorldIds { get; set; }
            public IEnumerable<string> SubWorldCards { get; set; }
    

            public Action<TakeOverUserRegistResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                // Each sequence is cast to object before the null test, so the test is a plain
                // reference check. A non-null sequence is enumerated once, each element is passed
                // to JsonExtensions.ToJson, and the pieces are joined with commas inside brackets.
                // An empty sequence gives [] and a null one gives null.
                string[] strs = new string[] {
    
                    "\"login_token\":" + (JsonExtensions.ToJson(LoginToken)),
                    "\"world_id\":" + (JsonExtensions.ToJson(WorldId)),
                    "\"select_world_id\":" + (JsonExtensions.ToJson(SelectWorldId)),
                    "\"direction_id\":" + (JsonExtensions.ToJson(DirectionId)),
                    "\"device_name\":" + (JsonExtensions.ToJson(DeviceName)),
                    "\"device_token\":" + (DeviceToken == null ? "null" : JsonExtensions.ToJson(DeviceToken)),
                    "\"sub_world_ids\":" + (((System.Object)(SubWorldIds)) == null ? "null" : $"[{string.Join(",", System.Linq.Enumerable.Select(SubWorldIds, i => JsonExtensions.ToJson(@i)).ToArray())}]"),
                    "\"sub_world_cards\":" + (((System.Object)(SubWorldCards)) == null ? "null" : $"[{string.Join(",", System.Linq.Enumerable.Select(SubWorldCards, i => JsonExtensions.ToJson(@i)).ToArray())}]"),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// Birthdate is a string passed through as given; no format is checked here.
        /// </summary>
        public class SetBirthdateRequest : IDummyRequest<SetBirthdateResponse>
        {
    
            public string Birthdate { get; set; }
    

            public Action<SetBirthdateResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                string[] strs = new string[] {
    
                    "\"birthdate\":" + (JsonExtensions.ToJson(Birthdate)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// Unit id, move type and a target cell as plain ints. Each is always serialized, with no
        /// range check here.
        /// </summary>
        public class DispatchUnitRequest : IDummyRequest<DispatchUnitResponse>
        {
    
            public int UnitId { get; set; }
            public int MoveType { get; set; }
            public int TargetX { get; set; }
            public int TargetY { get; set; }
    

            public Action<DispatchUnitResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                string[] strs = new string[] {
    
                    "\"unit_id\":" + (JsonExtensions.ToJson(UnitId)),
                    "\"move_type\":" + (JsonExtensions.ToJson(MoveType)),
                    "\"target_x\":" + (JsonExtensions.ToJson(TargetX)),
                    "\"target_y\":" + (JsonExtensions.ToJson(TargetY)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }

        /// <summary>
        /// Same four fields and keys as DispatchUnitRequest, so equal values give identical
        /// ToString text. Only the response type differs.
        /// </summary>
        public class DispatchWarUnitRequest : IDummyRequest<DispatchWarUnitResponse>
        {
    
            public int UnitId { get; set; }
            public int MoveType { get; set; }
            public int TargetX { get; set; }
            public int TargetY { get; set; }
    

            public Action<DispatchWarUnitResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString() {
                // Field order matches DispatchUnitRequest: unit_id, move_type, target_x, target_y.
                string[] strs = new string[] {
    
                    "\"unit_id\":" + (JsonExtensions.ToJson(UnitId)),
                    "\"move_type\":" + (JsonExtensions.ToJson(MoveType)),
                    "\"target_x\":" + (JsonExtensions.ToJson(TargetX)),
                    "\"target_y\":" + (JsonExtensions.ToJson(TargetY)),
                };
                return "{" + string.Join(",", strs) + "}";
            }
        }
    }
}
