/*
 * Captures the stack at the moment Gather runs, with file and line info where available. The
 * logger's own frames appear above the caller's.
 */
using System.Diagnostics;
using Solleren.TSS.Models;

namespace Logging
{
    /// <summary>
    /// エラー現場のスタックトレースを取得します。
    /// </summary>
    public class StackTraceGatherer : IInformationGatherer
    {
        /// <summary>
        /// スタックトレースを取得します。
        /// </summary>
        public string Gather()
        {
            var stackTrace = new StackTrace(fNeedFileInfo: true);
            return stackTrace.ToString();
        }
    }
}
