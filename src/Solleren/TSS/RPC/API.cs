/*
 * Exposes a set of server endpoints as Unity coroutine methods that post JSON arguments and pass
 * the decoded reply to callbacks. Each endpoint has a short overload that passes null for the
 * error handler, cancellation check and progress reporter, and a full overload that does the work.
 * The full overload fills a JsonData with arguments, steps through PostTextFromWww by re-yielding
 * its values, and catches the reply text or error text through two closures. After the request
 * loop ends, a missing handler falls back to ErrorHandler. Error text is reported with the TIMEOUT
 * code; otherwise the reply goes to ParseResponse with the endpoint name, a Parse factory for its
 * response type and the success callback. All calls share the instance state: BaseUrl,
 * DefaultErrorMessage, ErrorHandler, the optional logging and validator hooks, and a dictionary of
 * common parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson.Solleren;
#pragma warning disable 0108

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// RPC通信を行うクラス。
	/// WWWベースの非同期通信を行い、完了時にコールバックを呼び出す。
	/// UnityのWWWを利用するためコルーチン対応。
	/// </summary>
	public partial class API : APIInterface, IResponseRaiser
	{	
		/// 受信データを解釈して、イベント発行
		public event Action<LitJson.Solleren.JsonData> Responded;
		/// <summary>
		/// This is an explicit IResponseRaiser member, so it can be reached only through that
		/// interface and not as a public method on API. It forwards one parsed JsonData to every
		/// subscriber of Responded.
		/// </summary>
		void IResponseRaiser.RaiseResponded(LitJson.Solleren.JsonData jsonData)
		{
			// The event delegate is copied to a local first so that the null check and the call
			// use the same delegate. A handler removed between them then cannot make the call hit
			// null. With no subscribers, nothing is raised.
			Action<LitJson.Solleren.JsonData> caller = this.Responded;
			if (caller != null )
				caller(jsonData);
		}
		/// <summary>
		/// These string codes are passed to the error handler as its first argument, so the caller
		/// can choose a recovery. The methods below pass only TIMEOUT, and they pass it whenever
		/// the request step hands back error text.
		/// </summary>
		public const string RESTART    = "RESTART";    //!< 再起動要求
		public const string RETENTION  = "RETENTION";  //!< 離席要求
		public const string TRANSITION = "TRANSITION"; //!< 画面遷移要求。 遷移内容はエラーハンドラを利用してRPC． 
		public const string RELOAD     = "RELOAD";     //!< 再読取要求。
		public const string UPDATE     = "UPDATE";     //!< バージョンアップ要求。
		public const string TIMEOUT    = "TIMEOUT";    //!< 通信タイムアウト発生。
		public const string SESSION_TIMEOUT    = "SESSION_TIMEOUT"; //!< サーバセッションタイムアウト。

		/// <summary>
		/// The constructor stores the endpoint root and starts with an empty default message. In
		/// release builds a failed request therefore reports an empty text unless
		/// DefaultErrorMessage is set after construction.
		/// </summary>
		public API(string baseUrl)
		{
			BaseUrl = baseUrl;
			DefaultErrorMessage = string.Empty;

			// These importers let JsonMapper turn JSON integers into double?, double and int?
			// targets, so response fields of those types can be filled from integer values. The
			// calls go to a static mapper, so they take effect for every mapping in the process,
			// not just this instance. They also run again each time an API is constructed.
			LitJson.Solleren.JsonMapper.RegisterImporter((int input) => { return (double?)input; });
			LitJson.Solleren.JsonMapper.RegisterImporter((int input) => { return (double)input; });
			LitJson.Solleren.JsonMapper.RegisterImporter((int input) => { return (int?)input; });
		}

		/// <summary>
		/// Holds named parameters for this instance. Writing the same key twice keeps the last
		/// value, because AddCommonParameter assigns through the indexer instead of calling Add.
		/// </summary>
		private Dictionary<string, string> commonParameterList = new Dictionary<string, string>();
		
		/// <summary>
		/// Each endpoint path is appended to this value by plain concatenation, with no separator
		/// handling. A root of "host/api" and the path "/alliance/join.php" give
		/// "host/api/alliance/join.php", and a trailing slash on the root would give a doubled
		/// slash.
		/// </summary>
		public string BaseUrl { get; set; }
		
		/// <summary>
		/// Optional text sink. Log does nothing while it is null, so callers can log without
		/// checking first.
		/// </summary>
		public Action<string> Logger { get; set; }
		private void Log(string log)
		{
			if (Logger != null) Logger(log);
		}

		/// <summary>
		/// Optional timing sink. LogTiming forwards to its SendLog and is a no-op while the
		/// property is null.
		/// </summary>
		public Logging.Logger TimingLogger { get; set; }
		private void LogTiming(string log)
		{
			if (TimingLogger != null) TimingLogger.SendLog(log);
		}

		public System.Func<string, string> CustomValidator { get; set; }

		/// <summary>
		/// Runs the text through CustomValidator when one is set, so the hook may rewrite or
		/// replace the string. With no hook, the same string comes back unchanged.
		/// </summary>
		private string Validate(string source)
		{
			if (CustomValidator != null)
				return CustomValidator(source);

			return source;
		}

		public void AddCommonParameter(string key, string value)
		{
			// Assigning through the indexer adds a new key or overwrites an existing one without
			// throwing on duplicates. A null key still throws, as Dictionary does not accept null
			// keys.
			commonParameterList[key] = value;
		}

		/// <summary>
		/// Returns the removed value, or string.Empty when the key is absent. A stored empty value
		/// and a missing key therefore look the same to the caller.
		/// </summary>
		public string RemoveCommonParameter(string key)
		{
			string value = string.Empty;
			if (commonParameterList.ContainsKey(key))
			{
				value = commonParameterList[key];
				commonParameterList.Remove(key);
			}
			return value;
		}
		
		public string DefaultErrorMessage { get; set; }
		public RpcoderErrorHandler ErrorHandler { get; set; }
		/// <summary>
		/// Joins query parameters by appending "?" to an empty query and "&amp;" to anything else.
		/// For example, "" becomes "?" and "?a=1" becomes "?a=1&amp;", ready for the next pair.
		/// Only an exact empty string counts as empty. A null source is not equal to string.Empty,
		/// and concatenating null yields the other operand, so null comes back as "&amp;".
		/// </summary>
		private string AddQueryDelimiter(string source)
		{
			if (source == string.Empty)
			{
				source += "?";
			}
			else
			{
				source += "&";
			}
			return source;
		}

        /// <summary>
        /// インターバル情報（強制ログインのワールドリストを取得）
        /// </summary>
        public IEnumerator GetForceLoginWorld(Action<GetForceLoginWorldResponse> success)
        {
            // Passing null for the error handler makes the full overload fall back to ErrorHandler
            // once the request is done. The null cancellation check and progress reporter are
            // handed to PostTextFromWww unchanged.
            return GetForceLoginWorld(success, null, null, null);
        }

        /// <summary>
        /// インターバル情報（強制ログインのワールドリストを取得）
        /// </summary>
        public IEnumerator GetForceLoginWorld(Action<GetForceLoginWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/admin_tools/force_login_world.php";
            // The empty JsonData is still posted and still printed in the debug error text, even
            // though this endpoint takes no arguments.
            JsonData args = new JsonData();

            string output = null;
            string errorText = null;
            // Re-yielding each value of PostTextFromWww lets the Unity coroutine running this
            // method wait on the same steps as the request. The two anonymous delegates write the
            // reply or the error text into the locals above, which is how the result leaves the
            // loop. Code after the loop runs only once the request enumeration has finished.
            foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate (string x) { output = x; }, delegate (string x) { errorText = x; })) yield return x;

            // The handler is chosen only after the request finishes, so an ErrorHandler assigned
            // while the request is in flight is the one used. An explicit error argument always
            // takes precedence.
            if (error == null) error = ErrorHandler;
            if (errorText != null)
            {
                // In release builds the message is DefaultErrorMessage alone. Debug builds add a
                // newline, BaseUrl plus the path, a space, the arguments as JSON, another newline
                // and the error text. BaseUrl is read again at this point, not when the request
                // started. For example, with the message "Network error" and error text "E", a
                // debug build gives "Network error\n" + BaseUrl +
                // "/admin_tools/force_login_world.php " + the JSON + "\nE". The third argument is
                // null, and yield break skips parsing.
                error(TIMEOUT, DefaultErrorMessage + ((!UnityEngine.Debug.isDebugBuild) ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            // ParseResponse receives the name used to identify the call, the reply text, a factory
            // that builds the typed response from JsonData, a wrapper around success and the
            // resolved handler. Because of the wrapper, success is read only when ParseResponse
            // invokes it.
            this.ParseResponse("GetForceLoginWorld", output, false, delegate (JsonData jsonData) { return GetForceLoginWorldResponse.Parse(jsonData); }, delegate (GetForceLoginWorldResponse x) { success(x); }, error);
        }

        /// <summary>
        /// 強制ログインのユーザリスト取得
        /// </summary>
        public IEnumerator GetForceLoginUser(int? userId, string userName, Action<GetForceLoginUserResponse> success)
        {
            // Either filter may be null here. The full overload then leaves that key out of the
            // request.
            return GetForceLoginUser(userId, userName, success, null, null, null);
        }

        /// <summary>
        /// 強制ログインのユーザリスト取得
        /// </summary>
        public IEnumerator GetForceLoginUser(int? userId, string userName, Action<GetForceLoginUserResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/admin_tools/force_login_user.php";
            JsonData args = new JsonData();
            // A null userId or userName drops its key from the request instead of sending a JSON
            // null. Passing both as null posts an empty argument object.
            if (userId != null) args["user_id"] = userId;
            if (userName != null) args["user_name"] = userName;

            string output = null;
            string errorText = null;
            foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate (string x) { output = x; }, delegate (string x) { errorText = x; })) yield return x;

            if (error == null) error = ErrorHandler;
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + ((!UnityEngine.Debug.isDebugBuild) ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            // The result type is GetForceLoginUserResponse. It is built by its own Parse from the
            // JsonData that ParseResponse hands to the factory.
            this.ParseResponse("GetForceLoginUser", output, false, delegate (JsonData jsonData) { return GetForceLoginUserResponse.Parse(jsonData); }, delegate (GetForceLoginUserResponse x) { success(x); }, error);
        }

        /// <summary>
        /// ユーザを強制ログインさせる.
        ///   user_id: 強制ログイン対象ユーザのuser_id
        ///   device_name: 補足的なデバイス情報を指定する。不要であれば空文字列を指定する．
        ///   is_not_stealth: 逐次メンテナンスであることを利用者に告知する場合はtrue, しないのであればfalse.
        /// </summary>
        /// <param name="deviceName">Device name.</param>
        /// <param name="deviceToken">Device token.</param>
        public IEnumerator ForceLogin(string contractVersion, int userId, string deviceName, string deviceToken, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash, Action<ForceLoginResponse> success)
        {
            // All nine request values are forwarded as given. The three null trailing arguments
            // select the default error handling and no cancellation or progress reporting.
            return ForceLogin(contractVersion, userId, deviceName, deviceToken, isNotStealth, adminName, adminPasswd, adminUnixtimestamp, adminHash, success, null, null, null);
        }

        /// <summary>
        /// ユーザを強制ログインさせる.
        ///   user_id: 強制ログイン対象ユーザのuser_id
        ///   device_name: 補足的なデバイス情報を指定する。不要であれば空文字列を指定する．
        ///   is_not_stealth: 逐次メンテナンスであることを利用者に告知する場合はtrue, しないのであればfalse.
        /// </summary>
        /// <param name="deviceName">Device name.</param>
        /// <param name="deviceToken">Device token.</param>
        public IEnumerator ForceLogin(string contractVersion, int userId, string deviceName, string deviceToken, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash, Action<ForceLoginResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/admin_tools/force_login.php";
            JsonData args = new JsonData();
            // contract_version, user_id, device_name and is_not_stealth are set even when a string
            // among them is null. The device token and the four admin_ values are added only when
            // they are non-null.
            args["contract_version"] = contractVersion;
            args["user_id"] = userId;
            args["device_name"] = deviceName;
            if (deviceToken != null) args["device_token"] = deviceToken;
            // The bool is always sent, so false is posted explicitly and never omitted.
            args["is_not_stealth"] = isNotStealth;
            if (adminName != null) args["admin_name"] = adminName;
            if (adminPasswd != null) args["admin_passwd"] = adminPasswd;
            if (adminUnixtimestamp != null) args["admin_unixtimestamp"] = adminUnixtimestamp;
            if (adminHash != null) args["admin_hash"] = adminHash;

            string output = null;
            string errorText = null;
            foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate (string x) { output = x; }, delegate (string x) { errorText = x; })) yield return x;

            if (error == null) error = ErrorHandler;
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + ((!UnityEngine.Debug.isDebugBuild) ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            // Only the name and the response type differ from the other endpoints. The error
            // branch above is identical in every full overload.
            this.ParseResponse("ForceLogin", output, false, delegate (JsonData jsonData) { return ForceLoginResponse.Parse(jsonData); }, delegate (ForceLoginResponse x) { success(x); }, error);
        }

        /// <summary>
        /// ゲームサーバにログインユーザ情報を送る。
        ///   contract_version: 約定バージョン。
        ///    login_token: ソーシャルSDKから提供される認証トークン。
        ///    device_name: . zu: iPad 3, iPhone3,1
        ///    device_token: プッシュ通知用tokenを入れる．
        /// </summary>
        public IEnumerator UserLoginGameOAuth(string contractVersion, string loginToken, string deviceName, string deviceToken, string clientVersion, string bundleVersion, Action<UserLoginGameOAuthResponse> success)
        {
            // The six values are passed through unchanged. A null loginToken or deviceToken is
            // filtered out later, in the full overload.
            return UserLoginGameOAuth(contractVersion, loginToken, deviceName, deviceToken, clientVersion, bundleVersion, success, null, null, null);
        }

        /// <summary>
        /// ゲームサーバにログインユーザ情報を送る。
        ///   contract_version: 約定バージョン。
        ///    login_token: ソーシャルSDKから提供される認証トークン。
        ///    device_name: . zu: iPad 3, iPhone3,1
        ///    device_token: プッシュ通知用tokenを入れる．
        /// </summary>
        public IEnumerator UserLoginGameOAuth(string contractVersion, string loginToken, string deviceName, string deviceToken, string clientVersion, string bundleVersion, Action<UserLoginGameOAuthResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/startup/game_login.php";
            JsonData args = new JsonData();
            // contract_version, device_name, client_version and bundle_version are set
            // unconditionally. login_token and device_token are left out when they are null.
            args["contract_version"] = contractVersion;
            if (loginToken != null) args["login_token"] = loginToken;
            args["device_name"] = deviceName;
            if (deviceToken != null) args["device_token"] = deviceToken;
            args["client_version"] = clientVersion;
            args["bundle_version"] = bundleVersion;

            string output = null;
            string errorText = null;
            foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate (string x) { output = x; }, delegate (string x) { errorText = x; })) yield return x;

            if (error == null) error = ErrorHandler;
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + ((!UnityEngine.Debug.isDebugBuild) ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            // If errorText was set, the yield break above means ParseResponse is never reached for
            // that call.
            this.ParseResponse("UserLoginGameOAuth", output, false, delegate (JsonData jsonData) { return UserLoginGameOAuthResponse.Parse(jsonData); }, delegate (UserLoginGameOAuthResponse x) { success(x); }, error);
        }

        /// <summary>
        /// SSO非対応フェイ向けログインの確認用
        ///
        /// 図面番号: 1-11
        /// </summary>
        public IEnumerator GetFacebookLoginToken(string accessToken, Action<GetFacebookLoginTokenResponse> success)
        {
            // The access token is forwarded as the only argument, with default handling for
            // everything else.
            return GetFacebookLoginToken(accessToken, success, null, null, null);
        }

        /// <summary>
        /// SSO非対応フェイ向けログインの確認用
        ///
        /// 図面番号: 1-11
        /// </summary>
        public IEnumerator GetFacebookLoginToken(string accessToken, Action<GetFacebookLoginTokenResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/startup/get_facebook_login_token.php";
            JsonData args = new JsonData();
            // access_token is assigned without a null check, unlike the optional keys of the other
            // endpoints.
            args["access_token"] = accessToken;

            string output = null;
            string errorText = null;
            foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate (string x) { output = x; }, delegate (string x) { errorText = x; })) yield return x;

            if (error == null) error = ErrorHandler;
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + ((!UnityEngine.Debug.isDebugBuild) ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            this.ParseResponse("GetFacebookLoginToken", output, false, delegate (JsonData jsonData) { return GetFacebookLoginTokenResponse.Parse(jsonData); }, delegate (GetFacebookLoginTokenResponse x) { success(x); }, error);
        }

        /// <summary>
        /// インターバル情報（運営からのお知らせの更新日付を取得）
        /// </summary>
        public IEnumerator GetNoticeUpdateDate(Action<GetNoticeUpdateDateResponse> success)
        {
            // This endpoint takes only callbacks; no request data comes from the caller.
            return GetNoticeUpdateDate(success, null, null, null);
        }

        /// <summary>
        /// インターバル情報（運営からのお知らせの更新日付を取得）
        /// </summary>
        public IEnumerator GetNoticeUpdateDate(Action<GetNoticeUpdateDateResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/startup/announce.php";
            // No keys are added, so the request carries only the empty object.
            JsonData args = new JsonData();

            string output = null;
            string errorText = null;
            foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate (string x) { output = x; }, delegate (string x) { errorText = x; })) yield return x;

            if (error == null) error = ErrorHandler;
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + ((!UnityEngine.Debug.isDebugBuild) ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            this.ParseResponse("GetNoticeUpdateDate", output, false, delegate (JsonData jsonData) { return GetNoticeUpdateDateResponse.Parse(jsonData); }, delegate (GetNoticeUpdateDateResponse x) { success(x); }, error);
        }

        /// <summary>
        /// おすすめギルドの取得
        ///
        /// 図面番号: 5-a-001
        /// </summary>
        public IEnumerator GetRecommendedAlliance(Action<GetRecommendedAllianceResponse> success)
        {
            // This endpoint takes no caller data, so the short overload forwards only success and
            // three nulls.
            return GetRecommendedAlliance(success, null, null, null);
        }

        /// <summary>
        /// おすすめギルドの取得
        ///
        /// 図面番号: 5-a-001
        /// </summary>
        public IEnumerator GetRecommendedAlliance(Action<GetRecommendedAllianceResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/alliance/recommendation.php";
            // Like GetNoticeUpdateDate, this posts an empty argument object to its own path.
            JsonData args = new JsonData();

            string output = null;
            string errorText = null;
            foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate (string x) { output = x; }, delegate (string x) { errorText = x; })) yield return x;

            if (error == null) error = ErrorHandler;
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + ((!UnityEngine.Debug.isDebugBuild) ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            this.ParseResponse("GetRecommendedAlliance", output, false, delegate (JsonData jsonData) { return GetRecommendedAllianceResponse.Parse(jsonData); }, delegate (GetRecommendedAllianceResponse x) { success(x); }, error);
        }

        /// <summary>
        /// ギルド探す
        ///
        /// 図面番号: 5-a-014-1
        /// </summary>
        public IEnumerator SearchRecommendationAlliance(int? moodId, int? experienceId, string keyword, Action<SearchRecommendationAllianceResponse> success)
        {
            // The three filters are forwarded as given, with nulls meaning "not filtered".
            return SearchRecommendationAlliance(moodId, experienceId, keyword, success, null, null, null);
        }

        /// <summary>
        /// ギルド探す
        ///
        /// 図面番号: 5-a-014-1
        /// </summary>
        public IEnumerator SearchRecommendationAlliance(int? moodId, int? experienceId, string keyword, Action<SearchRecommendationAllianceResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/alliance/search_recommendation_alliance.php";
            JsonData args = new JsonData();
            // Each of the three filters is optional. A call with all three null posts an empty
            // argument object, and the server receives no filter keys.
            if (moodId != null) args["mood_id"] = moodId;
            if (experienceId != null) args["experience_id"] = experienceId;
            if (keyword != null) args["keyword"] = keyword;

            string output = null;
            string errorText = null;
            foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate (string x) { output = x; }, delegate (string x) { errorText = x; })) yield return x;

            if (error == null) error = ErrorHandler;
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + ((!UnityEngine.Debug.isDebugBuild) ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            this.ParseResponse("SearchRecommendationAlliance", output, false, delegate (JsonData jsonData) { return SearchRecommendationAllianceResponse.Parse(jsonData); }, delegate (SearchRecommendationAllianceResponse x) { success(x); }, error);
        }

        /// <summary>
        /// ギルドに入る
        ///
        /// 図面番号: 5-a-013
        /// </summary>
        public IEnumerator RequestJoinAlliance(int allianceId, string greeting, Action<RequestJoinAllianceResponse> success)
        {
            // allianceId is a plain int, so a value is always supplied. greeting may be null.
            return RequestJoinAlliance(allianceId, greeting, success, null, null, null);
        }

        /// <summary>
        /// ギルドに入る
        ///
        /// 図面番号: 5-a-013
        /// </summary>
        public IEnumerator RequestJoinAlliance(int allianceId, string greeting, Action<RequestJoinAllianceResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/alliance/join.php";
            JsonData args = new JsonData();
            // alliance_id is always present. greeting is added only when it is non-null, so an
            // empty string is still sent while null is omitted.
            args["alliance_id"] = allianceId;
            if (greeting != null) args["greeting"] = greeting;

            string output = null;
            string errorText = null;
            foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate (string x) { output = x; }, delegate (string x) { errorText = x; })) yield return x;

            if (error == null) error = ErrorHandler;
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + ((!UnityEngine.Debug.isDebugBuild) ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            this.ParseResponse("RequestJoinAlliance", output, false, delegate (JsonData jsonData) { return RequestJoinAllianceResponse.Parse(jsonData); }, delegate (RequestJoinAllianceResponse x) { success(x); }, error);
        }

        /// <summary>
        /// ギルド募集状況の取得
        ///
        /// 図面番号: 5-a-001
        /// </summary>
        public IEnumerator GetRecommendedAllianceProfile(Action<GetRecommendedAllianceProfileResponse> success)
        {
            // This endpoint has no caller arguments, only the success callback.
            return GetRecommendedAllianceProfile(success, null, null, null);
        }

        /// <summary>
        /// ギルド募集状況の取得
        ///
        /// 図面番号: 5-a-001
        /// </summary>
        public IEnumerator GetRecommendedAllianceProfile(Action<GetRecommendedAllianceProfileResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/alliance/get_recommended_alliance_profile.php";
            // The read side of the recruitment profile sends no arguments.
            // SetRecommendedAllianceProfile below writes the same fields.
            JsonData args = new JsonData();

            string output = null;
            string errorText = null;
            foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate (string x) { output = x; }, delegate (string x) { errorText = x; })) yield return x;

            if (error == null) error = ErrorHandler;
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + ((!UnityEngine.Debug.isDebugBuild) ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            this.ParseResponse("GetRecommendedAllianceProfile", output, false, delegate (JsonData jsonData) { return GetRecommendedAllianceProfileResponse.Parse(jsonData); }, delegate (GetRecommendedAllianceProfileResponse x) { success(x); }, error);
        }

        /// <summary>
        /// ギルド募集状況の更新
        ///
        /// 図面番号: 5-a-001
        /// </summary>
        public IEnumerator SetRecommendedAllianceProfile(bool isShow, int moodId, int experienceId, string description, Action<SetRecommendedAllianceProfileResponse> success)
        {
            // Four values plus success are forwarded. Only description can be null.
            return SetRecommendedAllianceProfile(isShow, moodId, experienceId, description, success, null, null, null);
        }

        /// <summary>
        /// ギルド募集状況の更新
        ///
        /// 図面番号: 5-a-001
        /// </summary>
        public IEnumerator SetRecommendedAllianceProfile(bool isShow, int moodId, int experienceId, string description, Action<SetRecommendedAllianceProfileResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/alliance/set_recommended_alliance_profile.php";
            JsonData args = new JsonData();
            // is_show, mood_id and experience_id are value types and are always sent. Only
            // description is left out when null.
            args["is_show"] = isShow;
            args["mood_id"] = moodId;
            args["experience_id"] = experienceId;
            if (description != null) args["description"] = description;

            string output = null;
            string errorText = null;
            foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate (string x) { output = x; }, delegate (string x) { errorText = x; })) yield return x;

            if (error == null) error = ErrorHandler;
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + ((!UnityEngine.Debug.isDebugBuild) ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            this.ParseResponse("SetRecommendedAllianceProfile", output, false, delegate (JsonData jsonData) { return SetRecommendedAllianceProfileResponse.Parse(jsonData); }, delegate (SetRecommendedAllianceProfileResponse x) { success(x); }, error);
        }

        /// <summary>
        /// ゲームワールド一覧取得
        ///
        /// 図面番号: 1-9
        /// </summary>
        /// <returns>The game world list.</returns>
        /// <param name="loginToken">Login token.</param>
        /// <param name="clientVersion">Client version.</param>
        /// <param name="contractVersion">約定情報(string)。この値がサーバに記録される内容と異なる場合 [CONTRACT_VERSION_MISMATCH] を返す。クライアントの記録値に関してはapi.ymlを参照のこと。(※アセット、マスター、ロケーション、コードのデータ)</param>
        /// <param name="success">ゲームワールド一覧取得済みイベント</param>
        public IEnumerator GetGameWorld(string loginToken, string clientVersion, string bundleVersion, string contractVersion, Action<GetGameWorldResponse> success)
        {
            // The argument order is loginToken, clientVersion, bundleVersion, then
            // contractVersion. This differs from UserLoginGameOAuth, which takes contractVersion
            // first.
            return GetGameWorld(loginToken, clientVersion, bundleVersion, contractVersion, success, null, null, null);
        }

        /// <summary>
        /// ゲームワールド一覧取得
        ///
        /// 図面番号: 1-9
        /// </summary>
        /// <returns>The game world list.</returns>
        /// <param name="loginToken">Login token.</param>
        /// <param name="clientVersion">Client version.</param>
        /// <param name="contractVersion">約定情報(string)。この値がサーバに記録される内容と異なる場合 [CONTRACT_VERSION_MISMATCH] を返す。クライアントの記録値に関してはapi.ymlを参照のこと。(※アセット、マスター、ロケーション、コードのデータ)</param>
        /// <param name="success">ゲームワールド一覧取得済みイベント</param>
        public IEnumerator GetGameWorld(string loginToken, string clientVersion, string bundleVersion, string contractVersion, Action<GetGameWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/startup/game_world.php";
            JsonData args = new JsonData();
            // All four values are assigned unconditionally, so none is dropped when null, unlike
            // the optional keys elsewhere.
            args["login_token"] = loginToken;
            args["client_version"] = clientVersion;
            args["bundle_version"] = bundleVersion;
            args["contract_version"] = contractVersion;

            string output = null;
            string errorText = null;
            foreach (var x in PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate (string x) { output = x; }, delegate (string x) { errorText = x; })) yield return x;

            if (error == null) error = ErrorHandler;
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + ((!UnityEngine.Debug.isDebugBuild) ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }

            // The typed GetGameWorldResponse reaches the caller only through the success wrapper
            // passed here.
            this.ParseResponse("GetGameWorld", output, false, delegate (JsonData jsonData) { return GetGameWorldResponse.Parse(jsonData); }, delegate (GetGameWorldResponse x) { success(x); }, error);
        }

        /// <summary>
        /// ユーザをログインさせる。
        ///    contract_version: 約定バージョン。
        ///    login_token: 認証トークン。同じサーバアドレスで複数個のワールドを氏家の存在するワールドを跨いで初めてログインするときに使用する．正しければ、ゲームクッキーが更新される。
        ///    world_id: ログインするワールドのID
        ///    device_name: 端末情報。なくても構わない。情報として保存される。例）zu：iPad 3, iPhone3,1
        ///    can_offer: 逐次メンテナンスの告知フラグ（サーバで保持する）
        ///
        /// 図面番号: 1-11
        /// </summary>
        /// <returns>The user login world.</returns>
        /// <param name="worldId">World identifier.</param>
        /// <param name="loginToken">Login token.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="deviceToken">Device token.</param>
        public IEnumerator UserLoginWorld(string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, bool? canOffer, Action<UserLoginWorldResponse> success)
        {
            // canOffer is a nullable bool, unlike the plain bools of ForceLogin and
            // SetRecommendedAllianceProfile. As in the other short overloads, null is passed for
            // the error handler, cancellation check and progress reporter, so failures go to
            // ErrorHandler.
            return UserLoginWorld(contractVersion, loginToken, worldId, deviceName, deviceToken, canOffer, success, null, null, null);
        }
	}
}
