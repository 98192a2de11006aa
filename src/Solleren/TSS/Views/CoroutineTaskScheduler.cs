/*
 * Drives iterator tasks through Unity coroutines and uses the _running list as the one record of
 * which tasks are still live. A task ends when its iterator finishes, or when it leaves that list
 * through CancelTask or the shutdown timeout. Every one of these exits then checks whether a
 * pending shutdown can complete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using UnityEngine;

namespace Solleren.TSS.Views
{
    /// <summary>
    /// MonoBehaviour のコルーチンでタスクを進めるスケジューラ.
    /// StartTask はタスクを1フレームに1段ずつ進めるコルーチンを始め, そのコルーチンを返す
    /// （yield return すればタスクの完了まで待てる）.
    /// Suspend 中はどのタスクも進まない. Shutdown は実行中のタスクが無くなるか, タイムアウトで全て取り消した時に完了を通知する.
    /// </summary>
    public class CoroutineTaskScheduler : ITaskScheduler
    {
        private readonly Func<IEnumerator, Coroutine> _startCoroutine;
        /// <summary>
        /// Membership here keeps a Run loop going; removing a task ends its loop at the next step.
        /// </summary>
        private readonly List<Task> _running = new List<Task>();

        private Action _whenShutdown;
        private float _shutdownStartTime;
        /// <summary>
        /// Compared with Time.realtimeSinceStartup, so the timeout ignores Time.timeScale.
        /// </summary>
        private int _shutdownTimeoutSeconds = 10;

        /// <param name="startCoroutine">コルーチンを始める関数（MonoBehaviour.StartCoroutine）</param>
        public CoroutineTaskScheduler(Func<IEnumerator, Coroutine> startCoroutine)
        {
            _startCoroutine = startCoroutine;
        }

        public IEnumerable<Task> RunningTasks
        {
            // A copy, so callers can enumerate it while tasks finish and leave the list.
            get { return _running.ToArray(); }
        }

        public bool IsShuttingDown { get; private set; }

        public bool IsSuspend { get; private set; }

        public object StartTask(Task task)
        {
            if (task == null)
                return null;
            _running.Add(task);
            return _startCoroutine(Run(task));
        }

        private IEnumerator Run(Task task)
        {
            try
            {
                while (true)
                {
                    // Checked before each step, so a cancelled or timed-out task stops without
                    // another MoveNext, even while suspended.
                    if (!_running.Contains(task))
                        yield break;
                    if (IsSuspend)
                    {
                        yield return null;
                        continue;
                    }
                    if (!task.MoveNext())
                        break;
                    // Unity receives Current, so a null waits one frame and a yield instruction
                    // waits as Unity defines.
                    yield return task.Current;
                }
            }
            finally
            {
                _running.Remove(task);
                CheckShutdownCompleted();
            }
        }

        public void CancelTask(Task task)
        {
            if (task == null)
                return;
            // Cancel is called only on tasks still recorded, so finished or unknown tasks are left
            // alone.
            if (_running.Remove(task))
            {
                task.Cancel();
                CheckShutdownCompleted();
            }
        }

        /// <summary>
        /// 実行中のタスクが全て終わったら whenAll を呼ぶ. 既に無ければすぐに呼ぶ.
        /// </summary>
        public void Shutdown(Action whenAll)
        {
            IsShuttingDown = true;
            _whenShutdown = whenAll;
            // A second Shutdown replaces the pending callback and restarts the clock. Example:
            // started at 100.0 with the 10-second default, CheckShutdownTimeout cancels the
            // remaining tasks from 110.0 on.
            _shutdownStartTime = Time.realtimeSinceStartup;
            CheckShutdownCompleted();
        }

        public void SetShutdownTimeout(int seconds)
        {
            _shutdownTimeoutSeconds = seconds;
        }

        public void Suspend()
        {
            IsSuspend = true;
        }

        public void Resume()
        {
            IsSuspend = false;
        }

        /// <summary>
        /// 毎フレーム呼ばれる. 終了待ちがタイムアウトしたら残りのタスクを取り消して完了を通知する.
        /// </summary>
        public void CheckShutdownTimeout()
        {
            if (!IsShuttingDown)
                return;
            if (Time.realtimeSinceStartup - _shutdownStartTime < _shutdownTimeoutSeconds)
                return;
            // Iterates over a copy because the loop removes from _running.
            foreach (var task in _running.ToArray())
            {
                _running.Remove(task);
                task.Cancel();
            }
            CheckShutdownCompleted();
        }

        private void CheckShutdownCompleted()
        {
            if (!IsShuttingDown || _running.Count > 0)
                return;
            IsShuttingDown = false;
            // The callback is cleared and the flag turned off before the call, so a callback that
            // calls Shutdown again starts a fresh wait instead of being run twice.
            var whenAll = _whenShutdown;
            _whenShutdown = null;
            if (whenAll != null)
                whenAll();
        }
    }
}
