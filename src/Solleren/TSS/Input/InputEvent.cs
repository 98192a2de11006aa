/*
 * A read-only snapshot of one pointer event. The constructor copies the positions, movement,
 * distance and hit results into properties with private setters. Per the parameter notes, the
 * distance is the flick length on a flick, the span from the first position to the current one on
 * a press, and zero on a tap.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Solleren.TSS.Input
{
    public class InputEvent
    {
        public InputEvent(
                            Vector3 position,               // タッチのスクリーン座標位置
                            Vector3 positionFirst,          // 指（マウス）を置いた時の座標
                            Vector3 positionDelta,          // 前回からのX位置
                            Vector3 moveDirection,          // positionFirstからpositionまでの座標間方向ベクトル（flick時のみ有効）
                            float distance, // flick時のdistance
                                            // press時はpositionFirstとpositionの二点間の距離
                                            // tap時（またはdoubleTap時）positionFirstとpositionは同じ座標なのでdistance=0
                            GameObject hitTarget,               // 衝突判定を行いヒットしたクエリーオブジェクト（そのスクリーン座標でなければnull）
                            List<GameObject> dragTargets,       // 衝突判定を行いヒットしたクエリーオブジェクト（そのスクリーン座標でなければnull）
                            List<GameObject> drogTargets       // 衝突判定を行いヒットしたクエリーオブジェクト（そのスクリーン座標でなければnull）
         )
        {
            Position = position;
            PositionFirst = positionFirst;
            PositionDelta = positionDelta;
            MoveDirection = moveDirection;
            Distance = distance;
            HitTarget = hitTarget;
            // The target lists are stored as the same references the caller passed, so later
            // changes to those lists show through this object; drogTargets ends up in DropTargets.
            DragTargets = dragTargets;
            DropTargets = drogTargets;
        }

        public Vector3 Position { get; private set; }
        public Vector3 PositionFirst { get; private set; }
        public Vector3 PositionDelta { get; private set; }
        public Vector3 MoveDirection { get; private set; }
        public float Distance { get; private set; }
        public GameObject HitTarget { get; private set; }
        public List<GameObject> DragTargets { get; private set; }
        public List<GameObject> DropTargets { get; private set; }
    }
}
