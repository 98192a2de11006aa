// Stand-in for UniRx's Observable factories and operators (the part that src/UniRx lacks); own code written from the game's calls.
namespace UniRx
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.ExceptionServices;

    public static partial class Observable
    {
        public static IObservable<T> Create<T>(Func<IObserver<T>, IDisposable> subscribe)
        {
            return new AnonymousObservable<T>(subscribe);
        }

        public static IObservable<T> Return<T>(T value)
        {
            return Create<T>(o =>
            {
                o.OnNext(value);
                o.OnCompleted();
                return Disposable.Empty;
            });
        }

        public static IObservable<T> Never<T>()
        {
            return Create<T>(o => Disposable.Empty);
        }

        internal static IObservable<T> Empty<T>()
        {
            return Create<T>(o =>
            {
                o.OnCompleted();
                return Disposable.Empty;
            });
        }

        /// <summary>
        /// conversion turns the observer's OnNext into the event's own delegate type; the handler is
        /// added on subscribe and removed on dispose.
        /// </summary>
        public static IObservable<TEventArgs> FromEvent<TDelegate, TEventArgs>(Func<Action<TEventArgs>, TDelegate> conversion,
            Action<TDelegate> addHandler, Action<TDelegate> removeHandler)
        {
            return Create<TEventArgs>(o =>
            {
                var handler = conversion(o.OnNext);
                addHandler(handler);
                return Disposable.Create(() => removeHandler(handler));
            });
        }

        /// <summary>Subscribes to each source in turn, the next one when the one before completes.</summary>
        public static IObservable<T> Concat<T>(IEnumerable<IObservable<T>> sources)
        {
            return Create<T>(o =>
            {
                var e = sources.GetEnumerator();
                var current = new SerialDisposable();
                Action next = null;
                next = () =>
                {
                    if (current.IsDisposed) return;
                    if (!e.MoveNext())
                    {
                        o.OnCompleted();
                        return;
                    }
                    var step = new SingleAssignmentDisposable();
                    current.Disposable = step;
                    step.Disposable = e.Current.Subscribe(Observer.Create<T>(o.OnNext, o.OnError, () => next()));
                };
                next();
                return current;
            });
        }

        public static IObservable<T> Concat<T>(this IObservable<T> first, params IObservable<T>[] seconds)
        {
            var list = new List<IObservable<T>>();
            list.Add(first);
            list.AddRange(seconds);
            return Concat<T>(list);
        }

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return Create<T>(o => source.Subscribe(Observer.Create<T>(x =>
            {
                // An exception thrown by predicate goes back to whoever pushed the value in this
                // stub, unlike UniRx, whose Where catches it and sends it to the subscriber's
                // OnError.
                if (predicate(x)) o.OnNext(x);
            }, o.OnError, o.OnCompleted)));
        }

        public static IObservable<TResult> Select<TSource, TResult>(this IObservable<TSource> source, Func<TSource, TResult> selector)
        {
            // An exception thrown by selector goes back to whoever pushed the value in this stub,
            // unlike UniRx, whose Select catches it and sends it to the subscriber's OnError.
            return Create<TResult>(o => source.Subscribe(Observer.Create<TSource>(x => o.OnNext(selector(x)), o.OnError, o.OnCompleted)));
        }

        public static IObservable<T> Take<T>(this IObservable<T> source, int count)
        {
            // A count below zero gives an empty sequence in this stub as well, unlike UniRx, whose
            // Take throws ArgumentOutOfRangeException for a negative count.
            if (count <= 0) return Empty<T>();
            return Create<T>(o =>
            {
                int left = count;
                return source.Subscribe(Observer.Create<T>(x =>
                {
                    if (left <= 0) return;
                    left--;
                    o.OnNext(x);
                    if (left == 0) o.OnCompleted();
                }, o.OnError, o.OnCompleted));
            });
        }

        /// <summary>Completes when other yields its first value.</summary>
        public static IObservable<T> TakeUntil<T, TOther>(this IObservable<T> source, IObservable<TOther> other)
        {
            return Create<T>(o =>
            {
                var otherSubscription = other.Subscribe(Observer.Create<TOther>(_ => o.OnCompleted(), o.OnError, () => { }));
                var sourceSubscription = source.Subscribe(o);
                return Disposable.Create(() =>
                {
                    otherSubscription.Dispose();
                    sourceSubscription.Dispose();
                });
            });
        }

        /// <summary>Yields value on subscribe, before the source's values.</summary>
        public static IObservable<T> StartWith<T>(this IObservable<T> source, T value)
        {
            return Create<T>(o =>
            {
                o.OnNext(value);
                return source.Subscribe(o);
            });
        }

        /// <summary>Yields selector(previous, current) for each value after the first.</summary>
        public static IObservable<TResult> Pairwise<T, TResult>(this IObservable<T> source, Func<T, T, TResult> selector)
        {
            return Create<TResult>(o =>
            {
                bool hasPrevious = false;
                T previous = default(T);
                return source.Subscribe(Observer.Create<T>(x =>
                {
                    if (!hasPrevious)
                    {
                        hasPrevious = true;
                        previous = x;
                        return;
                    }
                    var result = selector(previous, x);
                    previous = x;
                    o.OnNext(result);
                }, o.OnError, o.OnCompleted));
            });
        }

        /// <summary>Runs finallyAction once when the subscription ends, by completion, error or dispose.</summary>
        public static IObservable<T> Finally<T>(this IObservable<T> source, Action finallyAction)
        {
            return Create<T>(o =>
            {
                var subscription = source.Subscribe(o);
                return Disposable.Create(() =>
                {
                    try
                    {
                        subscription.Dispose();
                    }
                    finally
                    {
                        finallyAction();
                    }
                });
            });
        }

        public static IConnectableObservable<T> Publish<T>(this IObservable<T> source)
        {
            return new ConnectableObservable<T>(source, new Subject<T>());
        }

        /// <summary>Like Publish, and a late subscriber gets the last bufferSize values (and the end) again.</summary>
        public static IConnectableObservable<T> Replay<T>(this IObservable<T> source, int bufferSize)
        {
            return new ConnectableObservable<T>(source, new ReplaySubject<T>(bufferSize));
        }

        /// <summary>Connects with the first subscriber and disconnects when the last one goes.</summary>
        public static IObservable<T> RefCount<T>(this IConnectableObservable<T> source)
        {
            int count = 0;
            IDisposable connection = null;
            return Create<T>(o =>
            {
                var subscription = source.Subscribe(o);
                if (++count == 1) connection = source.Connect();
                return Disposable.Create(() =>
                {
                    subscription.Dispose();
                    if (--count == 0 && connection != null)
                    {
                        connection.Dispose();
                        connection = null;
                    }
                });
            });
        }

        public static ReadOnlyReactiveProperty<T> ToReadOnlyReactiveProperty<T>(this IObservable<T> source)
        {
            return new ReadOnlyReactiveProperty<T>(source);
        }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source)
        {
            return source.Subscribe(Observer.Create<T>(_ => { }, Observer.Rethrow, () => { }));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(Observer.Create<T>(onNext, Observer.Rethrow, () => { }));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action onCompleted)
        {
            return source.Subscribe(Observer.Create<T>(onNext, Observer.Rethrow, onCompleted));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            return source.Subscribe(Observer.Create<T>(onNext, onError, onCompleted));
        }
    }

    internal static class Observer
    {
        public static IObserver<T> Create<T>(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            return new AnonymousObserver<T>(onNext, onError, onCompleted);
        }

        /// <summary>An error nobody handles is thrown on to whoever pushed the value.</summary>
        public static void Rethrow(Exception error)
        {
            ExceptionDispatchInfo.Capture(error).Throw();
        }
    }

    internal sealed class AnonymousObserver<T> : IObserver<T>
    {
        readonly Action<T> onNext;
        readonly Action<Exception> onError;
        readonly Action onCompleted;

        public AnonymousObserver(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            this.onNext = onNext;
            this.onError = onError;
            this.onCompleted = onCompleted;
        }

        public void OnNext(T value) { onNext(value); }
        public void OnError(Exception error) { onError(error); }
        public void OnCompleted() { onCompleted(); }
    }

    /// <summary>
    /// An observable made from a subscribe function. Its observer stops at the first OnError/OnCompleted
    /// (or when an OnNext throws) and then disposes what the subscribe function returned.
    /// </summary>
    internal sealed class AnonymousObservable<T> : IObservable<T>
    {
        readonly Func<IObserver<T>, IDisposable> subscribe;

        public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe)
        {
            this.subscribe = subscribe;
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            var subscription = new SingleAssignmentDisposable();
            subscription.Disposable = subscribe(new AutoDetachObserver(observer, subscription));
            return subscription;
        }

        sealed class AutoDetachObserver : IObserver<T>
        {
            readonly IObserver<T> observer;
            readonly SingleAssignmentDisposable subscription;

            public AutoDetachObserver(IObserver<T> observer, SingleAssignmentDisposable subscription)
            {
                this.observer = observer;
                this.subscription = subscription;
            }

            public void OnNext(T value)
            {
                if (subscription.IsDisposed) return;
                try
                {
                    observer.OnNext(value);
                }
                catch
                {
                    subscription.Dispose();
                    throw;
                }
            }

            public void OnError(Exception error)
            {
                if (subscription.IsDisposed) return;
                try
                {
                    observer.OnError(error);
                }
                finally
                {
                    subscription.Dispose();
                }
            }

            public void OnCompleted()
            {
                if (subscription.IsDisposed) return;
                try
                {
                    observer.OnCompleted();
                }
                finally
                {
                    subscription.Dispose();
                }
            }
        }
    }

    internal sealed class ConnectableObservable<T> : IConnectableObservable<T>
    {
        readonly IObservable<T> source;
        readonly ISubject<T> subject;
        IDisposable connection;

        public ConnectableObservable(IObservable<T> source, ISubject<T> subject)
        {
            this.source = source;
            this.subject = subject;
        }

        public IDisposable Connect()
        {
            if (connection == null) connection = source.Subscribe(subject);
            return Disposable.Create(() =>
            {
                if (connection != null) connection.Dispose();
                connection = null;
            });
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            return subject.Subscribe(observer);
        }
    }
}
