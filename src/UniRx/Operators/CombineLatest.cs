/*
 * Declares three- and four-argument combiner delegates and the callbacks an internal
 * combine-latest observable receives.
 */
namespace UniRx.Operators
{
    using System;
    using System.Runtime.CompilerServices;
    using UnityEngine.UI;

    public delegate TR CombineLatestFunc<T1, T2, T3, TR>(T1 arg1, T2 arg2, T3 arg3);

    public delegate TR CombineLatestFunc<T1, T2, T3, T4, TR>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);

    internal interface ICombineLatestObservable
    {
        void Done(int index);
        /// <summary>
        /// Unlike Done and Publish, Fail takes no index.
        /// </summary>
        void Fail(Exception error);
        void Publish(int index);
    }
}
