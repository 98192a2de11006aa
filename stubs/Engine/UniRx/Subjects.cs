// Stand-in for UniRx's subjects, reactive properties and Unit (the part that src/UniRx lacks); own code written from the game's calls.
namespace UniRx
{
    using System;
    using System.Collections.Generic;

    internal interface ISubject<T> : IObserver<T>, IObservable<T>
    {
    }

    public struct Unit : IEquatable<Unit>
    {
        public static Unit Default { get { return default(Unit); } }

        public bool Equals(Unit other) { return true; }
        public override bool Equals(object obj) { return obj is Unit; }
        public override int GetHashCode() { return 0; }
        public override string ToString() { return "()"; }
        public static bool operator ==(Unit a, Unit b) { return true; }
        public static bool operator !=(Unit a, Unit b) { return false; }
    }

    /// <summary>Hands each value to the observers subscribed at that moment.</summary>
    public class Subject<T> : ISubject<T>, IDisposable
    {
        readonly List<IObserver<T>> observers = new List<IObserver<T>>();
        bool isStopped;
        Exception error;

        public bool HasObservers { get { return observers.Count > 0; } }

        public void OnNext(T value)
        {
            if (isStopped) return;
            foreach (var observer in observers.ToArray())
            {
                if (observers.Contains(observer)) observer.OnNext(value);
            }
        }

        public void OnError(Exception error)
        {
            if (isStopped) return;
            isStopped = true;
            this.error = error;
            var targets = observers.ToArray();
            observers.Clear();
            foreach (var observer in targets) observer.OnError(error);
        }

        public void OnCompleted()
        {
            if (isStopped) return;
            isStopped = true;
            var targets = observers.ToArray();
            observers.Clear();
            foreach (var observer in targets) observer.OnCompleted();
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (isStopped)
            {
                if (error != null) observer.OnError(error);
                else observer.OnCompleted();
                return Disposable.Empty;
            }
            observers.Add(observer);
            return Disposable.Create(() => observers.Remove(observer));
        }

        public void Dispose()
        {
            // After Dispose this stub ignores OnNext and gives a new subscriber OnCompleted,
            // unlike UniRx's Subject, which throws ObjectDisposedException for both.
            isStopped = true;
            observers.Clear();
        }
    }

    /// <summary>A subject that keeps its latest value and hands it to each new subscriber first.</summary>
    public class BehaviorSubject<T> : ISubject<T>, IDisposable
    {
        readonly Subject<T> subject = new Subject<T>();
        T value;

        public BehaviorSubject(T defaultValue)
        {
            value = defaultValue;
        }

        public T Value { get { return value; } }

        public void OnNext(T value)
        {
            // The value is stored even after OnCompleted, OnError or Dispose in this stub, so
            // Value then reports it, unlike UniRx's BehaviorSubject, which ignores OnNext once
            // stopped and keeps its last value.
            this.value = value;
            subject.OnNext(value);
        }

        public void OnError(Exception error) { subject.OnError(error); }
        public void OnCompleted() { subject.OnCompleted(); }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            var subscription = subject.Subscribe(observer);
            if (subject.HasObservers) observer.OnNext(value);
            return subscription;
        }

        public void Dispose() { subject.Dispose(); }
    }

    /// <summary>Keeps the last bufferSize values and the end, and replays them to each new subscriber.</summary>
    internal sealed class ReplaySubject<T> : ISubject<T>
    {
        readonly Subject<T> subject = new Subject<T>();
        readonly Queue<T> buffer = new Queue<T>();
        readonly int bufferSize;
        bool isStopped;
        Exception error;

        public ReplaySubject(int bufferSize)
        {
            // A negative bufferSize is accepted here and keeps no values, unlike UniRx, whose
            // ReplaySubject throws ArgumentOutOfRangeException for it.
            this.bufferSize = bufferSize;
        }

        public void OnNext(T value)
        {
            if (isStopped) return;
            buffer.Enqueue(value);
            while (buffer.Count > bufferSize) buffer.Dequeue();
            subject.OnNext(value);
        }

        public void OnError(Exception error)
        {
            if (isStopped) return;
            isStopped = true;
            this.error = error;
            subject.OnError(error);
        }

        public void OnCompleted()
        {
            if (isStopped) return;
            isStopped = true;
            subject.OnCompleted();
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            foreach (var value in buffer.ToArray()) observer.OnNext(value);
            if (isStopped)
            {
                if (error != null) observer.OnError(error);
                else observer.OnCompleted();
                return Disposable.Empty;
            }
            return subject.Subscribe(observer);
        }
    }

    /// <summary>
    /// A value that notifies its subscribers when it changes to a different value; a new subscriber gets the
    /// current value first.
    /// </summary>
    public class ReactiveProperty<T> : IReactiveProperty<T>, IDisposable
    {
        readonly Subject<T> publisher = new Subject<T>();
        T value;

        public ReactiveProperty() : this(default(T))
        {
        }

        public ReactiveProperty(T initialValue)
        {
            value = initialValue;
        }

        public T Value
        {
            get { return value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(this.value, value)) return;
                SetValueAndForceNotify(value);
            }
        }

        /// <summary>Notifies even when the value is the same as before.</summary>
        public void SetValueAndForceNotify(T value)
        {
            this.value = value;
            publisher.OnNext(value);
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            var subscription = publisher.Subscribe(observer);
            observer.OnNext(value);
            return subscription;
        }

        public void Dispose()
        {
            publisher.OnCompleted();
        }

        public override string ToString()
        {
            return value == null ? "(null)" : value.ToString();
        }
    }

    /// <summary>
    /// The latest distinct value of a source. Until the source yields one, Value is the default and a new
    /// subscriber gets nothing at once.
    /// </summary>
    public class ReadOnlyReactiveProperty<T> : IReadOnlyReactiveProperty<T>, IDisposable
    {
        readonly Subject<T> publisher = new Subject<T>();
        readonly IDisposable sourceSubscription;
        T value;
        bool hasValue;

        public ReadOnlyReactiveProperty(IObservable<T> source)
        {
            sourceSubscription = source.Subscribe(Observer.Create<T>(x =>
            {
                if (hasValue && EqualityComparer<T>.Default.Equals(value, x)) return;
                value = x;
                hasValue = true;
                publisher.OnNext(x);
            }, publisher.OnError, publisher.OnCompleted));
        }

        public T Value { get { return value; } }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            var subscription = publisher.Subscribe(observer);
            if (hasValue) observer.OnNext(value);
            return subscription;
        }

        public void Dispose()
        {
            sourceSubscription.Dispose();
            publisher.OnCompleted();
        }

        public override string ToString()
        {
            return value == null ? "(null)" : value.ToString();
        }
    }
}
