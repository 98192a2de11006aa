using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.IteratorTasks
{
    /// <summary>
    /// A task that runs an iterator routine one step per MoveNext.
    /// The one who starts it (a scheduler's coroutine) calls MoveNext until it returns false, and
    /// waits on Current between steps (null, a yield instruction such as WaitForSeconds, ...).
    /// In the routine, yield return of an IEnumerator runs it inline, and yield return of a Task
    /// waits for that task: a task not started yet is run by this one, a running one is waited on.
    /// An exception thrown by the routine ends the task with Error set.
    /// </summary>
    public class Task : IEnumerator
    {
        private Func<IEnumerator> _routineFactory;
        private readonly Stack<IEnumerator> _routines = new Stack<IEnumerator>();
        private Task _awaited;
        private bool _runsAwaited;
        private Action<Task> _completed;

        /// <summary>
        /// A task that completes only through Complete or Fail (see TaskCompletionSource).
        /// </summary>
        protected Task()
        {
        }

        /// <summary>
        /// A task that runs the routine.
        /// </summary>
        public Task(IEnumerator routine)
        {
            _routineFactory = () => routine;
        }

        /// <summary>
        /// A task that runs the routine the factory returns when the task starts.
        /// </summary>
        public Task(Func<IEnumerator> routine)
        {
            _routineFactory = routine;
        }

        /// <summary>
        /// The state of the task.
        /// </summary>
        public TaskStatus Status { get; private set; }

        /// <summary>
        /// True once the task ended (succeeded, failed or was canceled).
        /// </summary>
        public bool IsCompleted
        {
            get { return Status == TaskStatus.RanToCompletion || Status == TaskStatus.Faulted || Status == TaskStatus.Canceled; }
        }

        /// <summary>
        /// The exceptions that ended the task, or null.
        /// </summary>
        public AggregateException Error { get; private set; }

        public bool HasError
        {
            get { return Error != null; }
        }

        /// <summary>
        /// The source that Cancel signals. The routine checks its token itself.
        /// </summary>
        public CancellationTokenSource Cancellation { get; set; }

        /// <summary>
        /// Requests cancellation through Cancellation (nothing to signal when it is null).
        /// </summary>
        public void Cancel()
        {
            if (Cancellation != null)
            {
                Cancellation.Cancel();
            }
        }

        /// <summary>
        /// What the runner waits on before the next MoveNext.
        /// </summary>
        public object Current { get; private set; }

        /// <summary>
        /// Runs the routine up to its next wait. Returns false once the task has ended.
        /// </summary>
        public bool MoveNext()
        {
            if (IsCompleted)
            {
                return false;
            }
            if (Status == TaskStatus.Created)
            {
                Status = TaskStatus.Running;
                if (_routineFactory != null)
                {
                    _routines.Push(_routineFactory());
                }
            }
            try
            {
                while (true)
                {
                    if (_awaited != null)
                    {
                        if (!_awaited.IsCompleted)
                        {
                            if (!_runsAwaited)
                            {
                                Current = null;
                                return true;
                            }
                            if (_awaited.MoveNext())
                            {
                                Current = _awaited.Current;
                                return true;
                            }
                        }
                        _awaited = null;
                    }
                    if (_routines.Count == 0)
                    {
                        if (_routineFactory == null)
                        {
                            // completed from outside only
                            Current = null;
                            return !IsCompleted;
                        }
                        Complete();
                        return false;
                    }
                    var routine = _routines.Peek();
                    if (routine == null || !routine.MoveNext())
                    {
                        _routines.Pop();
                        continue;
                    }
                    var yielded = routine.Current;
                    var task = yielded as Task;
                    if (task != null)
                    {
                        _awaited = task;
                        _runsAwaited = task.Status == TaskStatus.Created;
                        continue;
                    }
                    var inner = yielded as IEnumerator;
                    if (inner != null)
                    {
                        _routines.Push(inner);
                        continue;
                    }
                    Current = yielded;
                    return true;
                }
            }
            catch (Exception e)
            {
                if (IsCompleted)
                {
                    // thrown by a completion callback
                    throw;
                }
                Fail(e);
                return false;
            }
        }

        /// <summary>
        /// Sets the routine of a task made with the protected constructor.
        /// </summary>
        protected void SetRoutine(Func<IEnumerator> routine)
        {
            _routineFactory = routine;
        }

        void IEnumerator.Reset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Ends the task successfully.
        /// </summary>
        protected void Complete()
        {
            End(TaskStatus.RanToCompletion, null);
        }

        /// <summary>
        /// Ends the task with the error (Canceled for an OperationCanceledException).
        /// </summary>
        protected void Fail(Exception error)
        {
            var errors = error as AggregateException;
            End(error is OperationCanceledException ? TaskStatus.Canceled : TaskStatus.Faulted,
                errors != null ? errors.Flatten() : new AggregateException(error));
        }

        private void End(TaskStatus status, AggregateException error)
        {
            if (IsCompleted)
            {
                throw new InvalidOperationException("The task has already completed.");
            }
            _routines.Clear();
            _awaited = null;
            Current = null;
            Error = error;
            Status = status;
            var completed = _completed;
            _completed = null;
            if (completed != null)
            {
                completed(this);
            }
        }

        /// <summary>
        /// Calls the callback when the task ends (at once if it has ended). Returns this task.
        /// </summary>
        public Task OnComplete(Action<Task> callback)
        {
            if (IsCompleted)
            {
                callback(this);
            }
            else
            {
                _completed += callback;
            }
            return this;
        }

        /// <summary>
        /// Calls the callback with every exception when the task ends with an error. Returns this task.
        /// </summary>
        public Task OnErrorAsOne(Action<IEnumerable<Exception>> callback)
        {
            return OnComplete(t =>
            {
                if (t.Error != null)
                {
                    callback(t.Error.InnerExceptions);
                }
            });
        }

        /// <summary>
        /// Calls the callback for each exception of type TException when the task ends with an
        /// error. Returns this task.
        /// </summary>
        public Task OnError<TException>(Action<TException> callback) where TException : Exception
        {
            return OnErrorAsOne(es =>
            {
                foreach (var e in es.OfType<TException>())
                {
                    callback(e);
                }
            });
        }

        /// <summary>
        /// A task that runs this one and then the action, whatever this one's outcome.
        /// </summary>
        public Task ContinueWith(Action action)
        {
            return new Task(ContinueWithRoutine(action));
        }

        private IEnumerator ContinueWithRoutine(Action action)
        {
            yield return this;
            action();
        }

        /// <summary>
        /// A task that runs this one and then the routine the function returns, whatever this one's outcome.
        /// </summary>
        public Task ContinueWith(Func<IEnumerator> routine)
        {
            return new Task(ContinueWithRoutine(routine));
        }

        private IEnumerator ContinueWithRoutine(Func<IEnumerator> routine)
        {
            yield return this;
            yield return routine();
        }

        /// <summary>
        /// A task that runs this one and then the task the function returns, whatever this one's
        /// outcome; it ends as that second task ends.
        /// </summary>
        public Task ContinueWithTask(Func<Task> next)
        {
            return new Task(ContinueWithTaskRoutine(next));
        }

        private IEnumerator ContinueWithTaskRoutine(Func<Task> next)
        {
            yield return this;
            var task = next();
            yield return task;
            if (task.Error != null)
            {
                throw task.Error;
            }
        }

        /// <summary>
        /// A task that runs this one and then the task the function returns, whatever this one's
        /// outcome; it ends with that second task's result or error.
        /// </summary>
        public Task<U> ContinueWithTask<U>(Func<Task<U>> next)
        {
            return new Task<U>(result => ContinueWithTaskRoutine(next, result));
        }

        private IEnumerator ContinueWithTaskRoutine<U>(Func<Task<U>> next, Action<U> result)
        {
            yield return this;
            var task = next();
            yield return task;
            if (task.Error != null)
            {
                throw task.Error;
            }
            result(task.Result);
        }

        /// <summary>
        /// A task that runs this one and then gives the selector's value; an error of this one
        /// is passed on instead.
        /// </summary>
        public Task<U> Select<U>(Func<U> selector)
        {
            return new Task<U>(result => SelectRoutine(selector, result));
        }

        private IEnumerator SelectRoutine<U>(Func<U> selector, Action<U> result)
        {
            yield return this;
            if (Error != null)
            {
                throw Error;
            }
            result(selector());
        }

        /// <summary>
        /// A task that has already completed.
        /// </summary>
        public static Task Empty()
        {
            var task = new Task();
            task.Complete();
            return task;
        }

        /// <summary>
        /// A task that has already completed with the value.
        /// </summary>
        public static Task<T> Return<T>(T value)
        {
            return Task<T>.FromResult(value);
        }

        /// <summary>
        /// A task that runs the tasks side by side and ends when all have ended, with the errors
        /// of all. The tasks not started yet are run by it; each step waits on the first wait
        /// that one of them yields.
        /// </summary>
        public static Task WhenAllTask(params Task[] tasks)
        {
            return new Task(() => WhenAllRoutine(tasks));
        }

        private static IEnumerator WhenAllRoutine(Task[] tasks)
        {
            var run = tasks.Where(t => t.Status == TaskStatus.Created).ToArray();
            while (true)
            {
                object wait = null;
                foreach (var task in run)
                {
                    if (task.MoveNext() && wait == null)
                    {
                        wait = task.Current;
                    }
                }
                if (tasks.All(t => t.IsCompleted))
                {
                    break;
                }
                yield return wait;
            }
            var errors = tasks.Where(t => t.Error != null).SelectMany(t => t.Error.InnerExceptions).ToList();
            if (errors.Count > 0)
            {
                throw new AggregateException(errors);
            }
        }
    }
}
