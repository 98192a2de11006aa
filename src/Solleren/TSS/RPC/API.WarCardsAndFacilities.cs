/*
 * Wraps a set of server requests for card skills, deck lists, facilities and troop returns as
 * Unity coroutine enumerators. Every request method builds a JsonData argument object, posts it to
 * a fixed path under BaseUrl through PostTextFromWww, and yields each step of that enumeration so
 * the caller's coroutine drives the request. Afterwards it either reports failure text through the
 * error handler or hands the raw response to ParseResponse along with a typed Parse delegate and
 * the caller's success callback. Short overloads forward to the full ones with null error handler,
 * cancellation hook and progress callback. Each call keeps its result in two locals captured by
 * closures; it reads only BaseUrl, ErrorHandler and DefaultErrorMessage from the instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public partial class API : APIInterface, IResponseRaiser {
		
		/// <summary>
		/// Posts skill_id, card_id and charge_flg to the card skill deletion path. Nothing is sent
		/// until the returned enumerator is stepped. Success is reached only through ParseResponse,
		/// after the request enumeration ends with no error text.
		/// </summary>
		public IEnumerator DeleteSkill(int skillId, int cardId, bool chargeFlg, Action<DeleteSkillResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			string path = "/card/delete_skill.php";
			JsonData args = new JsonData();
			args["skill_id"] = skillId;
			args["card_id"] = cardId;
			args["charge_flg"] = chargeFlg;
			// Both locals start null and are filled only by the two callbacks passed below. The
			// check after the loop treats any non-null errorText as a failed request, even if data
			// was also set.
			string data = null;
			string errorText = null;

			// Each item produced by PostTextFromWww is yielded straight back out, so whatever the
			// request waits on reaches the outer coroutine unchanged. The closures write into the
			// locals above, which is how the response text leaves the nested enumeration.
			foreach (object _x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x) {
				data = x;
			}, delegate(string x) {
				errorText = x;
			})) {
				yield return _x;
			}

			// The default handler is resolved only after the request finishes, so ErrorHandler's
			// value at completion time is used, not its value when the call started. The same
			// resolved handler then goes to both the failure branch and ParseResponse.
			if (error == null) {
				error = this.ErrorHandler;
			}
			// Any error text is reported with the TIMEOUT code, whatever its actual cause, and
			// with null as the third argument. yield break ends the coroutine here, so neither
			// ParseResponse nor success runs after a failed request.
			if (errorText != null) {
				// Release builds show only DefaultErrorMessage. Debug builds append a newline, the
				// full URL, a space, the posted arguments as JSON, another newline and the raw
				// error text.
				error(API.TIMEOUT, this.DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			
			// The wrapper around success adds nothing; it only receives the typed result that the
			// Parse delegate builds from the response JSON.
			ParseResponse("DeleteSkill", data, false, delegate(JsonData jsonData) {
				return DeleteSkillResponse.Parse(jsonData);
			}, delegate(DeleteSkillResponse x) {
				success(x);
			}, error);
		}
		
		/// <summary>
		/// Convenience overload. The null error handler falls back to ErrorHandler, and no
		/// cancellation or progress callbacks are passed.
		/// </summary>
		public IEnumerator DeleteSkillEnchant(int skillId, int cardId, Action<DeleteSkillEnchantResponse> success) {
			return DeleteSkillEnchant(skillId, cardId, success, null, null, null);
		}
		
		/// <summary>
		/// Same flow as DeleteSkill, but only skill_id and card_id are sent, with no charge flag.
		/// </summary>
		public IEnumerator DeleteSkillEnchant(int skillId, int cardId, Action<DeleteSkillEnchantResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			string path = "/card/delete_skill_enchant.php";
			JsonData args = new JsonData();
			args["skill_id"] = skillId;
			args["card_id"] = cardId;
			string data = null;
			string errorText = null;

			foreach (object _x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x) {
				data = x;
			}, delegate(string x) {
				errorText = x;
			})) {
				yield return _x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				// For skillId 5 and cardId 9, a debug build would report DefaultErrorMessage, then
				// the BaseUrl plus delete_skill_enchant path, then the argument JSON holding
				// skill_id 5 and card_id 9, then the error text.
				error(API.TIMEOUT, this.DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			
			ParseResponse("DeleteSkillEnchant", data, false, delegate(JsonData jsonData) {
				return DeleteSkillEnchantResponse.Parse(jsonData);
			}, delegate(DeleteSkillEnchantResponse x) {
				success(x);
			}, error);
		}
		
		/// <summary>
		/// Forwards with null error, cancel and progress hooks. The card list is passed through
		/// untouched.
		/// </summary>
		public IEnumerator SetWarCards(IEnumerable<int?> cardIds, Action<SetWarCardsResponse> success) {
			return SetWarCards(cardIds, success, null, null, null);
		}
		
		/// <summary>
		/// Sends the war deck list as card_ids. The element type is int?, so individual slots in
		/// the sequence may be null.
		/// </summary>
		public IEnumerator SetWarCards(IEnumerable<int?> cardIds, Action<SetWarCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			string path = "/war/set_deck.php";
			JsonData args = new JsonData();
			// A null sequence leaves the card_ids key out entirely instead of sending null. An
			// empty but non-null sequence still goes through ToJsonData and is sent.
			if (cardIds != null) {
				args["card_ids"] = cardIds.ToJsonData();
			}
			string data = null;
			string errorText = null;

			foreach (object _x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x) {
				data = x;
			}, delegate(string x) {
				errorText = x;
			})) {
				yield return _x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(API.TIMEOUT, this.DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			
			ParseResponse("SetWarCards", data, false, delegate(JsonData jsonData) {
				return SetWarCardsResponse.Parse(jsonData);
			}, delegate(SetWarCardsResponse x) {
				success(x);
			}, error);
		}
		
		/// <summary>
		/// Strife counterpart of the short SetWarCards overload.
		/// </summary>
		public IEnumerator SetStrifeCards(IEnumerable<int?> cardIds, Action<SetStrifeCardsResponse> success) {
			return SetStrifeCards(cardIds, success, null, null, null);
		}
		
		/// <summary>
		/// Identical to SetWarCards except for the strife path, the response type and the name
		/// given to ParseResponse; the card_ids rules are the same.
		/// </summary>
		public IEnumerator SetStrifeCards(IEnumerable<int?> cardIds, Action<SetStrifeCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			string path = "/strife/set_deck.php";
			JsonData args = new JsonData();
			if (cardIds != null) {
				// As with the war deck, card_ids is omitted when cardIds is null.
				args["card_ids"] = cardIds.ToJsonData();
			}
			string data = null;
			string errorText = null;

			foreach (object _x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x) {
				data = x;
			}, delegate(string x) {
				errorText = x;
			})) {
				yield return _x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(API.TIMEOUT, this.DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			
			ParseResponse("SetStrifeCards", data, false, delegate(JsonData jsonData) {
				return SetStrifeCardsResponse.Parse(jsonData);
			}, delegate(SetStrifeCardsResponse x) {
				success(x);
			}, error);
		}
		
		/// <summary>
		/// Forwards with no error handler, so failures go to ErrorHandler.
		/// </summary>
		public IEnumerator GetWarCards(Action<GetWarCardsResponse> success) {
			return GetWarCards(success, null, null, null);
		}
		
		/// <summary>
		/// Reads the war deck. No arguments are set, so args is posted as a freshly created
		/// JsonData with no keys.
		/// </summary>
		public IEnumerator GetWarCards(Action<GetWarCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			string path = "/war/get_deck.php";
			JsonData args = new JsonData();
			string data = null;
			string errorText = null;

			foreach (object _x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x) {
				data = x;
			}, delegate(string x) {
				errorText = x;
			})) {
				yield return _x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(API.TIMEOUT, this.DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			
			// The string passed first must match the method name used elsewhere for this call.
			// Only the type names and path differ from the strife version.
			ParseResponse("GetWarCards", data, false, delegate(JsonData jsonData) {
				return GetWarCardsResponse.Parse(jsonData);
			}, delegate(GetWarCardsResponse x) {
				success(x);
			}, error);
		}
		
		/// <summary>
		/// Short overload for reading the strife deck.
		/// </summary>
		public IEnumerator GetStrifeCards(Action<GetStrifeCardsResponse> success) {
			return GetStrifeCards(success, null, null, null);
		}
		
		/// <summary>
		/// Same empty-argument request as GetWarCards, aimed at the strife deck path.
		/// </summary>
		public IEnumerator GetStrifeCards(Action<GetStrifeCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			string path = "/strife/get_deck.php";
			JsonData args = new JsonData();
			string data = null;
			string errorText = null;

			foreach (object _x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x) {
				data = x;
			}, delegate(string x) {
				errorText = x;
			})) {
				yield return _x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(API.TIMEOUT, this.DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			
			ParseResponse("GetStrifeCards", data, false, delegate(JsonData jsonData) {
				return GetStrifeCardsResponse.Parse(jsonData);
			}, delegate(GetStrifeCardsResponse x) {
				success(x);
			}, error);
		}
		
		/// <summary>
		/// Forwards to the full overload with null callbacks.
		/// </summary>
		public IEnumerator GetCardsForWarDeckBuilding(Action<GetCardsForWarDeckBuildingResponse> success) {
			return GetCardsForWarDeckBuilding(success, null, null, null);
		}
		
		/// <summary>
		/// Fetches the cards offered when building a war deck. The request body has no keys, so the
		/// response depends only on the session and BaseUrl.
		/// </summary>
		public IEnumerator GetCardsForWarDeckBuilding(Action<GetCardsForWarDeckBuildingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			string path = "/war/get_deck_building_cards.php";
			JsonData args = new JsonData();
			string data = null;
			string errorText = null;

			foreach (object _x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x) {
				data = x;
			}, delegate(string x) {
				errorText = x;
			})) {
				yield return _x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(API.TIMEOUT, this.DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			
			ParseResponse("GetCardsForWarDeckBuilding", data, false, delegate(JsonData jsonData) {
				return GetCardsForWarDeckBuildingResponse.Parse(jsonData);
			}, delegate(GetCardsForWarDeckBuildingResponse x) {
				success(x);
			}, error);
		}
		
		public IEnumerator GetCardsForStrifeDeckBuilding(Action<GetCardsForStrifeDeckBuildingResponse> success) {
			return GetCardsForStrifeDeckBuilding(success, null, null, null);
		}
		
		/// <summary>
		/// Strife version of the deck-building card fetch. It follows the same empty-argument flow
		/// with a different path and response type.
		/// </summary>
		public IEnumerator GetCardsForStrifeDeckBuilding(Action<GetCardsForStrifeDeckBuildingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			string path = "/strife/get_deck_building_cards.php";
			JsonData args = new JsonData();
			string data = null;
			string errorText = null;

			foreach (object _x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x) {
				data = x;
			}, delegate(string x) {
				errorText = x;
			})) {
				yield return _x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(API.TIMEOUT, this.DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			
			ParseResponse("GetCardsForStrifeDeckBuilding", data, false, delegate(JsonData jsonData) {
				return GetCardsForStrifeDeckBuildingResponse.Parse(jsonData);
			}, delegate(GetCardsForStrifeDeckBuildingResponse x) {
				success(x);
			}, error);
		}
		
		/// <summary>
		/// Short overload with default error handling and no progress reporting.
		/// </summary>
		public IEnumerator GetTransitionFromWarFooter(Action<GetTransitionFromWarFooterResponse> success) {
			return GetTransitionFromWarFooter(success, null, null, null);
		}
		
		/// <summary>
		/// Posts with no arguments to the war path given here and parses the reply as
		/// GetTransitionFromWarFooterResponse.
		/// </summary>
		public IEnumerator GetTransitionFromWarFooter(Action<GetTransitionFromWarFooterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			string path = "/war/get_transion.php";
			JsonData args = new JsonData();
			string data = null;
			string errorText = null;

			foreach (object _x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x) {
				data = x;
			}, delegate(string x) {
				errorText = x;
			})) {
				yield return _x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(API.TIMEOUT, this.DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			
			ParseResponse("GetTransitionFromWarFooter", data, false, delegate(JsonData jsonData) {
				return GetTransitionFromWarFooterResponse.Parse(jsonData);
			}, delegate(GetTransitionFromWarFooterResponse x) {
				success(x);
			}, error);
		}
		
		/// <summary>
		/// Forwards all four request values, including a possibly null facilityId, to the full
		/// overload.
		/// </summary>
		public IEnumerator BuildFacility(int villageId, int panelId, int? facilityId, bool useCp, Action<BuildFacilityResponse> success) {
			return BuildFacility(villageId, panelId, facilityId, useCp, success, null, null, null);
		}
		
		/// <summary>
		/// Requests construction at a village panel. village_id, panel_id and use_cp are always
		/// set, and facility_id is set only when present.
		/// </summary>
		public IEnumerator BuildFacility(int villageId, int panelId, int? facilityId, bool useCp, Action<BuildFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			string path = "/facility/build.php";
			JsonData args = new JsonData();
			args["village_id"] = villageId;
			args["panel_id"] = panelId;
			// For facilityId 12, the key facility_id is sent as 12. For null, the key is absent,
			// so the server sees no facility_id field at all. The cast unwraps the nullable before
			// conversion to JsonData.
			if (facilityId != null) {
				args["facility_id"] = facilityId != null ? ((JsonData) (int) facilityId) : null;
			}
			// use_cp is sent as a JSON boolean whether true or false, so it is never omitted.
			args["use_cp"] = useCp;
			string data = null;
			string errorText = null;

			foreach (object _x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x) {
				data = x;
			}, delegate(string x) {
				errorText = x;
			})) {
				yield return _x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(API.TIMEOUT, this.DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			
			ParseResponse("BuildFacility", data, false, delegate(JsonData jsonData) {
				return BuildFacilityResponse.Parse(jsonData);
			}, delegate(BuildFacilityResponse x) {
				success(x);
			}, error);
		}
		
		/// <summary>
		/// Short overload; the facility is identified only by village and panel.
		/// </summary>
		public IEnumerator RemoveFacility(int villageId, int panelId, Action<RemoveFacilityResponse> success) {
			return RemoveFacility(villageId, panelId, success, null, null, null);
		}
		
		/// <summary>
		/// Identifies the facility by village_id and panel_id alone, with no facility id. After the
		/// request, it follows the shared failure and parse flow.
		/// </summary>
		public IEnumerator RemoveFacility(int villageId, int panelId, Action<RemoveFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			string path = "/facility/remove.php";
			JsonData args = new JsonData();
			args["village_id"] = villageId;
			args["panel_id"] = panelId;
			string data = null;
			string errorText = null;

			foreach (object _x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x) {
				data = x;
			}, delegate(string x) {
				errorText = x;
			})) {
				yield return _x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				// For villageId 3 and panelId 7, a debug message includes the remove path and the
				// argument JSON holding village_id 3 and panel_id 7.
				error(API.TIMEOUT, this.DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			
			ParseResponse("RemoveFacility", data, false, delegate(JsonData jsonData) {
				return RemoveFacilityResponse.Parse(jsonData);
			}, delegate(RemoveFacilityResponse x) {
				success(x);
			}, error);
		}
		
		/// <summary>
		/// Forwards a queue id with default callbacks.
		/// </summary>
		public IEnumerator CancelQueueFacility(int queueId, Action<CancelQueueFacilityResponse> success) {
			return CancelQueueFacility(queueId, success, null, null, null);
		}
		
		/// <summary>
		/// Cancels a queued facility job by queue_id, the only argument sent.
		/// </summary>
		public IEnumerator CancelQueueFacility(int queueId, Action<CancelQueueFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			string path = "/facility/cancel.php";
			JsonData args = new JsonData();
			args["queue_id"] = queueId;
			string data = null;
			string errorText = null;

			foreach (object _x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x) {
				data = x;
			}, delegate(string x) {
				errorText = x;
			})) {
				yield return _x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(API.TIMEOUT, this.DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			
			ParseResponse("CancelQueueFacility", data, false, delegate(JsonData jsonData) {
				return CancelQueueFacilityResponse.Parse(jsonData);
			}, delegate(CancelQueueFacilityResponse x) {
				success(x);
			}, error);
		}
		
		/// <summary>
		/// Short overload for the battle immediate-return request.
		/// </summary>
		public IEnumerator ReturnTroopsNow(int queueId, Action<ReturnTroopsNowResponse> success) {
			return ReturnTroopsNow(queueId, success, null, null, null);
		}
		
		/// <summary>
		/// Sends queue_id to the battle immediate-return path. The war variant below differs only
		/// in the path and response type.
		/// </summary>
		public IEnumerator ReturnTroopsNow(int queueId, Action<ReturnTroopsNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			string path = "/battle/immediate_return.php";
			JsonData args = new JsonData();
			args["queue_id"] = queueId;
			string data = null;
			string errorText = null;

			foreach (object _x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x) {
				data = x;
			}, delegate(string x) {
				errorText = x;
			})) {
				yield return _x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(API.TIMEOUT, this.DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			
			ParseResponse("ReturnTroopsNow", data, false, delegate(JsonData jsonData) {
				return ReturnTroopsNowResponse.Parse(jsonData);
			}, delegate(ReturnTroopsNowResponse x) {
				success(x);
			}, error);
		}
		
		public IEnumerator ReturnWarTroopsNow(int queueId, Action<ReturnWarTroopsNowResponse> success) {
			return ReturnWarTroopsNow(queueId, success, null, null, null);
		}
		
		/// <summary>
		/// War counterpart of ReturnTroopsNow, also keyed by queue_id.
		/// </summary>
		public IEnumerator ReturnWarTroopsNow(int queueId, Action<ReturnWarTroopsNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			string path = "/war/immediate_return.php";
			JsonData args = new JsonData();
			args["queue_id"] = queueId;
			string data = null;
			string errorText = null;

			foreach (object _x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x) {
				data = x;
			}, delegate(string x) {
				errorText = x;
			})) {
				yield return _x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(API.TIMEOUT, this.DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			
			// The result is parsed as ReturnWarTroopsNowResponse, so a caller cannot swap this
			// with the battle variant without changing its success callback type.
			ParseResponse("ReturnWarTroopsNow", data, false, delegate(JsonData jsonData) {
				return ReturnWarTroopsNowResponse.Parse(jsonData);
			}, delegate(ReturnWarTroopsNowResponse x) {
				success(x);
			}, error);
		}
		
		/// <summary>
		/// Short overload keyed by unit id rather than queue id.
		/// </summary>
		public IEnumerator ReturnReinforceTroopsWaiting(int unitId, Action<ReturnReinforceTroopsWaitingResponse> success) {
			return ReturnReinforceTroopsWaiting(unitId, success, null, null, null);
		}
		
		/// <summary>
		/// Sends unit_id to the battle reinforce-return path. It uses the same TIMEOUT reporting
		/// and ParseResponse hand-off as every other request here.
		/// </summary>
		public IEnumerator ReturnReinforceTroopsWaiting(int unitId, Action<ReturnReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			string path = "/battle/reinforce_return.php";
			JsonData args = new JsonData();
			args["unit_id"] = unitId;
			string data = null;
			string errorText = null;

			foreach (object _x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x) {
				data = x;
			}, delegate(string x) {
				errorText = x;
			})) {
				yield return _x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(API.TIMEOUT, this.DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			
			ParseResponse("ReturnReinforceTroopsWaiting", data, false, delegate(JsonData jsonData) {
				return ReturnReinforceTroopsWaitingResponse.Parse(jsonData);
			}, delegate(ReturnReinforceTroopsWaitingResponse x) {
				success(x);
			}, error);
		}
		
		/// <summary>
		/// Forwards with null error, cancel and progress hooks.
		/// </summary>
		public IEnumerator ReturnWarReinforceTroopsWaiting(int unitId, Action<ReturnWarReinforceTroopsWaitingResponse> success) {
			return ReturnWarReinforceTroopsWaiting(unitId, success, null, null, null);
		}
		
		/// <summary>
		/// War counterpart of ReturnReinforceTroopsWaiting. Only the path and response type change,
		/// and unit_id is still the sole argument.
		/// </summary>
		public IEnumerator ReturnWarReinforceTroopsWaiting(int unitId, Action<ReturnWarReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			string path = "/war/reinforce_return.php";
			JsonData args = new JsonData();
			args["unit_id"] = unitId;
			string data = null;
			string errorText = null;

			foreach (object _x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x) {
				data = x;
			}, delegate(string x) {
				errorText = x;
			})) {
				yield return _x;
			}

			if (error == null) {
				error = this.ErrorHandler;
			}
			if (errorText != null) {
				error(API.TIMEOUT, this.DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			
			ParseResponse("ReturnWarReinforceTroopsWaiting", data, false, delegate(JsonData jsonData) {
				return ReturnWarReinforceTroopsWaitingResponse.Parse(jsonData);
			}, delegate(ReturnWarReinforceTroopsWaitingResponse x) {
				success(x);
			}, error);
		}
		
		/// <summary>
		/// Strife version of the reinforce-return short overload. It passes nulls so the
		/// six-argument overload falls back to ErrorHandler and reports no progress.
		/// </summary>
		public IEnumerator ReturnStrifeReinforceTroopsWaiting(int unitId, Action<ReturnStrifeReinforceTroopsWaitingResponse> success) {
			return ReturnStrifeReinforceTroopsWaiting(unitId, success, null, null, null);
		}
	}
}
