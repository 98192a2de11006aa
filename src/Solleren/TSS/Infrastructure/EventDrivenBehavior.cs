/*
 * Base MonoBehaviour that gathers cleanup actions, such as event unsubscriptions, and runs them
 * all when Unity destroys the object. Subclasses that override OnDestroy must call the base method
 * to keep this.
 */
using System;
using UnityEngine;

namespace Solleren.TSS.Infrastructure {
	public class EventDrivenBehavior : MonoBehaviour {
		Disposer _disposer = new Disposer();

		/// <summary>
		/// obj is captured so the action later receives it, e.g. x =&gt; x.Errored -= handler.
		/// </summary>
		protected void AddDisposable<T>( T obj, Action<T> onDispose ) {
			_disposer.Add( new EventRemover( () => onDispose.Invoke( obj ) ) );
		}

		protected void AddDisposable( Action onDispose ) {
			_disposer.Add( new EventRemover( onDispose ) );
		}

		protected void AddDisposable( IDisposable d ) {
			_disposer.Add( d );
		}

		protected void Dispose() {
			_disposer.Dispose();
		}

		protected virtual void OnDestroy() {
			Dispose();
		}

	}
}
