/*
 * Builds the three standard Logger setups. Each gathers time, user, hardware and software details,
 * in that order, ahead of the message. They differ in sender, in whether a stack trace is
 * gathered, and in the separator. Every Create call returns a new Logger with new gatherers.
 */
using Solleren.Extensions;
using Solleren.TSS.Models;
using UnityEngine;

namespace Logging
{
    /// <summary>
    /// 共通エラーログ用のロガーを作成します。
    /// </summary>
    public static class CommonErrorLogger
    {
        static readonly string Separator = "------------------------------------------------------------";

        /// <summary>
        /// ロガーを作成します。
        /// </summary>
        public static Logger Create()
        {
            // The stack trace is the only sub-gatherer, so SendLog takes the sub-log path and the
            // trace goes out as a separate sub-text block after the main text.
            return new Logger(CommonSenders.CreateSlackToLogError(),
                new IInformationGatherer[] { 
				new TimeInfoGatherer(),
				new UserInfoGatherer(),
                new HardwareInfoGatherer(),
				new SoftwareInfoGatherer() },
                new IInformationGatherer[] { 
				new StackTraceGatherer()
				},
                Separator);
        }
    }

    /// <summary>
    /// 共通タイミングログ用のロガーを作成します。
    /// </summary>
    public static class CommonTimingLogger
    {
        static readonly string Separator = "------------------------------------------------------------";

        /// <summary>
        /// ロガーを作成します。
        /// </summary>
        public static Logger Create()
        {
            // A null sub-gatherer list sends everything as one text block, without a stack trace.
            return new Logger(CommonSenders.CreateSlackToLogTimings(),
                new IInformationGatherer[] { 
				new TimeInfoGatherer(),
				new UserInfoGatherer(),
                new HardwareInfoGatherer(),
				new SoftwareInfoGatherer() },
                null,
                Separator);
        }
    }

    /// <summary>
    /// 共通GoogleAnalyticsログ用のロガーを作成します。
    /// </summary>
    public static class GoogleAnalyticsLogger
    {
        /// <summary>
        /// ロガーを作成します。
        /// </summary>
        public static Logger Create()
        {
            // The separator is empty here; GoogleAnalyticsSender does not use it.
            return new Logger(CommonSenders.CreateGoogleAnalyticsToLogError(),
                new IInformationGatherer[] { 
                new TimeInfoGatherer(),
                new UserInfoGatherer(),
                new HardwareInfoGatherer(),
                new SoftwareInfoGatherer() },
                null,
                string.Empty);
        }
    }
}
