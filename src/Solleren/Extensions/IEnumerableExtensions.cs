/*
 * LINQ-style helpers for comparing, joining, buffering and iterating sequences, plus wrappers that
 * run delegates through Utility.Try. Most methods are iterators, so nothing runs until the result
 * is enumerated.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using System.Runtime.InteropServices;

namespace Solleren.Extensions
{
    public static class IEnumerableExtensions
    {
        public static bool ObjectEquals<T>(this IEnumerable<T> e1, IEnumerable<T> e2)
        {
            // Both sequences are counted first and then walked again, so each is enumerated twice.
            // Equal counts let the loop advance enumerator2 without checking it.
            if (e1.Count() != e2.Count())
            {
                return false;
            }

            var enumerator1 = e1.GetEnumerator();
            var enumerator2 = e2.GetEnumerator();

            while (enumerator1.MoveNext() == true)
            {
                enumerator2.MoveNext();
                if (!enumerator1.Current.Equals(enumerator2.Current))
                {
                    return false;
                }
            }

            return true;
        }

        public static bool ANY<T>(this IEnumerable<T> ie, Func<T, bool> predicate)
        {
            foreach (var x in ie)
            {
                if (predicate(x)) return true;
            }
            return false;
        }

        public static void ForEach<T>(this IEnumerable<T> ie, Action<T> action)
        {
            foreach (var x in ie)
            {
                action(x);
            }
        }

        public static void ForEach<T>(this IEnumerable<T> ie, Action<T, int> action)
        {
            var i = 0;
            foreach (var x in ie)
            {
                // The index starts at 0 and goes up by one per element.
                action(x, i++);
            }
        }

        public static IEnumerable<V> Zip<T, U, V>(this IEnumerable<T> list1, IEnumerable<U> list2, Func<T, U, V> selector)
        {
            using (var enumerator1 = list1.GetEnumerator())
            using (var enumerator2 = list2.GetEnumerator())
            {
                // Enumeration stops at the end of the shorter sequence, so lengths 3 and 5 give 3
                // results.
                while (enumerator1.MoveNext() && enumerator2.MoveNext())
                {
                    var x = enumerator1.Current;
                    var y = enumerator2.Current;
                    var tmp = selector(x, y);
                    yield return tmp;
                }
            }
        }

        public static IEnumerable<R> InnerJoin<Tx, Ty, Tkey, R>(
            this IEnumerable<Tx> outer, IEnumerable<Ty> inner,
            Func<Tx, Tkey> outerSelector, Func<Ty, Tkey> innerSelector,
            Func<Tx, Ty, R> resultSelector)
        {
            var keyComparer = EqualityComparer<Tkey>.Default;
            foreach (var outerItem in outer)
            {
                // This is a nested loop, so inner is enumerated once for each outer item. Results
                // come in outer order, then inner order.
                foreach (var innerItem in inner)
                {
                    if (keyComparer.Equals(outerSelector(outerItem), innerSelector(innerItem)))
                    {
                        yield return resultSelector(outerItem, innerItem);
                    }
                }
            }
        }

        public static IEnumerable<R> LeftOuterJoin<Tx, Ty, Tkey, R>(
            this IEnumerable<Tx> left, IEnumerable<Ty> right,
            Func<Tx, Tkey> leftSelector, Func<Ty, Tkey> rightSelector, Func<Tx, Ty> defaultGenerator,
            Func<Tx, Ty, R> resultSelector)
        {
            var keyComparer = EqualityComparer<Tkey>.Default;
            foreach (var leftItem in left)
            {
                var rightItems = right.Where(rightItem => keyComparer.Equals(leftSelector(leftItem), rightSelector(rightItem)));
                // A left item with no match still produces one result, paired with
                // defaultGenerator(leftItem). The rightItems query is evaluated again by the
                // foreach below.
                if (!rightItems.Any())
                {
                    yield return resultSelector(leftItem, defaultGenerator(leftItem));
                    continue;
                }
                foreach (var rightItem in rightItems)
                {
                    yield return resultSelector(leftItem, rightItem);
                }
            }
        }

        public static T MinOrDefault<T>(this IEnumerable<T> ie)
        {
            // An empty sequence becomes a single default(T), so an empty int sequence gives 0.
            return ie.DefaultIfEmpty().Min();
        }

        public static IEnumerable<T> EnumerateOnce<T>(this T elem)
        {
            // Wraps one value in a one-element array so it can be passed where a sequence is
            // expected.
            return new T[] { elem };
        }

        public static IEnumerable<T> SelectComponents<T>(this IEnumerable<GameObject> source)
        {
                // Items that lack a T component are dropped rather than returned as null.
                return source.Select(item => item.GetComponent<T>()).Where(c => c != null);
        }
        public static IEnumerable<T> SelectComponents<T>(this IEnumerable<Transform> source)
        {
                return source.Select(item => item.GetComponent<T>()).Where(c => c != null);
        }

        public static IEnumerable<IList<T>> Buffer<T>(this IEnumerable<T> source, int num)
        {
            var buffer = new List<T>();
            foreach (var item in source)
            {
                buffer.Add(item);
                if (buffer.Count >= num)
                {
                    // A new list is created after each yield, so chunks already handed out are not
                    // changed. Five items with num 2 give [a,b], [c,d], [e].
                    yield return buffer;
                    buffer = new List<T>();
                }
            }

            if (buffer.Count != 0)
            {
                yield return buffer;
            }
        }

            /// <summary>
            /// Unlike Buffer, every chunk is an array of exactly num items. Five items with num 2
            /// give [a,b], [c,d], [e,pad]. An omitted paddingValue takes T's default through
            /// [Optional], and an empty source yields nothing.
            /// </summary>
            public static IEnumerable<T[]> BufferWithPadding<T>(this IEnumerable<T> source, int num, [Optional] T paddingValue)
            {
                var buffer = new T[num];
                int index = 0;
                foreach (var item in source)
                {
                    buffer[index] = item;
                    ++index;
                    if (num <= index)
                    {
                        yield return buffer;
                        index = 0;
                        buffer = new T[num];
                    }
                }

                if (index != 0)
                {
                    for (int i = index; i < num; i++)
                    {
                        buffer[i] = paddingValue;
                    }
                    yield return buffer;
                }
            }
    }
    public static class DelegateExtensions
    {
        public static void TryInvoke(this Action func)
        {
            // Each overload captures its arguments in a lambda and passes it to Utility.Try
            // together with the delegate.
            Utility.Try(func, f => f());
        }

        public static void TryInvoke<T>(this Action<T> func, T arg1)
        {
            Utility.Try(func, f => f(arg1));
        }

        public static void TryInvoke<T1, T2>(this Action<T1, T2> func, T1 arg1, T2 arg2)
        {
            Utility.Try(func, f => f(arg1, arg2));
        }

        public static void TryInvoke<T1, T2, T3>(this Action<T1, T2, T3> func, T1 arg1, T2 arg2, T3 arg3)
        {
            Utility.Try(func, f => f(arg1, arg2, arg3));
        }
    }
}
