/*
 * Disposable that runs a stored removal action; the reflection constructor builds one that removes
 * a given handler from an event on a target.
 */
using System;
using System.Reflection;

namespace Solleren.TSS.Infrastructure {
	public class EventRemover : IDisposable {
		Action _remover;

		public EventRemover( Action remover ) {
			_remover = remover;
		}

		public EventRemover( object target, EventInfo e, Delegate handler ) {
			_remover = () => e.RemoveEventHandler( target, handler );
		}

		public void Dispose() {
			_remover.Invoke();
		}
	}
}
