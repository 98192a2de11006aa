/*
 * Collects IDisposables and disposes them in insertion order, then empties the list so a second
 * Dispose does nothing. Null items are dropped on Add, and actions are wrapped in ActionDisposer,
 * which throws on null.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Solleren.TSS.Infrastructure {
	public class Disposer : IDisposable, IEnumerable<IDisposable> {
		List<IDisposable> _items = new List<IDisposable>();

		public Disposer() {
		}

		public Disposer( IDisposable item ) {
			Add( item );
		}

		public Disposer( Action onDispose )
			: this( new ActionDisposer( onDispose ) ) {
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

		public void Add( IDisposable item ) {
			if( item != null ) {
				_items.Add( item );
			}
		}

		public void Add( Action onDispose ) {
			Add( new ActionDisposer( onDispose ) );
		}

		/// <summary>
		/// If an item throws, later items are not disposed and the list is not cleared.
		/// </summary>
		public void Dispose() {
			foreach( IDisposable item in _items )
				item.Dispose();
			_items.Clear();
		}

		public IEnumerator<IDisposable> GetEnumerator() {
			return _items.GetEnumerator();
		}
	}

}
