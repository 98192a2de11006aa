/*
 * Wraps callback-style request methods on APIInterface as Task<T> objects from
 * Solleren.IteratorTasks, one pair of extension methods per request. Each short overload passes a
 * null progress to its fuller overload. The fuller overload builds a fresh
 * CancellationTokenSource, a closure that checks it for cancellation, and an optional progress
 * reporter. It then constructs a Task whose body calls the matching APIInterface method with the
 * request arguments, the task's success callback, ThrowOnError, the check and the reporter. The
 * source is stored in the task's Cancellation property, so each returned task has its own
 * cancellation and no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{
    using Solleren.IteratorTasks;
    public static partial class ApiExtensions
    {
        /// <summary>
        /// Callers with no progress sink must pass null explicitly to this method; report then
        /// stays null and the API method gets null in that argument slot.
        /// </summary>
        public static Task<GetWarTileDescriptionMasterResponse> GetWarTileDescriptionMasterAsync(this APIInterface api, IProgress<float> progress)
        {
            // A new source for every call ties cancellation to this one task; a source shared
            // across requests would let cancelling one request abort the others too.
            var cts = new CancellationTokenSource();
            // The lambda reads cts.Token each time it is invoked rather than once here, so a
            // cancellation requested on cts after the task is built is seen at the next check the
            // API method makes.
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            // The null test avoids binding a delegate to a null receiver, which would throw at
            // this line; for example, with a non-null progress a call to report(0.25f) runs
            // progress.Report(0.25f), and with a null progress report is simply null.
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            // The Task hands the lambda its success callback, which goes on unchanged as the first
            // callback argument; the object initializer attaches cts so the caller can reach it
            // through the returned task's Cancellation.
            return new Task<GetWarTileDescriptionMasterResponse>(success =>
                api.GetWarTileDescriptionMaster(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        public static Task<GetPanelQuestMasterResponse> GetPanelQuestMasterAsync(this APIInterface api)
        {
            // default(IProgress<float>) is null for an interface type, so every call through this
            // overload ends with a null reporter in the API call.
            return api.GetPanelQuestMasterAsync(default(IProgress<float>));
        }
        /// <summary>
        /// Built the same way as every other full overload here; only the APIInterface method and
        /// the response type differ, so a change to the pattern has to be repeated in each method.
        /// </summary>
        public static Task<GetPanelQuestMasterResponse> GetPanelQuestMasterAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            return new Task<GetPanelQuestMasterResponse>(success =>
                api.GetPanelQuestMaster(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        public static Task<GetMedalPrizeListResponse> GetMedalPrizeListAsync(this APIInterface api)
        {
            // Uses the same null-progress forwarding as the other short overloads; the response
            // type is fixed by the overload it calls.
            return api.GetMedalPrizeListAsync(default(IProgress<float>));
        }
        public static Task<GetMedalPrizeListResponse> GetMedalPrizeListAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            return new Task<GetMedalPrizeListResponse>(success =>
                api.GetMedalPrizeList(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// prizeId is passed on as given, with no check of its range here.
        /// </summary>
        public static Task<ExchangeMedalPrizeResponse> ExchangeMedalPrizeAsync(this APIInterface api, int prizeId)
        {
            return api.ExchangeMedalPrizeAsync(prizeId, default(IProgress<float>));
        }
        public static Task<ExchangeMedalPrizeResponse> ExchangeMedalPrizeAsync(this APIInterface api, int prizeId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            // The request arguments come first and the callbacks after, in the order success,
            // ThrowOnError, cancellation check, reporter; every full overload keeps this order.
            return new Task<ExchangeMedalPrizeResponse>(success =>
                api.ExchangeMedalPrize(prizeId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        public static Task<GetPresentItemListResponse> GetPresentItemListAsync(this APIInterface api)
        {
            // Takes no request arguments, so the only input left to choose is the progress sink,
            // which is null here.
            return api.GetPresentItemListAsync(default(IProgress<float>));
        }
        public static Task<GetPresentItemListResponse> GetPresentItemListAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            return new Task<GetPresentItemListResponse>(success =>
                api.GetPresentItemList(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        public static Task<ReceivePresentItemResponse> ReceivePresentItemAsync(this APIInterface api, IEnumerable<int> presentIds, bool isExcessResourceReceive)
        {
            // Both request arguments are passed on unchanged; only the progress argument is filled
            // in.
            return api.ReceivePresentItemAsync(presentIds, isExcessResourceReceive, default(IProgress<float>));
        }
        /// <summary>
        /// presentIds is neither enumerated nor copied here; the lambda captures the reference and
        /// hands the same sequence to the API method.
        /// </summary>
        public static Task<ReceivePresentItemResponse> ReceivePresentItemAsync(this APIInterface api, IEnumerable<int> presentIds, bool isExcessResourceReceive, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            // isExcessResourceReceive sits between the ids and the callbacks, matching the order
            // of this method's own parameters.
            return new Task<ReceivePresentItemResponse>(success =>
                api.ReceivePresentItem(presentIds, isExcessResourceReceive, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        public static Task<GetWarInfoResponse> GetWarInfoAsync(this APIInterface api)
        {
            // Same null-progress forwarding; a GetWarInfoAsync caller who wants progress must use
            // the two-argument form.
            return api.GetWarInfoAsync(default(IProgress<float>));
        }
        public static Task<GetWarInfoResponse> GetWarInfoAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            return new Task<GetWarInfoResponse>(success =>
                api.GetWarInfo(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        public static Task<GetStrifeInfoResponse> GetStrifeInfoAsync(this APIInterface api)
        {
            return api.GetStrifeInfoAsync(default(IProgress<float>));
        }
        /// <summary>
        /// With no request arguments the closure captures only api and the locals, so the task body
        /// depends only on them.
        /// </summary>
        public static Task<GetStrifeInfoResponse> GetStrifeInfoAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            return new Task<GetStrifeInfoResponse>(success =>
                api.GetStrifeInfo(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        public static Task<GetCurrentStrifeMatchInfoResponse> GetCurrentStrifeMatchInfoAsync(this APIInterface api)
        {
            // Forwards with a null progress, so the API call gets a null reporter.
            return api.GetCurrentStrifeMatchInfoAsync(default(IProgress<float>));
        }
        public static Task<GetCurrentStrifeMatchInfoResponse> GetCurrentStrifeMatchInfoAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            return new Task<GetCurrentStrifeMatchInfoResponse>(success =>
                api.GetCurrentStrifeMatchInfo(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// scheduleId and teamId are both int, so swapping them at a call site still compiles; the
        /// order here has to match the full overload and the API call.
        /// </summary>
        public static Task<GetStrifeEntryTeamInfoResponse> GetStrifeEntryTeamInfoAsync(this APIInterface api, int scheduleId, int teamId)
        {
            return api.GetStrifeEntryTeamInfoAsync(scheduleId, teamId, default(IProgress<float>));
        }
        public static Task<GetStrifeEntryTeamInfoResponse> GetStrifeEntryTeamInfoAsync(this APIInterface api, int scheduleId, int teamId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            // The two ids are captured and placed before the callbacks in the same order they
            // arrive.
            return new Task<GetStrifeEntryTeamInfoResponse>(success =>
                api.GetStrifeEntryTeamInfo(scheduleId, teamId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        public static Task<GetStrifeEntryTeamInfoListResponse> GetStrifeEntryTeamInfoListAsync(this APIInterface api, int scheduleId)
        {
            // scheduleId is the only request argument; progress is filled with null.
            return api.GetStrifeEntryTeamInfoListAsync(scheduleId, default(IProgress<float>));
        }
        public static Task<GetStrifeEntryTeamInfoListResponse> GetStrifeEntryTeamInfoListAsync(this APIInterface api, int scheduleId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            return new Task<GetStrifeEntryTeamInfoListResponse>(success =>
                api.GetStrifeEntryTeamInfoList(scheduleId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// warMatchId is passed on as given, with no check here.
        /// </summary>
        public static Task<RegisterStrifeResponse> RegisterStrifeAsync(this APIInterface api, int warMatchId)
        {
            return api.RegisterStrifeAsync(warMatchId, default(IProgress<float>));
        }
        public static Task<RegisterStrifeResponse> RegisterStrifeAsync(this APIInterface api, int warMatchId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            return new Task<RegisterStrifeResponse>(success =>
                api.RegisterStrife(warMatchId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        public static Task<CreateStrifeTeamResponse> CreateStrifeTeamAsync(this APIInterface api, int scheduleId, string teamName)
        {
            // teamName is forwarded as given; a null or empty name is not rejected by this method.
            return api.CreateStrifeTeamAsync(scheduleId, teamName, default(IProgress<float>));
        }
        public static Task<CreateStrifeTeamResponse> CreateStrifeTeamAsync(this APIInterface api, int scheduleId, string teamName, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            // The string reference is captured by the lambda and passed on unchanged when the task
            // body runs.
            return new Task<CreateStrifeTeamResponse>(success =>
                api.CreateStrifeTeam(scheduleId, teamName, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        public static Task<RegisterStrifeTeamResponse> RegisterStrifeTeamAsync(this APIInterface api, int scheduleId, int teamId)
        {
            // Same int-and-int parameter pair as GetStrifeEntryTeamInfoAsync, so the same care
            // with argument order applies.
            return api.RegisterStrifeTeamAsync(scheduleId, teamId, default(IProgress<float>));
        }
        public static Task<RegisterStrifeTeamResponse> RegisterStrifeTeamAsync(this APIInterface api, int scheduleId, int teamId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            return new Task<RegisterStrifeTeamResponse>(success =>
                api.RegisterStrifeTeam(scheduleId, teamId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        public static Task<DissolveStrifeResponse> DissolveStrifeAsync(this APIInterface api)
        {
            // No request arguments; only the null progress is supplied.
            return api.DissolveStrifeAsync(default(IProgress<float>));
        }
        public static Task<DissolveStrifeResponse> DissolveStrifeAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            return new Task<DissolveStrifeResponse>(success =>
                api.DissolveStrife(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        public static Task<DissolveStrifeTeamResponse> DissolveStrifeTeamAsync(this APIInterface api)
        {
            // Takes no arguments, unlike the team creation and registration calls, which pass
            // scheduleId.
            return api.DissolveStrifeTeamAsync(default(IProgress<float>));
        }
        public static Task<DissolveStrifeTeamResponse> DissolveStrifeTeamAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            return new Task<DissolveStrifeTeamResponse>(success =>
                api.DissolveStrifeTeam(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        public static Task<UseWarTacticsResponse> UseWarTacticsAsync(this APIInterface api, int tacticsId)
        {
            // tacticsId is forwarded as given with a null progress.
            return api.UseWarTacticsAsync(tacticsId, default(IProgress<float>));
        }
        public static Task<UseWarTacticsResponse> UseWarTacticsAsync(this APIInterface api, int tacticsId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            // The same tacticsId parameter name appears in UseStrifeTacticsAsync, but this
            // overload calls UseWarTactics, so the two cannot be swapped without changing which
            // API method runs.
            return new Task<UseWarTacticsResponse>(success =>
                api.UseWarTactics(tacticsId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        public static Task<UseStrifeTacticsResponse> UseStrifeTacticsAsync(this APIInterface api, int tacticsId)
        {
            // Forwards tacticsId and a null progress to the full overload below.
            return api.UseStrifeTacticsAsync(tacticsId, default(IProgress<float>));
        }
        public static Task<UseStrifeTacticsResponse> UseStrifeTacticsAsync(this APIInterface api, int tacticsId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            return new Task<UseStrifeTacticsResponse>(success =>
                api.UseStrifeTactics(tacticsId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        public static Task<GetEffectualWarTacticsResponse> GetEffectualWarTacticsAsync(this APIInterface api)
        {
            // No request arguments; the null progress becomes a null reporter in the API call.
            return api.GetEffectualWarTacticsAsync(default(IProgress<float>));
        }
        public static Task<GetEffectualWarTacticsResponse> GetEffectualWarTacticsAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
            // The response type is set by the Task's type argument, which must match the success
            // callback type that GetEffectualWarTactics accepts, or the lambda will not compile.
            return new Task<GetEffectualWarTacticsResponse>(success =>
                api.GetEffectualWarTactics(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        public static Task<GetWarControlRatioResponse> GetWarControlRatioAsync(this APIInterface api, int villageId)
        {
            // villageId is forwarded unchanged together with a null progress, in the same way as
            // the other short overloads.
            return api.GetWarControlRatioAsync(villageId, default(IProgress<float>));
        }
    }
}
