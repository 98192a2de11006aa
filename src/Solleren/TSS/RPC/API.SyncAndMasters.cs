/*
 * Wraps server endpoints as Unity-style coroutines. Each full overload builds a LitJson argument
 * object from its parameters and posts it to BaseUrl plus a fixed PHP path through
 * PostTextFromWww, re-yielding every item that call produces so the caller's coroutine waits on
 * the request. Two lambdas capture the reply text or the error text. Error text is reported
 * through the error handler under the TIMEOUT code. Otherwise the text goes to ParseResponse with
 * the response type's Parse method and the success callback. BaseUrl, ErrorHandler,
 * DefaultErrorMessage and TIMEOUT come from other parts of the partial class, and nothing runs
 * until the returned enumerator is stepped.
 */
namespace Solleren.TSS.RPC {
	using LitJson.Solleren;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;

	public partial class API : APIInterface, IResponseRaiser
	{
		/// <summary>
		/// Sends lot_id and the card collection. Because this is an iterator, the body runs only
		/// when the caller first advances it, for example through StartCoroutine. The card sequence
		/// is therefore read at that moment, so edits made to it before then are included in the
		/// request.
		/// </summary>
		public System.Collections.IEnumerator TweetLotResult(int lotId, IEnumerable<TweetLotCard> card, System.Action<TweetLotResultResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// The path starts with a slash and is appended to BaseUrl with no separator added, so
			// a BaseUrl ending in a slash would give a double slash in the URL.
			var path = "/lot/tweet.php";
			var args = new JsonData();
			args["lot_id"] = lotId;
			args["card"] = card.ToJsonData();
			// Both strings start null and are set only by the callbacks passed below. A non-null
			// errorText is the only failure signal checked afterwards.
			string responseText = null;
			string errorText = null;
			// Re-yielding each item hands control back to the caller's coroutine runner between
			// steps. The two lines below run only after PostTextFromWww's sequence is exhausted.
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			// The fallback is chosen after the request finishes, so it uses whatever ErrorHandler
			// holds at that moment, not at call time.
			if (error == null) error = this.ErrorHandler;
			// Every transport failure is reported with the TIMEOUT code, whatever the underlying
			// cause. In a debug build with lotId 7, the message is DefaultErrorMessage, a newline,
			// BaseUrl + "/lot/tweet.php", a space, the serialized args holding lot_id 7 and card,
			// a newline, then errorText. In other builds it is DefaultErrorMessage alone.
			if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				// Ending here means ParseResponse is skipped and success is never called for a
				// failed request.
				yield break;
			}
			// The method name string, the raw text, a Parse delegate for this response type,
			// success and the resolved error handler all go to ParseResponse. success is wrapped
			// in a lambda, so it is only dereferenced if ParseResponse invokes it.
			ParseResponse<TweetLotResultResponse>("TweetLotResult", responseText, false, jsonData => TweetLotResultResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// The convenience overload passes null for error, cancellation and progress. This leaves
		/// error reporting to ErrorHandler and supplies no cancel check or progress callback.
		/// </summary>
		public System.Collections.IEnumerator ResetBoxLot(int lotId, System.Action<ResetBoxLotResponse> success) {
			return ResetBoxLot(lotId, success, null, null, null);
		}

		/// <summary>
		/// Only lot_id is sent. Like every full overload here, it follows the same post, check and
		/// parse sequence described on TweetLotResult.
		/// </summary>
		public System.Collections.IEnumerator ResetBoxLot(int lotId, System.Action<ResetBoxLotResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/lot/reset.php";
			var args = new JsonData();
			args["lot_id"] = lotId;
			string responseText = null;
			string errorText = null;
			// Nothing below runs until the caller's runner has stepped through every item yielded
			// by the post.
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			// Reached only when errorText stayed null; responseText is handed over as captured,
			// without being checked here.
			ParseResponse<ResetBoxLotResponse>("ResetBoxLot", responseText, false, jsonData => ResetBoxLotResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Forwards with null error, cancel and progress arguments.
		/// </summary>
		public System.Collections.IEnumerator GetPushNotificationSetting(System.Action<GetPushNotificationSettingResponse> success) {
			return GetPushNotificationSetting(success, null, null, null);
		}

		/// <summary>
		/// No parameters are added, so the posted object carries no keys.
		/// </summary>
		public System.Collections.IEnumerator GetPushNotificationSetting(System.Action<GetPushNotificationSettingResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/notification/get_push_notification.php";
			var args = new JsonData();
			string responseText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) {
				// Same message layout as the other methods. Here the serialized args part comes
				// from an object with no keys set.
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			ParseResponse<GetPushNotificationSettingResponse>("GetPushNotificationSetting", responseText, false, jsonData => GetPushNotificationSettingResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Convenience form; all optional hooks are null.
		/// </summary>
		public System.Collections.IEnumerator SetPushNotificationSetting(IEnumerable<PushNotification> pushNotification, System.Action<SetPushNotificationSettingResponse> success) {
			return SetPushNotificationSetting(pushNotification, success, null, null, null);
		}

		/// <summary>
		/// The pushNotification sequence is converted with ToJsonData when the coroutine first
		/// runs, not when this method is called.
		/// </summary>
		public System.Collections.IEnumerator SetPushNotificationSetting(IEnumerable<PushNotification> pushNotification, System.Action<SetPushNotificationSettingResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/notification/set_push_notification.php";
			var args = new JsonData();
			args["push_notification"] = pushNotification.ToJsonData();
			string responseText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			// The parsed result is delivered only through the success delegate; the coroutine
			// itself yields nothing after the post.
			ParseResponse<SetPushNotificationSettingResponse>("SetPushNotificationSetting", responseText, false, jsonData => SetPushNotificationSettingResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Forwards with nulls, so failures go to ErrorHandler.
		/// </summary>
		public System.Collections.IEnumerator Synchronize(System.Action<SynchronizeResponse> success) {
			return Synchronize(success, null, null, null);
		}

		/// <summary>
		/// Keyless request; the endpoint is selected by the path alone.
		/// </summary>
		public System.Collections.IEnumerator Synchronize(System.Action<SynchronizeResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/startup/synchronize.php";
			var args = new JsonData();
			string responseText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			ParseResponse<SynchronizeResponse>("Synchronize", responseText, false, jsonData => SynchronizeResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Forwards with nulls.
		/// </summary>
		public System.Collections.IEnumerator WarSynchronize(System.Action<WarSynchronizeResponse> success) {
			return WarSynchronize(success, null, null, null);
		}

		/// <summary>
		/// Same shape as Synchronize but under the war path, parsed into WarSynchronizeResponse.
		/// </summary>
		public System.Collections.IEnumerator WarSynchronize(System.Action<WarSynchronizeResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/war/synchronize.php";
			var args = new JsonData();
			string responseText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			ParseResponse<WarSynchronizeResponse>("WarSynchronize", responseText, false, jsonData => WarSynchronizeResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Forwards with nulls.
		/// </summary>
		public System.Collections.IEnumerator StrifeSynchronize(System.Action<StrifeSynchronizeResponse> success) {
			return StrifeSynchronize(success, null, null, null);
		}

		/// <summary>
		/// Keyless request parsed into StrifeSynchronizeResponse.
		/// </summary>
		public System.Collections.IEnumerator StrifeSynchronize(System.Action<StrifeSynchronizeResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/strife/synchronize.php";
			var args = new JsonData();
			string responseText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			ParseResponse<StrifeSynchronizeResponse>("StrifeSynchronize", responseText, false, jsonData => StrifeSynchronizeResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Forwards dungeonId with null hooks.
		/// </summary>
		public System.Collections.IEnumerator AreaDungeonSynchronize(int dungeonId, System.Action<AreaDungeonSynchronizeResponse> success) {
			return AreaDungeonSynchronize(dungeonId, success, null, null, null);
		}

		/// <summary>
		/// dungeonId is always written as dungeon_id, including zero or negative values, since no
		/// check is made.
		/// </summary>
		public System.Collections.IEnumerator AreaDungeonSynchronize(int dungeonId, System.Action<AreaDungeonSynchronizeResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/dungeon/synchronize.php";
			var args = new JsonData();
			args["dungeon_id"] = dungeonId;
			string responseText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			ParseResponse<AreaDungeonSynchronizeResponse>("AreaDungeonSynchronize", responseText, false, jsonData => AreaDungeonSynchronizeResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// All three strings are forwarded unchanged, nulls included.
		/// </summary>
		public System.Collections.IEnumerator GetResourceInfo(string version, string target, string language, System.Action<GetResourceInfoResponse> success) {
			return GetResourceInfo(version, target, language, success, null, null, null);
		}

		/// <summary>
		/// Each null string is left out of the args rather than sent as a null value. For version
		/// "1.0", target null and language "en", the object holds only version and language; with
		/// all three null it has no keys.
		/// </summary>
		public System.Collections.IEnumerator GetResourceInfo(string version, string target, string language, System.Action<GetResourceInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/master/resource_info.php";
			var args = new JsonData();
			if (version != null) args["version"] = version;
			if (target != null) args["target"] = target;
			if (language != null) args["language"] = language;
			string responseText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			ParseResponse<GetResourceInfoResponse>("GetResourceInfo", responseText, false, jsonData => GetResourceInfoResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Forwards worldIds with null hooks.
		/// </summary>
		public System.Collections.IEnumerator GetWorldSettingMaster(IEnumerable<int> worldIds, System.Action<GetWorldSettingMasterResponse> success) {
			return GetWorldSettingMaster(worldIds, success, null, null, null);
		}

		/// <summary>
		/// worldIds is converted to JSON on first step of the coroutine. An empty sequence still
		/// produces a world_ids entry.
		/// </summary>
		public System.Collections.IEnumerator GetWorldSettingMaster(IEnumerable<int> worldIds, System.Action<GetWorldSettingMasterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/master/world_setting_master.php";
			var args = new JsonData();
			args["world_ids"] = worldIds.ToJsonData();
			string responseText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			ParseResponse<GetWorldSettingMasterResponse>("GetWorldSettingMaster", responseText, false, jsonData => GetWorldSettingMasterResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// A null cardNumber is passed through, not replaced with a default.
		/// </summary>
		public System.Collections.IEnumerator GetCardCharacterMaster(int? cardNumber, System.Action<GetCardCharacterMasterResponse> success) {
			return GetCardCharacterMaster(cardNumber, success, null, null, null);
		}

		/// <summary>
		/// card_number is added only when cardNumber has a value, and the cast wraps that int as
		/// JsonData. For cardNumber 12 the args hold card_number 12; for null the key is absent.
		/// </summary>
		public System.Collections.IEnumerator GetCardCharacterMaster(int? cardNumber, System.Action<GetCardCharacterMasterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/master/card_master.php";
			var args = new JsonData();
			if (cardNumber != null) args["card_number"] = cardNumber == null ? null : (JsonData)cardNumber.Value;
			string responseText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			ParseResponse<GetCardCharacterMasterResponse>("GetCardCharacterMaster", responseText, false, jsonData => GetCardCharacterMasterResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Forwards the nullable cardNumber with null hooks.
		/// </summary>
		public System.Collections.IEnumerator GetNPCCardCharacterMaster(int? cardNumber, System.Action<GetNPCCardCharacterMasterResponse> success) {
			return GetNPCCardCharacterMaster(cardNumber, success, null, null, null);
		}

		/// <summary>
		/// Uses the same optional card_number key as GetCardCharacterMaster, but posts to the NPC
		/// card path and parses GetNPCCardCharacterMasterResponse.
		/// </summary>
		public System.Collections.IEnumerator GetNPCCardCharacterMaster(int? cardNumber, System.Action<GetNPCCardCharacterMasterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/master/npc_card_master.php";
			var args = new JsonData();
			if (cardNumber != null) args["card_number"] = cardNumber == null ? null : (JsonData)cardNumber.Value;
			string responseText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			ParseResponse<GetNPCCardCharacterMasterResponse>("GetNPCCardCharacterMaster", responseText, false, jsonData => GetNPCCardCharacterMasterResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Forwards with nulls.
		/// </summary>
		public System.Collections.IEnumerator GetCardAbilityMaster(System.Action<GetCardAbilityMasterResponse> success) {
			return GetCardAbilityMaster(success, null, null, null);
		}

		/// <summary>
		/// Keyless request for card ability data.
		/// </summary>
		public System.Collections.IEnumerator GetCardAbilityMaster(System.Action<GetCardAbilityMasterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/master/card_ability_master.php";
			var args = new JsonData();
			string responseText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			ParseResponse<GetCardAbilityMasterResponse>("GetCardAbilityMaster", responseText, false, jsonData => GetCardAbilityMasterResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Forwards with nulls.
		/// </summary>
		public System.Collections.IEnumerator GetCardAssistAbilityMaster(System.Action<GetCardAssistAbilityMasterResponse> success) {
			return GetCardAssistAbilityMaster(success, null, null, null);
		}

		/// <summary>
		/// Keyless request; this path name differs in form from the other master paths, so it must
		/// be kept as written.
		/// </summary>
		public System.Collections.IEnumerator GetCardAssistAbilityMaster(System.Action<GetCardAssistAbilityMasterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/master/card_assist_ability.php";
			var args = new JsonData();
			string responseText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			ParseResponse<GetCardAssistAbilityMasterResponse>("GetCardAssistAbilityMaster", responseText, false, jsonData => GetCardAssistAbilityMasterResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// A null facilityId is forwarded unchanged.
		/// </summary>
		public System.Collections.IEnumerator GetFacilityMaster(int? facilityId, System.Action<GetFacilityMasterResponse> success) {
			return GetFacilityMaster(facilityId, success, null, null, null);
		}

		/// <summary>
		/// facility_id is sent only when facilityId has a value. For 3 it is sent as 3; for null
		/// the key is omitted.
		/// </summary>
		public System.Collections.IEnumerator GetFacilityMaster(int? facilityId, System.Action<GetFacilityMasterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/master/facility_master.php";
			var args = new JsonData();
			if (facilityId != null) args["facility_id"] = facilityId == null ? null : (JsonData)facilityId.Value;
			string responseText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			ParseResponse<GetFacilityMasterResponse>("GetFacilityMaster", responseText, false, jsonData => GetFacilityMasterResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Forwards the nullable skillId with null hooks.
		/// </summary>
		public System.Collections.IEnumerator GetSkillMaster(int? skillId, System.Action<GetSkillMasterResponse> success) {
			return GetSkillMaster(skillId, success, null, null, null);
		}

		/// <summary>
		/// skill_id follows the same include-only-when-set rule as facility_id.
		/// </summary>
		public System.Collections.IEnumerator GetSkillMaster(int? skillId, System.Action<GetSkillMasterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/master/skill_master.php";
			var args = new JsonData();
			if (skillId != null) args["skill_id"] = skillId == null ? null : (JsonData)skillId.Value;
			string responseText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			ParseResponse<GetSkillMasterResponse>("GetSkillMaster", responseText, false, jsonData => GetSkillMasterResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Forwards with nulls.
		/// </summary>
		public System.Collections.IEnumerator GetSkillLearnMaster(System.Action<GetSkillLearnMasterResponse> success) {
			return GetSkillLearnMaster(success, null, null, null);
		}

		/// <summary>
		/// Keyless request parsed into GetSkillLearnMasterResponse. As with the others, failures
		/// never reach success.
		/// </summary>
		public System.Collections.IEnumerator GetSkillLearnMaster(System.Action<GetSkillLearnMasterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			var path = "/master/skill_learn_master.php";
			var args = new JsonData();
			string responseText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x)) yield return x;
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}
			ParseResponse<GetSkillLearnMasterResponse>("GetSkillLearnMaster", responseText, false, jsonData => GetSkillLearnMasterResponse.Parse(jsonData), x => success(x), error);
		}
	}
}
