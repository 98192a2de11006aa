/*
 * Wraps an action as an IDisposable; each Dispose call runs it again, and a null action is
 * rejected at construction.
 */
using System;

namespace Solleren.TSS.Infrastructure {
	public class ActionDisposer : IDisposable {
		private Action _onDispose;

		public ActionDisposer( Action onDispose ) {
			if( onDispose == null ) throw new ArgumentNullException();
			_onDispose = onDispose;
		}

		public void Dispose() {
			_onDispose.Invoke();
		}
	}
}
