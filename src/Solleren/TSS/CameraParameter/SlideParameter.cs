using System;

namespace Solleren.TSS.CameraParameter
{
    /// <summary>
    /// スライドパラメータ
    /// </summary>
    [Serializable]
    public class SlideParameter
    {
        /// <summary>
        /// スライドイージング
        /// 減速係数
        /// 減速率大→スライド中の減速効果大
        /// 減速率低→減速効果無しに等しい
        /// </summary>
        public float SlideEasing = 0.4f;
        /// <summary>
        /// 最大スライド力
        /// </summary>
        public float SlideForceMax = 30.0f;
        /// <summary>
        /// Drag scale in percent: 100 makes the camera follow the finger 1:1.
        /// </summary>
        public float DragForce = 100.0f;
        public float slidePossibleTime = 0.05f; // この時間内に最後に検出したLastUpdatePosを慣性スライドに利用する.
    }
}
