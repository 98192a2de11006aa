using System;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// Periodic update registration; disposing the returned IDisposable stops the updates.
    /// </summary>
    public interface IUpdater
    {
        /// <summary>
        /// 定期的に実行
        /// </summary>
        /// <param name="interval">間隔</param>
        /// <param name="update">処理</param>
        IDisposable RegisterIntervalUpdate(int interval, Action update);
    }
}
