#pragma warning disable 1591
namespace Solleren.TSS.Models.Tasks
{
    using System;
    using Solleren.IteratorTasks;
    using Solleren.TSS.RPC;
    
    public static partial class ApiExtensions
    {
        /// <summary>
        /// The short overload exists only for callers with no progress object; it has no logic of
        /// its own.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetForceLoginWorldResponse> GetForceLoginWorldAsync(this APIInterface api)
        {
            // The named progress: null argument is what selects the overload with a progress
            // parameter; a plain call with no arguments would bind back to this same method and
            // recurse without end.
            return api.GetForceLoginWorldAsync(progress: null);
        }

        /// <summary>
        /// A null progress is accepted; it only leaves report null, and the rest of the wrapping is
        /// unchanged.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetForceLoginWorldResponse> GetForceLoginWorldAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // A new source is made on every call, so each returned task has its own cancellation,
            // and cancelling one has no effect on any other task built by this class.
            var cts = new CancellationTokenSource();
            // The closure reads cts.Token each time it runs rather than once here, so a
            // cancellation requested after this line is still seen whenever the API call invokes
            // the check.
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            // Left null unless a progress object was given, so the API method gets null in its
            // progress slot for the short overload.
            Action<float> report = null;
            if (progress != null)
            {
                // The method-group conversion binds Report to this progress instance, so each
                // float the API reports goes directly to the caller's object with no scaling or
                // clamping here.
                report = progress.Report;
            }
            // Building the lambda does not itself call the API; GetForceLoginWorld runs when the
            // Task invokes the lambda with its success callback, and whatever it passes to success
            // becomes the task's result.
            var task = new Solleren.IteratorTasks.Task<GetForceLoginWorldResponse>((Action<GetForceLoginWorldResponse> success) => api.GetForceLoginWorld(success, ThrowOnError, throwIfCancellationRequested, report));
            // The same cts is both captured by the check closure and stored on the task, which is
            // what ties a cancel request on the task's Cancellation to the check the API performs.
            task.Cancellation = cts;
            // The task is returned as built, with no further call made on it here.
            return task;
        }
    
        /// <summary>
        /// userId is Nullable&lt;int&gt; and is not checked, so null reaches GetForceLoginUser
        /// unchanged; userName is not checked either.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetForceLoginUserResponse> GetForceLoginUserAsync(this APIInterface api, Nullable<int> userId, string userName)
        {
            // Forwards both request values in order and fixes progress to null, the same pattern
            // as every short overload in this class.
            return api.GetForceLoginUserAsync(userId, userName, progress: null);
        }

