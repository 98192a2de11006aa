/*
 * Wraps server endpoints for troop queues, cards and skill stock as Unity coroutines that post
 * JSON and return typed responses. Each full overload puts its arguments into a JsonData and runs
 * PostTextFromWww against BaseUrl plus a fixed path, yielding each step it produces. The transfer
 * hands back either body text or error text through two callbacks. When the transfer ends, error
 * text goes to the error handler; otherwise the body goes to ParseResponse with the matching
 * response type's Parse and the caller's success callback. The short overloads pass null for the
 * error handler, the cancel check and the progress reporter, and a null handler is replaced by
 * ErrorHandler.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public partial class API : APIInterface, IResponseRaiser
{
    /// <summary>
    /// This method is an iterator, so nothing is sent until a caller enumerates it, for example
    /// with StartCoroutine. The success or error callback runs only after the inner transfer has
    /// finished. The village id and both coordinates are sent as given, with no range check here.
    /// </summary>
    public IEnumerator GetStrifeUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetStrifeUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Prepare args and response
        string path = "/strife/unit_troop_status.php";
        // Each key set on args becomes a JSON field name in the request body, so renaming a key
        // changes what the endpoint receives.
        var args = new JsonData();
        args["village_id"] = villageId;
        args["target_x"] = targetX;
        // A target at 0,0 is sent as two zero-valued fields, not left out.
        args["target_y"] = targetY;

        // The callbacks passed to PostTextFromWww capture these locals. The checks below read them
        // only after the loop has finished, so a check moved inside the loop would find them still
        // null.
        string text = null;
        string errorText = null;

        // Send request
        foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

        // Parse response
        if (error == null) error = ErrorHandler;
        // Any error text from the transfer is reported under the API.TIMEOUT code. In a debug
        // build the message also gets the full URL, the args JSON and the raw error text on their
        // own lines. In a release build an empty string is appended, so only DefaultErrorMessage
        // is shown.
        if (errorText != null) error(API.TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        else this.ParseResponse<GetStrifeUnitTroopStatusResponse>("GetStrifeUnitTroopStatus", text, false,
            jsonData => GetStrifeUnitTroopStatusResponse.Parse(jsonData), x => success(x), error);
    }

    /// <summary>
    /// Convenience form that forwards to the full overload with no error handler, no cancel check
    /// and no progress reporter.
    /// </summary>
    public IEnumerator CancelQueueBattle(int queueId, Action<CancelQueueBattleResponse> success)
    {
        // The full overload is an iterator, so this line returns its enumerator without starting
        // the request; the result still has to be run as a coroutine.
        return CancelQueueBattle(queueId, success, null, null, null);
    }

    /// <summary>
    /// Follows the same request and parse flow as the other calls, posting only a queue id to the
    /// battle cancel path.
    /// </summary>
    public IEnumerator CancelQueueBattle(int queueId, Action<CancelQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Prepare args and response
        string path = "/battle/cancel.php";
        var args = new JsonData();
        // The queue id goes out unchanged; a zero or negative id is not rejected before sending.
        args["queue_id"] = queueId;

        string text = null;
        string errorText = null;

        // Send request
        foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

        // Parse response
        if (error == null) error = ErrorHandler;
        // Worked case with queueId 42 in a debug build: the message is DefaultErrorMessage, a
        // newline, BaseUrl plus "/battle/cancel.php", a space, the args JSON holding queue_id 42,
        // a newline, then the transfer's error text.
        if (errorText != null) error(API.TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        else this.ParseResponse<CancelQueueBattleResponse>("CancelQueueBattle", text, false,
            jsonData => CancelQueueBattleResponse.Parse(jsonData), x => success(x), error);
    }

    /// <summary>
    /// Forwards to the full CancelWarQueueBattle with null for the handler, cancel check and
    /// progress reporter.
    /// </summary>
    public IEnumerator CancelWarQueueBattle(int queueId, Action<CancelWarQueueBattleResponse> success)
    {
        return CancelWarQueueBattle(queueId, success, null, null, null);
    }

    /// <summary>
    /// Differs from CancelQueueBattle only in its path and response type; both send only queue_id.
    /// </summary>
    public IEnumerator CancelWarQueueBattle(int queueId, Action<CancelWarQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Prepare args and response
        string path = "/war/cancel.php";
        var args = new JsonData();
        args["queue_id"] = queueId;

        // Starts null so that, after the transfer, only the callback that actually ran leaves a
        // value here.
        string text = null;
        string errorText = null;

        // Send request
        foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

        // Parse response
        if (error == null) error = ErrorHandler;
        // success is captured inside a lambda, so a null success is not dereferenced at this
        // point, only when that lambda runs.
        if (errorText != null) error(API.TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        else this.ParseResponse<CancelWarQueueBattleResponse>("CancelWarQueueBattle", text, false,
            jsonData => CancelWarQueueBattleResponse.Parse(jsonData), x => success(x), error);
    }

    /// <summary>
    /// Convenience form for the strife cancel call; it passes the same queue id through.
    /// </summary>
    public IEnumerator CancelStrifeQueueBattle(int queueId, Action<CancelStrifeQueueBattleResponse> success)
    {
        return CancelStrifeQueueBattle(queueId, success, null, null, null);
    }

    /// <summary>
    /// Nothing here ties the id to one kind of queue; only the path chooses which cancel endpoint
    /// receives it.
    /// </summary>
    public IEnumerator CancelStrifeQueueBattle(int queueId, Action<CancelStrifeQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Prepare args and response
        string path = "/strife/cancel.php";
        var args = new JsonData();
        args["queue_id"] = queueId;

        string text = null;
        string errorText = null;

        // Send request
        foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

        // Parse response
        if (error == null) error = ErrorHandler;
        // Because error was replaced by ErrorHandler above when null, this call and the one passed
        // to ParseResponse never see the caller's null.
        if (errorText != null) error(API.TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        else this.ParseResponse<CancelStrifeQueueBattleResponse>("CancelStrifeQueueBattle", text, false,
            jsonData => CancelStrifeQueueBattleResponse.Parse(jsonData), x => success(x), error);
    }

    /// <summary>
    /// Forwards the card id and count to the full TrainTroop with no handler, cancel check or
    /// progress reporter.
    /// </summary>
    public IEnumerator TrainTroop(int cardId, int trainCount, Action<TrainTroopResponse> success)
    {
        return TrainTroop(cardId, trainCount, success, null, null, null);
    }

    /// <summary>
    /// Sends the card to train from and how many to train in a single request.
    /// </summary>
    public IEnumerator TrainTroop(int cardId, int trainCount, Action<TrainTroopResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Prepare args and response
        string path = "/card/train_troop.php";
        var args = new JsonData();
        args["card_id"] = cardId;
        // trainCount is not checked, so a zero or negative value reaches the server as given.
        args["train_count"] = trainCount;

        string text = null;
        string errorText = null;

        // Send request
        foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

        // Parse response
        if (error == null) error = ErrorHandler;
        // The error branch and the parse branch exclude each other, so at most one of error or
        // success is reached from this method for one request.
        if (errorText != null) error(API.TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        else this.ParseResponse<TrainTroopResponse>("TrainTroop", text, false,
            jsonData => TrainTroopResponse.Parse(jsonData), x => success(x), error);
    }

    /// <summary>
    /// Short form of the train cancel call, with null for the three optional parameters.
    /// </summary>
    public IEnumerator CancelTrainTroop(int queueId, Action<CancelTrainTroopResponse> success)
    {
        return CancelTrainTroop(queueId, success, null, null, null);
    }

    /// <summary>
    /// Cancels a training entry by queue id, using a path next to the train call under /card.
    /// </summary>
    public IEnumerator CancelTrainTroop(int queueId, Action<CancelTrainTroopResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Prepare args and response
        string path = "/card/cancel_train_troop.php";
        var args = new JsonData();
        args["queue_id"] = queueId;

        string text = null;
        string errorText = null;

        // Send request
        foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

        // Parse response
        if (error == null) error = ErrorHandler;
        if (errorText != null) error(API.TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        else this.ParseResponse<CancelTrainTroopResponse>("CancelTrainTroop", text, false,
            jsonData => CancelTrainTroopResponse.Parse(jsonData), x => success(x), error);
    }

    /// <summary>
    /// Passes both nullable arguments through unchanged, so the null handling below applies to this
    /// form too.
    /// </summary>
    public IEnumerator GetCardCharacter(IEnumerable<int?> cardId, int? deckType, Action<GetCardCharacterResponse> success)
    {
        return GetCardCharacter(cardId, deckType, success, null, null, null);
    }

    /// <summary>
    /// Both arguments are nullable, and each is left out of the request body when null.
    /// </summary>
    public IEnumerator GetCardCharacter(IEnumerable<int?> cardId, int? deckType, Action<GetCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Prepare args and response
        string path = "/card/card_character.php";
        var args = new JsonData();
        // A null cardId or deckType leaves its key out of the JSON entirely instead of sending a
        // null value. For example, cardId null with deckType 2 sends only deck_type.
        if(cardId != null) args["card_id"] = cardId.ToJsonData();
        // When both arguments are null, args has no keys and the request body carries no fields.
        if(deckType != null) args["deck_type"] = deckType;

        string text = null;
        string errorText = null;

        // Send request
        foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

        // Parse response
        if (error == null) error = ErrorHandler;
        if (errorText != null) error(API.TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        else this.ParseResponse<GetCardCharacterResponse>("GetCardCharacter", text, false,
            jsonData => GetCardCharacterResponse.Parse(jsonData), x => success(x), error);
    }

    /// <summary>
    /// Forwards the card list to the full SellCardCharacter with no handler, cancel check or
    /// progress reporter.
    /// </summary>
    public IEnumerator SellCardCharacter(IEnumerable<int> cardId, Action<SellCardCharacterResponse> success)
    {
        return SellCardCharacter(cardId, success, null, null, null);
    }

    /// <summary>
    /// Posts the card id list to the remove path. Unlike GetCardCharacter, the list is converted
    /// without a null check.
    /// </summary>
    public IEnumerator SellCardCharacter(IEnumerable<int> cardId, Action<SellCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Prepare args and response
        string path = "/card/remove.php";
        var args = new JsonData();
        // The whole sequence is converted at once, so several cards go out in one request; an
        // empty sequence still sends the card_id key.
        args["card_id"] = cardId.ToJsonData();

        string text = null;
        string errorText = null;

        // Send request
        foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

        // Parse response
        if (error == null) error = ErrorHandler;
        if (errorText != null) error(API.TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        else this.ParseResponse<SellCardCharacterResponse>("SellCardCharacter", text, false,
            jsonData => SellCardCharacterResponse.Parse(jsonData), x => success(x), error);
    }

    /// <summary>
    /// Short form carrying the card list and the flag through to the full overload.
    /// </summary>
    public IEnumerator ProtectCardCharacter(IEnumerable<int> cardId, bool protectFlg, Action<ProtectCardCharacterResponse> success)
    {
        return ProtectCardCharacter(cardId, protectFlg, success, null, null, null);
    }

    /// <summary>
    /// The same card list shape as SellCardCharacter is sent, plus one boolean that applies to
    /// every listed card in the request.
    /// </summary>
    public IEnumerator ProtectCardCharacter(IEnumerable<int> cardId, bool protectFlg, Action<ProtectCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Prepare args and response
        string path = "/card/protect.php";
        var args = new JsonData();
        args["card_id"] = cardId.ToJsonData();
        // protectFlg is stored as a JSON boolean, so both true and false produce a protect_flg
        // field.
        args["protect_flg"] = protectFlg;

        string text = null;
        string errorText = null;

        // Send request
        foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

        // Parse response
        if (error == null) error = ErrorHandler;
        if (errorText != null) error(API.TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        else this.ParseResponse<ProtectCardCharacterResponse>("ProtectCardCharacter", text, false,
            jsonData => ProtectCardCharacterResponse.Parse(jsonData), x => success(x), error);
    }

    /// <summary>
    /// Forwards all three request values to the full ReserveSkillStock with null optional
    /// parameters.
    /// </summary>
    public IEnumerator ReserveSkillStock(int cardId, int skillId, bool isEnchantStock, Action<ReserveSkillStockResponse> success)
    {
        return ReserveSkillStock(cardId, skillId, isEnchantStock, success, null, null, null);
    }

    /// <summary>
    /// Posts a card id, a skill id and a boolean to the union reserve path.
    /// </summary>
    public IEnumerator ReserveSkillStock(int cardId, int skillId, bool isEnchantStock, Action<ReserveSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Prepare args and response
        string path = "/union/reserve_stock_skill.php";
        var args = new JsonData();
        args["card_id"] = cardId;
        args["skill_id"] = skillId;
        // isEnchantStock is always written, so false is sent explicitly and not omitted.
        args["is_enchant_stock"] = isEnchantStock;

        string text = null;
        string errorText = null;

        // Send request
        foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

        // Parse response
        if (error == null) error = ErrorHandler;
        if (errorText != null) error(API.TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        else this.ParseResponse<ReserveSkillStockResponse>("ReserveSkillStock", text, false,
            jsonData => ReserveSkillStockResponse.Parse(jsonData), x => success(x), error);
    }

    /// <summary>
    /// Short form that pairs a card id with a stock id.
    /// </summary>
    public IEnumerator UnionAddSkillStock(int cardId, int stockId, Action<UnionAddSkillStockResponse> success)
    {
        return UnionAddSkillStock(cardId, stockId, success, null, null, null);
    }

    /// <summary>
    /// Sends a card id and a stock id together in one request to the union add path.
    /// </summary>
    public IEnumerator UnionAddSkillStock(int cardId, int stockId, Action<UnionAddSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Prepare args and response
        string path = "/union/add_stock_skill.php";
        var args = new JsonData();
        args["card_id"] = cardId;
        args["stock_id"] = stockId;

        string text = null;
        string errorText = null;

        // Send request
        foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

        // Parse response
        if (error == null) error = ErrorHandler;
        // In a debug build the error message shows the card_id and stock_id that were sent, which
        // ties a failed call to its inputs.
        if (errorText != null) error(API.TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        else this.ParseResponse<UnionAddSkillStockResponse>("UnionAddSkillStock", text, false,
            jsonData => UnionAddSkillStockResponse.Parse(jsonData), x => success(x), error);
    }

    /// <summary>
    /// Forwards the skill id and both card ids in the same order the full overload expects.
    /// </summary>
    public IEnumerator UnionSkillLimitBreak(int skillId, int baseCardId, int materialCardId, Action<UnionSkillLimitBreakResponse> success)
    {
        return UnionSkillLimitBreak(skillId, baseCardId, materialCardId, success, null, null, null);
    }

    /// <summary>
    /// Takes three ids, for the skill, the base card and the material card, and sends each under
    /// its own key.
    /// </summary>
    public IEnumerator UnionSkillLimitBreak(int skillId, int baseCardId, int materialCardId, Action<UnionSkillLimitBreakResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Prepare args and response
        string path = "/union/skill_limit_break.php";
        var args = new JsonData();
        args["skill_id"] = skillId;
        args["base_card_id"] = baseCardId;
        // The base and material ids are separate keys, so swapping the two arguments swaps which
        // card is sent as which.
        args["material_card_id"] = materialCardId;

        string text = null;
        string errorText = null;

        // Send request
        foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

        // Parse response
        if (error == null) error = ErrorHandler;
        if (errorText != null) error(API.TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        else this.ParseResponse<UnionSkillLimitBreakResponse>("UnionSkillLimitBreak", text, false,
            jsonData => UnionSkillLimitBreakResponse.Parse(jsonData), x => success(x), error);
    }

    /// <summary>
    /// Short form with the same three ids as UnionSkillLimitBreak.
    /// </summary>
    public IEnumerator UnionSkillEnchant(int skillId, int baseCardId, int materialCardId, Action<UnionSkillEnchantResponse> success)
    {
        return UnionSkillEnchant(skillId, baseCardId, materialCardId, success, null, null, null);
    }

    /// <summary>
    /// Sends the same three keys as UnionSkillLimitBreak; only the path and the response type
    /// differ.
    /// </summary>
    public IEnumerator UnionSkillEnchant(int skillId, int baseCardId, int materialCardId, Action<UnionSkillEnchantResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Prepare args and response
        string path = "/union/skill_enchant.php";
        var args = new JsonData();
        args["skill_id"] = skillId;
        args["base_card_id"] = baseCardId;
        args["material_card_id"] = materialCardId;

        string text = null;
        string errorText = null;

        // Send request
        foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

        // Parse response
        if (error == null) error = ErrorHandler;
        if (errorText != null) error(API.TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        else this.ParseResponse<UnionSkillEnchantResponse>("UnionSkillEnchant", text, false,
            jsonData => UnionSkillEnchantResponse.Parse(jsonData), x => success(x), error);
    }

    /// <summary>
    /// Forwards only the success callback, since this call takes no request arguments.
    /// </summary>
    public IEnumerator GetSkillStock(Action<GetSkillStockResponse> success)
    {
        return GetSkillStock(success, null, null, null);
    }

    /// <summary>
    /// Has no request arguments; it only fetches skill stock data for the response parser.
    /// </summary>
    public IEnumerator GetSkillStock(Action<GetSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Prepare args and response
        string path = "/union/get_stock_skill.php";
        // No keys are set, so the request is posted with an empty JsonData as its body arguments.
        var args = new JsonData();

        string text = null;
        string errorText = null;

        // Send request
        foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

        // Parse response
        if (error == null) error = ErrorHandler;
        // In a debug build the logged args JSON comes from this empty object.
        if (errorText != null) error(API.TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        else this.ParseResponse<GetSkillStockResponse>("GetSkillStock", text, false,
            jsonData => GetSkillStockResponse.Parse(jsonData), x => success(x), error);
    }

    /// <summary>
    /// Short form taking the card and skill ids to check.
    /// </summary>
    public IEnumerator CheckSkillStock(int cardId, int skillId, Action<CheckSkillStockResponse> success)
    {
        return CheckSkillStock(cardId, skillId, success, null, null, null);
    }

    /// <summary>
    /// Sends the same card_id and skill_id pair as ReserveSkillStock, but without the enchant flag.
    /// </summary>
    public IEnumerator CheckSkillStock(int cardId, int skillId, Action<CheckSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Prepare args and response
        string path = "/union/check_skillstock.php";
        var args = new JsonData();
        args["card_id"] = cardId;
        args["skill_id"] = skillId;

        string text = null;
        string errorText = null;

        // Send request
        foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

        // Parse response
        if (error == null) error = ErrorHandler;
        if (errorText != null) error(API.TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        else this.ParseResponse<CheckSkillStockResponse>("CheckSkillStock", text, false,
            jsonData => CheckSkillStockResponse.Parse(jsonData), x => success(x), error);
    }

    /// <summary>
    /// Forwards a single stock id to the full DeleteSkillStock.
    /// </summary>
    public IEnumerator DeleteSkillStock(int stockId, Action<DeleteSkillStockResponse> success)
    {
        return DeleteSkillStock(stockId, success, null, null, null);
    }

    /// <summary>
    /// Its path is under /card, while the other stock calls in this group post to /union.
    /// </summary>
    public IEnumerator DeleteSkillStock(int stockId, Action<DeleteSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Prepare args and response
        string path = "/card/delete_skill_stock.php";
        var args = new JsonData();
        // The stock id is the only field sent; nothing names the card it belongs to.
        args["stock_id"] = stockId;

        string text = null;
        string errorText = null;

        // Send request
        foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

        // Parse response
        if (error == null) error = ErrorHandler;
        if (errorText != null) error(API.TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        else this.ParseResponse<DeleteSkillStockResponse>("DeleteSkillStock", text, false,
            jsonData => DeleteSkillStockResponse.Parse(jsonData), x => success(x), error);
    }

    /// <summary>
    /// This convenience form forwards to a seven-parameter overload, passing null for the error
    /// handler, the cancel check and the progress reporter.
    /// </summary>
    public IEnumerator DeleteSkill(int skillId, int cardId, bool chargeFlg, Action<DeleteSkillResponse> success)
    {
        // skillId, cardId and chargeFlg are passed on in the same order they were received.
        return DeleteSkill(skillId, cardId, chargeFlg, success, null, null, null);
    }

}

} // namespace Solleren.TSS.RPC
