/*
 * Answers the dungeon, area-hunt, tower and duel calls of APIInterface with values looked up by
 * call name through GetDummySuccess, not with anything derived from the request parameters. Each
 * full overload asks HandleError whether to stop; if it returns false, the overload fetches the
 * stored values for its call name, casts them by position and passes a new response object to the
 * success callback. Calls whose response has no fields skip the lookup and send an empty response.
 * The full overloads are iterators, so nothing in them runs until the caller first advances the
 * returned enumerator. That first step does all the work and yields null once. Each short overload
 * forwards to its full overload with null for the error handler, cancel check and progress
 * reporter.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
    public partial class APIDummy : APIInterface {
        /// <summary>
        /// The body runs only when the returned iterator is first advanced, not when the method is
        /// called. HandleError gets the caller's handler, and only a false result leads to a
        /// response being built and handed to success. A true result skips the block, but the
        /// iterator still yields once.
        /// </summary>
        public IEnumerator GetDungeon(Action<GetDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // Whichever way HandleError answers, control reaches the trailing yield, so the caller
            // always sees exactly one step before the sequence ends.
            if (!HandleError(error)) {
                // The values come back in a list that is read by index, so their stored order
                // decides which response property each one fills. Here eleven entries are read, at
                // indices 0 to 10.
                var arguments = GetDummySuccess("GetDungeon");
                var item1 = (List<Dungeon>) arguments[0];
                var item2 = (List<AreaDungeon>) arguments[1];
                // Indices 2 to 4 are unboxed to Int32. A null stored there throws at this line
                // instead of reaching the response. So does a boxed value of another numeric type,
                // such as a long.
                var item3 = (Int32) arguments[2];
                var item4 = (Int32) arguments[3];
                var item5 = (Int32) arguments[4];
                var item6 = (String) arguments[5];
                var item7 = (List<DungeonReport>) arguments[6];
                var item8 = (List<AreaDungeonReport>) arguments[7];
                var item9 = (List<QueueDungeon>) arguments[8];
                var item10 = (List<Unit>) arguments[9];
                // Index 10 is a list of nullable Booleans, the same type that GetDungeonSkillInfo
                // reads first for its HasSkillLimitCharacter.
                var item11 = (List<Boolean?>) arguments[10];
                // success is called synchronously inside the first step, before the yield, so the
                // caller's handler has finished by the time that MoveNext returns.
                success(new GetDungeonResponse {
                    Dungeon = item1,
                    AreaDungeon = item2,
                    HuntingUnitMaxNum = item3,
                    HuntingUnitNum = item4,
                    AreaHuntingMaxNum = item5,
                    Message = item6,
                    DungeonResults = item7,
                    AreaDungeonResults = item8,
                    DungeonQueues = item9,
                    DungeonUnits = item10,
                    HasSkillLimitCharacter = item11
                });
            }

            // This yield is what makes the method an iterator. The first MoveNext returns true
            // after reaching it, and the second returns false.
            yield return null;
        }

        /// <summary>
        /// This overload contains no yield, so it simply returns the full overload's iterator.
        /// Nothing is looked up and no callback runs until that iterator is advanced.
        /// </summary>
        public IEnumerator GetDungeonSkillInfo(int dungeonId, Action<GetDungeonSkillInfoResponse> success) {
            return GetDungeonSkillInfo(dungeonId, success ,null,null, null);
        }

        /// <summary>
        /// Reads two entries: the nullable-Boolean list at index 0 and the skill info strings at
        /// index 1. The response is the same for any dungeonId.
        /// </summary>
        public IEnumerator GetDungeonSkillInfo(int dungeonId, Action<GetDungeonSkillInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("GetDungeonSkillInfo");
                // A null stored here passes the cast to the list type, so HasSkillLimitCharacter
                // can arrive null and consumers have to allow for it.
                var item1 = (List<Boolean?>) arguments[0];
                var item2 = (List<String>) arguments[1];
                success(new GetDungeonSkillInfoResponse {
                    HasSkillLimitCharacter = item1,
                    SkillInfo = item2
                });
            }

            yield return null;
        }

        public IEnumerator GetDungeonFloorOutlines(int dungeonId, Action<GetDungeonFloorOutlinesResponse> success) {
            return GetDungeonFloorOutlines(dungeonId, success ,null,null, null);
        }

        /// <summary>
        /// Only one stored value is read, and it is the same for every dungeonId passed in.
        /// </summary>
        public IEnumerator GetDungeonFloorOutlines(int dungeonId, Action<GetDungeonFloorOutlinesResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("GetDungeonFloorOutlines");
                // The cast needs the exact type List<DungeonFloorOutline>. A list declared with
                // another element type fails this cast even if every item in it would fit.
                var item1 = (List<DungeonFloorOutline>) arguments[0];
                success(new GetDungeonFloorOutlinesResponse {
                    FloorOutlines = item1
                });
            }

            yield return null;
        }

        public IEnumerator GetDungeonFloor(int dungeonId, int floorNumber, Action<GetDungeonFloorResponse> success) {
            return GetDungeonFloor(dungeonId, floorNumber, success ,null,null, null);
        }

        /// <summary>
        /// Neither dungeonId nor floorNumber affects the result; index 0 is read as a single
        /// DungeonFloor, not as a list.
        /// </summary>
        public IEnumerator GetDungeonFloor(int dungeonId, int floorNumber, Action<GetDungeonFloorResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("GetDungeonFloor");
                var item1 = (DungeonFloor) arguments[0];
                success(new GetDungeonFloorResponse {
                    Floor = item1
                });
            }

            yield return null;
        }

        /// <summary>
        /// floorNumber, like dungeonId, is only passed through to the full overload.
        /// </summary>
        public IEnumerator GetDungeonAreas(int dungeonId, int floorNumber, Action<GetDungeonAreasResponse> success) {
            return GetDungeonAreas(dungeonId, floorNumber, success ,null,null, null);
        }

        public IEnumerator GetDungeonAreas(int dungeonId, int floorNumber, Action<GetDungeonAreasResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("GetDungeonAreas");
                // A null stored at index 0 passes the cast to List<DungeonArea>, so Areas may be
                // null in the response.
                var item1 = (List<DungeonArea>) arguments[0];
                success(new GetDungeonAreasResponse {
                    Areas = item1
                });
            }

            yield return null;
        }

        public IEnumerator GetDungeonCardCharacter(Action<GetDungeonCardCharacterResponse> success) {
            return GetDungeonCardCharacter(success ,null,null, null);
        }

        /// <summary>
        /// No request parameters besides the callbacks; the stored card list at index 0 becomes
        /// Cards.
        /// </summary>
        public IEnumerator GetDungeonCardCharacter(Action<GetDungeonCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("GetDungeonCardCharacter");
                var item1 = (List<CardCharacter>) arguments[0];
                success(new GetDungeonCardCharacterResponse {
                    Cards = item1
                });
            }

            yield return null;
        }

        public IEnumerator SeeDungeonReport(int dungeonReportId, Action<SeeDungeonReportResponse> success) {
            return SeeDungeonReport(dungeonReportId, success ,null,null, null);
        }

        /// <summary>
        /// SeeDungeonReportResponse is built with no fields set, so this call never consults
        /// GetDummySuccess. HandleError alone decides whether success runs.
        /// </summary>
        public IEnumerator SeeDungeonReport(int dungeonReportId, Action<SeeDungeonReportResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                success(new SeeDungeonReportResponse {});
            }

            yield return null;
        }

        /// <summary>
        /// cardId is passed through without being enumerated here, so a lazily evaluated sequence
        /// given as cardId is not run by this call.
        /// </summary>
        public IEnumerator SetDungeonUnitCardCharacter(int unitId, IEnumerable<int?> cardId, Action<SetDungeonUnitCardCharacterResponse> success) {
            return SetDungeonUnitCardCharacter(unitId, cardId, success ,null,null, null);
        }

        public IEnumerator SetDungeonUnitCardCharacter(int unitId, IEnumerable<int?> cardId, Action<SetDungeonUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("SetDungeonUnitCardCharacter");
                // The response property is named Card but holds a whole list of CardCharacter
                // taken from index 0.
                var item1 = (List<CardCharacter>) arguments[0];
                success(new SetDungeonUnitCardCharacterResponse {
                    Card = item1
                });
            }

            yield return null;
        }

        public IEnumerator HuntDungeon(int dungeonId, int unitId, int huntTimeId, Action<HuntDungeonResponse> success) {
            return HuntDungeon(dungeonId, unitId, huntTimeId, success ,null,null, null);
        }

        /// <summary>
        /// The three ids are not read. The queued entry returned is whatever QueueDungeon is stored
        /// at index 0.
        /// </summary>
        public IEnumerator HuntDungeon(int dungeonId, int unitId, int huntTimeId, Action<HuntDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("HuntDungeon");
                var item1 = (QueueDungeon) arguments[0];
                success(new HuntDungeonResponse {
                    DungeonQueue = item1
                });
            }

            yield return null;
        }

        public IEnumerator CancelQueueDungeon(int queueId, Action<CancelQueueDungeonResponse> success) {
            return CancelQueueDungeon(queueId, success ,null,null, null);
        }

        /// <summary>
        /// Index 0 must hold the Int32 ActionType and index 1 the QueueDungeon. If the stored order
        /// is swapped, the unboxing at index 0 throws before success is reached.
        /// </summary>
        public IEnumerator CancelQueueDungeon(int queueId, Action<CancelQueueDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("CancelQueueDungeon");
                var item1 = (Int32) arguments[0];
                var item2 = (QueueDungeon) arguments[1];
                success(new CancelQueueDungeonResponse {
                    ActionType = item1,
                    Queue = item2
                });
            }

            yield return null;
        }

        public IEnumerator ReduceTimeDungeonHunt(Action<ReduceTimeDungeonHuntResponse> success) {
            return ReduceTimeDungeonHunt(success ,null,null, null);
        }

        /// <summary>
        /// Reads three entries in this order: the queue list, then UserPoint, then UserCoupon.
        /// </summary>
        public IEnumerator ReduceTimeDungeonHunt(Action<ReduceTimeDungeonHuntResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("ReduceTimeDungeonHunt");
                var item1 = (List<QueueDungeon>) arguments[0];
                var item2 = (UserPoint) arguments[1];
                var item3 = (UserCoupon) arguments[2];
                success(new ReduceTimeDungeonHuntResponse {
                    DungeonQueues = item1,
                    UserPoint = item2,
                    UserCoupon = item3
                });
            }

            yield return null;
        }

        /// <summary>
        /// routeAreaIdList and the other request values are forwarded but never enumerated by the
        /// full overload.
        /// </summary>
        public IEnumerator HuntAreaDungeon(int dungeonId, int floorNumber, IEnumerable<int> routeAreaIdList, int unitId, Action<HuntAreaDungeonResponse> success) {
            return HuntAreaDungeon(dungeonId, floorNumber, routeAreaIdList, unitId, success ,null,null, null);
        }

        public IEnumerator HuntAreaDungeon(int dungeonId, int floorNumber, IEnumerable<int> routeAreaIdList, int unitId, Action<HuntAreaDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("HuntAreaDungeon");
                var item1 = (QueueDungeon) arguments[0];
                // SearchEndDate is carried as a String. Nothing here parses it, so whatever text
                // is stored at index 1 reaches the response unchanged.
                var item2 = (String) arguments[1];
                success(new HuntAreaDungeonResponse {
                    DungeonQueue = item1,
                    SearchEndDate = item2
                });
            }

            yield return null;
        }

        public IEnumerator CancelQueueAreaDungeon(int queueId, Action<CancelQueueAreaDungeonResponse> success) {
            return CancelQueueAreaDungeon(queueId, success ,null,null, null);
        }

        /// <summary>
        /// Unlike CancelQueueDungeon, this response has only the queue entry, read from index 0.
        /// There is no ActionType.
        /// </summary>
        public IEnumerator CancelQueueAreaDungeon(int queueId, Action<CancelQueueAreaDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("CancelQueueAreaDungeon");
                var item1 = (QueueDungeon) arguments[0];
                success(new CancelQueueAreaDungeonResponse {
                    Queue = item1
                });
            }

            yield return null;
        }

        public IEnumerator GetAreaDungeonReports(int dungeonId, Action<GetAreaDungeonReportsResponse> success) {
            return GetAreaDungeonReports(dungeonId, success ,null,null, null);
        }

        /// <summary>
        /// The dungeonId does not filter the reports; the whole list stored at index 0 is returned
        /// as Results.
        /// </summary>
        public IEnumerator GetAreaDungeonReports(int dungeonId, Action<GetAreaDungeonReportsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("GetAreaDungeonReports");
                var item1 = (List<AreaDungeonReport>) arguments[0];
                success(new GetAreaDungeonReportsResponse {
                    Results = item1
                });
            }

            yield return null;
        }

        public IEnumerator ReduceTimeAreaDungeonHunt(int queueId, Action<ReduceTimeAreaDungeonHuntResponse> success) {
            return ReduceTimeAreaDungeonHunt(queueId, success ,null,null, null);
        }

        /// <summary>
        /// The layout differs from ReduceTimeDungeonHunt: a String at index 1 pushes UserPoint to
        /// index 2 and UserCoupon to index 3. Values stored in the other call's order fail the cast
        /// at index 1.
        /// </summary>
        public IEnumerator ReduceTimeAreaDungeonHunt(int queueId, Action<ReduceTimeAreaDungeonHuntResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("ReduceTimeAreaDungeonHunt");
                var item1 = (List<QueueDungeon>) arguments[0];
                var item2 = (String) arguments[1];
                var item3 = (UserPoint) arguments[2];
                var item4 = (UserCoupon) arguments[3];
                success(new ReduceTimeAreaDungeonHuntResponse {
                    DungeonQueues = item1,
                    SearchEndDate = item2,
                    UserPoint = item3,
                    UserCoupon = item4
                });
            }

            yield return null;
        }

        public IEnumerator GetDuel(Action<GetDuelResponse> success) {
            return GetDuel(success ,null,null, null);
        }

        /// <summary>
        /// This is the widest lookup in the file, with twenty-two stored values read at indices 0
        /// to 21.
        /// </summary>
        public IEnumerator GetDuel(Action<GetDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("GetDuel");
                var item1 = (Int32) arguments[0];
                var item2 = (Int32) arguments[1];
                var item3 = (Int32) arguments[2];
                // Index 3 is cast to Int32?, so a stored null gives a RewardGrade with no value.
                // At indices 0 to 2 a stored null would throw instead.
                var item4 = (Int32?) arguments[3];
                var item5 = (List<RewardItem>) arguments[4];
                var item6 = (String) arguments[5];
                var item7 = (Int32) arguments[6];
                var item8 = (Int32) arguments[7];
                var item9 = (String) arguments[8];
                var item10 = (DuelDeck) arguments[9];
                // Indices 10, 11 and 20 are unboxed to non-nullable Boolean, so each must hold a
                // real bool rather than null.
                var item11 = (Boolean) arguments[10];
                var item12 = (Boolean) arguments[11];
                var item13 = (LeagueDuel) arguments[12];
                var item14 = (ChainDuel) arguments[13];
                var item15 = (String) arguments[14];
                var item16 = (String) arguments[15];
                var item17 = (Int32) arguments[16];
                // Rarity? accepts a stored null, which leaves MaxRarity without a value.
                var item18 = (Rarity?) arguments[17];
                var item19 = (List<String>) arguments[18];
                var item20 = (List<DuelReport>) arguments[19];
                var item21 = (Boolean) arguments[20];
                var item22 = (List<CardRarityCollaboPointBonus>) arguments[21];
                // The response properties are filled strictly by index: Grade from index 0 through
                // CardRarityCollaboPointBonusList from index 21.
                success(new GetDuelResponse {
                    Grade = item1,
                    Point = item2,
                    Rank = item3,
                    RewardGrade = item4,
                    Reward = item5,
                    Message = item6,
                    RecordWin = item7,
                    RecordLose = item8,
                    NextDuelTime = item9,
                    DuelDeck = item10,
                    CanEntry = item11,
                    LeagueDuelVisible = item12,
                    LeagueDuel = item13,
                    ChainDuel = item14,
                    PermitDissolveTime = item15,
                    LimitDissolveTime = item16,
                    MaxCost = item17,
                    MaxRarity = item18,
                    NotificationMessage = item19,
                    DuelReport = item20,
                    IsLimitedtimeDuelNoticePageConfirmed = item21,
                    CardRarityCollaboPointBonusList = item22
                });
            }

            yield return null;
        }

        public IEnumerator GetTowerInfo(Action<GetTowerInfoResponse> success) {
            return GetTowerInfo(success ,null,null, null);
        }

        /// <summary>
        /// Reads three entries: the cleared-level list, an Int32 stamina figure and a String time,
        /// in that order.
        /// </summary>
        public IEnumerator GetTowerInfo(Action<GetTowerInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("GetTowerInfo");
                var item1 = (List<TowerClearedLevel>) arguments[0];
                // Unboxed to Int32, so a null at index 1 throws here.
                var item2 = (Int32) arguments[1];
                var item3 = (String) arguments[2];
                success(new GetTowerInfoResponse {
                    TowerClearedLevel = item1,
                    StartRecoveredStamina = item2,
                    StartRecoveredTime = item3
                });
            }

            yield return null;
        }

        public IEnumerator GetTowerUnit(Action<GetTowerUnitResponse> success) {
            return GetTowerUnit(success ,null,null, null);
        }

        /// <summary>
        /// The single stored value is one Unit object, not a list.
        /// </summary>
        public IEnumerator GetTowerUnit(Action<GetTowerUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("GetTowerUnit");
                var item1 = (Unit) arguments[0];
                success(new GetTowerUnitResponse {
                    Unit = item1
                });
            }

            yield return null;
        }

        public IEnumerator GetTowerCardCharacter(int floorId, Action<GetTowerCardCharacterResponse> success) {
            return GetTowerCardCharacter(floorId, success ,null,null, null);
        }

        /// <summary>
        /// floorId does not change the result; the card list at index 0 is returned as Cards.
        /// </summary>
        public IEnumerator GetTowerCardCharacter(int floorId, Action<GetTowerCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("GetTowerCardCharacter");
                var item1 = (List<CardCharacter>) arguments[0];
                success(new GetTowerCardCharacterResponse {
                    Cards = item1
                });
            }

            yield return null;
        }

        public IEnumerator SetTowerUnitCardCharacter(int floorId, IEnumerable<int?> cardId, Action<SetTowerUnitCardCharacterResponse> success) {
            return SetTowerUnitCardCharacter(floorId, cardId, success ,null,null, null);
        }

        /// <summary>
        /// Shares its layout with SetDungeonUnitCardCharacter: one card list at index 0 becomes
        /// Card.
        /// </summary>
        public IEnumerator SetTowerUnitCardCharacter(int floorId, IEnumerable<int?> cardId, Action<SetTowerUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("SetTowerUnitCardCharacter");
                var item1 = (List<CardCharacter>) arguments[0];
                success(new SetTowerUnitCardCharacterResponse {
                    Card = item1
                });
            }

            yield return null;
        }

        public IEnumerator ChallengeTower(int floorId, int stamina, Action<ChallengeTowerResponse> success) {
            return ChallengeTower(floorId, stamina, success ,null,null, null);
        }

        /// <summary>
        /// floorId and stamina are forwarded but do not affect the result. ReportId is unboxed from
        /// index 0 and RetMode is read from index 1.
        /// </summary>
        public IEnumerator ChallengeTower(int floorId, int stamina, Action<ChallengeTowerResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("ChallengeTower");
                var item1 = (Int32) arguments[0];
                var item2 = (String) arguments[1];
                success(new ChallengeTowerResponse {
                    ReportId = item1,
                    RetMode = item2
                });
            }

            yield return null;
        }

        public IEnumerator RecoveryTowerStamina(bool useCp, Action<RecoveryTowerStaminaResponse> success) {
            return RecoveryTowerStamina(useCp, success ,null,null, null);
        }

        /// <summary>
        /// useCp does not change which values come back. Stamina is unboxed from index 0, then
        /// UserPoint and UserCoupon follow at indices 1 and 2.
        /// </summary>
        public IEnumerator RecoveryTowerStamina(bool useCp, Action<RecoveryTowerStaminaResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("RecoveryTowerStamina");
                var item1 = (Int32) arguments[0];
                var item2 = (UserPoint) arguments[1];
                var item3 = (UserCoupon) arguments[2];
                success(new RecoveryTowerStaminaResponse {
                    Stamina = item1,
                    UserPoint = item2,
                    UserCoupon = item3
                });
            }

            yield return null;
        }

        public IEnumerator GetTowerBattleReport(int reportId, Action<GetTowerBattleReportResponse> success) {
            return GetTowerBattleReport(reportId, success ,null,null, null);
        }

        /// <summary>
        /// Reads nine entries. Indices 1 and 2 are unboxed to bool, so neither may be null.
        /// </summary>
        public IEnumerator GetTowerBattleReport(int reportId, Action<GetTowerBattleReportResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("GetTowerBattleReport");
                var item1 = (String) arguments[0];
                var item2 = (Boolean) arguments[1];
                var item3 = (Boolean) arguments[2];
                // Indices 3 and 4 share one type, so swapping ally and enemy card info in the
                // stored values passes every cast.
                var item4 = (List<BattleReportCardInfo>) arguments[3];
                var item5 = (List<BattleReportCardInfo>) arguments[4];
                // Indices 5 to 7 all have the type List<BattleActionInfo>, so a mix-up among
                // property, enchant and usual skill info only shows up as wrong data.
                var item6 = (List<BattleActionInfo>) arguments[5];
                var item7 = (List<BattleActionInfo>) arguments[6];
                var item8 = (List<BattleActionInfo>) arguments[7];
                var item9 = (List<BattleTurnInfo>) arguments[8];
                success(new GetTowerBattleReportResponse {
                    Title = item1,
                    IsWin = item2,
                    HasAnnihilated = item3,
                    AllyCardInfo = item4,
                    EnemyCardInfo = item5,
                    PropertyInfo = item6,
                    EnchantInfo = item7,
                    UsuallySkillInfo = item8,
                    TurnInfo = item9
                });
            }

            yield return null;
        }

        public IEnumerator GetDuelCardCharacter(bool isChainDuel, Action<GetDuelCardCharacterResponse> success) {
            return GetDuelCardCharacter(isChainDuel, success ,null,null, null);
        }

        /// <summary>
        /// isChainDuel is forwarded but has no effect; both kinds of duel get the same stored card
        /// list.
        /// </summary>
        public IEnumerator GetDuelCardCharacter(bool isChainDuel, Action<GetDuelCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("GetDuelCardCharacter");
                var item1 = (List<CardCharacter>) arguments[0];
                success(new GetDuelCardCharacterResponse {
                    Card = item1
                });
            }

            yield return null;
        }

        public IEnumerator RegisterDuel(DuelDeck deck, Action<RegisterDuelResponse> success) {
            return RegisterDuel(deck, success ,null,null, null);
        }

        /// <summary>
        /// Reads message, registered flag and card list from indices 0 to 2. Index 1 is unboxed to
        /// bool, so a stored null throws.
        /// </summary>
        public IEnumerator RegisterDuel(DuelDeck deck, Action<RegisterDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("RegisterDuel");
                var item1 = (String) arguments[0];
                var item2 = (Boolean) arguments[1];
                var item3 = (List<CardCharacter>) arguments[2];
                success(new RegisterDuelResponse {
                    Message = item1,
                    Registered = item2,
                    Card = item3
                });
            }

            yield return null;
        }

        public IEnumerator DissolveDuel(Action<DissolveDuelResponse> success) {
            return DissolveDuel(success ,null,null, null);
        }

        /// <summary>
        /// The response has no fields, so success receives an empty DissolveDuelResponse without
        /// any lookup.
        /// </summary>
        public IEnumerator DissolveDuel(Action<DissolveDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                success(new DissolveDuelResponse {});
            }

            yield return null;
        }

        public IEnumerator RegisterChainDuel(IEnumerable<DuelDeck> deck, Action<RegisterChainDuelResponse> success) {
            return RegisterChainDuel(deck, success ,null,null, null);
        }

        /// <summary>
        /// The deck sequence is not enumerated. The stored layout matches RegisterDuel's: message,
        /// registered flag, card list.
        /// </summary>
        public IEnumerator RegisterChainDuel(IEnumerable<DuelDeck> deck, Action<RegisterChainDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("RegisterChainDuel");
                var item1 = (String) arguments[0];
                var item2 = (Boolean) arguments[1];
                var item3 = (List<CardCharacter>) arguments[2];
                success(new RegisterChainDuelResponse {
                    Message = item1,
                    Registered = item2,
                    Card = item3
                });
            }

            yield return null;
        }

        public IEnumerator DissolveChainDuel(Action<DissolveChainDuelResponse> success) {
            return DissolveChainDuel(success ,null,null, null);
        }

        /// <summary>
        /// Like DissolveDuel, this builds an empty response and needs nothing stored under its
        /// name.
        /// </summary>
        public IEnumerator DissolveChainDuel(Action<DissolveChainDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                success(new DissolveChainDuelResponse {});
            }

            yield return null;
        }

        public IEnumerator AcquireReward(IEnumerable<int> duelId, Action<AcquireRewardResponse> success) {
            return AcquireReward(duelId, success ,null,null, null);
        }

        /// <summary>
        /// The duelId sequence is accepted but never enumerated, and the empty response does not
        /// depend on it.
        /// </summary>
        public IEnumerator AcquireReward(IEnumerable<int> duelId, Action<AcquireRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                success(new AcquireRewardResponse {});
            }

            yield return null;
        }

        public IEnumerator GetLeagueDuelMemberOrderInfo(Action<GetLeagueDuelMemberOrderInfoResponse> success) {
            return GetLeagueDuelMemberOrderInfo(success ,null,null, null);
        }

        /// <summary>
        /// Reads the match-info list, the opponent team name and an Int32 count, in that order. The
        /// count at index 2 must not be null.
        /// </summary>
        public IEnumerator GetLeagueDuelMemberOrderInfo(Action<GetLeagueDuelMemberOrderInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                var arguments = GetDummySuccess("GetLeagueDuelMemberOrderInfo");
                var item1 = (List<LeagueDuelMatchInfo>) arguments[0];
                var item2 = (String) arguments[1];
                var item3 = (Int32) arguments[2];
                success(new GetLeagueDuelMemberOrderInfoResponse {
                    LeagueDuelMatchInfo = item1,
                    OpponentTeamName = item2,
                    FinishedMatchCount = item3
                });
            }

            yield return null;
        }

        public IEnumerator RegisterLeagueDuelMemberInfo(IEnumerable<int> userIds, Action<RegisterLeagueDuelMemberInfoResponse> success) {
            return RegisterLeagueDuelMemberInfo(userIds, success ,null,null, null);
        }

        /// <summary>
        /// userIds is not enumerated. When HandleError lets it through, success gets an empty
        /// response.
        /// </summary>
        public IEnumerator RegisterLeagueDuelMemberInfo(IEnumerable<int> userIds, Action<RegisterLeagueDuelMemberInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (!HandleError(error)) {
                success(new RegisterLeagueDuelMemberInfoResponse {});
            }

            yield return null;
        }

        /// <summary>
        /// Forwards to the six-argument GetBattleReport with null error handler, cancel check and
        /// progress reporter. It returns that iterator without advancing it.
        /// </summary>
        public IEnumerator GetBattleReport(int reportId, Action<GetBattleReportResponse> success) {
            return GetBattleReport(reportId, success ,null,null, null);
        }
    }
}
