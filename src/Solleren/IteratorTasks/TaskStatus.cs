namespace Solleren.IteratorTasks
{
    /// <summary>
     /// The status of the Task.
    /// </summary>
    public enum TaskStatus
    {
        /// <summary>
        /// State flag indicating that the Task has been created but not started yet.
        /// </summary>
        Created = 0,
        /// <summary>
        /// State flag indicating that the Task is running.
        /// </summary>
        Running = 1,
        /// <summary>
        /// State flag indicating that the Task is completed. (Success processing)
        /// </summary>
        RanToCompletion = 2,
        /// <summary>
        /// State flag indicating that the Task has been canceled (Cancel processing).
        /// </summary>
        Canceled = 3,
        /// <summary>
        /// A state flag indicating that the Task failed because some exception occurred.
        /// </summary>
        Faulted = 4
    }
}
