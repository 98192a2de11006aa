// Stand-in for UniRx's engine side (timers, frame delays, coroutines, lifetime triggers, AddTo), run by a hidden per-frame behaviour; own code written from the game's calls.
namespace UniRx
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public static partial class Observable
    {
        /// <summary>Yields 0 once dueTime has passed on the engine's clock, then completes.</summary>
        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return Create<long>(o => MainThreadDispatcher.ScheduleAt(MainThreadDispatcher.Now + Seconds(dueTime), () =>
            {
                o.OnNext(0L);
                o.OnCompleted();
            }));
        }

        /// <summary>
        /// Yields 0 once dueTime has passed, then 1, 2 ... each period. A due time of zero fires on the
        /// next frame, so the subscriber already holds its subscription when the first value comes.
        /// </summary>
        public static IObservable<long> Timer(TimeSpan dueTime, TimeSpan period)
        {
            return Create<long>(o =>
            {
                var next = new SerialDisposable();
                long count = 0;
                float at = MainThreadDispatcher.Now + Seconds(dueTime);
                Action tick = null;
                tick = () =>
                {
                    o.OnNext(count++);
                    at += Math.Max(Seconds(period), 0f);
                    next.Disposable = MainThreadDispatcher.ScheduleAt(at, tick);
                };
                next.Disposable = MainThreadDispatcher.ScheduleAt(at, tick);
                return next;
            });
        }

        /// <summary>
        /// Runs the coroutine on the hidden dispatcher behaviour; disposing the subscription stops it at its
        /// next step.
        /// </summary>
        public static IObservable<T> FromCoroutine<T>(Func<IObserver<T>, CancellationToken, IEnumerator> coroutine)
        {
            return Create<T>(o =>
            {
                var cancel = new BooleanDisposable();
                MainThreadDispatcher.StartRoutine(RunUntilCancelled(coroutine(o, new CancellationToken(cancel)), cancel));
                return cancel;
            });
        }

        static IEnumerator RunUntilCancelled(IEnumerator routine, ICancelable cancel)
        {
            while (!cancel.IsDisposed && routine.MoveNext())
            {
                yield return routine.Current;
            }
        }

        /// <summary>Hands on each value and the completion dueTime later on the engine's clock; errors at once.</summary>
        public static IObservable<T> Delay<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            return Create<T>(o =>
            {
                var cancel = new BooleanDisposable();
                float delay = Seconds(dueTime);
                var subscription = source.Subscribe(Observer.Create<T>(
                    x => MainThreadDispatcher.ScheduleAt(MainThreadDispatcher.Now + delay, () => { if (!cancel.IsDisposed) o.OnNext(x); }),
                    o.OnError,
                    () => MainThreadDispatcher.ScheduleAt(MainThreadDispatcher.Now + delay, () => { if (!cancel.IsDisposed) o.OnCompleted(); })));
                return Disposable.Create(() =>
                {
                    cancel.Dispose();
                    subscription.Dispose();
                });
            });
        }

        /// <summary>Hands on each value and the completion frameCount frames later.</summary>
        public static IObservable<T> DelayFrame<T>(this IObservable<T> source, int frameCount)
        {
            return Create<T>(o =>
            {
                var cancel = new BooleanDisposable();
                var subscription = source.Subscribe(Observer.Create<T>(
                    x => MainThreadDispatcher.ScheduleFrames(frameCount, () => { if (!cancel.IsDisposed) o.OnNext(x); }),
                    o.OnError,
                    () => MainThreadDispatcher.ScheduleFrames(frameCount, () => { if (!cancel.IsDisposed) o.OnCompleted(); })));
                return Disposable.Create(() =>
                {
                    cancel.Dispose();
                    subscription.Dispose();
                });
            });
        }

        /// <summary>Hands on a value, then drops the values that come within dueTime after it.</summary>
        public static IObservable<T> ThrottleFirst<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            return Create<T>(o =>
            {
                bool gateClosed = false;
                float openAt = 0f;
                return source.Subscribe(Observer.Create<T>(x =>
                {
                    float now = MainThreadDispatcher.Now;
                    if (gateClosed && now < openAt) return;
                    gateClosed = true;
                    openAt = now + Seconds(dueTime);
                    o.OnNext(x);
                }, o.OnError, o.OnCompleted));
            });
        }

        /// <summary>Completes when the GameObject is next disabled (or destroyed).</summary>
        public static IObservable<T> TakeUntilDisable<T>(this IObservable<T> source, GameObject target)
        {
            if (target == null) return Empty<T>();
            return source.TakeUntil(LifetimeTrigger.Get(target).OnDisableAsObservable());
        }

        public static IObservable<T> TakeUntilDisable<T>(this IObservable<T> source, Component target)
        {
            if (target == null) return Empty<T>();
            return source.TakeUntilDisable(target.gameObject);
        }

        /// <summary>Completes when the GameObject is destroyed.</summary>
        public static IObservable<T> TakeUntilDestroy<T>(this IObservable<T> source, GameObject target)
        {
            if (target == null) return Empty<T>();
            return source.TakeUntil(LifetimeTrigger.Get(target).OnDestroyAsObservable());
        }

        public static IObservable<T> TakeUntilDestroy<T>(this IObservable<T> source, Component target)
        {
            if (target == null) return Empty<T>();
            return source.TakeUntilDestroy(target.gameObject);
        }

        static float Seconds(TimeSpan span)
        {
            return (float)span.TotalSeconds;
        }
    }

    public static class ObserveExtensions
    {
        /// <summary>
        /// Yields the property's value at once, then each frame in which it differs from the last one;
        /// completes when source is an engine object that has been destroyed.
        /// </summary>
        public static IObservable<TProperty> ObserveEveryValueChanged<TSource, TProperty>(this TSource source, Func<TSource, TProperty> propertySelector)
            where TSource : class
        {
            return Observable.Create<TProperty>(o =>
            {
                var engineObject = source as UnityEngine.Object;
                bool isEngineObject = !ReferenceEquals(engineObject, null);
                var comparer = EqualityComparer<TProperty>.Default;
                var current = propertySelector(source);
                o.OnNext(current);
                return MainThreadDispatcher.EveryFrame(() =>
                {
                    if (isEngineObject && engineObject == null)
                    {
                        o.OnCompleted();
                        return;
                    }
                    var value = propertySelector(source);
                    if (comparer.Equals(current, value)) return;
                    current = value;
                    o.OnNext(value);
                });
            });
        }
    }

    public static class DisposableExtensions
    {
        /// <summary>Disposes the disposable when the GameObject is destroyed (at once if it already is).</summary>
        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            if (gameObject == null)
            {
                disposable.Dispose();
                return disposable;
            }
            LifetimeTrigger.Get(gameObject).AddDisposableOnDestroy(disposable);
            return disposable;
        }

        public static T AddTo<T>(this T disposable, Component gameObjectComponent) where T : IDisposable
        {
            if (gameObjectComponent == null)
            {
                disposable.Dispose();
                return disposable;
            }
            return disposable.AddTo(gameObjectComponent.gameObject);
        }
    }

    /// <summary>Hidden behaviour put on a GameObject to report its OnDisable and OnDestroy.</summary>
    internal sealed class LifetimeTrigger : MonoBehaviour
    {
        readonly List<IDisposable> disposeOnDestroy = new List<IDisposable>();
        Subject<Unit> onDisable;
        Subject<Unit> onDestroy;
        bool destroyed;

        public static LifetimeTrigger Get(GameObject gameObject)
        {
            var trigger = gameObject.GetComponent<LifetimeTrigger>();
            if (trigger == null) trigger = gameObject.AddComponent<LifetimeTrigger>();
            return trigger;
        }

        public IObservable<Unit> OnDisableAsObservable()
        {
            if (destroyed) return Observable.Return(Unit.Default);
            return onDisable ?? (onDisable = new Subject<Unit>());
        }

        public IObservable<Unit> OnDestroyAsObservable()
        {
            if (destroyed) return Observable.Return(Unit.Default);
            return onDestroy ?? (onDestroy = new Subject<Unit>());
        }

        public void AddDisposableOnDestroy(IDisposable disposable)
        {
            if (destroyed) disposable.Dispose();
            else disposeOnDestroy.Add(disposable);
        }

        void OnDisable()
        {
            if (onDisable != null) onDisable.OnNext(Unit.Default);
        }

        void OnDestroy()
        {
            if (destroyed) return;
            destroyed = true;
            // Destroying an object disables it first.
            if (onDisable != null)
            {
                onDisable.OnNext(Unit.Default);
                onDisable.OnCompleted();
            }
            foreach (var disposable in disposeOnDestroy.ToArray()) disposable.Dispose();
            disposeOnDestroy.Clear();
            if (onDestroy != null)
            {
                onDestroy.OnNext(Unit.Default);
                onDestroy.OnCompleted();
            }
        }
    }

    /// <summary>
    /// Hidden behaviour on its own GameObject (kept across scene loads) that runs the timers, frame delays,
    /// per-frame checks and coroutines of the observables, once a frame in its Update.
    /// </summary>
    internal sealed class MainThreadDispatcher : MonoBehaviour
    {
        sealed class Entry
        {
            public float Time;
            public int Frame;
            public bool ByFrame;
            public bool Repeat;
            public Action Action;
            public BooleanDisposable Cancel;
        }

        static MainThreadDispatcher instance;
        readonly List<Entry> entries = new List<Entry>();
        int frame;

        static MainThreadDispatcher Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("MainThreadDispatcher");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<MainThreadDispatcher>();
                }
                return instance;
            }
        }

        /// <summary>The engine's clock, in seconds.</summary>
        public static float Now
        {
            get { return UnityEngine.Time.time; }
        }

        public static IDisposable ScheduleAt(float time, Action action)
        {
            return Instance.Add(new Entry { Time = time, Action = action });
        }

        public static IDisposable ScheduleFrames(int frameCount, Action action)
        {
            var dispatcher = Instance;
            return dispatcher.Add(new Entry { ByFrame = true, Frame = dispatcher.frame + Math.Max(frameCount, 0), Action = action });
        }

        public static IDisposable EveryFrame(Action action)
        {
            return Instance.Add(new Entry { ByFrame = true, Repeat = true, Action = action });
        }

        public static void StartRoutine(IEnumerator routine)
        {
            Instance.StartCoroutine(routine);
        }

        IDisposable Add(Entry entry)
        {
            entry.Cancel = new BooleanDisposable();
            entries.Add(entry);
            return entry.Cancel;
        }

        void Update()
        {
            frame++;
            float now = Now;
            // Entries added while these run wait for the next frame.
            foreach (var entry in entries.ToArray())
            {
                if (entry.Cancel.IsDisposed)
                {
                    entries.Remove(entry);
                    continue;
                }
                bool due = entry.ByFrame ? entry.Repeat || frame >= entry.Frame : now >= entry.Time;
                if (!due) continue;
                if (!entry.Repeat)
                {
                    entries.Remove(entry);
                    entry.Cancel.Dispose();
                }
                try
                {
                    entry.Action();
                }
                catch (Exception e)
                {
                    // As with a behaviour's Update, a failing entry is logged and the others still run.
                    Debug.LogException(e);
                }
            }
        }
    }
}
