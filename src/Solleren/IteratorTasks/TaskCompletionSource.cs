namespace Solleren.IteratorTasks
{
    /// <summary>
    /// Gives a task that completes when SetResult is called.
    /// </summary>
    public class TaskCompletionSource<T>
    {
        private readonly Task<T> _task = Task<T>.Pending();

        public Task<T> Task
        {
            get { return _task; }
        }

        /// <summary>
        /// Completes the task with the result. Throws if it has already completed.
        /// </summary>
        public void SetResult(T result)
        {
            _task.SetResult(result);
        }
    }
}
