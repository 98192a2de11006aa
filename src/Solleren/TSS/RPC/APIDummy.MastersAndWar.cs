/*
 * Implements the APIInterface calls for master data, medal prizes, presents, war and strife
 * without any request logic: each call builds its response object from the ArrayList that
 * GetDummySuccess returns for that call's name. Every full overload is an iterator. It first asks
 * HandleError about the supplied handler. Only when that returns false does it cast the list's
 * entries by position into the response fields and hand the result to success, and then it yields
 * once. Every call except GetChargeItemMaster also has a short overload that forwards to the full
 * one, passing null for the error handler, the cancellation check and the progress callback. For
 * each call, the name string and the index order of the casts must match what GetDummySuccess
 * holds for that name.
 */
using System.Collections;
using System.Collections.Generic;


namespace Solleren.TSS.RPC
{
    public partial class APIDummy : APIInterface
    {
        #region GetChargeItemMaster
        /// <summary>
        /// Unlike the other calls, this one has no short overload, so callers pass all four
        /// arguments. Because the body contains yield, nothing below runs when the method is
        /// called; HandleError, the cast and success all run on the first MoveNext of the returned
        /// enumerator.
        /// </summary>
        public IEnumerator GetChargeItemMaster(System.Action < GetChargeItemMasterResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // When HandleError returns true, the response is never built and success is not
            // invoked, but the iterator still reaches the yield below, so the caller sees the same
            // one-step enumeration either way.
            if (!HandleError(error))
            {
                // The key is the call's own name; if GetDummySuccess returns a list prepared for
                // another call, the positional casts below will not line up with the response
                // fields.
                ArrayList arguments = GetDummySuccess("GetChargeItemMaster");
                // Casting from object is checked at run time. An entry of another type throws
                // InvalidCastException, an empty list throws ArgumentOutOfRangeException from the
                // indexer, and a null entry passes through as a null list. In all of the failing
                // cases success is not called.
                success(new GetChargeItemMasterResponse { ChargeItemMst  = ( List<ChargeItemMaster>) arguments[0]  });
            }
            // Yielding once makes the first MoveNext return true after success has run, and the
            // second MoveNext return false, which ends the enumeration.
            yield return null;
        }
        #endregion
        #region GetSmallMasters
        /// <summary>
        /// This overload is not itself an iterator. It returns the enumerator created by the full
        /// overload, so the work is still deferred until that enumerator is advanced.
        /// </summary>
        public IEnumerator GetSmallMasters(System.Action < GetSmallMastersResponse
         > success)
        {
            // Null is forwarded for the error handler, the cancellation check and the progress
            // callback; whatever HandleError does with a null handler decides the error path for
            // every short overload in this file.
            return GetSmallMasters(success, null, null, null);
        }
        public IEnumerator GetSmallMasters(System.Action < GetSmallMastersResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetSmallMasters");
                // Here entry 0 is a single SmallMasters object rather than a list, so a list
                // stored under this key would fail the cast.
                success(new GetSmallMastersResponse { SmallMasters  = ( SmallMasters) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region GetFilterMasters
        public IEnumerator GetFilterMasters(System.Action < GetFilterMastersResponse
         > success)
        {
            return GetFilterMasters(success, null, null, null);
        }
        public IEnumerator GetFilterMasters(System.Action < GetFilterMastersResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetFilterMasters");
                // As with SmallMasters, the single entry must be a FilterMasters instance or null.
                success(new GetFilterMastersResponse { FilterMasters  = ( FilterMasters) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region GetCpProductMaster
        public IEnumerator GetCpProductMaster(string deviceName, string productList, System.Action < GetCpProductMasterResponse
         > success)
        {
            // deviceName and productList are forwarded unchanged to the full overload together
            // with the three nulls.
            return GetCpProductMaster(deviceName, productList, success, null, null, null);
        }
        public IEnumerator GetCpProductMaster(string deviceName, string productList, System.Action < GetCpProductMasterResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetCpProductMaster");
                // This call reads five entries, in this order: 0 as bool?, which accepts null or a
                // boxed bool; 1 as a CpProductMaster list; 2 and 3 as strings, which may be null;
                // 4 as a CPPurchaseLimit list. A list with only four entries fails at index 4
                // after the first four casts have already run, so no response reaches success.
                success(new GetCpProductMasterResponse { SollerenSmartictUnregistered  = ( bool?) arguments[0] , CpProductMst  = ( List<CpProductMaster>) arguments[1] , CampaignMessage  = ( string) arguments[2] , MaintenanceMessage  = ( string) arguments[3] , CpPurchaseLimits  = ( List<CPPurchaseLimit>) arguments[4]  });
            }
            yield return null;
        }
        #endregion
        #region GetLineupMaster
        public IEnumerator GetLineupMaster(System.Action < GetLineupMasterResponse
         > success)
        {
            return GetLineupMaster(success, null, null, null);
        }
        public IEnumerator GetLineupMaster(System.Action < GetLineupMasterResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetLineupMaster");
                // The response holds one field, so only index 0 is read; extra entries in the list
                // are ignored.
                success(new GetLineupMasterResponse { LineupMst  = ( List<LineupMaster>) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region GetUnitUnlockMaster
        public IEnumerator GetUnitUnlockMaster(System.Action < GetUnitUnlockMasterResponse
         > success)
        {
            return GetUnitUnlockMaster(success, null, null, null);
        }
        public IEnumerator GetUnitUnlockMaster(System.Action < GetUnitUnlockMasterResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetUnitUnlockMaster");
                // The field and the element type share the name UnitUnlockMaster; the cast needs
                // exactly List<UnitUnlockMaster>, and a list of a derived or base element type
                // would not match.
                success(new GetUnitUnlockMasterResponse { UnitUnlockMaster  = ( List<UnitUnlockMaster>) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region GetTowerMasters
        public IEnumerator GetTowerMasters(System.Action < GetTowerMastersResponse
         > success)
        {
            return GetTowerMasters(success, null, null, null);
        }
        public IEnumerator GetTowerMasters(System.Action < GetTowerMastersResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetTowerMasters");
                // A single TowerMasters object is expected at index 0, in the same shape as the
                // SmallMasters and FilterMasters calls.
                success(new GetTowerMastersResponse { TowerMasters  = ( TowerMasters) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region GetWarTacticsMaster
        public IEnumerator GetWarTacticsMaster(System.Action < GetWarTacticsMasterResponse
         > success)
        {
            return GetWarTacticsMaster(success, null, null, null);
        }
        public IEnumerator GetWarTacticsMaster(System.Action < GetWarTacticsMasterResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetWarTacticsMaster");
                // Entry 0 must be a List<WarTacticsMaster>.
                success(new GetWarTacticsMasterResponse { WarTacticsMaster  = ( List<WarTacticsMaster>) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region GetStrifeTacticsMaster
        public IEnumerator GetStrifeTacticsMaster(System.Action < GetStrifeTacticsMasterResponse
         > success)
        {
            return GetStrifeTacticsMaster(success, null, null, null);
        }
        public IEnumerator GetStrifeTacticsMaster(System.Action < GetStrifeTacticsMasterResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetStrifeTacticsMaster");
                // The strife variant casts to the same List<WarTacticsMaster> type as the war
                // tactics call, so the same kind of list serves both keys; only the name string
                // passed to GetDummySuccess differs.
                success(new GetStrifeTacticsMasterResponse { StrifeTacticsMaster  = ( List<WarTacticsMaster>) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region GetWarTileDescriptionMaster
        public IEnumerator GetWarTileDescriptionMaster(System.Action < GetWarTileDescriptionMasterResponse
         > success)
        {
            return GetWarTileDescriptionMaster(success, null, null, null);
        }
        public IEnumerator GetWarTileDescriptionMaster(System.Action < GetWarTileDescriptionMasterResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetWarTileDescriptionMaster");
                // Entry 0 must be a List<WarTileDescriptionMaster>, or null, which leaves the
                // field null.
                success(new GetWarTileDescriptionMasterResponse { WarTileDescriptionMaster  = ( List<WarTileDescriptionMaster>) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region GetPanelQuestMaster
        public IEnumerator GetPanelQuestMaster(System.Action < GetPanelQuestMasterResponse
         > success)
        {
            return GetPanelQuestMaster(success, null, null, null);
        }
        public IEnumerator GetPanelQuestMaster(System.Action < GetPanelQuestMasterResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetPanelQuestMaster");
                // Entry 0 must be a List<PanelQuestMaster>.
                success(new GetPanelQuestMasterResponse { PanelQuestMaster  = ( List<PanelQuestMaster>) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region GetMedalPrizeList
        public IEnumerator GetMedalPrizeList(System.Action < GetMedalPrizeListResponse
         > success)
        {
            return GetMedalPrizeList(success, null, null, null);
        }
        public IEnumerator GetMedalPrizeList(System.Action < GetMedalPrizeListResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetMedalPrizeList");
                // The medal prize list holds MedalPrizeItem elements, the same type that
                // ExchangeMedalPrize returns singly at its index 1.
                success(new GetMedalPrizeListResponse { MedalPrizes  = ( List<MedalPrizeItem>) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region ExchangeMedalPrize
        public IEnumerator ExchangeMedalPrize(int prizeId, System.Action < ExchangeMedalPrizeResponse
         > success)
        {
            // prizeId is forwarded to the full overload; the response below does not depend on it.
            return ExchangeMedalPrize(prizeId, success, null, null, null);
        }
        public IEnumerator ExchangeMedalPrize(int prizeId, System.Action < ExchangeMedalPrizeResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("ExchangeMedalPrize");
                // Two entries are read: 0 is the UserPoint and 1 is one MedalPrizeItem, not a
                // list, so storing the prize list from GetMedalPrizeList here would throw
                // InvalidCastException.
                success(new ExchangeMedalPrizeResponse { UserPoint  = ( UserPoint) arguments[0] , MedalPrize  = ( MedalPrizeItem) arguments[1]  });
            }
            yield return null;
        }
        #endregion
        #region GetPresentItemList
        public IEnumerator GetPresentItemList(System.Action < GetPresentItemListResponse
         > success)
        {
            return GetPresentItemList(success, null, null, null);
        }
        public IEnumerator GetPresentItemList(System.Action < GetPresentItemListResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetPresentItemList");
                // Casting object to int unboxes, and that needs a boxed int exactly. A null entry
                // throws NullReferenceException, and a boxed long such as 3L throws
                // InvalidCastException even though the value would fit. Index 1 is the PresentItem
                // list.
                success(new GetPresentItemListResponse { HasCardCount  = ( int) arguments[0] , PresentItems  = ( List<PresentItem>) arguments[1]  });
            }
            yield return null;
        }
        #endregion
        #region ReceivePresentItem
        public IEnumerator ReceivePresentItem(IEnumerable<int> presentIds, bool isExcessResourceReceive, System.Action < ReceivePresentItemResponse
         > success)
        {
            // presentIds and isExcessResourceReceive pass straight through; the enumerable is
            // handed over as given and is not enumerated here.
            return ReceivePresentItem(presentIds, isExcessResourceReceive, success, null, null, null);
        }
        public IEnumerator ReceivePresentItem(IEnumerable<int> presentIds, bool isExcessResourceReceive, System.Action < ReceivePresentItemResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("ReceivePresentItem");
                // Five entries are read. Index 2 is cast to non-nullable bool and index 3 to int,
                // so neither may be null. Index 4 must be a List<int?>: a List<int> is a different
                // type and fails the cast even if it holds the same numbers.
                success(new ReceivePresentItemResponse { UserPoint  = ( UserPoint) arguments[0] , UserCoupon  = ( UserCoupon) arguments[1] , IsExcessResourceWarning  = ( bool) arguments[2] , HasCardCount  = ( int) arguments[3] , ReceivedPresentIds  = ( List<int?>) arguments[4]  });
            }
            yield return null;
        }
        #endregion
        #region GetWarInfo
        public IEnumerator GetWarInfo(System.Action < GetWarInfoResponse
         > success)
        {
            // GetWarInfo takes no request parameters, so the short overload forwards only the
            // success callback.
            return GetWarInfo(success, null, null, null);
        }
        public IEnumerator GetWarInfo(System.Action < GetWarInfoResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetWarInfo");
                // This is the largest response, with 21 entries at indices 0 to 20. The entries
                // cast to int, namely 0, 1, 2, 13, 14 and 19, and those cast to bool, namely 18
                // and 20, must be non-null boxed values. Index 17 is bool? and may be null, and
                // the string, RewardItem and other reference entries may also be null. The
                // initializer evaluates in order, so a bad entry at index 16 stops construction
                // after indices 0 to 15 have been read, and success is skipped.
                success(new GetWarInfoResponse { WarState  = ( int) arguments[0] , MaxSetCardNum  = ( int) arguments[1] , MaxVillageNum  = ( int) arguments[2] , AllianceWarList  = ( List<AllianceWarInfo>) arguments[3] , WarMatchingTime  = ( string) arguments[4] , WarMatchingCondition  = ( string) arguments[5] , WarPreparationEndTime  = ( string) arguments[6] , WarStartTime  = ( string) arguments[7] , WarEndTime  = ( string) arguments[8] , NextRankingUpdateDate  = ( string) arguments[9] , MyRank  = ( RankingEntry) arguments[10] , AllianceRankReward  = ( RewardItem) arguments[11] , PersonalScoreReward  = ( RewardItem) arguments[12] , ChatPollingInterval  = ( int) arguments[13] , DispatchCancellationLimitTime  = ( int) arguments[14] , WarTileVersion  = ( string) arguments[15] , WarResult  = ( WarResult) arguments[16] , IsShowWarMembers  = ( bool?) arguments[17] , IsVisibleStrifeButton  = ( bool) arguments[18] , RuleVersion  = ( int) arguments[19] , UseSupportFlg  = ( bool) arguments[20]  });
            }
            yield return null;
        }
        #endregion
        #region GetStrifeInfo
        public IEnumerator GetStrifeInfo(System.Action < GetStrifeInfoResponse
         > success)
        {
            return GetStrifeInfo(success, null, null, null);
        }
        public IEnumerator GetStrifeInfo(System.Action < GetStrifeInfoResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetStrifeInfo");
                // Twelve entries are read. Index 4 is int? and may be null, while index 5 and
                // index 11 are plain int and must be boxed ints. Index 1 is a WarInfo object, and
                // index 2 uses the same CurrentWarMatchInfo type as GetCurrentStrifeMatchInfo.
                success(new GetStrifeInfoResponse { StrifeUser  = ( StrifeUserInfo) arguments[0] , StrifeInfo  = ( WarInfo) arguments[1] , CurrentWarMatch  = ( CurrentWarMatchInfo) arguments[2] , WarMatches  = ( List<WarMatch>) arguments[3] , EntryTeamId  = ( int?) arguments[4] , AllianceMemberNum  = ( int) arguments[5] , TeamRankReward  = ( RewardItem) arguments[6] , PersonalScoreReward  = ( RewardItem) arguments[7] , RankupRewardName  = ( string) arguments[8] , WarResult  = ( WarResult) arguments[9] , ErrorMessage  = ( string) arguments[10] , RuleVersion  = ( int) arguments[11]  });
            }
            yield return null;
        }
        #endregion
        #region GetCurrentStrifeMatchInfo
        public IEnumerator GetCurrentStrifeMatchInfo(System.Action < GetCurrentStrifeMatchInfoResponse
         > success)
        {
            return GetCurrentStrifeMatchInfo(success, null, null, null);
        }
        public IEnumerator GetCurrentStrifeMatchInfo(System.Action < GetCurrentStrifeMatchInfoResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetCurrentStrifeMatchInfo");
                // The single entry is a CurrentWarMatchInfo, the same type GetStrifeInfo places at
                // its index 2.
                success(new GetCurrentStrifeMatchInfoResponse { StrifeMatchInfo  = ( CurrentWarMatchInfo) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region GetStrifeEntryTeamInfo
        public IEnumerator GetStrifeEntryTeamInfo(int scheduleId, int teamId, System.Action < GetStrifeEntryTeamInfoResponse
         > success)
        {
            // scheduleId and teamId are forwarded in the same order the full overload declares
            // them.
            return GetStrifeEntryTeamInfo(scheduleId, teamId, success, null, null, null);
        }
        public IEnumerator GetStrifeEntryTeamInfo(int scheduleId, int teamId, System.Action < GetStrifeEntryTeamInfoResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetStrifeEntryTeamInfo");
                // Entry 0 is one StrifeEntryTeamInfo, while the list variant below expects a list
                // of the same type.
                success(new GetStrifeEntryTeamInfoResponse { EntryTeamInfo  = ( StrifeEntryTeamInfo) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region GetStrifeEntryTeamInfoList
        public IEnumerator GetStrifeEntryTeamInfoList(int scheduleId, System.Action < GetStrifeEntryTeamInfoListResponse
         > success)
        {
            return GetStrifeEntryTeamInfoList(scheduleId, success, null, null, null);
        }
        public IEnumerator GetStrifeEntryTeamInfoList(int scheduleId, System.Action < GetStrifeEntryTeamInfoListResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetStrifeEntryTeamInfoList");
                // The list variant expects List<StrifeEntryTeamInfo> at index 0, so a single team
                // object would fail this cast.
                success(new GetStrifeEntryTeamInfoListResponse { EntryTeamInfos  = ( List<StrifeEntryTeamInfo>) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region RegisterStrife
        public IEnumerator RegisterStrife(int warMatchId, System.Action < RegisterStrifeResponse
         > success)
        {
            return RegisterStrife(warMatchId, success, null, null, null);
        }
        public IEnumerator RegisterStrife(int warMatchId, System.Action < RegisterStrifeResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("RegisterStrife");
                // WarMatch is at index 0 and ErrorMessage at index 1. The two team calls below put
                // ErrorMessage one position later, so their lists are not interchangeable with
                // this one.
                success(new RegisterStrifeResponse { WarMatch  = ( WarMatch) arguments[0] , ErrorMessage  = ( string) arguments[1]  });
            }
            yield return null;
        }
        #endregion
        #region CreateStrifeTeam
        public IEnumerator CreateStrifeTeam(int scheduleId, string teamName, System.Action < CreateStrifeTeamResponse
         > success)
        {
            return CreateStrifeTeam(scheduleId, teamName, success, null, null, null);
        }
        public IEnumerator CreateStrifeTeam(int scheduleId, string teamName, System.Action < CreateStrifeTeamResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("CreateStrifeTeam");
                // Three entries: 0 is a WarMatch, 1 is a StrifeEntryTeamInfo and 2 is the
                // ErrorMessage string. The layout is identical to RegisterStrifeTeam, so a list
                // built for one key fits the other.
                success(new CreateStrifeTeamResponse { WarMatch  = ( WarMatch) arguments[0] , EntryTeamInfo  = ( StrifeEntryTeamInfo) arguments[1] , ErrorMessage  = ( string) arguments[2]  });
            }
            yield return null;
        }
        #endregion
        #region RegisterStrifeTeam
        public IEnumerator RegisterStrifeTeam(int scheduleId, int teamId, System.Action < RegisterStrifeTeamResponse
         > success)
        {
            return RegisterStrifeTeam(scheduleId, teamId, success, null, null, null);
        }
        public IEnumerator RegisterStrifeTeam(int scheduleId, int teamId, System.Action < RegisterStrifeTeamResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("RegisterStrifeTeam");
                // Same three-entry layout as CreateStrifeTeam, with the WarMatch, the
                // StrifeEntryTeamInfo and then the ErrorMessage.
                success(new RegisterStrifeTeamResponse { WarMatch  = ( WarMatch) arguments[0] , EntryTeamInfo  = ( StrifeEntryTeamInfo) arguments[1] , ErrorMessage  = ( string) arguments[2]  });
            }
            yield return null;
        }
        #endregion
        #region DissolveStrife
        public IEnumerator DissolveStrife(System.Action < DissolveStrifeResponse
         > success)
        {
            return DissolveStrife(success, null, null, null);
        }
        public IEnumerator DissolveStrife(System.Action < DissolveStrifeResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("DissolveStrife");
                // Only an ErrorMessage string is read, and a null entry yields a response whose
                // message is null.
                success(new DissolveStrifeResponse { ErrorMessage  = ( string) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region DissolveStrifeTeam
        public IEnumerator DissolveStrifeTeam(System.Action < DissolveStrifeTeamResponse
         > success)
        {
            return DissolveStrifeTeam(success, null, null, null);
        }
        public IEnumerator DissolveStrifeTeam(System.Action < DissolveStrifeTeamResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("DissolveStrifeTeam");
                // Like DissolveStrife, this reads a single string at index 0.
                success(new DissolveStrifeTeamResponse { ErrorMessage  = ( string) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region UseWarTactics
        public IEnumerator UseWarTactics(int tacticsId, System.Action < UseWarTacticsResponse
         > success)
        {
            return UseWarTactics(tacticsId, success, null, null, null);
        }
        public IEnumerator UseWarTactics(int tacticsId, System.Action < UseWarTacticsResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("UseWarTactics");
                // UseTime is read as a string; no conversion from a date type happens, so entry 0
                // must already be a string or null.
                success(new UseWarTacticsResponse { UseTime  = ( string) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region UseStrifeTactics
        public IEnumerator UseStrifeTactics(int tacticsId, System.Action < UseStrifeTacticsResponse
         > success)
        {
            return UseStrifeTactics(tacticsId, success, null, null, null);
        }
        public IEnumerator UseStrifeTactics(int tacticsId, System.Action < UseStrifeTacticsResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("UseStrifeTactics");
                // Same one-string layout as UseWarTactics, read under its own key.
                success(new UseStrifeTacticsResponse { UseTime  = ( string) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region GetEffectualWarTactics
        public IEnumerator GetEffectualWarTactics(System.Action < GetEffectualWarTacticsResponse
         > success)
        {
            return GetEffectualWarTactics(success, null, null, null);
        }
        public IEnumerator GetEffectualWarTactics(System.Action < GetEffectualWarTacticsResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetEffectualWarTactics");
                // Entry 0 must be a List<int?>; as in ReceivePresentItem, a List<int> would fail
                // the cast.
                success(new GetEffectualWarTacticsResponse { EffectualTactics  = ( List<int?>) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region GetWarControlRatio
        public IEnumerator GetWarControlRatio(int villageId, System.Action < GetWarControlRatioResponse
         > success)
        {
            // villageId is forwarded to the full overload; the result below is built without it.
            return GetWarControlRatio(villageId, success, null, null, null);
        }
        public IEnumerator GetWarControlRatio(int villageId, System.Action < GetWarControlRatioResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetWarControlRatio");
                // Entry 0 must be a List<WarControlRatio>.
                success(new GetWarControlRatioResponse { ControlRatio  = ( List<WarControlRatio>) arguments[0]  });
            }
            yield return null;
        }
        #endregion
        #region GetWarMapInfo
        public IEnumerator GetWarMapInfo(string clientLastMapSyncTime, System.Action < GetWarMapInfoResponse
         > success)
        {
            // clientLastMapSyncTime is passed on as the same string, and the response below is
            // built without reference to it.
            return GetWarMapInfo(clientLastMapSyncTime, success, null, null, null);
        }
        public IEnumerator GetWarMapInfo(string clientLastMapSyncTime, System.Action < GetWarMapInfoResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetWarMapInfo");
                // Nine entries are read. Index 0 is plain int, and 3 and 4 are plain bool, so
                // those three must not be null. Indices 1 and 7 are int? and accept null, and
                // indices 2, 5, 6 and 8 are reference types that accept null.
                success(new GetWarMapInfoResponse { WarReport  = ( int) arguments[0] , ServerLatestChatId  = ( int?) arguments[1] , ChatMessages  = ( List<WarChatMessage>) arguments[2] , SynchronizeFlg  = ( bool) arguments[3] , MapSynchronizeFlg  = ( bool) arguments[4] , LatestDispatchTime  = ( string) arguments[5] , LatestBookmarkHash  = ( string) arguments[6] , LatestUseTacticsId  = ( int?) arguments[7] , LatestUseTacticsTime  = ( string) arguments[8]  });
            }
            yield return null;
        }
        #endregion
        #region GetWarScore
        public IEnumerator GetWarScore(System.Action < GetWarScoreResponse
         > success)
        {
            return GetWarScore(success, null, null, null);
        }
        public IEnumerator GetWarScore(System.Action < GetWarScoreResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetWarScore");
                // Indices 0 and 1 are both WarScoreInfo, for the alliance and the enemy, and index
                // 2 is the WarTileCount list. Swapping the first two entries would still cast
                // without error, so only their order in the list sets which side is which.
                success(new GetWarScoreResponse { AllianceScoreInfo  = ( WarScoreInfo) arguments[0] , EnemyScoreInfo  = ( WarScoreInfo) arguments[1] , MapTileCounts  = ( List<WarTileCount>) arguments[2]  });
            }
            yield return null;
        }
        #endregion
        #region GetStrifeScore
        public IEnumerator GetStrifeScore(System.Action < GetStrifeScoreResponse
         > success)
        {
            return GetStrifeScore(success, null, null, null);
        }
        public IEnumerator GetStrifeScore(System.Action < GetStrifeScoreResponse
         > success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                ArrayList arguments = GetDummySuccess("GetStrifeScore");
                // The strife score response has exactly the war score layout, so the same
                // three-entry list shape works for both keys.
                success(new GetStrifeScoreResponse { AllianceScoreInfo  = ( WarScoreInfo) arguments[0] , EnemyScoreInfo  = ( WarScoreInfo) arguments[1] , MapTileCounts  = ( List<WarTileCount>) arguments[2]  });
            }
            yield return null;
        }
        #endregion
    }
}
