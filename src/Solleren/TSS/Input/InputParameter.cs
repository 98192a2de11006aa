/*
 * Tunable gesture thresholds. InputTouch compares the distances with screen-pixel touch positions
 * and the intervals with sums of Time.deltaTime, so the values are in pixels and seconds.
 */
using System;
using UnityEngine;

namespace Solleren.TSS.Input
{
    [Serializable]
    public class InputParameter
    {
        public float PressThreshold = 25.0f;  //移動と認められる閾値
        public float TapInterval = 0.5f;  //TAPとして認められる状態継続時間
        public float TapDistance = 50.0f;  //TAPとして認められる移動距離
        public float DoubleTapInterval = 0.3f;  //ダブルタップが認められる、一回目と二度目のタップ間の経過時間
        public float DoubleTapDistance = 50.0f;  //ダブルタップが認められる、一回目と二度目のタップ間の距離
        public float FlickDistance = 70.0f;  //フリックとして認められる移動距離
        public float FlickTimeInterval = 0.3f;  //FLICKとして認められる状態継続時間
    }
}
