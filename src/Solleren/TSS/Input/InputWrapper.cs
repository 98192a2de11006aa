/*
 * Base class for touch input back ends. It has virtual no-op lifecycle and raycast methods for a
 * subclass such as InputTouch to override, plus getters that read one entry of touchArray by
 * index. touchArray is null until a subclass's Init fills it, so every getter throws before then,
 * and the index must be below the array length, which is two for InputTouch. Parameter holds the
 * thresholds the subclass reads; it is set through SetParameter or directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
//==================================================
// タッチパネル管理クラス
//==================================================

// Parameter 
// InputParameterがほとんど感度依存しないように変わったので
// 公開メンバにしているが危険度は少ないはず

namespace Solleren.TSS.Input
{
    public class InputWrapper
    {
        public InputParameter Parameter;
        protected InputObject[] touchArray;

        /// <summary>
        /// Stores the reference, so later edits to the same InputParameter take effect at the
        /// subclass's next read without another call.
        /// </summary>
        public void SetParameter(InputParameter param)
        {
            Parameter = param;
        }

        //--------------------------------------------------
        // 入力処理系
        //--------------------------------------------------

        //--------------------------------------------------
        // 初期化処理
        //--------------------------------------------------
        virtual public void Init() { }

        //--------------------------------------------------
        // タッチパネル入力ポーリング処理
        //--------------------------------------------------
        virtual public void Update() { }

        //--------------------------------------------------
        // タッチパネルタッチアクション
        //--------------------------------------------------
        virtual public void Action() { }

        //--------------------------------------------------
        // 先頭クエリーオブジェクト取得
        //--------------------------------------------------
        virtual public void HitCheck(List<Camera> cameras) { }

        //--------------------------------------------------
        // 対象ドラッグクエリーオブジェクト取得（複数存在する場合はすべてリスト格納）
        //--------------------------------------------------
        virtual public void DragObjectCheck(List<Camera> cameras) { }

        //--------------------------------------------------
        // 対象ドロップクエリーオブジェクト取得（複数存在する場合はすべてリスト格納）
        //--------------------------------------------------
        virtual public void DropObjectCheck(List<Camera> cameras) { }


        //--------------------------------------------------
        // 情報提供メソッド
        //--------------------------------------------------
        private InputObject getTouch(int no) { return touchArray[no]; }
        //--------------------------------------------------
        public Vector3 GetPos(int no) { return getTouch(no).Pos; }
        /// <summary>
        /// Each getter returns the value left by the subclass's last Update and Action; none of
        /// them triggers input processing.
        /// </summary>
        public Vector3 GetPosFirst(int no) { return getTouch(no).PosFirst; }
        public Vector3 GetPosDelta(int no) { return getTouch(no).PosDelta; }
        public Vector3 GetMoveVec(int no) { return getTouch(no).MoveVec; }
        public float GetDist(int no) { return getTouch(no).Dist; }
        public TouchState GetState(int no) { return getTouch(no).State; }
        public TouchPhase GetPhase(int no) { return getTouch(no).Phase; }
        public float GetOn(int no) { return getTouch(no).On; }
        public float GetOff(int no) { return getTouch(no).Off; }
        public GameObject GetHitTarget(int no) { return getTouch(no).HitTarget; }
        /// <summary>
        /// Returns whatever list the touch slot exposes; DragObjectCheck and DropObjectCheck clear
        /// and refill those lists on every call.
        /// </summary>
        public List<GameObject> GetDragTargets(int no) { return getTouch(no).DragTargets; }
        public List<GameObject> GetDropTargets(int no) { return getTouch(no).DropTargets; }
        public Vector3 GetLastUpdatePosDelta(int no) { return getTouch(no).LastUpdatePosDelta; }
        public float GetLastUpdatePosInterval(int no) { return getTouch(no).LastUpdatePosInterval; }

        /// <summary>
        /// Each check compares the single State value, so at most one of these is true for a touch
        /// at a time.
        /// </summary>
        public bool IsTap(int no) { return (getTouch(no).State == TouchState.Tap); }
        public bool IsDoubleTap(int no) { return (getTouch(no).State == TouchState.DoubleTap); }
        public bool IsDrag(int no) { return (getTouch(no).State == TouchState.Drag); }
        public bool IsFlick(int no) { return (getTouch(no).State == TouchState.Flick); }
        public bool IsPinchIn(int no) { return (getTouch(no).State == TouchState.PinchIn); }
        public bool IsPinchOut(int no) { return (getTouch(no).State == TouchState.PinchOut); }
    }
}
