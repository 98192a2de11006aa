/*
 * Turns a caller's message into text arrays and hands them to one sender. SendLog picks one of two
 * paths. When sub-gatherers are present, their output also goes out as a separate sub-text array;
 * otherwise only the main text is sent. Both paths build the main text the same way. Every
 * gatherer runs again on each send, so the details reflect the moment of the call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.Extensions;
using Solleren.TSS.Models;
using UnityEngine;

namespace Logging
{
    /// <summary>
    /// ログ情報を送信を行うロガーです。
    /// </summary>
    public class Logger
    {
        private ISender _sender;
        private IInformationGatherer[] _gatherers;
        private IInformationGatherer[] _subGatherers;
        private string _separator;

        /// <summary>
        /// メッセージ送信機との関連付けを行い、要素の送信順を指定し、ロガーを初期化します。
        /// </summary>
        /// <param name="sender">メッセージ送信機</param>
        /// <param name="gatherers">通常送信する要素情報の並び順</param>
        /// <param name="subGatherers">本文を折りたたみ（表示を制限）して送信する要素情報の並び順</param>
        /// <param name="separator">分割用文字列</param>
        public Logger(ISender sender, IInformationGatherer[] gatherers, IInformationGatherer[] subGatherers, string separator)
        {
            _sender = sender;
            _gatherers = gatherers;
            _subGatherers = subGatherers;
            _separator = separator;
        }

        /// <summary>
        /// ロガーが有効かどうかを取得します。
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return _sender != null;
            }
        }

        /// <summary>
        /// 設定された情報とメッセージを送信します。
        /// </summary>
        /// <param name="message">本文を展開して送信するメッセージ</param>
        /// <returns>同じロガーインスタンス</returns>
        public Logger SendLog(params string[] message)
        {
            // A null sender makes every call a no-op that still returns this, so chained calls
            // keep working.
            if (!IsEnabled)
            {
                return this;
            }

            // An empty sub-gatherer array is treated the same as null.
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

        private void SendWithSubLogs(string[] message, ISender sender, IInformationGatherer[] gatherers, IInformationGatherer[] subGatherers)
        {
            IEnumerable<string> infos = _gatherers.Select(g => g.Gather() + "\n");
            string firstLine = GetFirstLine(message);
            IEnumerable<string> lines = new string[] { string.Empty };

            // Order is the summary line, a blank line, each gatherer block with an extra newline,
            // then all message lines. Example: message {"Timeout\nat Load"} gives {"Timeout", "",
            // "<time block>\n", ..., "Timeout\nat Load"}.
            string[] texts = firstLine.EnumerateOnce()
                .Concat(lines)
                .Concat(infos)
                .Concat(message)
                .ToArray();

            // Sub-texts get no extra newline and no message lines.
            string[] subTexts = _subGatherers.Select(g => g.Gather()).ToArray();

            _sender.Send(texts, subTexts, _separator);
        }

        private void Send(string[] message, ISender sender, IInformationGatherer[] gatherers)
        {
            IEnumerable<string> infos = _gatherers.Select(g => g.Gather() + "\n");
            string firstLine = GetFirstLine(message);
            IEnumerable<string> lines = new string[] { string.Empty };

            string[] texts = firstLine.EnumerateOnce()
                .Concat(lines)
                .Concat(infos)
                .Concat(message)
                .ToArray();

            _sender.Send(texts, _separator);
        }

        private string GetFirstLine(string[] message)
        {
            // The first message element is cut at its first newline, so "Timeout\nat Load" gives
            // "Timeout". string.Empty is passed as the fallback for an empty array.
            return message.FirstOrDefaultValue(string.Empty).Split('\n').First();
        }
    }
}
