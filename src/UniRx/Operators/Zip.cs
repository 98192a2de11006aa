/*
 * Declares three- and four-argument zip delegates plus internal callbacks: Dequeue and Done take
 * an index, while Fail takes only an exception.
 */
namespace UniRx.Operators
{
    using System;
    using System.Runtime.CompilerServices;
    using UnityEngine.UI;

    public delegate TR ZipFunc<T1, T2, T3, TR>(T1 arg1, T2 arg2, T3 arg3);

    public delegate TR ZipFunc<T1, T2, T3, T4, TR>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);

    internal interface IZipObservable
    {
        void Dequeue(int index);
        void Done(int index);
        void Fail(Exception error);
    }
}
