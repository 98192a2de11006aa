/*
 * Reports the HTML base URL, build file name, binary version and loaded Unity scene as four lines
 * joined by the platform newline. When the current GameModel or its config is null, the affected
 * values print as "-" instead of throwing.
 */
using System;
using Solleren.TSS.Models;
using UnityEngine;

namespace Logging
{
    /// <summary>
    /// 動作しているソフトウェア情報を取得します。
    /// </summary>
    public class SoftwareInfoGatherer : IInformationGatherer
    {
        /// <summary>
        /// ソフトウェア情報を取得します。
        /// </summary>
        public string Gather()
        {
            GameModel current = GameModel.Current;
            GameModel.ConfigData config = current.Try(g => g.Config);

            return string.Join(Environment.NewLine,
                new[]
                {
                    "BaseURL: " + ((current == null) ? "-" : current.HtmlBaseURL),
                    "BuildFileName: " + ((config == null) ? "-" : config.BuildFileName),
                    "BinaryVersion: " + ((config == null) ? "-" : config.BinaryVersion),
                    "LoadedLevelName: " + Application.loadedLevelName,
                });
        }
    }
}
