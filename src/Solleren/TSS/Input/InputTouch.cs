/*
 * Tracks up to two touches and turns Unity's raw touch data into gesture states. Each frame,
 * Update reads the touches, moves the stored position only in steps larger than PressThreshold,
 * and marks release frames. Action then derives tap, double tap, drag and pinch from that state,
 * so Update must run first. HitCheck, DragObjectCheck and DropObjectCheck raycast from each touch
 * position to fill its targets. Init must run first, since it creates the touch slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Solleren.TSS.Input
{
    //--------------------------------------------------
    // タッチパネル状態クラス
    //--------------------------------------------------
    internal class InputTouch : InputWrapper
    {
        /// <summary>
        /// Touches beyond the second are ignored; GetMaxTouch clamps the count to this value.
        /// </summary>
        private const int EffectiveTouchNum = 2;
        private const int EffectivePinchNum = 2;

        /// <summary>
        /// An array of structs, so oldInfo[i].Init() and property sets change the stored element in
        /// place; through a List indexer, the Init call would act on a copy.
        /// </summary>
        private TouchOldInfo[] oldInfo = new TouchOldInfo[EffectiveTouchNum];

        internal struct TouchOldInfo
        {
            public float OldOff { get; set; }
            public Vector3 OldPos { get; set; }
            public Vector3 OldFirstPos { get; set; }

            public void Init()
            {
                OldOff = 0.0f;
                OldPos = new Vector3(0.0f, 0.0f, 0.0f);
                OldFirstPos = new Vector3(0.0f, 0.0f, 0.0f);
            }

            public void SetOldData(float off, Vector3 pos, Vector3 posFirst)
            {
                OldOff = off;
                OldPos = pos;
                OldFirstPos = posFirst;
            }
        }

        override public void Init()
        {
            touchArray = new InputObject[EffectiveTouchNum];
            for (int i = 0; i < EffectiveTouchNum; ++i)
            {
                touchArray[i] = new InputObject(i);
                oldInfo[i].Init();
            }
        }

        /// <summary>
        /// Called on the Began phase. It restarts the slot at the touch's screen position in the
        /// Press state with zeroed timers, and sets OldPos to the same point so this frame's
        /// history starts there.
        /// </summary>
        private void ClearTouchStatus(int no)
        {
            UnityEngine.Touch touch = UnityEngine.Input.GetTouch(no);
            touchArray[no].Pos = touch.position;
            touchArray[no].State = TouchState.Press;
            touchArray[no].PosFirst = touchArray[no].Pos;
            oldInfo[no].OldPos = touchArray[no].Pos;
            touchArray[no].PosDelta = Vector3.zero;
            touchArray[no].On = 0.0f;
            touchArray[no].Off = 0.0f;
        }

        override public void Update()
        {
            int touchNum = GetMaxTouch();
            for (int i = 0; i < EffectiveTouchNum; ++i)
            {
                // 共通処理
                touchArray[i].IsReleaseFrame = false;
                // Cached before any change this frame, so the double-tap and pinch checks can
                // compare against the previous frame.
                oldInfo[i].OldPos = touchArray[i].Pos;
                oldInfo[i].OldOff = touchArray[i].Off;

                if (i < touchNum)
                {
                    UnityEngine.Touch touch = UnityEngine.Input.GetTouch(i);
                    touchArray[i].Phase = touch.phase;
                    if (touch.phase == UnityEngine.TouchPhase.Began)
                    {
                        // エディタでのみ遅延が発生することへの対策
                        ClearTouchStatus(i);
                    }
                    // The delta is the previous stored position minus the current one; a stored
                    // (100,100) with the touch at (130,100) gives (-30,0).
                    touchArray[i].PosDelta = new Vector3(
                                                touchArray[i].Pos.x - touch.position.x,
                                                touchArray[i].Pos.y - touch.position.y,
                                                0.0f
                                            );
                    // Moves within PressThreshold are dropped and Pos stays where it is, so small
                    // moves add up until one step exceeds the threshold. With 25, a move from
                    // (100,100) to (110,110) is about 14.1 and is ignored; a later reading of
                    // (120,120) is about 28.3 from the stored point and is taken.
                    if (touchArray[i].PosDelta.magnitude <= Parameter.PressThreshold)
                    {
                        touchArray[i].PosDelta = Vector3.zero;
                        touchArray[i].LastUpdatePosInterval += Time.deltaTime;
                    }
                    else
                    {
                        touchArray[i].Pos = touch.position;
                        touchArray[i].LastUpdatePosDelta = touchArray[i].PosDelta;
                        touchArray[i].LastUpdatePosInterval = 0.0f;
                    }

                    // On release, a touch still in Press becomes PressOut. Any other state runs
                    // CheckFlick first, and only a Drag that CheckFlick rejects becomes Drop.
                    if (touch.phase == UnityEngine.TouchPhase.Ended)
                    {
                        touchArray[i].IsReleaseFrame = true;
                        if (touchArray[i].State == TouchState.Press)
                        {
                            touchArray[i].State = TouchState.PressOut;
                        }
                        else
                        {
                            if ((CheckFlick(i) == false) && (touchArray[i].State == TouchState.Drag))
                            {
                                touchArray[i].State = TouchState.Drop;
                            }
                        }
                        oldInfo[i].OldFirstPos = touchArray[i].PosFirst;
                    }
                    else
                    {
                        // 有効なタッチの状態開始（2本指以上の場合は２本目以降として扱い
                        // 2本とも離されたタイミングで判定）
                        touchArray[i].On += Time.deltaTime;
                    }
                }
                else
                {
                    // 有効なタッチでなかった（off状態）
                    touchArray[i].PosDelta = Vector3.zero;
                    // Off counts the time since the slot last held a touch; only ClearTouchStatus
                    // sets it back to zero, when a new touch begins.
                    touchArray[i].Off += Time.deltaTime;
                    touchArray[i].State = TouchState.Nil;
                }
            }
        }

        //--------------------------------------------------
        // タッチパネルタッチアクション
        //--------------------------------------------------
        override public void Action()
        {
            // Reads Phase, IsReleaseFrame, On and Off as left by this frame's Update; On is
            // cleared only here, on the release frame.
            for (int i = 0; i < EffectiveTouchNum; ++i)
            {
                // ダブルタップ用フラグ解除
                if ((touchArray[i].Phase == UnityEngine.TouchPhase.Began) && (touchArray[i].DoubleTapFlg == true) &&
                    (oldInfo[i].OldOff >= Parameter.DoubleTapInterval))
                {
                    // Uses OldOff because ClearTouchStatus has already zeroed Off on the Began
                    // frame. With a DoubleTapInterval of 0.3, a new touch after 0.4 s without
                    // touching drops the pending double tap.
                    touchArray[i].DoubleTapFlg = false;
                }

                if ((touchArray[i].Phase == UnityEngine.TouchPhase.Ended) && (touchArray[i].Off >= Parameter.DoubleTapInterval))
                {
                    touchArray[i].DoubleTapFlg = false;
                }

                // CheckTap must run before On is cleared below, since it compares On with
                // TapInterval.
                CheckTap(i);
                CheckDrag(i);
                if (touchArray[i].IsReleaseFrame == true)
                {
                    touchArray[i].On = 0.0f;
                }
            }
            CheckPinch();
        }

        private bool CheckFlick(int no)
        {
            // Accepted only when the span from the first position stays within FlickDistance and
            // the hold time within FlickTimeInterval. With the defaults, 60 px in 0.2 s passes and
            // 80 px does not.
            Vector3 dist = touchArray[no].Pos - touchArray[no].PosFirst;
            if ((dist.magnitude <= Parameter.FlickDistance) && (touchArray[no].On <= Parameter.FlickTimeInterval))
            {
                touchArray[no].SetFlick(dist.magnitude, dist);
                return true;
            }
            return false;
        }

        private void CheckTap(int no)
        {
            if (touchArray[no].IsReleaseFrame == true)
            {
                // Because Pos moves only past PressThreshold, short presses often leave Pos equal
                // to PosFirst, which gives a distance of 0.
                float dist = Vector3.Distance(touchArray[no].Pos, touchArray[no].PosFirst);
                if ((dist < Parameter.TapDistance) && (touchArray[no].On <= Parameter.TapInterval))
                {
                    if (touchArray[no].DoubleTapFlg == true)
                    {
                        // Compares squared lengths to avoid a square root; with a
                        // DoubleTapDistance of 50, taps 40 px apart give 1600 <= 2500 and count as
                        // a double tap.
                        if ((touchArray[no].TapPosition - touchArray[no].Pos).sqrMagnitude <=
                            (Parameter.DoubleTapDistance * Parameter.DoubleTapDistance))
                        {
                            touchArray[no].SetDoubleTap();
                            touchArray[no].TapPosition = Vector3.zero;
                            return;
                        }
                    }

                    // ダブルタップ以外はシングルタップ
                    touchArray[no].SetTap();
                    // Remembered so the next tap can be checked against it for a double tap.
                    touchArray[no].TapPosition = touchArray[no].Pos;
                }
            }
        }

        private void CheckDrag(int no)
        {
            if (touchArray[no].State == TouchState.Press)
            {
                float dist = Vector3.Distance(touchArray[no].Pos, touchArray[no].PosFirst);
                // Pos leaves PosFirst only after a step larger than PressThreshold, so in practice
                // a nonzero distance means the touch has moved past that threshold.
                if (dist != 0f)
                {
                    touchArray[no].SetDrag(dist);
                }
            }
        }

        private void CheckPinch()
        {
            Vector3 dist;
            float distOld;
            float distNow;
            // Uses Unity's raw touchCount rather than the clamped count, and compares this frame's
            // stored positions of touches 0 and 1 with their OldPos values.
            if (UnityEngine.Input.touchCount >= EffectivePinchNum)
            {
                dist = new Vector3();

                // 元の状態
                distOld = Vector3.Distance(oldInfo[0].OldPos, oldInfo[1].OldPos);

                // 現在状態
                distNow = Vector3.Distance(touchArray[0].Pos, touchArray[1].Pos);

                // エッジ状態のみのアクションのため、差分を取る
                dist.x = distNow - distOld;
                // An unchanged span counts as pinch in. An old span of 200 and a new span of 180
                // give -20, pinch in; equal spans give 0, also pinch in; 220 gives +20, pinch out.
                // Both touches receive the same values.
                if (dist.x <= 0.0f)
                {
                    // ピンチイン
                    touchArray[0].SetPinchIn(dist.x, touchArray[0].Pos, touchArray[1].Pos);
                    touchArray[1].SetPinchIn(dist.x, touchArray[0].Pos, touchArray[1].Pos);
                }
                else
                {
                    // ピンチアウト
                    touchArray[0].SetPinchOut(dist.x, touchArray[0].Pos, touchArray[1].Pos);
                    touchArray[1].SetPinchOut(dist.x, touchArray[0].Pos, touchArray[1].Pos);
                }
            }
        }

        private int GetMaxTouch()
        {
            int maxTouch;

            maxTouch = UnityEngine.Input.touchCount;
            if (maxTouch > EffectiveTouchNum)
            {
                maxTouch = EffectiveTouchNum;
            }

            return maxTouch;
        }

        //--------------------------------------------------
        // 先頭クエリーオブジェクト取得
        //--------------------------------------------------
        override public void HitCheck(List<Camera> cameras)
        {
            for (int i = 0; i < EffectiveTouchNum; ++i)
            {
                // Cleared every frame, so a touch with no hit, or in the Nil state, reports null.
                touchArray[i].HitTarget = null;
                if (touchArray[i].State == TouchState.Nil) { continue; }

                foreach (Camera cam in cameras)
                {
                    // Cameras are tried in list order, and any camera whose rect does not
                    // contain the point is skipped.
                    if (!cam.pixelRect.Contains(touchArray[i].Pos)) { continue; }

                    Ray ray = cam.ScreenPointToRay(touchArray[i].Pos);
                    RaycastHit raycastHit;

                    if (Physics.Raycast(ray, out raycastHit))
                    {
                        // Rayを飛ばしてヒットした場合、衝突判定クエリーオブジェクトを取得して格納
                        touchArray[i].HitTarget = raycastHit.transform.gameObject;
                        // Only the first hit from the first camera that hits anything is kept;
                        // later cameras are not tried.
                        break;
                    }
                }
            }
        }

        //--------------------------------------------------
        // 対象ドラッグクエリーオブジェクト取得（複数存在する場合はすべてリスト格納）
        //--------------------------------------------------
        override public void DragObjectCheck(List<Camera> cameras)
        {
            for (int i = 0; i < EffectiveTouchNum; ++i)
            {
                touchArray[i].DragTargets.Clear(); // このフレームでのヒットなしも正しい結果なのでクリアしとく
                if (touchArray[i].State != TouchState.Drag) { continue; }

                // Unlike HitCheck, this uses every camera with no pixelRect test and keeps all
                // hits, so one object can appear once for each camera whose ray hits it;
                // RaycastAll returns hits in no guaranteed order.
                for (int j = 0; j < cameras.Count; j++)
                {
                    Camera cam = cameras[j];
                    Ray ray = cam.ScreenPointToRay(touchArray[i].Pos);
                    RaycastHit[] hits = Physics.RaycastAll(ray);
                    foreach (RaycastHit hit in hits)
                    {
                        // Rayを飛ばしてヒットした場合、衝突判定クエリーオブジェクトを取得して格納
                        touchArray[i].DragTargets.Add(hit.transform.gameObject);
                    }
                }
            }
        }

        //--------------------------------------------------
        // 対象ドロップクエリーオブジェクト取得（複数存在する場合はすべてリスト格納）
        //--------------------------------------------------
        override public void DropObjectCheck(List<Camera> cameras)
        {
            for (int i = 0; i < EffectiveTouchNum; ++i)
            {
                touchArray[i].DropTargets.Clear(); // このフレームでのヒットなしも正しい結果なのでクリアしとく
                if (touchArray[i].State != TouchState.Drop) { continue; }

                // Gathers hits the same way as DragObjectCheck, but only for a touch in the Drop
                // state, which Update sets on its release frame.
                for (int j = 0; j < cameras.Count; j++)
                {
                    Camera cam = cameras[j];
                    Ray ray = cam.ScreenPointToRay(touchArray[i].Pos);
                    RaycastHit[] hits = Physics.RaycastAll(ray);
                    foreach (RaycastHit hit in hits)
                    {
                        // Rayを飛ばしてヒットした場合、衝突判定クエリーオブジェクトを取得して格納
                        touchArray[i].DropTargets.Add(hit.transform.gameObject);
                    }
                }
            }
        }
    }
}
