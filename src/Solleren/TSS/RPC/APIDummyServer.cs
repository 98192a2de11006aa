/*
 * Wraps another APIInterface so that any API call can be scripted with a test scenario, and
 * otherwise forwards the call unchanged. Each call has a settable Logic function. When it is set,
 * the longer overload packs its arguments and the success and error callbacks into a request
 * object. It passes that object to the function and runs the resulting enumerator through a
 * cancellation check. When it is null, the call goes to the wrapped instance with the same
 * arguments. Configuration properties, common parameters and the Responded event are all kept on
 * the wrapped instance, so both paths share one set of settings and subscribers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// 全メソッドのシナリオインジェクション機能付きコンストラクタを実装するクラスです。
    /// シナリオが指定されていない場合には通常状態を保ちます。
    /// </summary>
    public partial class APIDummyServer : APIInterface, IResponseRaiser
    {
        /// <summary>
        /// The wrapped implementation. It receives every unscripted call and stores all shared
        /// state: handlers, loggers, base URL, common parameters and Responded subscribers.
        /// </summary>
        private APIInterface _api;
        /// <summary>
        /// The constructor stores the instance without checking it. Almost every member
        /// dereferences _api, so passing null leads to a NullReferenceException on first use rather
        /// than here.
        /// </summary>
        public APIDummyServer(APIInterface api)
        {
            _api = api;
        }

        /// <summary>
        /// Subscribers are added to the wrapped instance's event, not to this object. A handler
        /// attached through this wrapper therefore also hears responses that the wrapped instance
        /// raises on its own. Removing it here removes it there.
        /// </summary>
        public event Action<JsonData> Responded
        {
            // Adding and removing go straight through, so the wrapper has no event field of its
            // own. Its subscriber list is exactly the wrapped instance's list.
            add { _api.Responded += value; }
            remove { _api.Responded -= value; }
        }

        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IResponseRaiser reference. The scripted Success callbacks use that cast to push a
        /// scripted response to Responded subscribers.
        /// </summary>
        void IResponseRaiser.RaiseResponded(JsonData jsonData)
        {
            // The wrapped instance may not implement IResponseRaiser. In that case the as-cast
            // gives null and the notification is dropped, so scripted responses reach Responded
            // subscribers only when the wrapped type can raise the event.
            var r = _api as IResponseRaiser;
            if (r != null)
            {
                r.RaiseResponded(jsonData);
            }
        }

        /// <summary>
        /// リクエスト単位での汎用エラーコールバック
        /// </summary>
        public RpcoderErrorHandler ErrorHandler
        {
            // The getter reads the wrapped handler each time. The `error == null ? ErrorHandler :
            // error` fallback in every call therefore picks up whatever handler is set on the
            // wrapped instance at the moment the call is made.
            get { return _api.ErrorHandler; }
            set { _api.ErrorHandler = value; }
        }

        /// <summary>
        /// APIのベースURL
        /// </summary>
        public string BaseUrl
        {
            // Both the getter and the setter go to the wrapped instance, so a URL set through this
            // wrapper affects unscripted calls. Scripted Logic functions never receive it.
            get { return _api.BaseUrl; }
            set { _api.BaseUrl = value; }
        }

        /// <summary>
        /// GWHTTPのリクエスト・レスポンスをログに残す場合はインスタンスをセットする
        /// </summary>
        public Action<string> Logger
        {
            // The logger lives on the wrapped instance. Only unscripted calls reach code that
            // could use it; scripted calls do not pass through the wrapped instance at all.
            get { return _api.Logger; }
            set { _api.Logger = value; }
        }

        /// <summary>
        /// API通信のタイミングをロギングする場合はインスタンスをセットする
        /// </summary>
        public Logging.Logger TimingLogger
        {
            // Forwarded like the other settings. Timing is recorded only for calls that fall
            // through to the wrapped instance.
            get { return _api.TimingLogger; }
            set { _api.TimingLogger = value; }
        }

        /// <summary>
        /// サーバから返されたJsonのバリデーションを行う場合は、インスタンスをセットする
        /// </summary>
        public Func<string, string> CustomValidator
        {
            // The validator is stored on the wrapped instance. Responses produced by a scripted
            // Logic function do not pass through it, because they are handed straight to Success.
            get { return _api.CustomValidator; }
            set { _api.CustomValidator = value; }
        }

        /// <summary>
        /// APIキーやdevice_id、デバッグトークンなど全APIで不変的に使用される
        /// パラメータをここで登録しておくと、コンストラクタで作成する
        /// 全てのAIRequestを作成したときにセットしてくれるようになります。
        ///
        /// 全てのAIRequestを作成したタイミングでFormにセットしていたり、
        /// 個別キーの要素部分をセットしていたパラメータで、
        /// 全AIRequestで固定値になっているものを登録しておくと便利です。
        /// </summary>
        public void AddCommonParameter(string key, string value)
        {
            // Common parameters are registered on the wrapped instance. They apply only to
            // unscripted calls; the request objects given to Logic functions contain just the
            // explicit arguments.
            _api.AddCommonParameter(key, value);
        }

        /// <summary>
        /// 登録した共通パラメータを除外します。
        /// </summary>
        public string RemoveCommonParameter(string key)
        {
            // Returns whatever the wrapped instance returns for the key. This wrapper adds no
            // handling of its own for keys that were never registered.
            return _api.RemoveCommonParameter(key);
        }

        /// <summary>
        /// Wraps a scripted enumerator so the caller's cancellation callback runs between its
        /// steps. Because this is an iterator method, nothing runs until the caller starts
        /// iterating. The scripted logic itself is only advanced by the caller's MoveNext calls.
        /// </summary>
        IEnumerator RunWithCancellationToken(IEnumerator logic, Action throwIfCancelRequested)
        {
            // The cancellation callback runs only after a successful MoveNext. For example, a
            // logic that yields three times triggers three checks. A logic that calls Success and
            // finishes within its first MoveNext is never checked.
            while (logic.MoveNext())
            {
                // A null callback means no cancellation was requested. This is the case for every
                // short overload, which pass null, and the enumerator is then passed through
                // unchanged.
                if (throwIfCancelRequested != null)
                {
                    // The callback is expected to throw to cancel. The exception propagates out of
                    // the caller's MoveNext, and the wrapped logic is not advanced any further.
                    throwIfCancelRequested();
                }

                // Each value the scripted logic yields is passed on unchanged. The caller's
                // coroutine runner sees the same waits the scenario produces.
                yield return logic.Current;
            }
        }

        /// <summary>
        /// 強制ログインの初期プレイヤワールド取得のリクエストを行うときにセットする関数です。
        /// </summary>
        public Func<GetForceLoginWorldRequest, IEnumerator> GetForceLoginWorldLogic { get; set; }

        /// <summary>
        /// 強制ログインの初期プレイヤワールド取得です。
        /// </summary>
        public IEnumerator GetForceLoginWorld(
            Action<GetForceLoginWorldResponse> success)
        {
            // The short form passes null for the error handler, the cancellation callback and the
            // progress callback. The null error handler falls back to ErrorHandler in the full
            // overload.
            return GetForceLoginWorld(success, null, null, null);
        }

        /// <summary>
        /// 強制ログインの初期プレイヤワールド取得です。
        /// </summary>
        public IEnumerator GetForceLoginWorld(
            Action<GetForceLoginWorldResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // A non-null Logic function selects the scripted path for this call. Clearing the
            // property back to null restores normal forwarding for later calls.
            if (GetForceLoginWorldLogic != null)
            {
                // The Logic function is called right away, while the request is being built, but
                // the returned enumerator only runs when iterated. Success first calls the
                // caller's callback. It then turns the response into JSON text, parses that text
                // back into JsonData, and raises Responded with it, so subscribers see the same
                // shape of data as for a real response.
                var logic = GetForceLoginWorldLogic(new GetForceLoginWorldRequest
                {
                    Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                    Error = error == null ? ErrorHandler : error,
                });
                // reportProgress is not handed to the scripted path, so scripted calls never
                // report progress. Only throwIfCancelRequested is applied, through the wrapper.
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            }

            // The unscripted path passes every argument straight through. The error handler is
            // resolved here: with error null and ErrorHandler set to H, the wrapped call receives
            // H, and a caller-supplied handler always wins over it.
            return _api.GetForceLoginWorld(
                success,
                error == null ? ErrorHandler : error,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// 強制ログインのユーザ取得のリクエストを行うときにセットする関数です。
        /// </summary>
        public Func<GetForceLoginUserRequest, IEnumerator> GetForceLoginUserLogic { get; set; }

        /// <summary>
        /// 強制ログインのユーザ取得です。
        /// ※ userIdとUserNameを両方登録しているユーザがUserName対象にヒットする場合は、
        /// UserNameが優先されます。
        /// </summary>
        /// <param name="userId">ユーザID</param>
        /// <param name="userName">ユーザ名</param>
        /// <param name="success">成功時に実行される処理</param>
        public IEnumerator GetForceLoginUser(
            int? userId,
            string userName,
            Action<GetForceLoginUserResponse> success)
        {
            // Both identifiers are forwarded as given, including null. The nullable userId stays
            // null rather than being turned into a default value.
            return GetForceLoginUser(userId, userName, success, null, null, null);
        }

        /// <summary>
        /// 強制ログインのユーザ取得です。
        /// ※ userIdとUserNameを両方登録しているユーザがUserName対象にヒットする場合は、
        /// UserNameが優先されます。
        /// </summary>
        public IEnumerator GetForceLoginUser(
            int? userId,
            string userName,
            Action<GetForceLoginUserResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Checked on every call, so a scenario can be swapped between two calls to this method
            // without creating a new wrapper.
            if (GetForceLoginUserLogic != null)
            {
                // The nullable userId and the userName are copied into the request unchanged. The
                // scenario sees exactly what the caller passed, including nulls.
                var logic = GetForceLoginUserLogic(new GetForceLoginUserRequest
                {
                    UserId = userId,
                    UserName = userName,
                    Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                    Error = error == null ? ErrorHandler : error,
                });
                // Same wrapping as the other scripted calls. Cancellation is checked after each
                // step the scenario takes, and progress is not reported.
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            }

            // The unscripted call receives the same six values in the same order, with the error
            // handler already resolved.
            return _api.GetForceLoginUser(
                userId,
                userName,
                success,
                error == null ? ErrorHandler : error,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// 強制ログインのリクエストを行うときにセットする関数です。
        /// </summary>
        public Func<ForceLoginRequest, IEnumerator> ForceLoginLogic { get; set; }

        /// <summary>
        /// 強制ログインです。
        /// </summary>
        public IEnumerator ForceLogin(
            string contractVersion,
            int userId,
            string deviceName,
            string deviceToken,
            bool isNotStealth,
            string adminName,
            string adminPasswd,
            string adminUnixtimestamp,
            string adminHash,
            Action<ForceLoginResponse> success)
        {
            // The nine login fields and success are forwarded in order. The three trailing nulls
            // select the default error handler, no cancellation and no progress reporting.
            return ForceLogin(
                contractVersion,
                userId,
                deviceName,
                deviceToken,
                isNotStealth,
                adminName,
                adminPasswd,
                adminUnixtimestamp,
                adminHash,
                success,
                null,
                null,
                null);
        }

        /// <summary>
        /// 強制ログインです。
        /// </summary>
        public IEnumerator ForceLogin(
            string contractVersion,
            int userId,
            string deviceName,
            string deviceToken,
            bool isNotStealth,
            string adminName,
            string adminPasswd,
            string adminUnixtimestamp,
            string adminHash,
            Action<ForceLoginResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // When a scenario is set, none of the admin fields reach the wrapped instance. They
            // are only visible to the Logic function through the request object.
            if (ForceLoginLogic != null)
            {
                // Every argument is copied into a same-named request property, so a scenario can
                // inspect them, for example userId or isNotStealth, to decide which response to
                // produce.
                var logic = ForceLoginLogic(new ForceLoginRequest
                {
                    ContractVersion = contractVersion,
                    UserId = userId,
                    DeviceName = deviceName,
                    DeviceToken = deviceToken,
                    IsNotStealth = isNotStealth,
                    AdminName = adminName,
                    AdminPasswd = adminPasswd,
                    AdminUnixtimestamp = adminUnixtimestamp,
                    AdminHash = adminHash,
                    Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                    Error = error == null ? ErrorHandler : error,
                });
                // The scenario's enumerator is wrapped so that cancellation can stop it between
                // steps.
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            }

            // Forwarded verbatim. Any validation of these fields is left to the wrapped instance.
            return _api.ForceLogin(
                contractVersion,
                userId,
                deviceName,
                deviceToken,
                isNotStealth,
                adminName,
                adminPasswd,
                adminUnixtimestamp,
                adminHash,
                success,
                error == null ? ErrorHandler : error,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// ログインのリクエストを行うときにセットする関数です。
        /// </summary>
        public Func<UserLoginGameOAuthRequest, IEnumerator> UserLoginGameOAuthLogic { get; set; }

        /// <summary>
        /// ログインです。
        /// ここでUserTokenを発行します。
        /// </summary>
        /// <param name="contractVersion">契約バージョン</param>
        public IEnumerator UserLoginGameOAuth(
            string contractVersion,
            string loginToken,
            string deviceName,
            string deviceToken,
            string clientVersion,
            string bundleVersion,
            Action<UserLoginGameOAuthResponse> success)
        {
            // This overload only supplies the null defaults. All branching between the scripted
            // and forwarded paths happens in the full overload below.
            return UserLoginGameOAuth(
                contractVersion,
                loginToken,
                deviceName,
                deviceToken,
                clientVersion,
                bundleVersion,
                success,
                null,
                null,
                null);
        }

        /// <summary>
        /// ログインです。
        /// ここでUserTokenを発行します。
        /// </summary>
        /// <param name="contractVersion">契約バージョン</param>
        public IEnumerator UserLoginGameOAuth(
            string contractVersion,
            string loginToken,
            string deviceName,
            string deviceToken,
            string clientVersion,
            string bundleVersion,
            Action<UserLoginGameOAuthResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // This check selects between the scripted scenario and the wrapped instance for this
            // one call.
            if (UserLoginGameOAuthLogic != null)
            {
                // The request carries the six login values and both callbacks. Success notifies
                // the caller before Responded subscribers, so if the caller's callback throws,
                // Responded is not raised for that response.
                var logic = UserLoginGameOAuthLogic(new UserLoginGameOAuthRequest
                {
                    ContractVersion = contractVersion,
                    LoginToken = loginToken,
                    DeviceName = deviceName,
                    DeviceToken = deviceToken,
                    ClientVersion = clientVersion,
                    BundleVersion = bundleVersion,
                    Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                    Error = error == null ? ErrorHandler : error,
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            }

            // The fallback forwards all arguments and the progress callback to the wrapped
            // instance.
            return _api.UserLoginGameOAuth(
                contractVersion,
                loginToken,
                deviceName,
                deviceToken,
                clientVersion,
                bundleVersion,
                success,
                error == null ? ErrorHandler : error,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// FacebookのログインTokenを引き渡しを行うときにセットする関数です。
        /// </summary>
        public Func<GetFacebookLoginTokenRequest, IEnumerator> GetFacebookLoginTokenLogic { get; set; }

        /// <summary>
        /// FacebookのログインTokenをログイン用Tokenにして保存
        /// </summary>
        /// <param name="accessToken">アクセストークンを取得する</param>
        public IEnumerator GetFacebookLoginToken(
            string accessToken,
            Action<GetFacebookLoginTokenResponse> success)
        {
            // The access token is forwarded as given, with null defaults for the three optional
            // callbacks.
            return GetFacebookLoginToken(accessToken, success, null, null, null);
        }

        /// <summary>
        /// FacebookのログインTokenをログイン用Tokenにして保存
        /// </summary>
        /// <param name="accessToken">アクセストークンを取得する</param>
        public IEnumerator GetFacebookLoginToken(
            string accessToken,
            Action<GetFacebookLoginTokenResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // A non-null Logic function means the token exchange is simulated rather than
            // performed by the wrapped instance.
            if (GetFacebookLoginTokenLogic != null)
            {
                var logic = GetFacebookLoginTokenLogic(new GetFacebookLoginTokenRequest
                {
                    AccessToken = accessToken,
                    Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                    Error = error == null ? ErrorHandler : error,
                });
                // The scripted enumerator is wrapped so that the caller's cancellation callback
                // runs between its steps.
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            }

            // The fallback forwards the token and the callbacks unchanged. The error handler is
            // resolved first.
            return _api.GetFacebookLoginToken(
                accessToken,
                success,
                error == null ? ErrorHandler : error,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// お知らせに最新更新日を取得するときにセットする関数です。
        /// </summary>
        public Func<GetNoticeUpdateDateRequest, IEnumerator> GetNoticeUpdateDateLogic { get; set; }

        /// <summary>
        /// お知らせに最新更新日を取得する
        /// </summary>
        public IEnumerator GetNoticeUpdateDate(
            Action<GetNoticeUpdateDateResponse> success)
        {
            // There are no request arguments. Only the null defaults for error, cancellation and
            // progress are added.
            return GetNoticeUpdateDate(success, null, null, null);
        }

        /// <summary>
        /// お知らせに最新更新日を取得する
        /// </summary>
        public IEnumerator GetNoticeUpdateDate(
            Action<GetNoticeUpdateDateResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // When a scenario is set, the request object carries nothing but the two callbacks,
            // because this call takes no parameters.
            if (GetNoticeUpdateDateLogic != null)
            {
                var logic = GetNoticeUpdateDateLogic(new GetNoticeUpdateDateRequest
                {
                    Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                    Error = error == null ? ErrorHandler : error,
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            }

            return _api.GetNoticeUpdateDate(
                success,
                error == null ? ErrorHandler : error,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// 「同盟探し」を開くときにセットする関数です。
        /// </summary>
        public Func<GetRecommendedAllianceRequest, IEnumerator> GetRecommendedAllianceLogic { get; set; }

        /// <summary>
        /// The short overload delegates with null error, cancellation and progress callbacks.
        /// </summary>
        public IEnumerator GetRecommendedAlliance(
            Action<GetRecommendedAllianceResponse> success)
        {
            return GetRecommendedAlliance(success, null, null, null);
        }

        /// <summary>
        /// Follows the same scripted-or-forwarded selection as the other calls, with no request
        /// parameters.
        /// </summary>
        public IEnumerator GetRecommendedAlliance(
            Action<GetRecommendedAllianceResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // The request holds only Success and the resolved Error. The scenario decides the
            // whole response on its own.
            if (GetRecommendedAllianceLogic != null)
            {
                var logic = GetRecommendedAllianceLogic(new GetRecommendedAllianceRequest
                {
                    Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                    Error = error == null ? ErrorHandler : error,
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            }

            // Forwarded when no scenario is set. The resolved error handler goes in place of a
            // null error argument.
            return _api.GetRecommendedAlliance(
                success,
                error == null ? ErrorHandler : error,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// 「同盟探し」 検索するときにセットする関数です。
        /// </summary>
        public Func<SearchRecommendationAllianceRequest, IEnumerator> SearchRecommendationAllianceLogic { get; set; }

        /// <summary>
        /// 検索
        /// </summary>
        public IEnumerator SearchRecommendationAlliance(
            int? moodId,
            int? experienceId,
            string keyword,
            Action<SearchRecommendationAllianceResponse> success)
        {
            // The three search filters are forwarded unchanged. Null moodId, experienceId or
            // keyword values stay null all the way to the chosen path.
            return SearchRecommendationAlliance(moodId, experienceId, keyword, success, null, null, null);
        }

        /// <summary>
        /// 検索
        /// </summary>
        public IEnumerator SearchRecommendationAlliance(
            int? moodId,
            int? experienceId,
            string keyword,
            Action<SearchRecommendationAllianceResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // The filters are copied into the request below, so a scenario can return different
            // results for different filters.
            if (SearchRecommendationAllianceLogic != null)
            {
                var logic = SearchRecommendationAllianceLogic(new SearchRecommendationAllianceRequest
                {
                    MoodId = moodId,
                    ExperienceId = experienceId,
                    Keyword = keyword,
                    Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                    Error = error == null ? ErrorHandler : error,
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            }

            return _api.SearchRecommendationAlliance(
                moodId,
                experienceId,
                keyword,
                success,
                error == null ? ErrorHandler : error,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// 「同盟探し」 加入申請を行うときにセットする関数です。
        /// </summary>
        public Func<RequestJoinAllianceRequest, IEnumerator> RequestJoinAllianceLogic { get; set; }

        /// <summary>
        /// 加入申請
        /// </summary>
        public IEnumerator RequestJoinAlliance(
            int allianceId,
            string greeting,
            Action<RequestJoinAllianceResponse> success)
        {
            // The alliance id and greeting are forwarded, with null defaults for the optional
            // callbacks.
            return RequestJoinAlliance(allianceId, greeting, success, null, null, null);
        }

        /// <summary>
        /// 加入申請
        /// </summary>
        public IEnumerator RequestJoinAlliance(
            int allianceId,
            string greeting,
            Action<RequestJoinAllianceResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // A set RequestJoinAllianceLogic replaces the wrapped call entirely. The wrapped
            // instance never sees this request.
            if (RequestJoinAllianceLogic != null)
            {
                var logic = RequestJoinAllianceLogic(new RequestJoinAllianceRequest
                {
                    AllianceId = allianceId,
                    Greeting = greeting,
                    Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                    Error = error == null ? ErrorHandler : error,
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            }

            return _api.RequestJoinAlliance(
                allianceId,
                greeting,
                success,
                error == null ? ErrorHandler : error,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// 「同盟探し」 プロフィールの情報取得を行うときにセットする関数です。
        /// </summary>
        public Func<GetRecommendedAllianceProfileRequest, IEnumerator> GetRecommendedAllianceProfileLogic { get; set; }

        /// <summary>
        /// 「同盟探し」 プロフィールの情報取得
        /// </summary>
        public IEnumerator GetRecommendedAllianceProfile(
            Action<GetRecommendedAllianceProfileResponse> success)
        {
            // Delegates with the three optional callbacks set to null.
            return GetRecommendedAllianceProfile(success, null, null, null);
        }

        /// <summary>
        /// 「同盟探し」 プロフィールの情報取得
        /// </summary>
        public IEnumerator GetRecommendedAllianceProfile(
            Action<GetRecommendedAllianceProfileResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // Selects the scripted profile read when a Logic function is set. Otherwise the
            // wrapped instance handles the call.
            if (GetRecommendedAllianceProfileLogic != null)
            {
                var logic = GetRecommendedAllianceProfileLogic(new GetRecommendedAllianceProfileRequest
                {
                    Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                    Error = error == null ? ErrorHandler : error,
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            }

            return _api.GetRecommendedAllianceProfile(
                success,
                error == null ? ErrorHandler : error,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// 「同盟探し」 プロフィールの情報設定を行うときにセットする関数です。
        /// </summary>
        public Func<SetRecommendedAllianceProfileRequest, IEnumerator> SetRecommendedAllianceProfileLogic { get; set; }

        /// <summary>
        /// 「同盟探し」 プロフィールの情報設定
        /// </summary>
        public IEnumerator SetRecommendedAllianceProfile(
            bool isShow,
            int moodId,
            int experienceId,
            string description,
            Action<SetRecommendedAllianceProfileResponse> success)
        {
            // All four profile fields are forwarded in order. The null defaults select
            // ErrorHandler, no cancellation and no progress.
            return SetRecommendedAllianceProfile(isShow, moodId, experienceId, description, success, null, null, null);
        }

        /// <summary>
        /// 「同盟探し」 プロフィールの情報設定
        /// </summary>
        public IEnumerator SetRecommendedAllianceProfile(
            bool isShow,
            int moodId,
            int experienceId,
            string description,
            Action<SetRecommendedAllianceProfileResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // When scripted, the four profile values travel to the scenario in the request object
            // and the wrapped instance is not called.
            if (SetRecommendedAllianceProfileLogic != null)
            {
                var logic = SetRecommendedAllianceProfileLogic(new SetRecommendedAllianceProfileRequest
                {
                    IsShow = isShow,
                    MoodId = moodId,
                    ExperienceId = experienceId,
                    Description = description,
                    Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                    Error = error == null ? ErrorHandler : error,
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            }

            return _api.SetRecommendedAllianceProfile(
                isShow,
                moodId,
                experienceId,
                description,
                success,
                error == null ? ErrorHandler : error,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// ゲームワールド選択のリクエストを行うときにセットする関数です。
        /// </summary>
        public Func<GetGameWorldRequest, IEnumerator> GetGameWorldLogic { get; set; }

        /// <summary>
        /// ゲームワールド選択
        /// </summary>
        /// <param name="loginToken">ログイン用トークン(セッションごと生成要)</param>
        /// <param name="contractVersion">契約バージョン</param>
        public IEnumerator GetGameWorld(
            string loginToken,
            string clientVersion,
            string bundleVersion,
            string contractVersion,
            Action<GetGameWorldResponse> success)
        {
            // The parameter order here is loginToken, clientVersion, bundleVersion,
            // contractVersion. The full overload takes the same order, so the values line up.
            return GetGameWorld(loginToken, clientVersion, bundleVersion, contractVersion, success, null, null, null);
        }

        /// <summary>
        /// ゲームワールド選択
        /// </summary>
        /// <param name="loginToken">ログイン用トークン(セッションごと生成要)</param>
        /// <param name="contractVersion">契約バージョン</param>
        public IEnumerator GetGameWorld(
            string loginToken,
            string clientVersion,
            string bundleVersion,
            string contractVersion,
            Action<GetGameWorldResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // The scenario receives the four version and token strings through the request object.
            if (GetGameWorldLogic != null)
            {
                var logic = GetGameWorldLogic(new GetGameWorldRequest
                {
                    LoginToken = loginToken,
                    ClientVersion = clientVersion,
                    BundleVersion = bundleVersion,
                    ContractVersion = contractVersion,
                    Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                    Error = error == null ? ErrorHandler : error,
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            }

            return _api.GetGameWorld(
                loginToken,
                clientVersion,
                bundleVersion,
                contractVersion,
                success,
                error == null ? ErrorHandler : error,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// プレイヤワールドログインのリクエストを行うときにセットする関数です。
        /// </summary>
        public Func<UserLoginWorldRequest, IEnumerator> UserLoginWorldLogic { get; set; }

        /// <summary>
        /// プレイヤワールドログインです。
        /// </summary>
        public IEnumerator UserLoginWorld(
            string contractVersion,
            string loginToken,
            int worldId,
            string deviceName,
            string deviceToken,
            bool? canOffer,
            Action<UserLoginWorldResponse> success)
        {
            // The world login arguments, including the nullable canOffer, are forwarded in the
            // same order as the full overload.
            return UserLoginWorld(
                contractVersion,
                loginToken,
                worldId,
                deviceName,
                deviceToken,
                canOffer,
                success,
                null,
                null,
                null);
        }

        /// <summary>
        /// プレイヤワールドログインです。
        /// </summary>
        public IEnumerator UserLoginWorld(
            string contractVersion,
            string loginToken,
            int worldId,
            string deviceName,
            string deviceToken,
            bool? canOffer,
            Action<UserLoginWorldResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // When a scenario is set, worldId and canOffer reach it through the request. A null
            // canOffer is kept as null.
            if (UserLoginWorldLogic != null)
            {
                var logic = UserLoginWorldLogic(new UserLoginWorldRequest
                {
                    ContractVersion = contractVersion,
                    LoginToken = loginToken,
                    WorldId = worldId,
                    DeviceName = deviceName,
                    DeviceToken = deviceToken,
                    CanOffer = canOffer,
                    Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                    Error = error == null ? ErrorHandler : error,
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            }

            return _api.UserLoginWorld(
                contractVersion,
                loginToken,
                worldId,
                deviceName,
                deviceToken,
                canOffer,
                success,
                error == null ? ErrorHandler : error,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        ///レギオン
        ///登録時と強制ログイン時取得
        /// </summary>
        public Func<GetLegionInfoRequest, IEnumerator> GetLegionInfoLogic { get; set; }

        /// <summary>
        ///レギオン
        ///登録時と強制ログイン時取得
        /// </summary>
        public IEnumerator GetLegionInfo(Action<GetLegionInfoResponse> success)
        {
            return GetLegionInfo(success, null, null, null);
        }

        /// <summary>
        ///レギオン
        ///登録時と強制ログイン時取得
        /// </summary>
        public IEnumerator GetLegionInfo(
            Action<GetLegionInfoResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // The legion info call takes no arguments. A scenario receives only the callbacks.
            if (GetLegionInfoLogic != null)
            {
                var logic = GetLegionInfoLogic(new GetLegionInfoRequest
                {
                    Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                    Error = error == null ? ErrorHandler : error,
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            }

            return _api.GetLegionInfo(
                success,
                error == null ? ErrorHandler : error,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// 方面軍情報取得：同盟情報からレギオンID/方面軍IDを引き渡すので方面軍情報を返すリクエストを行うときにセットする関数です。
        /// </summary>
        public Func<GetDirectionInfoRequest, IEnumerator> GetDirectionInfoLogic { get; set; }

        /// <summary>
        /// 方面軍情報取得
        /// 同盟情報からレギオンID/方面軍IDを引き渡すので方面軍情報を返す
        /// </summary>
        /// <param name="legionId">レギオンID（レギオン情報を先に取得していること）</param>
        public IEnumerator GetDirectionInfo(
            int? legionId,
            Action<GetDirectionInfoResponse> success)
        {
            // The nullable legionId is passed on as-is. Null is a valid value here and is not
            // replaced.
            return GetDirectionInfo(legionId, success, null, null, null);
        }

        /// <summary>
        /// 方面軍情報取得
        /// 同盟情報からレギオンID/方面軍IDを引き渡すので方面軍情報を返す
        /// </summary>
        /// <param name="legionId">レギオンID（レギオン情報を先に取得していること）</param>
        public IEnumerator GetDirectionInfo(
            int? legionId,
            Action<GetDirectionInfoResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // The legionId is copied into the request below when a scenario is set. Otherwise it
            // goes to the wrapped instance.
            if (GetDirectionInfoLogic != null)
            {
                var logic = GetDirectionInfoLogic(new GetDirectionInfoRequest
                {
                    LegionId = legionId,
                    Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                    Error = error == null ? ErrorHandler : error,
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            }

            return _api.GetDirectionInfo(
                legionId,
                success,
                error == null ? ErrorHandler : error,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// 中継チェックをおこなうときにセットする関数です。
        /// </summary>
        public Func<CheckYabageTransferCodeRequest, IEnumerator> CheckYabageTransferCodeLogic { get; set; }

        /// <summary>
        /// 中継コードチェック
        /// </summary>
        public IEnumerator CheckYabageTransferCode(
            string firstOwnerId,
            string yabageTransferCode,
            Action<CheckYabageTransferCodeResponse> success)
        {
            // Both code strings are forwarded unchanged, with null defaults for the optional
            // callbacks.
            return CheckYabageTransferCode(firstOwnerId, yabageTransferCode, success, null, null, null);
        }

        /// <summary>
        /// 中継コードチェック
        /// </summary>
        public IEnumerator CheckYabageTransferCode(
            string firstOwnerId,
            string yabageTransferCode,
            Action<CheckYabageTransferCodeResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // A scripted check receives firstOwnerId and yabageTransferCode in the request. The
            // caller's success and resolved error callbacks are attached the same way as in the
            // other calls.
            if (CheckYabageTransferCodeLogic != null)
            {
                var logic = CheckYabageTransferCodeLogic(new CheckYabageTransferCodeRequest
                {
                    FirstOwnerId = firstOwnerId,
                    YabageTransferCode = yabageTransferCode,
                    Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                    Error = error == null ? ErrorHandler : error,
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            }

            return _api.CheckYabageTransferCode(
                firstOwnerId,
                yabageTransferCode,
                success,
                error == null ? ErrorHandler : error,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// プレイヤユーザ登録のリクエストを行うときにセットする関数です。
        /// </summary>
        public Func<UserRegistRequest, IEnumerator> UserRegistLogic { get; set; }

        /// <summary>
        /// プレイヤユーザ登録
        /// </summary>
        /// <param name="loginToken">ログイントークン</param>
        /// <param name="cardNumber">支部カード番号</param>
        /// <param name="worldId">選考ワールドID</param>
        /// <param name="legionId">レギオンID</param>
        /// <param name="directionId">方面軍ID</param>
        /// <param name="deviceName">デバイス名</param>
        /// <param name="deviceToken">DeviceToken</param>
        /// <param name="firstOwnerId">ファーストオーナーID</param>
        /// <param name="yabageTransferCode">中継コード</param>
        public IEnumerator UserRegist(
            string loginToken,
            int cardNumber,
            int worldId,
            int? legionId,
            int directionId,
            string deviceName,
            string deviceToken,
            string firstOwnerId,
            string yabageTransferCode,
            Action<UserRegistResponse> success)
        {
            // The nine registration values and success are passed in declaration order, followed
            // by nulls for error, cancellation and progress. The longer overload with those extra
            // parameters makes the scripted-or-forwarded choice.
            return UserRegist(
                loginToken,
                cardNumber,
                worldId,
                legionId,
                directionId,
                deviceName,
                deviceToken,
                firstOwnerId,
                yabageTransferCode,
                success,
                null,
                null,
                null);
        }
    }
}
