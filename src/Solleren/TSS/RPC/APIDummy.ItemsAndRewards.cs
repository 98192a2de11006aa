/*
 * Simulates server RPC calls for items, coupons, limited items, tips, assist cards, CP logs,
 * reward worlds, login bonuses, panel quests and alliance dungeons, with no network traffic. Each
 * call has a short overload that forwards to a full overload, passing null for the error handler,
 * cancel check and progress reporter. The full overload first asks HandleError whether the shared
 * IsError flag is set. If it is, the stored error is reported and success is never invoked.
 * Otherwise the full overload either sends an empty response or fills the response from the
 * ArrayList that GetDummySuccess returns for the method's name, reading its elements by position.
 */
using System.Collections;

namespace Solleren.TSS.RPC
{

    public partial class APIDummy : APIInterface
    {
        /// <summary>
        /// This call carries no payload: on success it sends a new empty response and never
        /// consults GetDummySuccess. Because the method is an iterator, the error check and the
        /// callback run on the first MoveNext, before the single null yield. A coroutine runner
        /// therefore sees the callback fire in the same step that starts the enumerator.
        /// </summary>
        public IEnumerator DeleteBlackList(int userId, System.Action<DeleteBlackListResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // When HandleError returns true, the error has already been delivered, so the success
            // branch is skipped and at most one of the two callbacks runs per call.
            if (!HandleError(error))
            {
                success(new DeleteBlackListResponse());
            }
            // This lone yield is what makes the method an iterator, and it ends the enumeration
            // after one step; a second MoveNext returns false.
            yield return null;
        }

        /// <summary>
        /// Short overloads are not iterators themselves. They return the enumerator built by the
        /// full overload, so the work is still deferred until that enumerator is advanced. Passing
        /// null as the error handler means any failure reaches the class's own ErrorHandler inside
        /// HandleError.
        /// </summary>
        public IEnumerator GetUserCoupon(int userId, System.Action<GetUserCouponResponse> success)
        {
            return GetUserCoupon(userId, success, null, null, null);
        }

        public IEnumerator GetUserCoupon(int userId, System.Action<GetUserCouponResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // The dummy data is looked up by the method name written as a literal string, so
                // renaming the method without changing this string would fetch a different entry.
                // Element 0 is cast to UserCoupon. A null element gives a null coupon, while a
                // missing element makes the ArrayList indexer throw ArgumentOutOfRangeException.
                ArrayList arguments = GetDummySuccess("GetUserCoupon");
                success(new GetUserCouponResponse()
                {
                    UserCoupon = (UserCoupon)arguments[0]
                });
            }
            yield return null;
        }

        public IEnumerator GetPossessionItem(int userId, System.Action<GetPossessionItemResponse> success)
        {
            return GetPossessionItem(userId, success, null, null, null);
        }

