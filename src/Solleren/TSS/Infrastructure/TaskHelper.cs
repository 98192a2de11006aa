/*
 * Task helpers built on a Unity WaitForSeconds coroutine: a plain wait task, and extensions that
 * chain a wait onto an existing task through ContinueWithTask.
 */
using System.Collections;
using UnityEngine;

using Solleren.IteratorTasks;

namespace Solleren.TSS.Infrastructure {
	public static class TaskHelper {
		static IEnumerator Wait( float wait ) {
			yield return new WaitForSeconds( wait );
		}

		public static Task CreateWaitTask( float second ) {
			return new Task( Wait( second ) );
		}

		public static Task WithDelay( this Task t, float second ) {
			return t.ContinueWithTask( () =>
			{
				return CreateWaitTask( second );
			} );
		}

		public static Task<T> WithDelay<T>( this Task<T> t, float second ) {
			return t.ContinueWithTask( () =>
			{
				// The wait task is mapped back to t.Result, so the delayed task yields the
				// original value; e.g. a Task<int> giving 5 with a delay of 2 still gives 5.
				return CreateWaitTask( second ).Select(() => t.Result);
			} );
		}
	}
}
