/*
 * Adapts the callback-style dungeon status call on the API object into a Task, passing progress,
 * cancellation checks and error handling into that call.
 */
using System;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{
	using Solleren.IteratorTasks;
	public static partial class ApiExtensions
	{
		public static Task<GetAllianceMemberDungeonStatusListResponse> GetAllianceMemberDungeonStatusListAsync(this APIInterface api)
		{
			// Runs with no progress reporting.
			return GetAllianceMemberDungeonStatusListAsync(api, null);			
		}
		
		public static Task<GetAllianceMemberDungeonStatusListResponse> GetAllianceMemberDungeonStatusListAsync(this APIInterface api, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			// The API call gets this check, which throws once the source attached below as the
			// task's Cancellation is cancelled.
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			
			// A null progress yields a null reporter.
			Action<float> report = progress == null ? null : new Action<float>(progress.Report);
			
			var task = new Task<GetAllianceMemberDungeonStatusListResponse>(success => {			
				return api.GetAllianceMemberDungeonStatusList(success, ThrowOnError, throwIfCancellationRequested, report);			
			});
			
			task.Cancellation = cts;
			return task;
		}
	}
}
