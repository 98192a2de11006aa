using System;

namespace Solleren.IteratorTasks
{
    /// <summary>
    /// Signals cancellation to the routines that check its Token.
    /// </summary>
    public class CancellationTokenSource
    {
        /// <summary>
        /// Raised once, when Cancel is first called.
        /// </summary>
        public event Action Canceled;

        public bool IsCancellationRequested { get; private set; }

        public CancellationToken Token
        {
            get { return new CancellationToken(this); }
        }

        public void Cancel()
        {
            if (IsCancellationRequested)
            {
                return;
            }
            IsCancellationRequested = true;
            var canceled = Canceled;
            if (canceled != null)
            {
                canceled();
            }
        }
    }
}
