/*
 * Declares the contract for a client-side RPC layer: shared settings (base URL, two loggers,
 * common parameters, a default error handler, a string validator and a Responded event carrying
 * raw JsonData), then one pair of methods per remote call. Every call method returns a non-generic
 * IEnumerator rather than a result, so the caller must step the enumerator, for example as a
 * coroutine, and receive the typed response through the success callback. In each pair the short
 * overload takes the call's arguments plus success. The long overload adds the same three trailing
 * parameters: an RpcoderErrorHandler, a cancellation hook and a float progress reporter. The
 * settings live on the instance, so calls share whatever values are set on the object they are
 * started from.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// The members are instance members, not static, so two implementations or instances can point
    /// at different BaseUrl values and carry different common parameters and loggers. Code that
    /// needs calls to share settings must start them from the same instance.
    /// </summary>
    public interface APIInterface
    {
        /// <summary>
        /// Carries a raw JsonData rather than a typed response, so a subscriber sees the same event
        /// shape regardless of which call produced it. The signature does not fix when it is raised
        /// relative to the typed success callback, so subscribers should not rely on either order.
        /// As an event, any number of handlers can attach with +=, and each must detach with -= to
        /// stop receiving it.
        /// </summary>
        event Action<JsonData> Responded;
        /// <summary>
        /// Has a public setter, so it can be changed between calls. Set it before starting calls
        /// that should use the new value, because the interface does not say when an implementation
        /// reads it.
        /// </summary>
        string BaseUrl { get; set; }
        /// <summary>
        /// A plain string sink. As a delegate-typed property it may hold null, so code reading it
        /// cannot assume a logger is attached.
        /// </summary>
        Action<string> Logger { get; set; }
        /// <summary>
        /// Separate from Logger and typed as Logging.Logger rather than a delegate. Timing output
        /// can therefore be routed to a different sink from the text sent to Logger.
        /// </summary>
        Logging.Logger TimingLogger { get; set; }
        /// <summary>
        /// Both key and value are strings, so numeric or boolean values must be formatted by the
        /// caller before they are stored. The value is held on the instance rather than passed per
        /// call, so it is shared by later calls on that instance. The interface does not state what
        /// happens when the key is already present.
        /// </summary>
        void AddCommonParameter(string key, string value);
        /// <summary>
        /// Returns a string for the removed key, so a caller can save the old value and later
        /// restore it with AddCommonParameter. The result for a key that was never added is left to
        /// the implementation.
        /// </summary>
        string RemoveCommonParameter(string key);
        /// <summary>
        /// Instance-level handler with a setter, separate from the per-call error argument of the
        /// long overloads. The interface does not say which one applies when both are set, so check
        /// the implementation before relying on either.
        /// </summary>
        RpcoderErrorHandler ErrorHandler { get; set; }
        /// <summary>
        /// Maps one string to another and is settable, so it may also be null. Beyond the
        /// Func&lt;string, string&gt; shape, the interface fixes neither the meaning of the input
        /// nor of the returned string.
        /// </summary>
        Func<string, string> CustomValidator { get; set; }
        /// <summary>
        /// Short form of a pair: besides the call's own arguments it takes only success. It has no
        /// error parameter, so a caller needing per-call failure handling, cancellation or progress
        /// must use the long form on the next line. All call pairs that follow use this same
        /// short/long layout.
        /// </summary>
        IEnumerator GetForceLoginWorld(Action<GetForceLoginWorldResponse> success);
        /// <summary>
        /// Long form: error receives failures for this call alone. throwIfCancelRequested is an
        /// Action and so returns nothing; it can only signal cancellation by a side effect such as
        /// throwing. reportProgress receives a float. Each long overload in this interface ends
        /// with exactly these three parameters in this order.
        /// </summary>
        IEnumerator GetForceLoginWorld(Action<GetForceLoginWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// userId is nullable and userName is a reference type, so either can be left null. For
        /// example (null, someName, onOk) sends only a name, and (42, null, onOk) sends only an id;
        /// which combinations are accepted is not fixed here.
        /// </summary>
        IEnumerator GetForceLoginUser(int? userId, string userName, Action<GetForceLoginUserResponse> success);
        IEnumerator GetForceLoginUser(int? userId, string userName, Action<GetForceLoginUserResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// userId is a plain int here, unlike the nullable one in GetForceLoginUser, so a caller
        /// holding only a name must obtain an id first. adminUnixtimestamp is a string, so the
        /// caller formats the number itself. isNotStealth is a non-nullable bool and must always be
        /// given.
        /// </summary>
        IEnumerator ForceLogin(string contractVersion, int userId, string deviceName, string deviceToken, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash, Action<ForceLoginResponse> success);
        IEnumerator ForceLogin(string contractVersion, int userId, string deviceName, string deviceToken, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash, Action<ForceLoginResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// All six arguments are strings, so the compiler cannot catch two of them passed in
        /// swapped positions. Pay particular attention to loginToken against deviceToken, and to
        /// clientVersion against bundleVersion.
        /// </summary>
        IEnumerator UserLoginGameOAuth(string contractVersion, string loginToken, string deviceName, string deviceToken, string clientVersion, string bundleVersion, Action<UserLoginGameOAuthResponse> success);
        IEnumerator UserLoginGameOAuth(string contractVersion, string loginToken, string deviceName, string deviceToken, string clientVersion, string bundleVersion, Action<UserLoginGameOAuthResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a single access token and none of the version or device fields the other login
        /// calls carry. Only its response type ties it to the rest of the login flow.
        /// </summary>
        IEnumerator GetFacebookLoginToken(string accessToken, Action<GetFacebookLoginTokenResponse> success);
        IEnumerator GetFacebookLoginToken(string accessToken, Action<GetFacebookLoginTokenResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes no call arguments. Any context the result depends on therefore has to come from
        /// outside the argument list, for instance the instance-level common parameters.
        /// </summary>
        IEnumerator GetNoticeUpdateDate(Action<GetNoticeUpdateDateResponse> success);
        IEnumerator GetNoticeUpdateDate(Action<GetNoticeUpdateDateResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No filters are passed, unlike SearchRecommendationAlliance below. Any narrowing of the
        /// result is not under the caller's control in this call.
        /// </summary>
        IEnumerator GetRecommendedAlliance(Action<GetRecommendedAllianceResponse> success);
        IEnumerator GetRecommendedAlliance(Action<GetRecommendedAllianceResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// moodId and experienceId are nullable and keyword is a string, so each filter can be
        /// omitted independently. For example (null, 3, null, onOk) supplies only an experience id
        /// and leaves mood and keyword unset.
        /// </summary>
        IEnumerator SearchRecommendationAlliance(int? moodId, int? experienceId, string keyword, Action<SearchRecommendationAllianceResponse> success);
        IEnumerator SearchRecommendationAlliance(int? moodId, int? experienceId, string keyword, Action<SearchRecommendationAllianceResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// allianceId is a plain int, so a concrete alliance must be chosen first, for example from
        /// a search response. greeting is a string and may be null by type.
        /// </summary>
        IEnumerator RequestJoinAlliance(int allianceId, string greeting, Action<RequestJoinAllianceResponse> success);
        IEnumerator RequestJoinAlliance(int allianceId, string greeting, Action<RequestJoinAllianceResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Reads the profile that SetRecommendedAllianceProfile writes. It takes no id, so it can
        /// only address a profile implied by the caller's session context.
        /// </summary>
        IEnumerator GetRecommendedAllianceProfile(Action<GetRecommendedAllianceProfileResponse> success);
        IEnumerator GetRecommendedAllianceProfile(Action<GetRecommendedAllianceProfileResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Unlike the search, moodId and experienceId are plain ints here, so setting a profile
        /// always supplies both. isShow is a separate bool, so visibility and content are sent
        /// together in one call.
        /// </summary>
        IEnumerator SetRecommendedAllianceProfile(bool isShow, int moodId, int experienceId, string description, Action<SetRecommendedAllianceProfileResponse> success);
        IEnumerator SetRecommendedAllianceProfile(bool isShow, int moodId, int experienceId, string description, Action<SetRecommendedAllianceProfileResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes loginToken, clientVersion, bundleVersion and contractVersion in this order.
        /// UserLoginGameOAuth takes contractVersion first and puts device fields between the
        /// others. Arguments forwarded from one call to the other must be reordered, not copied
        /// positionally, because all are strings and a mix-up compiles.
        /// </summary>
        IEnumerator GetGameWorld(string loginToken, string clientVersion, string bundleVersion, string contractVersion, Action<GetGameWorldResponse> success);
        IEnumerator GetGameWorld(string loginToken, string clientVersion, string bundleVersion, string contractVersion, Action<GetGameWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// canOffer is bool?, so it carries three states: true, false or null. worldId is a plain
        /// int and must be given, unlike the nullable ids of several other calls.
        /// </summary>
        IEnumerator UserLoginWorld(string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, bool? canOffer, Action<UserLoginWorldResponse> success);
        IEnumerator UserLoginWorld(string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, bool? canOffer, Action<UserLoginWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes no arguments. GetDirectionInfo below takes an optional legion id, so a legion can
        /// be chosen from this call's result and passed on.
        /// </summary>
        IEnumerator GetLegionInfo(Action<GetLegionInfoResponse> success);
        IEnumerator GetLegionInfo(Action<GetLegionInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// legionId is nullable. (null, onOk) is a valid call, and so is passing a specific legion.
        /// UserRegist likewise takes a nullable legionId next to a required directionId.
        /// </summary>
        IEnumerator GetDirectionInfo(int? legionId, Action<GetDirectionInfoResponse> success);
        IEnumerator GetDirectionInfo(int? legionId, Action<GetDirectionInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes the same firstOwnerId and yabageTransferCode pair that UserRegist accepts. A
        /// caller can therefore check the pair with this call before registering with it.
        /// </summary>
        IEnumerator CheckYabageTransferCode(string firstOwnerId, string yabageTransferCode, Action<CheckYabageTransferCodeResponse> success);
        IEnumerator CheckYabageTransferCode(string firstOwnerId, string yabageTransferCode, Action<CheckYabageTransferCodeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Nine arguments. Of the numbers only legionId is nullable; cardNumber, worldId and
        /// directionId are required ints. The four strings deviceName, deviceToken, firstOwnerId
        /// and yabageTransferCode share one type, so their positions must be kept exactly.
        /// </summary>
        IEnumerator UserRegist(string loginToken, int cardNumber, int worldId, int? legionId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string yabageTransferCode, Action<UserRegistResponse> success);
        IEnumerator UserRegist(string loginToken, int cardNumber, int worldId, int? legionId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string yabageTransferCode, Action<UserRegistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// worldId is required. The pairing of loginToken with a world id mirrors UserLoginWorld,
        /// though the two calls take the token in different positions.
        /// </summary>
        IEnumerator GetTakingOverWorld(string loginToken, int worldId, Action<GetTakingOverWorldResponse> success);
        IEnumerator GetTakingOverWorld(string loginToken, int worldId, Action<GetTakingOverWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes subWorldId, a single int. TakeOverUserRegist below takes a sequence of nullable
        /// sub world ids, so values gathered from several calls of this method can feed that
        /// sequence.
        /// </summary>
        IEnumerator GetSubWorldCardCharacter(string loginToken, int subWorldId, Action<GetSubWorldCardCharacterResponse> success);
        IEnumerator GetSubWorldCardCharacter(string loginToken, int subWorldId, Action<GetSubWorldCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// subWorldIds and subWorldCards are two separate sequences of different element types.
        /// Nothing in the types ties the nth id to the nth card string or forces equal lengths, so
        /// callers must keep the two aligned themselves. worldId and selectWorldId are both ints
        /// and easy to swap.
        /// </summary>
        IEnumerator TakeOverUserRegist(string loginToken, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, IEnumerable<int?> subWorldIds, IEnumerable<string> subWorldCards, Action<TakeOverUserRegistResponse> success);
        IEnumerator TakeOverUserRegist(string loginToken, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, IEnumerable<int?> subWorldIds, IEnumerable<string> subWorldCards, Action<TakeOverUserRegistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// birthdate is a string, so its format is entirely the caller's responsibility; the
        /// interface imposes none.
        /// </summary>
        IEnumerator SetBirthdate(string birthdate, Action<SetBirthdateResponse> success);
        IEnumerator SetBirthdate(string birthdate, Action<SetBirthdateResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// DispatchUnit, DispatchWarUnit and DispatchStrifeUnit take the identical list (unitId,
        /// moveType, targetX, targetY) and differ only in name and response type. Calling the wrong
        /// variant still compiles, so the method name is the only thing that selects the mode.
        /// </summary>
        IEnumerator DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchUnitResponse> success);
        IEnumerator DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same parameters as DispatchUnit. moveType is a bare int rather than an enum, so the
        /// caller must supply a value the server recognises without compile-time checking.
        /// </summary>
        IEnumerator DispatchWarUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchWarUnitResponse> success);
        IEnumerator DispatchWarUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchWarUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Third variant of the same dispatch shape. targetX and targetY are adjacent ints, so
        /// swapping them compiles silently.
        /// </summary>
        IEnumerator DispatchStrifeUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchStrifeUnitResponse> success);
        IEnumerator DispatchStrifeUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchStrifeUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes villageId plus a target coordinate. The three troop-status variants share this
        /// exact shape, mirroring the dispatch trio, so the name alone selects the mode.
        /// </summary>
        IEnumerator GetUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetUnitTroopStatusResponse> success);
        IEnumerator GetUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same parameters as GetUnitTroopStatus; only the response type differs.
        /// </summary>
        IEnumerator GetWarUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetWarUnitTroopStatusResponse> success);
        IEnumerator GetWarUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetWarUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same parameters again; only the response type differs.
        /// </summary>
        IEnumerator GetStrifeUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetStrifeUnitTroopStatusResponse> success);
        IEnumerator GetStrifeUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetStrifeUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Keyed by queueId, not unitId. The Cancel...QueueBattle trio shares this single-int
        /// shape, so a unit id passed by mistake compiles.
        /// </summary>
        IEnumerator CancelQueueBattle(int queueId, Action<CancelQueueBattleResponse> success);
        IEnumerator CancelQueueBattle(int queueId, Action<CancelQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same shape as CancelQueueBattle with its own response type.
        /// </summary>
        IEnumerator CancelWarQueueBattle(int queueId, Action<CancelWarQueueBattleResponse> success);
        IEnumerator CancelWarQueueBattle(int queueId, Action<CancelWarQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same shape again with its own response type.
        /// </summary>
        IEnumerator CancelStrifeQueueBattle(int queueId, Action<CancelStrifeQueueBattleResponse> success);
        IEnumerator CancelStrifeQueueBattle(int queueId, Action<CancelStrifeQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// cardId and trainCount are both ints, so reversing them compiles. A count passed as the
        /// id would address some other card.
        /// </summary>
        IEnumerator TrainTroop(int cardId, int trainCount, Action<TrainTroopResponse> success);
        IEnumerator TrainTroop(int cardId, int trainCount, Action<TrainTroopResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Cancels by queueId rather than by the cardId used to start training, so the caller needs
        /// the queue id reported after training starts.
        /// </summary>
        IEnumerator CancelTrainTroop(int queueId, Action<CancelTrainTroopResponse> success);
        IEnumerator CancelTrainTroop(int queueId, Action<CancelTrainTroopResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// cardId is singular in name but is a sequence of nullable ints, so one call can name
        /// several cards and may include null entries. deckType is nullable and can be omitted.
        /// </summary>
        IEnumerator GetCardCharacter(IEnumerable<int?> cardId, int? deckType, Action<GetCardCharacterResponse> success);
        IEnumerator GetCardCharacter(IEnumerable<int?> cardId, int? deckType, Action<GetCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes IEnumerable&lt;int&gt;, non-nullable, unlike GetCardCharacter's int? sequence. Ids
        /// taken from that call must have nulls filtered out before they are passed here.
        /// </summary>
        IEnumerator SellCardCharacter(IEnumerable<int> cardId, Action<SellCardCharacterResponse> success);
        IEnumerator SellCardCharacter(IEnumerable<int> cardId, Action<SellCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// One protectFlg applies to the whole id list. Protecting some cards and unprotecting
        /// others takes two calls, one with true and one with false.
        /// </summary>
        IEnumerator ProtectCardCharacter(IEnumerable<int> cardId, bool protectFlg, Action<ProtectCardCharacterResponse> success);
        IEnumerator ProtectCardCharacter(IEnumerable<int> cardId, bool protectFlg, Action<ProtectCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes cardId before skillId. DeleteSkill and the Union skill calls take skillId first,
        /// and all are ints, so positional mix-ups compile. isEnchantStock is a separate flag
        /// within the same reservation call.
        /// </summary>
        IEnumerator ReserveSkillStock(int cardId, int skillId, bool isEnchantStock, Action<ReserveSkillStockResponse> success);
        IEnumerator ReserveSkillStock(int cardId, int skillId, bool isEnchantStock, Action<ReserveSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Combines a card with a previously reserved stock by stockId. The stock id is a different
        /// identifier from the skillId given to ReserveSkillStock.
        /// </summary>
        IEnumerator UnionAddSkillStock(int cardId, int stockId, Action<UnionAddSkillStockResponse> success);
        IEnumerator UnionAddSkillStock(int cardId, int stockId, Action<UnionAddSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// skillId, baseCardId and materialCardId are all ints. Swapping base and material compiles
        /// and would target the wrong cards.
        /// </summary>
        IEnumerator UnionSkillLimitBreak(int skillId, int baseCardId, int materialCardId, Action<UnionSkillLimitBreakResponse> success);
        IEnumerator UnionSkillLimitBreak(int skillId, int baseCardId, int materialCardId, Action<UnionSkillLimitBreakResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same three-int shape as UnionSkillLimitBreak; only the method name distinguishes the
        /// operation.
        /// </summary>
        IEnumerator UnionSkillEnchant(int skillId, int baseCardId, int materialCardId, Action<UnionSkillEnchantResponse> success);
        IEnumerator UnionSkillEnchant(int skillId, int baseCardId, int materialCardId, Action<UnionSkillEnchantResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments. It lists the stocks whose stockId values are accepted by
        /// UnionAddSkillStock and DeleteSkillStock.
        /// </summary>
        IEnumerator GetSkillStock(Action<GetSkillStockResponse> success);
        IEnumerator GetSkillStock(Action<GetSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes cardId then skillId, the same order as ReserveSkillStock, so a pair checked here
        /// can be passed on in the same order.
        /// </summary>
        IEnumerator CheckSkillStock(int cardId, int skillId, Action<CheckSkillStockResponse> success);
        IEnumerator CheckSkillStock(int cardId, int skillId, Action<CheckSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Deletes by stockId, not by the card/skill pair used to reserve it.
        /// </summary>
        IEnumerator DeleteSkillStock(int stockId, Action<DeleteSkillStockResponse> success);
        IEnumerator DeleteSkillStock(int stockId, Action<DeleteSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes skillId before cardId, the reverse of CheckSkillStock. chargeFlg is a plain bool
        /// and must always be given.
        /// </summary>
        IEnumerator DeleteSkill(int skillId, int cardId, bool chargeFlg, Action<DeleteSkillResponse> success);
        IEnumerator DeleteSkill(int skillId, int cardId, bool chargeFlg, Action<DeleteSkillResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same skillId-then-cardId order as DeleteSkill, without the chargeFlg argument.
        /// </summary>
        IEnumerator DeleteSkillEnchant(int skillId, int cardId, Action<DeleteSkillEnchantResponse> success);
        IEnumerator DeleteSkillEnchant(int skillId, int cardId, Action<DeleteSkillEnchantResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Sequence of nullable ints, so a deck list may carry null entries alongside ids.
        /// SetStrifeCards has the identical shape.
        /// </summary>
        IEnumerator SetWarCards(IEnumerable<int?> cardIds, Action<SetWarCardsResponse> success);
        IEnumerator SetWarCards(IEnumerable<int?> cardIds, Action<SetWarCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Identical to SetWarCards except for the name and response type.
        /// </summary>
        IEnumerator SetStrifeCards(IEnumerable<int?> cardIds, Action<SetStrifeCardsResponse> success);
        IEnumerator SetStrifeCards(IEnumerable<int?> cardIds, Action<SetStrifeCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Reads back what SetWarCards stores; it takes no arguments.
        /// </summary>
        IEnumerator GetWarCards(Action<GetWarCardsResponse> success);
        IEnumerator GetWarCards(Action<GetWarCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Strife counterpart of GetWarCards; no arguments.
        /// </summary>
        IEnumerator GetStrifeCards(Action<GetStrifeCardsResponse> success);
        IEnumerator GetStrifeCards(Action<GetStrifeCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments. It supplies candidate cards for building the list that SetWarCards
        /// accepts.
        /// </summary>
        IEnumerator GetCardsForWarDeckBuilding(Action<GetCardsForWarDeckBuildingResponse> success);
        IEnumerator GetCardsForWarDeckBuilding(Action<GetCardsForWarDeckBuildingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Strife counterpart of GetCardsForWarDeckBuilding.
        /// </summary>
        IEnumerator GetCardsForStrifeDeckBuilding(Action<GetCardsForStrifeDeckBuildingResponse> success);
        IEnumerator GetCardsForStrifeDeckBuilding(Action<GetCardsForStrifeDeckBuildingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments, so the response depends only on server-side state and session context.
        /// </summary>
        IEnumerator GetTransitionFromWarFooter(Action<GetTransitionFromWarFooterResponse> success);
        IEnumerator GetTransitionFromWarFooter(Action<GetTransitionFromWarFooterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// facilityId is nullable while villageId and panelId are required, so (v, p, null, false,
        /// onOk) is a valid call. useCp is a required bool.
        /// </summary>
        IEnumerator BuildFacility(int villageId, int panelId, int? facilityId, bool useCp, Action<BuildFacilityResponse> success);
        IEnumerator BuildFacility(int villageId, int panelId, int? facilityId, bool useCp, Action<BuildFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Addresses the facility by the same villageId and panelId pair as BuildFacility, not by
        /// facility id.
        /// </summary>
        IEnumerator RemoveFacility(int villageId, int panelId, Action<RemoveFacilityResponse> success);
        IEnumerator RemoveFacility(int villageId, int panelId, Action<RemoveFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Cancels by queueId, an id distinct from the village/panel pair used to build.
        /// </summary>
        IEnumerator CancelQueueFacility(int queueId, Action<CancelQueueFacilityResponse> success);
        IEnumerator CancelQueueFacility(int queueId, Action<CancelQueueFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Keyed by queueId. The Reinforce...Waiting calls below key on unitId; both are ints, so
        /// passing the wrong kind compiles.
        /// </summary>
        IEnumerator ReturnTroopsNow(int queueId, Action<ReturnTroopsNowResponse> success);
        IEnumerator ReturnTroopsNow(int queueId, Action<ReturnTroopsNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// War counterpart of ReturnTroopsNow; same single queueId.
        /// </summary>
        IEnumerator ReturnWarTroopsNow(int queueId, Action<ReturnWarTroopsNowResponse> success);
        IEnumerator ReturnWarTroopsNow(int queueId, Action<ReturnWarTroopsNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Keyed by unitId, unlike the queueId-based ReturnTroopsNow.
        /// </summary>
        IEnumerator ReturnReinforceTroopsWaiting(int unitId, Action<ReturnReinforceTroopsWaitingResponse> success);
        IEnumerator ReturnReinforceTroopsWaiting(int unitId, Action<ReturnReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// War counterpart; same unitId shape.
        /// </summary>
        IEnumerator ReturnWarReinforceTroopsWaiting(int unitId, Action<ReturnWarReinforceTroopsWaitingResponse> success);
        IEnumerator ReturnWarReinforceTroopsWaiting(int unitId, Action<ReturnWarReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Strife counterpart; same unitId shape.
        /// </summary>
        IEnumerator ReturnStrifeReinforceTroopsWaiting(int unitId, Action<ReturnStrifeReinforceTroopsWaitingResponse> success);
        IEnumerator ReturnStrifeReinforceTroopsWaiting(int unitId, Action<ReturnStrifeReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes only villageId, with no queue or panel id, so the request covers whatever
        /// construction is tied to that village.
        /// </summary>
        IEnumerator FinishConstructionNow(int villageId, Action<FinishConstructionNowResponse> success);
        IEnumerator FinishConstructionNow(int villageId, Action<FinishConstructionNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// villageName is a string with no length or content rule in the type; limits are not
        /// stated here.
        /// </summary>
        IEnumerator SetVillageName(int villageId, string villageName, Action<SetVillageNameResponse> success);
        IEnumerator SetVillageName(int villageId, string villageName, Action<SetVillageNameResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments; the result can only reflect server-side state and session context.
        /// </summary>
        IEnumerator CheckNewInfo(Action<CheckNewInfoResponse> success);
        IEnumerator CheckNewInfo(Action<CheckNewInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Reads the preferences that SetUserPrefs writes.
        /// </summary>
        IEnumerator GetUserPrefs(Action<GetUserPrefsResponse> success);
        IEnumerator GetUserPrefs(Action<GetUserPrefsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// data is one opaque string, so structured preferences must be serialised by the caller.
        /// partialUpdate is bool?, giving three states; null is a legal argument.
        /// </summary>
        IEnumerator SetUserPrefs(string data, bool? partialUpdate, Action<SetUserPrefsResponse> success);
        IEnumerator SetUserPrefs(string data, bool? partialUpdate, Action<SetUserPrefsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// sideLength is nullable, so GetMap(10, 20, null, onOk) passes only the coordinate and
        /// leaves the size unset. GetWarMap and GetStrifeMap share this exact shape.
        /// </summary>
        IEnumerator GetMap(int mapX, int mapY, int? sideLength, Action<GetMapResponse> success);
        IEnumerator GetMap(int mapX, int mapY, int? sideLength, Action<GetMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same shape as GetMap; only the name and response type differ.
        /// </summary>
        IEnumerator GetWarMap(int mapX, int mapY, int? sideLength, Action<GetWarMapResponse> success);
        IEnumerator GetWarMap(int mapX, int mapY, int? sideLength, Action<GetWarMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same shape as GetMap for the strife mode.
        /// </summary>
        IEnumerator GetStrifeMap(int mapX, int mapY, int? sideLength, Action<GetStrifeMapResponse> success);
        IEnumerator GetStrifeMap(int mapX, int mapY, int? sideLength, Action<GetStrifeMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Coordinates are named ix and iy here rather than mapX and mapY. The interface does not
        /// relate the two, so check the implementation before passing values from one call to the
        /// other.
        /// </summary>
        IEnumerator GetMapOutline(int ix, int iy, Action<GetMapOutlineResponse> success);
        IEnumerator GetMapOutline(int ix, int iy, Action<GetMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// War counterpart of GetMapOutline.
        /// </summary>
        IEnumerator GetWarMapOutline(int ix, int iy, Action<GetWarMapOutlineResponse> success);
        IEnumerator GetWarMapOutline(int ix, int iy, Action<GetWarMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Strife counterpart of GetMapOutline.
        /// </summary>
        IEnumerator GetStrifeMapOutline(int ix, int iy, Action<GetStrifeMapOutlineResponse> success);
        IEnumerator GetStrifeMapOutline(int ix, int iy, Action<GetStrifeMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// requireNotification is a plain bool and must be given on every call.
        /// </summary>
        IEnumerator GetBaseCaptureList(bool requireNotification, Action<GetBaseCaptureListResponse> success);
        IEnumerator GetBaseCaptureList(bool requireNotification, Action<GetBaseCaptureListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a Position instead of separate x and y ints, unlike the map calls, so the caller
        /// builds a Position value first.
        /// </summary>
        IEnumerator GetBaseCaptureDetail(Position mapPos, Action<GetBaseCaptureDetailResponse> success);
        IEnumerator GetBaseCaptureDetail(Position mapPos, Action<GetBaseCaptureDetailResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Registers by the same Position type as GetBaseCaptureDetail. DeleteBaseCapture below
        /// uses an int id instead, so the id must be taken from a response.
        /// </summary>
        IEnumerator RegisterBaseCapture(Position mapPos, Action<RegisterBaseCaptureResponse> success);
        IEnumerator RegisterBaseCapture(Position mapPos, Action<RegisterBaseCaptureResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Deletes by baseCaptureId, not by position.
        /// </summary>
        IEnumerator DeleteBaseCapture(int baseCaptureId, Action<DeleteBaseCaptureResponse> success);
        IEnumerator DeleteBaseCapture(int baseCaptureId, Action<DeleteBaseCaptureResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// bookmarkMapId is nullable and can be omitted; DeleteBookmarkMap requires it as a plain
        /// int. The alliance, war and strife bookmark setters repeat this exact five-argument
        /// shape.
        /// </summary>
        IEnumerator SetBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetBookmarkMapResponse> success);
        IEnumerator SetBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// bookmarkMapId is nullable, so (null, onOk) is a valid call.
        /// </summary>
        IEnumerator GetBookmarkMap(int? bookmarkMapId, Action<GetBookmarkMapResponse> success);
        IEnumerator GetBookmarkMap(int? bookmarkMapId, Action<GetBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Requires a concrete id, unlike the nullable id of the setter and getter.
        /// </summary>
        IEnumerator DeleteBookmarkMap(int bookmarkMapId, Action<DeleteBookmarkMapResponse> success);
        IEnumerator DeleteBookmarkMap(int bookmarkMapId, Action<DeleteBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same signature as SetBookmarkMap; only the name selects the alliance variant.
        /// </summary>
        IEnumerator SetAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetAllianceBookmarkMapResponse> success);
        IEnumerator SetAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same single-int shape as DeleteBookmarkMap.
        /// </summary>
        IEnumerator DeleteAllianceBookmarkMap(int bookmarkMapId, Action<DeleteAllianceBookmarkMapResponse> success);
        IEnumerator DeleteAllianceBookmarkMap(int bookmarkMapId, Action<DeleteAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Two independent sequences of nullable ints. Either may be empty, and their lengths need
        /// not match because the types do not pair them.
        /// </summary>
        IEnumerator GetDelayQueue(IEnumerable<int?> cityQueueId, IEnumerable<int?> battleQueueId, Action<GetDelayQueueResponse> success);
        IEnumerator GetDelayQueue(IEnumerable<int?> cityQueueId, IEnumerable<int?> battleQueueId, Action<GetDelayQueueResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// chargeFlg and dryRun are independent bools, so all four combinations can be expressed.
        /// materialCardId is a non-nullable int sequence, while baseCardId is a single int.
        /// </summary>
        IEnumerator UnionLevelUp(int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun, Action<UnionLevelUpResponse> success);
        IEnumerator UnionLevelUp(int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun, Action<UnionLevelUpResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// purchasedItemId is the only nullable argument. The skillId, baseCardId and
        /// materialCardId triple repeats the order of the other Union skill calls.
        /// </summary>
        IEnumerator UnionAddSkill(int skillId, int baseCardId, int materialCardId, int? purchasedItemId, Action<UnionAddSkillResponse> success);
        IEnumerator UnionAddSkill(int skillId, int baseCardId, int materialCardId, int? purchasedItemId, Action<UnionAddSkillResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// changesSupportCard is a required bool passed beside both card sequences. Both sequences
        /// hold nullable ints, so null entries are expressible. The war and strife versions share
        /// this exact signature.
        /// </summary>
        IEnumerator SetUnitCardCharacter(int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId, Action<SetUnitCardCharacterResponse> success);
        IEnumerator SetUnitCardCharacter(int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId, Action<SetUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same signature as SetUnitCardCharacter; only the name and response type differ.
        /// </summary>
        IEnumerator SetWarUnitCardCharacter(int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId, Action<SetWarUnitCardCharacterResponse> success);
        IEnumerator SetWarUnitCardCharacter(int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId, Action<SetWarUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same signature again for the strife mode.
        /// </summary>
        IEnumerator SetStrifeUnitCardCharacter(int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId, Action<SetStrifeUnitCardCharacterResponse> success);
        IEnumerator SetStrifeUnitCardCharacter(int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId, Action<SetStrifeUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// cardId is a single nullable int, so null is a legal argument alongside a required
        /// villageId.
        /// </summary>
        IEnumerator SetVillageCardCharacter(int villageId, int? cardId, Action<SetVillageCardCharacterResponse> success);
        IEnumerator SetVillageCardCharacter(int villageId, int? cardId, Action<SetVillageCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// The territory and village conversions below all take only a villageId.
        /// </summary>
        IEnumerator TerritoryToVillage(int villageId, Action<TerritoryToVillageResponse> success);
        IEnumerator TerritoryToVillage(int villageId, Action<TerritoryToVillageResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// War counterpart of TerritoryToVillage; same single villageId.
        /// </summary>
        IEnumerator WarTerritoryToVillage(int villageId, Action<WarTerritoryToVillageResponse> success);
        IEnumerator WarTerritoryToVillage(int villageId, Action<WarTerritoryToVillageResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes only villageId; no level or target value is passed.
        /// </summary>
        IEnumerator LevelUpTerritory(int villageId, Action<LevelUpTerritoryResponse> success);
        IEnumerator LevelUpTerritory(int villageId, Action<LevelUpTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same single villageId shape.
        /// </summary>
        IEnumerator RemoveTerritory(int villageId, Action<RemoveTerritoryResponse> success);
        IEnumerator RemoveTerritory(int villageId, Action<RemoveTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Reverse direction of TerritoryToVillage, with the same argument.
        /// </summary>
        IEnumerator VillageToTerritory(int villageId, Action<VillageToTerritoryResponse> success);
        IEnumerator VillageToTerritory(int villageId, Action<VillageToTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// War counterpart of VillageToTerritory.
        /// </summary>
        IEnumerator WarVillageToTerritory(int villageId, Action<WarVillageToTerritoryResponse> success);
        IEnumerator WarVillageToTerritory(int villageId, Action<WarVillageToTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Unlike most Cancel... calls, which take a queueId, this takes a villageId. A queue id
        /// passed here compiles but addresses a village.
        /// </summary>
        IEnumerator CancelQueueTerritory(int villageId, Action<CancelQueueTerritoryResponse> success);
        IEnumerator CancelQueueTerritory(int villageId, Action<CancelQueueTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// War counterpart; it also takes a villageId, not a queueId.
        /// </summary>
        IEnumerator CancelWarQueueTerritory(int villageId, Action<CancelWarQueueTerritoryResponse> success);
        IEnumerator CancelWarQueueTerritory(int villageId, Action<CancelWarQueueTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments. The dungeon ids used by the calls below can be taken from its response.
        /// </summary>
        IEnumerator GetDungeon(Action<GetDungeonResponse> success);
        IEnumerator GetDungeon(Action<GetDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a single dungeonId.
        /// </summary>
        IEnumerator GetDungeonSkillInfo(int dungeonId, Action<GetDungeonSkillInfoResponse> success);
        IEnumerator GetDungeonSkillInfo(int dungeonId, Action<GetDungeonSkillInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a dungeonId; the floor calls below add a floorNumber.
        /// </summary>
        IEnumerator GetDungeonFloorOutlines(int dungeonId, Action<GetDungeonFloorOutlinesResponse> success);
        IEnumerator GetDungeonFloorOutlines(int dungeonId, Action<GetDungeonFloorOutlinesResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// dungeonId and floorNumber are both ints and easy to swap.
        /// </summary>
        IEnumerator GetDungeonFloor(int dungeonId, int floorNumber, Action<GetDungeonFloorResponse> success);
        IEnumerator GetDungeonFloor(int dungeonId, int floorNumber, Action<GetDungeonFloorResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same dungeonId and floorNumber pair as GetDungeonFloor.
        /// </summary>
        IEnumerator GetDungeonAreas(int dungeonId, int floorNumber, Action<GetDungeonAreasResponse> success);
        IEnumerator GetDungeonAreas(int dungeonId, int floorNumber, Action<GetDungeonAreasResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments, unlike the tower variant below, which takes a floorId.
        /// </summary>
        IEnumerator GetDungeonCardCharacter(Action<GetDungeonCardCharacterResponse> success);
        IEnumerator GetDungeonCardCharacter(Action<GetDungeonCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Addressed by dungeonReportId alone.
        /// </summary>
        IEnumerator SeeDungeonReport(int dungeonReportId, Action<SeeDungeonReportResponse> success);
        IEnumerator SeeDungeonReport(int dungeonReportId, Action<SeeDungeonReportResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Sequence of nullable ints for one unitId.
        /// </summary>
        IEnumerator SetDungeonUnitCardCharacter(int unitId, IEnumerable<int?> cardId, Action<SetDungeonUnitCardCharacterResponse> success);
        IEnumerator SetDungeonUnitCardCharacter(int unitId, IEnumerable<int?> cardId, Action<SetDungeonUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Three required ints. huntTimeId is an id, not a duration, so it must name an option the
        /// server knows.
        /// </summary>
        IEnumerator HuntDungeon(int dungeonId, int unitId, int huntTimeId, Action<HuntDungeonResponse> success);
        IEnumerator HuntDungeon(int dungeonId, int unitId, int huntTimeId, Action<HuntDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Cancels by queueId.
        /// </summary>
        IEnumerator CancelQueueDungeon(int queueId, Action<CancelQueueDungeonResponse> success);
        IEnumerator CancelQueueDungeon(int queueId, Action<CancelQueueDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes no queue id, unlike ReduceTimeAreaDungeonHunt, so it cannot target a specific
        /// queue entry.
        /// </summary>
        IEnumerator ReduceTimeDungeonHunt(Action<ReduceTimeDungeonHuntResponse> success);
        IEnumerator ReduceTimeDungeonHunt(Action<ReduceTimeDungeonHuntResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// routeAreaIdList is a sequence of non-nullable ints. The order it yields is the order
        /// available to the implementation, so callers should build it in route order.
        /// </summary>
        IEnumerator HuntAreaDungeon(int dungeonId, int floorNumber, IEnumerable<int> routeAreaIdList, int unitId, Action<HuntAreaDungeonResponse> success);
        IEnumerator HuntAreaDungeon(int dungeonId, int floorNumber, IEnumerable<int> routeAreaIdList, int unitId, Action<HuntAreaDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Cancels an area hunt by queueId.
        /// </summary>
        IEnumerator CancelQueueAreaDungeon(int queueId, Action<CancelQueueAreaDungeonResponse> success);
        IEnumerator CancelQueueAreaDungeon(int queueId, Action<CancelQueueAreaDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a dungeonId, not a report id.
        /// </summary>
        IEnumerator GetAreaDungeonReports(int dungeonId, Action<GetAreaDungeonReportsResponse> success);
        IEnumerator GetAreaDungeonReports(int dungeonId, Action<GetAreaDungeonReportsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a queueId, unlike ReduceTimeDungeonHunt.
        /// </summary>
        IEnumerator ReduceTimeAreaDungeonHunt(int queueId, Action<ReduceTimeAreaDungeonHuntResponse> success);
        IEnumerator ReduceTimeAreaDungeonHunt(int queueId, Action<ReduceTimeAreaDungeonHuntResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetDuel(Action<GetDuelResponse> success);
        IEnumerator GetDuel(Action<GetDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments. The tower floor ids used below can be taken from its response.
        /// </summary>
        IEnumerator GetTowerInfo(Action<GetTowerInfoResponse> success);
        IEnumerator GetTowerInfo(Action<GetTowerInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetTowerUnit(Action<GetTowerUnitResponse> success);
        IEnumerator GetTowerUnit(Action<GetTowerUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Keyed by floorId, unlike GetDungeonCardCharacter, which takes none.
        /// </summary>
        IEnumerator GetTowerCardCharacter(int floorId, Action<GetTowerCardCharacterResponse> success);
        IEnumerator GetTowerCardCharacter(int floorId, Action<GetTowerCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Sequence of nullable ints for one floorId.
        /// </summary>
        IEnumerator SetTowerUnitCardCharacter(int floorId, IEnumerable<int?> cardId, Action<SetTowerUnitCardCharacterResponse> success);
        IEnumerator SetTowerUnitCardCharacter(int floorId, IEnumerable<int?> cardId, Action<SetTowerUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// stamina is passed explicitly as an int beside floorId; both are ints and easy to swap.
        /// </summary>
        IEnumerator ChallengeTower(int floorId, int stamina, Action<ChallengeTowerResponse> success);
        IEnumerator ChallengeTower(int floorId, int stamina, Action<ChallengeTowerResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// useCp is a required bool.
        /// </summary>
        IEnumerator RecoveryTowerStamina(bool useCp, Action<RecoveryTowerStaminaResponse> success);
        IEnumerator RecoveryTowerStamina(bool useCp, Action<RecoveryTowerStaminaResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Reports for tower battles use this call; GetBattleReport below is a separate call with
        /// the same int shape.
        /// </summary>
        IEnumerator GetTowerBattleReport(int reportId, Action<GetTowerBattleReportResponse> success);
        IEnumerator GetTowerBattleReport(int reportId, Action<GetTowerBattleReportResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// isChainDuel is a required bool.
        /// </summary>
        IEnumerator GetDuelCardCharacter(bool isChainDuel, Action<GetDuelCardCharacterResponse> success);
        IEnumerator GetDuelCardCharacter(bool isChainDuel, Action<GetDuelCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes one DuelDeck, while RegisterChainDuel takes a sequence of them.
        /// </summary>
        IEnumerator RegisterDuel(DuelDeck deck, Action<RegisterDuelResponse> success);
        IEnumerator RegisterDuel(DuelDeck deck, Action<RegisterDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator DissolveDuel(Action<DissolveDuelResponse> success);
        IEnumerator DissolveDuel(Action<DissolveDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// A sequence of DuelDeck values; an empty sequence is permitted by the type.
        /// </summary>
        IEnumerator RegisterChainDuel(IEnumerable<DuelDeck> deck, Action<RegisterChainDuelResponse> success);
        IEnumerator RegisterChainDuel(IEnumerable<DuelDeck> deck, Action<RegisterChainDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator DissolveChainDuel(Action<DissolveChainDuelResponse> success);
        IEnumerator DissolveChainDuel(Action<DissolveChainDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// duelId is a non-nullable sequence despite the singular name.
        /// </summary>
        IEnumerator AcquireReward(IEnumerable<int> duelId, Action<AcquireRewardResponse> success);
        IEnumerator AcquireReward(IEnumerable<int> duelId, Action<AcquireRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetLeagueDuelMemberOrderInfo(Action<GetLeagueDuelMemberOrderInfoResponse> success);
        IEnumerator GetLeagueDuelMemberOrderInfo(Action<GetLeagueDuelMemberOrderInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a sequence of user ids. The order the sequence yields is the order available to
        /// the implementation.
        /// </summary>
        IEnumerator RegisterLeagueDuelMemberInfo(IEnumerable<int> userIds, Action<RegisterLeagueDuelMemberInfoResponse> success);
        IEnumerator RegisterLeagueDuelMemberInfo(IEnumerable<int> userIds, Action<RegisterLeagueDuelMemberInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Addressed by reportId alone.
        /// </summary>
        IEnumerator GetBattleReport(int reportId, Action<GetBattleReportResponse> success);
        IEnumerator GetBattleReport(int reportId, Action<GetBattleReportResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a single receipt string. The two charge calls below take sequences instead.
        /// </summary>
        IEnumerator ChargeCP(string appleReceipt, Action<ChargeCPResponse> success);
        IEnumerator ChargeCP(string appleReceipt, Action<ChargeCPResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes firstOwnerId as a string and worldId as an int.
        /// </summary>
        IEnumerator TransferOfferReward(string firstOwnerId, int worldId, Action<TransferOfferRewardResponse> success);
        IEnumerator TransferOfferReward(string firstOwnerId, int worldId, Action<TransferOfferRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// upDeckCostIndex and chargeItemId are both ints and easy to swap.
        /// </summary>
        IEnumerator PurchaseUpDeckCost(int upDeckCostIndex, int chargeItemId, Action<PurchaseUpDeckCostResponse> success);
        IEnumerator PurchaseUpDeckCost(int upDeckCostIndex, int chargeItemId, Action<PurchaseUpDeckCostResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// quantity is a plain int; no range is fixed by the type.
        /// </summary>
        IEnumerator PurchaseUpMaxCardNum(int quantity, Action<PurchaseUpMaxCardNumResponse> success);
        IEnumerator PurchaseUpMaxCardNum(int quantity, Action<PurchaseUpMaxCardNumResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a single chargeItemId.
        /// </summary>
        IEnumerator PurchaseChargeItem(int chargeItemId, Action<PurchaseChargeItemResponse> success);
        IEnumerator PurchaseChargeItem(int chargeItemId, Action<PurchaseChargeItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// signedData and signature are separate sequences. Nothing in the types ties the nth entry
        /// of one to the nth of the other or forces equal lengths, so callers must keep them
        /// aligned.
        /// </summary>
        IEnumerator ChargeCpForGooglePlay(IEnumerable<string> signedData, IEnumerable<string> signature, Action<ChargeCpForGooglePlayResponse> success);
        IEnumerator ChargeCpForGooglePlay(IEnumerable<string> signedData, IEnumerable<string> signature, Action<ChargeCpForGooglePlayResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// One user id string with a sequence of receipt ids.
        /// </summary>
        IEnumerator ChargeCpForAmazonAppstore(string amazonUserId, IEnumerable<string> receiptId, Action<ChargeCpForAmazonAppstoreResponse> success);
        IEnumerator ChargeCpForAmazonAppstore(string amazonUserId, IEnumerable<string> receiptId, Action<ChargeCpForAmazonAppstoreResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments. The lot ids used by the calls below can be taken from its response.
        /// </summary>
        IEnumerator GetLotInfo(Action<GetLotInfoResponse> success);
        IEnumerator GetLotInfo(Action<GetLotInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// lotId is nullable, continueCount is required, and sellCardId is a sequence of nullable
        /// ints. For example (null, 1, empty, onOk) omits the lot id and sells nothing.
        /// </summary>
        IEnumerator DrawLot(int? lotId, int continueCount, IEnumerable<int?> sellCardId, Action<DrawLotResponse> success);
        IEnumerator DrawLot(int? lotId, int continueCount, IEnumerable<int?> sellCardId, Action<DrawLotResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a sequence of TweetLotCard with a required lotId.
        /// </summary>
        IEnumerator TweetLotResult(int lotId, IEnumerable<TweetLotCard> card, Action<TweetLotResultResponse> success);
        IEnumerator TweetLotResult(int lotId, IEnumerable<TweetLotCard> card, Action<TweetLotResultResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a single lotId.
        /// </summary>
        IEnumerator ResetBoxLot(int lotId, Action<ResetBoxLotResponse> success);
        IEnumerator ResetBoxLot(int lotId, Action<ResetBoxLotResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Reads what SetPushNotificationSetting writes.
        /// </summary>
        IEnumerator GetPushNotificationSetting(Action<GetPushNotificationSettingResponse> success);
        IEnumerator GetPushNotificationSetting(Action<GetPushNotificationSettingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a sequence of PushNotification values. An empty sequence is permitted by the type.
        /// </summary>
        IEnumerator SetPushNotificationSetting(IEnumerable<PushNotification> pushNotification, Action<SetPushNotificationSettingResponse> success);
        IEnumerator SetPushNotificationSetting(IEnumerable<PushNotification> pushNotification, Action<SetPushNotificationSettingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments; War and Strife variants follow with the same shape.
        /// </summary>
        IEnumerator Synchronize(Action<SynchronizeResponse> success);
        IEnumerator Synchronize(Action<SynchronizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same shape as Synchronize.
        /// </summary>
        IEnumerator WarSynchronize(Action<WarSynchronizeResponse> success);
        IEnumerator WarSynchronize(Action<WarSynchronizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same shape as Synchronize.
        /// </summary>
        IEnumerator StrifeSynchronize(Action<StrifeSynchronizeResponse> success);
        IEnumerator StrifeSynchronize(Action<StrifeSynchronizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Unlike the other synchronize calls, this one takes a dungeonId.
        /// </summary>
        IEnumerator AreaDungeonSynchronize(int dungeonId, Action<AreaDungeonSynchronizeResponse> success);
        IEnumerator AreaDungeonSynchronize(int dungeonId, Action<AreaDungeonSynchronizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// version, target and language are three adjacent strings, so a positional mix-up
        /// compiles.
        /// </summary>
        IEnumerator GetResourceInfo(string version, string target, string language, Action<GetResourceInfoResponse> success);
        IEnumerator GetResourceInfo(string version, string target, string language, Action<GetResourceInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// A non-nullable int sequence of world ids.
        /// </summary>
        IEnumerator GetWorldSettingMaster(IEnumerable<int> worldIds, Action<GetWorldSettingMasterResponse> success);
        IEnumerator GetWorldSettingMaster(IEnumerable<int> worldIds, Action<GetWorldSettingMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// cardNumber is nullable, so (null, onOk) is a legal call. The NPC, facility and skill
        /// master getters share this optional-id shape.
        /// </summary>
        IEnumerator GetCardCharacterMaster(int? cardNumber, Action<GetCardCharacterMasterResponse> success);
        IEnumerator GetCardCharacterMaster(int? cardNumber, Action<GetCardCharacterMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same optional cardNumber shape as GetCardCharacterMaster.
        /// </summary>
        IEnumerator GetNPCCardCharacterMaster(int? cardNumber, Action<GetNPCCardCharacterMasterResponse> success);
        IEnumerator GetNPCCardCharacterMaster(int? cardNumber, Action<GetNPCCardCharacterMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// The master getters from here to GetPanelQuestMaster mostly take no arguments.
        /// </summary>
        IEnumerator GetCardAbilityMaster(Action<GetCardAbilityMasterResponse> success);
        IEnumerator GetCardAbilityMaster(Action<GetCardAbilityMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetCardAssistAbilityMaster(Action<GetCardAssistAbilityMasterResponse> success);
        IEnumerator GetCardAssistAbilityMaster(Action<GetCardAssistAbilityMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes an optional facilityId.
        /// </summary>
        IEnumerator GetFacilityMaster(int? facilityId, Action<GetFacilityMasterResponse> success);
        IEnumerator GetFacilityMaster(int? facilityId, Action<GetFacilityMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes an optional skillId.
        /// </summary>
        IEnumerator GetSkillMaster(int? skillId, Action<GetSkillMasterResponse> success);
        IEnumerator GetSkillMaster(int? skillId, Action<GetSkillMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetSkillLearnMaster(Action<GetSkillLearnMasterResponse> success);
        IEnumerator GetSkillLearnMaster(Action<GetSkillLearnMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetSkillElementRestrictionMaster(Action<GetSkillElementRestrictionMasterResponse> success);
        IEnumerator GetSkillElementRestrictionMaster(Action<GetSkillElementRestrictionMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetSkillExclusionMaster(Action<GetSkillExclusionMasterResponse> success);
        IEnumerator GetSkillExclusionMaster(Action<GetSkillExclusionMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetSkillUnionCPMaster(Action<GetSkillUnionCPMasterResponse> success);
        IEnumerator GetSkillUnionCPMaster(Action<GetSkillUnionCPMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetSkillEnchantMaster(Action<GetSkillEnchantMasterResponse> success);
        IEnumerator GetSkillEnchantMaster(Action<GetSkillEnchantMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetMapTileMaster(Action<GetMapTileMasterResponse> success);
        IEnumerator GetMapTileMaster(Action<GetMapTileMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetChargeItemMaster(Action<GetChargeItemMasterResponse> success);
        IEnumerator GetChargeItemMaster(Action<GetChargeItemMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetSmallMasters(Action<GetSmallMastersResponse> success);
        IEnumerator GetSmallMasters(Action<GetSmallMastersResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetFilterMasters(Action<GetFilterMastersResponse> success);
        IEnumerator GetFilterMasters(Action<GetFilterMastersResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// productList is a single string rather than a sequence, so a caller with several products
        /// must join them itself.
        /// </summary>
        IEnumerator GetCpProductMaster(string deviceName, string productList, Action<GetCpProductMasterResponse> success);
        IEnumerator GetCpProductMaster(string deviceName, string productList, Action<GetCpProductMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetLineupMaster(Action<GetLineupMasterResponse> success);
        IEnumerator GetLineupMaster(Action<GetLineupMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetUnitUnlockMaster(Action<GetUnitUnlockMasterResponse> success);
        IEnumerator GetUnitUnlockMaster(Action<GetUnitUnlockMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetTowerMasters(Action<GetTowerMastersResponse> success);
        IEnumerator GetTowerMasters(Action<GetTowerMastersResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetWarTacticsMaster(Action<GetWarTacticsMasterResponse> success);
        IEnumerator GetWarTacticsMaster(Action<GetWarTacticsMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetStrifeTacticsMaster(Action<GetStrifeTacticsMasterResponse> success);
        IEnumerator GetStrifeTacticsMaster(Action<GetStrifeTacticsMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetWarTileDescriptionMaster(Action<GetWarTileDescriptionMasterResponse> success);
        IEnumerator GetWarTileDescriptionMaster(Action<GetWarTileDescriptionMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetPanelQuestMaster(Action<GetPanelQuestMasterResponse> success);
        IEnumerator GetPanelQuestMaster(Action<GetPanelQuestMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments; the prize ids used by ExchangeMedalPrize can be taken from its response.
        /// </summary>
        IEnumerator GetMedalPrizeList(Action<GetMedalPrizeListResponse> success);
        IEnumerator GetMedalPrizeList(Action<GetMedalPrizeListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a single prizeId.
        /// </summary>
        IEnumerator ExchangeMedalPrize(int prizeId, Action<ExchangeMedalPrizeResponse> success);
        IEnumerator ExchangeMedalPrize(int prizeId, Action<ExchangeMedalPrizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments; the present ids used by ReceivePresentItem can be taken from its response.
        /// </summary>
        IEnumerator GetPresentItemList(Action<GetPresentItemListResponse> success);
        IEnumerator GetPresentItemList(Action<GetPresentItemListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// A sequence of presentIds plus one isExcessResourceReceive flag that applies to the whole
        /// sequence.
        /// </summary>
        IEnumerator ReceivePresentItem(IEnumerable<int> presentIds, bool isExcessResourceReceive, Action<ReceivePresentItemResponse> success);
        IEnumerator ReceivePresentItem(IEnumerable<int> presentIds, bool isExcessResourceReceive, Action<ReceivePresentItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetWarInfo(Action<GetWarInfoResponse> success);
        IEnumerator GetWarInfo(Action<GetWarInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetStrifeInfo(Action<GetStrifeInfoResponse> success);
        IEnumerator GetStrifeInfo(Action<GetStrifeInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetCurrentStrifeMatchInfo(Action<GetCurrentStrifeMatchInfoResponse> success);
        IEnumerator GetCurrentStrifeMatchInfo(Action<GetCurrentStrifeMatchInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// scheduleId and teamId are both ints and easy to swap.
        /// </summary>
        IEnumerator GetStrifeEntryTeamInfo(int scheduleId, int teamId, Action<GetStrifeEntryTeamInfoResponse> success);
        IEnumerator GetStrifeEntryTeamInfo(int scheduleId, int teamId, Action<GetStrifeEntryTeamInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a scheduleId; its response can supply the team ids used by RegisterStrifeTeam.
        /// </summary>
        IEnumerator GetStrifeEntryTeamInfoList(int scheduleId, Action<GetStrifeEntryTeamInfoListResponse> success);
        IEnumerator GetStrifeEntryTeamInfoList(int scheduleId, Action<GetStrifeEntryTeamInfoListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes warMatchId, a different identifier from the scheduleId used by the team calls.
        /// </summary>
        IEnumerator RegisterStrife(int warMatchId, Action<RegisterStrifeResponse> success);
        IEnumerator RegisterStrife(int warMatchId, Action<RegisterStrifeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a scheduleId and a teamName string.
        /// </summary>
        IEnumerator CreateStrifeTeam(int scheduleId, string teamName, Action<CreateStrifeTeamResponse> success);
        IEnumerator CreateStrifeTeam(int scheduleId, string teamName, Action<CreateStrifeTeamResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same scheduleId and teamId pair as GetStrifeEntryTeamInfo.
        /// </summary>
        IEnumerator RegisterStrifeTeam(int scheduleId, int teamId, Action<RegisterStrifeTeamResponse> success);
        IEnumerator RegisterStrifeTeam(int scheduleId, int teamId, Action<RegisterStrifeTeamResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator DissolveStrife(Action<DissolveStrifeResponse> success);
        IEnumerator DissolveStrife(Action<DissolveStrifeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator DissolveStrifeTeam(Action<DissolveStrifeTeamResponse> success);
        IEnumerator DissolveStrifeTeam(Action<DissolveStrifeTeamResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a single tacticsId.
        /// </summary>
        IEnumerator UseWarTactics(int tacticsId, Action<UseWarTacticsResponse> success);
        IEnumerator UseWarTactics(int tacticsId, Action<UseWarTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Strife counterpart of UseWarTactics.
        /// </summary>
        IEnumerator UseStrifeTactics(int tacticsId, Action<UseStrifeTacticsResponse> success);
        IEnumerator UseStrifeTactics(int tacticsId, Action<UseStrifeTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetEffectualWarTactics(Action<GetEffectualWarTacticsResponse> success);
        IEnumerator GetEffectualWarTactics(Action<GetEffectualWarTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a villageId.
        /// </summary>
        IEnumerator GetWarControlRatio(int villageId, Action<GetWarControlRatioResponse> success);
        IEnumerator GetWarControlRatio(int villageId, Action<GetWarControlRatioResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// clientLastMapSyncTime is a string, so the caller keeps and resends the time value itself
        /// in whatever format is used; the type imposes none.
        /// </summary>
        IEnumerator GetWarMapInfo(string clientLastMapSyncTime, Action<GetWarMapInfoResponse> success);
        IEnumerator GetWarMapInfo(string clientLastMapSyncTime, Action<GetWarMapInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetWarScore(Action<GetWarScoreResponse> success);
        IEnumerator GetWarScore(Action<GetWarScoreResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetStrifeScore(Action<GetStrifeScoreResponse> success);
        IEnumerator GetStrifeScore(Action<GetStrifeScoreResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same string sync-time parameter as GetWarMapInfo.
        /// </summary>
        IEnumerator GetStrifeMapInfo(string clientLastMapSyncTime, Action<GetStrifeMapInfoResponse> success);
        IEnumerator GetStrifeMapInfo(string clientLastMapSyncTime, Action<GetStrifeMapInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same five-argument shape as SetBookmarkMap.
        /// </summary>
        IEnumerator SetWarAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetWarAllianceBookmarkMapResponse> success);
        IEnumerator SetWarAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetWarAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same five-argument shape for strife teams.
        /// </summary>
        IEnumerator SetStrifeTeamBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetStrifeTeamBookmarkMapResponse> success);
        IEnumerator SetStrifeTeamBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetStrifeTeamBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a required int id.
        /// </summary>
        IEnumerator DeleteWarAllianceBookmarkMap(int bookmarkMapId, Action<DeleteWarAllianceBookmarkMapResponse> success);
        IEnumerator DeleteWarAllianceBookmarkMap(int bookmarkMapId, Action<DeleteWarAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a required int id.
        /// </summary>
        IEnumerator DeleteStrifeTeamBookmarkMap(int bookmarkMapId, Action<DeleteStrifeTeamBookmarkMapResponse> success);
        IEnumerator DeleteStrifeTeamBookmarkMap(int bookmarkMapId, Action<DeleteStrifeTeamBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetWarMemberInfo(Action<GetWarMemberInfoResponse> success);
        IEnumerator GetWarMemberInfo(Action<GetWarMemberInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetStrifeMemberInfo(Action<GetStrifeMemberInfoResponse> success);
        IEnumerator GetStrifeMemberInfo(Action<GetStrifeMemberInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetPictureBox(Action<GetPictureBoxResponse> success);
        IEnumerator GetPictureBox(Action<GetPictureBoxResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes one PictureBoxRewardItem rather than an id.
        /// </summary>
        IEnumerator AcquirePictureBoxReward(PictureBoxRewardItem reward, Action<AcquirePictureBoxRewardResponse> success);
        IEnumerator AcquirePictureBoxReward(PictureBoxRewardItem reward, Action<AcquirePictureBoxRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetOperatedTerritoryInfo(Action<GetOperatedTerritoryInfoResponse> success);
        IEnumerator GetOperatedTerritoryInfo(Action<GetOperatedTerritoryInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// acquisitionNum is a required int; the type sets no range.
        /// </summary>
        IEnumerator GetNewChatInfo(int acquisitionNum, Action<GetNewChatInfoResponse> success);
        IEnumerator GetNewChatInfo(int acquisitionNum, Action<GetNewChatInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// directionType is the ChatDirectionType enum rather than a bool, and startingRemarkId
        /// marks where reading starts. groupIdentifierId, acquisitionNum and startingRemarkId are
        /// all ints and easy to swap.
        /// </summary>
        IEnumerator GetChatInfo(int groupIdentifierId, int acquisitionNum, int startingRemarkId, ChatDirectionType directionType, Action<GetChatInfoResponse> success);
        IEnumerator GetChatInfo(int groupIdentifierId, int acquisitionNum, int startingRemarkId, ChatDirectionType directionType, Action<GetChatInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Also takes acquisitionNum, so sending a remark carries a fetch count too. shout is a
        /// required bool.
        /// </summary>
        IEnumerator SayChatRemark(int groupIdentifierId, string message, int acquisitionNum, bool shout, Action<SayChatRemarkResponse> success);
        IEnumerator SayChatRemark(int groupIdentifierId, string message, int acquisitionNum, bool shout, Action<SayChatRemarkResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// remarkId, groupIdentifierId and acquisitionNum are three adjacent ints; mind the order.
        /// </summary>
        IEnumerator DeleteChatRemark(int remarkId, int groupIdentifierId, int acquisitionNum, Action<DeleteChatRemarkResponse> success);
        IEnumerator DeleteChatRemark(int remarkId, int groupIdentifierId, int acquisitionNum, Action<DeleteChatRemarkResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a GroupChatInfo object instead of separate fields.
        /// </summary>
        IEnumerator CreateGroupChat(GroupChatInfo groupChatInfo, Action<CreateGroupChatResponse> success);
        IEnumerator CreateGroupChat(GroupChatInfo groupChatInfo, Action<CreateGroupChatResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same GroupChatInfo plus an acquisitionNum.
        /// </summary>
        IEnumerator EditGroupChat(GroupChatInfo groupChatInfo, int acquisitionNum, Action<EditGroupChatResponse> success);
        IEnumerator EditGroupChat(GroupChatInfo groupChatInfo, int acquisitionNum, Action<EditGroupChatResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a groupIdentifierId.
        /// </summary>
        IEnumerator DeleteGroupChat(int groupIdentifierId, Action<DeleteGroupChatResponse> success);
        IEnumerator DeleteGroupChat(int groupIdentifierId, Action<DeleteGroupChatResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a groupIdentifierId.
        /// </summary>
        IEnumerator GetGroupChatInfo(int groupIdentifierId, Action<GetGroupChatInfoResponse> success);
        IEnumerator GetGroupChatInfo(int groupIdentifierId, Action<GetGroupChatInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a groupIdentifierId.
        /// </summary>
        IEnumerator GetGroupChatMemberList(int groupIdentifierId, Action<GetGroupChatMemberListResponse> success);
        IEnumerator GetGroupChatMemberList(int groupIdentifierId, Action<GetGroupChatMemberListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a userName string; its results can supply the user ids used by the invite and
        /// banish calls.
        /// </summary>
        IEnumerator SearchUserByName(string userName, Action<SearchUserByNameResponse> success);
        IEnumerator SearchUserByName(string userName, Action<SearchUserByNameResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// groupIdentifierId and userId are both ints and easy to swap.
        /// </summary>
        IEnumerator InvitePrivateChatMember(int groupIdentifierId, int userId, Action<InvitePrivateChatMemberResponse> success);
        IEnumerator InvitePrivateChatMember(int groupIdentifierId, int userId, Action<InvitePrivateChatMemberResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes only groupIdentifierId; no userId is passed.
        /// </summary>
        IEnumerator LeaveGroupChatMember(int groupIdentifierId, Action<LeaveGroupChatMemberResponse> success);
        IEnumerator LeaveGroupChatMember(int groupIdentifierId, Action<LeaveGroupChatMemberResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same groupIdentifierId and userId pair as InvitePrivateChatMember.
        /// </summary>
        IEnumerator BanishPrivateChatMember(int groupIdentifierId, int userId, Action<BanishPrivateChatMemberResponse> success);
        IEnumerator BanishPrivateChatMember(int groupIdentifierId, int userId, Action<BanishPrivateChatMemberResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a userId.
        /// </summary>
        IEnumerator GetUserProfile(int userId, Action<GetUserProfileResponse> success);
        IEnumerator GetUserProfile(int userId, Action<GetUserProfileResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes targetUserId.
        /// </summary>
        IEnumerator GetAllianceMemberVillageInfo(int targetUserId, Action<GetAllianceMemberVillageInfoResponse> success);
        IEnumerator GetAllianceMemberVillageInfo(int targetUserId, Action<GetAllianceMemberVillageInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes targetUserId and targetVillageId; both are ints.
        /// </summary>
        IEnumerator CheckBrowseVillageAuthority(int targetUserId, int targetVillageId, Action<CheckBrowseVillageAuthorityResponse> success);
        IEnumerator CheckBrowseVillageAuthority(int targetUserId, int targetVillageId, Action<CheckBrowseVillageAuthorityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a comment string.
        /// </summary>
        IEnumerator ChangeProfileComment(string comment, Action<ChangeProfileCommentResponse> success);
        IEnumerator ChangeProfileComment(string comment, Action<ChangeProfileCommentResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a name string.
        /// </summary>
        IEnumerator ChangeUserName(string name, Action<ChangeUserNameResponse> success);
        IEnumerator ChangeUserName(string name, Action<ChangeUserNameResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments; the user ids for AddBlackList and DeleteBlackList can be taken from its
        /// response.
        /// </summary>
        IEnumerator GetBlackList(Action<GetBlackListResponse> success);
        IEnumerator GetBlackList(Action<GetBlackListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a userId.
        /// </summary>
        IEnumerator AddBlackList(int userId, Action<AddBlackListResponse> success);
        IEnumerator AddBlackList(int userId, Action<AddBlackListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a userId.
        /// </summary>
        IEnumerator DeleteBlackList(int userId, Action<DeleteBlackListResponse> success);
        IEnumerator DeleteBlackList(int userId, Action<DeleteBlackListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// userId is passed explicitly, unlike GetResidentLimitedItem, which takes none.
        /// </summary>
        IEnumerator GetUserCoupon(int userId, Action<GetUserCouponResponse> success);
        IEnumerator GetUserCoupon(int userId, Action<GetUserCouponResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a userId.
        /// </summary>
        IEnumerator GetPossessionItem(int userId, Action<GetPossessionItemResponse> success);
        IEnumerator GetPossessionItem(int userId, Action<GetPossessionItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a userId.
        /// </summary>
        IEnumerator GetLimitedItem(int userId, Action<GetLimitedItemResponse> success);
        IEnumerator GetLimitedItem(int userId, Action<GetLimitedItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No userId argument, unlike GetLimitedItem.
        /// </summary>
        IEnumerator GetResidentLimitedItem(Action<GetResidentLimitedItemResponse> success);
        IEnumerator GetResidentLimitedItem(Action<GetResidentLimitedItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// userId and limitedItemSetId are both ints and easy to swap.
        /// </summary>
        IEnumerator DeclineLimitedItem(int userId, int limitedItemSetId, Action<DeclineLimitedItemResponse> success);
        IEnumerator DeclineLimitedItem(int userId, int limitedItemSetId, Action<DeclineLimitedItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same two-int shape as DeclineLimitedItem.
        /// </summary>
        IEnumerator PurchaseLimitedItem(int userId, int limitedItemSetId, Action<PurchaseLimitedItemResponse> success);
        IEnumerator PurchaseLimitedItem(int userId, int limitedItemSetId, Action<PurchaseLimitedItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes only limitedItemSetId, with no userId.
        /// </summary>
        IEnumerator PurchaseResidentLimitedItem(int limitedItemSetId, Action<PurchaseResidentLimitedItemResponse> success);
        IEnumerator PurchaseResidentLimitedItem(int limitedItemSetId, Action<PurchaseResidentLimitedItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments; the tips ids used by CloseTipsItem can be taken from its response.
        /// </summary>
        IEnumerator GetTipsItem(Action<GetTipsItemResponse> success);
        IEnumerator GetTipsItem(Action<GetTipsItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a single tipsId.
        /// </summary>
        IEnumerator CloseTipsItem(int tipsId, Action<CloseTipsItemResponse> success);
        IEnumerator CloseTipsItem(int tipsId, Action<CloseTipsItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes one mainCardId and a sequence of assist ids; RemoveAssist below takes one id at a
        /// time.
        /// </summary>
        IEnumerator SetAssist(int mainCardId, IEnumerable<int> assistCardIds, Action<SetAssistResponse> success);
        IEnumerator SetAssist(int mainCardId, IEnumerable<int> assistCardIds, Action<SetAssistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Removes a single assistCardId from a mainCardId.
        /// </summary>
        IEnumerator RemoveAssist(int mainCardId, int assistCardId, Action<RemoveAssistResponse> success);
        IEnumerator RemoveAssist(int mainCardId, int assistCardId, Action<RemoveAssistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a firstOwnerId string and a sequence of world ids.
        /// </summary>
        IEnumerator GetSplitUnionDescriptionInfo(string firstOwnerId, IEnumerable<int> worldIds, Action<GetSplitUnionDescriptionInfoResponse> success);
        IEnumerator GetSplitUnionDescriptionInfo(string firstOwnerId, IEnumerable<int> worldIds, Action<GetSplitUnionDescriptionInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// startingCpLogId is nullable and acquisitionNum is required. For example (owner, null,
        /// 20, onOk) omits the starting id and asks for 20 entries.
        /// </summary>
        IEnumerator GetCPLog(string firstOwnerId, int? startingCpLogId, int acquisitionNum, Action<GetCPLogResponse> success);
        IEnumerator GetCPLog(string firstOwnerId, int? startingCpLogId, int acquisitionNum, Action<GetCPLogResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetLegionReceiveRewardWorldInfo(Action<GetLegionReceiveRewardWorldInfoResponse> success);
        IEnumerator GetLegionReceiveRewardWorldInfo(Action<GetLegionReceiveRewardWorldInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes selectWorldId.
        /// </summary>
        IEnumerator RegisterLegionReceiveRewardWorld(int selectWorldId, Action<RegisterLegionReceiveRewardWorldResponse> success);
        IEnumerator RegisterLegionReceiveRewardWorld(int selectWorldId, Action<RegisterLegionReceiveRewardWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetEventWorldTakeOverCards(Action<GetEventWorldTakeOverCardsResponse> success);
        IEnumerator GetEventWorldTakeOverCards(Action<GetEventWorldTakeOverCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// A sequence of nullable ints, so null entries are expressible.
        /// </summary>
        IEnumerator RegisterEventWorldTakeOverCards(IEnumerable<int?> cardIds, Action<RegisterEventWorldTakeOverCardsResponse> success);
        IEnumerator RegisterEventWorldTakeOverCards(IEnumerable<int?> cardIds, Action<RegisterEventWorldTakeOverCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetLoginBonusList(Action<GetLoginBonusListResponse> success);
        IEnumerator GetLoginBonusList(Action<GetLoginBonusListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments.
        /// </summary>
        IEnumerator GetLoginBonusReportList(Action<GetLoginBonusReportListResponse> success);
        IEnumerator GetLoginBonusReportList(Action<GetLoginBonusReportListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments; the quest ids used by ReceivePanelQuestReward can be taken from its
        /// response.
        /// </summary>
        IEnumerator GetPanelQuestList(Action<GetPanelQuestListResponse> success);
        IEnumerator GetPanelQuestList(Action<GetPanelQuestListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a single questId.
        /// </summary>
        IEnumerator ReceivePanelQuestReward(int questId, Action<ReceivePanelQuestRewardResponse> success);
        IEnumerator ReceivePanelQuestReward(int questId, Action<ReceivePanelQuestRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// No arguments. Like every call here, it comes as a short form followed by the long form
        /// with the error, cancellation and progress parameters.
        /// </summary>
        IEnumerator GetAllianceMemberDungeonStatusList(Action<GetAllianceMemberDungeonStatusListResponse> success);
        IEnumerator GetAllianceMemberDungeonStatusList(Action<GetAllianceMemberDungeonStatusListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
    }
}
