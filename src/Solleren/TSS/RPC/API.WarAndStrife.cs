/*
 * Suppresses compiler warning CS0108 (a member hides an inherited member without the new keyword)
 * for this part of the API class. The methods below are client coroutines for medal, present, war
 * and strife server calls. Each full overload builds a JsonData of arguments and posts it to
 * BaseUrl plus a fixed path through PostTextFromWww. It then either reports TIMEOUT through the
 * error handler or passes the reply text to ParseResponse with the matching response Parse factory
 * and the success callback. Short overloads forward with null error, cancel and progress
 * arguments. Nothing is sent until the returned IEnumerator is stepped, for example by
 * StartCoroutine.
 */
#pragma warning disable 0108

using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using LitJson.Solleren;
using Solleren.ExtensionMethodsForJsonData;

namespace Solleren.TSS.RPC
{
	public partial class API : APIInterface, IResponseRaiser {

		/// <summary>
		/// Exchanges the medal prize identified by prizeId. It has no shorter overload here, so
		/// callers pass all four trailing arguments, though error may still be null and then falls
		/// back to ErrorHandler.
		/// </summary>
		public IEnumerator ExchangeMedalPrize (int prizeId, Action<ExchangeMedalPrizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			// Used twice: appended to BaseUrl for the request, and repeated in the debug error
			// text, so changing it changes both.
			const string path = "/medal/exchange_medalprize.php";
			JsonData args = new JsonData();
			// With prizeId 7 the posted arguments serialize as {"prize_id":7}, and the key name is
			// sent exactly as written.
			args["prize_id"] = prizeId;



			// These locals are written only by the two setter lambdas handed to PostTextFromWww,
			// one for the reply body and one for the failure text. Each stays null until its
			// lambda runs.
			string text = null;
			string errorText = null;
			// Re-yields every step of the inner iterator so the outer coroutine waits for the post
			// to finish. The captured results are read only after this loop ends, which is why
			// every check comes after it.
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			// Lets a null error, as every short overload passes, still reach a handler. Because
			// this runs after the request finishes, ErrorHandler is read at completion time, not
			// when the method was called.
			if (error == null)
				error = ErrorHandler;

			// Only errorText decides the branch. If it is null, the reply is parsed even when text
			// was never set and is still null.
			if (errorText != null) {
				// Every failed post is reported with the TIMEOUT code and a null third argument.
				// In debug builds the message grows: DefaultErrorMessage, a newline, BaseUrl +
				// "/medal/exchange_medalprize.php {"prize_id":7}", another newline, then
				// errorText. Release builds get DefaultErrorMessage alone.
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				yield break;
			} else {
				// Passes the method name as a label, a lambda that builds the typed response from
				// parsed JSON, and a wrapper around success. The wrapper dereferences success only
				// if ParseResponse invokes it. The false flag matches every ParseResponse call in
				// this file.
				ParseResponse (
					"ExchangeMedalPrize", text, false,
					jsonData => ExchangeMedalPrizeResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		/// <summary>
		/// Convenience overload with no error handler, cancel check or progress callback.
		/// </summary>
		public IEnumerator GetPresentItemList (Action<GetPresentItemListResponse> success)
		{
			// This overload is not an iterator itself. It runs immediately, but only creates the
			// full overload's iterator, so no request starts until the caller steps what it
			// returns.
			return GetPresentItemList (success, null, null, null);
		}

		/// <summary>
		/// Fetches the present list. The argument object is posted with no keys at all.
		/// </summary>
		public IEnumerator GetPresentItemList (Action<GetPresentItemListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			const string path = "/present/get_present_list.php";
			JsonData args = new JsonData();



			string text = null;
			string errorText = null;
			// Same wait-then-inspect sequence as the other requests. The cancel and progress
			// delegates are handed through unchanged and may be null.
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			if (errorText != null) {
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				// A failed post ends the coroutine here, so neither ParseResponse nor success runs
				// for it.
				yield break;
			} else {
				ParseResponse (
					"GetPresentItemList", text, false,
					jsonData => GetPresentItemListResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		/// <summary>
		/// Claims the presents listed in presentIds in one request. isExcessResourceReceive is sent
		/// as a JSON boolean.
		/// </summary>
		public IEnumerator ReceivePresentItem (IEnumerable<int> presentIds, Boolean isExcessResourceReceive, Action<ReceivePresentItemResponse> success)
		{
			return ReceivePresentItem (presentIds, isExcessResourceReceive, success, null, null, null);
		}

		public IEnumerator ReceivePresentItem (IEnumerable<int> presentIds, Boolean isExcessResourceReceive, Action<ReceivePresentItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			const string path = "/present/receive_present.php";
			JsonData args = new JsonData();
			// The sequence reaches ToJsonData only when the iterator is first stepped, not when
			// ReceivePresentItem is called, so a lazy source is handed over then. The null second
			// argument is passed as is.
			args["present_ids"] = presentIds.ToJsonData<int>(null);
			args["is_excess_resource_receive"] = isExcessResourceReceive;



			string text = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			if (errorText != null) {
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				yield break;
			} else {
				ParseResponse (
					"ReceivePresentItem", text, false,
					jsonData => ReceivePresentItemResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		public IEnumerator GetWarInfo (Action<GetWarInfoResponse> success)
		{
			return GetWarInfo (success, null, null, null);
		}

		/// <summary>
		/// Requests war state with an empty argument object. Apart from path and response type it
		/// matches GetStrifeInfo and GetCurrentStrifeMatchInfo, which also send no keys.
		/// </summary>
		public IEnumerator GetWarInfo (Action<GetWarInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			const string path = "/war/war_info.php";
			JsonData args = new JsonData();



			string text = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			if (errorText != null) {
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				yield break;
			} else {
				ParseResponse (
					"GetWarInfo", text, false,
					jsonData => GetWarInfoResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		public IEnumerator GetStrifeInfo (Action<GetStrifeInfoResponse> success)
		{
			return GetStrifeInfo (success, null, null, null);
		}

		public IEnumerator GetStrifeInfo (Action<GetStrifeInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			const string path = "/strife/strife_info.php";
			JsonData args = new JsonData();



			string text = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			if (errorText != null) {
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				yield break;
			} else {
				ParseResponse (
					"GetStrifeInfo", text, false,
					jsonData => GetStrifeInfoResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		public IEnumerator GetCurrentStrifeMatchInfo (Action<GetCurrentStrifeMatchInfoResponse> success)
		{
			return GetCurrentStrifeMatchInfo (success, null, null, null);
		}

		public IEnumerator GetCurrentStrifeMatchInfo (Action<GetCurrentStrifeMatchInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			const string path = "/strife/get_current_match_info.php";
			JsonData args = new JsonData();



			string text = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			if (errorText != null) {
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				yield break;
			} else {
				ParseResponse (
					"GetCurrentStrifeMatchInfo", text, false,
					jsonData => GetCurrentStrifeMatchInfoResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		public IEnumerator GetStrifeEntryTeamInfo (int scheduleId, int teamId, Action<GetStrifeEntryTeamInfoResponse> success)
		{
			return GetStrifeEntryTeamInfo (scheduleId, teamId, success, null, null, null);
		}

		/// <summary>
		/// Looks up one team of a strife schedule. Both ids are sent as JSON numbers under
		/// schedule_id and team_id, the same keys RegisterStrifeTeam uses.
		/// </summary>
		public IEnumerator GetStrifeEntryTeamInfo (int scheduleId, int teamId, Action<GetStrifeEntryTeamInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			const string path = "/strife/get_entry_team_info.php";
			JsonData args = new JsonData();
			args["schedule_id"] = scheduleId;
			args["team_id"] = teamId;



			string text = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			if (errorText != null) {
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				yield break;
			} else {
				ParseResponse (
					"GetStrifeEntryTeamInfo", text, false,
					jsonData => GetStrifeEntryTeamInfoResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		public IEnumerator GetStrifeEntryTeamInfoList (int scheduleId, Action<GetStrifeEntryTeamInfoListResponse> success)
		{
			return GetStrifeEntryTeamInfoList (scheduleId, success, null, null, null);
		}

		public IEnumerator GetStrifeEntryTeamInfoList (int scheduleId, Action<GetStrifeEntryTeamInfoListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			const string path = "/strife/get_entry_team_info_list.php";
			JsonData args = new JsonData();
			// The list variant needs only the schedule; scheduleId 12 posts {"schedule_id":12}.
			args["schedule_id"] = scheduleId;



			string text = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			if (errorText != null) {
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				yield break;
			} else {
				ParseResponse (
					"GetStrifeEntryTeamInfoList", text, false,
					jsonData => GetStrifeEntryTeamInfoListResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		public IEnumerator RegisterStrife (int warMatchId, Action<RegisterStrifeResponse> success)
		{
			return RegisterStrife (warMatchId, success, null, null, null);
		}

		/// <summary>
		/// Registers for a strife under a war match id, sent as war_match_id.
		/// </summary>
		public IEnumerator RegisterStrife (int warMatchId, Action<RegisterStrifeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			const string path = "/strife/strife_register.php";
			JsonData args = new JsonData();
			args["war_match_id"] = warMatchId;



			string text = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			if (errorText != null) {
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				yield break;
			} else {
				ParseResponse (
					"RegisterStrife", text, false,
					jsonData => RegisterStrifeResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		public IEnumerator CreateStrifeTeam (int scheduleId, string teamName, Action<CreateStrifeTeamResponse> success)
		{
			return CreateStrifeTeam (scheduleId, teamName, success, null, null, null);
		}

		/// <summary>
		/// Creates a strife team for the given schedule with the given name.
		/// </summary>
		public IEnumerator CreateStrifeTeam (int scheduleId, string teamName, Action<CreateStrifeTeamResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			const string path = "/strife/create_strife_team.php";
			JsonData args = new JsonData();
			args["schedule_id"] = scheduleId;
			// teamName goes into the arguments without any length, emptiness or null check in this
			// method.
			args["team_name"] = teamName;



			string text = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			if (errorText != null) {
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				yield break;
			} else {
				ParseResponse (
					"CreateStrifeTeam", text, false,
					jsonData => CreateStrifeTeamResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		public IEnumerator RegisterStrifeTeam (int scheduleId, int teamId, Action<RegisterStrifeTeamResponse> success)
		{
			return RegisterStrifeTeam (scheduleId, teamId, success, null, null, null);
		}

		/// <summary>
		/// Same argument shape as GetStrifeEntryTeamInfo, but posted to the registration path and
		/// parsed as RegisterStrifeTeamResponse.
		/// </summary>
		public IEnumerator RegisterStrifeTeam (int scheduleId, int teamId, Action<RegisterStrifeTeamResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			const string path = "/strife/register_strife_team.php";
			JsonData args = new JsonData();
			args["schedule_id"] = scheduleId;
			args["team_id"] = teamId;



			string text = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			if (errorText != null) {
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				yield break;
			} else {
				ParseResponse (
					"RegisterStrifeTeam", text, false,
					jsonData => RegisterStrifeTeamResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		public IEnumerator DissolveStrife (Action<DissolveStrifeResponse> success)
		{
			return DissolveStrife (success, null, null, null);
		}

		/// <summary>
		/// Posts an empty argument object, so nothing in the request itself names what is
		/// dissolved.
		/// </summary>
		public IEnumerator DissolveStrife (Action<DissolveStrifeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			const string path = "/strife/dissolve_strife.php";
			JsonData args = new JsonData();



			string text = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			if (errorText != null) {
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				yield break;
			} else {
				ParseResponse (
					"DissolveStrife", text, false,
					jsonData => DissolveStrifeResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		public IEnumerator DissolveStrifeTeam (Action<DissolveStrifeTeamResponse> success)
		{
			return DissolveStrifeTeam (success, null, null, null);
		}

		/// <summary>
		/// Like DissolveStrife, this sends no keys and differs only in path and response type.
		/// </summary>
		public IEnumerator DissolveStrifeTeam (Action<DissolveStrifeTeamResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			const string path = "/strife/dissolve_strife_team.php";
			JsonData args = new JsonData();



			string text = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			if (errorText != null) {
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				yield break;
			} else {
				ParseResponse (
					"DissolveStrifeTeam", text, false,
					jsonData => DissolveStrifeTeamResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		public IEnumerator UseWarTactics (int tacticsId, Action<UseWarTacticsResponse> success)
		{
			return UseWarTactics (tacticsId, success, null, null, null);
		}

		/// <summary>
		/// War and strife tactics share the tactics_id key and differ only in path and response
		/// type. Calling the wrong one sends the same id to the other endpoint.
		/// </summary>
		public IEnumerator UseWarTactics (int tacticsId, Action<UseWarTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			const string path = "/war/tactics.php";
			JsonData args = new JsonData();
			args["tactics_id"] = tacticsId;



			string text = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			if (errorText != null) {
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				yield break;
			} else {
				ParseResponse (
					"UseWarTactics", text, false,
					jsonData => UseWarTacticsResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		public IEnumerator UseStrifeTactics (int tacticsId, Action<UseStrifeTacticsResponse> success)
		{
			return UseStrifeTactics (tacticsId, success, null, null, null);
		}

		public IEnumerator UseStrifeTactics (int tacticsId, Action<UseStrifeTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			// The strife counterpart of UseWarTactics: the same file name under /strife instead of
			// /war.
			const string path = "/strife/tactics.php";
			JsonData args = new JsonData();
			args["tactics_id"] = tacticsId;



			string text = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			if (errorText != null) {
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				yield break;
			} else {
				ParseResponse (
					"UseStrifeTactics", text, false,
					jsonData => UseStrifeTacticsResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		public IEnumerator GetEffectualWarTactics (Action<GetEffectualWarTacticsResponse> success)
		{
			return GetEffectualWarTactics (success, null, null, null);
		}

		public IEnumerator GetEffectualWarTactics (Action<GetEffectualWarTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			// Fetches war tactics with an empty argument object and parses the reply as
			// GetEffectualWarTacticsResponse.
			const string path = "/war/effectual_war_tactics.php";
			JsonData args = new JsonData();



			string text = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			if (errorText != null) {
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				yield break;
			} else {
				ParseResponse (
					"GetEffectualWarTactics", text, false,
					jsonData => GetEffectualWarTacticsResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		public IEnumerator GetWarControlRatio (int villageId, Action<GetWarControlRatioResponse> success)
		{
			return GetWarControlRatio (villageId, success, null, null, null);
		}

		/// <summary>
		/// Control ratio for one village; villageId 4 posts {"village_id":4}.
		/// </summary>
		public IEnumerator GetWarControlRatio (int villageId, Action<GetWarControlRatioResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{

			const string path = "/war/control_ratio.php";
			JsonData args = new JsonData();
			args["village_id"] = villageId;



			string text = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x))
				yield return x;

			if (error == null)
				error = ErrorHandler;

			if (errorText != null) {
				error (TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null);
				yield break;
			} else {
				ParseResponse (
					"GetWarControlRatio", text, false,
					jsonData => GetWarControlRatioResponse.Parse (jsonData),
					x => success (x),
					error
				);
			}
		}
		/// <summary>
		/// Takes the client's last map sync time as a string rather than a numeric or date type.
		/// </summary>
		public IEnumerator GetWarMapInfo (string clientLastMapSyncTime, Action<GetWarMapInfoResponse> success)
		{
			// Forwards clientLastMapSyncTime unchanged to the five-argument overload, with null
			// for error, cancel check and progress.
			return GetWarMapInfo (clientLastMapSyncTime, success, null, null, null);
		}

	}
}
