/*
 * Implements the RPC API interface by handing back preset values instead of sending requests. Most
 * endpoints come as a pair: a short overload passes a null error handler to a full overload, and
 * the full overload is an iterator. When that iterator is first advanced, it asks HandleError
 * whether the call fails. Otherwise, for responses that carry data, it reads the ArrayList
 * registered under the endpoint's own name and casts its elements by position into the response
 * fields before calling success. Values must therefore be registered with SetDummySuccess before
 * the matching endpoint is iterated, in the order and types each response initializer reads them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using LitJson.Solleren;
using Logging;

namespace Solleren.TSS.RPC
{
    public partial class APIDummy : APIInterface
    {

        /// <summary>
        /// Preset response values, keyed by the exact name literal used inside each endpoint body.
        /// Each ArrayList holds one element per response field, in initializer order. Reading an
        /// entry does not remove it, so repeated calls to one endpoint receive the same objects.
        /// </summary>
        private Dictionary<string, ArrayList> dummySuccess = new Dictionary<string, ArrayList>();
        /// <summary>
        /// Set through SetDummyError; null means no error has been stored, which is what IsError
        /// tests. Inside the full endpoint overloads a parameter also named error shadows this
        /// field, so those bodies pass the caller's handler, not this value, to HandleError.
        /// </summary>
        private RpcoderError error;

        /// <summary>
        /// Backing delegate for Responded; subscriptions reach it only through the locked accessors
        /// below.
        /// </summary>
        private event Action<JsonData> onResponded;

        /// <summary>
        /// Combining or removing a delegate builds a new delegate and assigns it back. Running each
        /// add and remove under the lock keeps two concurrent subscriptions from overwriting each
        /// other's result.
        /// </summary>
        public event Action<JsonData> Responded
        {
            // The lock is taken on this instance, so outside code that also locks this APIDummy
            // object contends with subscription changes.
            add { lock (this) { onResponded += value; } }
            remove { lock (this) { onResponded -= value; } }
        }

        /// <summary>
        /// Plain auto-properties that store whatever is assigned and add no behavior of their own.
        /// </summary>
        public RpcoderErrorHandler ErrorHandler { get; set; }
        public string BaseUrl { get; set; }
        public Action<string> Logger { get; set; }
        public Logger TimingLogger { get; set; }
        public Func<string, string> CustomValidator { get; set; }

        /// <summary>
        /// Accepts and discards the pair, because no request is ever built from common parameters
        /// here.
        /// </summary>
        public void AddCommonParameter(string key, string value) { }
        /// <summary>
        /// Returns string.Empty for every key, including keys never added, since AddCommonParameter
        /// keeps nothing.
        /// </summary>
        public string RemoveCommonParameter(string key) { return string.Empty; }

        /// <summary>
        /// functionName must match the literal an endpoint uses, such as "ForceLogin". The list
        /// needs one element per field that endpoint reads, in the same order. Dictionary.Add
        /// throws ArgumentException if the name is already present, so each name can be registered
        /// only once per instance.
        /// </summary>
        public void SetDummySuccess(string functionName, ArrayList success)
        {
            dummySuccess.Add(functionName, success);
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for a name never registered. Because the
        /// endpoints are iterators, that exception surfaces when the caller first advances the
        /// enumerator, not when the endpoint method is called.
        /// </summary>
        private ArrayList GetDummySuccess(string functionName)
        {
            return dummySuccess[functionName];
        }

        /// <summary>
        /// Replaces any earlier value; passing null sets IsError back to false.
        /// </summary>
        public void SetDummyError(RpcoderError error)
        {
            this.error = error;
        }

        private bool IsError
        {
            get { return error != null; }
        }

        /// <summary>
        /// The short overload is not itself an iterator. It only creates the full overload's
        /// enumerator with a null error handler, and nothing runs until that enumerator is
        /// advanced.
        /// </summary>
        public IEnumerator GetForceLoginWorld(Action<GetForceLoginWorldResponse> success)
        {
            return GetForceLoginWorld(success, null);
        }

        /// <summary>
        /// The first MoveNext runs the HandleError check and, on success, the callback, then stops
        /// at yield return null. The second MoveNext returns false, so a coroutine runner sees the
        /// callback in the first step and completion one step later.
        /// </summary>
        public IEnumerator GetForceLoginWorld(Action<GetForceLoginWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            // Only a false result lets the preset success through. On the other path, success is
            // not called, but the enumerator still yields once.
            if(!HandleError(error))
            {
                // Despite the name queue, the list is indexed by position and nothing is taken out
                // of it.
                var queue = GetDummySuccess("GetForceLoginWorld");
                // Element 0 goes through a reference cast, so it must be a List<GameWorld> or
                // null; any other type throws InvalidCastException inside the iterator. An empty
                // list throws ArgumentOutOfRangeException here.
                success(new GetForceLoginWorldResponse { GameWorld = (System.Collections.Generic.List<GameWorld>)queue[0] });
            }
            // The enumerator completes after this single step whether or not success was called.
            yield return null;
        }

        public IEnumerator GetForceLoginUser(int? userId, string userName, Action<GetForceLoginUserResponse> success)
        {
            return GetForceLoginUser(userId, userName, success, null);
        }

        /// <summary>
        /// userId and userName do not shape the result: any values get the same registered list.
        /// </summary>
        public IEnumerator GetForceLoginUser(int? userId, string userName, Action<GetForceLoginUserResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("GetForceLoginUser");
                success(new GetForceLoginUserResponse { User = (System.Collections.Generic.List<SimpleUser>)queue[0] });
            }
            yield return null;
        }

        public IEnumerator ForceLogin(string contractVersion, int userId, string deviceName, string deviceToken, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash, Action<ForceLoginResponse> success)
        {
            return ForceLogin(contractVersion, userId, deviceName, deviceToken, isNotStealth, adminName, adminPasswd, adminUnixtimestamp, adminHash, success, null);
        }

        public IEnumerator ForceLogin(string contractVersion, int userId, string deviceName, string deviceToken, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash, Action<ForceLoginResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("ForceLogin");
                // For example, registering new ArrayList { info, null, "x" } under "ForceLogin"
                // gives LoginUserInfo = info, CollaboId = null and FirstOwnerId = "x". Slot 1 is
                // unboxed as int?, so it may be null or a boxed int, but a boxed long throws
                // InvalidCastException.
                success(new ForceLoginResponse { LoginUserInfo = (LoginUserInfo)queue[0], CollaboId = (int?)queue[1], FirstOwnerId = (string)queue[2] });
            }
            yield return null;
        }

        public IEnumerator UserLoginGameOAuth(string contractVersion, string loginToken, string deviceName, string deviceToken, string clientVersion, string bundleVersion, Action<UserLoginGameOAuthResponse> success)
        {
            return UserLoginGameOAuth(contractVersion, loginToken, deviceName, deviceToken, clientVersion, bundleVersion, success, null);
        }

        public IEnumerator UserLoginGameOAuth(string contractVersion, string loginToken, string deviceName, string deviceToken, string clientVersion, string bundleVersion, Action<UserLoginGameOAuthResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("UserLoginGameOAuth");
                // Slots 1 and 2 are unboxed to non-nullable bool, so they must hold boxed bools. A
                // null there throws NullReferenceException, and any other type throws
                // InvalidCastException. The string slots 0 and 3 accept null.
                success(new UserLoginGameOAuthResponse { LoginToken = (string)queue[0], AgreementFlg = (bool)queue[1], IsActivated = (bool)queue[2], FirstOwnerId = (string)queue[3] });
            }
            yield return null;
        }

        public IEnumerator GetFacebookLoginToken(string accessToken, Action<GetFacebookLoginTokenResponse> success)
        {
            return GetFacebookLoginToken(accessToken, success, null);
        }

        public IEnumerator GetFacebookLoginToken(string accessToken, Action<GetFacebookLoginTokenResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("GetFacebookLoginToken");
                success(new GetFacebookLoginTokenResponse { LoginToken = (string)queue[0] });
            }
            yield return null;
        }

        public IEnumerator GetNoticeUpdateDate(Action<GetNoticeUpdateDateResponse> success)
        {
            return GetNoticeUpdateDate(success, null);
        }

        public IEnumerator GetNoticeUpdateDate(Action<GetNoticeUpdateDateResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("GetNoticeUpdateDate");
                // UpdateDate is read as a string, so placing a DateTime in slot 0 throws
                // InvalidCastException.
                success(new GetNoticeUpdateDateResponse { UpdateDate = (string)queue[0] });
            }
            yield return null;
        }

        public IEnumerator GetRecommendedAlliance(Action<GetRecommendedAllianceResponse> success)
        {
            return GetRecommendedAlliance(success, null);
        }

        public IEnumerator GetRecommendedAlliance(Action<GetRecommendedAllianceResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("GetRecommendedAlliance");
                success(new GetRecommendedAllianceResponse { RecommendedAlliance = (System.Collections.Generic.List<RecommendedAlliance>)queue[0] });
            }
            yield return null;
        }

        public IEnumerator SearchRecommendationAlliance(int? moodId, int? experienceId, string keyword, Action<SearchRecommendationAllianceResponse> success)
        {
            return SearchRecommendationAlliance(moodId, experienceId, keyword, success, null);
        }

        public IEnumerator SearchRecommendationAlliance(int? moodId, int? experienceId, string keyword, Action<SearchRecommendationAllianceResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                // The filter arguments are not applied: the list registered under this name comes
                // back for any moodId, experienceId or keyword. It is kept apart from the
                // "GetRecommendedAlliance" entry.
                var queue = GetDummySuccess("SearchRecommendationAlliance");
                success(new SearchRecommendationAllianceResponse { RecommendedAlliance = (System.Collections.Generic.List<RecommendedAlliance>)queue[0] });
            }
            yield return null;
        }

        public IEnumerator RequestJoinAlliance(int allianceId, string greeting, Action<RequestJoinAllianceResponse> success)
        {
            return RequestJoinAlliance(allianceId, greeting, success, null);
        }

        public IEnumerator RequestJoinAlliance(int allianceId, string greeting, Action<RequestJoinAllianceResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                // No registered values are read, so this endpoint works without SetDummySuccess
                // and yields an empty response object whenever HandleError returns false.
                success(new RequestJoinAllianceResponse { });
            }
            yield return null;
        }

        public IEnumerator GetRecommendedAllianceProfile(Action<GetRecommendedAllianceProfileResponse> success)
        {
            return GetRecommendedAllianceProfile(success, null);
        }

        public IEnumerator GetRecommendedAllianceProfile(Action<GetRecommendedAllianceProfileResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("GetRecommendedAllianceProfile");
                // Seven slots are read, 0 through 6, and a shorter list throws
                // ArgumentOutOfRangeException. AllianceLevel, UpdateMinute, MoodId and
                // ExperienceId are non-nullable int unboxings, so a list such as { "Name", 3, 15,
                // true, 1, 2, "Text" } works while null in any of those four slots throws.
                success(new GetRecommendedAllianceProfileResponse { AllianceName = (string)queue[0], AllianceLevel = (int)queue[1], UpdateMinute = (int)queue[2], IsShow = (bool)queue[3], MoodId = (int)queue[4], ExperienceId = (int)queue[5], Description = (string)queue[6] });
            }
            yield return null;
        }

        public IEnumerator SetRecommendedAllianceProfile(bool isShow, int moodId, int experienceId, string description, Action<SetRecommendedAllianceProfileResponse> success)
        {
            return SetRecommendedAllianceProfile(isShow, moodId, experienceId, description, success, null);
        }

        public IEnumerator SetRecommendedAllianceProfile(bool isShow, int moodId, int experienceId, string description, Action<SetRecommendedAllianceProfileResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                // Returns an empty response without reading registered values. The submitted
                // profile is not kept, so a later GetRecommendedAllianceProfile still returns its
                // own registered list.
                success(new SetRecommendedAllianceProfileResponse { });
            }
            yield return null;
        }

        public IEnumerator GetGameWorld(string loginToken, string clientVersion, string bundleVersion, string contractVersion, Action<GetGameWorldResponse> success)
        {
            return GetGameWorld(loginToken, clientVersion, bundleVersion, contractVersion, success, null);
        }

        public IEnumerator GetGameWorld(string loginToken, string clientVersion, string bundleVersion, string contractVersion, Action<GetGameWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("GetGameWorld");
                success(new GetGameWorldResponse { GameWorld = (System.Collections.Generic.List<GameWorld>)queue[0] });
            }
            yield return null;
        }

        public IEnumerator UserLoginWorld(string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, bool? canOffer, Action<UserLoginWorldResponse> success)
        {
            return UserLoginWorld(contractVersion, loginToken, worldId, deviceName, deviceToken, canOffer, success, null);
        }

        public IEnumerator UserLoginWorld(string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, bool? canOffer, Action<UserLoginWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("UserLoginWorld");
                // Eight slots, 0 to 7: slot 0 is a bool, slot 1 the LoginUserInfo, slots 2 through
                // 6 strings and slot 7 a nullable int. Slot 0 rejects null, while the string slots
                // and slot 7 accept it.
                success(new UserLoginWorldResponse { IsHistoryMode = (bool)queue[0], LoginUserInfo = (LoginUserInfo)queue[1], Birthdate = (string)queue[2], TotalPurchaseAmount = (string)queue[3], WarMatchingTime = (string)queue[4], WarStartTime = (string)queue[5], WarEndTime = (string)queue[6], CollaboId = (int?)queue[7] });
            }
            yield return null;
        }

        public IEnumerator GetLegionInfo(Action<GetLegionInfoResponse> success)
        {
            return GetLegionInfo(success, null);
        }

        public IEnumerator GetLegionInfo(Action<GetLegionInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("GetLegionInfo");
                // RewardForRandom is cast from slot 1 as a string, so a numeric value there throws
                // InvalidCastException.
                success(new GetLegionInfoResponse { LegionInfo = (System.Collections.Generic.List<Legion>)queue[0], RewardForRandom = (string)queue[1] });
            }
            yield return null;
        }

        public IEnumerator GetDirectionInfo(int? legionId, Action<GetDirectionInfoResponse> success)
        {
            return GetDirectionInfo(legionId, success, null);
        }

        public IEnumerator GetDirectionInfo(int? legionId, Action<GetDirectionInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("GetDirectionInfo");
                // Element 0 must be a List<int>; a List<int?> or an int array fails the reference
                // cast.
                success(new GetDirectionInfoResponse { EnabledDirectionIds = (System.Collections.Generic.List<int>)queue[0] });
            }
            yield return null;
        }

        public IEnumerator CheckYabageTransferCode(string firstOwnerId, string yabageTransferCode, Action<CheckYabageTransferCodeResponse> success)
        {
            return CheckYabageTransferCode(firstOwnerId, yabageTransferCode, success, null);
        }

        public IEnumerator CheckYabageTransferCode(string firstOwnerId, string yabageTransferCode, Action<CheckYabageTransferCodeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("CheckYabageTransferCode");
                // The same registered user name comes back for any owner id and transfer code; no
                // check of the code takes place here.
                success(new CheckYabageTransferCodeResponse { YabageUserName = (string)queue[0] });
            }
            yield return null;
        }

        public IEnumerator UserRegist(string loginToken, int cardNumber, int worldId, int? legionId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string yabageTransferCode, Action<UserRegistResponse> success)
        {
            return UserRegist(loginToken, cardNumber, worldId, legionId, directionId, deviceName, deviceToken, firstOwnerId, yabageTransferCode, success, null);
        }

        public IEnumerator UserRegist(string loginToken, int cardNumber, int worldId, int? legionId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string yabageTransferCode, Action<UserRegistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("UserRegist");
                // Three slots: the LoginUserInfo, then Birthdate and TotalPurchaseAmount as
                // strings.
                success(new UserRegistResponse { LoginUserInfo = (LoginUserInfo)queue[0], Birthdate = (string)queue[1], TotalPurchaseAmount = (string)queue[2] });
            }
            yield return null;
        }

        public IEnumerator GetTakingOverWorld(string loginToken, int worldId, Action<GetTakingOverWorldResponse> success)
        {
            return GetTakingOverWorld(loginToken, worldId, success, null);
        }

        public IEnumerator GetTakingOverWorld(string loginToken, int worldId, Action<GetTakingOverWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("GetTakingOverWorld");
                // TakingOverCardNum is unboxed from slot 1 as a non-nullable int, so that slot
                // cannot be null.
                success(new GetTakingOverWorldResponse { TakingOverWorld = (System.Collections.Generic.List<TakingOverWorldInfo>)queue[0], TakingOverCardNum = (int)queue[1] });
            }
            yield return null;
        }

        public IEnumerator GetSubWorldCardCharacter(string loginToken, int subWorldId, Action<GetSubWorldCardCharacterResponse> success)
        {
            return GetSubWorldCardCharacter(loginToken, subWorldId, success, null);
        }

        public IEnumerator GetSubWorldCardCharacter(string loginToken, int subWorldId, Action<GetSubWorldCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("GetSubWorldCardCharacter");
                success(new GetSubWorldCardCharacterResponse { Card = (System.Collections.Generic.List<CardCharacter>)queue[0] });
            }
            yield return null;
        }

        public IEnumerator TakeOverUserRegist(string loginToken, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, IEnumerable<int?> subWorldIds, IEnumerable<string> subWorldCards, Action<TakeOverUserRegistResponse> success)
        {
            return TakeOverUserRegist(loginToken, worldId, selectWorldId, directionId, deviceName, deviceToken, subWorldIds, subWorldCards, success, null);
        }

        public IEnumerator TakeOverUserRegist(string loginToken, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, IEnumerable<int?> subWorldIds, IEnumerable<string> subWorldCards, Action<TakeOverUserRegistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("TakeOverUserRegist");
                // Five slots: AnotherAdvancedWorldId in slot 3 may be null, and slot 4 must be a
                // List<TakingOverWorldInfo> or null. The subWorldIds and subWorldCards sequences
                // are not enumerated, so passing a lazy sequence triggers none of its evaluation.
                success(new TakeOverUserRegistResponse { LoginUserInfo = (LoginUserInfo)queue[0], Birthdate = (string)queue[1], TotalPurchaseAmount = (string)queue[2], AnotherAdvancedWorldId = (int?)queue[3], AnotherTakingOverWorld = (System.Collections.Generic.List<TakingOverWorldInfo>)queue[4] });
            }
            yield return null;
        }

        public IEnumerator SetBirthdate(string birthdate, Action<SetBirthdateResponse> success)
        {
            return SetBirthdate(birthdate, success, null);
        }

        public IEnumerator SetBirthdate(string birthdate, Action<SetBirthdateResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                // The birthdate is not stored. Birthdate fields returned by later login or
                // registration calls come from those endpoints' own lists.
                success(new SetBirthdateResponse { });
            }
            yield return null;
        }

        public IEnumerator DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchUnitResponse> success)
        {
            return DispatchUnit(unitId, moveType, targetX, targetY, success, null);
        }

        public IEnumerator DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("DispatchUnit");
                // The dispatch and cancel endpoints share one layout: slot 0 is a boxed int action
                // type and slot 1 a QueueBattle. Each reads its own name, so "DispatchUnit",
                // "DispatchWarUnit" and the rest need separate registrations, even if the same
                // ArrayList object is passed for each.
                success(new DispatchUnitResponse { ActionType = (int)queue[0], Queue = (QueueBattle)queue[1] });
            }
            yield return null;
        }

        public IEnumerator DispatchWarUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchWarUnitResponse> success)
        {
            return DispatchWarUnit(unitId, moveType, targetX, targetY, success, null);
        }

        public IEnumerator DispatchWarUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchWarUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("DispatchWarUnit");
                success(new DispatchWarUnitResponse { ActionType = (int)queue[0], Queue = (QueueBattle)queue[1] });
            }
            yield return null;
        }

        public IEnumerator DispatchStrifeUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchStrifeUnitResponse> success)
        {
            return DispatchStrifeUnit(unitId, moveType, targetX, targetY, success, null);
        }

        public IEnumerator DispatchStrifeUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchStrifeUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("DispatchStrifeUnit");
                success(new DispatchStrifeUnitResponse { ActionType = (int)queue[0], Queue = (QueueBattle)queue[1] });
            }
            yield return null;
        }

        public IEnumerator GetUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetUnitTroopStatusResponse> success)
        {
            return GetUnitTroopStatus(villageId, targetX, targetY, success, null);
        }

        public IEnumerator GetUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("GetUnitTroopStatus");
                // Four slots: the UnitTroopStatus list, the nullable EnemyCombatPower, a
                // BaseCaptureDetail and the bonus list. The war and strife variants below read
                // only slots 0 and 1, so a four-element list registered for them also works, with
                // the extra slots ignored.
                success(new GetUnitTroopStatusResponse { UnitTroopStatus = (System.Collections.Generic.List<UnitTroopStatus>)queue[0], EnemyCombatPower = (int?)queue[1], BaseCaptureDetail = (BaseCaptureDetail)queue[2], CardRarityCollaboPointBonusList = (System.Collections.Generic.List<CardRarityCollaboPointBonus>)queue[3] });
            }
            yield return null;
        }

        public IEnumerator GetWarUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetWarUnitTroopStatusResponse> success)
        {
            return GetWarUnitTroopStatus(villageId, targetX, targetY, success, null);
        }

        public IEnumerator GetWarUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetWarUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("GetWarUnitTroopStatus");
                success(new GetWarUnitTroopStatusResponse { UnitTroopStatus = (System.Collections.Generic.List<UnitTroopStatus>)queue[0], EnemyCombatPower = (int?)queue[1] });
            }
            yield return null;
        }

        public IEnumerator GetStrifeUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetStrifeUnitTroopStatusResponse> success)
        {
            return GetStrifeUnitTroopStatus(villageId, targetX, targetY, success, null);
        }

        public IEnumerator GetStrifeUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetStrifeUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("GetStrifeUnitTroopStatus");
                success(new GetStrifeUnitTroopStatusResponse { UnitTroopStatus = (System.Collections.Generic.List<UnitTroopStatus>)queue[0], EnemyCombatPower = (int?)queue[1] });
            }
            yield return null;
        }

        public IEnumerator CancelQueueBattle(int queueId, Action<CancelQueueBattleResponse> success)
        {
            return CancelQueueBattle(queueId, success, null);
        }

        public IEnumerator CancelQueueBattle(int queueId, Action<CancelQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("CancelQueueBattle");
                // Cancelling only returns the registered QueueBattle. The entries registered for
                // the dispatch endpoints are left as they were.
                success(new CancelQueueBattleResponse { ActionType = (int)queue[0], Queue = (QueueBattle)queue[1] });
            }
            yield return null;
        }

        public IEnumerator CancelWarQueueBattle(int queueId, Action<CancelWarQueueBattleResponse> success)
        {
            return CancelWarQueueBattle(queueId, success, null);
        }

        public IEnumerator CancelWarQueueBattle(int queueId, Action<CancelWarQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
        {
            if(!HandleError(error))
            {
                var queue = GetDummySuccess("CancelWarQueueBattle");
                success(new CancelWarQueueBattleResponse { ActionType = (int)queue[0], Queue = (QueueBattle)queue[1] });
            }
            yield return null;
        }

        public IEnumerator CancelStrifeQueueBattle(int queueId, Action<CancelStrifeQueueBattleResponse> success)
        {
            return CancelStrifeQueueBattle(queueId, success, null);
        }

        /// <summary>
        /// This overload is not an iterator. It forwards to the five-argument form, so the preset
        /// behavior for this endpoint comes from that overload. The two-argument call above lands
        /// here, since its three arguments match this signature exactly.
        /// </summary>
        public IEnumerator CancelStrifeQueueBattle(int queueId, Action<CancelStrifeQueueBattleResponse> success, RpcoderErrorHandler error)
        {
            // The caller's handler is passed through unchanged, while the two trailing nulls leave
            // the cancellation and progress callbacks unset.
            return CancelStrifeQueueBattle(queueId, success, error, null, null);
        }
    }
}
