/*
 * Reports the game clock next to the device's local clock, so a log shows both side by side.
 */
using System;
using Solleren.TSS.Models;

namespace Logging
{
    /// <summary>
    /// 時間情報を取得します。
    /// </summary>
    public class TimeInfoGatherer : IInformationGatherer
    {
        /// <summary>
        /// Four-digit year, 24-hour time and two fractional-second digits.
        /// </summary>
        static readonly string DateTimeFormat = "yyyy/MM/dd HH:mm:ss.ff";
        
        /// <summary>
        /// 時間情報を取得します。
        /// </summary>
        public string Gather()
        {
            return string.Join(Environment.NewLine,
                new[]
                {
                    "GameTime: " + GameModel.Current.Now.ToString(DateTimeFormat),
                    "DeviceTime: " + DateTime.Now.ToString(DateTimeFormat),
                });
        }
    }
}
