/*
 * Answers the purchase, lottery, synchronisation, push-notification, resource and master-data
 * calls of APIInterface with canned responses and does no network work. Each call comes as a short
 * overload that forwards to a full overload, passing null for the error handler, the cancel check
 * and the progress callback. The full overload is an iterator. When it is stepped, it asks
 * HandleError whether to take the error path. If not, it fetches a value list from GetDummySuccess
 * under the call's name, casts the entries by position into the response's properties and hands
 * the response to success. It then yields null once and finishes, so every call gives the caller
 * exactly one step.
 */
using System.Collections;
using System.Collections.Generic;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// RpcoderAPIのインターフェースを実装したダミー
    /// </summary>
    public partial class APIDummy : APIInterface
    {
        /// <summary>
        /// GetBattleReport has only its full form here, so callers must supply all five arguments.
        /// Because the method is an iterator, nothing in its body runs until the caller's first
        /// MoveNext. That includes the error check and the success call.
        /// </summary>
        public IEnumerator GetBattleReport(
            int reportId,
            System.Action<GetBattleReportResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            // HandleError chooses the path. A true result skips the whole response, so success is
            // never called and the iterator only yields. A false result runs the canned success
            // path. The handler is passed through unchanged, so any reporting on the error path is
            // left to HandleError.
            if (!HandleError(error))
            {
                // The lookup key is the literal method name. The returned arg is read at fixed
                // positions 0 through 11, so it must hold at least twelve entries in exactly this
                // order.
                var arg = GetDummySuccess("GetBattleReport");
                // Each entry is cast to its property's declared type. An entry of another type
                // makes the cast throw inside MoveNext, before success runs. For example, arg[1]
                // must hold a real bool, because a null cannot become IsWin. Likewise arg[5] must
                // be a List<BattleReportCardInfo>; an array of the same elements fails.
                success(
                    new GetBattleReportResponse()
                    {
                        Title = (string)arg[0],
                        IsWin = (bool)arg[1],
                        HasAnnihilated = (bool)arg[2],
                        IsNpcAlly = (bool)arg[3],
                        IsNpcEnemy = (bool)arg[4],
                        AllyCardInfo = (List<BattleReportCardInfo>)arg[5],
                        EnemyCardInfo = (List<BattleReportCardInfo>)arg[6],
                        VillageSkillInfo = (List<BattleActionInfo>)arg[7],
                        PropertyInfo = (List<BattleActionInfo>)arg[8],
                        EnchantInfo = (List<BattleActionInfo>)arg[9],
                        UsuallySkillInfo = (List<BattleActionInfo>)arg[10],
                        TurnInfo = (List<BattleTurnInfo>)arg[11],
                    });
            }
            // Yielding null after success gives the caller one step to wait on. The next MoveNext
            // returns false and the call is over. On the error path, this yield is the only thing
            // the iterator does.
            yield return null;
        }

        /// <summary>
        /// This is the short form of ChargeCP, for callers that pass no error handler, cancel check
        /// or progress callback.
        /// </summary>
        public IEnumerator ChargeCP(
            string appleReceipt,
            System.Action<ChargeCPResponse> success)
        {
            // This method is not an iterator itself. It returns the enumerator built by the full
            // overload, so it still runs nothing until that enumerator is stepped. Here
            // HandleError receives a null handler.
            return ChargeCP(appleReceipt, success, null, null, null);
        }

        /// <summary>
        /// The full ChargeCP follows the same one-step pattern, with a two-entry canned list.
        /// </summary>
        public IEnumerator ChargeCP(
            string appleReceipt,
            System.Action<ChargeCPResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // arg[0] must be a UserPoint and arg[1] a string. TotalPurchaseAmount is carried
                // as a string, so no numeric parsing or formatting happens on this path.
                var arg = GetDummySuccess("ChargeCP");
                // success is invoked synchronously inside MoveNext. If the callback throws, the
                // exception reaches whoever steps the iterator, and the final yield is never
                // reached.
                success(
                    new ChargeCPResponse()
                    {
                        UserPoint = (UserPoint)arg[0],
                        TotalPurchaseAmount = (string)arg[1],
                    });
            }
            yield return null;
        }

        public IEnumerator TransferOfferReward(
            string firstOwnerId,
            int worldId,
            System.Action<TransferOfferRewardResponse> success)
        {
            // The arguments keep their order; only the three trailing slots are filled with null.
            // Swapping firstOwnerId and worldId would not compile, because their types differ.
            return TransferOfferReward(firstOwnerId, worldId, success, null, null, null);
        }

        public IEnumerator TransferOfferReward(
            string firstOwnerId,
            int worldId,
            System.Action<TransferOfferRewardResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // Only arg[0] is read here, as a UserPoint, so any further entries under this key
                // are ignored.
                var arg = GetDummySuccess("TransferOfferReward");
                success(
                    new TransferOfferRewardResponse()
                    {
                        UserPoint = (UserPoint)arg[0],
                    });
            }
            yield return null;
        }

        /// <summary>
        /// This is the short form of PurchaseUpDeckCost. Both ints are forwarded in the same order,
        /// upDeckCostIndex first and then chargeItemId, which the compiler cannot check because the
        /// two share a type.
        /// </summary>
        public IEnumerator PurchaseUpDeckCost(
            int upDeckCostIndex,
            int chargeItemId,
            System.Action<PurchaseUpDeckCostResponse> success)
        {
            return PurchaseUpDeckCost(upDeckCostIndex, chargeItemId, success, null, null, null);
        }

        public IEnumerator PurchaseUpDeckCost(
            int upDeckCostIndex,
            int chargeItemId,
            System.Action<PurchaseUpDeckCostResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // The layout has three entries: a string Message, a LoginUserInfo and a
                // UserCoupon. PurchaseChargeItem reads the same layout, so one set of values in
                // this order suits both keys.
                var arg = GetDummySuccess("PurchaseUpDeckCost");
                // Properties are filled from arg in index order. Reordering the stored values
                // breaks the casts, not just the meaning.
                success(
                    new PurchaseUpDeckCostResponse()
                    {
                        Message = (string)arg[0],
                        LoginUserInfo = (LoginUserInfo)arg[1],
                        UserCoupon = (UserCoupon)arg[2],
                    });
            }
            yield return null;
        }

        public IEnumerator PurchaseUpMaxCardNum(
            int quantity,
            System.Action<PurchaseUpMaxCardNumResponse> success)
        {
            // quantity goes through unchanged, followed by nulls for the optional callbacks.
            return PurchaseUpMaxCardNum(quantity, success, null, null, null);
        }

        public IEnumerator PurchaseUpMaxCardNum(
            int quantity,
            System.Action<PurchaseUpMaxCardNumResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // arg[0] is read as a LoginUserInfo and arg[1] as a LotInfo. This order differs
                // from GetLotInfo, where LotInfo comes first, so values cannot simply be copied
                // between the two keys.
                var arg = GetDummySuccess("PurchaseUpMaxCardNum");
                success(
                    new PurchaseUpMaxCardNumResponse()
                    {
                        LoginUserInfo = (LoginUserInfo)arg[0],
                        LotInfo = (LotInfo)arg[1],
                    });
            }
            yield return null;
        }

        public IEnumerator PurchaseChargeItem(
            int chargeItemId,
            System.Action<PurchaseChargeItemResponse> success)
        {
            // This is the short form of PurchaseChargeItem, forwarding chargeItemId and success.
            return PurchaseChargeItem(chargeItemId, success, null, null, null);
        }

        public IEnumerator PurchaseChargeItem(
            int chargeItemId,
            System.Action<PurchaseChargeItemResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // The layout matches PurchaseUpDeckCost (Message, LoginUserInfo, UserCoupon), but
                // it is looked up under its own name.
                var arg = GetDummySuccess("PurchaseChargeItem");
                success(
                    new PurchaseChargeItemResponse()
                    {
                        Message = (string)arg[0],
                        LoginUserInfo = (LoginUserInfo)arg[1],
                        UserCoupon = (UserCoupon)arg[2],
                    });
            }
            yield return null;
        }

        public IEnumerator ChargeCpForGooglePlay(
            IEnumerable<string> signedData,
            IEnumerable<string> signature,
            System.Action<ChargeCpForGooglePlayResponse> success)
        {
            // The two string sequences are forwarded in their original order, signedData before
            // signature. Both are IEnumerable<string>, so swapping them would still compile.
            return ChargeCpForGooglePlay(signedData, signature, success, null, null, null);
        }

        public IEnumerator ChargeCpForGooglePlay(
            IEnumerable<string> signedData,
            IEnumerable<string> signature,
            System.Action<ChargeCpForGooglePlayResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // The layout has four entries: a UserPoint, a List<string> for SignedData, a bool
                // for IsCharge and a string total. The SignedData in the response comes from
                // arg[1], not from the signedData argument.
                var arg = GetDummySuccess("ChargeCpForGooglePlay");
                // IsCharge is unboxed from arg[2], so that entry must be a real bool, not null.
                success(
                    new ChargeCpForGooglePlayResponse()
                    {
                        UserPoint = (UserPoint)arg[0],
                        SignedData = (List<string>)arg[1],
                        IsCharge = (bool)arg[2],
                        TotalPurchaseAmount = (string)arg[3],
                    });
            }
            yield return null;
        }

        public IEnumerator ChargeCpForAmazonAppstore(
            string amazonUserId,
            IEnumerable<string> receiptId,
            System.Action<ChargeCpForAmazonAppstoreResponse> success)
        {
            // amazonUserId and receiptId are forwarded in order, and the three optional slots are
            // set to null.
            return ChargeCpForAmazonAppstore(amazonUserId, receiptId, success, null, null, null);
        }

        public IEnumerator ChargeCpForAmazonAppstore(
            string amazonUserId,
            IEnumerable<string> receiptId,
            System.Action<ChargeCpForAmazonAppstoreResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // The four-entry layout matches the Google Play call. ReceiptId is taken from
                // arg[1], and that entry must be a List<string> or a type derived from it. Any
                // other collection of strings fails the cast.
                var arg = GetDummySuccess("ChargeCpForAmazonAppstore");
                success(
                    new ChargeCpForAmazonAppstoreResponse()
                    {
                        UserPoint = (UserPoint)arg[0],
                        ReceiptId = (List<string>)arg[1],
                        IsCharge = (bool)arg[2],
                        TotalPurchaseAmount = (string)arg[3],
                    });
            }
            yield return null;
        }

        public IEnumerator GetLotInfo(
            System.Action<GetLotInfoResponse> success)
        {
            // This zero-argument form forwards only success, so the call resolves to the
            // four-parameter overload.
            return GetLotInfo(success, null, null, null);
        }

        public IEnumerator GetLotInfo(
            System.Action<GetLotInfoResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // arg[0] is the LotInfo and arg[1] the UserPoint. ResetBoxLot uses the same
                // two-entry layout.
                var arg = GetDummySuccess("GetLotInfo");
                success(
                    new GetLotInfoResponse()
                    {
                        LotInfo = (LotInfo)arg[0],
                        UserPoint = (UserPoint)arg[1],
                    });
            }
            yield return null;
        }

        /// <summary>
        /// lotId and each element of sellCardId are nullable ints, and continueCount is a plain
        /// int. All three are passed through untouched.
        /// </summary>
        public IEnumerator DrawLot(
            int? lotId,
            int continueCount,
            IEnumerable<int?> sellCardId,
            System.Action<DrawLotResponse> success)
        {
            return DrawLot(lotId, continueCount, sellCardId, success, null, null, null);
        }

        public IEnumerator DrawLot(
            int? lotId,
            int continueCount,
            IEnumerable<int?> sellCardId,
            System.Action<DrawLotResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // The layout has five entries. Casting a null to string succeeds, so either tweet
                // message at positions 3 and 4 may be left null without failing. The list, LotInfo
                // and UserPoint at 0 to 2 must match their types.
                var arg = GetDummySuccess("DrawLot");
                success(
                    new DrawLotResponse()
                    {
                        Card = (List<DrawnLotCard>)arg[0],
                        LotInfo = (LotInfo)arg[1],
                        UserPoint = (UserPoint)arg[2],
                        TweetMessage = (string)arg[3],
                        TweetMessageForChanceLot = (string)arg[4],
                    });
            }
            yield return null;
        }

        public IEnumerator TweetLotResult(
            int lotId,
            IEnumerable<TweetLotCard> card,
            System.Action<TweetLotResultResponse> success)
        {
            // lotId and the card sequence go through as given, followed by nulls.
            return TweetLotResult(lotId, card, success, null, null, null);
        }

        public IEnumerator TweetLotResult(
            int lotId,
            IEnumerable<TweetLotCard> card,
            System.Action<TweetLotResultResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // Three entries are read: the LotInfo, then the UserPoint, then the ResultMessage
                // string.
                var arg = GetDummySuccess("TweetLotResult");
                success(
                    new TweetLotResultResponse()
                    {
                        LotInfo = (LotInfo)arg[0],
                        UserPoint = (UserPoint)arg[1],
                        ResultMessage = (string)arg[2],
                    });
            }
            yield return null;
        }

        public IEnumerator ResetBoxLot(
            int lotId,
            System.Action<ResetBoxLotResponse> success)
        {
            // This is the short form of ResetBoxLot; lotId is forwarded and the optional slots are
            // null.
            return ResetBoxLot(lotId, success, null, null, null);
        }

        public IEnumerator ResetBoxLot(
            int lotId,
            System.Action<ResetBoxLotResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // ResetBoxLot reads the same LotInfo-then-UserPoint order as GetLotInfo, but under
                // its own key.
                var arg = GetDummySuccess("ResetBoxLot");
                success(
                    new ResetBoxLotResponse()
                    {
                        LotInfo = (LotInfo)arg[0],
                        UserPoint = (UserPoint)arg[1],
                    });
            }
            yield return null;
        }

        public IEnumerator GetPushNotificationSetting(
            System.Action<GetPushNotificationSettingResponse> success)
        {
            // The short form forwards success alone.
            return GetPushNotificationSetting(success, null, null, null);
        }

        public IEnumerator GetPushNotificationSetting(
            System.Action<GetPushNotificationSettingResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // A single entry is read: arg[0] must be a List<PushNotification>.
                var arg = GetDummySuccess("GetPushNotificationSetting");
                success(
                    new GetPushNotificationSettingResponse()
                    {
                        PushNotification = (List<PushNotification>)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator SetPushNotificationSetting(
            IEnumerable<PushNotification> pushNotification,
            System.Action<SetPushNotificationSettingResponse> success)
        {
            // The pushNotification sequence is forwarded as given.
            return SetPushNotificationSetting(pushNotification, success, null, null, null);
        }

        public IEnumerator SetPushNotificationSetting(
            IEnumerable<PushNotification> pushNotification,
            System.Action<SetPushNotificationSettingResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            // This is the only call in this set that never calls GetDummySuccess. On the success
            // path it passes a freshly built response with no properties set, so no canned data is
            // needed under this name.
            if (!HandleError(error))
            {
                success(
                    new SetPushNotificationSettingResponse()
                    {
                    });
            }
            yield return null;
        }

        public IEnumerator Synchronize(
            System.Action<SynchronizeResponse> success)
        {
            // This is the short form of Synchronize.
            return Synchronize(success, null, null, null);
        }

        public IEnumerator Synchronize(
            System.Action<SynchronizeResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // Only arg[0] is read, as a LoginUserInfo.
                var arg = GetDummySuccess("Synchronize");
                success(
                    new SynchronizeResponse()
                    {
                        LoginUserInfo = (LoginUserInfo)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator WarSynchronize(
            System.Action<WarSynchronizeResponse> success)
        {
            // This is the short form of WarSynchronize.
            return WarSynchronize(success, null, null, null);
        }

        public IEnumerator WarSynchronize(
            System.Action<WarSynchronizeResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // arg[0] must be a WarSynchronizeInfo.
                var arg = GetDummySuccess("WarSynchronize");
                success(
                    new WarSynchronizeResponse()
                    {
                        WarSynchronizeInfo = (WarSynchronizeInfo)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator StrifeSynchronize(
            System.Action<StrifeSynchronizeResponse> success)
        {
            // This is the short form of StrifeSynchronize.
            return StrifeSynchronize(success, null, null, null);
        }

        public IEnumerator StrifeSynchronize(
            System.Action<StrifeSynchronizeResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // StrifeSynchronize reads the same WarSynchronizeInfo type as WarSynchronize, but
                // under its own key, so the two calls can return different values.
                var arg = GetDummySuccess("StrifeSynchronize");
                success(
                    new StrifeSynchronizeResponse()
                    {
                        WarSynchronizeInfo = (WarSynchronizeInfo)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator AreaDungeonSynchronize(
            int dungeonId,
            System.Action<AreaDungeonSynchronizeResponse> success)
        {
            // dungeonId is forwarded before success, and the optional slots are null.
            return AreaDungeonSynchronize(dungeonId, success, null, null, null);
        }

        public IEnumerator AreaDungeonSynchronize(
            int dungeonId,
            System.Action<AreaDungeonSynchronizeResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // arg[0] must be an AreaDungeonSynchronizeInfo.
                var arg = GetDummySuccess("AreaDungeonSynchronize");
                success(
                    new AreaDungeonSynchronizeResponse()
                    {
                        AreaDungeonSynchronizeInfo = (AreaDungeonSynchronizeInfo)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator GetResourceInfo(
            string version,
            string target,
            string language,
            System.Action<GetResourceInfoResponse> success)
        {
            // The three strings are forwarded in the order version, target, language. Since they
            // share a type, a misordered call would still compile.
            return GetResourceInfo(version, target, language, success, null, null, null);
        }

        public IEnumerator GetResourceInfo(
            string version,
            string target,
            string language,
            System.Action<GetResourceInfoResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // arg[0] is read as a List<ResourceInfo>, so an empty list gives a response with
                // no resources rather than a null.
                var arg = GetDummySuccess("GetResourceInfo");
                success(
                    new GetResourceInfoResponse()
                    {
                        ResourceInfo = (List<ResourceInfo>)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator GetWorldSettingMaster(
            IEnumerable<int> worldIds,
            System.Action<GetWorldSettingMasterResponse> success)
        {
            // The worldIds sequence is forwarded as given.
            return GetWorldSettingMaster(worldIds, success, null, null, null);
        }

        public IEnumerator GetWorldSettingMaster(
            IEnumerable<int> worldIds,
            System.Action<GetWorldSettingMasterResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // A single entry is read, as a List<WorldSettingMaster>.
                var arg = GetDummySuccess("GetWorldSettingMaster");
                success(
                    new GetWorldSettingMasterResponse()
                    {
                        WorldSettingMasters = (List<WorldSettingMaster>)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator GetCardCharacterMaster(
            int? cardNumber,
            System.Action<GetCardCharacterMasterResponse> success)
        {
            // cardNumber is a nullable int and is forwarded as is, including a null.
            return GetCardCharacterMaster(cardNumber, success, null, null, null);
        }

        public IEnumerator GetCardCharacterMaster(
            int? cardNumber,
            System.Action<GetCardCharacterMasterResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // arg[0] must be a List<CardCharacterMaster>.
                var arg = GetDummySuccess("GetCardCharacterMaster");
                success(
                    new GetCardCharacterMasterResponse()
                    {
                        CardCharacterMst = (List<CardCharacterMaster>)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator GetNPCCardCharacterMaster(
            int? cardNumber,
            System.Action<GetNPCCardCharacterMasterResponse> success)
        {
            // The NPC variant forwards the nullable cardNumber the same way.
            return GetNPCCardCharacterMaster(cardNumber, success, null, null, null);
        }

        public IEnumerator GetNPCCardCharacterMaster(
            int? cardNumber,
            System.Action<GetNPCCardCharacterMasterResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // The NPC variant reads its list of NPCCardCharacterMaster under its own key. Its
                // element type differs from the player card list, so the two keys cannot share one
                // value.
                var arg = GetDummySuccess("GetNPCCardCharacterMaster");
                success(
                    new GetNPCCardCharacterMasterResponse()
                    {
                        NpcCardCharacterMst = (List<NPCCardCharacterMaster>)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator GetCardAbilityMaster(
            System.Action<GetCardAbilityMasterResponse> success)
        {
            // From here on, most master-data short forms take only success and resolve to the
            // four-parameter overload.
            return GetCardAbilityMaster(success, null, null, null);
        }

        public IEnumerator GetCardAbilityMaster(
            System.Action<GetCardAbilityMasterResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // arg[0] must be a List<CardAbilityMaster>.
                var arg = GetDummySuccess("GetCardAbilityMaster");
                success(
                    new GetCardAbilityMasterResponse()
                    {
                        CardAbilityMst = (List<CardAbilityMaster>)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator GetCardAssistAbilityMaster(
            System.Action<GetCardAssistAbilityMasterResponse> success)
        {
            return GetCardAssistAbilityMaster(success, null, null, null);
        }

        public IEnumerator GetCardAssistAbilityMaster(
            System.Action<GetCardAssistAbilityMasterResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // arg[0] must be a List<CardAssistAbilityMaster>. This is a separate type and key
                // from the ability master above.
                var arg = GetDummySuccess("GetCardAssistAbilityMaster");
                success(
                    new GetCardAssistAbilityMasterResponse()
                    {
                        CardAssistAbilityMst = (List<CardAssistAbilityMaster>)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator GetFacilityMaster(
            int? facilityId,
            System.Action<GetFacilityMasterResponse> success)
        {
            // facilityId is a nullable int and is forwarded unchanged.
            return GetFacilityMaster(facilityId, success, null, null, null);
        }

        public IEnumerator GetFacilityMaster(
            int? facilityId,
            System.Action<GetFacilityMasterResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // A single List<FacilityMaster> is read at position 0.
                var arg = GetDummySuccess("GetFacilityMaster");
                success(
                    new GetFacilityMasterResponse()
                    {
                        FacilityMst = (List<FacilityMaster>)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator GetSkillMaster(
            int? skillId,
            System.Action<GetSkillMasterResponse> success)
        {
            // skillId is a nullable int and is forwarded unchanged.
            return GetSkillMaster(skillId, success, null, null, null);
        }

        public IEnumerator GetSkillMaster(
            int? skillId,
            System.Action<GetSkillMasterResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // A single List<SkillMaster> is read at position 0.
                var arg = GetDummySuccess("GetSkillMaster");
                success(
                    new GetSkillMasterResponse()
                    {
                        SkillMst = (List<SkillMaster>)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator GetSkillLearnMaster(
            System.Action<GetSkillLearnMasterResponse> success)
        {
            return GetSkillLearnMaster(success, null, null, null);
        }

        public IEnumerator GetSkillLearnMaster(
            System.Action<GetSkillLearnMasterResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // A single List<SkillLearnMaster> is read at position 0.
                var arg = GetDummySuccess("GetSkillLearnMaster");
                success(
                    new GetSkillLearnMasterResponse()
                    {
                        SkillLearnMst = (List<SkillLearnMaster>)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator GetSkillElementRestrictionMaster(
            System.Action<GetSkillElementRestrictionMasterResponse> success)
        {
            return GetSkillElementRestrictionMaster(success, null, null, null);
        }

        public IEnumerator GetSkillElementRestrictionMaster(
            System.Action<GetSkillElementRestrictionMasterResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // A single List<SkillElementRestrictionMaster> is read at position 0.
                var arg = GetDummySuccess("GetSkillElementRestrictionMaster");
                success(
                    new GetSkillElementRestrictionMasterResponse()
                    {
                        SkillElementRestrictionMst = (List<SkillElementRestrictionMaster>)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator GetSkillExclusionMaster(
            System.Action<GetSkillExclusionMasterResponse> success)
        {
            return GetSkillExclusionMaster(success, null, null, null);
        }

        public IEnumerator GetSkillExclusionMaster(
            System.Action<GetSkillExclusionMasterResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // A single List<SkillExclusionMaster> is read at position 0.
                var arg = GetDummySuccess("GetSkillExclusionMaster");
                success(
                    new GetSkillExclusionMasterResponse()
                    {
                        SkillExclusionMst = (List<SkillExclusionMaster>)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator GetSkillUnionCPMaster(
            System.Action<GetSkillUnionCPMasterResponse> success)
        {
            return GetSkillUnionCPMaster(success, null, null, null);
        }

        public IEnumerator GetSkillUnionCPMaster(
            System.Action<GetSkillUnionCPMasterResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // A single List<SkillUnionCPMaster> is read at position 0. Note that the property
                // is spelled SkillUnionCpMst while the type uses CP.
                var arg = GetDummySuccess("GetSkillUnionCPMaster");
                success(
                    new GetSkillUnionCPMasterResponse()
                    {
                        SkillUnionCpMst = (List<SkillUnionCPMaster>)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator GetSkillEnchantMaster(
            System.Action<GetSkillEnchantMasterResponse> success)
        {
            return GetSkillEnchantMaster(success, null, null, null);
        }

        public IEnumerator GetSkillEnchantMaster(
            System.Action<GetSkillEnchantMasterResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // A single List<SkillEnchantMaster> is read at position 0.
                var arg = GetDummySuccess("GetSkillEnchantMaster");
                success(
                    new GetSkillEnchantMasterResponse()
                    {
                        SkillEnchantMst = (List<SkillEnchantMaster>)arg[0],
                    });
            }
            yield return null;
        }

        public IEnumerator GetMapTileMaster(
            System.Action<GetMapTileMasterResponse> success)
        {
            return GetMapTileMaster(success, null, null, null);
        }

        public IEnumerator GetMapTileMaster(
            System.Action<GetMapTileMasterResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested,
            System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                // A single List<MapTileMaster> is read at position 0.
                var arg = GetDummySuccess("GetMapTileMaster");
                success(
                    new GetMapTileMasterResponse()
                    {
                        MapTileMst = (List<MapTileMaster>)arg[0],
                    });
            }
            yield return null;
        }

        /// <summary>
        /// This is the short form of GetChargeItemMaster, taking only the success callback.
        /// </summary>
        public IEnumerator GetChargeItemMaster(
            System.Action<GetChargeItemMasterResponse> success)
        {
            // The call resolves to the overload that takes success plus an error handler, a cancel
            // check and a progress callback, passing null for the last three.
            return GetChargeItemMaster(success, null, null, null);
        }
    }
}
