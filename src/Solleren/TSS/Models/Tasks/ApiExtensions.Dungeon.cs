/*
 * Wraps the callback-style request methods of APIInterface for territory, dungeon, area-dungeon
 * and duel calls, turning each into a Task from Solleren.IteratorTasks that yields the matching
 * response type. Each method with a progress parameter builds its own CancellationTokenSource, a
 * cancel delegate that throws once that source is cancelled, and an optional progress delegate. It
 * then creates a Task whose body passes the task's success callback, the shared ThrowOnError
 * handler and those delegates to the API method. The source is attached to the task before it is
 * returned. Most calls also have a shorter overload that forwards with no progress reporter.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using System;
using System.Collections;
using System.Collections.Generic;
namespace Solleren.TSS.Models.Tasks
{
    using Solleren.IteratorTasks;
    public static partial class ApiExtensions
    {
        /// <summary>
        /// Unlike most wrappers here, this call has no overload without progress, so callers who
        /// want no reporting pass null explicitly; villageId goes to the API unchanged.
        /// </summary>
        public static Task<WarVillageToTerritoryResponse> WarVillageToTerritoryAsync(this APIInterface api, int villageId, IProgress<float> progress)
        {
            // A new source is made per call, so the returned task owns it alone and cancelling one
            // task never affects another request issued through these extensions.
            CancellationTokenSource cts = new CancellationTokenSource();
            // The API receives this delegate rather than the token, so the API decides when to
            // check; each call throws only if cts has been cancelled by then, otherwise it returns
            // quietly.
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            // Null is the default so a missing reporter turns into a null progress argument for
            // the API instead of a delegate that would fail on a null target.
            Action<float> report = null;
            // Binding progress.Report as a method group captures this particular reporter, so
            // later values go to the instance given here.
            if (progress != null)
                report = progress.Report;

            // The Task is handed a function that receives its success callback; forwarding that
            // callback as success is how the response object reaches the task, while failures go
            // to ThrowOnError, which this partial class shares across all these wrappers.
            Task<WarVillageToTerritoryResponse> task = new Task<WarVillageToTerritoryResponse>(success => api.WarVillageToTerritory(
                villageId: villageId,
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            // cts exists only as a local, so attaching it here is the only way a caller can reach
            // it; without this line nothing could cancel the source and the cancel delegate would
            // never throw.
            task.Cancellation = cts;

            // Cancellation is set before this return, so the caller receives a task whose source
            // is already in place.
            return task;
        }

        /// <summary>
        /// Forwards with a null progress, which leaves report null in the full overload and passes
        /// no reporter to the API.
        /// </summary>
        public static Task<CancelQueueTerritoryResponse> CancelQueueTerritoryAsync(this APIInterface api, int villageId)
            => CancelQueueTerritoryAsync(api, villageId, progress: null);

        /// <summary>
        /// Same pattern as above: villageId passes through without range checks, and the response
        /// arrives as a CancelQueueTerritoryResponse through the success callback.
        /// </summary>
        public static Task<CancelQueueTerritoryResponse> CancelQueueTerritoryAsync(this APIInterface api, int villageId, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<CancelQueueTerritoryResponse> task = new Task<CancelQueueTerritoryResponse>(success => api.CancelQueueTerritory(
                villageId: villageId,
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// Shorthand for the overload below with no progress reporting; the village id is passed on
        /// unchanged.
        /// </summary>
        public static Task<CancelWarQueueTerritoryResponse> CancelWarQueueTerritoryAsync(this APIInterface api, int villageId)
            => CancelWarQueueTerritoryAsync(api, villageId, progress: null);

        /// <summary>
        /// Identical wiring to the territory queue cancel above, differing only in the API method
        /// invoked and the response type the task yields.
        /// </summary>
        public static Task<CancelWarQueueTerritoryResponse> CancelWarQueueTerritoryAsync(this APIInterface api, int villageId, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<CancelWarQueueTerritoryResponse> task = new Task<CancelWarQueueTerritoryResponse>(success => api.CancelWarQueueTerritory(
                villageId: villageId,
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// Takes no request arguments besides the API, so only the progress choice separates this
        /// from the overload below.
        /// </summary>
        public static Task<GetDungeonResponse> GetDungeonAsync(this APIInterface api)
            => GetDungeonAsync(api, progress: null);

        /// <summary>
        /// The API call here has no id argument; it receives only the success callback, error
        /// handler, cancel check and optional reporter.
        /// </summary>
        public static Task<GetDungeonResponse> GetDungeonAsync(this APIInterface api, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<GetDungeonResponse> task = new Task<GetDungeonResponse>(success => api.GetDungeon(
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// Forwards dungeonId with a null progress reporter to the full overload.
        /// </summary>
        public static Task<GetDungeonSkillInfoResponse> GetDungeonSkillInfoAsync(this APIInterface api, int dungeonId)
            => GetDungeonSkillInfoAsync(api, dungeonId, progress: null);

        /// <summary>
        /// dungeonId is not checked here; whatever integer is supplied, including zero or negative
        /// values, reaches the API method as given.
        /// </summary>
        public static Task<GetDungeonSkillInfoResponse> GetDungeonSkillInfoAsync(this APIInterface api, int dungeonId, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<GetDungeonSkillInfoResponse> task = new Task<GetDungeonSkillInfoResponse>(success => api.GetDungeonSkillInfo(
                dungeonId: dungeonId,
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// Shorthand without progress; the task yields a GetDungeonFloorOutlinesResponse once the
        /// API invokes success.
        /// </summary>
        public static Task<GetDungeonFloorOutlinesResponse> GetDungeonFloorOutlinesAsync(this APIInterface api, int dungeonId)
            => GetDungeonFloorOutlinesAsync(api, dungeonId, progress: null);

        /// <summary>
        /// Same construction as the other wrappers: a fresh source, a throwing cancel delegate, an
        /// optional reporter, then the source attached to the task.
        /// </summary>
        public static Task<GetDungeonFloorOutlinesResponse> GetDungeonFloorOutlinesAsync(this APIInterface api, int dungeonId, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<GetDungeonFloorOutlinesResponse> task = new Task<GetDungeonFloorOutlinesResponse>(success => api.GetDungeonFloorOutlines(
                dungeonId: dungeonId,
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// Takes both dungeonId and floorNumber, which are forwarded in that order together with a
        /// null reporter.
        /// </summary>
        public static Task<GetDungeonFloorResponse> GetDungeonFloorAsync(this APIInterface api, int dungeonId, int floorNumber)
            => GetDungeonFloorAsync(api, dungeonId, floorNumber, progress: null);

        /// <summary>
        /// Both integers reach the API by named arguments, so the order of the API method's own
        /// parameters does not matter for this call.
        /// </summary>
        public static Task<GetDungeonFloorResponse> GetDungeonFloorAsync(this APIInterface api, int dungeonId, int floorNumber, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<GetDungeonFloorResponse> task = new Task<GetDungeonFloorResponse>(success => api.GetDungeonFloor(
                dungeonId: dungeonId,
                floorNumber: floorNumber,
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// Same argument pair as the floor call above, ending in GetDungeonAreas instead, with no
        /// progress reporter.
        /// </summary>
        public static Task<GetDungeonAreasResponse> GetDungeonAreasAsync(this APIInterface api, int dungeonId, int floorNumber)
            => GetDungeonAreasAsync(api, dungeonId, floorNumber, progress: null);

        /// <summary>
        /// The floor and areas wrappers differ only in which API method they invoke and the
        /// response type they yield.
        /// </summary>
        public static Task<GetDungeonAreasResponse> GetDungeonAreasAsync(this APIInterface api, int dungeonId, int floorNumber, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<GetDungeonAreasResponse> task = new Task<GetDungeonAreasResponse>(success => api.GetDungeonAreas(
                dungeonId: dungeonId,
                floorNumber: floorNumber,
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// No request arguments; forwards with a null reporter.
        /// </summary>
        public static Task<GetDungeonCardCharacterResponse> GetDungeonCardCharacterAsync(this APIInterface api)
            => GetDungeonCardCharacterAsync(api, progress: null);

        /// <summary>
        /// Mirrors GetDungeonAsync: the API call receives only the callbacks, and the result
        /// arrives as a GetDungeonCardCharacterResponse.
        /// </summary>
        public static Task<GetDungeonCardCharacterResponse> GetDungeonCardCharacterAsync(this APIInterface api, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<GetDungeonCardCharacterResponse> task = new Task<GetDungeonCardCharacterResponse>(success => api.GetDungeonCardCharacter(
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// Forwards dungeonReportId with no progress reporting.
        /// </summary>
        public static Task<SeeDungeonReportResponse> SeeDungeonReportAsync(this APIInterface api, int dungeonReportId)
            => SeeDungeonReportAsync(api, dungeonReportId, progress: null);

        /// <summary>
        /// The report id goes to the API untouched; this wrapper does not check that the report
        /// exists or belongs to any dungeon.
        /// </summary>
        public static Task<SeeDungeonReportResponse> SeeDungeonReportAsync(this APIInterface api, int dungeonReportId, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<SeeDungeonReportResponse> task = new Task<SeeDungeonReportResponse>(success => api.SeeDungeonReport(
                dungeonReportId: dungeonReportId,
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// cardId is an enumerable of nullable ints, so individual entries may be null; it is
        /// handed on as the same reference with no reporter.
        /// </summary>
        public static Task<SetDungeonUnitCardCharacterResponse> SetDungeonUnitCardCharacterAsync(this APIInterface api, int unitId, IEnumerable<int?> cardId)
            => SetDungeonUnitCardCharacterAsync(api, unitId, cardId, progress: null);

        /// <summary>
        /// This wrapper does not enumerate, copy or validate cardId; an empty sequence or null
        /// entries reach SetDungeonUnitCardCharacter exactly as supplied.
        /// </summary>
        public static Task<SetDungeonUnitCardCharacterResponse> SetDungeonUnitCardCharacterAsync(this APIInterface api, int unitId, IEnumerable<int?> cardId, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<SetDungeonUnitCardCharacterResponse> task = new Task<SetDungeonUnitCardCharacterResponse>(success => api.SetDungeonUnitCardCharacter(
                unitId: unitId,
                cardId: cardId,
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// Three ids are forwarded here: dungeon, unit and hunt time, together with a null
        /// reporter.
        /// </summary>
        public static Task<HuntDungeonResponse> HuntDungeonAsync(this APIInterface api, int dungeonId, int unitId, int huntTimeId)
            => HuntDungeonAsync(api, dungeonId, unitId, huntTimeId, progress: null);

        /// <summary>
        /// All three integers go to HuntDungeon by name, so a caller swapping unitId and huntTimeId
        /// would not be caught here.
        /// </summary>
        public static Task<HuntDungeonResponse> HuntDungeonAsync(this APIInterface api, int dungeonId, int unitId, int huntTimeId, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<HuntDungeonResponse> task = new Task<HuntDungeonResponse>(success => api.HuntDungeon(
                dungeonId: dungeonId,
                unitId: unitId,
                huntTimeId: huntTimeId,
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// Takes a queueId, unlike the territory cancels that take a village id; forwards with no
        /// reporter.
        /// </summary>
        public static Task<CancelQueueDungeonResponse> CancelQueueDungeonAsync(this APIInterface api, int queueId)
            => CancelQueueDungeonAsync(api, queueId, progress: null);

        /// <summary>
        /// The queue id reaches CancelQueueDungeon as given; this wrapper adds only the callback,
        /// cancellation and progress plumbing.
        /// </summary>
        public static Task<CancelQueueDungeonResponse> CancelQueueDungeonAsync(this APIInterface api, int queueId, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<CancelQueueDungeonResponse> task = new Task<CancelQueueDungeonResponse>(success => api.CancelQueueDungeon(
                queueId: queueId,
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// No arguments besides the API itself; forwards with a null reporter.
        /// </summary>
        public static Task<ReduceTimeDungeonHuntResponse> ReduceTimeDungeonHuntAsync(this APIInterface api)
            => ReduceTimeDungeonHuntAsync(api, progress: null);

        /// <summary>
        /// ReduceTimeDungeonHunt takes no id here, in contrast to the area version further down,
        /// which takes a queueId.
        /// </summary>
        public static Task<ReduceTimeDungeonHuntResponse> ReduceTimeDungeonHuntAsync(this APIInterface api, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<ReduceTimeDungeonHuntResponse> task = new Task<ReduceTimeDungeonHuntResponse>(success => api.ReduceTimeDungeonHunt(
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// The route list is passed as an IEnumerable&lt;int&gt;, so callers may supply any
        /// sequence; forwarded with no reporter.
        /// </summary>
        public static Task<HuntAreaDungeonResponse> HuntAreaDungeonAsync(this APIInterface api, int dungeonId, int floorNumber, IEnumerable<int> routeAreaIdList, int unitId)
            => HuntAreaDungeonAsync(api, dungeonId, floorNumber, routeAreaIdList, unitId, progress: null);

        /// <summary>
        /// routeAreaIdList is handed on as the same reference without being enumerated here, so a
        /// lazy sequence is evaluated, if at all, inside the API call.
        /// </summary>
        public static Task<HuntAreaDungeonResponse> HuntAreaDungeonAsync(this APIInterface api, int dungeonId, int floorNumber, IEnumerable<int> routeAreaIdList, int unitId, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<HuntAreaDungeonResponse> task = new Task<HuntAreaDungeonResponse>(success => api.HuntAreaDungeon(
                dungeonId: dungeonId,
                floorNumber: floorNumber,
                routeAreaIdList: routeAreaIdList,
                unitId: unitId,
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// Cancels an area-dungeon queue entry by queueId; shorthand with no progress reporting.
        /// </summary>
        public static Task<CancelQueueAreaDungeonResponse> CancelQueueAreaDungeonAsync(this APIInterface api, int queueId)
            => CancelQueueAreaDungeonAsync(api, queueId, progress: null);

        /// <summary>
        /// Same wiring as CancelQueueDungeonAsync, invoking CancelQueueAreaDungeon and yielding its
        /// own response type.
        /// </summary>
        public static Task<CancelQueueAreaDungeonResponse> CancelQueueAreaDungeonAsync(this APIInterface api, int queueId, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<CancelQueueAreaDungeonResponse> task = new Task<CancelQueueAreaDungeonResponse>(success => api.CancelQueueAreaDungeon(
                queueId: queueId,
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// Forwards dungeonId with no reporter; the result is a GetAreaDungeonReportsResponse.
        /// </summary>
        public static Task<GetAreaDungeonReportsResponse> GetAreaDungeonReportsAsync(this APIInterface api, int dungeonId)
            => GetAreaDungeonReportsAsync(api, dungeonId, progress: null);

        /// <summary>
        /// dungeonId reaches the API unchanged; any filtering of the reports happens outside this
        /// method.
        /// </summary>
        public static Task<GetAreaDungeonReportsResponse> GetAreaDungeonReportsAsync(this APIInterface api, int dungeonId, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<GetAreaDungeonReportsResponse> task = new Task<GetAreaDungeonReportsResponse>(success => api.GetAreaDungeonReports(
                dungeonId: dungeonId,
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// Area version of the time reduction, keyed by a queue id rather than taking no arguments.
        /// </summary>
        public static Task<ReduceTimeAreaDungeonHuntResponse> ReduceTimeAreaDungeonHuntAsync(this APIInterface api, int queueId)
            => ReduceTimeAreaDungeonHuntAsync(api, queueId, progress: null);

        /// <summary>
        /// queueId is passed straight to ReduceTimeAreaDungeonHunt; cancel and progress are handled
        /// as in the other wrappers.
        /// </summary>
        public static Task<ReduceTimeAreaDungeonHuntResponse> ReduceTimeAreaDungeonHuntAsync(this APIInterface api, int queueId, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<ReduceTimeAreaDungeonHuntResponse> task = new Task<ReduceTimeAreaDungeonHuntResponse>(success => api.ReduceTimeAreaDungeonHunt(
                queueId: queueId,
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }

        /// <summary>
        /// Takes no request arguments; forwards with a null reporter.
        /// </summary>
        public static Task<GetDuelResponse> GetDuelAsync(this APIInterface api)
            => GetDuelAsync(api, progress: null);

        /// <summary>
        /// Ends the file with the same construction as the rest: the duel response reaches the task
        /// through the success callback, and the task carries its own cancellation source.
        /// </summary>
        public static Task<GetDuelResponse> GetDuelAsync(this APIInterface api, IProgress<float> progress)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;

            Task<GetDuelResponse> task = new Task<GetDuelResponse>(success => api.GetDuel(
                success: success,
                error: ThrowOnError,
                cancel: throwIfCancellationRequested,
                progress: report));
            task.Cancellation = cts;

            return task;
        }
    }
}
