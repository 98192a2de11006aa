using System;

namespace Solleren.IteratorTasks
{
    /// <summary>
    /// Lets a routine see whether its CancellationTokenSource was canceled.
    /// </summary>
    public struct CancellationToken
    {
        private readonly CancellationTokenSource _source;

        public CancellationToken(CancellationTokenSource source)
        {
            _source = source;
        }

        public bool IsCancellationRequested
        {
            get { return _source != null && _source.IsCancellationRequested; }
        }

        /// <summary>
        /// Throws OperationCanceledException when cancellation was requested.
        /// </summary>
        public void ThrowIfCancellationRequested()
        {
            if (IsCancellationRequested)
            {
                throw new OperationCanceledException();
            }
        }
    }
}
