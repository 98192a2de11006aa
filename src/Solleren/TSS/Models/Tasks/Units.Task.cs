/*
 * Counts calls and invokes a stored action on a set call count: Run fires again every Interval
 * calls, while RunOnce fires a single time and then stays quiet until Reset clears the count.
 */
using System;

namespace Solleren.TSS.Models.Tasks
{
	public struct IntervalUpdater
	{
		private Action _action;
		private int _count;
		private int _interval;

		public IntervalUpdater(Action action)
		{
			_action = action;
			_count = 0;
			_interval = 1;
		}

		public  IntervalUpdater(Action action, int interval)
		{
			_action = action;
			_count = 0;
			_interval = interval;
		}

		public int Interval {
			get
			{
				return _interval;
			}

			set
			{
				_interval = value;
			}
		}

		/// <summary>
		/// With Interval 3, the first three calls only count up to 3, the fourth call fires and
		/// moves the count to 4, and later calls do nothing.
		/// </summary>
		public void RunOnce()
		{
			if (_count < Interval)
			{
				_count++;
				return;
			}
			else if (_count == Interval)
			{
				_action.Invoke();
				_count++;
			}
		}

		public void Run()
		{
			_count++;
			if (_count == Interval)
			{
				_action.Invoke();
				_count = 0;
			}
		}

		public void RunOnce(bool reset)
		{
			if (reset)
				Reset();
			else
				RunOnce();
		}

		public void Reset()
		{
			_count = 0;
		}

		/// <summary>
		/// Sets the count to Interval - 1 so that the next Run call fires.
		/// </summary>
		public void ResetJustBeforeInterval()
		{
			_count = Interval - 1; 
		}
	}
}
