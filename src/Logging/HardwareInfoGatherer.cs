/*
 * Produces a three-line block of device model, device name and operating system from Unity's
 * SystemInfo, joined with the platform newline. Logger runs it again on every send.
 */
using System;
using UnityEngine;

namespace Logging
{
    /// <summary>
    /// 使用しているハードウェア情報を取得します。
    /// </summary>
    public class HardwareInfoGatherer : IInformationGatherer
    {
        /// <summary>
        /// ハードウェア情報を取得します。
        /// </summary>
        public string Gather()
        {
            return string.Join(Environment.NewLine,
                new[]
                {
                    "Device: " + GetDeviceText(),
                    "DeviceName: " + SystemInfo.deviceName,
                    "OSVersion: " + SystemInfo.operatingSystem,
                });
        }

        private string GetDeviceText()
        {
            return SystemInfo.deviceModel;
        }
    }
}
