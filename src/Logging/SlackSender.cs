/*
 * Posts messages to Slack's chat.postMessage Web API through Unity WWWForm requests that run as
 * coroutines on the injected runner. Each Send builds a form with the token and channel. It adds
 * either plain text or a one-element attachments JSON array, then hands the form to
 * RequestAsRetryable. That method logs every response and, when the JSON reply has error
 * "rate_limited", schedules the same request again after 3 seconds. The attempt count is passed
 * along, so there is at most one first try plus five retries. Send returns the sender itself so
 * calls can be chained.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.Extensions;
using LitJson.Solleren;
using UnityEngine;

namespace Logging
{
    public class SlackSender : ISender
    {
        public SlackSender(string apiToken, string channel, Action<IEnumerator> coroutineRunner)
        {
            _apiToken = apiToken;
            _channel = channel;
            _coroutineRunner = coroutineRunner;
        }

        public ISender Send(string[] texts)
        {
            // The cast to string picks the separator overload; a bare null would match both the
            // string and the string[] overloads and not compile.
            return Send(texts, (string)null);
        }

        public ISender Send(string[] texts, string[] subTexts)
        {
            return Send(texts, subTexts, null);
        }

        public ISender Send(string[] texts, string messageSeparator)
        {
            var url = CreateURL("chat.postMessage");
            var textStr = String.Join("\n", texts);
            var postMessage = AddSeparator(textStr, messageSeparator);
            var form = CreateForm()
                .AddParam("channel", _channel)
                .AddParam("text", postMessage);
            RequestAsRetryable(form, url, MaxRetryNum, _coroutineRunner);
            return this;
        }

        public ISender Send(string[] texts, string[] subTexts, string messageSeparator)
        {
            var url = CreateURL("chat.postMessage");
            var attachments = GetAttachments(texts, subTexts, messageSeparator);
            var form = CreateForm()
                .AddParam("channel", _channel)
                .AddParam("attachments", attachments);
            RequestAsRetryable(form, url, MaxRetryNum, _coroutineRunner);
            return this;
        }

        /// <summary>
        /// A null separator leaves the message unchanged; otherwise the separator sits on its own
        /// line above it, e.g. "---" and "a" give "---\na".
        /// </summary>
        private string AddSeparator(string message, string separator)
        {
            return (separator == null) ? message : separator + "\n" + message;
        }

        private string CreateURL(string apiType)
        {
            var url = string.Format(URLFormat, apiType);
            return Uri.EscapeUriString(url);
        }

        /// <summary>
        /// Builds one attachment in which pretext holds the joined texts (with any separator) and
        /// text holds the joined subTexts. The first text is the fallback, so texts needs at least
        /// one element, since First throws on an empty sequence.
        /// </summary>
        private string GetAttachments(string[] texts, string[] subTexts, string separator)
        {
            var message = String.Join("\n", texts);
            var sendingMessage = AddSeparator(message, separator);
            var sendingMessage2 = String.Join("\n", subTexts);
            var fallback = texts.First();

            var attachments = new Dictionary<string, string>
            {
                { "fallback", fallback},
                { "pretext", sendingMessage},
                { "text", sendingMessage2}
            };
            // JsonMapper serialises a single object, so brackets are added to turn it into the
            // JSON array the attachments parameter takes.
            return "["+JsonMapper.ToJson(attachments)+"]";
        }

        private WWWForm CreateForm()
        {
            // Every request carries the API token as a form field.
            return new WWWForm()
                .AddParam("token", _apiToken);
        }

        private void Request(WWWForm form, string url, Action<IEnumerator> coroutineRunner, Action<WWW> onComplete)
        {
            var method = form.Request(url, onComplete);
            coroutineRunner.TryInvoke(method);
        }

        /// <summary>
        /// Retries reuse the same form and url. requestAct is given null first so the lambda can
        /// call itself. Counting: calls with 0 through 5 send a request and 6 returns at once, so a
        /// request that stays rate limited is sent six times.
        /// </summary>
        private void RequestAsRetryable(WWWForm form, string url, int maxRetryNum, Action<IEnumerator> coroutineRunner)
        {
            Action<int> requestAct = null;

            requestAct = (retryCount) =>
            {
                if (maxRetryNum < retryCount) return;
                Request(form, url, coroutineRunner, (res) =>
                {
                    CustomDebug.Log(string.Format("slack api response:#{0}", res.text));
                    if (!RequestRateHasLimited(res.text)) return;
                    // Only a rate-limited reply triggers a retry; success or any other error ends
                    // the chain after logging.
                    Delay(RetryDelaySeconds, coroutineRunner, () => { requestAct(retryCount + 1); });
                });
            };
            requestAct(0);
        }
        private void Delay(float delaySec, Action<IEnumerator> coroutineRunner, Action act)
        {
            coroutineRunner(DelayInternal(delaySec, act));
        }

        private IEnumerator DelayInternal(float delaySec, Action act)
        {
            yield return new WaitForSeconds(delaySec);
            act();
        }

        private bool RequestRateHasLimited(string responsedJson)
        {
            var d = JsonMapper.ToObject(responsedJson);
            // True only when the reply has an "error" key whose value is exactly "rate_limited".
            return d.ContainsKey(RequestErrorKey) && (String)d[RequestErrorKey] == RequestRateLimitedValue;
        }

        private static readonly string URLFormat = @"https://slack.com/api/{0}";
        private static readonly string RequestErrorKey = "error";
        private static readonly string RequestRateLimitedValue = "rate_limited";
        private const float RetryDelaySeconds = 3.0f;
        private const int MaxRetryNum = 5;
        private string _apiToken;
        private string _channel;
        private Action<IEnumerator> _coroutineRunner;
    }
}
