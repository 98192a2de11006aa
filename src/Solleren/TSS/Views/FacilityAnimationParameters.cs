/*
 * Holds two settings for a facility image animation, the frame count and the frame rate, as public
 * fields set by the only constructor.
 */
using EZGUI;
using UnityEngine;

namespace Solleren.TSS.Views
{
    /// <summary>
    /// 施設画像のアニメーション生成に使用する画像に関する情報。
    /// </summary>
    public class FacilityAnimationParameters
    {
        /// <summary>
        /// アニメーションのフレーム数。
        /// </summary>
        public int Frames;

        /// <summary>
        /// 画像のフレームレート（秒）。
        /// </summary>
        public float Framerate;

        public FacilityAnimationParameters(int frames, float framerate)
        {
            Frames = frames;
            Framerate = framerate;
        }
    }
}
