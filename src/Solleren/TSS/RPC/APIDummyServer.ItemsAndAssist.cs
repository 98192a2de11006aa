/*
 * Routes each item, blacklist, coupon, tips, assist, CP-log and legion-reward RPC either to a
 * replaceable delegate or to the wrapped _api client. Each full overload shown first checks its
 * matching ...Logic property. When that property is set, the overload packs the arguments into a
 * request object and runs the delegate's coroutine through RunWithCancellationToken. The request's
 * Success callback calls the caller's success and then raises Responded with the response
 * re-parsed from its JSON. When the property is null, the call goes straight to _api. Short
 * overloads pass null for error, throwIfCancelRequested and reportProgress, and both paths replace
 * a null error with ErrorHandler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public partial class APIDummyServer : APIInterface, IResponseRaiser
    {
        /// <summary>
        /// This method contains no yield and returns either the override's coroutine or _api's. So
        /// the branch on ChangeUserNameLogic is decided when the method is called, not when the
        /// returned enumerator is first advanced. Assigning or clearing the property afterwards
        /// does not change the path an already obtained enumerator follows.
        /// </summary>
        public global::System.Collections.IEnumerator ChangeUserName(string name, global::System.Action<ChangeUserNameResponse> success, RpcoderErrorHandler error, global::System.Action throwIfCancelRequested, global::System.Action<float> reportProgress)
        {
            // A non-null override fully replaces the _api call for this RPC, and nothing goes
            // through _api on this path.
            if (ChangeUserNameLogic != null)
            {
                // The override is invoked right here, so any code it runs before its first yield
                // executes during this call. Only throwIfCancelRequested is handed to
                // RunWithCancellationToken. reportProgress is not passed along on the override
                // path.
                return RunWithCancellationToken(ChangeUserNameLogic(new ChangeUserNameRequest
                {
                    Name = name,
                    Success = x => {
                        // The caller's callback runs first, then Responded is raised, so if
                        // success throws, RaiseResponded is not reached for this response.
                        // RaiseResponded receives the result of ToJson parsed back by
                        // JsonMapper.ToObject, not the typed response object.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            // On the fallback path every argument goes to _api unchanged except error. A null
            // error becomes ErrorHandler, the same substitution the override path makes.
            return _api.ChangeUserName(name, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for GetBlackList. It receives the request, including its Success and Error
        /// callbacks, and returns the coroutine to run in place of the _api call. Leave it null to
        /// forward to _api.
        /// </summary>
        public Func<GetBlackListRequest, IEnumerator> GetBlackListLogic { get; set; }
        /// <summary>
        /// Passing null for error means failures go to ErrorHandler. Neither path gets a
        /// cancellation check or a progress callback.
        /// </summary>
        public IEnumerator GetBlackList(Action<GetBlackListResponse> success)
        {
            return GetBlackList(success, null, null, null);
        }
        /// <summary>
        /// GetBlackList takes nothing besides callbacks, so the request built below carries only
        /// Success and Error.
        /// </summary>
        public IEnumerator GetBlackList(Action<GetBlackListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The property is read once per call, so an override installed from another coroutine
            // only affects calls made after it is set.
            if (GetBlackListLogic != null)
            {
                return RunWithCancellationToken(GetBlackListLogic(new GetBlackListRequest
                {
                    Success = x => {
                        // Same order as every wrapper in this class: the caller's success first,
                        // then RaiseResponded with the JSON round-trip of the response.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            // ErrorHandler is substituted here too, so a null error never reaches _api from this
            // class.
            return _api.GetBlackList(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for AddBlackList. The request it receives has UserId set to the caller's
        /// userId.
        /// </summary>
        public Func<AddBlackListRequest, IEnumerator> AddBlackListLogic { get; set; }
        /// <summary>
        /// For example, AddBlackList(42, cb) becomes AddBlackList(42, cb, null, null, null). With
        /// no override set, that ends in _api.AddBlackList(42, cb, ErrorHandler, null, null).
        /// </summary>
        public IEnumerator AddBlackList(int userId, Action<AddBlackListResponse> success)
        {
            return AddBlackList(userId, success, null, null, null);
        }
        public IEnumerator AddBlackList(int userId, Action<AddBlackListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (AddBlackListLogic != null)
            {
                // The userId goes into the request unchanged. This code does no range or sign
                // check, so zero or negative ids reach the override as given.
                return RunWithCancellationToken(AddBlackListLogic(new AddBlackListRequest
                {
                    UserId = userId,
                    Success = x => {
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            // The argument order matches the full overload's own signature, with ErrorHandler
            // filling in for a null error.
            return _api.AddBlackList(userId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for DeleteBlackList, shaped like the AddBlackList hook: one UserId plus
        /// callbacks.
        /// </summary>
        public Func<DeleteBlackListRequest, IEnumerator> DeleteBlackListLogic { get; set; }
        public IEnumerator DeleteBlackList(int userId, Action<DeleteBlackListResponse> success)
        {
            return DeleteBlackList(userId, success, null, null, null);
        }
        /// <summary>
        /// With DeleteBlackListLogic set, DeleteBlackList(7, cb) hands the override a
        /// DeleteBlackListRequest with UserId 7, a Success that wraps cb, and Error set to
        /// ErrorHandler.
        /// </summary>
        public IEnumerator DeleteBlackList(int userId, Action<DeleteBlackListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (DeleteBlackListLogic != null)
            {
                return RunWithCancellationToken(DeleteBlackListLogic(new DeleteBlackListRequest
                {
                    UserId = userId,
                    Success = x => {
                        // If the override calls Success more than once, both cb and RaiseResponded
                        // run once per call. Nothing here guards against repeats.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            // Forwarded unchanged apart from the error default.
            return _api.DeleteBlackList(userId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for GetUserCoupon. Its request carries only UserId and the callbacks.
        /// </summary>
        public Func<GetUserCouponRequest, IEnumerator> GetUserCouponLogic { get; set; }
        public IEnumerator GetUserCoupon(int userId, Action<GetUserCouponResponse> success)
        {
            return GetUserCoupon(userId, success, null, null, null);
        }
        /// <summary>
        /// Same two-way dispatch as the blacklist calls: the override when set, _api otherwise.
        /// </summary>
        public IEnumerator GetUserCoupon(int userId, Action<GetUserCouponResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetUserCouponLogic != null)
            {
                return RunWithCancellationToken(GetUserCouponLogic(new GetUserCouponRequest
                {
                    UserId = userId,
                    Success = x => {
                        // The response type differs per RPC, but each is turned into JSON through
                        // its own ToJson before RaiseResponded, so Responded listeners see one
                        // uniform form.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            return _api.GetUserCoupon(userId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for GetPossessionItem, keyed by userId like GetUserCoupon.
        /// </summary>
        public Func<GetPossessionItemRequest, IEnumerator> GetPossessionItemLogic { get; set; }
        public IEnumerator GetPossessionItem(int userId, Action<GetPossessionItemResponse> success)
        {
            return GetPossessionItem(userId, success, null, null, null);
        }
        /// <summary>
        /// The caller's error handler, if given, goes to whichever path runs. Only a null handler
        /// is replaced.
        /// </summary>
        public IEnumerator GetPossessionItem(int userId, Action<GetPossessionItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetPossessionItemLogic != null)
            {
                return RunWithCancellationToken(GetPossessionItemLogic(new GetPossessionItemRequest
                {
                    UserId = userId,
                    Success = x => {
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            // This path passes reportProgress on to _api, unlike the override path.
            return _api.GetPossessionItem(userId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for GetLimitedItem. It takes a userId, unlike the resident variant below.
        /// </summary>
        public Func<GetLimitedItemRequest, IEnumerator> GetLimitedItemLogic { get; set; }
        public IEnumerator GetLimitedItem(int userId, Action<GetLimitedItemResponse> success)
        {
            return GetLimitedItem(userId, success, null, null, null);
        }
        /// <summary>
        /// The dispatch decision is made eagerly at call time, as in ChangeUserName.
        /// </summary>
        public IEnumerator GetLimitedItem(int userId, Action<GetLimitedItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetLimitedItemLogic != null)
            {
                return RunWithCancellationToken(GetLimitedItemLogic(new GetLimitedItemRequest
                {
                    UserId = userId,
                    Success = x => {
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            return _api.GetLimitedItem(userId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for GetResidentLimitedItem, whose request carries no user or item id.
        /// </summary>
        public Func<GetResidentLimitedItemRequest, IEnumerator> GetResidentLimitedItemLogic { get; set; }
        public IEnumerator GetResidentLimitedItem(Action<GetResidentLimitedItemResponse> success)
        {
            return GetResidentLimitedItem(success, null, null, null);
        }
        /// <summary>
        /// The only inputs are callbacks, so the request built below holds just Success and Error.
        /// </summary>
        public IEnumerator GetResidentLimitedItem(Action<GetResidentLimitedItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetResidentLimitedItemLogic != null)
            {
                return RunWithCancellationToken(GetResidentLimitedItemLogic(new GetResidentLimitedItemRequest
                {
                    Success = x => {
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            return _api.GetResidentLimitedItem(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for DeclineLimitedItem. The request carries both UserId and LimitedItemSetId.
        /// </summary>
        public Func<DeclineLimitedItemRequest, IEnumerator> DeclineLimitedItemLogic { get; set; }
        public IEnumerator DeclineLimitedItem(int userId, int limitedItemSetId, Action<DeclineLimitedItemResponse> success)
        {
            return DeclineLimitedItem(userId, limitedItemSetId, success, null, null, null);
        }
        /// <summary>
        /// Both ids are int, so the compiler cannot catch them being swapped. The request fields
        /// and the _api call below both keep userId first and limitedItemSetId second.
        /// </summary>
        public IEnumerator DeclineLimitedItem(int userId, int limitedItemSetId, Action<DeclineLimitedItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (DeclineLimitedItemLogic != null)
            {
                return RunWithCancellationToken(DeclineLimitedItemLogic(new DeclineLimitedItemRequest
                {
                    UserId = userId,
                    LimitedItemSetId = limitedItemSetId,
                    Success = x => {
                        // For example, with an override set, DeclineLimitedItem(3, 11, cb)
                        // delivers UserId 3 and LimitedItemSetId 11. A response passed to Success
                        // goes to cb and then to RaiseResponded.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            return _api.DeclineLimitedItem(userId, limitedItemSetId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for PurchaseLimitedItem. Its request fields are the same pair as
        /// DeclineLimitedItem's.
        /// </summary>
        public Func<PurchaseLimitedItemRequest, IEnumerator> PurchaseLimitedItemLogic { get; set; }
        public IEnumerator PurchaseLimitedItem(int userId, int limitedItemSetId, Action<PurchaseLimitedItemResponse> success)
        {
            return PurchaseLimitedItem(userId, limitedItemSetId, success, null, null, null);
        }
        /// <summary>
        /// The same userId-then-limitedItemSetId order applies on both paths.
        /// </summary>
        public IEnumerator PurchaseLimitedItem(int userId, int limitedItemSetId, Action<PurchaseLimitedItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (PurchaseLimitedItemLogic != null)
            {
                return RunWithCancellationToken(PurchaseLimitedItemLogic(new PurchaseLimitedItemRequest
                {
                    UserId = userId,
                    LimitedItemSetId = limitedItemSetId,
                    Success = x => {
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            // No purchase checks happen in this class. The call reaches _api as given.
            return _api.PurchaseLimitedItem(userId, limitedItemSetId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for PurchaseResidentLimitedItem, which identifies the set only by
        /// limitedItemSetId and takes no userId.
        /// </summary>
        public Func<PurchaseResidentLimitedItemRequest, IEnumerator> PurchaseResidentLimitedItemLogic { get; set; }
        public IEnumerator PurchaseResidentLimitedItem(int limitedItemSetId, Action<PurchaseResidentLimitedItemResponse> success)
        {
            return PurchaseResidentLimitedItem(limitedItemSetId, success, null, null, null);
        }
        /// <summary>
        /// This mirrors PurchaseLimitedItem without the user argument. The request gets
        /// LimitedItemSetId and the callbacks.
        /// </summary>
        public IEnumerator PurchaseResidentLimitedItem(int limitedItemSetId, Action<PurchaseResidentLimitedItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (PurchaseResidentLimitedItemLogic != null)
            {
                return RunWithCancellationToken(PurchaseResidentLimitedItemLogic(new PurchaseResidentLimitedItemRequest
                {
                    LimitedItemSetId = limitedItemSetId,
                    Success = x => {
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            return _api.PurchaseResidentLimitedItem(limitedItemSetId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }


        /// <summary>
        /// Override for GetTipsItem, whose request holds only callbacks.
        /// </summary>
        public Func<GetTipsItemRequest, IEnumerator> GetTipsItemLogic { get; set; }
        public IEnumerator GetTipsItem(Action<GetTipsItemResponse> success)
        {
            return GetTipsItem(success, null, null, null);
        }
        /// <summary>
        /// With no override, this forwards directly to _api.GetTipsItem.
        /// </summary>
        public IEnumerator GetTipsItem(Action<GetTipsItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetTipsItemLogic != null)
            {
                return RunWithCancellationToken(GetTipsItemLogic(new GetTipsItemRequest
                {
                    Success = x => {
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            return _api.GetTipsItem(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for CloseTipsItem. The request carries the caller's tipsId.
        /// </summary>
        public Func<CloseTipsItemRequest, IEnumerator> CloseTipsItemLogic { get; set; }
        public IEnumerator CloseTipsItem(int tipsId, Action<CloseTipsItemResponse> success)
        {
            return CloseTipsItem(tipsId, success, null, null, null);
        }
        /// <summary>
        /// CloseTipsItem(5, cb) gives the override a request with TipsId 5. Without an override, it
        /// calls _api.CloseTipsItem(5, cb, ErrorHandler, null, null).
        /// </summary>
        public IEnumerator CloseTipsItem(int tipsId, Action<CloseTipsItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (CloseTipsItemLogic != null)
            {
                return RunWithCancellationToken(CloseTipsItemLogic(new CloseTipsItemRequest
                {
                    TipsId = tipsId,
                    Success = x => {
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            return _api.CloseTipsItem(tipsId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for SetAssist. Its request holds one MainCardId and a sequence of
        /// AssistCardIds.
        /// </summary>
        public Func<SetAssistRequest, IEnumerator> SetAssistLogic { get; set; }
        public IEnumerator SetAssist(int mainCardId, IEnumerable<int> assistCardIds, Action<SetAssistResponse> success)
        {
            return SetAssist(mainCardId, assistCardIds, success, null, null, null);
        }
        /// <summary>
        /// assistCardIds is never enumerated or checked here. An empty or null sequence reaches the
        /// override or _api exactly as passed, and a lazy sequence is only evaluated by whoever
        /// reads it.
        /// </summary>
        public IEnumerator SetAssist(int mainCardId, IEnumerable<int> assistCardIds, Action<SetAssistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (SetAssistLogic != null)
            {
                return RunWithCancellationToken(SetAssistLogic(new SetAssistRequest
                {
                    MainCardId = mainCardId,
                    AssistCardIds = assistCardIds,
                    Success = x => {
                        // Only the response is serialized for RaiseResponded. The request's card
                        // ids are not part of what Responded receives.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            return _api.SetAssist(mainCardId, assistCardIds, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for RemoveAssist. Unlike SetAssist, it takes one assistCardId rather than a
        /// sequence.
        /// </summary>
        public Func<RemoveAssistRequest, IEnumerator> RemoveAssistLogic { get; set; }
        public IEnumerator RemoveAssist(int mainCardId, int assistCardId, Action<RemoveAssistResponse> success)
        {
            return RemoveAssist(mainCardId, assistCardId, success, null, null, null);
        }
        /// <summary>
        /// mainCardId and assistCardId are both int, and the order main-then-assist is kept in the
        /// request and in the _api call.
        /// </summary>
        public IEnumerator RemoveAssist(int mainCardId, int assistCardId, Action<RemoveAssistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (RemoveAssistLogic != null)
            {
                return RunWithCancellationToken(RemoveAssistLogic(new RemoveAssistRequest
                {
                    MainCardId = mainCardId,
                    AssistCardId = assistCardId,
                    Success = x => {
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            return _api.RemoveAssist(mainCardId, assistCardId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for GetSplitUnionDescriptionInfo. Its request holds a string owner id and a
        /// sequence of world ids.
        /// </summary>
        public Func<GetSplitUnionDescriptionInfoRequest, IEnumerator> GetSplitUnionDescriptionInfoLogic { get; set; }
        public IEnumerator GetSplitUnionDescriptionInfo(string firstOwnerId, IEnumerable<int> worldIds, Action<GetSplitUnionDescriptionInfoResponse> success)
        {
            return GetSplitUnionDescriptionInfo(firstOwnerId, worldIds, success, null, null, null);
        }
        /// <summary>
        /// Neither firstOwnerId nor worldIds is validated here. Null or empty values pass through
        /// to either path unchanged.
        /// </summary>
        public IEnumerator GetSplitUnionDescriptionInfo(string firstOwnerId, IEnumerable<int> worldIds, Action<GetSplitUnionDescriptionInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetSplitUnionDescriptionInfoLogic != null)
            {
                return RunWithCancellationToken(GetSplitUnionDescriptionInfoLogic(new GetSplitUnionDescriptionInfoRequest
                {
                    FirstOwnerId = firstOwnerId,
                    WorldIds = worldIds,
                    Success = x => {
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            return _api.GetSplitUnionDescriptionInfo(firstOwnerId, worldIds, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for GetCPLog. Its request carries FirstOwnerId, StartingCpLogId and
        /// AcquisitionNum.
        /// </summary>
        public Func<GetCPLogRequest, IEnumerator> GetCPLogLogic { get; set; }
        public IEnumerator GetCPLog(string firstOwnerId, int? startingCpLogId, int acquisitionNum, Action<GetCPLogResponse> success)
        {
            return GetCPLog(firstOwnerId, startingCpLogId, acquisitionNum, success, null, null, null);
        }
        /// <summary>
        /// startingCpLogId is a nullable int and is copied as is, so a null stays null rather than
        /// becoming zero. GetCPLog("a", null, 20, cb) gives the override StartingCpLogId null and
        /// AcquisitionNum 20.
        /// </summary>
        public IEnumerator GetCPLog(string firstOwnerId, int? startingCpLogId, int acquisitionNum, Action<GetCPLogResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetCPLogLogic != null)
            {
                return RunWithCancellationToken(GetCPLogLogic(new GetCPLogRequest
                {
                    FirstOwnerId = firstOwnerId,
                    StartingCpLogId = startingCpLogId,
                    AcquisitionNum = acquisitionNum,
                    Success = x => {
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            // All three data arguments reach _api in the same order as in this overload's own
            // signature.
            return _api.GetCPLog(firstOwnerId, startingCpLogId, acquisitionNum, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for GetLegionReceiveRewardWorldInfo, whose request holds only callbacks.
        /// </summary>
        public Func<GetLegionReceiveRewardWorldInfoRequest, IEnumerator> GetLegionReceiveRewardWorldInfoLogic { get; set; }
        public IEnumerator GetLegionReceiveRewardWorldInfo(Action<GetLegionReceiveRewardWorldInfoResponse> success)
        {
            return GetLegionReceiveRewardWorldInfo(success, null, null, null);
        }
        /// <summary>
        /// This follows the same null-check dispatch. The result coroutine comes from the override
        /// or from _api, never both.
        /// </summary>
        public IEnumerator GetLegionReceiveRewardWorldInfo(Action<GetLegionReceiveRewardWorldInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetLegionReceiveRewardWorldInfoLogic != null)
            {
                return RunWithCancellationToken(GetLegionReceiveRewardWorldInfoLogic(new GetLegionReceiveRewardWorldInfoRequest
                {
                    Success = x => {
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            return _api.GetLegionReceiveRewardWorldInfo(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for RegisterLegionReceiveRewardWorld. The request carries the caller's
        /// selectWorldId.
        /// </summary>
        public Func<RegisterLegionReceiveRewardWorldRequest, IEnumerator> RegisterLegionReceiveRewardWorldLogic { get; set; }
        public IEnumerator RegisterLegionReceiveRewardWorld(int selectWorldId, Action<RegisterLegionReceiveRewardWorldResponse> success)
        {
            return RegisterLegionReceiveRewardWorld(selectWorldId, success, null, null, null);
        }
        /// <summary>
        /// selectWorldId goes in unvalidated, and the success wrapper raises Responded after the
        /// caller's callback, as everywhere in this class.
        /// </summary>
        public IEnumerator RegisterLegionReceiveRewardWorld(int selectWorldId, Action<RegisterLegionReceiveRewardWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (RegisterLegionReceiveRewardWorldLogic != null)
            {
                return RunWithCancellationToken(RegisterLegionReceiveRewardWorldLogic(new RegisterLegionReceiveRewardWorldRequest
                {
                    SelectWorldId = selectWorldId,
                    Success = x => {
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(global::LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                }), throwIfCancelRequested);
            }

            return _api.RegisterLegionReceiveRewardWorld(selectWorldId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override for GetEventWorldTakeOverCards, set and read like the other ...Logic hooks.
        /// </summary>
        public Func<GetEventWorldTakeOverCardsRequest, IEnumerator> GetEventWorldTakeOverCardsLogic { get; set; }
        /// <summary>
        /// This passes null for error, cancellation and progress to the full overload, so failures
        /// fall back to ErrorHandler.
        /// </summary>
        public IEnumerator GetEventWorldTakeOverCards(Action<GetEventWorldTakeOverCardsResponse> success)
        {
            return GetEventWorldTakeOverCards(success, null, null, null);
        }
    }
}
