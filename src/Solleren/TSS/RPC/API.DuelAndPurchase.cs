/*
 * Client-side calls for duel, league, battle-report, purchase and lot endpoints, each written as a
 * coroutine that returns IEnumerator. Each full overload builds a JsonData argument object and
 * posts it to BaseUrl plus a fixed path through PostTextFromWww, yielding every step back to the
 * caller. Two callbacks store either the response text or an error message in locals. When the
 * transfer finishes, a null error handler is replaced by ErrorHandler. Transport errors go to that
 * handler with the TIMEOUT code; otherwise ParseResponse turns the text into a typed response for
 * success, and the short overloads pass null for the error handler, the cancel check and the
 * progress reporter.
 */
using System.Collections;

namespace Solleren.TSS.RPC
{
    public partial class API : APIInterface, IResponseRaiser
    {
        /// <summary>
        /// Has only the full signature, so callers pass all three optional delegates themselves; a
        /// null error falls back to ErrorHandler further down. Nothing runs when the method is
        /// called: the iterator body starts on the first MoveNext, usually from a coroutine runner
        /// such as Unity's StartCoroutine.
        /// </summary>
        public IEnumerator DissolveDuel(System.Action<DissolveDuelResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The path is joined to BaseUrl by plain concatenation with a leading slash, so a
            // BaseUrl that already ends in '/' would give a doubled slash in the URL.
            string path = "/pvp/dissolve_duel.php";
            // Stays empty because this endpoint takes no parameters. It is still posted, and
            // args.ToJson() also puts it into the debug error text.
            LitJson.Solleren.JsonData args = new LitJson.Solleren.JsonData();

            // Only the success callback given to PostTextFromWww writes this; it stays null if
            // that callback is never invoked.
            string responseJson = null;
            // The null check on this value after the loop is the only thing that chooses between
            // the error branch and the parse branch. Any non-null text, even an empty string,
            // counts as a failure.
            string errorText = null;

            // Every step of the inner enumerator is passed straight back out, so whatever drives
            // this coroutine also drives the HTTP transfer, including its progress and cancel
            // checks. The code after the loop runs only once the inner sequence is exhausted, and
            // it expects the callbacks to have recorded the outcome by then.
            foreach (var e in
                PostTextFromWww(
                    BaseUrl + path,
                    args,
                    false,
                    throwIfCancelRequested,
                    reportProgress,
                    response => responseJson = response,
                    message => errorText = message
                )
            ) { yield return e; }
            
            // The fallback is chosen after the request finishes, not when the call starts, so
            // ErrorHandler is read at completion time. The same resolved handler is later passed
            // to ParseResponse, which keeps transport and parse reporting on one delegate.
            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                // Every transport failure is reported with the TIMEOUT code, whatever the
                // underlying cause, and the third argument is always null here. In release builds
                // the message is just DefaultErrorMessage. In debug builds, a newline, the full
                // URL, a space, the serialized arguments, another newline and the raw error text
                // are appended.
                error(
                    TIMEOUT,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                        "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText :
                        string.Empty
                    ),
                    null
                );
            }
            else {
                // The first argument names the call for ParseResponse. The lambda maps parsed
                // JsonData to the typed response. The boolean is passed as false here, as it is in
                // every call in this file.
                ParseResponse<DissolveDuelResponse>(
                    "DissolveDuel",
                    responseJson,
                    false,
                    jsonData => DissolveDuelResponse.Parse(jsonData),
                    (x) => {
                        // The wrapper calls success directly with no null check, so callers must
                        // always pass a non-null success delegate.
                        success(x);
                    },
                    error
                );
            }
        }
        
        /// <summary>
        /// チェインバトルでのデュエル開始時にリクエストします
        /// </summary>
        public IEnumerator RegisterChainDuel(System.Collections.Generic.IEnumerable<DuelDeck> deck, System.Action<RegisterChainDuelResponse> success)
        {
            // Returns the full overload's iterator without starting it, so no request is sent
            // until the caller enumerates the result. The chain-battle variants differ from plain
            // duels only in their endpoint path and in the deck argument sent here.
            return RegisterChainDuel(deck, success, null, null, null);
        }
        /// <summary>
        /// チェインバトルでのデュエル開始時にリクエストします
        /// </summary>
        public IEnumerator RegisterChainDuel(System.Collections.Generic.IEnumerable<DuelDeck> deck, System.Action<RegisterChainDuelResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/pvp/register_chain_duel.php";
            LitJson.Solleren.JsonData args = new LitJson.Solleren.JsonData();
            // Because the enclosing method is an iterator, the deck is converted only on the first
            // MoveNext. Changes made to the sequence between the call and the coroutine's start
            // are therefore still sent. This conversion takes no argument, unlike the int and
            // string lists elsewhere, which pass null.
            args["deck"] = deck.ToJsonData(
                );

            string responseJson = null;
            string errorText = null;

            foreach (var e in
                PostTextFromWww(
                    BaseUrl + path,
                    args,
                    false,
                    throwIfCancelRequested,
                    reportProgress,
                    response => responseJson = response,
                    message => errorText = message
                )
            ) { yield return e; }
            
            // Same completion-time fallback as every other call: a null handler from the short
            // overload becomes ErrorHandler here.
            if (error == null) {
                error = ErrorHandler;
            }

            // For a chain-duel registration, the debug-build message carries the whole serialized
            // deck list. It can be long for large decks, but it never appears in release builds.
            if (errorText != null) {
                error(
                    TIMEOUT,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                        "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText :
                        string.Empty
                    ),
                    null
                );
            }
            else {
                ParseResponse<RegisterChainDuelResponse>(
                    "RegisterChainDuel",
                    responseJson,
                    false,
                    jsonData => RegisterChainDuelResponse.Parse(jsonData),
                    (x) => {
                        // Reached only when no transport error text was recorded; whether
                        // ParseResponse calls this or the error handler depends on how the
                        // response text parses.
                        success(x);
                    },
                    error
                );
            }
        }
        
        /// <summary>
        /// The shortest public form: it forwards with null for error, cancel check and progress.
        /// Like every short overload here, it just returns the full overload's enumerator.
        /// </summary>
        public IEnumerator DissolveChainDuel(System.Action<DissolveChainDuelResponse> success)
        {
            return DissolveChainDuel(success, null, null, null);
        }
        /// <summary>
        /// Builds no parameters, like DissolveDuel, and differs from it only in the endpoint path
        /// and the response type it parses.
        /// </summary>
        public IEnumerator DissolveChainDuel(System.Action<DissolveChainDuelResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/pvp/dissolve_chain_duel.php";
            LitJson.Solleren.JsonData args = new LitJson.Solleren.JsonData();

            string responseJson = null;
            string errorText = null;

            foreach (var e in
                PostTextFromWww(
                    BaseUrl + path,
                    args,
                    false,
                    throwIfCancelRequested,
                    reportProgress,
                    response => responseJson = response,
                    message => errorText = message
                )
            ) { yield return e; }
            
            // Resolving the handler after the loop also covers a caller who passed null explicitly
            // to the full overload, not only the short overload.
            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error(
                    TIMEOUT,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                        "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText :
                        string.Empty
                    ),
                    null
                );
            }
            else {
                ParseResponse<DissolveChainDuelResponse>(
                    "DissolveChainDuel",
                    responseJson,
                    false,
                    jsonData => DissolveChainDuelResponse.Parse(jsonData),
                    (x) => {
                        // The parsed DissolveChainDuelResponse is handed over unchanged; no
                        // further checks are made on it before the callback.
                        success(x);
                    },
                    error
                );
            }
        }
        
        /// <summary>
        /// デュエルの終了に伴う報酬を受け取る際に使用する
        /// </summary>
        public IEnumerator AcquireReward(System.Collections.Generic.IEnumerable<int> duelId, System.Action<AcquireRewardResponse> success)
        {
            // Takes a sequence of duel ids, not a single one, so a reward request can cover
            // several finished duels in one post.
            return AcquireReward(duelId, success, null, null, null);
        }
        /// <summary>
        /// デュエルの終了に伴う報酬を受け取る際に使用する
        /// </summary>
        public IEnumerator AcquireReward(System.Collections.Generic.IEnumerable<int> duelId, System.Action<AcquireRewardResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/pvp/acquire_reward_duel.php";
            LitJson.Solleren.JsonData args = new LitJson.Solleren.JsonData();
            // The enumerable becomes a JSON array under duel_id. For ids 3 and 7, the array holds
            // 3 then 7 in enumeration order. An empty sequence is still sent, as an empty list.
            args["duel_id"] = duelId.ToJsonData<int>(
                 null
            );

            string responseJson = null;
            string errorText = null;

            foreach (var e in
                PostTextFromWww(
                    BaseUrl + path,
                    args,
                    false,
                    throwIfCancelRequested,
                    reportProgress,
                    response => responseJson = response,
                    message => errorText = message
                )
            ) { yield return e; }
            
            // A shared ErrorHandler from the API instance applies whenever the caller supplied
            // none, so reward-claim failures are still reported somewhere.
            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error(
                    TIMEOUT,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                        "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText :
                        string.Empty
                    ),
                    null
                );
            }
            else {
                // The name passed here matches the method name, not the endpoint file name
                // acquire_reward_duel.php. The two strings are kept independently.
                ParseResponse<AcquireRewardResponse>(
                    "AcquireReward",
                    responseJson,
                    false,
                    jsonData => AcquireRewardResponse.Parse(jsonData),
                    (x) => {
                        success(x);
                    },
                    error
                );
            }
        }
        
        public IEnumerator GetLeagueDuelMemberOrderInfo(System.Action<GetLeagueDuelMemberOrderInfoResponse> success)
        {
            // Forwards with null for error, cancel check and progress. No parameters are sent,
            // because the member-order info is requested without arguments.
            return GetLeagueDuelMemberOrderInfo(success, null, null, null);
        }
        public IEnumerator GetLeagueDuelMemberOrderInfo(System.Action<GetLeagueDuelMemberOrderInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The endpoint file name differs from the method name; the path string alone decides
            // where the request goes.
            string path = "/pvp/league_duel_member_info.php";
            LitJson.Solleren.JsonData args = new LitJson.Solleren.JsonData();

            string responseJson = null;
            string errorText = null;

            foreach (var e in
                PostTextFromWww(
                    BaseUrl + path,
                    args,
                    false,
                    throwIfCancelRequested,
                    reportProgress,
                    response => responseJson = response,
                    message => errorText = message
                )
            ) { yield return e; }
            
            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                // The request sends only an empty argument object, so in debug builds the message
                // mainly identifies the URL and the raw error text.
                error(
                    TIMEOUT,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                        "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText :
                        string.Empty
                    ),
                    null
                );
            }
            else {
                ParseResponse<GetLeagueDuelMemberOrderInfoResponse>(
                    "GetLeagueDuelMemberOrderInfo",
                    responseJson,
                    false,
                    jsonData => GetLeagueDuelMemberOrderInfoResponse.Parse(jsonData),
                    (x) => {
                        success(x);
                    },
                    error
                );
            }
        }
        
        public IEnumerator RegisterLeagueDuelMemberInfo(System.Collections.Generic.IEnumerable<int> userIds, System.Action<RegisterLeagueDuelMemberInfoResponse> success)
        {
            // Forwards the user id list unchanged. The sequence is not copied, so it is enumerated
            // later, when the coroutine runs.
            return RegisterLeagueDuelMemberInfo(userIds, success, null, null, null);
        }
        public IEnumerator RegisterLeagueDuelMemberInfo(System.Collections.Generic.IEnumerable<int> userIds, System.Action<RegisterLeagueDuelMemberInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/pvp/register_league_duel_member_info.php";
            LitJson.Solleren.JsonData args = new LitJson.Solleren.JsonData();
            // The ids are sent as a JSON array in enumeration order under user_ids. The code does
            // not check that they are unique or that the sequence is non-empty.
            args["user_ids"] = userIds.ToJsonData<int>(
                 null
            );

            string responseJson = null;
            string errorText = null;

            foreach (var e in
                PostTextFromWww(
                    BaseUrl + path,
                    args,
                    false,
                    throwIfCancelRequested,
                    reportProgress,
                    response => responseJson = response,
                    message => errorText = message
                )
            ) { yield return e; }
            
            // From here on, handling is the same as in every other call: fallback handler, then
            // transport error or parse.
            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error(
                    TIMEOUT,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                        "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText :
                        string.Empty
                    ),
                    null
                );
            }
            else {
                ParseResponse<RegisterLeagueDuelMemberInfoResponse>(
                    "RegisterLeagueDuelMemberInfo",
                    responseJson,
                    false,
                    jsonData => RegisterLeagueDuelMemberInfoResponse.Parse(jsonData),
                    (x) => {
                        // Delivers the RegisterLeagueDuelMemberInfoResponse produced by its static
                        // Parse, unchanged.
                        success(x);
                    },
                    error
                );
            }
        }
        
        public IEnumerator GetBattleReport(int reportId, System.Action<GetBattleReportResponse> success)
        {
            // Convenience form for fetching one battle report by its numeric id.
            return GetBattleReport(reportId, success, null, null, null);
        }
        public IEnumerator GetBattleReport(int reportId, System.Action<GetBattleReportResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/battle/get_report.php";
            LitJson.Solleren.JsonData args = new LitJson.Solleren.JsonData();
            // The explicit conversion stores the int as a JSON number. With reportId 42, the
            // posted object has report_id set to 42, and the debug error text shows that value
            // after the URL.
            args["report_id"] = (LitJson.Solleren.JsonData)reportId;

            string responseJson = null;
            string errorText = null;

            foreach (var e in
                PostTextFromWww(
                    BaseUrl + path,
                    args,
                    false,
                    throwIfCancelRequested,
                    reportProgress,
                    response => responseJson = response,
                    message => errorText = message
                )
            ) { yield return e; }
            
            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error(
                    TIMEOUT,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                        "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText :
                        string.Empty
                    ),
                    null
                );
            }
            else {
                // Battle reports come from the /battle path group rather than /pvp; only the path
                // and the parsed type distinguish this call.
                ParseResponse<GetBattleReportResponse>(
                    "GetBattleReport",
                    responseJson,
                    false,
                    jsonData => GetBattleReportResponse.Parse(jsonData),
                    (x) => {
                        success(x);
                    },
                    error
                );
            }
        }
        
        /// <summary>
        /// CPをチャージします
        /// </summary>
        public IEnumerator ChargeCP(string appleReceipt, System.Action<ChargeCPResponse> success)
        {
            // Forwards the receipt string unchanged, with null error, cancel check and progress.
            return ChargeCP(appleReceipt, success, null, null, null);
        }
        /// <summary>
        /// CPをチャージします
        /// </summary>
        public IEnumerator ChargeCP(string appleReceipt, System.Action<ChargeCPResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/charge/charge_cp.php";
            LitJson.Solleren.JsonData args = new LitJson.Solleren.JsonData();
            // The receipt is stored as a JSON string value and sent as-is. It is not checked for
            // null or empty here, and in debug builds args.ToJson() copies it into the error
            // message.
            args["apple_receipt"] = (LitJson.Solleren.JsonData)appleReceipt;

            string responseJson = null;
            string errorText = null;

            foreach (var e in
                PostTextFromWww(
                    BaseUrl + path,
                    args,
                    false,
                    throwIfCancelRequested,
                    reportProgress,
                    response => responseJson = response,
                    message => errorText = message
                )
            ) { yield return e; }
            
            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                // The TIMEOUT code is used for a charge request's transport failure too. The
                // handler alone cannot tell whether the server received the charge.
                error(
                    TIMEOUT,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                        "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText :
                        string.Empty
                    ),
                    null
                );
            }
            else {
                ParseResponse<ChargeCPResponse>(
                    "ChargeCP",
                    responseJson,
                    false,
                    jsonData => ChargeCPResponse.Parse(jsonData),
                    (x) => {
                        success(x);
                    },
                    error
                );
            }
        }
        
        /// <summary>
        /// 友達紹介報酬の譲渡をリクエストします。
        /// </summary>
        public IEnumerator TransferOfferReward(string firstOwnerId, int worldId, System.Action<TransferOfferRewardResponse> success)
        {
            // Passes both identifiers through unchanged, with null error, cancel check and
            // progress.
            return TransferOfferReward(firstOwnerId, worldId, success, null, null, null);
        }
        /// <summary>
        /// 友達紹介報酬の譲渡をリクエストします。
        /// </summary>
        public IEnumerator TransferOfferReward(string firstOwnerId, int worldId, System.Action<TransferOfferRewardResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/charge/transfer_offer_reward.php";
            LitJson.Solleren.JsonData args = new LitJson.Solleren.JsonData();
            // Two scalar parameters are written as separate keys, first_owner_id as a JSON string
            // and world_id as a JSON number.
            args["first_owner_id"] = (LitJson.Solleren.JsonData)firstOwnerId;
            args["world_id"] = (LitJson.Solleren.JsonData)worldId;

            string responseJson = null;
            string errorText = null;

            foreach (var e in
                PostTextFromWww(
                    BaseUrl + path,
                    args,
                    false,
                    throwIfCancelRequested,
                    reportProgress,
                    response => responseJson = response,
                    message => errorText = message
                )
            ) { yield return e; }
            
            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error(
                    TIMEOUT,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                        "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText :
                        string.Empty
                    ),
                    null
                );
            }
            else {
                // The parsed TransferOfferRewardResponse goes to success. Any transport error text
                // skips this branch entirely.
                ParseResponse<TransferOfferRewardResponse>(
                    "TransferOfferReward",
                    responseJson,
                    false,
                    jsonData => TransferOfferRewardResponse.Parse(jsonData),
                    (x) => {
                        success(x);
                    },
                    error
                );
            }
        }
        
        /// <summary>
        /// スタンドアップデッキコストを購入
        /// </summary>
        public IEnumerator PurchaseUpDeckCost(int upDeckCostIndex, int chargeItemId, System.Action<PurchaseUpDeckCostResponse> success)
        {
            // Both int arguments are forwarded unchanged. No range checks are made here, so an
            // out-of-range index still reaches the server.
            return PurchaseUpDeckCost(upDeckCostIndex, chargeItemId, success, null, null, null);
        }
        /// <summary>
        /// スタンドアップデッキコストを購入
        /// </summary>
        public IEnumerator PurchaseUpDeckCost(int upDeckCostIndex, int chargeItemId, System.Action<PurchaseUpDeckCostResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/charge/up_deck_cost.php";
            LitJson.Solleren.JsonData args = new LitJson.Solleren.JsonData();
            // The index and the charge item id are sent together, so the server receives which
            // cost step is being bought and which charge item is used.
            args["up_deck_cost_index"] = (LitJson.Solleren.JsonData)upDeckCostIndex;
            args["charge_item_id"] = (LitJson.Solleren.JsonData)chargeItemId;

            string responseJson = null;
            string errorText = null;

            foreach (var e in
                PostTextFromWww(
                    BaseUrl + path,
                    args,
                    false,
                    throwIfCancelRequested,
                    reportProgress,
                    response => responseJson = response,
                    message => errorText = message
                )
            ) { yield return e; }
            
            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error(
                    TIMEOUT,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                        "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText :
                        string.Empty
                    ),
                    null
                );
            }
            else {
                ParseResponse<PurchaseUpDeckCostResponse>(
                    "PurchaseUpDeckCost",
                    responseJson,
                    false,
                    jsonData => PurchaseUpDeckCostResponse.Parse(jsonData),
                    (x) => {
                        // Called only after a successful parse of the purchase response. A
                        // transport error means this callback is never invoked for the request.
                        success(x);
                    },
                    error
                );
            }
        }
        
        public IEnumerator PurchaseUpMaxCardNum(int quantity, System.Action<PurchaseUpMaxCardNumResponse> success)
        {
            // Forwards quantity unchanged, with null error, cancel check and progress.
            return PurchaseUpMaxCardNum(quantity, success, null, null, null);
        }
        public IEnumerator PurchaseUpMaxCardNum(int quantity, System.Action<PurchaseUpMaxCardNumResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/charge/up_max_card_num.php";
            LitJson.Solleren.JsonData args = new LitJson.Solleren.JsonData();
            // Zero or negative quantities are sent exactly as given, because nothing on this side
            // validates the value.
            args["quantity"] = (LitJson.Solleren.JsonData)quantity;

            string responseJson = null;
            string errorText = null;

            foreach (var e in
                PostTextFromWww(
                    BaseUrl + path,
                    args,
                    false,
                    throwIfCancelRequested,
                    reportProgress,
                    response => responseJson = response,
                    message => errorText = message
                )
            ) { yield return e; }
            
            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error(
                    TIMEOUT,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                        "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText :
                        string.Empty
                    ),
                    null
                );
            }
            else {
                ParseResponse<PurchaseUpMaxCardNumResponse>(
                    "PurchaseUpMaxCardNum",
                    responseJson,
                    false,
                    jsonData => PurchaseUpMaxCardNumResponse.Parse(jsonData),
                    (x) => {
                        success(x);
                    },
                    error
                );
            }
        }
        
        /// <summary>
        /// 各種アイテムを購入
        /// </summary>
        public IEnumerator PurchaseChargeItem(int chargeItemId, System.Action<PurchaseChargeItemResponse> success)
        {
            // Single-item purchase by charge item id, with no quantity parameter unlike
            // PurchaseUpMaxCardNum.
            return PurchaseChargeItem(chargeItemId, success, null, null, null);
        }
        /// <summary>
        /// 各種アイテムを購入
        /// </summary>
        public IEnumerator PurchaseChargeItem(int chargeItemId, System.Action<PurchaseChargeItemResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/charge/buy_item.php";
            LitJson.Solleren.JsonData args = new LitJson.Solleren.JsonData();
            // The same charge_item_id key as in PurchaseUpDeckCost, sent here on its own to the
            // buy_item endpoint.
            args["charge_item_id"] = (LitJson.Solleren.JsonData)chargeItemId;

            string responseJson = null;
            string errorText = null;

            foreach (var e in
                PostTextFromWww(
                    BaseUrl + path,
                    args,
                    false,
                    throwIfCancelRequested,
                    reportProgress,
                    response => responseJson = response,
                    message => errorText = message
                )
            ) { yield return e; }
            
            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error(
                    TIMEOUT,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                        "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText :
                        string.Empty
                    ),
                    null
                );
            }
            else {
                ParseResponse<PurchaseChargeItemResponse>(
                    "PurchaseChargeItem",
                    responseJson,
                    false,
                    jsonData => PurchaseChargeItemResponse.Parse(jsonData),
                    (x) => {
                        success(x);
                    },
                    error
                );
            }
        }
        
        /// <summary>
        /// CPをGooglePlayで購入
        /// </summary>
        public IEnumerator ChargeCpForGooglePlay(System.Collections.Generic.IEnumerable<string> signedData, System.Collections.Generic.IEnumerable<string> signature, System.Action<ChargeCpForGooglePlayResponse> success)
        {
            // Both sequences are forwarded unchanged and enumerated only when the coroutine runs.
            return ChargeCpForGooglePlay(signedData, signature, success, null, null, null);
        }
        /// <summary>
        /// CPをGooglePlayで購入
        /// </summary>
        public IEnumerator ChargeCpForGooglePlay(System.Collections.Generic.IEnumerable<string> signedData, System.Collections.Generic.IEnumerable<string> signature, System.Action<ChargeCpForGooglePlayResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/charge/charge_cp_for_googleplay.php";
            LitJson.Solleren.JsonData args = new LitJson.Solleren.JsonData();
            // signed_data and signature are built as two independent arrays. The code does not
            // check that they have equal length or pair their entries.
            args["signed_data"] = signedData.ToJsonData<string>(
                 null
            );
            // The same null argument to ToJsonData is passed as for signed_data; each list keeps
            // its own enumeration order.
            args["signature"] = signature.ToJsonData<string>(
                 null
            );

            string responseJson = null;
            string errorText = null;

            foreach (var e in
                PostTextFromWww(
                    BaseUrl + path,
                    args,
                    false,
                    throwIfCancelRequested,
                    reportProgress,
                    response => responseJson = response,
                    message => errorText = message
                )
            ) { yield return e; }
            
            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error(
                    TIMEOUT,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                        "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText :
                        string.Empty
                    ),
                    null
                );
            }
            else {
                ParseResponse<ChargeCpForGooglePlayResponse>(
                    "ChargeCpForGooglePlay",
                    responseJson,
                    false,
                    jsonData => ChargeCpForGooglePlayResponse.Parse(jsonData),
                    (x) => {
                        // The result of ChargeCpForGooglePlayResponse.Parse is passed through
                        // without further checks.
                        success(x);
                    },
                    error
                );
            }
        }
        
        /// <summary>
        /// CPをAmazonで購入
        /// </summary>
        public IEnumerator ChargeCpForAmazonAppstore(string amazonUserId, System.Collections.Generic.IEnumerable<string> receiptId, System.Action<ChargeCpForAmazonAppstoreResponse> success)
        {
            // Forwards the user id string and the receipt id list unchanged.
            return ChargeCpForAmazonAppstore(amazonUserId, receiptId, success, null, null, null);
        }
        /// <summary>
        /// CPをAmazonで購入
        /// </summary>
        public IEnumerator ChargeCpForAmazonAppstore(string amazonUserId, System.Collections.Generic.IEnumerable<string> receiptId, System.Action<ChargeCpForAmazonAppstoreResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/charge/charge_cp_for_amazon_appstore.php";
            LitJson.Solleren.JsonData args = new LitJson.Solleren.JsonData();
            // A single string under amazon_user_id, sent alongside a list of receipt ids, so
            // several receipts can be submitted for one user in a single request.
            args["amazon_user_id"] = (LitJson.Solleren.JsonData)amazonUserId;
            // Converted as a string list in enumeration order. An empty sequence still produces
            // the key, with an empty array.
            args["receipt_id"] = receiptId.ToJsonData<string>(
                 null
            );

            string responseJson = null;
            string errorText = null;

            foreach (var e in
                PostTextFromWww(
                    BaseUrl + path,
                    args,
                    false,
                    throwIfCancelRequested,
                    reportProgress,
                    response => responseJson = response,
                    message => errorText = message
                )
            ) { yield return e; }
            
            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error(
                    TIMEOUT,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                        "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText :
                        string.Empty
                    ),
                    null
                );
            }
            else {
                ParseResponse<ChargeCpForAmazonAppstoreResponse>(
                    "ChargeCpForAmazonAppstore",
                    responseJson,
                    false,
                    jsonData => ChargeCpForAmazonAppstoreResponse.Parse(jsonData),
                    (x) => {
                        // Receives the parsed ChargeCpForAmazonAppstoreResponse.
                        success(x);
                    },
                    error
                );
            }
        }
        
        /// <summary>
        /// ロット情報を取得
        /// </summary>
        public IEnumerator GetLotInfo(System.Action<GetLotInfoResponse> success)
        {
            // Forwards with null error, cancel check and progress; no arguments are needed to list
            // lot information.
            return GetLotInfo(success, null, null, null);
        }
        /// <summary>
        /// ロット情報を取得
        /// </summary>
        public IEnumerator GetLotInfo(System.Action<GetLotInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // Lot calls use the /lot path group, and both GetLotInfo and DrawLot post to it with
            // the same transport and error handling.
            string path = "/lot/lot_info.php";
            LitJson.Solleren.JsonData args = new LitJson.Solleren.JsonData();

            string responseJson = null;
            string errorText = null;

            foreach (var e in
                PostTextFromWww(
                    BaseUrl + path,
                    args,
                    false,
                    throwIfCancelRequested,
                    reportProgress,
                    response => responseJson = response,
                    message => errorText = message
                )
            ) { yield return e; }
            
            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error(
                    TIMEOUT,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                        "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText :
                        string.Empty
                    ),
                    null
                );
            }
            else {
                ParseResponse<GetLotInfoResponse>(
                    "GetLotInfo",
                    responseJson,
                    false,
                    jsonData => GetLotInfoResponse.Parse(jsonData),
                    (x) => {
                        success(x);
                    },
                    error
                );
            }
        }
        
        /// <summary>
        /// ロットを引く
        /// </summary>
        public IEnumerator DrawLot(int? lotId, int continueCount, System.Collections.Generic.IEnumerable<int?> sellCardId, System.Action<DrawLotResponse> success)
        {
            // All three lot arguments are forwarded unchanged. lotId and sellCardId may be null,
            // and the full overload handles those cases.
            return DrawLot(lotId, continueCount, sellCardId, success, null, null, null);
        }
        /// <summary>
        /// ロットを引く
        /// </summary>
        public IEnumerator DrawLot(int? lotId, int continueCount, System.Collections.Generic.IEnumerable<int?> sellCardId, System.Action<DrawLotResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/lot/draw.php";
            LitJson.Solleren.JsonData args = new LitJson.Solleren.JsonData();
            // With no value, lot_id is left out of the object entirely instead of being sent as
            // JSON null. For example, DrawLot(null, 1, null, ...) posts only continue_count.
            if (lotId.HasValue) {
                args["lot_id"] = (LitJson.Solleren.JsonData)lotId.Value;
            }
            // continue_count is always present, whatever the nullable arguments hold.
            args["continue_count"] = (LitJson.Solleren.JsonData)continueCount;
            // A null sequence omits sell_card_id entirely, while an empty sequence still sends the
            // key with an empty array. Entries are int?, so single elements may be null within the
            // list.
            if (sellCardId != null) {
                args["sell_card_id"] = sellCardId.ToJsonData<int?>(
                     null
                );
            }

            string responseJson = null;
            string errorText = null;

            foreach (var e in
                PostTextFromWww(
                    BaseUrl + path,
                    args,
                    false,
                    throwIfCancelRequested,
                    reportProgress,
                    response => responseJson = response,
                    message => errorText = message
                )
            ) { yield return e; }
            
            if (error == null) {
                error = ErrorHandler;
            }

            // In debug builds, the message shows exactly which optional keys were included,
            // because it prints the args object as built above.
            if (errorText != null) {
                error(
                    TIMEOUT,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                        "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText :
                        string.Empty
                    ),
                    null
                );
            }
            else {
                ParseResponse<DrawLotResponse>(
                    "DrawLot",
                    responseJson,
                    false,
                    jsonData => DrawLotResponse.Parse(jsonData),
                    (x) => {
                        // The parsed DrawLotResponse reaches success only when PostTextFromWww
                        // reported no error text.
                        success(x);
                    },
                    error
                );
            }
        }
        
        /// <summary>
        /// 引いたらツイート
        /// </summary>
        public IEnumerator TweetLotResult(int lotId, System.Collections.Generic.IEnumerable<TweetLotCard> card, System.Action<TweetLotResultResponse> success)
        {
            // Short form that forwards with null error, cancel check and progress. Here lotId is a
            // plain int, unlike the nullable lotId that DrawLot accepts.
            return TweetLotResult(lotId, card, success, null, null, null);
        }
    }
}
