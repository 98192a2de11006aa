/*
 * Declares the nested request types of APIDummyServer, one for each remote call about duels, the
 * tower, lots, purchases, push settings, synchronisation and master data. Each type pairs its
 * parameters with a Success callback typed to the matching response and an RpcoderErrorHandler.
 * Each ToString builds JSON text by hand: it writes one "key":value fragment per parameter,
 * renders the value through JsonExtensions.ToJson, joins the fragments with commas and wraps them
 * in braces, so key order follows the order of the fields array. Parameterless requests return the
 * constant "{}". ToString reads the properties at call time, so values set later show up in later
 * calls.
 */
namespace  Solleren.TSS.RPC
{
    using System.Collections.Generic;
    using System.Linq;
    public partial class APIDummyServer:  APIInterface, IResponseRaiser
      {
              /// <summary>
              /// Takes no parameters, so ToString has nothing to write and returns the empty JSON
              /// object. The same pattern recurs in every parameterless request below, which differ
              /// only in their response type.
              /// </summary>
              public class GetDuelRequest : IDummyRequest<GetDuelResponse>
              {
                      /// <summary>
                      /// Callback typed to GetDuelResponse, so a handler can hand over the response
                      /// without a cast. The property only stores the delegate and nothing in this
                      /// class invokes it.
                      /// </summary>
                      public System.Action<GetDuelResponse> Success { get; set; }
                      /// <summary>
                      /// Failure handler paired with Success. It is stored as given, with no null
                      /// check, so whatever raises the outcome decides what an unset handler means.
                      /// </summary>
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    // The text is a constant because there are no fields. The
                                    // general builder would produce the same result: string.Join
                                    // over an empty array yields "", and "{" + "" + "}" is "{}".
                                    return "{}";
                      }
              }
              /// <summary>
              /// Parameterless tower request. Only its response type sets it apart from
              /// GetDuelRequest, and its ToString output is the same "{}".
              /// </summary>
              public class GetTowerInfoRequest : IDummyRequest<GetTowerInfoResponse>
              {
                      public System.Action<GetTowerInfoResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              /// <summary>
              /// Parameterless request for the tower unit. Its Success is typed to
              /// GetTowerUnitResponse, which is the only thing that sets it apart from the request
              /// above.
              /// </summary>
              public class GetTowerUnitRequest : IDummyRequest<GetTowerUnitResponse>
              {
                      public System.Action<GetTowerUnitResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              /// <summary>
              /// Single-parameter request. ToString builds a one-element fields array, so the
              /// output holds exactly one key and no separating comma.
              /// </summary>
              public class GetTowerCardCharacterRequest : IDummyRequest<GetTowerCardCharacterResponse>
              {
                      /// <summary>
                      /// フロア番号
                      /// </summary>
                      public int FloorId { get; set; }

                      public System.Action<GetTowerCardCharacterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    // The wire key "floor_id" is snake_case while the property is
                                    // FloorId. The key lives only in this string literal, so
                                    // renaming the property leaves the JSON unchanged, but editing
                                    // the literal changes what the receiver sees.
                                    string[] fields = new string[] { "\"floor_id\":" + JsonExtensions.ToJson(FloorId) };
                                    // Worked case: fields holds one entry, "floor_id":V, where V
                                    // is ToJson(FloorId). Join adds no comma to a single element,
                                    // so the result is {"floor_id":V}.
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Sends a floor and a sequence of nullable card IDs. The sequence itself may be
              /// null, and ToString handles that case separately from null elements.
              /// </summary>
              public class SetTowerUnitCardCharacterRequest : IDummyRequest<SetTowerUnitCardCharacterResponse>
              {
                      /// <summary>
                      /// フロア番号
                      /// </summary>
                      public int FloorId { get; set; }

                      /// <summary>
                      /// カード番号 (長さは固定2、nullはスキップ)
                      /// </summary>
                      public System.Collections.Generic.IEnumerable<int?> CardId { get; set; }

                      public System.Action<SetTowerUnitCardCharacterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    // A null sequence is written as the literal null, not as [].
                                    // This keeps "not set" apart from "empty": null gives
                                    // "card_id":null, while an empty sequence gives "card_id":[]
                                    // because Join over an empty array is "".
                                    string cardIdJson = CardId == null
                                                  ? "null"
                                                  : "[" + string.Join(",", CardId.Select(id => JsonExtensions.ToJson(id)).ToArray()) + "]";
                                    // The array order fixes the key order, floor_id then card_id.
                                    // Join puts one comma between them, giving
                                    // {"floor_id":F,"card_id":[...]}, where F is ToJson(FloorId).
                                    string[] fields = new string[]
                                    {
                                                  "\"floor_id\":" + JsonExtensions.ToJson(FloorId),
                                                  "\"card_id\":" + cardIdJson
                                    };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Two int parameters, floor and stamina. Each is written as its own fragment in the
              /// order listed.
              /// </summary>
              public class ChallengeTowerRequest : IDummyRequest<ChallengeTowerResponse>
              {
                      /// <summary>
                      /// フロア番号
                      /// </summary>
                      public int FloorId { get; set; }

                      /// <summary>
                      /// 使用スタミナ
                      /// </summary>
                      public int Stamina { get; set; }

                      public System.Action<ChallengeTowerResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    // Both values go straight to ToJson without any range check,
                                    // so whatever was set, including zero or a negative number,
                                    // appears in the text.
                                    string[] fields = new string[]
                                    {
                                                  "\"floor_id\":" + JsonExtensions.ToJson(FloorId),
                                                  "\"stamina\":" + JsonExtensions.ToJson(Stamina)
                                    };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Carries a single flag that selects the recovery method described in the property's
              /// own comment.
              /// </summary>
              public class RecoveryTowerStaminaRequest : IDummyRequest<RecoveryTowerStaminaResponse>
              {
                      /// <summary>
                      /// CPを使用するならTrue、AP回復料理を使用するならFalse
                      /// </summary>
                      public bool UseCp { get; set; }

                      public System.Action<RecoveryTowerStaminaResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    // A false value is written too, not left out, so the use_cp
                                    // key is present in every output whichever way the flag is
                                    // set.
                                    string[] fields = new string[] { "\"use_cp\":" + JsonExtensions.ToJson(UseCp) };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Carries a report ID with no documentation. It has the same shape and key as
              /// GetBattleReportRequest further down; only the response type differs.
              /// </summary>
              public class GetTowerBattleReportRequest : IDummyRequest<GetTowerBattleReportResponse>
              {
                      public int ReportId { get; set; }

                      public System.Action<GetTowerBattleReportResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    // The key is "report_id", the same string
                                    // GetBattleReportRequest uses, so the two requests serialise
                                    // the same way.
                                    string[] fields = new string[] { "\"report_id\":" + JsonExtensions.ToJson(ReportId) };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Single boolean parameter. It is written under the key is_chain_duel whether it is
              /// true or false.
              /// </summary>
              public class GetDuelCardCharacterRequest : IDummyRequest<GetDuelCardCharacterResponse>
              {
                      /// <summary>
                      /// 連戦ならtrue
                      /// </summary>
                      public bool IsChainDuel { get; set; }

                      public System.Action<GetDuelCardCharacterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    string[] fields = new string[] { "\"is_chain_duel\":" + JsonExtensions.ToJson(IsChainDuel) };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Sends one whole DuelDeck object. ToJson for DuelDeck decides its inner shape, and
              /// this class only names the key.
              /// </summary>
              public class RegisterDuelRequest : IDummyRequest<RegisterDuelResponse>
              {
                      /// <summary>
                      /// 相手の編成情報
                      /// </summary>
                      public DuelDeck Deck { get; set; }

                      public System.Action<RegisterDuelResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    // Deck is passed to ToJson without a null check here, so what
                                    // a null deck turns into depends on ToJson.
                                    string[] fields = new string[] { "\"deck\":" + JsonExtensions.ToJson(Deck) };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Parameterless counterpart to RegisterDuelRequest, so its text is the constant
              /// "{}".
              /// </summary>
              public class DissolveDuelRequest : IDummyRequest<DissolveDuelResponse>
              {
                      public System.Action<DissolveDuelResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              /// <summary>
              /// Sends several decks as a JSON array. Each element goes through ToJson, the same
              /// way the single deck in RegisterDuelRequest does.
              /// </summary>
              public class RegisterChainDuelRequest : IDummyRequest<RegisterChainDuelResponse>
              {
                      public System.Collections.Generic.IEnumerable<DuelDeck> Deck { get; set; }

