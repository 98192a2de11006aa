using System;
using UnityEngine;

namespace Solleren.TSS.CameraParameter
{
    /// <summary>
    /// ズームパラメータ
    /// </summary>
    [Serializable]
    public class ZoomParameter
    {
        /// <summary>
        /// ピンチズームの力
        /// </summary>
        public float PinchZoomForce = 0.1f;
        /// <summary>
        /// ズームにかける時間
        /// </summary>
        public float MoveTime = 0.2f;
        /// <summary>
        /// 最大倍率
        /// </summary>
        public float MagnificationMax = 2.0f;
        /// <summary>
        /// 最小倍率
        /// </summary>
        public float MagnificationMin = 1.0f;
        /// <summary>
        /// ズームの位置
        /// </summary>
        public Vector3 BasePosition = Vector3.zero;
        /// <summary>
        /// 目標位置
        /// </summary>
        public Vector3 TargetPosition = Vector3.zero;

        /// <summary>
        /// PinchSizeの最後のスケールを保持しておく
        /// </summary>
        public float LastPinchDistance { get; set; }
    }
}
