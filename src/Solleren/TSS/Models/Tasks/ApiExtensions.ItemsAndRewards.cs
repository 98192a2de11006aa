/*
 * Wraps each callback-style APIInterface request in a cancellable Task from
 * Solleren.IteratorTasks, so callers can chain or cancel it instead of passing callbacks
 * themselves. Every wrapper builds the same pieces: a fresh CancellationTokenSource, a closure
 * that checks that source's token, and a progress reporter, or null when no IProgress is given. It
 * then constructs the task with a lambda that forwards the request arguments, the task's success
 * callback, the shared ThrowOnError handler and those two delegates to the matching api method.
 * Most requests come as a pair: an overload without progress forwards null to the one with it, so
 * all setup lives in the longer form.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{
    using Solleren.IteratorTasks;
    public static partial class ApiExtensions
    {
        /// <summary>
        /// The lambda passed to the Task constructor receives the task's own success callback and
        /// hands it to api.GetLimitedItem, so the response reaches the task through that callback.
        /// This method only builds the task and never calls the api directly.
        /// </summary>
        public static Task<GetLimitedItemResponse> GetLimitedItemAsync(this APIInterface api, int userId, IProgress<float> progress)
        {
            // A new source is made on every call, so two tasks from this class never share
            // cancellation. Cancelling one request leaves the others running.
            var cts = new CancellationTokenSource ();
            // The closure captures cts, not a copied token. The api method can call it at any
            // point and see a cancel made on task.Cancellation after this method has returned.
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            // The null check runs once, when the task is built. If progress is null, report stays
            // null and the api method receives no reporter. Otherwise report is bound to the given
            // IProgress instance, so each float the api reports goes straight to progress.Report.
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            // The argument order is fixed for every wrapper: request arguments first, then
            // success, ThrowOnError, the cancellation check and the reporter. A new wrapper must
            // keep this order to match the api method's signature.
            var task = new Task<GetLimitedItemResponse> (success => api.GetLimitedItem (userId, success, ThrowOnError, throwIfCancellationRequested, report));
            // The task holds a reference to cts, and that is the only one that outlives this call.
            // Without this assignment nothing could ever cancel the request, and the closure's
            // check would never trip.
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Passing null selects the progress overload with a null reporter; apart from that, both
        /// overloads build the same task.
        /// </summary>
        public static Task<GetResidentLimitedItemResponse> GetResidentLimitedItemAsync(this APIInterface api)
        {
            return api.GetResidentLimitedItemAsync (null);
        }

        /// <summary>
        /// The api call takes no request arguments, so the lambda forwards only the callback set:
        /// success, ThrowOnError, the cancellation check and report.
        /// </summary>
        public static Task<GetResidentLimitedItemResponse> GetResidentLimitedItemAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            var task = new Task<GetResidentLimitedItemResponse> (success => api.GetResidentLimitedItem (success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Forwards to the progress overload with null, so userId and limitedItemSetId reach the
        /// api unchanged; only the reporter is absent.
        /// </summary>
        public static Task<DeclineLimitedItemResponse> DeclineLimitedItemAsync(this APIInterface api, int userId, int limitedItemSetId)
        {
            return api.DeclineLimitedItemAsync (userId, limitedItemSetId, null);
        }

        public static Task<DeclineLimitedItemResponse> DeclineLimitedItemAsync(this APIInterface api, int userId, int limitedItemSetId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            // userId and limitedItemSetId are captured by the lambda and passed as they are; no
            // range or sign check is done on either int here.
            var task = new Task<DeclineLimitedItemResponse> (success => api.DeclineLimitedItem (userId, limitedItemSetId, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        public static Task<PurchaseLimitedItemResponse> PurchaseLimitedItemAsync(this APIInterface api, int userId, int limitedItemSetId)
        {
            return api.PurchaseLimitedItemAsync (userId, limitedItemSetId, null);
        }

        /// <summary>
        /// Built the same way as the decline wrapper above, with the same two ids passed on to
        /// api.PurchaseLimitedItem.
        /// </summary>
        public static Task<PurchaseLimitedItemResponse> PurchaseLimitedItemAsync(this APIInterface api, int userId, int limitedItemSetId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            var task = new Task<PurchaseLimitedItemResponse> (success => api.PurchaseLimitedItem (userId, limitedItemSetId, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Unlike the other purchase wrapper, this request carries no userId; only limitedItemSetId
        /// is forwarded.
        /// </summary>
        public static Task<PurchaseResidentLimitedItemResponse> PurchaseResidentLimitedItemAsync(this APIInterface api, int limitedItemSetId)
        {
            return api.PurchaseResidentLimitedItemAsync (limitedItemSetId, null);
        }

        public static Task<PurchaseResidentLimitedItemResponse> PurchaseResidentLimitedItemAsync(this APIInterface api, int limitedItemSetId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            var task = new Task<PurchaseResidentLimitedItemResponse> (success => api.PurchaseResidentLimitedItem (limitedItemSetId, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        public static Task<GetTipsItemResponse> GetTipsItemAsync(this APIInterface api)
        {
            return api.GetTipsItemAsync (null);
        }

        public static Task<GetTipsItemResponse> GetTipsItemAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            var task = new Task<GetTipsItemResponse> (success => api.GetTipsItem (success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        public static Task<CloseTipsItemResponse> CloseTipsItemAsync(this APIInterface api, int tipsId)
        {
            return api.CloseTipsItemAsync (tipsId, null);
        }

        /// <summary>
        /// tipsId is the only request value; the remaining arguments are the usual callback set
        /// built in the lines above.
        /// </summary>
        public static Task<CloseTipsItemResponse> CloseTipsItemAsync(this APIInterface api, int tipsId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            var task = new Task<CloseTipsItemResponse> (success => api.CloseTipsItem (tipsId, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// assistCardIds is passed on by reference; this method neither copies nor enumerates it,
        /// so the sequence is read only when the api reads it.
        /// </summary>
        public static Task<SetAssistResponse> SetAssistAsync(this APIInterface api, int mainCardId, IEnumerable<int> assistCardIds)
        {
            return api.SetAssistAsync (mainCardId, assistCardIds, null);
        }

        public static Task<SetAssistResponse> SetAssistAsync(this APIInterface api, int mainCardId, IEnumerable<int> assistCardIds, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            // Both mainCardId and the assistCardIds sequence are captured by the lambda, so a
            // collection the caller changes after this call can still be read in its changed
            // state.
            var task = new Task<SetAssistResponse> (success => api.SetAssist (mainCardId, assistCardIds, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Takes a single assistCardId rather than a sequence, unlike SetAssist; the forwarding
        /// overload just appends null for progress.
        /// </summary>
        public static Task<RemoveAssistResponse> RemoveAssistAsync(this APIInterface api, int mainCardId, int assistCardId)
        {
            return api.RemoveAssistAsync (mainCardId, assistCardId, null);
        }

        public static Task<RemoveAssistResponse> RemoveAssistAsync(this APIInterface api, int mainCardId, int assistCardId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            var task = new Task<RemoveAssistResponse> (success => api.RemoveAssist (mainCardId, assistCardId, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// firstOwnerId is a string and worldIds a sequence; neither is checked for null or
        /// emptiness here, so both reach the api as given.
        /// </summary>
        public static Task<GetSplitUnionDescriptionInfoResponse> GetSplitUnionDescriptionInfoAsync(this APIInterface api, string firstOwnerId, IEnumerable<int> worldIds)
        {
            return api.GetSplitUnionDescriptionInfoAsync (firstOwnerId, worldIds, null);
        }

        public static Task<GetSplitUnionDescriptionInfoResponse> GetSplitUnionDescriptionInfoAsync(this APIInterface api, string firstOwnerId, IEnumerable<int> worldIds, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            var task = new Task<GetSplitUnionDescriptionInfoResponse> (success => api.GetSplitUnionDescriptionInfo (firstOwnerId, worldIds, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// startingCpLogId is a nullable int and is forwarded without change, so a call such as
        /// GetCPLogAsync(id, null, 20) hands null and 20 straight to api.GetCPLog.
        /// </summary>
        public static Task<GetCPLogResponse> GetCPLogAsync(this APIInterface api, string firstOwnerId, int? startingCpLogId, int acquisitionNum)
        {
            return api.GetCPLogAsync (firstOwnerId, startingCpLogId, acquisitionNum, null);
        }

        public static Task<GetCPLogResponse> GetCPLogAsync(this APIInterface api, string firstOwnerId, int? startingCpLogId, int acquisitionNum, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            // The three request values keep their order (firstOwnerId, startingCpLogId,
            // acquisitionNum) ahead of the four callback-side arguments.
            var task = new Task<GetCPLogResponse> (success => api.GetCPLog (firstOwnerId, startingCpLogId, acquisitionNum, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Same two-overload shape as every parameterless request: the short form only supplies
        /// null for progress.
        /// </summary>
        public static Task<GetLegionReceiveRewardWorldInfoResponse> GetLegionReceiveRewardWorldInfoAsync(this APIInterface api)
        {
            return api.GetLegionReceiveRewardWorldInfoAsync (null);
        }

        public static Task<GetLegionReceiveRewardWorldInfoResponse> GetLegionReceiveRewardWorldInfoAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            var task = new Task<GetLegionReceiveRewardWorldInfoResponse> (success => api.GetLegionReceiveRewardWorldInfo (success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// selectWorldId goes through to api.RegisterLegionReceiveRewardWorld unchanged by way of
        /// the progress overload.
        /// </summary>
        public static Task<RegisterLegionReceiveRewardWorldResponse> RegisterLegionReceiveRewardWorldAsync(this APIInterface api, int selectWorldId)
        {
            return api.RegisterLegionReceiveRewardWorldAsync (selectWorldId, null);
        }

        public static Task<RegisterLegionReceiveRewardWorldResponse> RegisterLegionReceiveRewardWorldAsync(this APIInterface api, int selectWorldId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            var task = new Task<RegisterLegionReceiveRewardWorldResponse> (success => api.RegisterLegionReceiveRewardWorld (selectWorldId, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Passes null so the longer overload builds the task without a reporter.
        /// </summary>
        public static Task<GetEventWorldTakeOverCardsResponse> GetEventWorldTakeOverCardsAsync(this APIInterface api)
        {
            return api.GetEventWorldTakeOverCardsAsync (null);
        }

        public static Task<GetEventWorldTakeOverCardsResponse> GetEventWorldTakeOverCardsAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            var task = new Task<GetEventWorldTakeOverCardsResponse> (success => api.GetEventWorldTakeOverCards (success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// The element type is int?, so null entries in cardIds are passed to the api as they are;
        /// nothing here filters them out.
        /// </summary>
        public static Task<RegisterEventWorldTakeOverCardsResponse> RegisterEventWorldTakeOverCardsAsync(this APIInterface api, IEnumerable<int?> cardIds)
        {
            return api.RegisterEventWorldTakeOverCardsAsync (cardIds, null);
        }

        public static Task<RegisterEventWorldTakeOverCardsResponse> RegisterEventWorldTakeOverCardsAsync(this APIInterface api, IEnumerable<int?> cardIds, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            // cardIds is captured without being enumerated, so a lazy sequence is evaluated only
            // when the api reads it, possibly more than once.
            var task = new Task<RegisterEventWorldTakeOverCardsResponse> (success => api.RegisterEventWorldTakeOverCards (cardIds, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Forwards with a null progress; the request itself has no arguments.
        /// </summary>
        public static Task<GetLoginBonusListResponse> GetLoginBonusListAsync(this APIInterface api)
        {
            return api.GetLoginBonusListAsync (null);
        }

        public static Task<GetLoginBonusListResponse> GetLoginBonusListAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            var task = new Task<GetLoginBonusListResponse> (success => api.GetLoginBonusList (success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// The progress form below builds its task the same way as the login bonus list wrapper,
        /// except that it calls api.GetLoginBonusReportList.
        /// </summary>
        public static Task<GetLoginBonusReportListResponse> GetLoginBonusReportListAsync(this APIInterface api)
        {
            return api.GetLoginBonusReportListAsync (null);
        }

        public static Task<GetLoginBonusReportListResponse> GetLoginBonusReportListAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            var task = new Task<GetLoginBonusReportListResponse> (success => api.GetLoginBonusReportList (success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Null progress here means the task carries a cancellation source but no reporter.
        /// </summary>
        public static Task<GetPanelQuestListResponse> GetPanelQuestListAsync(this APIInterface api)
        {
            return api.GetPanelQuestListAsync (null);
        }

        public static Task<GetPanelQuestListResponse> GetPanelQuestListAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource ();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
            Action<float> report = progress != null ? new Action<float> (progress.Report) : null;
            var task = new Task<GetPanelQuestListResponse> (success => api.GetPanelQuestList (success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Follows the same forwarding pattern: questId is passed on with null progress to the
        /// overload that takes an IProgress&lt;float&gt;.
        /// </summary>
        public static Task<ReceivePanelQuestRewardResponse> ReceivePanelQuestRewardAsync(this APIInterface api, int questId)
        {
            return api.ReceivePanelQuestRewardAsync (questId, null);
        }
    }
}
