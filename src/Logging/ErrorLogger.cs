/*
 * Builds an error log from message strings plus gatherer output and hands it to an ISender,
 * optionally with separate sub-logs. SendLog does nothing when no sender was given, and it returns
 * the logger so calls can chain.
 */
using System.Linq;
using Solleren.Extensions;
using Solleren.TSS.RestraintChecker;
using UnityEngine;

namespace Logging
{
    public class ErrorLogger
    {
        private ISender _sender;
        private IInformationGatherer[] _gatherers;
        private IInformationGatherer[] _subGatherers;
        private string _separator;

        public ErrorLogger(ISender sender, IInformationGatherer[] gatherers, IInformationGatherer[] subGatherers, string separator)
        {
            _sender = sender;
            _gatherers = gatherers;
            _subGatherers = subGatherers;
            _separator = separator;
        }

        public bool IsEnabled { get { return _sender != null; } }

        public ErrorLogger SendLog(params string[] message)
        {
            if (!IsEnabled) { return this; }

            // Sub-logs are sent only when the sub-gatherer array is non-null and has at least one
            // entry; otherwise the plain Send overload is used.
            if (_subGatherers != null && _subGatherers.Any())
            {
                SendWithSubLogs(message, _sender, _gatherers, _subGatherers);
            }
            else
            {
                Send(message, _sender, _gatherers);
            }
            return this;
        }

        void SendWithSubLogs(string[] message, ISender sender, IInformationGatherer[] gatherers, IInformationGatherer[] subGatherers)
        {
            // Main log order is the first line of the first message, an empty placeholder entry,
            // one entry per gatherer (each with a trailing newline), then every message string.
            // Gather runs when ToArray materializes the sequence. Each sub-gatherer yields one
            // sub-log, without a newline.
            var summary = _gatherers.Select(g => g.Gather() + "\n");
            var first = GetFirstLine(message);
            var logPlaceHolder = string.Empty.EnumerateOnce();
            var mainLog = first.EnumerateOnce().Concat(logPlaceHolder).Concat(summary).Concat(message).ToArray();
            var subLogs = _subGatherers.Select(g => g.Gather()).ToArray();

            _sender.Send(mainLog, subLogs, _separator);
        }

        void Send(string[] message, ISender sender, IInformationGatherer[] gatherers)
        {
            var summary = _gatherers.Select(g => g.Gather() + "\n");
            var first = GetFirstLine(message);
            var logPlaceHolder = string.Empty.EnumerateOnce();
            var mainLog = first.EnumerateOnce().Concat(logPlaceHolder).Concat(summary).Concat(message).ToArray();

            _sender.Send(mainLog, _separator);
        }

        /// <summary>
        /// string.Empty is passed as the default for the first message, and the text is then cut at
        /// its first newline, so "Timeout\nat Foo()" gives "Timeout". Split always yields at least
        /// one element.
        /// </summary>
        string GetFirstLine(string[] message)
        {
            return message.FirstOrDefaultValue(string.Empty).Split('\n').First();
        }
    }
}
