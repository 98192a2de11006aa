/*
 * A stack kept in a List with the top at index 0; elements can also be removed from anywhere or
 * appended at the bottom. Push and Pop shift every element, so both cost time proportional to
 * Count. After Push 1, Push 2, Add 3, it enumerates 2, 1, 3 and Pop returns 2.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Solleren.TSS.Collections
{
    /// <summary>
    /// 要素削除が可能なスタック。
    /// </summary>
    /// <remarks>
    /// 内部的にList<T> で実装しています
    /// </remarks>
    class RemovableStack<T> : IEnumerable, ICollection<T>
    {
        List<T> buffer;

        public RemovableStack()
        {
            this.buffer = new List<T>();
        }

        public RemovableStack(int capacity)
        {
            this.buffer = new List<T>(capacity);
        }

        #region IEnumerable Implements
        IEnumerator IEnumerable.GetEnumerator()
        {
            return buffer.GetEnumerator();
        }
        #endregion

        #region Stack Members

        bool ICollection<T>.Remove(T item)
        {
            return buffer.Remove(item);
        }

        /// <summary>
        /// 要素をスタックに積む。
        /// </summary>
        /// <param name="elem"></param>
        public void Push(T elem)
        {
            this.buffer.Insert(0, elem);
        }
        /// <summary>
        /// 要素をスタックから取り出す。
        /// </summary>
        /// <returns></returns>
        public T Pop()
        {
            // On an empty stack the List indexer throws ArgumentOutOfRangeException, and so does
            // Top.
            var Result = buffer[0];
            this.buffer.RemoveAt(0);
            return Result;
        }
        /// <summary>
        /// 要素を削除する。
        /// </summary>
        /// <remarks>
        /// 先頭の要素を削除するわけではありません。
        /// </remarks>
        /// <param name="elem"></param>
        public void Remove(T elem)
        {
            // Removes only the first element equal to elem, counted from the top, and gives no
            // result if none is found. The interface version returns whether it removed one.
            this.buffer.Remove(elem);
        }
        /// <summary>
        /// 先頭の要素を取得する。
        /// </summary>
        public T Top
        {
            get { return this.buffer[0]; }
        }

        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            return this.buffer.GetEnumerator();
        }

        #endregion

        #region ICollection<T>

        /// <summary>
        /// Copies in top-to-bottom order.
        /// </summary>
        public void CopyTo(T[] array, int index)
        {
            this.buffer.CopyTo(array, index);
        }

        public int Count
        {
            get { return this.buffer.Count; }
        }

        /// <summary>
        /// 要素をスタックの底に追加する。
        /// </summary>
        /// <param name="item"></param>
        public void Add(T item)
        {
            this.buffer.Add(item);
        }

        public void Clear()
        {
            this.buffer.Clear();
        }

        public bool Contains(T item)
        {
            return this.buffer.Contains(item);
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        #endregion
    }
}
