/*
 * A single-subscriber event. Subscribe replaces any earlier callback instead of adding to it,
 * Clear removes it, and RaiseEvent invokes the callback only if one is set.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models.Effects;

namespace Solleren.TSS.Models
{
	public class EventSource<TArg> : IEventSource<TArg>
	{
		private Action<TArg> _callback;

		public void Subscribe(Action<TArg> callback)
		{
			_callback = callback;
		}

		public void Clear()
		{
			_callback = null;
		}

		/// <summary>
		/// イベントを発生させる
		/// </summary>
		public void RaiseEvent(TArg arg)
		{
			// The local copy keeps the null check and the call on the same delegate, even if Clear
			// runs in between.
			var callback = _callback;
			if (callback != null)
				callback(arg);
		}
	}
}
