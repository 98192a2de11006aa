using System;
using System.Collections;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// A loading routine (EntitySet.LoadIfInvalid and the like) run as a task.
	/// </summary>
	public static class EnumeratorTaskExtensions
	{
		/// <summary>
		/// The routine as a task, with callback run when it completes.
		/// </summary>
		public static Task OnComplete(this IEnumerator routine, Action<Task> callback)
		{
			return new Task(routine).OnComplete(callback);
		}
	}
}
