/*
 * Defines the request objects for the dummy API server's troop, card, skill, deck, facility,
 * village, preference and map calls, each nested in the partial APIDummyServer class. Each class
 * holds the call's parameters as settable properties, a Success callback typed to its matching
 * response, and an Error handler, and it implements IDummyRequest with that response type. Each
 * ToString override turns only the parameters into JSON object text. It builds one quoted
 * "key":value fragment per field, joins them with commas and wraps the result in braces. Nullable
 * values and nullable lists write the literal null when unset, and the two callbacks never appear
 * in the text.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

using UnityEngine;

namespace Solleren.TSS.RPC
{
	public partial class APIDummyServer : APIInterface, IResponseRaiser
	{
		/// <summary>
		/// Carries a unit, a move type and a target cell, all plain ints. Every field therefore
		/// always has a value, so none of the fragments needs the null branch that the nullable
		/// fields further down use.
		/// </summary>
		public class DispatchStrifeUnitRequest : IDummyRequest<DispatchStrifeUnitResponse>
		{
			public int UnitId { get; set; }
			public int MoveType { get; set; }
			public int TargetX { get; set; }
			public int TargetY { get; set; }
			/// <summary>
			/// Typed to DispatchStrifeUnitResponse, so whatever completes this request can pass its
			/// result to the caller without a cast. Neither this callback nor Error is read by
			/// ToString.
			/// </summary>
			public Action<DispatchStrifeUnitResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				// Each entry is one complete "key":value pair with the key already quoted. The
				// list order fixes the key order in the output, so unit_id always comes first and
				// target_y last.
				var json = new List<string>
				{
					"\"unit_id\":" + UnitId.ToJson(),
					"\"move_type\":" + MoveType.ToJson(),
					"\"target_x\":" + TargetX.ToJson(),
					"\"target_y\":" + TargetY.ToJson()
				};
				// Joining the four fragments with commas and adding braces gives text shaped like
				// {"unit_id":…,"move_type":…,"target_x":…,"target_y":…}, where each value is
				// whatever ToJson returned for that int.
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Sends a village id plus a target cell. The war and strife variants below have the same
		/// three keys and an identical ToString body and differ only in response type. Renaming a
		/// key here leaves those two unchanged.
		/// </summary>
		public class GetUnitTroopStatusRequest : IDummyRequest<GetUnitTroopStatusResponse>
		{
			public int VillageId { get; set; }
			public int TargetX { get; set; }
			public int TargetY { get; set; }
			public Action<GetUnitTroopStatusResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"village_id\":" + VillageId.ToJson(),
					"\"target_x\":" + TargetX.ToJson(),
					"\"target_y\":" + TargetY.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Same village_id, target_x, target_y payload as GetUnitTroopStatusRequest, but completed
		/// with a GetWarUnitTroopStatusResponse.
		/// </summary>
		public class GetWarUnitTroopStatusRequest : IDummyRequest<GetWarUnitTroopStatusResponse>
		{
			public int VillageId { get; set; }
			public int TargetX { get; set; }
			public int TargetY { get; set; }
			public Action<GetWarUnitTroopStatusResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"village_id\":" + VillageId.ToJson(),
					"\"target_x\":" + TargetX.ToJson(),
					"\"target_y\":" + TargetY.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Same three-key payload again, completed with a GetStrifeUnitTroopStatusResponse.
		/// </summary>
		public class GetStrifeUnitTroopStatusRequest : IDummyRequest<GetStrifeUnitTroopStatusResponse>
		{
			public int VillageId { get; set; }
			public int TargetX { get; set; }
			public int TargetY { get; set; }
			public Action<GetStrifeUnitTroopStatusResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"village_id\":" + VillageId.ToJson(),
					"\"target_x\":" + TargetX.ToJson(),
					"\"target_y\":" + TargetY.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Identifies the queued battle only by queue_id. A one-element list joins with no comma,
		/// so the text is just {"queue_id":…}.
		/// </summary>
		public class CancelQueueBattleRequest : IDummyRequest<CancelQueueBattleResponse>
		{
			public int QueueId { get; set; }
			public Action<CancelQueueBattleResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"queue_id\":" + QueueId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Same single queue_id payload as CancelQueueBattleRequest, with a war response type.
		/// </summary>
		public class CancelWarQueueBattleRequest : IDummyRequest<CancelWarQueueBattleResponse>
		{
			public int QueueId { get; set; }
			public Action<CancelWarQueueBattleResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"queue_id\":" + QueueId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Same single queue_id payload, with a strife response type.
		/// </summary>
		public class CancelStrifeQueueBattleRequest : IDummyRequest<CancelStrifeQueueBattleResponse>
		{
			public int QueueId { get; set; }
			public Action<CancelStrifeQueueBattleResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"queue_id\":" + QueueId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Sends the card and how many to train. TrainCount has no range check here, so zero or
		/// negative counts are serialized exactly as given.
		/// </summary>
		public class TrainTroopRequest : IDummyRequest<TrainTroopResponse>
		{
			public int CardId { get; set; }
			public int TrainCount { get; set; }
			public Action<TrainTroopResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"card_id\":" + CardId.ToJson(),
					"\"train_count\":" + TrainCount.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Another single-key queue_id request. It shares the key name with the battle and facility
		/// cancels, so the JSON text alone does not tell these requests apart.
		/// </summary>
		public class CancelTrainTroopRequest : IDummyRequest<CancelTrainTroopResponse>
		{
			public int QueueId { get; set; }
			public Action<CancelTrainTroopResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"queue_id\":" + QueueId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Both parameters are nullable, and each has its own null branch in ToString, so either
		/// one can be left unset independently.
		/// </summary>
		public class GetCardCharacterRequest : IDummyRequest<GetCardCharacterResponse>
		{
			public IEnumerable<int?> CardId { get; set; }
			public int? DeckType { get; set; }
			public Action<GetCardCharacterResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"card_id\":" + (CardId == null ? "null" : "[" + string.Join(",", CardId.Select(i => i.ToJson()).ToArray()) + "]"),
					"\"deck_type\":" + (DeckType == null ? "null" : DeckType.ToJson())
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// CardId is a non-nullable int sequence with no null branch. It must be set before
		/// ToString runs, because Select on a null sequence throws ArgumentNullException. An empty
		/// sequence writes "card_id":[].
		/// </summary>
		public class SellCardCharacterRequest : IDummyRequest<SellCardCharacterResponse>
		{
			public IEnumerable<int> CardId { get; set; }
			public Action<SellCardCharacterResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"card_id\":[" + string.Join(",", CardId.Select(i => i.ToJson()).ToArray()) + "]"
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Same card list handling and null precondition as SellCardCharacterRequest, plus a bool
		/// flag written after the list.
		/// </summary>
		public class ProtectCardCharacterRequest : IDummyRequest<ProtectCardCharacterResponse>
		{
			public IEnumerable<int> CardId { get; set; }
			public bool ProtectFlg { get; set; }
			public Action<ProtectCardCharacterResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"card_id\":[" + string.Join(",", CardId.Select(i => i.ToJson()).ToArray()) + "]",
					"\"protect_flg\":" + ProtectFlg.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Three plain values: the card, the skill and a bool that is written through ToJson like
		/// the ints, with no null case.
		/// </summary>
		public class ReserveSkillStockRequest : IDummyRequest<ReserveSkillStockResponse>
		{
			public int CardId { get; set; }
			public int SkillId { get; set; }
			public bool IsEnchantStock { get; set; }
			public Action<ReserveSkillStockResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"card_id\":" + CardId.ToJson(),
					"\"skill_id\":" + SkillId.ToJson(),
					"\"is_enchant_stock\":" + IsEnchantStock.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Pairs a card with a stock entry by id. Both are plain ints, so both keys are always
		/// present.
		/// </summary>
		public class UnionAddSkillStockRequest : IDummyRequest<UnionAddSkillStockResponse>
		{
			public int CardId { get; set; }
			public int StockId { get; set; }
			public Action<UnionAddSkillStockResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"card_id\":" + CardId.ToJson(),
					"\"stock_id\":" + StockId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Names a skill plus a base card and a material card. UnionSkillEnchantRequest below has
		/// the same three keys in the same order and differs only in response type.
		/// </summary>
		public class UnionSkillLimitBreakRequest : IDummyRequest<UnionSkillLimitBreakResponse>
		{
			public int SkillId { get; set; }
			public int BaseCardId { get; set; }
			public int MaterialCardId { get; set; }
			public Action<UnionSkillLimitBreakResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"skill_id\":" + SkillId.ToJson(),
					"\"base_card_id\":" + BaseCardId.ToJson(),
					"\"material_card_id\":" + MaterialCardId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Same skill_id, base_card_id, material_card_id payload as UnionSkillLimitBreakRequest.
		/// </summary>
		public class UnionSkillEnchantRequest : IDummyRequest<UnionSkillEnchantResponse>
		{
			public int SkillId { get; set; }
			public int BaseCardId { get; set; }
			public int MaterialCardId { get; set; }
			public Action<UnionSkillEnchantResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"skill_id\":" + SkillId.ToJson(),
					"\"base_card_id\":" + BaseCardId.ToJson(),
					"\"material_card_id\":" + MaterialCardId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Takes no parameters. string.Join over the empty list returns an empty string, so
		/// ToString always yields {}.
		/// </summary>
		public class GetSkillStockRequest : IDummyRequest<GetSkillStockResponse>
		{
			public Action<GetSkillStockResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Sends card_id then skill_id, both plain ints, in that order.
		/// </summary>
		public class CheckSkillStockRequest : IDummyRequest<CheckSkillStockResponse>
		{
			public int CardId { get; set; }
			public int SkillId { get; set; }
			public Action<CheckSkillStockResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"card_id\":" + CardId.ToJson(),
					"\"skill_id\":" + SkillId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Identifies the stock entry by stock_id alone. This is the same key that
		/// UnionAddSkillStockRequest sends alongside a card.
		/// </summary>
		public class DeleteSkillStockRequest : IDummyRequest<DeleteSkillStockResponse>
		{
			public int StockId { get; set; }
			public Action<DeleteSkillStockResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"stock_id\":" + StockId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Three values ending in a bool flag. Unlike DeleteSkillEnchantRequest, which has the same
		/// two ids, this adds charge_flg as a third key.
		/// </summary>
		public class DeleteSkillRequest : IDummyRequest<DeleteSkillResponse>
		{
			public int SkillId { get; set; }
			public int CardId { get; set; }
			public bool ChargeFlg { get; set; }
			public Action<DeleteSkillResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"skill_id\":" + SkillId.ToJson(),
					"\"card_id\":" + CardId.ToJson(),
					"\"charge_flg\":" + ChargeFlg.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Same skill_id and card_id as DeleteSkillRequest but without the flag.
		/// </summary>
		public class DeleteSkillEnchantRequest : IDummyRequest<DeleteSkillEnchantResponse>
		{
			public int SkillId { get; set; }
			public int CardId { get; set; }
			public Action<DeleteSkillEnchantResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"skill_id\":" + SkillId.ToJson(),
					"\"card_id\":" + CardId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// A nullable list of nullable ints. A null list writes "card_ids":null, while an empty one
		/// writes "card_ids":[]. Elements are written in enumeration order, so the order the caller
		/// builds is the order sent.
		/// </summary>
		public class SetWarCardsRequest : IDummyRequest<SetWarCardsResponse>
		{
			public IEnumerable<int?> CardIds { get; set; }
			public Action<SetWarCardsResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"card_ids\":" + (CardIds == null ? "null" : "[" + string.Join(",", CardIds.Select(i => i.ToJson()).ToArray()) + "]")
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Same card_ids handling as SetWarCardsRequest, with a strife response type.
		/// </summary>
		public class SetStrifeCardsRequest : IDummyRequest<SetStrifeCardsResponse>
		{
			public IEnumerable<int?> CardIds { get; set; }
			public Action<SetStrifeCardsResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"card_ids\":" + (CardIds == null ? "null" : "[" + string.Join(",", CardIds.Select(i => i.ToJson()).ToArray()) + "]")
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Parameterless, so ToString yields {}.
		/// </summary>
		public class GetWarCardsRequest : IDummyRequest<GetWarCardsResponse>
		{
			public Action<GetWarCardsResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Parameterless, so ToString yields {}.
		/// </summary>
		public class GetStrifeCardsRequest : IDummyRequest<GetStrifeCardsResponse>
		{
			public Action<GetStrifeCardsResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Parameterless, so ToString yields {}.
		/// </summary>
		public class GetCardsForWarDeckBuildingRequest : IDummyRequest<GetCardsForWarDeckBuildingResponse>
		{
			public Action<GetCardsForWarDeckBuildingResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Parameterless, so ToString yields {}.
		/// </summary>
		public class GetCardsForStrifeDeckBuildingRequest : IDummyRequest<GetCardsForStrifeDeckBuildingResponse>
		{
			public Action<GetCardsForStrifeDeckBuildingResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Parameterless, so ToString yields {}.
		/// </summary>
		public class GetTransitionFromWarFooterRequest : IDummyRequest<GetTransitionFromWarFooterResponse>
		{
			public Action<GetTransitionFromWarFooterResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Mixes fixed and optional values: only FacilityId is nullable. With FacilityId unset, the
		/// other three keys are still written and facility_id becomes the literal null, giving four
		/// keys in every case.
		/// </summary>
		public class BuildFacilityRequest : IDummyRequest<BuildFacilityResponse>
		{
			public int VillageId { get; set; }
			public int PanelId { get; set; }
			public int? FacilityId { get; set; }
			public bool UseCp { get; set; }
			public Action<BuildFacilityResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"village_id\":" + VillageId.ToJson(),
					"\"panel_id\":" + PanelId.ToJson(),
					"\"facility_id\":" + (FacilityId == null ? "null" : FacilityId.ToJson()),
					"\"use_cp\":" + UseCp.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Targets a panel within a village by its two ids. Both are plain ints and always present.
		/// </summary>
		public class RemoveFacilityRequest : IDummyRequest<RemoveFacilityResponse>
		{
			public int VillageId { get; set; }
			public int PanelId { get; set; }
			public Action<RemoveFacilityResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"village_id\":" + VillageId.ToJson(),
					"\"panel_id\":" + PanelId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Single queue_id request that cancels a facility queue entry.
		/// </summary>
		public class CancelQueueFacilityRequest : IDummyRequest<CancelQueueFacilityResponse>
		{
			public int QueueId { get; set; }
			public Action<CancelQueueFacilityResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"queue_id\":" + QueueId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Single queue_id request.
		/// </summary>
		public class ReturnTroopsNowRequest : IDummyRequest<ReturnTroopsNowResponse>
		{
			public int QueueId { get; set; }
			public Action<ReturnTroopsNowResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"queue_id\":" + QueueId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Single queue_id request, with a war response type.
		/// </summary>
		public class ReturnWarTroopsNowRequest : IDummyRequest<ReturnWarTroopsNowResponse>
		{
			public int QueueId { get; set; }
			public Action<ReturnWarTroopsNowResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"queue_id\":" + QueueId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Identifies the unit by unit_id alone, the same key DispatchStrifeUnitRequest sends
		/// first.
		/// </summary>
		public class ReturnReinforceTroopsWaitingRequest : IDummyRequest<ReturnReinforceTroopsWaitingResponse>
		{
			public int UnitId { get; set; }
			public Action<ReturnReinforceTroopsWaitingResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"unit_id\":" + UnitId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Same single unit_id payload, with a war response type.
		/// </summary>
		public class ReturnWarReinforceTroopsWaitingRequest : IDummyRequest<ReturnWarReinforceTroopsWaitingResponse>
		{
			public int UnitId { get; set; }
			public Action<ReturnWarReinforceTroopsWaitingResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"unit_id\":" + UnitId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Same single unit_id payload, with a strife response type.
		/// </summary>
		public class ReturnStrifeReinforceTroopsWaitingRequest : IDummyRequest<ReturnStrifeReinforceTroopsWaitingResponse>
		{
			public int UnitId { get; set; }
			public Action<ReturnStrifeReinforceTroopsWaitingResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"unit_id\":" + UnitId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Identifies only the village and sends no other parameters.
		/// </summary>
		public class FinishConstructionNowRequest : IDummyRequest<FinishConstructionNowResponse>
		{
			public int VillageId { get; set; }
			public Action<FinishConstructionNowResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"village_id\":" + VillageId.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// VillageName is a string with no null branch of its own. It goes straight to ToJson, so
		/// how a null or special-character name is written is decided entirely by ToJson.
		/// </summary>
		public class SetVillageNameRequest : IDummyRequest<SetVillageNameResponse>
		{
			public int VillageId { get; set; }
			public string VillageName { get; set; }
			public Action<SetVillageNameResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"village_id\":" + VillageId.ToJson(),
					"\"village_name\":" + VillageName.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Parameterless, so ToString yields {}.
		/// </summary>
		public class CheckNewInfoRequest : IDummyRequest<CheckNewInfoResponse>
		{
			public Action<CheckNewInfoResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Parameterless, so ToString yields {}. It pairs with SetUserPrefsRequest below, which
		/// sends data.
		/// </summary>
		public class GetUserPrefsRequest : IDummyRequest<GetUserPrefsResponse>
		{
			public Action<GetUserPrefsResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Data is a string passed through ToJson like the other string fields. PartialUpdate is a
		/// nullable bool, so leaving it unset writes "partial_update":null, not false.
		/// </summary>
		public class SetUserPrefsRequest : IDummyRequest<SetUserPrefsResponse>
		{
			public string Data { get; set; }
			public bool? PartialUpdate { get; set; }
			public Action<SetUserPrefsResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"data\":" + Data.ToJson(),
					"\"partial_update\":" + (PartialUpdate == null ? "null" : PartialUpdate.ToJson())
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// MapX and MapY are always sent, while SideLength is optional. Leaving it unset gives
		/// "side_length":null and does not drop the key.
		/// </summary>
		public class GetMapRequest : IDummyRequest<GetMapResponse>
		{
			public int MapX { get; set; }
			public int MapY { get; set; }
			public int? SideLength { get; set; }
			public Action<GetMapResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"map_x\":" + MapX.ToJson(),
					"\"map_y\":" + MapY.ToJson(),
					"\"side_length\":" + (SideLength == null ? "null" : SideLength.ToJson())
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Same map_x, map_y, side_length payload and null handling as GetMapRequest, with a war
		/// response type.
		/// </summary>
		public class GetWarMapRequest : IDummyRequest<GetWarMapResponse>
		{
			public int MapX { get; set; }
			public int MapY { get; set; }
			public int? SideLength { get; set; }
			public Action<GetWarMapResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"map_x\":" + MapX.ToJson(),
					"\"map_y\":" + MapY.ToJson(),
					"\"side_length\":" + (SideLength == null ? "null" : SideLength.ToJson())
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Same three-key payload as GetMapRequest, with a strife response type.
		/// </summary>
		public class GetStrifeMapRequest : IDummyRequest<GetStrifeMapResponse>
		{
			public int MapX { get; set; }
			public int MapY { get; set; }
			public int? SideLength { get; set; }
			public Action<GetStrifeMapResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"map_x\":" + MapX.ToJson(),
					"\"map_y\":" + MapY.ToJson(),
					"\"side_length\":" + (SideLength == null ? "null" : SideLength.ToJson())
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// The properties Ix and Iy are written under the keys ix and iy, in that order, both
		/// always present.
		/// </summary>
		public class GetMapOutlineRequest : IDummyRequest<GetMapOutlineResponse>
		{
			public int Ix { get; set; }
			public int Iy { get; set; }
			public Action<GetMapOutlineResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"ix\":" + Ix.ToJson(),
					"\"iy\":" + Iy.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Same ix and iy payload as GetMapOutlineRequest, with a war response type.
		/// </summary>
		public class GetWarMapOutlineRequest : IDummyRequest<GetWarMapOutlineResponse>
		{
			public int Ix { get; set; }
			public int Iy { get; set; }
			public Action<GetWarMapOutlineResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"ix\":" + Ix.ToJson(),
					"\"iy\":" + Iy.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}

		/// <summary>
		/// Same ix and iy payload as GetMapOutlineRequest, with a strife response type.
		/// </summary>
		public class GetStrifeMapOutlineRequest : IDummyRequest<GetStrifeMapOutlineResponse>
		{
			public int Ix { get; set; }
			public int Iy { get; set; }
			public Action<GetStrifeMapOutlineResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString()
			{
				var json = new List<string>
				{
					"\"ix\":" + Ix.ToJson(),
					"\"iy\":" + Iy.ToJson()
				};
				return "{" + string.Join(",", json) + "}";
			}
		}
	}
}
