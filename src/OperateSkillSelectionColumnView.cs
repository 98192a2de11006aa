/*
 * A generic row view with one label and one button. Initialize sets the label, the button caption
 * and its enabled state, and routes taps to the given action. Open and Close toggle the row's
 * GameObject.
 */
using UnityEngine;
using EZGUI;
using System;

internal class OperateSkillSelectionColumnView : MonoBehaviour {
    [SerializeField] private SpriteText skillName;

    [SerializeField] private UIButton button;

    public void Initialize(string skillName, string buttonText, bool buttonIsEnabled, Action buttonFunc) {
        this.skillName.Text = skillName;
        button.Text = buttonText;
        button.controlIsEnabled = buttonIsEnabled;
        // Each call replaces the button's input delegate with one that captures the new action.
        // Only TAP events invoke it, and a null action is ignored.
        button.SetInputDelegate((ref POINTER_INFO ptr) => OnButtonPressed(ref ptr, buttonFunc));
    }

    private void OnButtonPressed(ref POINTER_INFO ptr, Action func) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && func != null) {
            func();
        }
    }

	public void Open() {
		Utility.SetActiveSelf(gameObject, true);
	}

	public void Close() {
		Utility.SetActiveSelf(gameObject, false);
	}	
}
