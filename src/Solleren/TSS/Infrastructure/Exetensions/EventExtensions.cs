/*
 * Subscribes a handler to a public event found by name through reflection and returns a disposable
 * that unsubscribes it.
 */
using System;
using System.Reflection;

namespace Solleren.TSS.Infrastructure.Exetensions {
	public static class EventExtensions {
		public static IDisposable Subscribe( this object target, string eventName, Delegate handler ) {
			Type t = target.GetType();
			// GetEvent returns null for an unknown name, so AddEventHandler then throws a
			// NullReferenceException.
			EventInfo e = t.GetEvent( eventName );
			e.AddEventHandler( target, handler );
			return new EventRemover( target, e, handler );
		}
	}
}
