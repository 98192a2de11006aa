/*
 * Computes zoom magnification and a matching size value from a ZoomParameter, either at once or
 * animated over MoveTime. Size is (BasePosition.z - TargetPosition.z) / magnification, and
 * magnification is recovered from size the same way, so the two stay inverse.
 * SetTargetMagnification sets a target and a speed; the owner then calls Update with Speed times
 * the frame time until IsEnd is true.
 */
using System;
using Solleren.TSS.CameraParameter;
using UnityEngine;

namespace Solleren.TSS.CameraBehavior
{
    public class ZoomCameraBehaviour
    {
        /// <summary>ズーム中かどうか</summary>
        private bool isZoom;

        /// <summary>目標倍率</summary>
        private float targetMagnification;

        /// <summary>倍率の計算に使うもの</summary>
        private ZoomParameter param;

        /// <summary>倍率</summary>
        public float Magnification { get; protected set; }
        /// <summary>現在のサイズ</summary>
        public float CurrentSize { get; protected set; }
        /// <summary>ズーム速度</summary>
        public float Speed { get; protected set; }

        /// 最大倍率かどうか
        public bool IsMagnificationMax
        {
            get
            {
                // Reading this property also clamps Magnification down to the maximum.
                if (this.Magnification > param.MagnificationMax)
                {
                    this.Magnification = param.MagnificationMax;
                }
                return this.Magnification == param.MagnificationMax;
            }
        }
        /// 最小倍率かどうか
        public bool IsMagnificationMin
        {
            get
            {
                // Reading this property also clamps Magnification up to the minimum.
                if (this.Magnification < param.MagnificationMin)
                {
                    this.Magnification = param.MagnificationMin;
                }
                return this.Magnification == param.MagnificationMin;
            }
        }

        public ZoomCameraBehaviour(ZoomParameter _param)
        {
            this.param = _param;
            this.Magnification = 1;
            // The starting size is BasePosition.z, which corresponds to magnification 1 when
            // TargetPosition.z is 0.
            this.CurrentSize = param.BasePosition.z;
        }

        public float GetSizeMax()
        {
            return this.param.BasePosition.z;
        }

        public Vector3 GetBasePosition()
        {
            return this.param.BasePosition;
        }

        public void SetTargetMagnification(float magnification)
        {
            // The target is clamped first, so with the defaults of 1 to 2, a request for 3 becomes
            // 2.
            magnification = Mathf.Clamp(magnification, this.param.MagnificationMin, this.param.MagnificationMax);
            
            this.targetMagnification = magnification;
            // The speed is chosen so the whole change takes MoveTime seconds. Going from size 160
            // to 2x gives a distance of -80, and -80 / 0.2 gives a speed of -400 per second.
            this.Speed = GetDistanceToTargetMagnification() / this.param.MoveTime;
            this.isZoom = true;
        }
        
        /// <summary>
        /// 目標座標までの距離(入力はプラスで返り値はマイナスの場合有り)
        /// </summary>
        /// <returns>The distance to target magnification.</returns>
        public float GetDistanceToTargetMagnification()
        {
            float target3DistanceMagnification = param.TargetPosition.z - param.BasePosition.z;
            float target_magnification = -target3DistanceMagnification / this.targetMagnification;
            // The result is negative when zooming in, because the target size is smaller than the
            // current size.
            return target_magnification - this.CurrentSize;
        }

        /// <summary>
        /// 更新 同時に倍率もアップデート
        /// </summary>
        /// <param name="update">Update.</param>
        public void Update(float update)
        {
            if (!this.isZoom)
            {
                return;
            }
			
            float target_magnification_size = (param.BasePosition.z - param.TargetPosition.z) / this.targetMagnification;
            // Magnification is recomputed from the new size on every step, so it moves smoothly
            // between the start and the target.
            this.CurrentSize += update;

            float mag = param.BasePosition.z - param.TargetPosition.z;
            this.Magnification = mag / this.CurrentSize;

            // 目標に到達　一時停止。
            if (Math.Abs(target_magnification_size - this.CurrentSize) <= Math.Abs(update)) //ズームの目標位置
            {
                this.Magnification = this.targetMagnification;
                this.CurrentSize = target_magnification_size;
                this.isZoom = false;
            }
        }

        public bool IsEnd()
        {
            return !this.isZoom;
        }

        public void SetMagnification(float magnification)
        {
            magnification = Mathf.Clamp(magnification, this.param.MagnificationMin, this.param.MagnificationMax);
            float target_magnification_size = (param.BasePosition.z - param.TargetPosition.z) / magnification;
            // Unlike SetTargetMagnification, this jumps at once and leaves isZoom unchanged, so a
            // running animation continues from the new size.
            this.CurrentSize = target_magnification_size;
            this.Magnification = magnification;
        }
    }
}
