/*
 * Reports log text to Google Analytics as a non-fatal exception, but only while GameModel.Current
 * has analytics enabled; otherwise each overload does nothing. Every overload returns the sender
 * itself, and none uses the separator.
 */
using Solleren.TSS.Models;

namespace Logging
{
    public class GoogleAnalyticsSender : ISender
    {
        public ISender Send(string[] texts)
        {
            // The string cast selects the separator overload, because an untyped null would match
            // both two-argument overloads.
            return Send(texts, (string)null);
        }

        public ISender Send(string[] texts, string[] subTexts)
        {
            return Send(texts, subTexts, null);
        }

        public ISender Send(string[] texts, string messageSeparator)
        {
            if(GameModel.Current.IsGoogleAnalyticsEnabled)
            {
                string printText = string.Join("\n", texts);
                GoogleAnalyticsV4.getInstance().LogException(printText, false);
            }

            return this;
        }

        public ISender Send(string[] texts, string[] subTexts, string messageSeparator)
        {
            if(GameModel.Current.IsGoogleAnalyticsEnabled)
            {
                string textStr = string.Join("\n", texts);
                string subTextStr = string.Join("\n", subTexts);
                // Example: texts {"a","b"} and subTexts {"c"} report "a\nb\nc".
                string printText = textStr + "\n" + subTextStr;
                GoogleAnalyticsV4.getInstance().LogException(printText, false);
            }

            return this;
        }
    }
}
