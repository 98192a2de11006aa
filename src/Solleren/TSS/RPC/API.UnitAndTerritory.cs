/*
 * Client wrappers for HTTP POST endpoints: map bookmarks, alliance bookmarks, delay queues, card
 * union, and card assignment for units, villages and territories. Each method returns an
 * IEnumerator that the caller steps as a coroutine. Every full overload joins BaseUrl to a fixed
 * path and fills a LitJson.Solleren.JsonData object with snake_case keys. It then drives
 * PostTextFromWww by re-yielding its items, capturing the response text or the error text in
 * locals. When the transfer ends, an error goes to the caller's handler or the shared
 * ErrorHandler; otherwise the text goes to ParseResponse with the endpoint's Parse delegate. Short
 * overloads forward with no error handler, cancel callback or progress callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Solleren.TSS.RPC {
public partial class API : APIInterface, IResponseRaiser {

	#region Methods
	/// <summary>
	/// Posts a bookmark at a map coordinate to the set_bookmark endpoint. For example, a call with
	/// mapX 10, mapY 20, a null name and id 5 sends map_x 10, map_y 20 and bookmark_map_id 5, with
	/// no bookmark_map_name key.
	/// </summary>
	public IEnumerator SetBookmarkMap(
			int mapX,
			int mapY,
			string bookmarkMapName,
			int? bookmarkMapId,
			Action<SetBookmarkMapResponse> success,
			RpcoderErrorHandler error,
			Action throwIfCancelRequested,
			Action<float> reportProgress
			) {
		// The path is relative and is appended to BaseUrl by plain string concatenation, so
		// BaseUrl must not already end with this path.
		string path = "/map/set_bookmark.php";
		var url = BaseUrl + path;
		// Keys added below become the request body, and only the keys that are set are sent.
		var args = new LitJson.Solleren.JsonData();
		args["map_x"] = mapX;
		args["map_y"] = mapY;
		// A null name leaves the key out of the request entirely rather than sending a JSON null.
		if (bookmarkMapName != null) {
			args["bookmark_map_name"] = bookmarkMapName;
		}
		if (bookmarkMapId != null) {
			// Inside this guard the id is non-null, so the cast branch of the conditional is the
			// one taken.
			args["bookmark_map_id"] = bookmarkMapId == null ? null : (LitJson.Solleren.JsonData)bookmarkMapId.Value;
		}
		string result = null;
		string errorText = null;
		// Each item from PostTextFromWww is yielded back to whoever steps this enumerator, so the
		// request advances only as the caller advances it. The lambdas write into result and
		// errorText, which can be read only after the loop completes.
		foreach (var e in PostTextFromWww(url, args, isTiming: false, throwIfCancelRequested: throwIfCancelRequested, reportProgress: reportProgress, success: x => result = x, error: x => errorText = x)) {
			yield return e;
		}
		// The fallback handler is resolved after the transfer, so ErrorHandler is read at
		// completion time, not when the call was made. The same resolved handler is handed to
		// ParseResponse below.
		error = error ?? ErrorHandler;
		// Any transport error is reported under the TIMEOUT code, whatever its cause.
		if (errorText != null) {
			// Release builds show only DefaultErrorMessage. Debug builds also append the URL, the
			// serialized arguments and the raw error text on new lines. The third handler argument
			// is always null here.
			error(TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + url + " " + args.ToJson() + "\n" + errorText), null);
			// Stops before parsing, so success is never called after a transport error.
			yield break;
		}
		// Parsing, and the choice between the success and error callbacks, are left to
		// ParseResponse. The success lambda invokes the caller's delegate directly, so that
		// delegate must be non-null by the time parsing succeeds.
		this.ParseResponse(
				methodName: "SetBookmarkMap",
				jsonText: result,
				isTiming: false,
				parser: jsonData => SetBookmarkMapResponse.Parse(jsonData),
				success: x => success(x),
				error: error
				);
	}

	/// <summary>
	/// Convenience form: no error handler, so failures fall back to ErrorHandler, and no cancel or
	/// progress callbacks.
	/// </summary>
	public IEnumerator GetBookmarkMap(
			int? bookmarkMapId,
			Action<GetBookmarkMapResponse> success
			) {
		return GetBookmarkMap(bookmarkMapId, success, null, null, null);
	}

	/// <summary>
	/// Requests bookmarks from get_bookmark. With a null id the body carries no keys at all.
	/// </summary>
	public IEnumerator GetBookmarkMap(
			int? bookmarkMapId,
			Action<GetBookmarkMapResponse> success,
			RpcoderErrorHandler error,
			Action throwIfCancelRequested,
			Action<float> reportProgress
			) {
		string path = "/map/get_bookmark.php";
		var url = BaseUrl + path;
		var args = new LitJson.Solleren.JsonData();
		if (bookmarkMapId != null) {
			// Only reached with a non-null id, so the value is always cast and stored.
			args["bookmark_map_id"] = bookmarkMapId == null ? null : (LitJson.Solleren.JsonData)bookmarkMapId.Value;
		}
		string result = null;
		string errorText = null;
		foreach (var e in PostTextFromWww(url, args, isTiming: false, throwIfCancelRequested: throwIfCancelRequested, reportProgress: reportProgress, success: x => result = x, error: x => errorText = x)) {
			yield return e;
		}
		error = error ?? ErrorHandler;
		if (errorText != null) {
			error(TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + url + " " + args.ToJson() + "\n" + errorText), null);
			yield break;
		}
		this.ParseResponse(
				methodName: "GetBookmarkMap",
				jsonText: result,
				isTiming: false,
				parser: jsonData => GetBookmarkMapResponse.Parse(jsonData),
				success: x => success(x),
				error: error
				);
	}

	public IEnumerator DeleteBookmarkMap(
			int bookmarkMapId,
			Action<DeleteBookmarkMapResponse> success
			) {
		// Forwards with null error, cancel and progress arguments to the full overload below.
		return DeleteBookmarkMap(bookmarkMapId, success, null, null, null);
	}

	/// <summary>
	/// Deletes one bookmark. The id is a non-nullable int, so bookmark_map_id is always present in
	/// the body.
	/// </summary>
	public IEnumerator DeleteBookmarkMap(
			int bookmarkMapId,
			Action<DeleteBookmarkMapResponse> success,
			RpcoderErrorHandler error,
			Action throwIfCancelRequested,
			Action<float> reportProgress
			) {
		string path = "/map/delete_bookmark.php";
		var url = BaseUrl + path;
		var args = new LitJson.Solleren.JsonData();
		args["bookmark_map_id"] = bookmarkMapId;
		string result = null;
		string errorText = null;
		foreach (var e in PostTextFromWww(url, args, isTiming: false, throwIfCancelRequested: throwIfCancelRequested, reportProgress: reportProgress, success: x => result = x, error: x => errorText = x)) {
			yield return e;
		}
		error = error ?? ErrorHandler;
		if (errorText != null) {
			error(TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + url + " " + args.ToJson() + "\n" + errorText), null);
			yield break;
		}
		this.ParseResponse(
				methodName: "DeleteBookmarkMap",
				jsonText: result,
				isTiming: false,
				parser: jsonData => DeleteBookmarkMapResponse.Parse(jsonData),
				success: x => success(x),
				error: error
				);
	}

	/// <summary>
	/// Convenience form of the alliance setter, forwarding null for the three trailing callbacks.
	/// </summary>
	public IEnumerator SetAllianceBookmarkMap(
			int mapX,
			int mapY,
			string bookmarkMapName,
			int? bookmarkMapId,
			Action<SetAllianceBookmarkMapResponse> success
			) {
		return SetAllianceBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null);
	}

	/// <summary>
	/// Same request shape as SetBookmarkMap, with the same optional-key rules, but posted to the
	/// alliance bookmark path and parsed into the alliance response type.
	/// </summary>
	public IEnumerator SetAllianceBookmarkMap(
			int mapX,
			int mapY,
			string bookmarkMapName,
			int? bookmarkMapId,
			Action<SetAllianceBookmarkMapResponse> success,
			RpcoderErrorHandler error,
			Action throwIfCancelRequested,
			Action<float> reportProgress
			) {
		string path = "/map/set_alliance_bookmark.php";
		var url = BaseUrl + path;
		var args = new LitJson.Solleren.JsonData();
		args["map_x"] = mapX;
		args["map_y"] = mapY;
		// A null name omits the key, while an empty string would still be sent as a value.
		if (bookmarkMapName != null) {
			args["bookmark_map_name"] = bookmarkMapName;
		}
		if (bookmarkMapId != null) {
			args["bookmark_map_id"] = bookmarkMapId == null ? null : (LitJson.Solleren.JsonData)bookmarkMapId.Value;
		}
		string result = null;
		string errorText = null;
		foreach (var e in PostTextFromWww(url, args, isTiming: false, throwIfCancelRequested: throwIfCancelRequested, reportProgress: reportProgress, success: x => result = x, error: x => errorText = x)) {
			yield return e;
		}
		error = error ?? ErrorHandler;
		if (errorText != null) {
			error(TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + url + " " + args.ToJson() + "\n" + errorText), null);
			yield break;
		}
		this.ParseResponse(
				methodName: "SetAllianceBookmarkMap",
				jsonText: result,
				isTiming: false,
				parser: jsonData => SetAllianceBookmarkMapResponse.Parse(jsonData),
				success: x => success(x),
				error: error
				);
	}

	/// <summary>
	/// Convenience form of the alliance delete, forwarding null callbacks.
	/// </summary>
	public IEnumerator DeleteAllianceBookmarkMap(
			int bookmarkMapId,
			Action<DeleteAllianceBookmarkMapResponse> success
			) {
		return DeleteAllianceBookmarkMap(bookmarkMapId, success, null, null, null);
	}

	/// <summary>
	/// Mirrors DeleteBookmarkMap against the alliance delete path. The id is always sent.
	/// </summary>
	public IEnumerator DeleteAllianceBookmarkMap(
			int bookmarkMapId,
			Action<DeleteAllianceBookmarkMapResponse> success,
			RpcoderErrorHandler error,
			Action throwIfCancelRequested,
			Action<float> reportProgress
			) {
		string path = "/map/delete_alliance_bookmark.php";
		var url = BaseUrl + path;
		var args = new LitJson.Solleren.JsonData();
		args["bookmark_map_id"] = bookmarkMapId;
		string result = null;
		string errorText = null;
		foreach (var e in PostTextFromWww(url, args, isTiming: false, throwIfCancelRequested: throwIfCancelRequested, reportProgress: reportProgress, success: x => result = x, error: x => errorText = x)) {
			yield return e;
		}
		error = error ?? ErrorHandler;
		if (errorText != null) {
			error(TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + url + " " + args.ToJson() + "\n" + errorText), null);
			yield break;
		}
		this.ParseResponse(
				methodName: "DeleteAllianceBookmarkMap",
				jsonText: result,
				isTiming: false,
				parser: jsonData => DeleteAllianceBookmarkMapResponse.Parse(jsonData),
				success: x => success(x),
				error: error
				);
	}

	/// <summary>
	/// Takes two optional sequences of nullable ids and forwards them with null callbacks.
	/// </summary>
	public IEnumerator GetDelayQueue(
			IEnumerable<int?> cityQueueId,
			IEnumerable<int?> battleQueueId,
			Action<GetDelayQueueResponse> success
			) {
		return GetDelayQueue(cityQueueId, battleQueueId, success, null, null, null);
	}

	/// <summary>
	/// Queries delay_queue for city and battle queue entries. Either sequence may be null
	/// independently, and a null sequence leaves its key out of the body.
	/// </summary>
	public IEnumerator GetDelayQueue(
			IEnumerable<int?> cityQueueId,
			IEnumerable<int?> battleQueueId,
			Action<GetDelayQueueResponse> success,
			RpcoderErrorHandler error,
			Action throwIfCancelRequested,
			Action<float> reportProgress
			) {
		string path = "/queue/delay_queue.php";
		var url = BaseUrl + path;
		var args = new LitJson.Solleren.JsonData();
		if (cityQueueId != null) {
			// The sequence is converted through the ToJsonData extension with a null second
			// argument, the same call used for every list argument in this file.
			args["city_queue_id"] = cityQueueId.ToJsonData(null);
		}
		if (battleQueueId != null) {
			args["battle_queue_id"] = battleQueueId.ToJsonData(null);
		}
		string result = null;
		string errorText = null;
		foreach (var e in PostTextFromWww(url, args, isTiming: false, throwIfCancelRequested: throwIfCancelRequested, reportProgress: reportProgress, success: x => result = x, error: x => errorText = x)) {
			yield return e;
		}
		error = error ?? ErrorHandler;
		if (errorText != null) {
			error(TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + url + " " + args.ToJson() + "\n" + errorText), null);
			yield break;
		}
		this.ParseResponse(
				methodName: "GetDelayQueue",
				jsonText: result,
				isTiming: false,
				parser: jsonData => GetDelayQueueResponse.Parse(jsonData),
				success: x => success(x),
				error: error
				);
	}

	/// <summary>
	/// Forwards the union arguments with null error, cancel and progress callbacks.
	/// </summary>
	public IEnumerator UnionLevelUp(
			int baseCardId,
			IEnumerable<int> materialCardId,
			bool chargeFlg,
			bool dryRun,
			Action<UnionLevelUpResponse> success
			) {
		return UnionLevelUp(baseCardId, materialCardId, chargeFlg, dryRun, success, null, null, null);
	}

	/// <summary>
	/// Posts a union level-up. The base card, material list, charge flag and dry-run flag are all
	/// sent on every call.
	/// </summary>
	public IEnumerator UnionLevelUp(
			int baseCardId,
			IEnumerable<int> materialCardId,
			bool chargeFlg,
			bool dryRun,
			Action<UnionLevelUpResponse> success,
			RpcoderErrorHandler error,
			Action throwIfCancelRequested,
			Action<float> reportProgress
			) {
		string path = "/union/levelup.php";
		var url = BaseUrl + path;
		var args = new LitJson.Solleren.JsonData();
		args["base_card_id"] = baseCardId;
		// Unlike the optional lists elsewhere in this file, the material list has no null guard
		// and is always converted and sent.
		args["material_card_id"] = materialCardId.ToJsonData(null);
		// Both flags are sent as JSON booleans even when false, so the server always receives
		// explicit values.
		args["charge_flg"] = chargeFlg;
		args["dry_run"] = dryRun;
		string result = null;
		string errorText = null;
		foreach (var e in PostTextFromWww(url, args, isTiming: false, throwIfCancelRequested: throwIfCancelRequested, reportProgress: reportProgress, success: x => result = x, error: x => errorText = x)) {
			yield return e;
		}
		error = error ?? ErrorHandler;
		if (errorText != null) {
			error(TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + url + " " + args.ToJson() + "\n" + errorText), null);
			yield break;
		}
		this.ParseResponse(
				methodName: "UnionLevelUp",
				jsonText: result,
				isTiming: false,
				parser: jsonData => UnionLevelUpResponse.Parse(jsonData),
				success: x => success(x),
				error: error
				);
	}

	/// <summary>
	/// Forwards the skill arguments with null callbacks.
	/// </summary>
	public IEnumerator UnionAddSkill(
			int skillId,
			int baseCardId,
			int materialCardId,
			int? purchasedItemId,
			Action<UnionAddSkillResponse> success
			) {
		return UnionAddSkill(skillId, baseCardId, materialCardId, purchasedItemId, success, null, null, null);
	}

	/// <summary>
	/// Posts to add_skill. The skill id, base card and the single material card are always sent.
	/// The purchased item id is sent only when it has a value.
	/// </summary>
	public IEnumerator UnionAddSkill(
			int skillId,
			int baseCardId,
			int materialCardId,
			int? purchasedItemId,
			Action<UnionAddSkillResponse> success,
			RpcoderErrorHandler error,
			Action throwIfCancelRequested,
			Action<float> reportProgress
			) {
		string path = "/union/add_skill.php";
		var url = BaseUrl + path;
		var args = new LitJson.Solleren.JsonData();
		args["skill_id"] = skillId;
		args["base_card_id"] = baseCardId;
		args["material_card_id"] = materialCardId;
		if (purchasedItemId != null) {
			// Inside the guard the value is non-null, so the cast branch is the one taken.
			args["purchased_item_id"] = purchasedItemId == null ? null : (LitJson.Solleren.JsonData)purchasedItemId.Value;
		}
		string result = null;
		string errorText = null;
		foreach (var e in PostTextFromWww(url, args, isTiming: false, throwIfCancelRequested: throwIfCancelRequested, reportProgress: reportProgress, success: x => result = x, error: x => errorText = x)) {
			yield return e;
		}
		error = error ?? ErrorHandler;
		if (errorText != null) {
			error(TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + url + " " + args.ToJson() + "\n" + errorText), null);
			yield break;
		}
		this.ParseResponse(
				methodName: "UnionAddSkill",
				jsonText: result,
				isTiming: false,
				parser: jsonData => UnionAddSkillResponse.Parse(jsonData),
				success: x => success(x),
				error: error
				);
	}

	/// <summary>
	/// Forwards the unit card arguments with null callbacks.
	/// </summary>
	public IEnumerator SetUnitCardCharacter(
			int villageId,
			int unitId,
			bool changesSupportCard,
			IEnumerable<int?> cardId,
			IEnumerable<int?> supportCardId,
			Action<SetUnitCardCharacterResponse> success
			) {
		return SetUnitCardCharacter(villageId, unitId, changesSupportCard, cardId, supportCardId, success, null, null, null);
	}

	/// <summary>
	/// Assigns cards to a unit through unit/set. The village id, unit id and changes_support_card
	/// flag are always sent. The card and support card lists are sent only when non-null, so a null
	/// list omits its key.
	/// </summary>
	public IEnumerator SetUnitCardCharacter(
			int villageId,
			int unitId,
			bool changesSupportCard,
			IEnumerable<int?> cardId,
			IEnumerable<int?> supportCardId,
			Action<SetUnitCardCharacterResponse> success,
			RpcoderErrorHandler error,
			Action throwIfCancelRequested,
			Action<float> reportProgress
			) {
		string path = "/unit/set.php";
		var url = BaseUrl + path;
		var args = new LitJson.Solleren.JsonData();
		args["village_id"] = villageId;
		args["unit_id"] = unitId;
		// The flag is sent whether true or false, independently of whether supportCardId is null.
		args["changes_support_card"] = changesSupportCard;
		if (cardId != null) {
			args["card_id"] = cardId.ToJsonData(null);
		}
		if (supportCardId != null) {
			args["support_card_id"] = supportCardId.ToJsonData(null);
		}
		string result = null;
		string errorText = null;
		foreach (var e in PostTextFromWww(url, args, isTiming: false, throwIfCancelRequested: throwIfCancelRequested, reportProgress: reportProgress, success: x => result = x, error: x => errorText = x)) {
			yield return e;
		}
		error = error ?? ErrorHandler;
		if (errorText != null) {
			error(TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + url + " " + args.ToJson() + "\n" + errorText), null);
			yield break;
		}
		this.ParseResponse(
				methodName: "SetUnitCardCharacter",
				jsonText: result,
				isTiming: false,
				parser: jsonData => SetUnitCardCharacterResponse.Parse(jsonData),
				success: x => success(x),
				error: error
				);
	}

	/// <summary>
	/// Forwards to the war variant with null callbacks.
	/// </summary>
	public IEnumerator SetWarUnitCardCharacter(
			int villageId,
			int unitId,
			bool changesSupportCard,
			IEnumerable<int?> cardId,
			IEnumerable<int?> supportCardId,
			Action<SetWarUnitCardCharacterResponse> success
			) {
		return SetWarUnitCardCharacter(villageId, unitId, changesSupportCard, cardId, supportCardId, success, null, null, null);
	}

	/// <summary>
	/// Same body as SetUnitCardCharacter, posted to the war unit path and parsed into the war
	/// response type.
	/// </summary>
	public IEnumerator SetWarUnitCardCharacter(
			int villageId,
			int unitId,
			bool changesSupportCard,
			IEnumerable<int?> cardId,
			IEnumerable<int?> supportCardId,
			Action<SetWarUnitCardCharacterResponse> success,
			RpcoderErrorHandler error,
			Action throwIfCancelRequested,
			Action<float> reportProgress
			) {
		string path = "/war/unit_set.php";
		var url = BaseUrl + path;
		var args = new LitJson.Solleren.JsonData();
		args["village_id"] = villageId;
		args["unit_id"] = unitId;
		args["changes_support_card"] = changesSupportCard;
		if (cardId != null) {
			args["card_id"] = cardId.ToJsonData(null);
		}
		if (supportCardId != null) {
			args["support_card_id"] = supportCardId.ToJsonData(null);
		}
		string result = null;
		string errorText = null;
		foreach (var e in PostTextFromWww(url, args, isTiming: false, throwIfCancelRequested: throwIfCancelRequested, reportProgress: reportProgress, success: x => result = x, error: x => errorText = x)) {
			yield return e;
		}
		error = error ?? ErrorHandler;
		if (errorText != null) {
			error(TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + url + " " + args.ToJson() + "\n" + errorText), null);
			yield break;
		}
		this.ParseResponse(
				methodName: "SetWarUnitCardCharacter",
				jsonText: result,
				isTiming: false,
				parser: jsonData => SetWarUnitCardCharacterResponse.Parse(jsonData),
				success: x => success(x),
				error: error
				);
	}

	/// <summary>
	/// Forwards to the strife variant with null callbacks.
	/// </summary>
	public IEnumerator SetStrifeUnitCardCharacter(
			int villageId,
			int unitId,
			bool changesSupportCard,
			IEnumerable<int?> cardId,
			IEnumerable<int?> supportCardId,
			Action<SetStrifeUnitCardCharacterResponse> success
			) {
		return SetStrifeUnitCardCharacter(villageId, unitId, changesSupportCard, cardId, supportCardId, success, null, null, null);
	}

	/// <summary>
	/// Same body as SetUnitCardCharacter, posted to the strife unit path and parsed into the strife
	/// response type.
	/// </summary>
	public IEnumerator SetStrifeUnitCardCharacter(
			int villageId,
			int unitId,
			bool changesSupportCard,
			IEnumerable<int?> cardId,
			IEnumerable<int?> supportCardId,
			Action<SetStrifeUnitCardCharacterResponse> success,
			RpcoderErrorHandler error,
			Action throwIfCancelRequested,
			Action<float> reportProgress
			) {
		string path = "/strife/unit_set.php";
		var url = BaseUrl + path;
		var args = new LitJson.Solleren.JsonData();
		args["village_id"] = villageId;
		args["unit_id"] = unitId;
		args["changes_support_card"] = changesSupportCard;
		if (cardId != null) {
			args["card_id"] = cardId.ToJsonData(null);
		}
		if (supportCardId != null) {
			args["support_card_id"] = supportCardId.ToJsonData(null);
		}
		string result = null;
		string errorText = null;
		foreach (var e in PostTextFromWww(url, args, isTiming: false, throwIfCancelRequested: throwIfCancelRequested, reportProgress: reportProgress, success: x => result = x, error: x => errorText = x)) {
			yield return e;
		}
		error = error ?? ErrorHandler;
		if (errorText != null) {
			error(TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + url + " " + args.ToJson() + "\n" + errorText), null);
			yield break;
		}
		this.ParseResponse(
				methodName: "SetStrifeUnitCardCharacter",
				jsonText: result,
				isTiming: false,
				parser: jsonData => SetStrifeUnitCardCharacterResponse.Parse(jsonData),
				success: x => success(x),
				error: error
				);
	}

	/// <summary>
	/// Forwards the village card arguments with null callbacks.
	/// </summary>
	public IEnumerator SetVillageCardCharacter(
			int villageId,
			int? cardId,
			Action<SetVillageCardCharacterResponse> success
			) {
		return SetVillageCardCharacter(villageId, cardId, success, null, null, null);
	}

	/// <summary>
	/// Posts to village/card_set with the village id always present. The card id is optional.
	/// </summary>
	public IEnumerator SetVillageCardCharacter(
			int villageId,
			int? cardId,
			Action<SetVillageCardCharacterResponse> success,
			RpcoderErrorHandler error,
			Action throwIfCancelRequested,
			Action<float> reportProgress
			) {
		string path = "/village/card_set.php";
		var url = BaseUrl + path;
		var args = new LitJson.Solleren.JsonData();
		args["village_id"] = villageId;
		// A null cardId omits card_id from the body rather than sending a JSON null.
		if (cardId != null) {
			args["card_id"] = cardId == null ? null : (LitJson.Solleren.JsonData)cardId.Value;
		}
		string result = null;
		string errorText = null;
		foreach (var e in PostTextFromWww(url, args, isTiming: false, throwIfCancelRequested: throwIfCancelRequested, reportProgress: reportProgress, success: x => result = x, error: x => errorText = x)) {
			yield return e;
		}
		error = error ?? ErrorHandler;
		if (errorText != null) {
			error(TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + url + " " + args.ToJson() + "\n" + errorText), null);
			yield break;
		}
		this.ParseResponse(
				methodName: "SetVillageCardCharacter",
				jsonText: result,
				isTiming: false,
				parser: jsonData => SetVillageCardCharacterResponse.Parse(jsonData),
				success: x => success(x),
				error: error
				);
	}

	/// <summary>
	/// Forwards the village id with null callbacks.
	/// </summary>
	public IEnumerator TerritoryToVillage(
			int villageId,
			Action<TerritoryToVillageResponse> success
			) {
		return TerritoryToVillage(villageId, success, null, null, null);
	}

	/// <summary>
	/// Posts a single always-present village_id to territory_to_village. It follows the same
	/// transport-error and parse handling as every full overload in this file.
	/// </summary>
	public IEnumerator TerritoryToVillage(
			int villageId,
			Action<TerritoryToVillageResponse> success,
			RpcoderErrorHandler error,
			Action throwIfCancelRequested,
			Action<float> reportProgress
			) {
		string path = "/village/territory_to_village.php";
		var url = BaseUrl + path;
		var args = new LitJson.Solleren.JsonData();
		args["village_id"] = villageId;
		string result = null;
		string errorText = null;
		foreach (var e in PostTextFromWww(url, args, isTiming: false, throwIfCancelRequested: throwIfCancelRequested, reportProgress: reportProgress, success: x => result = x, error: x => errorText = x)) {
			yield return e;
		}
		error = error ?? ErrorHandler;
		if (errorText != null) {
			error(TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + url + " " + args.ToJson() + "\n" + errorText), null);
			yield break;
		}
		this.ParseResponse(
				methodName: "TerritoryToVillage",
				jsonText: result,
				isTiming: false,
				parser: jsonData => TerritoryToVillageResponse.Parse(jsonData),
				success: x => success(x),
				error: error
				);
	}

	/// <summary>
	/// War counterpart of TerritoryToVillage, taking only the village id and success callback.
	/// </summary>
	public IEnumerator WarTerritoryToVillage(
			int villageId,
			Action<WarTerritoryToVillageResponse> success
			) {
		// Delegates to the five-argument overload with null for the error handler, cancel callback
		// and progress callback, so any failure is routed to ErrorHandler.
		return WarTerritoryToVillage(villageId, success, null, null, null);
	}
	#endregion //Methods
}
}
