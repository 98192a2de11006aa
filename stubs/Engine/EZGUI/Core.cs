// Stand-in for EZGUI's shared types (pointer info, input delegates, control interfaces, sprite frame data); written from the game's calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EZGUI
{
    public struct POINTER_INFO
    {
        public enum INPUT_EVENT { NO_CHANGE, PRESS, RELEASE, TAP, MOVE, MOVE_OFF, RELEASE_OFF, DRAG }
        public enum POINTER_TYPE { MOUSE, TOUCHPAD, RAY }

        public INPUT_EVENT evt;
        public POINTER_TYPE type;
        public IUIObject targetObj;
        public Vector3 devicePos;
        public Vector3 origPos;
        public Vector3 inputDelta;
    }

    public delegate void EZInputDelegate(ref POINTER_INFO ptr);
    public delegate void EZValueChangedDelegate(IUIObject obj);

    public interface IUIObject : IEZDragDrop
    {
        GameObject gameObject { get; }
        Transform transform { get; }
        new object Data { get; set; }
        bool controlIsEnabled { get; set; }
        void SetInputDelegate(EZInputDelegate del);
        void AddInputDelegate(EZInputDelegate del);
        void OnInput(ref POINTER_INFO ptr);
    }

    public interface IEZDragDrop
    {
        object Data { get; set; }
    }

    public interface IUIListObject : IEZDragDrop, IUIObject
    {
        new object Data { get; set; }
        int Index { get; set; }
        Vector2 TopLeftEdge { get; }
        Vector2 BottomRightEdge { get; }
    }

    public interface IKeyFocusable
    {
    }

    /// <summary>Input delegates, value-changed delegates and the method to invoke, shared by every control.</summary>
    public class ControlEvents
    {
        public EZInputDelegate input;
        public EZValueChangedDelegate changed;

        /// <summary>Hands ptr to the input delegates, then the method to invoke when evt matches.</summary>
        public void Input(ref POINTER_INFO ptr, MonoBehaviour script, string method, POINTER_INFO.INPUT_EVENT when)
        {
            if (input != null)
                input(ref ptr);
            if (ptr.evt == when && script != null && !string.IsNullOrEmpty(method))
            {
                var m = script.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (m != null)
                    m.Invoke(script, null);
                else
                    script.SendMessage(method, SendMessageOptions.DontRequireReceiver);
            }
        }

        public void Changed(IUIObject obj)
        {
            if (changed != null)
                changed(obj);
        }

        /// <summary>What a tap on the control does: PRESS, TAP, then RELEASE while the control stays usable.
        /// Nothing while a UIManager has the input locked.</summary>
        public static void Tap(IUIObject control, Func<bool> usable)
        {
            if (UIManager.InputLocked())
                return;
            var events = new[] { POINTER_INFO.INPUT_EVENT.PRESS, POINTER_INFO.INPUT_EVENT.TAP, POINTER_INFO.INPUT_EVENT.RELEASE };
            foreach (var evt in events)
            {
                if (!usable())
                    return;
                var ptr = new POINTER_INFO();
                ptr.evt = evt;
                ptr.type = POINTER_INFO.POINTER_TYPE.TOUCHPAD;
                ptr.targetObj = control;
                // a tap lands on the control's point of the screen (as the main camera shows it)
                ptr.devicePos = EngineHost.ScreenPoint(control.gameObject);
                ptr.origPos = ptr.devicePos;
                control.OnInput(ref ptr);
            }
        }

        /// <summary>A step of the host's finger on an object, as EZGUI's manager hands a touch to the controls it was pressed on:
        /// PRESS, DRAG while it moves, RELEASE on lifting it over them (RELEASE_OFF elsewhere); the list they sit in
        /// scrolls with the drag. Nothing while a UIManager has the input locked.</summary>
        public static void Finger(GameObject on, Touch touch, Vector3 pressedAt, GameObject over)
        {
            if (UIManager.InputLocked())
                return;
            UIManager.pointerHitUI = false;
            var ptr = new POINTER_INFO();
            ptr.evt = touch.phase == TouchPhase.Began ? POINTER_INFO.INPUT_EVENT.PRESS : touch.phase != TouchPhase.Ended ? POINTER_INFO.INPUT_EVENT.DRAG
                : over == on ? POINTER_INFO.INPUT_EVENT.RELEASE : POINTER_INFO.INPUT_EVENT.RELEASE_OFF;
            ptr.type = POINTER_INFO.POINTER_TYPE.TOUCHPAD;
            ptr.devicePos = new Vector3(touch.position.x, touch.position.y, pressedAt.z);
            ptr.origPos = pressedAt;
            ptr.inputDelta = EngineHost.WorldPoint(on, ptr.devicePos) - EngineHost.WorldPoint(on, ptr.devicePos - (Vector3)touch.deltaPosition);
            foreach (var c in on.GetComponents<Component>())
            {
                var control = c as IUIObject;
                var sprite = c as SpriteRoot;
                if (control == null || !on.activeInHierarchy || !control.controlIsEnabled || (sprite != null && sprite.IsHidden()))
                    continue;
                ptr.targetObj = control;
                UIManager.pointerHitUI = true;
                control.OnInput(ref ptr);
            }
            var list = on.GetComponentInParent<UIScrollList>();
            if (list != null)
                list.OnFingerInput(ref ptr);
        }
    }

    public struct Rect3D
    {
        public Vector3 topLeft;
        public Vector3 bottomLeft;
        public Vector3 topRight;

        public Rect3D(Vector3 tl, Vector3 tr, Vector3 br)
        {
            topLeft = tl;
            topRight = tr;
            bottomLeft = tl + (br - tr);
        }
    }

    [Serializable]
    public class CSpriteFrame
    {
        public Rect uvs = new Rect(0, 0, 1, 1);
        public Vector2 scaleFactor = new Vector2(0.5f, 0.5f);
        public Vector2 topLeftOffset = new Vector2(-1, 1);
        public Vector2 bottomRightOffset = new Vector2(1, -1);

        public void Copy(CSpriteFrame f)
        {
            uvs = f.uvs;
            scaleFactor = f.scaleFactor;
            topLeftOffset = f.topLeftOffset;
            bottomRightOffset = f.bottomRightOffset;
        }
    }

    [Serializable]
    public class TextureAnim
    {
        public string name;
        public float framerate = 15f;
        public CSpriteFrame[] spriteFrames = new CSpriteFrame[0];

        public TextureAnim() { }
        public TextureAnim(string n) { name = n; }
    }

    public struct AnimParams
    {
        public float delay;
        public float duration;
    }

    public class EZTransition
    {
        public string name;
        public AnimParams[] animParams = new AnimParams[1];

        public EZTransition(string n) { name = n; }
    }

    public class EZTransitionList
    {
        public EZTransition[] list;

        public EZTransitionList() { list = new EZTransition[0]; }
        public EZTransitionList(EZTransition[] l) { list = l; }
    }

    public class SpriteMesh
    {
        public SpriteRoot sprite;
    }

    public class SlicedSpriteMesh : SpriteMesh
    {
    }

    public class ControlMirror
    {
        public object mirrored;
        public virtual void Mirror(object control) { mirrored = control; }
    }

    public class SlicedSpriteControlMirror : ControlMirror
    {
    }
}
