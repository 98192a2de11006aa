using System;
using System.Collections;

namespace Solleren.IteratorTasks
{
    /// <summary>
    /// A task that gives a result: its routine hands the result to the callback it is given.
    /// </summary>
    public class Task<T> : Task
    {
        private T _result;

        private Task()
        {
        }

        /// <summary>
        /// A task that runs the routine; the routine passes the result to its callback.
        /// </summary>
        public Task(Func<Action<T>, IEnumerator> routine)
        {
            SetRoutine(() => routine(value => _result = value));
        }

        /// <summary>
        /// The result (the default value until the routine has given it).
        /// </summary>
        public T Result
        {
            get { return _result; }
        }

        /// <summary>
        /// Calls the callback when the task ends (at once if it has ended). Returns this task.
        /// </summary>
        public Task<T> OnComplete(Action<Task<T>> callback)
        {
            base.OnComplete(t => callback(this));
            return this;
        }

        /// <summary>
        /// A task that runs this one and then gives the selector's value for the result; an
        /// error of this one is passed on instead.
        /// </summary>
        public Task<U> Select<U>(Func<T, U> selector)
        {
            return Select(() => selector(_result));
        }

        internal static Task<T> FromResult(T value)
        {
            var task = new Task<T>();
            task.SetResult(value);
            return task;
        }

        /// <summary>
        /// A task that completes only through SetResult.
        /// </summary>
        internal static Task<T> Pending()
        {
            return new Task<T>();
        }

        internal void SetResult(T value)
        {
            _result = value;
            Complete();
        }
    }
}