                      public System.Action<RegisterChainDuelResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    string[] fields = new string[]
                                    {
                                                  "\"deck\":[" + string.Join(",", Deck.Select(deck => JsonExtensions.ToJson(deck)).ToArray()) + "]"
                                    };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Parameterless counterpart to RegisterChainDuelRequest, returning the constant
              /// "{}".
              /// </summary>
              public class DissolveChainDuelRequest : IDummyRequest<DissolveChainDuelResponse>
              {
                      public System.Action<DissolveChainDuelResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              public class AcquireRewardRequest : IDummyRequest<AcquireRewardResponse>
              {
                      /// <summary>
                      /// The property name is singular, but it holds a sequence and is written as a
                      /// JSON array under "duel_id".
                      /// </summary>
                      public System.Collections.Generic.IEnumerable<int> DuelId { get; set; }

                      public System.Action<AcquireRewardResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    string[] fields = new string[]
                                    {
                                                  "\"duel_id\":[" + string.Join(",", DuelId.Select(id => JsonExtensions.ToJson(id)).ToArray()) + "]"
                                    };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Parameterless request for league duel member order data, returning the constant
              /// "{}".
              /// </summary>
              public class GetLeagueDuelMemberOrderInfoRequest : IDummyRequest<GetLeagueDuelMemberOrderInfoResponse>
              {
                      public System.Action<GetLeagueDuelMemberOrderInfoResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              public class RegisterLeagueDuelMemberInfoRequest : IDummyRequest<RegisterLeagueDuelMemberInfoResponse>
              {
                      /// <summary>
                      /// 登録するユーザーのユーザーID
                      /// </summary>
                      public System.Collections.Generic.IEnumerable<int> UserIds { get; set; }

                      public System.Action<RegisterLeagueDuelMemberInfoResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    string[] fields = new string[]
                                    {
                                                  "\"user_ids\":[" + string.Join(",", UserIds.Select(id => JsonExtensions.ToJson(id)).ToArray()) + "]"
                                    };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Same shape as GetTowerBattleReportRequest, with one int written under "report_id".
              /// </summary>
              public class GetBattleReportRequest : IDummyRequest<GetBattleReportResponse>
              {
                      /// <summary>
                      /// バトルリポートID
                      /// </summary>
                      public int ReportId { get; set; }

                      public System.Action<GetBattleReportResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    string[] fields = new string[] { "\"report_id\":" + JsonExtensions.ToJson(ReportId) };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Carries one receipt string, written under the key apple_receipt.
              /// </summary>
              public class ChargeCPRequest : IDummyRequest<ChargeCPResponse>
              {
                      /// <summary>
                      /// AppStore から取得できるのレシートを送信してください。
                      /// フォーマットはこのままです https://developer.apple.com/library/archive/technotes/tn2413/_index.html#//apple_ref/doc/uid/DTS40016228-CH1-DONTLINK-RECEIPT_TYPES_AND_PROPERTIES
                      /// </summary>
                      public string AppleReceipt { get; set; }

                      public System.Action<ChargeCPResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    // The string is not null-checked here, unlike the strings in
                                    // GetResourceInfoRequest, so ToJson alone decides how a null
                                    // receipt is written.
                                    string[] fields = new string[] { "\"apple_receipt\":" + JsonExtensions.ToJson(AppleReceipt) };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Mixes a string ID and an int world number in one object. Each is rendered by the
              /// ToJson overload for its type.
              /// </summary>
              public class TransferOfferRewardRequest : IDummyRequest<TransferOfferRewardResponse>
              {
                      /// <summary>
                      /// ユーザーID
                      /// </summary>
                      public string FirstOwnerId { get; set; }

                      /// <summary>
                      /// 受け取るワールド番号
                      /// </summary>
                      public int WorldId { get; set; }

                      public System.Action<TransferOfferRewardResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    // first_owner_id comes before world_id in the output because
                                    // of the array order. FirstOwnerId is not null-guarded.
                                    string[] fields = new string[]
                                    {
                                                  "\"first_owner_id\":" + JsonExtensions.ToJson(FirstOwnerId),
                                                  "\"world_id\":" + JsonExtensions.ToJson(WorldId)
                                    };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Two undocumented int parameters. They are written as up_deck_cost_index then
              /// charge_item_id.
              /// </summary>
              public class PurchaseUpDeckCostRequest : IDummyRequest<PurchaseUpDeckCostResponse>
              {
                      public int UpDeckCostIndex { get; set; }

                      public int ChargeItemId { get; set; }

                      public System.Action<PurchaseUpDeckCostResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    // Both ints go to ToJson unchecked. The index is sent as set,
                                    // with no bounds test in this class.
                                    string[] fields = new string[]
                                    {
                                                  "\"up_deck_cost_index\":" + JsonExtensions.ToJson(UpDeckCostIndex),
                                                  "\"charge_item_id\":" + JsonExtensions.ToJson(ChargeItemId)
                                    };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Single quantity parameter, written as given with no range check, so zero or a
              /// negative value passes through unchanged.
              /// </summary>
              public class PurchaseUpMaxCardNumRequest : IDummyRequest<PurchaseUpMaxCardNumResponse>
              {
                      /// <summary>
                      /// 使用する育成アイテムの数量
                      /// </summary>
                      public int Quantity { get; set; }

                      public System.Action<PurchaseUpMaxCardNumResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    string[] fields = new string[] { "\"quantity\":" + JsonExtensions.ToJson(Quantity) };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Single master-key parameter. It is written under charge_item_id, the same key
              /// PurchaseUpDeckCostRequest uses.
              /// </summary>
              public class PurchaseChargeItemRequest : IDummyRequest<PurchaseChargeItemResponse>
              {
                      /// <summary>
                      /// 使用する育成アイテムのマスターキー
                      /// </summary>
                      public int ChargeItemId { get; set; }

                      public System.Action<PurchaseChargeItemResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    string[] fields = new string[] { "\"charge_item_id\":" + JsonExtensions.ToJson(ChargeItemId) };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Carries two parallel string sequences, each written as its own JSON array.
              /// </summary>
              public class ChargeCpForGooglePlayRequest : IDummyRequest<ChargeCpForGooglePlayResponse>
              {
                      /// <summary>
                      /// INAPP_PURCHASE_DATA
                      /// </summary>
                      public System.Collections.Generic.IEnumerable<string> SignedData { get; set; }

                      /// <summary>
                      /// INAPP_DATA_SIGNATURE
                      /// </summary>
                      public System.Collections.Generic.IEnumerable<string> Signature { get; set; }

                      public System.Action<ChargeCpForGooglePlayResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    string[] fields = new string[]
                                    {
                                                  "\"signed_data\":[" + string.Join(",", SignedData.Select(data => JsonExtensions.ToJson(data)).ToArray()) + "]",
                                                  "\"signature\":[" + string.Join(",", Signature.Select(sign => JsonExtensions.ToJson(sign)).ToArray()) + "]"
                                    };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Carries one user ID string and a sequence of receipt IDs.
              /// </summary>
              public class ChargeCpForAmazonAppstoreRequest : IDummyRequest<ChargeCpForAmazonAppstoreResponse>
              {
                      public string AmazonUserId { get; set; }

                      public System.Collections.Generic.IEnumerable<string> ReceiptId { get; set; }

                      public System.Action<ChargeCpForAmazonAppstoreResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    string[] fields = new string[]
                                    {
                                                  "\"amazon_user_id\":" + JsonExtensions.ToJson(AmazonUserId),
                                                  "\"receipt_id\":[" + string.Join(",", ReceiptId.Select(id => JsonExtensions.ToJson(id)).ToArray()) + "]"
                                    };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Parameterless lot information request, returning the constant "{}".
              /// </summary>
              public class GetLotInfoRequest : IDummyRequest<GetLotInfoResponse>
              {
                      public System.Action<GetLotInfoResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              /// <summary>
              /// Three parameters: an optional lot ID, a count and an optional list of card IDs.
              /// Optional values are written as JSON null instead of being left out, so every key
              /// always appears.
              /// </summary>
              public class DrawLotRequest : IDummyRequest<DrawLotResponse>
              {
                      /// <summary>
                      /// Lot ID
                      /// </summary>
                      public int? LotId { get; set; }

                      /// <summary>
                      /// 連ガチャの回数（1か11）(使用G×回数になります)
                      /// </summary>
                      public int ContinueCount { get; set; }

                      /// <summary>
                      /// 引いた結果、解放されているカードと被っていた場合、売却するカードID
                      /// </summary>
                      public System.Collections.Generic.IEnumerable<int?> SellCardId { get; set; }

                      public System.Action<DrawLotResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    // Same null handling as CardId: a null sequence becomes the
                                    // literal null, and each element, null or not, goes through
                                    // ToJson.
                                    string sellCardIdJson = SellCardId == null
                                                  ? "null"
                                                  : "[" + string.Join(",", SellCardId.Select(id => JsonExtensions.ToJson(id)).ToArray()) + "]";
                                    string[] fields = new string[]
                                    {
                                                  "\"lot_id\":" + (!LotId.HasValue ? "null" : JsonExtensions.ToJson(LotId)),
                                                  "\"continue_count\":" + JsonExtensions.ToJson(ContinueCount),
                                                  "\"sell_card_id\":" + sellCardIdJson
                                    };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Sends a lot ID and the drawn cards as TweetLotCard objects. Each object is
              /// rendered whole by ToJson.
              /// </summary>
              public class TweetLotResultRequest : IDummyRequest<TweetLotResultResponse>
              {
                      /// <summary>
                      /// Lot ID
                      /// </summary>
                      public int LotId { get; set; }

                      /// <summary>
                      /// ツイートする引き結果
                      /// </summary>
                      public System.Collections.Generic.IEnumerable<TweetLotCard> Card { get; set; }

                      public System.Action<TweetLotResultResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    string[] fields = new string[]
                                    {
                                                  "\"lot_id\":" + JsonExtensions.ToJson(LotId),
                                                  "\"card\":[" + string.Join(",", Card.Select(card => JsonExtensions.ToJson(card)).ToArray()) + "]"
                                    };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Single int lot ID. Unlike DrawLotRequest it is not nullable, so it is always
              /// written as a number through ToJson.
              /// </summary>
              public class ResetBoxLotRequest : IDummyRequest<ResetBoxLotResponse>
              {
                      public int LotId { get; set; }

                      public System.Action<ResetBoxLotResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    string[] fields = new string[] { "\"lot_id\":" + JsonExtensions.ToJson(LotId) };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Parameterless read of the notification settings, returning the constant "{}".
              /// </summary>
              public class GetPushNotificationSettingRequest : IDummyRequest<GetPushNotificationSettingResponse>
              {
                      public System.Action<GetPushNotificationSettingResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              public class SetPushNotificationSettingRequest : IDummyRequest<SetPushNotificationSettingResponse>
              {
                      /// <summary>
                      /// The property shares its name with its element type PushNotification.
                      /// Inside the class, that name refers to this property.
                      /// </summary>
                      public System.Collections.Generic.IEnumerable<PushNotification> PushNotification { get; set; }

                      public System.Action<SetPushNotificationSettingResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    string[] fields = new string[]
                                    {
                                                  "\"push_notification\":[" + string.Join(",", this.PushNotification.Select(setting => JsonExtensions.ToJson(setting)).ToArray()) + "]"
                                    };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Parameterless request. It has the same constant body as the war, strife and other
              /// empty requests, and only the response type differs.
              /// </summary>
              public class SynchronizeRequest : IDummyRequest<SynchronizeResponse>
              {
                      public System.Action<SynchronizeResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              /// <summary>
              /// Parameterless war synchronisation request. Only its response type sets it apart
              /// from SynchronizeRequest.
              /// </summary>
              public class WarSynchronizeRequest : IDummyRequest<WarSynchronizeResponse>
              {
                      public System.Action<WarSynchronizeResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              /// <summary>
              /// Parameterless strife synchronisation request, returning the constant "{}".
              /// </summary>
              public class StrifeSynchronizeRequest : IDummyRequest<StrifeSynchronizeResponse>
              {
                      public System.Action<StrifeSynchronizeResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              /// <summary>
              /// Unlike the other synchronise requests, this one carries a parameter, the dungeon
              /// ID.
              /// </summary>
              public class AreaDungeonSynchronizeRequest : IDummyRequest<AreaDungeonSynchronizeResponse>
              {
                      /// <summary>
                      /// フィールドダンジョンで挑戦中のダンジョンIDを指定してください。
                      /// </summary>
                      public int DungeonId { get; set; }

                      public System.Action<AreaDungeonSynchronizeResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    // Written as a plain int, with no nullable branch, so
                                    // dungeon_id is always a number in the output.
                                    string[] fields = new string[] { "\"dungeon_id\":" + JsonExtensions.ToJson(DungeonId) };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Three undocumented string parameters. Each can be left unset.
              /// </summary>
              public class GetResourceInfoRequest : IDummyRequest<GetResourceInfoResponse>
              {
                      public string Version { get; set; }

                      public string Target { get; set; }

                      public string Language { get; set; }

                      public System.Action<GetResourceInfoResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    // Each string is checked for null before ToJson is called, so
                                    // ToJson only ever sees non-null strings here. Example:
                                    // Version set, Target and Language null give
                                    // {"version":V,"target":null,"language":null}.
                                    string[] fields = new string[]
                                    {
                                                  "\"version\":" + (Version == null ? "null" : JsonExtensions.ToJson(Version)),
                                                  "\"target\":" + (Target == null ? "null" : JsonExtensions.ToJson(Target)),
                                                  "\"language\":" + (Language == null ? "null" : JsonExtensions.ToJson(Language))
                                    };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              public class GetWorldSettingMasterRequest : IDummyRequest<GetWorldSettingMasterResponse>
              {
                      /// <summary>
                      /// ワールドID
                      /// </summary>
                      public System.Collections.Generic.IEnumerable<int> WorldIds { get; set; }

                      public System.Action<GetWorldSettingMasterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    string[] fields = new string[]
                                    {
                                                  "\"world_ids\":[" + string.Join(",", WorldIds.Select(id => JsonExtensions.ToJson(id)).ToArray()) + "]"
                                    };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              public class GetCardCharacterMasterRequest : IDummyRequest<GetCardCharacterMasterResponse>
              {
                      /// <summary>
                      /// Nullable card number. Unset is sent as JSON null rather than left out, so
                      /// the key is always present.
                      /// </summary>
                      public int? CardNumber { get; set; }

                      public System.Action<GetCardCharacterMasterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    // Uses the same HasValue test as LotId: no value gives
                                    // "card_number":null, and a value goes through ToJson.
                                    string[] fields = new string[] { "\"card_number\":" + (!CardNumber.HasValue ? "null" : JsonExtensions.ToJson(CardNumber)) };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Identical in shape and key to GetCardCharacterMasterRequest. Only the response
              /// type differs.
              /// </summary>
              public class GetNPCCardCharacterMasterRequest : IDummyRequest<GetNPCCardCharacterMasterResponse>
              {
                      public int? CardNumber { get; set; }

                      public System.Action<GetNPCCardCharacterMasterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    string[] fields = new string[] { "\"card_number\":" + (!CardNumber.HasValue ? "null" : JsonExtensions.ToJson(CardNumber)) };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Parameterless master-data request. The master requests without parameters below
              /// share this "{}" body.
              /// </summary>
              public class GetCardAbilityMasterRequest : IDummyRequest<GetCardAbilityMasterResponse>
              {
                      public System.Action<GetCardAbilityMasterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              public class GetCardAssistAbilityMasterRequest : IDummyRequest<GetCardAssistAbilityMasterResponse>
              {
                      public System.Action<GetCardAssistAbilityMasterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              /// <summary>
              /// Nullable facility ID. Unset is written as JSON null under facility_id.
              /// </summary>
              public class GetFacilityMasterRequest : IDummyRequest<GetFacilityMasterResponse>
              {
                      public int? FacilityId { get; set; }

                      public System.Action<GetFacilityMasterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    // The HasValue check means ToJson only receives a nullable
                                    // that holds a value.
                                    string[] fields = new string[] { "\"facility_id\":" + (!FacilityId.HasValue ? "null" : JsonExtensions.ToJson(FacilityId)) };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              public class GetSkillMasterRequest : IDummyRequest<GetSkillMasterResponse>
              {
                      /// <summary>
                      /// Nullable skill ID, handled the same way as FacilityId above.
                      /// </summary>
                      public int? SkillId { get; set; }

                      public System.Action<GetSkillMasterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    string[] fields = new string[] { "\"skill_id\":" + (!SkillId.HasValue ? "null" : JsonExtensions.ToJson(SkillId)) };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Parameterless, like the other skill-related master requests that follow.
              /// </summary>
              public class GetSkillLearnMasterRequest : IDummyRequest<GetSkillLearnMasterResponse>
              {
                      public System.Action<GetSkillLearnMasterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              public class GetSkillElementRestrictionMasterRequest : IDummyRequest<GetSkillElementRestrictionMasterResponse>
              {
                      public System.Action<GetSkillElementRestrictionMasterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              public class GetSkillExclusionMasterRequest : IDummyRequest<GetSkillExclusionMasterResponse>
              {
                      public System.Action<GetSkillExclusionMasterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              public class GetSkillUnionCPMasterRequest : IDummyRequest<GetSkillUnionCPMasterResponse>
              {
                      public System.Action<GetSkillUnionCPMasterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              public class GetSkillEnchantMasterRequest : IDummyRequest<GetSkillEnchantMasterResponse>
              {
                      public System.Action<GetSkillEnchantMasterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              /// <summary>
              /// Parameterless map tile master request, returning the constant "{}".
              /// </summary>
              public class GetMapTileMasterRequest : IDummyRequest<GetMapTileMasterResponse>
              {
                      public System.Action<GetMapTileMasterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              public class GetChargeItemMasterRequest : IDummyRequest<GetChargeItemMasterResponse>
              {
                      public System.Action<GetChargeItemMasterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              /// <summary>
              /// Parameterless request, returning the constant "{}" like the master requests before
              /// it.
              /// </summary>
              public class GetSmallMastersRequest : IDummyRequest<GetSmallMastersResponse>
              {
                      public System.Action<GetSmallMastersResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              public class GetFilterMastersRequest : IDummyRequest<GetFilterMastersResponse>
              {
                      public System.Action<GetFilterMastersResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
              public class GetCpProductMasterRequest : IDummyRequest<GetCpProductMasterResponse>
              {
                      /// <summary>
                      /// OS
                      /// </summary>
                      public string DeviceName { get; set; }

                      /// <summary>
                      /// 重い処理なので、キャッシュを信頼して問題ない場合には指定しないで！
                      /// </summary>
                      public string ProductList { get; set; }

                      public System.Action<GetCpProductMasterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    string[] fields = new string[]
                                    {
                                                  "\"device_name\":" + JsonExtensions.ToJson(DeviceName),
                                                  "\"product_list\":" + (ProductList == null ? "null" : JsonExtensions.ToJson(ProductList))
                                    };
                                    return "{" + string.Join(",", fields) + "}";
                      }
              }
              /// <summary>
              /// Parameterless lineup master request, returning the constant "{}", as every
              /// parameterless request in this file does.
              /// </summary>
              public class GetLineupMasterRequest : IDummyRequest<GetLineupMasterResponse>
              {
                      public System.Action<GetLineupMasterResponse> Success { get; set; }
                      public RpcoderErrorHandler Error { get; set; }
                      public override string ToString()
                      {
                                    return "{}";
                      }
              }
      }
}
