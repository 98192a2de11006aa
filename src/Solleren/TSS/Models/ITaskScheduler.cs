using Solleren.IteratorTasks;
using System;
using System.Collections.Generic;

namespace Solleren.TSS.Models
{
    /// <summary>
    ///ゲームモデル内で使用している非同期処理をスケジューリングする機能を定義したInterface
    /// </summary>
    public interface ITaskScheduler
    {
        /// <summary>
        /// 要求されたTask（処理）の実行
        /// </summary>
        /// <param name="task">実行させるTask</param>
        object StartTask(Task task);
        
        /// <summary>
        /// 要求されたTask（処理）の中断
        /// </summary>
        /// <param name="task">中断させるTask</param>
        void CancelTask(Task task);
        
        /// <summary>
        /// スケジューラが監視・実行を行っているTasksのListを取得する
        /// </summary>
        IEnumerable<Task> RunningTasks { get; }
        
        /// <summary>
        /// スケジューラが現在動作している全てのTaskを中断する
        /// </summary>
        void Shutdown(Action whenAll);
        
        /// <summary>
        /// シャットダウン処理途中かどうか
        /// </summary>
        bool IsShuttingDown { get; }
        
        /// <summary>
        /// シャットダウン処理がタイムアウトするまでの時間を指定
        /// </summary>
        /// <param name="seconds">タイムアウトするまでの時間</param>
        void SetShutdownTimeout(int seconds);
        
        /// <summary>
        /// Taskの実行を一時停止する
        /// </summary>
        void Suspend();
        
        /// <summary>
        /// Taskの実行を再開する
        /// </summary>
        void Resume();
        /// <summary>
        /// True while execution is paused by Suspend and not yet resumed by Resume.
        /// </summary>
        bool IsSuspend { get; }
    }
}
