using System;

namespace Solleren.IteratorTasks
{
    /// <summary>
    /// Reports progress of type T.
    /// </summary>
    public interface IProgress<T>
    {
        /// <summary>
        ///     Reports a change in the progress (e.g., 50% complete, "Connected", 10kb/50kb at 5kb/s).
        /// </summary>
        void Report(T value);
    }
}
