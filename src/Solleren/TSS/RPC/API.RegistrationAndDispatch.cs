/*
 * Sends client requests to server endpoints as coroutines and hands the parsed results to
 * callbacks. Each full method builds a JsonData object whose keys are the snake_case field names
 * the endpoint reads, posts it to BaseUrl plus a fixed path through PostTextFromWww, and re-yields
 * every step of that post so the caller's coroutine runner drives the transfer. When the post
 * reports error text, the error handler receives TIMEOUT and the method ends. Otherwise the raw
 * response text goes to ParseResponse, together with a factory that builds the typed response and
 * a wrapper around the success callback. Shorter overloads only forward with a null error handler,
 * cancel check and progress reporter, and a null error handler is replaced by ErrorHandler after
 * the post finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public partial class API : APIInterface, IResponseRaiser
    {
        /// <summary>
        /// Callers pass error, throwIfCancelRequested and reportProgress directly, and a null error
        /// still falls back to ErrorHandler. Because this is an iterator method, no argument object
        /// is built and nothing is posted until the returned IEnumerator is first advanced.
        /// </summary>
        public IEnumerator UserLoginWorld(string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, bool? canOffer, Action<UserLoginWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The verbatim path is joined to BaseUrl by plain string concatenation with no
            // separator handling, so the final address is BaseUrl followed directly by
            // /startup/world_login.php.
            var path = @"/startup/world_login.php";
            var args = new JsonData();
            // Required fields are set without a null check; only device_token and can_offer below
            // are guarded.
            args["contract_version"] = contractVersion;
            args["login_token"] = loginToken;
            args["world_id"] = worldId;
            args["device_name"] = deviceName;
            // device_token is sent only when a token is available; with null the key is absent
            // from the request rather than present with some placeholder value.
            if (deviceToken != null)
                args["device_token"] = deviceToken;
            // canOffer has three states: null omits can_offer, while true or false sends that
            // value. For example, canOffer = false still sends can_offer with false.
            if (canOffer != null)
                args["can_offer"] = canOffer.Value;

            // Iterator methods cannot take out or ref parameters, so the post reports its outcome
            // through the two lambdas below, which assign these captured locals. Both stay null
            // until the post sets one of them.
            string responseText = null;
            string errorText = null;
            // Each value the post yields is passed straight up, so the outer coroutine waits
            // exactly as long as the transfer; the two locals are read only after this loop ends.
            foreach (var w in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress,
              x => responseText = x, x => errorText = x))
                yield return w;
            // The fallback is applied after the request completes, so it uses whatever
            // ErrorHandler holds at that moment, not its value when the coroutine started.
            if (error == null)
                error = ErrorHandler;

            // Any non-null errorText, even an empty one, counts as a failed post, and responseText
            // is then ignored; ParseResponse is reached only when no error text was reported.
            if (errorText != null)
            {
                // The third argument is null. In a non-debug build the message is
                // DefaultErrorMessage alone. In a debug build a newline, the full URL, a space,
                // the request JSON, another newline and the error text are appended.
                error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                // yield break ends the coroutine here, so the parse and success path below never
                // runs after a reported error.
                yield break;
            }

            // ParseResponse gets the raw text, a factory lambda that builds UserLoginWorldResponse
            // from parsed JsonData, and a wrapper that passes the built value to success. error
            // goes along too, already defaulted to ErrorHandler when the caller gave null.
            ParseResponse("UserLoginWorld", responseText, false,
              (jsonData) => UserLoginWorldResponse.Parse(jsonData), x => success(x), error);
        }

        /// <summary>
        /// Convenience overload: it returns the full overload's iterator instead of yielding, so it
        /// is not itself an iterator. The request still waits until the returned enumerator is
        /// advanced.
        /// </summary>
        public IEnumerator GetLegionInfo(Action<GetLegionInfoResponse> success)
        {
            return GetLegionInfo(success, null, null, null);
        }

        /// <summary>
        /// Same flow as the login call but with no request fields; the result arrives as
        /// GetLegionInfoResponse.
        /// </summary>
        public IEnumerator GetLegionInfo(Action<GetLegionInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = @"/startup/legion_info.php";
            // No keys are added to args, so the post carries an empty JsonData and the debug error
            // message shows that empty object.
            var args = new JsonData();

            string responseText = null;
            string errorText = null;
            foreach (var w in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress,
              x => responseText = x, x => errorText = x))
                yield return w;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            ParseResponse("GetLegionInfo", responseText, false,
              (jsonData) => GetLegionInfoResponse.Parse(jsonData), x => success(x), error);
        }

        /// <summary>
        /// legionId is passed through unchanged, so a null here reaches the full overload and
        /// leaves legion_id out of the request.
        /// </summary>
        public IEnumerator GetDirectionInfo(int? legionId, Action<GetDirectionInfoResponse> success)
        {
            return GetDirectionInfo(legionId, success, null, null, null);
        }

        public IEnumerator GetDirectionInfo(int? legionId, Action<GetDirectionInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = @"/startup/direction_info.php";
            var args = new JsonData();
            // Only a legionId that has a value is written, through .Value. For example, legionId =
            // 3 sends legion_id 3, and null sends no legion_id key at all.
            if (legionId != null)
                args["legion_id"] = legionId.Value;

            string responseText = null;
            string errorText = null;
            foreach (var w in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress,
              x => responseText = x, x => errorText = x))
                yield return w;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            ParseResponse("GetDirectionInfo", responseText, false,
              (jsonData) => GetDirectionInfoResponse.Parse(jsonData), x => success(x), error);
        }

        /// <summary>
        /// Forwards both strings with success and nulls for the three trailing parameters.
        /// </summary>
        public IEnumerator CheckYabageTransferCode(string firstOwnerId, string yabageTransferCode, Action<CheckYabageTransferCodeResponse> success)
        {
            return CheckYabageTransferCode(firstOwnerId, yabageTransferCode, success, null, null, null);
        }

        /// <summary>
        /// Both strings are required by this call: they are written below without null checks,
        /// whereas UserRegist treats the same two fields as optional.
        /// </summary>
        public IEnumerator CheckYabageTransferCode(string firstOwnerId, string yabageTransferCode, Action<CheckYabageTransferCodeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = @"/startup/check_yabage_transfer_code.php";
            var args = new JsonData();
            args["first_owner_id"] = firstOwnerId;
            args["yabage_transfer_code"] = yabageTransferCode;

            string responseText = null;
            string errorText = null;
            foreach (var w in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress,
              x => responseText = x, x => errorText = x))
                yield return w;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            ParseResponse("CheckYabageTransferCode", responseText, false,
              (jsonData) => CheckYabageTransferCodeResponse.Parse(jsonData), x => success(x), error);
        }

        /// <summary>
        /// Forwards all nine request values and success, with null for error, cancel check and
        /// progress.
        /// </summary>
        public IEnumerator UserRegist(string loginToken, int cardNumber, int worldId, int? legionId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string yabageTransferCode, Action<UserRegistResponse> success)
        {
            return UserRegist(loginToken, cardNumber, worldId, legionId, directionId, deviceName, deviceToken, firstOwnerId, yabageTransferCode, success, null, null, null);
        }

        /// <summary>
        /// Registration has the most optional fields in this file. legionId, deviceToken,
        /// firstOwnerId and yabageTransferCode are each sent only when non-null, while loginToken,
        /// cardNumber, worldId, directionId and deviceName are always written.
        /// </summary>
        public IEnumerator UserRegist(string loginToken, int cardNumber, int worldId, int? legionId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string yabageTransferCode, Action<UserRegistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = @"/startup/regist.php";
            var args = new JsonData();
            args["login_token"] = loginToken;
            args["card_number"] = cardNumber;
            args["world_id"] = worldId;
            // For example, legionId = null with directionId = 2 sends direction_id 2 and no
            // legion_id key.
            if (legionId != null)
                args["legion_id"] = legionId.Value;
            args["direction_id"] = directionId;
            args["device_name"] = deviceName;
            if (deviceToken != null)
                args["device_token"] = deviceToken;
            // firstOwnerId and yabageTransferCode are guarded separately, so passing one without
            // the other sends only that one; nothing here ties the two together.
            if (firstOwnerId != null)
                args["first_owner_id"] = firstOwnerId;
            if (yabageTransferCode != null)
                args["yabage_transfer_code"] = yabageTransferCode;

            string responseText = null;
            string errorText = null;
            foreach (var w in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress,
              x => responseText = x, x => errorText = x))
                yield return w;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            ParseResponse("UserRegist", responseText, false,
              (jsonData) => UserRegistResponse.Parse(jsonData), x => success(x), error);
        }

        /// <summary>
        /// Forwards the token and world id with null for the trailing three parameters.
        /// </summary>
        public IEnumerator GetTakingOverWorld(string loginToken, int worldId, Action<GetTakingOverWorldResponse> success)
        {
            return GetTakingOverWorld(loginToken, worldId, success, null, null, null);
        }

        /// <summary>
        /// Sends the login token and a world id and returns GetTakingOverWorldResponse; both fields
        /// are always present in the request.
        /// </summary>
        public IEnumerator GetTakingOverWorld(string loginToken, int worldId, Action<GetTakingOverWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = @"/startup/taking_over_world.php";
            var args = new JsonData();
            args["login_token"] = loginToken;
            args["world_id"] = worldId;

            string responseText = null;
            string errorText = null;
            foreach (var w in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress,
              x => responseText = x, x => errorText = x))
                yield return w;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            ParseResponse("GetTakingOverWorld", responseText, false,
              (jsonData) => GetTakingOverWorldResponse.Parse(jsonData), x => success(x), error);
        }

        /// <summary>
        /// Forwards to the full overload with null error, cancel check and progress.
        /// </summary>
        public IEnumerator GetSubWorldCardCharacter(string loginToken, int subWorldId, Action<GetSubWorldCardCharacterResponse> success)
        {
            return GetSubWorldCardCharacter(loginToken, subWorldId, success, null, null, null);
        }

        /// <summary>
        /// Both fields are always written. The request uses sub_world_id, the same key style that
        /// sub_world_ids follows in the takeover registration below.
        /// </summary>
        public IEnumerator GetSubWorldCardCharacter(string loginToken, int subWorldId, Action<GetSubWorldCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = @"/startup/sub_world_card_character.php";
            var args = new JsonData();
            args["login_token"] = loginToken;
            args["sub_world_id"] = subWorldId;

            string responseText = null;
            string errorText = null;
            foreach (var w in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress,
              x => responseText = x, x => errorText = x))
                yield return w;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            ParseResponse("GetSubWorldCardCharacter", responseText, false,
              (jsonData) => GetSubWorldCardCharacterResponse.Parse(jsonData), x => success(x), error);
        }

        /// <summary>
        /// Both collections are forwarded exactly as given, including null.
        /// </summary>
        public IEnumerator TakeOverUserRegist(string loginToken, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, IEnumerable<int?> subWorldIds, IEnumerable<string> subWorldCards, Action<TakeOverUserRegistResponse> success)
        {
            return TakeOverUserRegist(loginToken, worldId, selectWorldId, directionId, deviceName, deviceToken, subWorldIds, subWorldCards, success, null, null, null);
        }

        /// <summary>
        /// Takeover registration sends two world ids, world_id and select_world_id, both required.
        /// Optional deviceToken and the two sub-world collections are added only when non-null.
        /// </summary>
        public IEnumerator TakeOverUserRegist(string loginToken, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, IEnumerable<int?> subWorldIds, IEnumerable<string> subWorldCards, Action<TakeOverUserRegistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = @"/startup/take_over_regist.php";
            var args = new JsonData();
            args["login_token"] = loginToken;
            args["world_id"] = worldId;
            args["select_world_id"] = selectWorldId;
            args["direction_id"] = directionId;
            args["device_name"] = deviceName;
            if (deviceToken != null)
                args["device_token"] = deviceToken;
            // A null collection omits the key, while an empty but non-null one is still converted
            // through the ToJsonData extension and sent.
            if (subWorldIds != null)
                args["sub_world_ids"] = subWorldIds.ToJsonData();
            // The two collections are checked independently; nothing here requires them to have
            // matching lengths or to be both present.
            if (subWorldCards != null)
                args["sub_world_cards"] = subWorldCards.ToJsonData();

            string responseText = null;
            string errorText = null;
            foreach (var w in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress,
              x => responseText = x, x => errorText = x))
                yield return w;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            ParseResponse("TakeOverUserRegist", responseText, false,
              (jsonData) => TakeOverUserRegistResponse.Parse(jsonData), x => success(x), error);
        }

        /// <summary>
        /// Forwards the birthdate string unchanged.
        /// </summary>
        public IEnumerator SetBirthdate(string birthdate, Action<SetBirthdateResponse> success)
        {
            return SetBirthdate(birthdate, success, null, null, null);
        }

        /// <summary>
        /// The only endpoint in this file under /charge/ rather than /startup/, /battle/, /war/ or
        /// /strife/.
        /// </summary>
        public IEnumerator SetBirthdate(string birthdate, Action<SetBirthdateResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = @"/charge/set_birthdate.php";
            var args = new JsonData();
            // birthdate is sent as the caller's string; no format or null check happens in this
            // method.
            args["birthdate"] = birthdate;

            string responseText = null;
            string errorText = null;
            foreach (var w in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress,
              x => responseText = x, x => errorText = x))
                yield return w;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            ParseResponse("SetBirthdate", responseText, false,
              (jsonData) => SetBirthdateResponse.Parse(jsonData), x => success(x), error);
        }

        /// <summary>
        /// Forwards the four coordinates and ids with null for the trailing three parameters.
        /// </summary>
        public IEnumerator DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchUnitResponse> success)
        {
            return DispatchUnit(unitId, moveType, targetX, targetY, success, null, null, null);
        }

        /// <summary>
        /// moveType, targetX and targetY are sent as raw ints with no range check here; the server
        /// response decides whether the move is valid.
        /// </summary>
        public IEnumerator DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The three dispatch calls send the same four fields and differ only in the path
            // prefix (/battle/, /war/, /strife/) and the response type. Calling the wrong one
            // reaches a different endpoint with an identical body.
            var path = @"/battle/dispatch_unit.php";
            var args = new JsonData();
            args["unit_id"] = unitId;
            args["move_type"] = moveType;
            args["target_x"] = targetX;
            args["target_y"] = targetY;

            string responseText = null;
            string errorText = null;
            foreach (var w in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress,
              x => responseText = x, x => errorText = x))
                yield return w;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            ParseResponse("DispatchUnit", responseText, false,
              (jsonData) => DispatchUnitResponse.Parse(jsonData), x => success(x), error);
        }

        /// <summary>
        /// Same forwarding shape as DispatchUnit.
        /// </summary>
        public IEnumerator DispatchWarUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchWarUnitResponse> success)
        {
            return DispatchWarUnit(unitId, moveType, targetX, targetY, success, null, null, null);
        }

        /// <summary>
        /// Identical request body to DispatchUnit; only the endpoint and the
        /// DispatchWarUnitResponse result differ.
        /// </summary>
        public IEnumerator DispatchWarUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchWarUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The war endpoint shares the file name dispatch_unit.php with the battle one, so the
            // directory is the only thing that tells them apart.
            var path = @"/war/dispatch_unit.php";
            var args = new JsonData();
            args["unit_id"] = unitId;
            args["move_type"] = moveType;
            args["target_x"] = targetX;
            args["target_y"] = targetY;

            string responseText = null;
            string errorText = null;
            foreach (var w in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress,
              x => responseText = x, x => errorText = x))
                yield return w;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            ParseResponse("DispatchWarUnit", responseText, false,
              (jsonData) => DispatchWarUnitResponse.Parse(jsonData), x => success(x), error);
        }

        /// <summary>
        /// Same forwarding shape as the other dispatch overloads.
        /// </summary>
        public IEnumerator DispatchStrifeUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchStrifeUnitResponse> success)
        {
            return DispatchStrifeUnit(unitId, moveType, targetX, targetY, success, null, null, null);
        }

        /// <summary>
        /// Third dispatch variant, with the same four always-sent ints and
        /// DispatchStrifeUnitResponse as the result.
        /// </summary>
        public IEnumerator DispatchStrifeUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchStrifeUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Strife endpoint, again distinguished from the others only by its directory.
            var path = @"/strife/dispatch_unit.php";
            var args = new JsonData();
            args["unit_id"] = unitId;
            args["move_type"] = moveType;
            args["target_x"] = targetX;
            args["target_y"] = targetY;

            string responseText = null;
            string errorText = null;
            foreach (var w in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress,
              x => responseText = x, x => errorText = x))
                yield return w;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            ParseResponse("DispatchStrifeUnit", responseText, false,
              (jsonData) => DispatchStrifeUnitResponse.Parse(jsonData), x => success(x), error);
        }

        /// <summary>
        /// Forwards the village id and target cell with nulls for error, cancel check and progress.
        /// </summary>
        public IEnumerator GetUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetUnitTroopStatusResponse> success)
        {
            return GetUnitTroopStatus(villageId, targetX, targetY, success, null, null, null);
        }

        /// <summary>
        /// Queries troop status for a village at a target cell; all three ints are always written.
        /// </summary>
        public IEnumerator GetUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The three troop-status calls follow the same pattern as the dispatch calls: the body
            // is the same and the endpoint comes from the /battle/, /war/ or /strife/ prefix.
            var path = @"/battle/unit_troop_status.php";
            var args = new JsonData();
            args["village_id"] = villageId;
            args["target_x"] = targetX;
            args["target_y"] = targetY;

            string responseText = null;
            string errorText = null;
            foreach (var w in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress,
              x => responseText = x, x => errorText = x))
                yield return w;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            ParseResponse("GetUnitTroopStatus", responseText, false,
              (jsonData) => GetUnitTroopStatusResponse.Parse(jsonData), x => success(x), error);
        }

        /// <summary>
        /// Same forwarding shape as GetUnitTroopStatus.
        /// </summary>
        public IEnumerator GetWarUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetWarUnitTroopStatusResponse> success)
        {
            return GetWarUnitTroopStatus(villageId, targetX, targetY, success, null, null, null);
        }

        /// <summary>
        /// War counterpart of GetUnitTroopStatus, with an identical body and a
        /// GetWarUnitTroopStatusResponse result.
        /// </summary>
        public IEnumerator GetWarUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetWarUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Only the /war/ prefix separates this endpoint from the battle troop-status one.
            var path = @"/war/unit_troop_status.php";
            var args = new JsonData();
            args["village_id"] = villageId;
            args["target_x"] = targetX;
            args["target_y"] = targetY;

            string responseText = null;
            string errorText = null;
            foreach (var w in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress,
              x => responseText = x, x => errorText = x))
                yield return w;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            ParseResponse("GetWarUnitTroopStatus", responseText, false,
              (jsonData) => GetWarUnitTroopStatusResponse.Parse(jsonData), x => success(x), error);
        }

        /// <summary>
        /// Returns the seven-argument overload's iterator with null for error, cancel check and
        /// progress, so ErrorHandler handles any failure.
        /// </summary>
        public IEnumerator GetStrifeUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetStrifeUnitTroopStatusResponse> success)
        {
            return GetStrifeUnitTroopStatus(villageId, targetX, targetY, success, null, null, null);
        }
    }
}
