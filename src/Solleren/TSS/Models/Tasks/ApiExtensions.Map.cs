/*
 * Adapts callback-style calls on APIInterface into Solleren.IteratorTasks Task objects, with one
 * extension wrapper per remote operation. Each full overload creates a fresh cancellation source
 * and wraps its token check in a closure. It also turns an optional progress object into a float
 * callback, then hands these, the task's success callback and the class's ThrowOnError handler to
 * the matching api method. The created task gets the same cancellation source, so cancelling
 * through the task reaches the check the api call runs. Most operations also have a shorter
 * overload that forwards a null progress, which leaves the progress callback null.
 */
using System;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
namespace Solleren.TSS.Models.Tasks {
    public static partial class ApiExtensions {
        /// <summary>
        /// Wraps api.ReturnWarTroopsNow and forwards queueId unchanged. The task's result type
        /// matches the response type the api hands to the success callback. Callers that want no
        /// progress pass null for progress.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.ReturnWarTroopsNowResponse> ReturnWarTroopsNowAsync(this APIInterface api, int queueId, Solleren.IteratorTasks.IProgress<float> progress) {
            // A new source is created on every call, so cancelling one returned task does not
            // touch the cancellation state of any other wrapper's call.
            var cts = new CancellationTokenSource();
            // The closure reads cts when it is invoked, not when it is created. The api can call
            // it as often as it likes during the request, and it throws only once the source has
            // been cancelled. This is how cancelling cts reaches the api call.
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            // Stays null when no progress object is given, so the api receives a null progress
            // callback rather than a no-op. When progress is given, the method group binds that
            // object's Report.
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            // The constructor receives a function of the task's own success callback. The api call
            // is made with that callback, which is how the response gets back to this task, while
            // failures are routed to ThrowOnError instead.
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.ReturnWarTroopsNowResponse>(
                success =>
                    api.ReturnWarTroopsNow(queueId, success, ThrowOnError, throwIfCancellationRequested, report));
            // Assigned after construction, which is still in time because the lambda above
            // captured the variable cts. The task's Cancellation and the closure's check therefore
            // share one source. Without this line, callers would have no handle through the task
            // to cancel the call.
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Convenience overload that forwards with progress set to null, so the full overload
        /// leaves report null and the api gets no progress callback.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.ReturnReinforceTroopsWaitingResponse> ReturnReinforceTroopsWaitingAsync(this APIInterface api, int unitId) {
            return ReturnReinforceTroopsWaitingAsync(api, unitId, null);
        }

        /// <summary>
        /// Same shape as the other wrappers, forwarding unitId to api.ReturnReinforceTroopsWaiting.
        /// The id is not checked here, so zero or negative values reach the api as given.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.ReturnReinforceTroopsWaitingResponse> ReturnReinforceTroopsWaitingAsync(this APIInterface api, int unitId, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.ReturnReinforceTroopsWaitingResponse>(
                success =>
                    api.ReturnReinforceTroopsWaiting(unitId, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Like the other short forms, this overload adds no state of its own; the cancellation
        /// source and closures are all built in the full overload.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.ReturnWarReinforceTroopsWaitingResponse> ReturnWarReinforceTroopsWaitingAsync(this APIInterface api, int unitId) {
            return ReturnWarReinforceTroopsWaitingAsync(api, unitId, null);
        }

