/*
 * Wraps NGUI button clicks and alpha tweens as UniRx observables, and adds helpers that run
 * several observables at once or one after another. TweenAlphaAsObservable first emits a
 * TweenSkippable. Calling Skip on it jumps the tween to its end value and fires the tween's finish
 * handlers, which completes the observable. Parallel counts completions per subscription, while
 * ConcatAction and ConcatParallel leave the ordering to Concat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

/// <summary>
/// UI の操作やアニメーションを IObservable として扱うための補助.
/// </summary>
public static class RxUtility
{
    /// <summary>
    /// NGUI のボタンが押されるたびに値を流す（購読をやめるとボタンから外れる）
    /// </summary>
    public static IObservable<Unit> OnClickAsObservable(this UIButton button)
    {
        return Observable.Create<Unit>(observer =>
        {
            // Each subscription adds its own delegate, and disposing removes just that one, so
            // several subscribers can share a button.
            var callback = new EventDelegate(() => observer.OnNext(Unit.Default));
            button.onClick.Add(callback);
            return Disposable.Create(() => button.onClick.Remove(callback));
        });
    }

    public static IObservable<Unit> OnClickAsObservable(this NGUIButton button)
    {
        return OnClickAsObservable(button.Button);
    }

    /// <summary>
    /// 透明度を duration 秒で alpha にする. 始めた時に ISkippable（すぐ最後の値にする）を流し, 終わると完了する.
    /// </summary>
    public static IObservable<ISkippable> TweenAlphaAsObservable(this GameObject target, float duration, float alpha)
    {
        return Observable.Create<ISkippable>(observer =>
        {
            var tween = UITweener.Begin<TweenAlpha>(target, duration);
            // Starting from the current alpha lets a tween begun mid-fade go on without a jump.
            tween.from = tween.value;
            tween.to = alpha;
            var skippable = new TweenSkippable(tween, alpha);
            var finished = new EventDelegate(() =>
            {
                observer.OnCompleted();
            });
            // oneShot drops the handler after its first call.
            finished.oneShot = true;
            tween.onFinished.Add(finished);
            observer.OnNext(skippable);
            // A zero or negative duration ends the fade at once through Skip, after the skippable
            // has been sent.
            if (duration <= 0f)
            {
                skippable.Skip();
                observer.OnCompleted();
            }
            // Disposing only detaches the finish handler; the tween itself keeps running.
            return Disposable.Create(() => tween.onFinished.Remove(finished));
        });
    }

    public static IObservable<ISkippable> TweenAlphaAsObservable(this Component target, float duration, float alpha)
    {
        return target.gameObject.TweenAlphaAsObservable(duration, alpha);
    }

    /// <summary>
    /// source の完了後に action を実行して完了する（source の値はそのまま流す）
    /// </summary>
    public static IObservable<T> ConcatAction<T>(this IObservable<T> source, Action action)
    {
        return source.Concat(Observable.Create<T>(observer =>
        {
            action();
            observer.OnCompleted();
            return Disposable.Create(() => { });
        }));
    }

    /// <summary>
    /// すべてを同時に始め, すべてが完了したら完了する
    /// </summary>
    public static IObservable<T> Parallel<T>(this IEnumerable<IObservable<T>> sources)
    {
        // The sources are read once, when Parallel is called, not on each subscription.
        var list = sources.ToArray();
        return Observable.Create<T>(observer =>
        {
            // Each subscription has its own counter, so with three sources the result completes on
            // the third OnCompleted.
            var remaining = list.Length;
            if (remaining == 0)
            {
                observer.OnCompleted();
                return Disposable.Create(() => { });
            }
            var subscriptions = new List<IDisposable>();
            foreach (var source in list)
            {
                subscriptions.Add(source.Subscribe(
                    observer.OnNext,
                    observer.OnError,
                    () =>
                    {
                        remaining--;
                        if (remaining == 0)
                        {
                            observer.OnCompleted();
                        }
                    }));
            }
            return Disposable.Create(() => subscriptions.ForEach(d => d.Dispose()));
        });
    }

    /// <summary>
    /// 先頭から順に実行する. それぞれの値は途中で流れ, 最後のものが完了したら完了する.
    /// </summary>
    public static IObservable<T> ConcatParallel<T>(params IObservable<T>[] sources)
    {
        // Concat subscribes to the next source only after the previous one completes.
        return Observable.Concat(sources);
    }

    /// <summary>
    /// 透明度のアニメーションを飛ばす
    /// </summary>
    private class TweenSkippable : ISkippable
    {
        private readonly TweenAlpha tween;
        private readonly float to;

        public TweenSkippable(TweenAlpha tween, float to)
        {
            this.tween = tween;
            this.to = to;
        }

        public void Skip()
        {
            if (tween == null)
            {
                return;
            }
            tween.value = to;
            tween.enabled = false;
            // Running onFinished fires the tween's finish handlers, which completes the observable
            // built by TweenAlphaAsObservable.
            EventDelegate.Execute(tween.onFinished);
        }

        public IDisposable ToDisposable()
        {
            // Disposing the returned handle skips the fade to its end.
            return Disposable.Create(Skip);
        }
    }
}
