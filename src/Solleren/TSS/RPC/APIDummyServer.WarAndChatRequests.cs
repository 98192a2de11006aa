/*
 * Defines the request objects, nested in APIDummyServer, for war, strife, tactics, map bookmark,
 * medal prize, present, picture box, chat, group chat and user profile calls. Each class
 * implements IDummyRequest for its matching response type. Each holds the call's inputs as
 * properties, plus a Success callback that takes that response type and an RpcoderErrorHandler
 * named Error. Each overrides ToString to build a JSON object by hand: it creates an array of
 * "\"key\":value" fragments in a fixed order, takes each value from the ToJson extension, and
 * joins the fragments with commas inside braces. Requests without inputs render as "{}".
 */
using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public partial class APIDummyServer : APIInterface, IResponseRaiser {
		
		/// <summary>
		/// Takes no inputs. ToString passes an empty fragment array to string.Join, which returns
		/// an empty string, so the result is exactly "{}". Every input-less request below follows
		/// this pattern.
		/// </summary>
		public class GetUnitUnlockMasterRequest : APIDummyServer.IDummyRequest<GetUnitUnlockMasterResponse> {
			/// <summary>
			/// Every request in this file declares this Success/Error pair with the same shape.
			/// Only the response type in the Action differs, and it always matches the type
			/// argument given to IDummyRequest.
			/// </summary>
			public Action<GetUnitUnlockMasterResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			/// <summary>
			/// JSON is assembled from literal key strings, not reflected from property names.
			/// Renaming a property changes nothing in the output, but changing a key literal
			/// changes what is rendered.
			/// </summary>
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetTowerMastersRequest : APIDummyServer.IDummyRequest<GetTowerMastersResponse> {
			public Action<GetTowerMastersResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetWarTacticsMasterRequest : APIDummyServer.IDummyRequest<GetWarTacticsMasterResponse> {
			public Action<GetWarTacticsMasterResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetStrifeTacticsMasterRequest : APIDummyServer.IDummyRequest<GetStrifeTacticsMasterResponse> {
			public Action<GetStrifeTacticsMasterResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetWarTileDescriptionMasterRequest : APIDummyServer.IDummyRequest<GetWarTileDescriptionMasterResponse> {
			public Action<GetWarTileDescriptionMasterResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetPanelQuestMasterRequest : APIDummyServer.IDummyRequest<GetPanelQuestMasterResponse> {
			public Action<GetPanelQuestMasterResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetMedalPrizeListRequest : APIDummyServer.IDummyRequest<GetMedalPrizeListResponse> {
			public Action<GetMedalPrizeListResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Single-input request. The fragment array holds one entry, and string.Join adds
		/// separators only between elements, so the output is {"prize_id":V} with no comma, where V
		/// is PrizeId.ToJson().
		/// </summary>
		public class ExchangeMedalPrizeRequest : APIDummyServer.IDummyRequest<ExchangeMedalPrizeResponse> {
			public int PrizeId { get; set; }
			public Action<ExchangeMedalPrizeResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"prize_id\":" + PrizeId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetPresentItemListRequest : APIDummyServer.IDummyRequest<GetPresentItemListResponse> {
			public Action<GetPresentItemListResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Carries a list of ids and a flag. ToString nests a JSON array inside the object, and the
		/// array text is built with its own string.Join.
		/// </summary>
		public class ReceivePresentItemRequest : APIDummyServer.IDummyRequest<ReceivePresentItemResponse> {
			/// <summary>
			/// PresentIds must be non-null when ToString runs, because LINQ's Select throws
			/// ArgumentNullException on a null source. An empty sequence is allowed and renders as
			/// "present_ids":[].
			/// </summary>
			public IEnumerable<int> PresentIds { get; set; }
			public bool IsExcessResourceReceive { get; set; }
			public Action<ReceivePresentItemResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			/// <summary>
			/// For PresentIds {4, 9} and a false flag, the inner join yields "[a,b]", with a and b
			/// being the ToJson text of 4 and 9. The outer join then gives
			/// {"present_ids":[a,b],"is_excess_resource_receive":c}, with c the ToJson text of
			/// false. The whole array text is one fragment, so its inner commas never split the
			/// object's members.
			/// </summary>
			public override string ToString () {
				var reqObj = new string[]{
										"\"present_ids\":" + "[" + string.Join(",", PresentIds.Select(i => i.ToJson()).ToArray()) + "]",
										"\"is_excess_resource_receive\":" + IsExcessResourceReceive.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetWarInfoRequest : APIDummyServer.IDummyRequest<GetWarInfoResponse> {
			public Action<GetWarInfoResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetStrifeInfoRequest : APIDummyServer.IDummyRequest<GetStrifeInfoResponse> {
			public Action<GetStrifeInfoResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetCurrentStrifeMatchInfoRequest : APIDummyServer.IDummyRequest<GetCurrentStrifeMatchInfoResponse> {
			public Action<GetCurrentStrifeMatchInfoResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Two int inputs, rendered in the order schedule_id then team_id. Ints are never null, so
		/// both keys always appear with ToJson values, including zero.
		/// </summary>
		public class GetStrifeEntryTeamInfoRequest : APIDummyServer.IDummyRequest<GetStrifeEntryTeamInfoResponse> {
			public int ScheduleId { get; set; }
			public int TeamId { get; set; }
			public Action<GetStrifeEntryTeamInfoResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"schedule_id\":" + ScheduleId.ToJson(), 
										"\"team_id\":" + TeamId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Single-input request rendering {"schedule_id":V}.
		/// </summary>
		public class GetStrifeEntryTeamInfoListRequest : APIDummyServer.IDummyRequest<GetStrifeEntryTeamInfoListResponse> {
			public int ScheduleId { get; set; }
			public Action<GetStrifeEntryTeamInfoListResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"schedule_id\":" + ScheduleId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Single-input request rendering {"war_match_id":V}.
		/// </summary>
		public class RegisterStrifeRequest : APIDummyServer.IDummyRequest<RegisterStrifeResponse> {
			public int WarMatchId { get; set; }
			public Action<RegisterStrifeResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"war_match_id\":" + WarMatchId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Renders schedule_id, then team_name. TeamName goes straight to ToJson with no null check
		/// of its own, so the text for a null name is whatever the string ToJson extension
		/// produces.
		/// </summary>
		public class CreateStrifeTeamRequest : APIDummyServer.IDummyRequest<CreateStrifeTeamResponse> {
			public int ScheduleId { get; set; }
			public string TeamName { get; set; }
			public Action<CreateStrifeTeamResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"schedule_id\":" + ScheduleId.ToJson(), 
										"\"team_name\":" + TeamName.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Uses the same two keys in the same order as GetStrifeEntryTeamInfoRequest. The two
		/// classes differ only in their response type.
		/// </summary>
		public class RegisterStrifeTeamRequest : APIDummyServer.IDummyRequest<RegisterStrifeTeamResponse> {
			public int ScheduleId { get; set; }
			public int TeamId { get; set; }
			public Action<RegisterStrifeTeamResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"schedule_id\":" + ScheduleId.ToJson(), 
										"\"team_id\":" + TeamId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class DissolveStrifeRequest : APIDummyServer.IDummyRequest<DissolveStrifeResponse> {
			public Action<DissolveStrifeResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class DissolveStrifeTeamRequest : APIDummyServer.IDummyRequest<DissolveStrifeTeamResponse> {
			public Action<DissolveStrifeTeamResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Single-input request rendering {"tactics_id":V}.
		/// </summary>
		public class UseWarTacticsRequest : APIDummyServer.IDummyRequest<UseWarTacticsResponse> {
			public int TacticsId { get; set; }
			public Action<UseWarTacticsResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"tactics_id\":" + TacticsId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Uses the same key layout as UseWarTacticsRequest and differs only in response type.
		/// </summary>
		public class UseStrifeTacticsRequest : APIDummyServer.IDummyRequest<UseStrifeTacticsResponse> {
			public int TacticsId { get; set; }
			public Action<UseStrifeTacticsResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"tactics_id\":" + TacticsId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetEffectualWarTacticsRequest : APIDummyServer.IDummyRequest<GetEffectualWarTacticsResponse> {
			public Action<GetEffectualWarTacticsResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Single-input request rendering {"village_id":V}.
		/// </summary>
		public class GetWarControlRatioRequest : APIDummyServer.IDummyRequest<GetWarControlRatioResponse> {
			public int VillageId { get; set; }
			public Action<GetWarControlRatioResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"village_id\":" + VillageId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// The sync time is a string that may be null.
		/// </summary>
		public class GetWarMapInfoRequest : APIDummyServer.IDummyRequest<GetWarMapInfoResponse> {
			public string ClientLastMapSyncTime { get; set; }
			public Action<GetWarMapInfoResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			/// <summary>
			/// A null ClientLastMapSyncTime is written as the bare JSON literal null, without
			/// calling ToJson. A request with no prior sync time therefore renders
			/// {"client_last_map_sync_time":null}. A non-null value goes through ToJson.
			/// </summary>
			public override string ToString () {
				var reqObj = new string[]{
										"\"client_last_map_sync_time\":" + (ClientLastMapSyncTime == null ? "null" : ClientLastMapSyncTime.ToJson())};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetWarScoreRequest : APIDummyServer.IDummyRequest<GetWarScoreResponse> {
			public Action<GetWarScoreResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetStrifeScoreRequest : APIDummyServer.IDummyRequest<GetStrifeScoreResponse> {
			public Action<GetStrifeScoreResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Uses the same null handling as GetWarMapInfoRequest: a null sync time becomes the
		/// literal null, and any other value goes through ToJson.
		/// </summary>
		public class GetStrifeMapInfoRequest : APIDummyServer.IDummyRequest<GetStrifeMapInfoResponse> {
			public string ClientLastMapSyncTime { get; set; }
			public Action<GetStrifeMapInfoResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"client_last_map_sync_time\":" + (ClientLastMapSyncTime == null ? "null" : ClientLastMapSyncTime.ToJson())};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Carries map coordinates plus an optional bookmark name and an optional id. The object
		/// always has all four keys, and absent values are written as null, not left out.
		/// </summary>
		public class SetWarAllianceBookmarkMapRequest : APIDummyServer.IDummyRequest<SetWarAllianceBookmarkMapResponse> {
			public int MapX { get; set; }
			public int MapY { get; set; }
			public string BookmarkMapName { get; set; }
			/// <summary>
			/// The id is a nullable int. When it has no value the fragment is the literal null;
			/// otherwise ToJson is called on the int? value.
			/// </summary>
			public int? BookmarkMapId { get; set; }
			public Action<SetWarAllianceBookmarkMapResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			/// <summary>
			/// Example: MapX 10, MapY 20, a null name and a null id render
			/// {"map_x":x,"map_y":y,"bookmark_map_name":null,"bookmark_map_id":null}, with x and y
			/// the ToJson text of 10 and 20. Setting BookmarkMapId to 7 changes only the last
			/// value, to the ToJson text of 7.
			/// </summary>
			public override string ToString () {
				var reqObj = new string[]{
										"\"map_x\":" + MapX.ToJson(), 
										"\"map_y\":" + MapY.ToJson(), 
										"\"bookmark_map_name\":" + (BookmarkMapName == null ? "null" : BookmarkMapName.ToJson()), 
										"\"bookmark_map_id\":" + (BookmarkMapId == null ? "null" : BookmarkMapId.ToJson())};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Uses the same four keys, order and null handling as SetWarAllianceBookmarkMapRequest and
		/// differs only in its response type.
		/// </summary>
		public class SetStrifeTeamBookmarkMapRequest : APIDummyServer.IDummyRequest<SetStrifeTeamBookmarkMapResponse> {
			public int MapX { get; set; }
			public int MapY { get; set; }
			public string BookmarkMapName { get; set; }
			public int? BookmarkMapId { get; set; }
			public Action<SetStrifeTeamBookmarkMapResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"map_x\":" + MapX.ToJson(), 
										"\"map_y\":" + MapY.ToJson(), 
										"\"bookmark_map_name\":" + (BookmarkMapName == null ? "null" : BookmarkMapName.ToJson()), 
										"\"bookmark_map_id\":" + (BookmarkMapId == null ? "null" : BookmarkMapId.ToJson())};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Here BookmarkMapId is a plain int, so it is always rendered through ToJson. A zero id is
		/// sent as a value, never as null.
		/// </summary>
		public class DeleteWarAllianceBookmarkMapRequest : APIDummyServer.IDummyRequest<DeleteWarAllianceBookmarkMapResponse> {
			public int BookmarkMapId { get; set; }
			public Action<DeleteWarAllianceBookmarkMapResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"bookmark_map_id\":" + BookmarkMapId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Uses the same layout as DeleteWarAllianceBookmarkMapRequest: one non-nullable
		/// bookmark_map_id key.
		/// </summary>
		public class DeleteStrifeTeamBookmarkMapRequest : APIDummyServer.IDummyRequest<DeleteStrifeTeamBookmarkMapResponse> {
			public int BookmarkMapId { get; set; }
			public Action<DeleteStrifeTeamBookmarkMapResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"bookmark_map_id\":" + BookmarkMapId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetWarMemberInfoRequest : APIDummyServer.IDummyRequest<GetWarMemberInfoResponse> {
			public Action<GetWarMemberInfoResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetStrifeMemberInfoRequest : APIDummyServer.IDummyRequest<GetStrifeMemberInfoResponse> {
			public Action<GetStrifeMemberInfoResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetPictureBoxRequest : APIDummyServer.IDummyRequest<GetPictureBoxResponse> {
			public Action<GetPictureBoxResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// The value of the reward key comes entirely from the ToJson extension for
		/// PictureBoxRewardItem. Whatever text that produces is placed unchanged after "reward":
		/// inside the braces.
		/// </summary>
		public class AcquirePictureBoxRewardRequest : APIDummyServer.IDummyRequest<AcquirePictureBoxRewardResponse> {
			public PictureBoxRewardItem Reward { get; set; }
			public Action<AcquirePictureBoxRewardResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"reward\":" + Reward.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Input-less request whose ToString renders "{}".
		/// </summary>
		public class GetOperatedTerritoryInfoRequest : APIDummyServer.IDummyRequest<GetOperatedTerritoryInfoResponse> {
			public Action<GetOperatedTerritoryInfoResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Single-input request rendering {"acquisition_num":V}.
		/// </summary>
		public class GetNewChatInfoRequest : APIDummyServer.IDummyRequest<GetNewChatInfoResponse> {
			public int AcquisitionNum { get; set; }
			public Action<GetNewChatInfoResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"acquisition_num\":" + AcquisitionNum.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Renders four keys in the order group_identifier_id, acquisition_num, starting_remark_id,
		/// direction_type.
		/// </summary>
		public class GetChatInfoRequest : APIDummyServer.IDummyRequest<GetChatInfoResponse> {
			public int GroupIdentifierId { get; set; }
			public int AcquisitionNum { get; set; }
			public int StartingRemarkId { get; set; }
			/// <summary>
			/// The direction is the ChatDirectionType enum, and its JSON text comes from whichever
			/// ToJson overload resolves for that type.
			/// </summary>
			public ChatDirectionType DirectionType { get; set; }
			public Action<GetChatInfoResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"group_identifier_id\":" + GroupIdentifierId.ToJson(), 
										"\"acquisition_num\":" + AcquisitionNum.ToJson(), 
										"\"starting_remark_id\":" + StartingRemarkId.ToJson(), 
										"\"direction_type\":" + DirectionType.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Renders group_identifier_id, message, acquisition_num and shout, in that order. Message
		/// has no null check of its own; Shout is a bool rendered by ToJson.
		/// </summary>
		public class SayChatRemarkRequest : APIDummyServer.IDummyRequest<SayChatRemarkResponse> {
			public int GroupIdentifierId { get; set; }
			public string Message { get; set; }
			public int AcquisitionNum { get; set; }
			public bool Shout { get; set; }
			public Action<SayChatRemarkResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"group_identifier_id\":" + GroupIdentifierId.ToJson(), 
										"\"message\":" + Message.ToJson(), 
										"\"acquisition_num\":" + AcquisitionNum.ToJson(), 
										"\"shout\":" + Shout.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Renders three ints in the order remark_id, group_identifier_id, acquisition_num. Every
		/// key is always present.
		/// </summary>
		public class DeleteChatRemarkRequest : APIDummyServer.IDummyRequest<DeleteChatRemarkResponse> {
			public int RemarkId { get; set; }
			public int GroupIdentifierId { get; set; }
			public int AcquisitionNum { get; set; }
			public Action<DeleteChatRemarkResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"remark_id\":" + RemarkId.ToJson(), 
										"\"group_identifier_id\":" + GroupIdentifierId.ToJson(), 
										"\"acquisition_num\":" + AcquisitionNum.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// The property has the same name as its type, GroupChatInfo. The explicit this. in
		/// ToString reads the property value, and the whole object's ToJson text becomes the value
		/// of group_chat_info.
		/// </summary>
		public class CreateGroupChatRequest : APIDummyServer.IDummyRequest<CreateGroupChatResponse> {
			public GroupChatInfo GroupChatInfo { get; set; }
			public Action<CreateGroupChatResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"group_chat_info\":" + this.GroupChatInfo.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Renders the nested group_chat_info object first, then acquisition_num. The nested text
		/// is one fragment, so any commas inside it do not affect the outer join.
		/// </summary>
		public class EditGroupChatRequest : APIDummyServer.IDummyRequest<EditGroupChatResponse> {
			public GroupChatInfo GroupChatInfo { get; set; }
			public int AcquisitionNum { get; set; }
			public Action<EditGroupChatResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"group_chat_info\":" + this.GroupChatInfo.ToJson(), 
										"\"acquisition_num\":" + AcquisitionNum.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Single-input request rendering {"group_identifier_id":V}.
		/// </summary>
		public class DeleteGroupChatRequest : APIDummyServer.IDummyRequest<DeleteGroupChatResponse> {
			public int GroupIdentifierId { get; set; }
			public Action<DeleteGroupChatResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"group_identifier_id\":" + GroupIdentifierId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Single-input request rendering {"group_identifier_id":V}.
		/// </summary>
		public class GetGroupChatInfoRequest : APIDummyServer.IDummyRequest<GetGroupChatInfoResponse> {
			public int GroupIdentifierId { get; set; }
			public Action<GetGroupChatInfoResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"group_identifier_id\":" + GroupIdentifierId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Single-input request rendering {"group_identifier_id":V}.
		/// </summary>
		public class GetGroupChatMemberListRequest : APIDummyServer.IDummyRequest<GetGroupChatMemberListResponse> {
			public int GroupIdentifierId { get; set; }
			public Action<GetGroupChatMemberListResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"group_identifier_id\":" + GroupIdentifierId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Single-input request rendering {"user_name":V}. The name string is passed to ToJson
		/// without a null check.
		/// </summary>
		public class SearchUserByNameRequest : APIDummyServer.IDummyRequest<SearchUserByNameResponse> {
			public string UserName { get; set; }
			public Action<SearchUserByNameResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"user_name\":" + UserName.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Renders group_identifier_id, then user_id, both as ints.
		/// </summary>
		public class InvitePrivateChatMemberRequest : APIDummyServer.IDummyRequest<InvitePrivateChatMemberResponse> {
			public int GroupIdentifierId { get; set; }
			public int UserId { get; set; }
			public Action<InvitePrivateChatMemberResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"group_identifier_id\":" + GroupIdentifierId.ToJson(), 
										"\"user_id\":" + UserId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Single-input request rendering {"group_identifier_id":V}.
		/// </summary>
		public class LeaveGroupChatMemberRequest : APIDummyServer.IDummyRequest<LeaveGroupChatMemberResponse> {
			public int GroupIdentifierId { get; set; }
			public Action<LeaveGroupChatMemberResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"group_identifier_id\":" + GroupIdentifierId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Uses the same two keys in the same order as InvitePrivateChatMemberRequest and differs
		/// only in response type.
		/// </summary>
		public class BanishPrivateChatMemberRequest : APIDummyServer.IDummyRequest<BanishPrivateChatMemberResponse> {
			public int GroupIdentifierId { get; set; }
			public int UserId { get; set; }
			public Action<BanishPrivateChatMemberResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"group_identifier_id\":" + GroupIdentifierId.ToJson(), 
										"\"user_id\":" + UserId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Single-input request rendering {"user_id":V}.
		/// </summary>
		public class GetUserProfileRequest : APIDummyServer.IDummyRequest<GetUserProfileResponse> {
			public int UserId { get; set; }
			public Action<GetUserProfileResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"user_id\":" + UserId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Single-input request rendering {"target_user_id":V}.
		/// </summary>
		public class GetAllianceMemberVillageInfoRequest : APIDummyServer.IDummyRequest<GetAllianceMemberVillageInfoResponse> {
			public int TargetUserId { get; set; }
			public Action<GetAllianceMemberVillageInfoResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"target_user_id\":" + TargetUserId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Renders target_user_id, then target_village_id, both as ints that are always present.
		/// </summary>
		public class CheckBrowseVillageAuthorityRequest : APIDummyServer.IDummyRequest<CheckBrowseVillageAuthorityResponse> {
			public int TargetUserId { get; set; }
			public int TargetVillageId { get; set; }
			public Action<CheckBrowseVillageAuthorityResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"target_user_id\":" + TargetUserId.ToJson(), 
										"\"target_village_id\":" + TargetVillageId.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// A null Comment is written as the literal null; any other string goes through ToJson.
		/// This lets the request carry an explicit null comment.
		/// </summary>
		public class ChangeProfileCommentRequest : APIDummyServer.IDummyRequest<ChangeProfileCommentResponse> {
			public string Comment { get; set; }
			public Action<ChangeProfileCommentResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"comment\":" + (Comment == null ? "null" : Comment.ToJson())};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		/// <summary>
		/// Renders {"name":V}. Name is passed to ToJson with no null check, unlike Comment in
		/// ChangeProfileCommentRequest.
		/// </summary>
		public class ChangeUserNameRequest : APIDummyServer.IDummyRequest<ChangeUserNameResponse> {
			public string Name { get; set; }
			public Action<ChangeUserNameResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString () {
				var reqObj = new string[]{
										"\"name\":" + Name.ToJson()};
				return "{" + string.Join(",", reqObj) + "}";
			}
		}
		
		public partial class GetBlackListRequest : APIDummyServer.IDummyRequest<GetBlackListResponse> {
		}
	}
}
