/*
 * Turns EZGUI pointer events on this object into press, release and drag calls on a
 * LongPressEventListener. The listener is advanced every frame by Update. SetEvent must be called
 * first, because that is where the callback and trigger time are stored and the input delegate is
 * registered.
 */
using UnityEngine;
using System;

using EZGUI;

public class LongPressEventListenerForEZGUI : MonoBehaviour
{
	LongPressEventListener longPressEventListener = new LongPressEventListener();

	public void SetEvent(Action onLongPressDelegate, float triggerTime)
    {
		this.longPressEventListener.SetEvent(onLongPressDelegate, triggerTime);

        // A UIPanelBase is preferred. If none is present, a ControlBase on the same object is used
        // instead.
        IUIObject uiObject = this.GetComponent<UIPanelBase>();
        if (uiObject == null)
        {
            uiObject = this.GetComponent<ControlBase>();
        }
        uiObject.SetInputDelegate(OnGameObjectTouched);
    }

	/// <summary>
    /// 画面のタッチ判定
    /// </summary>
    /// <param name="ptr">PointerInfo</param>
    private void OnGameObjectTouched(ref POINTER_INFO ptr)
    {
        // Any release, tap or pointer leaving the object ends the press.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF
            || ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE_OFF
            || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE
            || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
			this.longPressEventListener.OnPress(false);
			return;
        }

        if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
        {
			this.longPressEventListener.OnPress(true);
			return;
        }

		if (ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG)
        {
			// The pointer's movement delta is passed on.
			this.longPressEventListener.OnDrag(ptr.inputDelta);
        }
    }

	void Update()
	{
		// Uses the frame time, so the trigger time is counted in scaled seconds.
		this.longPressEventListener.Update(Time.deltaTime);
	}
}
