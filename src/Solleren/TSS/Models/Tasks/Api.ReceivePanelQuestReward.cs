/*
 * Wraps the reward claim for one quest id in a Task, passing the id along with the success, error,
 * cancellation and progress callbacks to the API call.
 */
using System;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{
	using Solleren.IteratorTasks;
	public static partial class ApiExtensions
	{
		public static Task<ReceivePanelQuestRewardResponse> ReceivePanelQuestRewardAsync(this APIInterface api, int questId, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			
			// With no progress object the reporter stays null, so nothing is bound to it.
			Action<float> report = progress == null ? null : new Action<float>(progress.Report);
			
			var task = new Task<ReceivePanelQuestRewardResponse>(success => {			
				return api.ReceivePanelQuestReward(questId, success, ThrowOnError, throwIfCancellationRequested, report);			
			});
			
			task.Cancellation = cts;
			return task;
		}
	}
}
