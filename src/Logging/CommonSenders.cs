/*
 * Factories for the senders behind the common loggers. Both Slack factories return null, so the
 * Logger built on them reports IsEnabled false and drops every SendLog call. The Google Analytics
 * factory returns a new sender on each call.
 */
using UnityEngine;

namespace Logging
{
    /// <summary>
    /// 共通で使う送信機の種類です。
    /// </summary>
    public class CommonSenders : MonoBehaviour
    {
        /// <summary>
        /// ログ出力用Slack送信機を取得します。
        /// </summary>
        public static SlackSender CreateSlackToLogError()
        {
            return null;
        }

        /// <summary>
        /// タイミングログ出力用Slack送信機を取得します。
        /// </summary>
        public static SlackSender CreateSlackToLogTimings()
        {
            return null;
        }

        /// <summary>
        /// ログ出力用GoogleAnalytics送信機を取得します。
        /// </summary>
        public static GoogleAnalyticsSender CreateGoogleAnalyticsToLogError()
        {
            return new GoogleAnalyticsSender();
        }
    }
}
