// Stand-in for UniRx's disposables and CancellationToken (the part that src/UniRx lacks); own code written from the game's calls.
namespace UniRx
{
    using System;

    public static class Disposable
    {
        public static readonly IDisposable Empty = new AnonymousDisposable(null);

        public static IDisposable Create(Action dispose)
        {
            return new AnonymousDisposable(dispose);
        }
    }

    /// <summary>
    /// Handed to a coroutine started by Observable.FromCoroutine; it reports the subscription's disposal.
    /// </summary>
    public struct CancellationToken
    {
        readonly ICancelable source;

        public CancellationToken(ICancelable source)
        {
            this.source = source;
        }

        public bool IsCancellationRequested
        {
            get { return source != null && source.IsDisposed; }
        }
    }

    /// <summary>Runs its action once, on the first Dispose.</summary>
    internal sealed class AnonymousDisposable : ICancelable
    {
        Action dispose;
        bool isDisposed;

        public AnonymousDisposable(Action dispose)
        {
            this.dispose = dispose;
        }

        public bool IsDisposed { get { return isDisposed; } }

        public void Dispose()
        {
            if (isDisposed) return;
            isDisposed = true;
            var d = dispose;
            dispose = null;
            if (d != null) d();
        }
    }

    internal sealed class BooleanDisposable : ICancelable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }

    /// <summary>Holds one disposable that may be set after this was disposed: it is then disposed at once.</summary>
    internal sealed class SingleAssignmentDisposable : ICancelable
    {
        IDisposable current;

        public bool IsDisposed { get; private set; }

        public IDisposable Disposable
        {
            set
            {
                if (IsDisposed)
                {
                    if (value != null) value.Dispose();
                    return;
                }
                current = value;
            }
        }

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            var c = current;
            current = null;
            if (c != null) c.Dispose();
        }
    }

    /// <summary>Holds one disposable at a time; setting a new one disposes the one before.</summary>
    internal sealed class SerialDisposable : ICancelable
    {
        IDisposable current;

        public bool IsDisposed { get; private set; }

        public IDisposable Disposable
        {
            set
            {
                if (IsDisposed)
                {
                    if (value != null) value.Dispose();
                    return;
                }
                var old = current;
                current = value;
                if (old != null) old.Dispose();
            }
        }

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            var c = current;
            current = null;
            if (c != null) c.Dispose();
        }
    }
}
