/*
 * Client-side RPC calls. Each public endpoint method is a coroutine: it builds a JsonData body and
 * posts it through PostTextFromWww to BaseUrl plus a fixed path, re-yielding every wait to the
 * caller's coroutine runner. When the request finishes, a transport failure goes to the error
 * handler as TIMEOUT; otherwise the body goes to ParseResponse. ParseResponse checks the body for
 * a server-side rpcoderError, then runs the endpoint's Parse, calls success and raises the
 * responded event. Before sending, both transport helpers copy every commonParameterList entry
 * into the caller's args, so the args object itself is changed. Nothing happens until the returned
 * enumerator is iterated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
	public partial class API : APIInterface, IResponseRaiser
	{
		/// <summary>
		/// This endpoint sends no request fields, so the posted body holds only the common
		/// parameters added by PostTextFromWww.
		/// </summary>
		public IEnumerator GetLegionReceiveRewardWorldInfo(Action<GetLegionReceiveRewardWorldInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/legion/get_receive_reward_world_info.php";
			var args = new JsonData();
			string text = null;
			string errorText = null;
			// The lambdas write into the locals text and errorText. PostTextFromWww sets exactly
			// one of them once the request is done, so both are read only after the loop below.
			var www = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
			// Forwarding each yielded value hands the per-frame waits to the outer coroutine. The
			// request advances only while this enumerator is being iterated.
			foreach(var i in www){
				yield return i;
			}

			// The fallback is chosen after the transport wait, so ErrorHandler is read at this
			// point, not when the method was called.
			if(error == null){
				error = ErrorHandler;
			}

			// Every transport failure is reported as TIMEOUT, whatever its cause, with a null
			// target scene. In debug builds the message also carries the URL, the sent JSON
			// (including the merged common parameters) and the raw error text. Release builds show
			// only DefaultErrorMessage.
			if(errorText != null){
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			// Passing false turns off parse timing. Because success is wrapped in a lambda, a null
			// success fails only when it is invoked after a successful parse.
			ParseResponse<GetLegionReceiveRewardWorldInfoResponse>("GetLegionReceiveRewardWorldInfo", text, false, jsonData => GetLegionReceiveRewardWorldInfoResponse.Parse(jsonData), x => success(x), error);
		}
		
		
		/// <summary>
		/// Convenience overload: no custom error handler (ErrorHandler is used), no cancel check
		/// and no progress reporting.
		/// </summary>
		public IEnumerator RegisterLegionReceiveRewardWorld(int selectWorldId, Action<RegisterLegionReceiveRewardWorldResponse> success) {
			return RegisterLegionReceiveRewardWorld(selectWorldId, success, null, null, null);
		}

		public IEnumerator RegisterLegionReceiveRewardWorld(int selectWorldId, Action<RegisterLegionReceiveRewardWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/legion/register_receive_reward_world.php";
			var args = new JsonData();
			// The world id goes into the posted JSON under the key select_world_id.
			args["select_world_id"] = selectWorldId;
			string text = null;
			string errorText = null;
			var www = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
			foreach(var i in www){
				yield return i;
			}

			if(error == null){
				error = ErrorHandler;
			}

			if(errorText != null){
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			ParseResponse<RegisterLegionReceiveRewardWorldResponse>("RegisterLegionReceiveRewardWorld", text, false, jsonData => RegisterLegionReceiveRewardWorldResponse.Parse(jsonData), x => success(x), error);
		}
		
		
		public IEnumerator GetEventWorldTakeOverCards(Action<GetEventWorldTakeOverCardsResponse> success) {
			return GetEventWorldTakeOverCards(success, null, null, null);
		}

		public IEnumerator GetEventWorldTakeOverCards(Action<GetEventWorldTakeOverCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/legion/get_takeover_cards.php";
			var args = new JsonData();
			string text = null;
			string errorText = null;
			var www = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
			foreach(var i in www){
				yield return i;
			}

			if(error == null){
				error = ErrorHandler;
			}

			if(errorText != null){
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			ParseResponse<GetEventWorldTakeOverCardsResponse>("GetEventWorldTakeOverCards", text, false, jsonData => GetEventWorldTakeOverCardsResponse.Parse(jsonData), x => success(x), error);
		}
		
		
		/// <summary>
		/// Convenience overload that forwards the card ids unchanged, with the same defaults as the
		/// other short overloads.
		/// </summary>
		public IEnumerator RegisterEventWorldTakeOverCards(IEnumerable<int?> cardIds, Action<RegisterEventWorldTakeOverCardsResponse> success) {
			return RegisterEventWorldTakeOverCards(cardIds, success, null, null, null);
		}

		public IEnumerator RegisterEventWorldTakeOverCards(IEnumerable<int?> cardIds, Action<RegisterEventWorldTakeOverCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/legion/register_takeover_cards.php";
			var args = new JsonData();
			// When cardIds is null, the card_ids key is left out of the body instead of being sent
			// as a null value.
			if(cardIds != null){
				// The cast only selects which ToJsonData overload receives the null argument.
				args["card_ids"] = cardIds.ToJsonData((Func<int?, JsonData>)null);
			}
			string text = null;
			string errorText = null;
			var www = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
			foreach(var i in www){
				yield return i;
			}

			if(error == null){
				error = ErrorHandler;
			}

			if(errorText != null){
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			ParseResponse<RegisterEventWorldTakeOverCardsResponse>("RegisterEventWorldTakeOverCards", text, false, jsonData => RegisterEventWorldTakeOverCardsResponse.Parse(jsonData), x => success(x), error);
		}
		
		
		public IEnumerator GetLoginBonusList(Action<GetLoginBonusListResponse> success) {
			return GetLoginBonusList(success, null, null, null);
		}

		public IEnumerator GetLoginBonusList(Action<GetLoginBonusListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/login_bonus/get_login_bonus_list.php";
			var args = new JsonData();
			string text = null;
			string errorText = null;
			var www = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
			foreach(var i in www){
				yield return i;
			}

			if(error == null){
				error = ErrorHandler;
			}

			if(errorText != null){
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			ParseResponse<GetLoginBonusListResponse>("GetLoginBonusList", text, false, jsonData => GetLoginBonusListResponse.Parse(jsonData), x => success(x), error);
		}
		
		
		public IEnumerator GetLoginBonusReportList(Action<GetLoginBonusReportListResponse> success) {
			return GetLoginBonusReportList(success, null, null, null);
		}

		public IEnumerator GetLoginBonusReportList(Action<GetLoginBonusReportListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/login_bonus/get_login_bonus_report_list.php";
			var args = new JsonData();
			string text = null;
			string errorText = null;
			var www = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
			foreach(var i in www){
				yield return i;
			}

			if(error == null){
				error = ErrorHandler;
			}

			if(errorText != null){
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			ParseResponse<GetLoginBonusReportListResponse>("GetLoginBonusReportList", text, false, jsonData => GetLoginBonusReportListResponse.Parse(jsonData), x => success(x), error);
		}
		
		
		public IEnumerator GetPanelQuestList(Action<GetPanelQuestListResponse> success) {
			return GetPanelQuestList(success, null, null, null);
		}

		public IEnumerator GetPanelQuestList(Action<GetPanelQuestListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/panel_quest/get_panel_quest_list.php";
			var args = new JsonData();
			string text = null;
			string errorText = null;
			var www = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
			foreach(var i in www){
				yield return i;
			}

			if(error == null){
				error = ErrorHandler;
			}

			if(errorText != null){
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			ParseResponse<GetPanelQuestListResponse>("GetPanelQuestList", text, false, jsonData => GetPanelQuestListResponse.Parse(jsonData), x => success(x), error);
		}
		
		
		public IEnumerator ReceivePanelQuestReward(int questId, Action<ReceivePanelQuestRewardResponse> success) {
			return ReceivePanelQuestReward(questId, success, null, null, null);
		}

		public IEnumerator ReceivePanelQuestReward(int questId, Action<ReceivePanelQuestRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/panel_quest/receive_panel_quest_reward.php";
			var args = new JsonData();
			// The quest id is sent under the key quest_id, next to the common parameters.
			args["quest_id"] = questId;
			string text = null;
			string errorText = null;
			var www = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
			foreach(var i in www){
				yield return i;
			}

			if(error == null){
				error = ErrorHandler;
			}

			if(errorText != null){
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			ParseResponse<ReceivePanelQuestRewardResponse>("ReceivePanelQuestReward", text, false, jsonData => ReceivePanelQuestRewardResponse.Parse(jsonData), x => success(x), error);
		}
		
		
		public IEnumerator GetAllianceMemberDungeonStatusList(Action<GetAllianceMemberDungeonStatusListResponse> success) {
			return GetAllianceMemberDungeonStatusList(success, null, null, null);
		}

		public IEnumerator GetAllianceMemberDungeonStatusList(Action<GetAllianceMemberDungeonStatusListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/dungeon/get_alliance_member_dungeon_status_list.php";
			var args = new JsonData();
			string text = null;
			string errorText = null;
			var www = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
			foreach(var i in www){
				yield return i;
			}

			if(error == null){
				error = ErrorHandler;
			}

			if(errorText != null){
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			ParseResponse<GetAllianceMemberDungeonStatusListResponse>("GetAllianceMemberDungeonStatusList", text, false, jsonData => GetAllianceMemberDungeonStatusListResponse.Parse(jsonData), x => success(x), error);
		}
		

		/// <summary>
		/// Shared by every endpoint. It turns raw response text into a typed result, or routes the
		/// failure to the error handler: server errors via HandleError, JSON failures as RESTART.
		/// </summary>
		void ParseResponse<T>(string methodName, string jsonText, bool isTiming, Func<JsonData, T> parser, Action<T> success, RpcoderErrorHandler error)
		{
			// The raw text is logged before validation, so even responses that fail to parse
			// appear in the log.
			Log(methodName + " responded " + jsonText);
			try
			{
				// Only JsonException is caught below. Any other exception from Validate, the
				// parser or the callbacks propagates to the coroutine runner.
				var validatedJsonText = Validate(jsonText);
				var jsonData = JsonMapper.ToObject(validatedJsonText);

				// A bare empty array is replaced by an empty object, so a body of [] takes the
				// object path. For example, "[]" becomes {} and then reaches TryGetValue and the
				// parser as an object.
				if (jsonData.IsArray && jsonData.Count == 0) {
					jsonData = JsonMapper.ToObject("{}");
				}

				// The debug message is logged before the error check, so it appears even on
				// responses that carry rpcoderError.
				HandleDebugMessage(jsonData, Log);

				// On true the error handler has already been called, and neither the parser nor
				// success runs.
				if (HandleError(jsonData, error)) {
					return;
				}

				// realtimeSinceStartup does not depend on Time.timeScale. The duration is always
				// measured but logged only when isTiming is set.
				var startTime = Time.realtimeSinceStartup;
				T parsedResult = parser(jsonData);

				var endTime = Time.realtimeSinceStartup;
				var timeSpent = endTime - startTime;
				if (isTiming)
				{
					LogTiming(methodName + " response parsed time = " + timeSpent + "sec");
				}

				// success runs before RaiseResponded. If success throws, the event is not raised.
				// A JsonException thrown inside success is caught below and reported as a parse
				// error.
				success(parsedResult);
				((IResponseRaiser)this).RaiseResponded(jsonData);
			}
			catch (JsonException)
			{
				// A JsonException from deserialization, the parser or the callback is reported as
				// RESTART with the full raw text. Unlike the transport error, this message is not
				// limited to debug builds.
				error(RESTART, "Json parse Error" + "\n" + jsonText, null);
			}
		}

		/// <summary>
		/// GET variant. After merging in the common parameters, each dictionary entry becomes an
		/// escaped query pair appended to url. Completion is reported through the same pair of
		/// callbacks as PostTextFromWww.
		/// </summary>
		IEnumerable GetTextFromWww(string url, IDictionary<string, object> data, bool isTiming, Action throwIfCancelRequested, Action<float> reportProgress, Action<string> success, Action<string> error)
		{
			// Common parameters overwrite any same-named keys already in data. They are written
			// into the caller's dictionary itself.
			foreach(var commonKey in commonParameterList.Keys) {
				data[commonKey] = commonParameterList[commonKey];
			}

			var argsPath = string.Empty;
			foreach (var item in data)
			{
				// Each pair is prefixed by AddQueryDelimiter, which receives the string built so
				// far.
				argsPath = AddQueryDelimiter(argsPath);
				// Keys and values are escaped separately, so characters such as = or & inside them
				// cannot split a pair. A null value throws here, because ToString is called on it.
				argsPath += WWW.EscapeURL(item.Key) + "=" + WWW.EscapeURL(item.Value.ToString());
			}
			var fullPath = url + argsPath;

			Log("request " + fullPath);
			var startTime = Time.realtimeSinceStartup;
			// The using block disposes the WWW after text or error has been read. It also disposes
			// it when the enumeration ends early through an exception.
			using (var www = new WWW(fullPath))
			{
					var canceled = false;
					// The loop yields one frame at a time until the download is done, calling the
					// cancel check and the progress callback once per frame.
					while (!www.isDone && !canceled)
					{
						if (throwIfCancelRequested != null)
						{
							// Cancellation works only by this callback throwing. The exception
							// ends the enumeration and leaves the using block, so neither result
							// callback runs.
							throwIfCancelRequested();
						}
						if (reportProgress != null)
						{
							reportProgress(www.progress);
						}

						yield return null;
					}

					var endTime = Time.realtimeSinceStartup;
					var timeSpent = endTime - startTime;
					if (isTiming)
					{
						LogTiming(url + " complete! time = " + timeSpent + "sec");
					}

					if (www.error != null)
					{
						error(www.error);
					}
					else
					{
						success(www.text);
					}
			}
		}

		/// <summary>
		/// POST variant. The whole body is the JSON text of data, UTF-8 encoded, after the common
		/// parameters have been merged into it.
		/// </summary>
		IEnumerable PostTextFromWww(string url, JsonData data, bool isTiming, Action throwIfCancelRequested, Action<float> reportProgress, Action<string> success, Action<string> error)
		{
			foreach(var commonKey in commonParameterList.Keys) {
				data[commonKey] = commonParameterList[commonKey];
			}

			var json = data.ToJson();
			// An empty JSON string is replaced by a single space, so the byte array passed to WWW
			// is never empty.
			var byteArray = System.Text.Encoding.UTF8.GetBytes(json == string.Empty ? " " : json);

			Log("request " + url + " " + json);
			var startTime = Time.realtimeSinceStartup;
			// Supplying a body makes WWW send a POST instead of a GET.
			using (var www = new WWW(url, byteArray))
			{
					var canceled = false;
					while (!www.isDone && !canceled)
					{
						if (throwIfCancelRequested != null)
						{
							throwIfCancelRequested();
						}
						if (reportProgress != null)
						{
							reportProgress(www.progress);
						}

						yield return null;
					}

					var endTime = Time.realtimeSinceStartup;
					var timeSpent = endTime - startTime;
					if (isTiming)
					{
						LogTiming(url + " complete! time = " + timeSpent + "sec");
					}

					if (www.error != null)
					{
						error(www.error);
					}
					else
					{
						success(www.text);
					}
			}
		}

		/// <summary>
		/// Returns true only when the response has an rpcoderError entry that contains errorType.
		/// An rpcoderError without errorType returns false, so parsing and success go ahead. A
		/// missing message becomes an empty string and a missing targetScene stays null.
		/// </summary>
		public static bool HandleError(JsonData jsonData, RpcoderErrorHandler error) {
			JsonData errorJson;
			if (jsonData.TryGetValue("rpcoderError", out errorJson)) {
				JsonData errorTypeJson;
				if (errorJson.TryGetValue("errorType", out errorTypeJson)) {
					var errorType = (string)errorTypeJson;
					var message = string.Empty;

					JsonData messageJson;
					if (errorJson.TryGetValue("message", out messageJson)) {
						message = (string)messageJson;
					}

					JsonData targetSceneJson;
					string targetScene = null;
					if (errorJson.TryGetValue("targetScene", out targetSceneJson)) {
						targetScene = (string)targetSceneJson;
					}

					error(errorType, message, targetScene);

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Passes the debugMessage value to the logger only when that key is present. Otherwise it
		/// does nothing.
		/// </summary>
		public static void HandleDebugMessage(JsonData jsonData, Action<string> logger) {
			JsonData debugMessageJson;
			if (jsonData.TryGetValue("debugMessage", out debugMessageJson)) {
				logger((string)debugMessageJson);
			}
		}
		/// <summary>
		/// Wraps a plain int-to-nullable-double cast.
		/// </summary>
		static double? ffd(int i)
		{
			return (double?)i;
		}
		/// <summary>
		/// Wraps a plain widening cast from int to double.
		/// </summary>
		static double ffe(int i)
		{
			return (double)i;
		}
		/// <summary>
		/// Wraps a plain cast from int to nullable int.
		/// </summary>
		static int? fff(int i)
		{
			return (int?)i;
		}
	}
}