        public static Solleren.IteratorTasks.Task<GetForceLoginUserResponse> GetForceLoginUserAsync(this APIInterface api, Nullable<int> userId, string userName, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // The request values come first, then the same four trailing arguments every wrapper
            // here passes: success, ThrowOnError, the check closure and report.
            var task = new Solleren.IteratorTasks.Task<GetForceLoginUserResponse>((Action<GetForceLoginUserResponse> success) => api.GetForceLoginUser(userId, userName, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    
        /// <summary>
        /// Seven of the nine request values are strings, so swapping neighbours such as adminName
        /// and adminPasswd would still compile; argument order has to be checked by hand whenever
        /// this list changes.
        /// </summary>
        public static Solleren.IteratorTasks.Task<ForceLoginResponse> ForceLoginAsync(this APIInterface api, string contractVersion, int userId, string deviceName, string deviceToken, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash)
        {
            return api.ForceLoginAsync(contractVersion, userId, deviceName, deviceToken, isNotStealth, adminName, adminPasswd, adminUnixtimestamp, adminHash, progress: null);
        }

        /// <summary>
        /// progress is the only parameter not forwarded to ForceLogin; it decides only whether
        /// report is set.
        /// </summary>
        public static Solleren.IteratorTasks.Task<ForceLoginResponse> ForceLoginAsync(this APIInterface api, string contractVersion, int userId, string deviceName, string deviceToken, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // The nine request values go through in declaration order and unmodified;
            // adminUnixtimestamp stays a string, with no parsing or formatting done here.
            var task = new Solleren.IteratorTasks.Task<ForceLoginResponse>((Action<ForceLoginResponse> success) => api.ForceLogin(contractVersion, userId, deviceName, deviceToken, isNotStealth, adminName, adminPasswd, adminUnixtimestamp, adminHash, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    
        /// <summary>
        /// contractVersion is the first parameter here, while GetGameWorldAsync takes it last, so
        /// positional argument order cannot be copied from one call to the other.
        /// </summary>
        public static Solleren.IteratorTasks.Task<UserLoginGameOAuthResponse> UserLoginGameOAuthAsync(this APIInterface api, string contractVersion, string loginToken, string deviceName, string deviceToken, string clientVersion, string bundleVersion)
        {
            return api.UserLoginGameOAuthAsync(contractVersion, loginToken, deviceName, deviceToken, clientVersion, bundleVersion, progress: null);
        }

        /// <summary>
        /// All six request values are strings and none is checked for null or empty before being
        /// sent.
        /// </summary>
        public static Solleren.IteratorTasks.Task<UserLoginGameOAuthResponse> UserLoginGameOAuthAsync(this APIInterface api, string contractVersion, string loginToken, string deviceName, string deviceToken, string clientVersion, string bundleVersion, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // The argument order matches this method's parameter list exactly: contractVersion,
            // loginToken, deviceName, deviceToken, clientVersion, bundleVersion.
            var task = new Solleren.IteratorTasks.Task<UserLoginGameOAuthResponse>((Action<UserLoginGameOAuthResponse> success) => api.UserLoginGameOAuth(contractVersion, loginToken, deviceName, deviceToken, clientVersion, bundleVersion, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    
        /// <summary>
        /// The access token is the only request value and is passed to GetFacebookLoginToken as
        /// given.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetFacebookLoginTokenResponse> GetFacebookLoginTokenAsync(this APIInterface api, string accessToken)
        {
            return api.GetFacebookLoginTokenAsync(accessToken, progress: null);
        }

        public static Solleren.IteratorTasks.Task<GetFacebookLoginTokenResponse> GetFacebookLoginTokenAsync(this APIInterface api, string accessToken, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // The returned task's result is whatever GetFacebookLoginToken hands to success; no
            // field of the response is read here.
            var task = new Solleren.IteratorTasks.Task<GetFacebookLoginTokenResponse>((Action<GetFacebookLoginTokenResponse> success) => api.GetFacebookLoginToken(accessToken, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    
        /// <summary>
        /// Takes no request values; only the callbacks and the optional progress reach the API.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetNoticeUpdateDateResponse> GetNoticeUpdateDateAsync(this APIInterface api)
        {
            return api.GetNoticeUpdateDateAsync(progress: null);
        }

        public static Solleren.IteratorTasks.Task<GetNoticeUpdateDateResponse> GetNoticeUpdateDateAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // The call carries just the four trailing arguments, since GetNoticeUpdateDate has no
            // request values.
            var task = new Solleren.IteratorTasks.Task<GetNoticeUpdateDateResponse>((Action<GetNoticeUpdateDateResponse> success) => api.GetNoticeUpdateDate(success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    
        /// <summary>
        /// Also takes no request values, like GetNoticeUpdateDateAsync.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetRecommendedAllianceResponse> GetRecommendedAllianceAsync(this APIInterface api)
        {
            return api.GetRecommendedAllianceAsync(progress: null);
        }

        public static Solleren.IteratorTasks.Task<GetRecommendedAllianceResponse> GetRecommendedAllianceAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // The response object reaches the caller through success without being read or changed
            // here.
            var task = new Solleren.IteratorTasks.Task<GetRecommendedAllianceResponse>((Action<GetRecommendedAllianceResponse> success) => api.GetRecommendedAlliance(success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    
        /// <summary>
        /// moodId and experienceId are Nullable&lt;int&gt; here, while
        /// SetRecommendedAllianceProfileAsync takes plain int for the same names, so null can only
        /// be sent on the search side.
        /// </summary>
        public static Solleren.IteratorTasks.Task<SearchRecommendationAllianceResponse> SearchRecommendationAllianceAsync(this APIInterface api, Nullable<int> moodId, Nullable<int> experienceId, string keyword)
        {
            return api.SearchRecommendationAllianceAsync(moodId, experienceId, keyword, progress: null);
        }

        public static Solleren.IteratorTasks.Task<SearchRecommendationAllianceResponse> SearchRecommendationAllianceAsync(this APIInterface api, Nullable<int> moodId, Nullable<int> experienceId, string keyword, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // keyword is forwarded as given, so a null or empty keyword reaches
            // SearchRecommendationAlliance unchanged.
            var task = new Solleren.IteratorTasks.Task<SearchRecommendationAllianceResponse>((Action<SearchRecommendationAllianceResponse> success) => api.SearchRecommendationAlliance(moodId, experienceId, keyword, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    
        /// <summary>
        /// allianceId is a plain int, so it always has a value, while greeting may be null.
        /// </summary>
        public static Solleren.IteratorTasks.Task<RequestJoinAllianceResponse> RequestJoinAllianceAsync(this APIInterface api, int allianceId, string greeting)
        {
            return api.RequestJoinAllianceAsync(allianceId, greeting, progress: null);
        }

        public static Solleren.IteratorTasks.Task<RequestJoinAllianceResponse> RequestJoinAllianceAsync(this APIInterface api, int allianceId, string greeting, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // allianceId goes before greeting, the same order as in this method's parameters.
            var task = new Solleren.IteratorTasks.Task<RequestJoinAllianceResponse>((Action<RequestJoinAllianceResponse> success) => api.RequestJoinAlliance(allianceId, greeting, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    
        /// <summary>
        /// This read pairs with SetRecommendedAllianceProfileAsync below by name only; this class
        /// does not link the two.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetRecommendedAllianceProfileResponse> GetRecommendedAllianceProfileAsync(this APIInterface api)
        {
            return api.GetRecommendedAllianceProfileAsync(progress: null);
        }

        public static Solleren.IteratorTasks.Task<GetRecommendedAllianceProfileResponse> GetRecommendedAllianceProfileAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // Called with just the four trailing arguments, as for the other methods without
            // request values.
            var task = new Solleren.IteratorTasks.Task<GetRecommendedAllianceProfileResponse>((Action<GetRecommendedAllianceProfileResponse> success) => api.GetRecommendedAllianceProfile(success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    
        /// <summary>
        /// moodId and experienceId are both int and sit next to each other, so swapping them
        /// compiles; isShow must come first.
        /// </summary>
        public static Solleren.IteratorTasks.Task<SetRecommendedAllianceProfileResponse> SetRecommendedAllianceProfileAsync(this APIInterface api, bool isShow, int moodId, int experienceId, string description)
        {
            return api.SetRecommendedAllianceProfileAsync(isShow, moodId, experienceId, description, progress: null);
        }

        public static Solleren.IteratorTasks.Task<SetRecommendedAllianceProfileResponse> SetRecommendedAllianceProfileAsync(this APIInterface api, bool isShow, int moodId, int experienceId, string description, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // The four request values precede success, in the order isShow, moodId, experienceId,
            // description.
            var task = new Solleren.IteratorTasks.Task<SetRecommendedAllianceProfileResponse>((Action<SetRecommendedAllianceProfileResponse> success) => api.SetRecommendedAllianceProfile(isShow, moodId, experienceId, description, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    
        /// <summary>
        /// contractVersion is last here, after three other string values.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetGameWorldResponse> GetGameWorldAsync(this APIInterface api, string loginToken, string clientVersion, string bundleVersion, string contractVersion)
        {
            return api.GetGameWorldAsync(loginToken, clientVersion, bundleVersion, contractVersion, progress: null);
        }

        public static Solleren.IteratorTasks.Task<GetGameWorldResponse> GetGameWorldAsync(this APIInterface api, string loginToken, string clientVersion, string bundleVersion, string contractVersion, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // All four strings are passed in this method's own parameter order, so loginToken is
            // first.
            var task = new Solleren.IteratorTasks.Task<GetGameWorldResponse>((Action<GetGameWorldResponse> success) => api.GetGameWorld(loginToken, clientVersion, bundleVersion, contractVersion, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    
        /// <summary>
        /// canOffer is Nullable&lt;bool&gt;, so null is sent as null and stays distinct from false.
        /// </summary>
        public static Solleren.IteratorTasks.Task<UserLoginWorldResponse> UserLoginWorldAsync(this APIInterface api, string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, Nullable<bool> canOffer)
        {
            return api.UserLoginWorldAsync(contractVersion, loginToken, worldId, deviceName, deviceToken, canOffer, progress: null);
        }

        public static Solleren.IteratorTasks.Task<UserLoginWorldResponse> UserLoginWorldAsync(this APIInterface api, string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, Nullable<bool> canOffer, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // worldId is the only non-string among the first five values; canOffer follows
            // deviceToken directly.
            var task = new Solleren.IteratorTasks.Task<UserLoginWorldResponse>((Action<UserLoginWorldResponse> success) => api.UserLoginWorld(contractVersion, loginToken, worldId, deviceName, deviceToken, canOffer, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    
        /// <summary>
        /// Takes no request values; this returns the legion data that GetDirectionInfoAsync's
        /// optional legionId can refer to by name.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetLegionInfoResponse> GetLegionInfoAsync(this APIInterface api)
        {
            return api.GetLegionInfoAsync(progress: null);
        }

        public static Solleren.IteratorTasks.Task<GetLegionInfoResponse> GetLegionInfoAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // Same shape as the other wrappers without request values.
            var task = new Solleren.IteratorTasks.Task<GetLegionInfoResponse>((Action<GetLegionInfoResponse> success) => api.GetLegionInfo(success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    
        /// <summary>
        /// legionId is Nullable&lt;int&gt;, so a caller without a legion can pass null and it
        /// reaches GetDirectionInfo as null.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetDirectionInfoResponse> GetDirectionInfoAsync(this APIInterface api, Nullable<int> legionId)
        {
            return api.GetDirectionInfoAsync(legionId, progress: null);
        }

        public static Solleren.IteratorTasks.Task<GetDirectionInfoResponse> GetDirectionInfoAsync(this APIInterface api, Nullable<int> legionId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // legionId comes before the four trailing arguments.
            var task = new Solleren.IteratorTasks.Task<GetDirectionInfoResponse>((Action<GetDirectionInfoResponse> success) => api.GetDirectionInfo(legionId, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    
        /// <summary>
        /// Both parameters are strings, so passing firstOwnerId and yabageTransferCode in the wrong
        /// order still compiles.
        /// </summary>
        public static Solleren.IteratorTasks.Task<CheckYabageTransferCodeResponse> CheckYabageTransferCodeAsync(this APIInterface api, string firstOwnerId, string yabageTransferCode)
        {
            return api.CheckYabageTransferCodeAsync(firstOwnerId, yabageTransferCode, progress: null);
        }

        public static Solleren.IteratorTasks.Task<CheckYabageTransferCodeResponse> CheckYabageTransferCodeAsync(this APIInterface api, string firstOwnerId, string yabageTransferCode, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // The pair goes out in the order firstOwnerId, yabageTransferCode, the same order that
            // UserRegistAsync uses at the end of its own list.
            var task = new Solleren.IteratorTasks.Task<CheckYabageTransferCodeResponse>((Action<CheckYabageTransferCodeResponse> success) => api.CheckYabageTransferCode(firstOwnerId, yabageTransferCode, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    
        /// <summary>
        /// cardNumber, worldId and directionId are int, while legionId is Nullable&lt;int&gt;;
        /// since an int converts to int? implicitly, an int put in the legionId slot still
        /// compiles.
        /// </summary>
        public static Solleren.IteratorTasks.Task<UserRegistResponse> UserRegistAsync(this APIInterface api, string loginToken, int cardNumber, int worldId, Nullable<int> legionId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string yabageTransferCode)
        {
            return api.UserRegistAsync(loginToken, cardNumber, worldId, legionId, directionId, deviceName, deviceToken, firstOwnerId, yabageTransferCode, progress: null);
        }

        public static Solleren.IteratorTasks.Task<UserRegistResponse> UserRegistAsync(this APIInterface api, string loginToken, int cardNumber, int worldId, Nullable<int> legionId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string yabageTransferCode, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // All nine request values go through in declaration order, with none made optional or
            // defaulted here.
            var task = new Solleren.IteratorTasks.Task<UserRegistResponse>((Action<UserRegistResponse> success) => api.UserRegist(loginToken, cardNumber, worldId, legionId, directionId, deviceName, deviceToken, firstOwnerId, yabageTransferCode, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    
        /// <summary>
        /// loginToken and worldId are the only request values; worldId is a plain int and is always
        /// sent.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetTakingOverWorldResponse> GetTakingOverWorldAsync(this APIInterface api, string loginToken, int worldId)
        {
            return api.GetTakingOverWorldAsync(loginToken, worldId, progress: null);
        }

        public static Solleren.IteratorTasks.Task<GetTakingOverWorldResponse> GetTakingOverWorldAsync(this APIInterface api, string loginToken, int worldId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // Same wrapping as every method above: the check closure and report made in this call
            // are passed after success and ThrowOnError.
            var task = new Solleren.IteratorTasks.Task<GetTakingOverWorldResponse>((Action<GetTakingOverWorldResponse> success) => api.GetTakingOverWorld(loginToken, worldId, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    }
}
#pragma warning restore 1591
