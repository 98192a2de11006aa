/*
 * Declares UniRx's core contracts: cancelable disposables, observable variants, schedulers, a
 * message broker, reactive properties and presenters. These sit in namespace UniRx, so inside it
 * the names IProgress and IStructuralComparable bind here before the System and System.Collections
 * types brought in by the using directives.
 */
namespace UniRx
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public interface ICancelable : IDisposable
    {
        bool IsDisposed { get; }
    }

    public interface IConnectableObservable<T> : IObservable<T>
    {
        IDisposable Connect();
    }

    public interface IEventPattern<TSender, TEventArgs>
    {
        TSender Sender { get; }

        TEventArgs EventArgs { get; }
    }

    public interface IGroupedObservable<TKey, TElement> : IObservable<TElement>
    {
        TKey Key { get; }
    }

    public interface IMessageBroker
    {
        void Publish<T>(T message);
        IObservable<T> Receive<T>();
    }

    public interface IOptimizedObservable<T> : IObservable<T>
    {
        bool IsRequiredSubscribeOnCurrentThread();
    }

    public interface IPresenter
    {
        void Awake();
        void InitializeCore();
        void RegisterParent(IPresenter parent);
        void StartCapturePhase();

        IPresenter Parent { get; }

        /// <summary>
        /// Lowercase to match the property every Unity Component already has, so a MonoBehaviour
        /// presenter satisfies it without extra code.
        /// </summary>
        GameObject gameObject { get; }
    }

    public interface IProgress<T>
    {
        void Report(T value);
    }

    public interface IReactiveProperty<T> : IReadOnlyReactiveProperty<T>, IObservable<T>
    {
        /// <summary>
        /// Redeclares Value with a setter: through this interface it is read-write, through
        /// IReadOnlyReactiveProperty it is only readable.
        /// </summary>
        T Value { get; set; }
    }

    public interface IReadOnlyReactiveProperty<T> : IObservable<T>
    {
        T Value { get; }
    }

    public interface IScheduler
    {
        IDisposable Schedule(Action action);
        IDisposable Schedule(TimeSpan dueTime, Action action);

        DateTimeOffset Now { get; }
    }

    public interface ISchedulerLongRunning
    {
        IDisposable ScheduleLongRunning(Action<ICancelable> action);
    }

    public interface ISchedulerPeriodic
    {
        IDisposable SchedulePeriodic(TimeSpan period, Action action);
    }

    public interface ISchedulerQueueing
    {
        void ScheduleQueueing<T>(ICancelable cancel, T state, Action<T> action);
    }

    public interface IStructuralComparable
    {
        int CompareTo(object other, IComparer comparer);
    }

    internal interface ITuple
    {
        /// <summary>
        /// Every object already has a public ToString, so any type listing ITuple meets it with no
        /// added member.
        /// </summary>
        string ToString();
    }
}