        public IEnumerator GetPossessionItem(int userId, System.Action<GetPossessionItemResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // Positions matter here: element 0 must be a List<int?> and element 1 a boxed int.
                // A List<int> in slot 0 fails the cast with InvalidCastException, and a null in
                // slot 1 throws NullReferenceException when unboxed to int. Both exceptions
                // surface inside the enumerator's first MoveNext rather than when the method is
                // called.
                ArrayList arguments = GetDummySuccess("GetPossessionItem");
                success(new GetPossessionItemResponse()
                {
                    CouponItemIdList = (System.Collections.Generic.List<System.Nullable<int>>)arguments[0]
                    ,
                    ItemStockKeepEnchantNum = (int)arguments[1]
                });
            }
            yield return null;
        }

        public IEnumerator GetLimitedItem(int userId, System.Action<GetLimitedItemResponse> success)
        {
            return GetLimitedItem(userId, success, null, null, null);
        }

        public IEnumerator GetLimitedItem(int userId, System.Action<GetLimitedItemResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // Only element 0 is read, so any extra elements in the dummy list have no effect
                // on the response.
                ArrayList arguments = GetDummySuccess("GetLimitedItem");
                success(new GetLimitedItemResponse()
                {
                    LimitedItemSetId = (System.Collections.Generic.List<System.Nullable<int>>)arguments[0]
                });
            }
            yield return null;
        }

        public IEnumerator GetResidentLimitedItem(System.Action<GetResidentLimitedItemResponse> success)
        {
            return GetResidentLimitedItem(success, null, null, null);
        }

        public IEnumerator GetResidentLimitedItem(System.Action<GetResidentLimitedItemResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetResidentLimitedItem");
                success(new GetResidentLimitedItemResponse()
                {
                    ResidentLimitedItemList = (System.Collections.Generic.List<global::Solleren.TSS.RPC.ResidentLimitedItem>)arguments[0]
                });
            }
            yield return null;
        }

        public IEnumerator DeclineLimitedItem(int userId, int limitedItemSetId, System.Action<DeclineLimitedItemResponse> success)
        {
            return DeclineLimitedItem(userId, limitedItemSetId, success, null, null, null);
        }

        public IEnumerator DeclineLimitedItem(int userId, int limitedItemSetId, System.Action<DeclineLimitedItemResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                success(new DeclineLimitedItemResponse());
            }
            yield return null;
        }

        public IEnumerator PurchaseLimitedItem(int userId, int limitedItemSetId, System.Action<PurchaseLimitedItemResponse> success)
        {
            return PurchaseLimitedItem(userId, limitedItemSetId, success, null, null, null);
        }

        public IEnumerator PurchaseLimitedItem(int userId, int limitedItemSetId, System.Action<PurchaseLimitedItemResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // The purchase result is the LoginUserInfo stored in slot 0 of the entry named for
                // this method.
                ArrayList arguments = GetDummySuccess("PurchaseLimitedItem");
                success(new PurchaseLimitedItemResponse()
                {
                    LoginUserInfo = (LoginUserInfo)arguments[0]
                });
            }
            yield return null;
        }

        public IEnumerator PurchaseResidentLimitedItem(int limitedItemSetId, System.Action<PurchaseResidentLimitedItemResponse> success)
        {
            return PurchaseResidentLimitedItem(limitedItemSetId, success, null, null, null);
        }

        public IEnumerator PurchaseResidentLimitedItem(int limitedItemSetId, System.Action<PurchaseResidentLimitedItemResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // Slot 0 is unboxed to bool, so it must hold a boxed bool. A null there throws
                // NullReferenceException rather than producing false.
                ArrayList arguments = GetDummySuccess("PurchaseResidentLimitedItem");
                success(new PurchaseResidentLimitedItemResponse()
                {
                    IsSuccess = (bool)arguments[0]
                });
            }
            yield return null;
        }

        public IEnumerator GetTipsItem(System.Action<GetTipsItemResponse> success)
        {
            return GetTipsItem(success, null, null, null);
        }

        public IEnumerator GetTipsItem(System.Action<GetTipsItemResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetTipsItem");
                success(new GetTipsItemResponse()
                {
                    TipsMaster = (System.Collections.Generic.List<global::Solleren.TSS.RPC.TipsMaster>)arguments[0]
                });
            }
            yield return null;
        }

        public IEnumerator CloseTipsItem(int tipsId, System.Action<CloseTipsItemResponse> success)
        {
            return CloseTipsItem(tipsId, success, null, null, null);
        }

        public IEnumerator CloseTipsItem(int tipsId, System.Action<CloseTipsItemResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                success(new CloseTipsItemResponse());
            }
            yield return null;
        }

        public IEnumerator SetAssist(int mainCardId, System.Collections.Generic.IEnumerable<int> assistCardIds, System.Action<SetAssistResponse> success)
        {
            return SetAssist(mainCardId, assistCardIds, success, null, null, null);
        }

        public IEnumerator SetAssist(int mainCardId, System.Collections.Generic.IEnumerable<int> assistCardIds, System.Action<SetAssistResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // SetAssist and RemoveAssist each read their updated card list from slot 0 of
                // their own named entry, so the two calls can return different lists.
                ArrayList arguments = GetDummySuccess("SetAssist");
                success(new SetAssistResponse()
                {
                    Cards = (System.Collections.Generic.List<global::Solleren.TSS.RPC.CardCharacter>)arguments[0]
                });
            }
            yield return null;
        }

        public IEnumerator RemoveAssist(int mainCardId, int assistCardId, System.Action<RemoveAssistResponse> success)
        {
            return RemoveAssist(mainCardId, assistCardId, success, null, null, null);
        }

        public IEnumerator RemoveAssist(int mainCardId, int assistCardId, System.Action<RemoveAssistResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("RemoveAssist");
                success(new RemoveAssistResponse()
                {
                    Cards = (System.Collections.Generic.List<global::Solleren.TSS.RPC.CardCharacter>)arguments[0]
                });
            }
            yield return null;
        }

        public IEnumerator GetSplitUnionDescriptionInfo(string firstOwnerId, System.Collections.Generic.IEnumerable<int> worldIds, System.Action<GetSplitUnionDescriptionInfoResponse> success)
        {
            return GetSplitUnionDescriptionInfo(firstOwnerId, worldIds, success, null, null, null);
        }

        public IEnumerator GetSplitUnionDescriptionInfo(string firstOwnerId, System.Collections.Generic.IEnumerable<int> worldIds, System.Action<GetSplitUnionDescriptionInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetSplitUnionDescriptionInfo");
                success(new GetSplitUnionDescriptionInfoResponse()
                {
                    SplitUnionDescriptionInfo = (global::Solleren.TSS.RPC.SplitUnionDescriptionInfo)arguments[0]
                });
            }
            yield return null;
        }

        public IEnumerator GetCPLog(string firstOwnerId, System.Nullable<int> startingCpLogId, int acquisitionNum, System.Action<GetCPLogResponse> success)
        {
            return GetCPLog(firstOwnerId, startingCpLogId, acquisitionNum, success, null, null, null);
        }

        public IEnumerator GetCPLog(string firstOwnerId, System.Nullable<int> startingCpLogId, int acquisitionNum, System.Action<GetCPLogResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // Three slots are read in order: slot 0 as int?, slot 1 as the CP log list and
                // slot 2 as int. For a dummy list {null, logs, 5}, this gives AllCount null (a
                // nullable cast accepts null), CpLog logs and PurchaseCp 5. For {3, logs, null},
                // the PurchaseCp unboxing throws after the first two casts succeed, so the
                // response is never finished and success is not called.
                ArrayList arguments = GetDummySuccess("GetCPLog");
                success(new GetCPLogResponse()
                {
                    AllCount = (System.Nullable<int>)arguments[0]
                    ,
                    CpLog = (System.Collections.Generic.List<global::Solleren.TSS.RPC.CPLog>)arguments[1]
                    ,
                    PurchaseCp = (int)arguments[2]
                });
            }
            yield return null;
        }

        public IEnumerator GetLegionReceiveRewardWorldInfo(System.Action<GetLegionReceiveRewardWorldInfoResponse> success)
        {
            return GetLegionReceiveRewardWorldInfo(success, null, null, null);
        }

        public IEnumerator GetLegionReceiveRewardWorldInfo(System.Action<GetLegionReceiveRewardWorldInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // Slot 1 is unboxed straight to int, so a boxed long or short stored there fails
                // with InvalidCastException even when the value would fit.
                ArrayList arguments = GetDummySuccess("GetLegionReceiveRewardWorldInfo");
                success(new GetLegionReceiveRewardWorldInfoResponse()
                {
                    WorldInfo = (System.Collections.Generic.List<global::Solleren.TSS.RPC.ReceiveRewardWorldInfo>)arguments[0]
                    ,
                    SelectedWorldId = (int)arguments[1]
                });
            }
            yield return null;
        }

        public IEnumerator RegisterLegionReceiveRewardWorld(int selectWorldId, System.Action<RegisterLegionReceiveRewardWorldResponse> success)
        {
            return RegisterLegionReceiveRewardWorld(selectWorldId, success, null, null, null);
        }

        public IEnumerator RegisterLegionReceiveRewardWorld(int selectWorldId, System.Action<RegisterLegionReceiveRewardWorldResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                success(new RegisterLegionReceiveRewardWorldResponse());
            }
            yield return null;
        }

        public IEnumerator GetEventWorldTakeOverCards(System.Action<GetEventWorldTakeOverCardsResponse> success)
        {
            return GetEventWorldTakeOverCards(success, null, null, null);
        }

        public IEnumerator GetEventWorldTakeOverCards(System.Action<GetEventWorldTakeOverCardsResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // The list must be exactly List<int?>. Unlike a plain reference cast, this cast
                // does not convert from other list element types.
                ArrayList arguments = GetDummySuccess("GetEventWorldTakeOverCards");
                success(new GetEventWorldTakeOverCardsResponse()
                {
                    CardIds = (System.Collections.Generic.List<System.Nullable<int>>)arguments[0]
                });
            }
            yield return null;
        }

        public IEnumerator RegisterEventWorldTakeOverCards(System.Collections.Generic.IEnumerable<System.Nullable<int>> cardIds, System.Action<RegisterEventWorldTakeOverCardsResponse> success)
        {
            return RegisterEventWorldTakeOverCards(cardIds, success, null, null, null);
        }

        public IEnumerator RegisterEventWorldTakeOverCards(System.Collections.Generic.IEnumerable<System.Nullable<int>> cardIds, System.Action<RegisterEventWorldTakeOverCardsResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                success(new RegisterEventWorldTakeOverCardsResponse());
            }
            yield return null;
        }

        public IEnumerator GetLoginBonusList(System.Action<GetLoginBonusListResponse> success)
        {
            return GetLoginBonusList(success, null, null, null);
        }

        public IEnumerator GetLoginBonusList(System.Action<GetLoginBonusListResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // UpdateDt is taken from slot 1 as a string, so a null entry passes through as a
                // null string instead of throwing.
                ArrayList arguments = GetDummySuccess("GetLoginBonusList");
                success(new GetLoginBonusListResponse()
                {
                    LoginBonusList = (System.Collections.Generic.List<global::Solleren.TSS.RPC.LoginBonus>)arguments[0]
                    ,
                    UpdateDt = (string)arguments[1]
                });
            }
            yield return null;
        }

        public IEnumerator GetLoginBonusReportList(System.Action<GetLoginBonusReportListResponse> success)
        {
            return GetLoginBonusReportList(success, null, null, null);
        }

        public IEnumerator GetLoginBonusReportList(System.Action<GetLoginBonusReportListResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetLoginBonusReportList");
                success(new GetLoginBonusReportListResponse()
                {
                    LoginBonusReportList = (System.Collections.Generic.List<global::Solleren.TSS.RPC.LoginBonusReport>)arguments[0]
                });
            }
            yield return null;
        }

        public IEnumerator GetPanelQuestList(System.Action<GetPanelQuestListResponse> success)
        {
            return GetPanelQuestList(success, null, null, null);
        }

        public IEnumerator GetPanelQuestList(System.Action<GetPanelQuestListResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // Here the scalar PanelSetId comes first and the two id lists are slots 1 and 2. A
                // dummy list built in the other order breaks at the int unboxing of slot 0.
                ArrayList arguments = GetDummySuccess("GetPanelQuestList");
                success(new GetPanelQuestListResponse()
                {
                    PanelSetId = (int)arguments[0]
                    ,
                    ClearedQuestIdList = (System.Collections.Generic.List<System.Nullable<int>>)arguments[1]
                    ,
                    CompletedQuestIdList = (System.Collections.Generic.List<System.Nullable<int>>)arguments[2]
                });
            }
            yield return null;
        }

        public IEnumerator ReceivePanelQuestReward(int questId, System.Action<ReceivePanelQuestRewardResponse> success)
        {
            return ReceivePanelQuestReward(questId, success, null, null, null);
        }

        public IEnumerator ReceivePanelQuestReward(int questId, System.Action<ReceivePanelQuestRewardResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                success(new ReceivePanelQuestRewardResponse());
            }
            yield return null;
        }

        public IEnumerator GetAllianceMemberDungeonStatusList(System.Action<GetAllianceMemberDungeonStatusListResponse> success)
        {
            return GetAllianceMemberDungeonStatusList(success, null, null, null);
        }

        public IEnumerator GetAllianceMemberDungeonStatusList(System.Action<GetAllianceMemberDungeonStatusListResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // Slots 0 to 2 are three independent lists, and this code does not check that the
                // member list and the status list match in length or order.
                ArrayList arguments = GetDummySuccess("GetAllianceMemberDungeonStatusList");
                success(new GetAllianceMemberDungeonStatusListResponse()
                {
                    DungeonInfos = (System.Collections.Generic.List<global::Solleren.TSS.RPC.DungeonInfo>)arguments[0]
                    ,
                    AllianceMembers = (System.Collections.Generic.List<global::Solleren.TSS.RPC.SimpleUser>)arguments[1]
                    ,
                    AllianceMemberStatusList = (System.Collections.Generic.List<global::Solleren.TSS.RPC.AllianceMemberDungeonStatus>)arguments[2]
                });
            }
            yield return null;
        }

        /// <summary>
        /// This is the shared error gate for every full overload. It returns true after reporting
        /// the stored error when IsError is set, and false otherwise. IsError and the stored error
        /// are class state rather than per-call state, so while they stay set, every call in this
        /// file fails the same way.
        /// </summary>
        private bool HandleError(RpcoderErrorHandler errorHandler)
        {
            if (IsError)
            {
                // A handler supplied by the caller takes precedence. Only when none was given, as
                // with every short overload, does the class's own ErrorHandler receive the error.
                if (errorHandler != null)
                {
                    // Whichever handler runs receives the same three fields, so both paths see an
                    // identical error type, message and target scene.
                    errorHandler(error.ErrorType, error.Message, error.TargetScene);
                }
                else
                {
                    ErrorHandler(error.ErrorType, error.Message, error.TargetScene);
                }
                // True is returned whether or not a handler was supplied, so success is suppressed
                // in both branches.
                return true;
            }
            return false;
        }
    }
}