        /// <summary>
        /// Differs from the plain reinforce wrapper only in the api method it calls and the
        /// response type of the task; unitId travels the same way.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.ReturnWarReinforceTroopsWaitingResponse> ReturnWarReinforceTroopsWaitingAsync(this APIInterface api, int unitId, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.ReturnWarReinforceTroopsWaitingResponse>(
                success =>
                    api.ReturnWarReinforceTroopsWaiting(unitId, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Forwards unitId with a null progress to the full overload below.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.ReturnStrifeReinforceTroopsWaitingResponse> ReturnStrifeReinforceTroopsWaitingAsync(this APIInterface api, int unitId) {
            return ReturnStrifeReinforceTroopsWaitingAsync(api, unitId, null);
        }

        /// <summary>
        /// Each call builds its own closures, so the report delegate captured here refers only to
        /// this call's progress object.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.ReturnStrifeReinforceTroopsWaitingResponse> ReturnStrifeReinforceTroopsWaitingAsync(this APIInterface api, int unitId, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.ReturnStrifeReinforceTroopsWaitingResponse>(
                success =>
                    api.ReturnStrifeReinforceTroopsWaiting(unitId, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Example: FinishConstructionNowAsync(api, 5) calls the full overload with (api, 5, null).
        /// That overload sets report to null and ends in api.FinishConstructionNow(5, success,
        /// ThrowOnError, throwIfCancellationRequested, null).
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.FinishConstructionNowResponse> FinishConstructionNowAsync(this APIInterface api, int villageId) {
            return FinishConstructionNowAsync(api, villageId, null);
        }

        /// <summary>
        /// villageId is the only request argument. As in every wrapper here, the trailing callbacks
        /// follow in the order success, error handler, cancellation check, progress.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.FinishConstructionNowResponse> FinishConstructionNowAsync(this APIInterface api, int villageId, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.FinishConstructionNowResponse>(
                success =>
                    api.FinishConstructionNow(villageId, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// villageName is passed on without trimming or a null check, so null or empty names reach
        /// api.SetVillageName as they are.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.SetVillageNameResponse> SetVillageNameAsync(this APIInterface api, int villageId, string villageName) {
            return SetVillageNameAsync(api, villageId, villageName, null);
        }

        /// <summary>
        /// The request arguments precede the callbacks in the same order as this method's
        /// parameters: villageId first, then villageName.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.SetVillageNameResponse> SetVillageNameAsync(this APIInterface api, int villageId, string villageName, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.SetVillageNameResponse>(
                success =>
                    api.SetVillageName(villageId, villageName, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// CheckNewInfo takes no request arguments, so this overload only supplies the null
        /// progress.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.CheckNewInfoResponse> CheckNewInfoAsync(this APIInterface api) {
            return CheckNewInfoAsync(api, null);
        }

        /// <summary>
        /// With no request data, the api call receives nothing but the four callbacks built here.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.CheckNewInfoResponse> CheckNewInfoAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.CheckNewInfoResponse>(
                success =>
                    api.CheckNewInfo(success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Like CheckNewInfoAsync, this forwards only a null progress, because the operation has no
        /// request arguments.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetUserPrefsResponse> GetUserPrefsAsync(this APIInterface api) {
            return GetUserPrefsAsync(api, null);
        }

        /// <summary>
        /// The api call carries only callbacks, and the returned task is typed by
        /// GetUserPrefsResponse.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetUserPrefsResponse> GetUserPrefsAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetUserPrefsResponse>(
                success =>
                    api.GetUserPrefs(success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// partialUpdate is a nullable bool, and null is not replaced with a default here. The api
        /// sees null, true or false exactly as passed.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.SetUserPrefsResponse> SetUserPrefsAsync(this APIInterface api, string data, System.Nullable<bool> partialUpdate) {
            return SetUserPrefsAsync(api, data, partialUpdate, null);
        }

        /// <summary>
        /// data is forwarded as a single string, with no parsing or checks done here.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.SetUserPrefsResponse> SetUserPrefsAsync(this APIInterface api, string data, System.Nullable<bool> partialUpdate, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.SetUserPrefsResponse>(
                success =>
                    api.SetUserPrefs(data, partialUpdate, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// sideLength is nullable and forwarded as is. For example, GetMapAsync(api, 10, 20, null)
        /// ends in api.GetMap(10, 20, null, success, ThrowOnError, throwIfCancellationRequested,
        /// null), with both nulls untouched.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetMapResponse> GetMapAsync(this APIInterface api, int mapX, int mapY, System.Nullable<int> sideLength) {
            return GetMapAsync(api, mapX, mapY, sideLength, null);
        }

        /// <summary>
        /// mapX and mapY are passed without range checks, so any int, including a negative one,
        /// reaches the api.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetMapResponse> GetMapAsync(this APIInterface api, int mapX, int mapY, System.Nullable<int> sideLength, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetMapResponse>(
                success =>
                    api.GetMap(mapX, mapY, sideLength, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Takes the same arguments as GetMapAsync; only the api method and the response type
        /// differ.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetWarMapResponse> GetWarMapAsync(this APIInterface api, int mapX, int mapY, System.Nullable<int> sideLength) {
            return GetWarMapAsync(api, mapX, mapY, sideLength, null);
        }

        /// <summary>
        /// The api call keeps the parameter order mapX, mapY, sideLength, followed by the usual
        /// four callbacks.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetWarMapResponse> GetWarMapAsync(this APIInterface api, int mapX, int mapY, System.Nullable<int> sideLength, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetWarMapResponse>(
                success =>
                    api.GetWarMap(mapX, mapY, sideLength, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Third map variant, forwarding the same three arguments with a null progress.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetStrifeMapResponse> GetStrifeMapAsync(this APIInterface api, int mapX, int mapY, System.Nullable<int> sideLength) {
            return GetStrifeMapAsync(api, mapX, mapY, sideLength, null);
        }

        /// <summary>
        /// Like the other map wrappers, nothing here validates coordinates or sideLength before
        /// GetStrifeMap is called.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetStrifeMapResponse> GetStrifeMapAsync(this APIInterface api, int mapX, int mapY, System.Nullable<int> sideLength, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetStrifeMapResponse>(
                success =>
                    api.GetStrifeMap(mapX, mapY, sideLength, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// ix and iy are forwarded in that order, and no conversion between coordinate systems is
        /// done here.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetMapOutlineResponse> GetMapOutlineAsync(this APIInterface api, int ix, int iy) {
            return GetMapOutlineAsync(api, ix, iy, null);
        }

        /// <summary>
        /// The outline request carries only ix and iy ahead of the callbacks. The returned task's
        /// Cancellation is the same source the api's cancellation check reads.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetMapOutlineResponse> GetMapOutlineAsync(this APIInterface api, int ix, int iy, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetMapOutlineResponse>(
                success =>
                    api.GetMapOutline(ix, iy, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Same arguments as GetMapOutlineAsync, routed to the war outline call instead.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetWarMapOutlineResponse> GetWarMapOutlineAsync(this APIInterface api, int ix, int iy) {
            return GetWarMapOutlineAsync(api, ix, iy, null);
        }

        /// <summary>
        /// Forwards ix and iy unchanged to api.GetWarMapOutline.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetWarMapOutlineResponse> GetWarMapOutlineAsync(this APIInterface api, int ix, int iy, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetWarMapOutlineResponse>(
                success =>
                    api.GetWarMapOutline(ix, iy, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Short form of the strife outline wrapper, with progress fixed to null.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetStrifeMapOutlineResponse> GetStrifeMapOutlineAsync(this APIInterface api, int ix, int iy) {
            return GetStrifeMapOutlineAsync(api, ix, iy, null);
        }

        /// <summary>
        /// The last of the three outline wrappers, identical to the others apart from the api
        /// method and the response type.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetStrifeMapOutlineResponse> GetStrifeMapOutlineAsync(this APIInterface api, int ix, int iy, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetStrifeMapOutlineResponse>(
                success =>
                    api.GetStrifeMapOutline(ix, iy, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// requireNotification is a plain bool, so unlike the nullable arguments elsewhere it
        /// always reaches the api as true or false.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetBaseCaptureListResponse> GetBaseCaptureListAsync(this APIInterface api, bool requireNotification) {
            return GetBaseCaptureListAsync(api, requireNotification, null);
        }

        /// <summary>
        /// The flag is the only request argument before the callbacks.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetBaseCaptureListResponse> GetBaseCaptureListAsync(this APIInterface api, bool requireNotification, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetBaseCaptureListResponse>(
                success =>
                    api.GetBaseCaptureList(requireNotification, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// mapPos is handed to the api as given. Nothing here reads or checks its fields, and a
        /// null value, if Position allows one, is passed on.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetBaseCaptureDetailResponse> GetBaseCaptureDetailAsync(this APIInterface api, Solleren.TSS.RPC.Position mapPos) {
            return GetBaseCaptureDetailAsync(api, mapPos, null);
        }

        /// <summary>
        /// Forwards mapPos to api.GetBaseCaptureDetail along with the usual four callbacks.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetBaseCaptureDetailResponse> GetBaseCaptureDetailAsync(this APIInterface api, Solleren.TSS.RPC.Position mapPos, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetBaseCaptureDetailResponse>(
                success =>
                    api.GetBaseCaptureDetail(mapPos, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// Same mapPos argument as the detail query, but routed to RegisterBaseCapture.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.RegisterBaseCaptureResponse> RegisterBaseCaptureAsync(this APIInterface api, Solleren.TSS.RPC.Position mapPos) {
            return RegisterBaseCaptureAsync(api, mapPos, null);
        }

        /// <summary>
        /// Registering goes through the same wrapper shape as the queries. Cancelling the returned
        /// task's source makes the api's next cancellation check throw.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.RegisterBaseCaptureResponse> RegisterBaseCaptureAsync(this APIInterface api, Solleren.TSS.RPC.Position mapPos, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.RegisterBaseCaptureResponse>(
                success =>
                    api.RegisterBaseCapture(mapPos, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// baseCaptureId is forwarded without checks, so any int reaches the delete call.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.DeleteBaseCaptureResponse> DeleteBaseCaptureAsync(this APIInterface api, int baseCaptureId) {
            return DeleteBaseCaptureAsync(api, baseCaptureId, null);
        }

        /// <summary>
        /// The last wrapper follows the same steps as all the others: a fresh source, the check
        /// closure, the optional progress callback, then the api call with the task's success
        /// callback.
        /// </summary>
        public static Solleren.IteratorTasks.Task<Solleren.TSS.RPC.DeleteBaseCaptureResponse> DeleteBaseCaptureAsync(this APIInterface api, int baseCaptureId, Solleren.IteratorTasks.IProgress<float> progress) {
            var cts = new CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if(progress != null) report = progress.Report;
            var task = new Solleren.IteratorTasks.Task<Solleren.TSS.RPC.DeleteBaseCaptureResponse>(
                success =>
                    api.DeleteBaseCapture(baseCaptureId, success, ThrowOnError, throwIfCancellationRequested, report));
            task.Cancellation = cts;
            return task;
        }
    }
}
