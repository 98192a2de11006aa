/*
 * Defines request objects for blacklist, coupon, item, assist, log, world, login-bonus, quest and
 * alliance calls, together with relay objects that pass typed responses back to callers. Each
 * request holds its parameters, a Success callback and an RpcoderErrorHandler. Its ToString builds
 * a JSON object by hand from the parameters alone, in a fixed key order, and leaves out both
 * callbacks. Each relay pairs a success callback with the owning APIDummyServer. Where a relay
 * defines Respond, it first hands the typed response to that callback, then serializes it, parses
 * it back with the LitJson.Solleren mapper and raises the result on the server. Both relay fields
 * must be set before Respond runs.
 */
#pragma warning disable 169, 219, 649
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
  public partial class APIDummyServer : APIInterface, IResponseRaiser
  {
    public partial class GetBlackListRequest : APIDummyServer.IDummyRequest<GetBlackListResponse>
    {
      /// <summary>
      /// Callback typed to GetBlackListResponse. ToString writes only parameters, so this property
      /// never appears in the serialized text.
      /// </summary>
      public Action<GetBlackListResponse> Success { get; set; }
      /// <summary>
      /// Error handler kept beside Success. Like Success, it is left out of the JSON body that
      /// ToString produces.
      /// </summary>
      public RpcoderErrorHandler Error { get; set; }

      /// <summary>
      /// This request has no parameters, so the body is a fixed empty object instead of the
      /// array-and-join form used by requests that carry values.
      /// </summary>
      public override string ToString()
      {
        return "{}";
      }
    }

    /// <summary>
    /// Every request below that takes values follows this layout: value properties first, then
    /// Success and Error. ToString writes only the value properties, under snake_case keys chosen
    /// by hand.
    /// </summary>
    public class AddBlackListRequest : APIDummyServer.IDummyRequest<AddBlackListResponse>
    {
      /// <summary>
      /// Written under the key user_id. The key is a literal in ToString, so renaming this property
      /// does not change the name sent.
      /// </summary>
      public int UserId { get; set; }
      public Action<AddBlackListResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      /// <summary>
      /// Builds one "key":value string per parameter, joins them with commas and wraps the result
      /// in braces. For example, if UserId.ToJson() yields 42, the result is {"user_id":42}.
      /// </summary>
      public override string ToString()
      {
        string[] strArray = new string[1]
        {
          "\"user_id\":" + this.UserId.ToJson()
        };
        return "{" + string.Join(",", strArray) + "}";
      }
    }

    public class DeleteBlackListRequest : APIDummyServer.IDummyRequest<DeleteBlackListResponse>
    {
      /// <summary>
      /// Same single user_id body as AddBlackListRequest. The two classes differ only in the
      /// response type they are bound to through IDummyRequest.
      /// </summary>
      public int UserId { get; set; }
      public Action<DeleteBlackListResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        // The array length must equal the number of pairs written. A longer array would leave null
        // slots, which string.Join renders as empty text, producing stray commas such as
        // {"user_id":1,}.
        string[] strArray = new string[1]
        {
          "\"user_id\":" + this.UserId.ToJson()
        };
        return "{" + string.Join(",", strArray) + "}";
      }
    }

    public class GetUserCouponRequest : APIDummyServer.IDummyRequest<GetUserCouponResponse>
    {
      /// <summary>
      /// Sent as user_id. The body has the same shape as the blacklist requests, differing only in
      /// which response the Success callback receives.
      /// </summary>
      public int UserId { get; set; }
      public Action<GetUserCouponResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        string[] strArray = new string[1]
        {
          "\"user_id\":" + this.UserId.ToJson()
        };
        return "{" + string.Join(",", strArray) + "}";
      }
    }

    public class GetPossessionItemRequest : APIDummyServer.IDummyRequest<GetPossessionItemResponse>
    {
      /// <summary>
      /// Sent as user_id, the only parameter, so the body has exactly one pair.
      /// </summary>
      public int UserId { get; set; }
      public Action<GetPossessionItemResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        string[] strArray = new string[1]
        {
          "\"user_id\":" + this.UserId.ToJson()
        };
        return "{" + string.Join(",", strArray) + "}";
      }
    }

    public class GetLimitedItemRequest : APIDummyServer.IDummyRequest<GetLimitedItemResponse>
    {
      /// <summary>
      /// Sent as user_id, in the same one-pair body as GetPossessionItemRequest.
      /// </summary>
      public int UserId { get; set; }
      public Action<GetLimitedItemResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        string[] strArray = new string[1]
        {
          "\"user_id\":" + this.UserId.ToJson()
        };
        return "{" + string.Join(",", strArray) + "}";
      }
    }

    public class GetResidentLimitedItemRequest : APIDummyServer.IDummyRequest<GetResidentLimitedItemResponse>
    {
      public Action<GetResidentLimitedItemResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        // Fixed empty object. To add a parameter, switch to the array-and-join form that
        // DeclineLimitedItemRequest uses, and keep the array size equal to the pair count.
        return "{}";
      }
    }

    public class DeclineLimitedItemRequest : APIDummyServer.IDummyRequest<DeclineLimitedItemResponse>
    {
      public int UserId { get; set; }
      /// <summary>
      /// Serialized as limited_item_set_id, placed after user_id. Key order in the text follows the
      /// order of the array literal.
      /// </summary>
      public int LimitedItemSetId { get; set; }
      public Action<DeclineLimitedItemResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        // Two slots, one per property. If UserId.ToJson() gives 7 and LimitedItemSetId.ToJson()
        // gives 3, the text is {"user_id":7,"limited_item_set_id":3}.
        string[] strArray = new string[2]
        {
          "\"user_id\":" + this.UserId.ToJson(),
          "\"limited_item_set_id\":" + this.LimitedItemSetId.ToJson()
        };
        return "{" + string.Join(",", strArray) + "}";
      }
    }

    public class PurchaseLimitedItemRequest : APIDummyServer.IDummyRequest<PurchaseLimitedItemResponse>
    {
      public int UserId { get; set; }
      /// <summary>
      /// Same two keys, in the same order, as DeclineLimitedItemRequest.
      /// </summary>
      public int LimitedItemSetId { get; set; }
      public Action<PurchaseLimitedItemResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        string[] strArray = new string[2]
        {
          "\"user_id\":" + this.UserId.ToJson(),
          "\"limited_item_set_id\":" + this.LimitedItemSetId.ToJson()
        };
        return "{" + string.Join(",", strArray) + "}";
      }
    }

    public class PurchaseResidentLimitedItemRequest : APIDummyServer.IDummyRequest<PurchaseResidentLimitedItemResponse>
    {
      /// <summary>
      /// The only parameter. Unlike PurchaseLimitedItemRequest, no user_id pair is written, so the
      /// body is {"limited_item_set_id":…} alone.
      /// </summary>
      public int LimitedItemSetId { get; set; }
      public Action<PurchaseResidentLimitedItemResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        string[] strArray = new string[1]
        {
          "\"limited_item_set_id\":" + this.LimitedItemSetId.ToJson()
        };
        return "{" + string.Join(",", strArray) + "}";
      }
    }

    public class GetTipsItemRequest : APIDummyServer.IDummyRequest<GetTipsItemResponse>
    {
      public Action<GetTipsItemResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        return "{}";
      }
    }

    public class CloseTipsItemRequest : APIDummyServer.IDummyRequest<CloseTipsItemResponse>
    {
      /// <summary>
      /// Sent under the key tips_id, the only value in the body.
      /// </summary>
      public int TipsId { get; set; }
      public Action<CloseTipsItemResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        string[] strArray = new string[1]
        {
          "\"tips_id\":" + this.TipsId.ToJson()
        };
        return "{" + string.Join(",", strArray) + "}";
      }
    }

    public class SetAssistRequest : APIDummyServer.IDummyRequest<SetAssistResponse>
    {
      public int MainCardId { get; set; }
      /// <summary>
      /// Written as a JSON array. It must be non-null, because Enumerable.Select throws
      /// ArgumentNullException on a null source. An empty sequence gives "assist_card_ids":[].
      /// </summary>
      public IEnumerable<int> AssistCardIds { get; set; }
      public Action<SetAssistResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        // Slot 1 starts as null and is filled below once the array text is built. This keeps
        // main_card_id first and assist_card_ids second in the output.
        string[] strArray1 = new string[2]
        {
          "\"main_card_id\":" + this.MainCardId.ToJson(),
          null
        };
        string str;
        // Each id goes through ToJson, and the results are comma-joined inside brackets. For
        // example, ids 4 and 9 give "assist_card_ids":[4,9] when ToJson yields their digits.
        str = "\"assist_card_ids\":[" + string.Join(",", Enumerable.ToArray<string>(Enumerable.Select<int, string>(this.AssistCardIds, i => i.ToJson()))) + "]";
        strArray1[1] = str;
        return "{" + string.Join(",", strArray1) + "}";
      }
    }

    public class RemoveAssistRequest : APIDummyServer.IDummyRequest<RemoveAssistResponse>
    {
      public int MainCardId { get; set; }
      /// <summary>
      /// A single id sent as a plain value, unlike SetAssistRequest, which sends a list under
      /// assist_card_ids.
      /// </summary>
      public int AssistCardId { get; set; }
      public Action<RemoveAssistResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        string[] strArray = new string[2]
        {
          "\"main_card_id\":" + this.MainCardId.ToJson(),
          "\"assist_card_id\":" + this.AssistCardId.ToJson()
        };
        return "{" + string.Join(",", strArray) + "}";
      }
    }

    public class GetSplitUnionDescriptionInfoRequest : APIDummyServer.IDummyRequest<GetSplitUnionDescriptionInfoResponse>
    {
      /// <summary>
      /// Passed through the string ToJson extension and written first, as first_owner_id.
      /// </summary>
      public string FirstOwnerId { get; set; }
      /// <summary>
      /// Must be non-null for the same reason as AssistCardIds: Select runs on it directly, with no
      /// null branch such as RegisterEventWorldTakeOverCardsRequest has.
      /// </summary>
      public IEnumerable<int> WorldIds { get; set; }
      public Action<GetSplitUnionDescriptionInfoResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        string[] strArray1 = new string[2]
        {
          "\"first_owner_id\":" + this.FirstOwnerId.ToJson(),
          null
        };
        string str;
        // Builds world_ids the same way as assist_card_ids: ToJson for each element, comma-joined,
        // bracketed, then stored in the reserved second slot.
        str = "\"world_ids\":[" + string.Join(",", Enumerable.ToArray<string>(Enumerable.Select<int, string>(this.WorldIds, i => i.ToJson()))) + "]";
        strArray1[1] = str;
        return "{" + string.Join(",", strArray1) + "}";
      }
    }

    public class GetCPLogRequest : APIDummyServer.IDummyRequest<GetCPLogResponse>
    {
      public string FirstOwnerId { get; set; }
      /// <summary>
      /// Nullable. ToString writes the literal null when it has no value, instead of calling
      /// ToJson.
      /// </summary>
      public int? StartingCpLogId { get; set; }
      public int AcquisitionNum { get; set; }
      public Action<GetCPLogResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        // Three pairs, in the order first_owner_id, starting_cp_log_id, acquisition_num. With no
        // StartingCpLogId, the middle pair is "starting_cp_log_id":null. When it is set, ToJson is
        // called on the int? itself.
        string[] strArray = new string[3]
        {
          "\"first_owner_id\":" + this.FirstOwnerId.ToJson(),
          "\"starting_cp_log_id\":" + (!this.StartingCpLogId.HasValue ? "null" : this.StartingCpLogId.ToJson()),
          "\"acquisition_num\":" + this.AcquisitionNum.ToJson()
        };
        return "{" + string.Join(",", strArray) + "}";
      }
    }

    public class GetLegionReceiveRewardWorldInfoRequest : APIDummyServer.IDummyRequest<GetLegionReceiveRewardWorldInfoResponse>
    {
      public Action<GetLegionReceiveRewardWorldInfoResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        return "{}";
      }
    }

    public class RegisterLegionReceiveRewardWorldRequest : APIDummyServer.IDummyRequest<RegisterLegionReceiveRewardWorldResponse>
    {
      /// <summary>
      /// Sent as select_world_id, the only pair in the body.
      /// </summary>
      public int SelectWorldId { get; set; }
      public Action<RegisterLegionReceiveRewardWorldResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        string[] strArray = new string[1]
        {
          "\"select_world_id\":" + this.SelectWorldId.ToJson()
        };
        return "{" + string.Join(",", strArray) + "}";
      }
    }

    public class GetEventWorldTakeOverCardsRequest : APIDummyServer.IDummyRequest<GetEventWorldTakeOverCardsResponse>
    {
      public Action<GetEventWorldTakeOverCardsResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        return "{}";
      }
    }

    public class RegisterEventWorldTakeOverCardsRequest : APIDummyServer.IDummyRequest<RegisterEventWorldTakeOverCardsResponse>
    {
      /// <summary>
      /// A sequence that may itself be null, holding nullable ids. ToString handles the null
      /// sequence case itself.
      /// </summary>
      public IEnumerable<int?> CardIds { get; set; }
      public Action<RegisterEventWorldTakeOverCardsResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        // The single slot is left empty here and filled once the card_ids value is chosen below.
        string[] strArray = new string[1];
        string str;
        // A null sequence becomes the JSON literal null rather than an array, so this request
        // accepts a missing list where SetAssistRequest would throw. An empty sequence still gives
        // [].
        if (this.CardIds == null)
        {
          str = "null";
        }
        else
        {
          // Each int? element is passed to ToJson as is. How a null element is written is decided
          // by that extension, not here.
          str = "[" + string.Join(",", Enumerable.ToArray<string>(Enumerable.Select<int?, string>(this.CardIds, i => i.ToJson()))) + "]";
        }
        strArray[0] = "\"card_ids\":" + str;
        return "{" + string.Join(",", strArray) + "}";
      }
    }

    public class GetLoginBonusListRequest : APIDummyServer.IDummyRequest<GetLoginBonusListResponse>
    {
      public Action<GetLoginBonusListResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        return "{}";
      }
    }

    public class GetLoginBonusReportListRequest : APIDummyServer.IDummyRequest<GetLoginBonusReportListResponse>
    {
      public Action<GetLoginBonusReportListResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        return "{}";
      }
    }

    public class GetPanelQuestListRequest : APIDummyServer.IDummyRequest<GetPanelQuestListResponse>
    {
      public Action<GetPanelQuestListResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        return "{}";
      }
    }

    public class ReceivePanelQuestRewardRequest : APIDummyServer.IDummyRequest<ReceivePanelQuestRewardResponse>
    {
      /// <summary>
      /// Sent as quest_id, the only value in the body.
      /// </summary>
      public int QuestId { get; set; }
      public Action<ReceivePanelQuestRewardResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        string[] strArray = new string[1]
        {
          "\"quest_id\":" + this.QuestId.ToJson()
        };
        return "{" + string.Join(",", strArray) + "}";
      }
    }

    public class GetAllianceMemberDungeonStatusListRequest : APIDummyServer.IDummyRequest<GetAllianceMemberDungeonStatusListResponse>
    {
      public Action<GetAllianceMemberDungeonStatusListResponse> Success { get; set; }
      public RpcoderErrorHandler Error { get; set; }

      public override string ToString()
      {
        return "{}";
      }
    }

    /// <summary>
    /// Adapter between a typed success callback and the server's untyped response event. The relays
    /// in this file share this two-field shape, and each Respond shown has the same body, differing
    /// only by response type.
    /// </summary>
    private sealed class GetForceLoginWorldRelay
    {
      /// <summary>
      /// The caller's callback. It must be non-null before Respond, which invokes it without a
      /// check.
      /// </summary>
      internal Action<GetForceLoginWorldResponse> success;
      /// <summary>
      /// The owning server, on which Respond raises the response. It must also be set before
      /// Respond is called.
      /// </summary>
      internal APIDummyServer server;

      /// <summary>
      /// Invokes the callback first, then raises the response on the server. If the callback
      /// throws, RaiseResponded is not reached.
      /// </summary>
      internal void Respond(GetForceLoginWorldResponse x)
      {
        // The callback gets the typed object as is. The server instead receives what the mapper
        // produces from x.ToJson(), a value rebuilt from the JSON text rather than the same
        // instance.
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class GetForceLoginUserRelay
    {
      internal Action<GetForceLoginUserResponse> success;
      internal APIDummyServer server;

      /// <summary>
      /// Same order as GetForceLoginWorldRelay.Respond: callback first, then the server event.
      /// </summary>
      internal void Respond(GetForceLoginUserResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class ForceLoginRelay
    {
      internal Action<ForceLoginResponse> success;
      internal APIDummyServer server;

      /// <summary>
      /// The cast reaches RaiseResponded through IResponseRaiser, which APIDummyServer lists among
      /// the interfaces it implements.
      /// </summary>
      internal void Respond(ForceLoginResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class UserLoginGameOAuthRelay
    {
      internal Action<UserLoginGameOAuthResponse> success;
      internal APIDummyServer server;

      internal void Respond(UserLoginGameOAuthResponse x)
      {
        // The response is serialized here even though the callback already received it. The
        // text-then-parse round trip turns the typed object into the form RaiseResponded takes.
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class GetFacebookLoginTokenRelay
    {
      internal Action<GetFacebookLoginTokenResponse> success;
      internal APIDummyServer server;

      internal void Respond(GetFacebookLoginTokenResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class GetNoticeUpdateDateRelay
    {
      internal Action<GetNoticeUpdateDateResponse> success;
      internal APIDummyServer server;

      internal void Respond(GetNoticeUpdateDateResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class GetRecommendedAllianceRelay
    {
      /// <summary>
      /// Receives GetRecommendedAllianceResponse unchanged. Only the server side sees the parsed
      /// JSON form.
      /// </summary>
      internal Action<GetRecommendedAllianceResponse> success;
      internal APIDummyServer server;

      internal void Respond(GetRecommendedAllianceResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class SearchRecommendationAllianceRelay
    {
      internal Action<SearchRecommendationAllianceResponse> success;
      internal APIDummyServer server;

      internal void Respond(SearchRecommendationAllianceResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class RequestJoinAllianceRelay
    {
      internal Action<RequestJoinAllianceResponse> success;
      internal APIDummyServer server;

      internal void Respond(RequestJoinAllianceResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class GetRecommendedAllianceProfileRelay
    {
      internal Action<GetRecommendedAllianceProfileResponse> success;
      internal APIDummyServer server;

      internal void Respond(GetRecommendedAllianceProfileResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class SetRecommendedAllianceProfileRelay
    {
      internal Action<SetRecommendedAllianceProfileResponse> success;
      internal APIDummyServer server;

      internal void Respond(SetRecommendedAllianceProfileResponse x)
      {
        // Callback and server event see the same response data, the latter as parsed JSON, so a
        // change made to x inside the callback can show up in what the server raises.
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class GetGameWorldRelay
    {
      internal Action<GetGameWorldResponse> success;
      internal APIDummyServer server;

      internal void Respond(GetGameWorldResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class UserLoginWorldRelay
    {
      internal Action<UserLoginWorldResponse> success;
      internal APIDummyServer server;

      internal void Respond(UserLoginWorldResponse x)
      {
        // Calls success before touching server, so a null server field only fails after the
        // callback has already run.
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class GetLegionInfoRelay
    {
      internal Action<GetLegionInfoResponse> success;
      internal APIDummyServer server;

      internal void Respond(GetLegionInfoResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class GetDirectionInfoRelay
    {
      internal Action<GetDirectionInfoResponse> success;
      internal APIDummyServer server;

      internal void Respond(GetDirectionInfoResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class CheckYabageTransferCodeRelay
    {
      internal Action<CheckYabageTransferCodeResponse> success;
      internal APIDummyServer server;

      internal void Respond(CheckYabageTransferCodeResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class UserRegistRelay
    {
      internal Action<UserRegistResponse> success;
      internal APIDummyServer server;

      internal void Respond(UserRegistResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class GetTakingOverWorldRelay
    {
      internal Action<GetTakingOverWorldResponse> success;
      internal APIDummyServer server;

      internal void Respond(GetTakingOverWorldResponse x)
      {
        // Same two-step delivery as every other Respond here: typed callback, then the mapped JSON
        // raised on the server.
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class GetSubWorldCardCharacterRelay
    {
      internal Action<GetSubWorldCardCharacterResponse> success;
      internal APIDummyServer server;

      internal void Respond(GetSubWorldCardCharacterResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class TakeOverUserRegistRelay
    {
      internal Action<TakeOverUserRegistResponse> success;
      internal APIDummyServer server;

      internal void Respond(TakeOverUserRegistResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class SetBirthdateRelay
    {
      internal Action<SetBirthdateResponse> success;
      internal APIDummyServer server;

      internal void Respond(SetBirthdateResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    /// <summary>
    /// DispatchUnitRelay, DispatchWarUnitRelay and DispatchStrifeUnitRelay differ only in response
    /// type. The unit, war and strife variants below follow the same pattern for troop status and
    /// queue cancelling.
    /// </summary>
    private sealed class DispatchUnitRelay
    {
      internal Action<DispatchUnitResponse> success;
      internal APIDummyServer server;

      internal void Respond(DispatchUnitResponse x)
      {
        // Dispatch responses reach the caller first. Listeners on the server are raised afterwards
        // with the mapped JSON.
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class DispatchWarUnitRelay
    {
      internal Action<DispatchWarUnitResponse> success;
      internal APIDummyServer server;

      internal void Respond(DispatchWarUnitResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class DispatchStrifeUnitRelay
    {
      internal Action<DispatchStrifeUnitResponse> success;
      internal APIDummyServer server;

      internal void Respond(DispatchStrifeUnitResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class GetUnitTroopStatusRelay
    {
      internal Action<GetUnitTroopStatusResponse> success;
      internal APIDummyServer server;

      internal void Respond(GetUnitTroopStatusResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class GetWarUnitTroopStatusRelay
    {
      internal Action<GetWarUnitTroopStatusResponse> success;
      internal APIDummyServer server;

      internal void Respond(GetWarUnitTroopStatusResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class GetStrifeUnitTroopStatusRelay
    {
      internal Action<GetStrifeUnitTroopStatusResponse> success;
      internal APIDummyServer server;

      internal void Respond(GetStrifeUnitTroopStatusResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class CancelQueueBattleRelay
    {
      internal Action<CancelQueueBattleResponse> success;
      internal APIDummyServer server;

      internal void Respond(CancelQueueBattleResponse x)
      {
        // Same callback-then-raise order. A throwing ToJson or mapper call here happens after the
        // caller has already been given the response.
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class CancelWarQueueBattleRelay
    {
      internal Action<CancelWarQueueBattleResponse> success;
      internal APIDummyServer server;

      internal void Respond(CancelWarQueueBattleResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class CancelStrifeQueueBattleRelay
    {
      internal Action<CancelStrifeQueueBattleResponse> success;
      internal APIDummyServer server;

      internal void Respond(CancelStrifeQueueBattleResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class TrainTroopRelay
    {
      internal Action<TrainTroopResponse> success;
      internal APIDummyServer server;

      internal void Respond(TrainTroopResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class CancelTrainTroopRelay
    {
      internal Action<CancelTrainTroopResponse> success;
      internal APIDummyServer server;

      internal void Respond(CancelTrainTroopResponse x)
      {
        // Follows the TrainTroopRelay pattern. Both fields must be assigned before this method is
        // called.
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class GetCardCharacterRelay
    {
      internal Action<GetCardCharacterResponse> success;
      internal APIDummyServer server;

      internal void Respond(GetCardCharacterResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class SellCardCharacterRelay
    {
      internal Action<SellCardCharacterResponse> success;
      internal APIDummyServer server;

      internal void Respond(SellCardCharacterResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class ProtectCardCharacterRelay
    {
      internal Action<ProtectCardCharacterResponse> success;
      internal APIDummyServer server;

      internal void Respond(ProtectCardCharacterResponse x)
      {
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed class ReserveSkillStockRelay
    {
      internal Action<ReserveSkillStockResponse> success;
      internal APIDummyServer server;

      internal void Respond(ReserveSkillStockResponse x)
      {
        // Typed delivery first, then the server event built from the serialized response.
        this.success(x);
        ((IResponseRaiser) this.server).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      }
    }

    private sealed partial class UnionAddSkillStockRelay
    {
      /// <summary>
      /// Partial class. These two fields are the same callback-and-server pair that every other
      /// relay in this file holds, with the same meaning.
      /// </summary>
      internal Action<UnionAddSkillStockResponse> success;
      internal APIDummyServer server;
    }
  }
}
