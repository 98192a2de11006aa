/*
 * Client calls for war and strife map info, scores, member info, map bookmarks, picture box
 * rewards, operated territory info and chat. Each call posts a JSON argument object to a fixed
 * server path. Every full overload is an iterator: it builds the arguments, yields each step of
 * PostTextFromWww until the request ends, then either reports a transport failure through the
 * error handler or passes the response text to ParseResponse with a Parse delegate for its
 * response type. Short overloads forward null error, cancel and progress callbacks. Nothing is
 * sent until the returned IEnumerator is iterated, for example as a Unity coroutine, and results
 * reach the caller only through the callbacks.
 */
namespace Solleren.TSS.RPC {
	public partial class API : APIInterface, IResponseRaiser {
		/// <summary>
		/// Because this is an iterator method, none of the body runs until the caller starts
		/// enumerating, including building the arguments. The sync time string is sent as given,
		/// with no parsing or checks here.
		/// </summary>
		public System.Collections.IEnumerator GetWarMapInfo(string clientLastMapSyncTime, System.Action<GetWarMapInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			const string path = "/war/mapinfo.php";
			// A new JsonData is built on every call, so arguments from one request are never
			// reused by another.
			var args = new LitJson.Solleren.JsonData();
			// When the value is null, the key is left out rather than sent as JSON null. For
			// example, null gives an argument object with no keys, while a string s gives
			// client_last_map_sync_time: s.
			if(clientLastMapSyncTime != null) args["client_last_map_sync_time"] = clientLastMapSyncTime;
			// The callbacks passed to PostTextFromWww below fill these locals, which the lambdas
			// capture, so they hold the outcome once the loop ends. Only errorText is tested
			// afterwards, so the call is treated as a transport success whenever errorText is
			// still null.
			string text = null;
			string errorText = null;
			// Re-yields every step of the request so the outer coroutine waits on it. The cancel
			// and progress callbacks and the false flag are passed through unchanged.
			foreach(var step in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return step;
			// The default is applied only after the request completes, so ErrorHandler is read at
			// that moment rather than when the call started. Both the failure branch below and
			// ParseResponse get this handler.
			if(error == null) error = ErrorHandler;
			if(errorText != null) {
				// Any transport failure is reported with the TIMEOUT code whatever its cause, with
				// null as the third argument. Release builds show only DefaultErrorMessage. Debug
				// builds append a newline, BaseUrl plus the path, a space, the argument JSON,
				// another newline and the raw errorText, giving for example DefaultErrorMessage,
				// then "BaseUrl/war/mapinfo.php {...}", then the error text.
				error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText)), null);
				// Ends the iterator here, so ParseResponse and success never run after a transport
				// error.
				yield break;
			}
			// The string labels this call inside ParseResponse. The lambda turns the decoded
			// JsonData into the typed response, and the success delegate is wrapped and called
			// only if ParseResponse reaches it. Errors found while handling the response go to the
			// same handler chosen above.
			ParseResponse("GetWarMapInfo", text, false, jsonData => GetWarMapInfoResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Convenience overload. The null error handler means ErrorHandler is used, and the cancel
		/// and progress callbacks are null.
		/// </summary>
		public System.Collections.IEnumerator GetWarScore(System.Action<GetWarScoreResponse> success) { return GetWarScore(success, null, null, null); }
		public System.Collections.IEnumerator GetWarScore(System.Action<GetWarScoreResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// No keys are added to the arguments, so the empty object is the whole request body.
			// It also appears that way in the debug error text.
			const string path = "/war/score.php";
			var args = new LitJson.Solleren.JsonData();
			string text = null;
			string errorText = null;
			foreach(var step in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return step;
			if(error == null) error = ErrorHandler;
			if(errorText != null) {
				// This failure report has the same shape as in GetWarMapInfo. In debug builds the
				// argument JSON part shows the empty object.
				error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText)), null);
				yield break;
			}
			// Success runs only with a response that GetWarScoreResponse.Parse produced from the
			// text.
			ParseResponse("GetWarScore", text, false, jsonData => GetWarScoreResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Forwards to the full overload with null error, cancel and progress arguments, the same
		/// as the war score overload.
		/// </summary>
		public System.Collections.IEnumerator GetStrifeScore(System.Action<GetStrifeScoreResponse> success) { return GetStrifeScore(success, null, null, null); }
		public System.Collections.IEnumerator GetStrifeScore(System.Action<GetStrifeScoreResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// Strife counterpart of GetWarScore. The flow is the same and only the path, the
			// response type and the label given to ParseResponse differ.
			const string path = "/strife/score.php";
			var args = new LitJson.Solleren.JsonData();
			string text = null;
			string errorText = null;
			foreach(var step in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return step;
			if(error == null) error = ErrorHandler;
			if(errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText)), null);
				yield break;
			}
			ParseResponse("GetStrifeScore", text, false, jsonData => GetStrifeScoreResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Forwards the sync time unchanged, so null still leads to the key being left out in the
		/// full overload.
		/// </summary>
		public System.Collections.IEnumerator GetStrifeMapInfo(string clientLastMapSyncTime, System.Action<GetStrifeMapInfoResponse> success) { return GetStrifeMapInfo(clientLastMapSyncTime, success, null, null, null); }
		public System.Collections.IEnumerator GetStrifeMapInfo(string clientLastMapSyncTime, System.Action<GetStrifeMapInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			const string path = "/strife/mapinfo.php";
			var args = new LitJson.Solleren.JsonData();
			// Same rule as the war map call: a null sync time means the key is absent, not sent as
			// null.
			if(clientLastMapSyncTime != null) args["client_last_map_sync_time"] = clientLastMapSyncTime;
			string text = null;
			string errorText = null;
			foreach(var step in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return step;
			if(error == null) error = ErrorHandler;
			if(errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText)), null);
				yield break;
			}
			// The label matches the method name, so it tells this call apart from the war map
			// call.
			ParseResponse("GetStrifeMapInfo", text, false, jsonData => GetStrifeMapInfoResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// ブックマークを作成する
		/// </summary>
		public System.Collections.IEnumerator SetWarAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, System.Action<SetWarAllianceBookmarkMapResponse> success) { return SetWarAllianceBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null); }
		/// <summary>
		/// ブックマークを作成する
		/// </summary>
		public System.Collections.IEnumerator SetWarAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, System.Action<SetWarAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			const string path = "/war/set_alliance_bookmark.php";
			var args = new LitJson.Solleren.JsonData();
			// Both coordinates are always sent as plain integers, including zero or negative
			// values. No range check is made here.
			args["map_x"] = mapX;
			args["map_y"] = mapY;
			// Only null leaves out the name key. An empty string is still sent, as "".
			if(bookmarkMapName != null) args["bookmark_map_name"] = bookmarkMapName;
			// The nullable id is unwrapped before sending. Null leaves out bookmark_map_id, while
			// 5 sends bookmark_map_id: 5. The other keys are the same either way.
			if(bookmarkMapId != null) args["bookmark_map_id"] = bookmarkMapId.Value;
			string text = null;
			string errorText = null;
			foreach(var step in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return step;
			if(error == null) error = ErrorHandler;
			if(errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText)), null);
				yield break;
			}
			ParseResponse("SetWarAllianceBookmarkMap", text, false, jsonData => SetWarAllianceBookmarkMapResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// ブックマークを作成する
		/// </summary>
		public System.Collections.IEnumerator SetStrifeTeamBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, System.Action<SetStrifeTeamBookmarkMapResponse> success) { return SetStrifeTeamBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null); }
		/// <summary>
		/// ブックマークを作成する
		/// </summary>
		public System.Collections.IEnumerator SetStrifeTeamBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, System.Action<SetStrifeTeamBookmarkMapResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// Strife team counterpart of SetWarAllianceBookmarkMap. It uses the same four argument
			// keys and optional-key rules but a different path and response type.
			const string path = "/strife/set_team_bookmark.php";
			var args = new LitJson.Solleren.JsonData();
			args["map_x"] = mapX;
			args["map_y"] = mapY;
			if(bookmarkMapName != null) args["bookmark_map_name"] = bookmarkMapName;
			// Same unwrap rule as the war bookmark call: the key is present only when an id is
			// given.
			if(bookmarkMapId != null) args["bookmark_map_id"] = bookmarkMapId.Value;
			string text = null;
			string errorText = null;
			foreach(var step in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return step;
			if(error == null) error = ErrorHandler;
			if(errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText)), null);
				yield break;
			}
			ParseResponse("SetStrifeTeamBookmarkMap", text, false, jsonData => SetStrifeTeamBookmarkMapResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// ブックマークを削除する
		/// </summary>
		public System.Collections.IEnumerator DeleteWarAllianceBookmarkMap(int bookmarkMapId, System.Action<DeleteWarAllianceBookmarkMapResponse> success) { return DeleteWarAllianceBookmarkMap(bookmarkMapId, success, null, null, null); }
		/// <summary>
		/// ブックマークを削除する
		/// </summary>
		public System.Collections.IEnumerator DeleteWarAllianceBookmarkMap(int bookmarkMapId, System.Action<DeleteWarAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			const string path = "/war/delete_alliance_bookmark.php";
			var args = new LitJson.Solleren.JsonData();
			// The id is a non-nullable int, so this key is always present. A value of 0 is sent as
			// 0 and is not left out.
			args["bookmark_map_id"] = bookmarkMapId;
			string text = null;
			string errorText = null;
			foreach(var step in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return step;
			if(error == null) error = ErrorHandler;
			if(errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText)), null);
				yield break;
			}
			ParseResponse("DeleteWarAllianceBookmarkMap", text, false, jsonData => DeleteWarAllianceBookmarkMapResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// ブックマークを削除する
		/// </summary>
		public System.Collections.IEnumerator DeleteStrifeTeamBookmarkMap(int bookmarkMapId, System.Action<DeleteStrifeTeamBookmarkMapResponse> success) { return DeleteStrifeTeamBookmarkMap(bookmarkMapId, success, null, null, null); }
		/// <summary>
		/// ブックマークを削除する
		/// </summary>
		public System.Collections.IEnumerator DeleteStrifeTeamBookmarkMap(int bookmarkMapId, System.Action<DeleteStrifeTeamBookmarkMapResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			const string path = "/strife/delete_team_bookmark.php";
			var args = new LitJson.Solleren.JsonData();
			// Always sent, the same as in the war delete call. Only the path and response type
			// differ.
			args["bookmark_map_id"] = bookmarkMapId;
			string text = null;
			string errorText = null;
			foreach(var step in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return step;
			if(error == null) error = ErrorHandler;
			if(errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText)), null);
				yield break;
			}
			ParseResponse("DeleteStrifeTeamBookmarkMap", text, false, jsonData => DeleteStrifeTeamBookmarkMapResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// 戦国戦の陣営拠点情報を取得する。
		/// </summary>
		public System.Collections.IEnumerator GetWarMemberInfo(System.Action<GetWarMemberInfoResponse> success) { return GetWarMemberInfo(success, null, null, null); }
		/// <summary>
		/// 戦国戦の陣営拠点情報を取得する。
		/// </summary>
		public System.Collections.IEnumerator GetWarMemberInfo(System.Action<GetWarMemberInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// Sends no arguments, so the request is made the same way every time.
			const string path = "/war/member_info.php";
			var args = new LitJson.Solleren.JsonData();
			string text = null;
			string errorText = null;
			foreach(var step in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return step;
			if(error == null) error = ErrorHandler;
			if(errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText)), null);
				yield break;
			}
			ParseResponse("GetWarMemberInfo", text, false, jsonData => GetWarMemberInfoResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Strifeの陣営拠点情報を取得する。
		/// </summary>
		public System.Collections.IEnumerator GetStrifeMemberInfo(System.Action<GetStrifeMemberInfoResponse> success) { return GetStrifeMemberInfo(success, null, null, null); }
		/// <summary>
		/// Strifeの陣営拠点情報を取得する。
		/// </summary>
		public System.Collections.IEnumerator GetStrifeMemberInfo(System.Action<GetStrifeMemberInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// Strife counterpart of GetWarMemberInfo, with empty arguments and the same error
			// path.
			const string path = "/strife/member_info.php";
			var args = new LitJson.Solleren.JsonData();
			string text = null;
			string errorText = null;
			foreach(var step in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return step;
			if(error == null) error = ErrorHandler;
			if(errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText)), null);
				yield break;
			}
			ParseResponse("GetStrifeMemberInfo", text, false, jsonData => GetStrifeMemberInfoResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// 画像ボックスの情報を取得する
		/// </summary>
		public System.Collections.IEnumerator GetPictureBox(System.Action<GetPictureBoxResponse> success) { return GetPictureBox(success, null, null, null); }
		/// <summary>
		/// 画像ボックスの情報を取得する
		/// </summary>
		public System.Collections.IEnumerator GetPictureBox(System.Action<GetPictureBoxResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// This method posts to the get_number path with no arguments. Its response goes
			// through GetPictureBoxResponse.Parse.
			const string path = "/picturebox/get_number.php";
			var args = new LitJson.Solleren.JsonData();
			string text = null;
			string errorText = null;
			foreach(var step in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return step;
			if(error == null) error = ErrorHandler;
			if(errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText)), null);
				yield break;
			}
			ParseResponse("GetPictureBox", text, false, jsonData => GetPictureBoxResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// ランダムで画像報酬を取得する(無報酬以外)
		/// </summary>
		public System.Collections.IEnumerator AcquirePictureBoxReward(PictureBoxRewardItem reward, System.Action<AcquirePictureBoxRewardResponse> success) { return AcquirePictureBoxReward(reward, success, null, null, null); }
		/// <summary>
		/// ランダムで画像報酬を取得する(無報酬以外)
		/// </summary>
		public System.Collections.IEnumerator AcquirePictureBoxReward(PictureBoxRewardItem reward, System.Action<AcquirePictureBoxRewardResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			const string path = "/picturebox/acquire_reward.php";
			var args = new LitJson.Solleren.JsonData();
			// The reward object is turned into JSON through its ToJsonData and nested under the
			// reward key. Its format on the wire therefore follows that conversion, not anything
			// set up in this method.
			args["reward"] = reward.ToJsonData();
			string text = null;
			string errorText = null;
			foreach(var step in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return step;
			if(error == null) error = ErrorHandler;
			if(errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText)), null);
				yield break;
			}
			// Success receives the parsed reward response only after the post and parse both
			// succeed.
			ParseResponse("AcquirePictureBoxReward", text, false, jsonData => AcquirePictureBoxRewardResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// ユーザーが作成した施設の所属している自治体と自治体の座標を返却する
		/// </summary>
		public System.Collections.IEnumerator GetOperatedTerritoryInfo(System.Action<GetOperatedTerritoryInfoResponse> success) { return GetOperatedTerritoryInfo(success, null, null, null); }
		/// <summary>
		/// ユーザーが作成した施設の所属している自治体と自治体の座標を返却する
		/// </summary>
		public System.Collections.IEnumerator GetOperatedTerritoryInfo(System.Action<GetOperatedTerritoryInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			// No arguments are sent. The response alone supplies what
			// GetOperatedTerritoryInfoResponse.Parse reads.
			const string path = "/facility/get_operated_territory_info.php";
			var args = new LitJson.Solleren.JsonData();
			string text = null;
			string errorText = null;
			foreach(var step in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return step;
			if(error == null) error = ErrorHandler;
			if(errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText)), null);
				yield break;
			}
			ParseResponse("GetOperatedTerritoryInfo", text, false, jsonData => GetOperatedTerritoryInfoResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// チャットの新着情報を取得する
		/// </summary>
		public System.Collections.IEnumerator GetNewChatInfo(int acquisitionNum, System.Action<GetNewChatInfoResponse> success) { return GetNewChatInfo(acquisitionNum, success, null, null, null); }
		/// <summary>
		/// チャットの新着情報を取得する
		/// </summary>
		public System.Collections.IEnumerator GetNewChatInfo(int acquisitionNum, System.Action<GetNewChatInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			const string path = "/chat/get_new_chat_info.php";
			var args = new LitJson.Solleren.JsonData();
			// The count is sent as given, with no lower or upper bound checked here. For example,
			// 0 is sent as acquisition_num: 0.
			args["acquisition_num"] = acquisitionNum;
			string text = null;
			string errorText = null;
			foreach(var step in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return step;
			if(error == null) error = ErrorHandler;
			if(errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText)), null);
				yield break;
			}
			// Handles errors the same way as every other call here. A transport failure never
			// reaches this line.
			ParseResponse("GetNewChatInfo", text, false, jsonData => GetNewChatInfoResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// チャットの情報を取得する
		/// </summary>
		public System.Collections.IEnumerator GetChatInfo(int groupIdentifierId, int acquisitionNum, int startingRemarkId, ChatDirectionType directionType, System.Action<GetChatInfoResponse> success) { return GetChatInfo(groupIdentifierId, acquisitionNum, startingRemarkId, directionType, success, null, null, null); }
		/// <summary>
		/// チャットの情報を取得する
		/// </summary>
		public System.Collections.IEnumerator GetChatInfo(int groupIdentifierId, int acquisitionNum, int startingRemarkId, ChatDirectionType directionType, System.Action<GetChatInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
			const string path = "/chat/get_chat_info.php";
			var args = new LitJson.Solleren.JsonData();
			// The group id, count and starting remark id are always sent as plain integers. None
			// of them is optional in this call.
			args["group_identifier_id"] = groupIdentifierId;
			args["acquisition_num"] = acquisitionNum;
			args["starting_remark_id"] = startingRemarkId;
			// The direction is converted through its ToJsonData, so that conversion decides how it
			// appears in the request.
			args["direction_type"] = directionType.ToJsonData();
			string text = null;
			string errorText = null;
			foreach(var step in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return step;
			if(error == null) error = ErrorHandler;
			if(errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (!UnityEngine.Debug.isDebugBuild ? string.Empty : ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText)), null);
				yield break;
			}
			// GetChatInfoResponse.Parse builds the typed result that success receives.
			ParseResponse("GetChatInfo", text, false, jsonData => GetChatInfoResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// チャット発言する
		/// </summary>
		public System.Collections.IEnumerator SayChatRemark(int groupIdentifierId, string message, int acquisitionNum, bool shout, System.Action<SayChatRemarkResponse> success) { return SayChatRemark(groupIdentifierId, message, acquisitionNum, shout, success, null, null, null); }
	}
}
