/*
 * Radio button whose label colour follows its control state and which skips the state transition
 * when the state would not change. Hide records visibility in IsActive, SetState recolours the
 * label after the base class switches state, and SetButtonState works out the target state itself
 * before handing off to the base.
 */
using UnityEngine;

[AddComponentMenu("TSS/CommonUIRadioButton")]
public class CommonUIRadioBtn : UISlicedSpriteRadioBtn
{
    #region field

    private readonly Color defaultColor = new Color(1.0f, 1.0f, 1.0f);
    private readonly Color disabledColor = new Color(0.78f, 0.78f, 0.78f);

    #endregion field

    #region property

    public bool IsActive
    {
        get;
        private set;
    }

    #endregion property

    #region method

    public override void Hide(bool tf)
    {
        base.Hide(tf);

        // IsActive stays false until Hide is first called; Hide(true) makes it false and
        // Hide(false) makes it true.
        IsActive = !tf;
    }

    public override void SetState(int index)
    {
        base.SetState(index);

        if (spriteText == null)
        {
            return;
        }

        // Only index 2 gets the grey disabled colour; 0, 1, 3 and 4 restore white, and any other
        // index leaves the colour as it was.
        switch (index)
        {
            case 0:
                spriteText.Color = defaultColor;
                break;
            case 1:
                spriteText.Color = defaultColor;
                break;
            case 2:
                spriteText.Color = disabledColor;
                break;
            case 3:
                spriteText.Color = defaultColor;
                break;
            case 4:
                spriteText.Color = defaultColor;
                break;
        }
    }

    /// <summary>
    /// Colorの変化をさせずにスプライトのみの変更にする
    /// </summary>
    protected override void SetButtonState(bool suppressTransition)
    {
        bool transition = suppressTransition;

        var now = state;
        var next = !controlIsEnabled ? CONTROL_STATE.Disabled : btnValue ? CONTROL_STATE.True : CONTROL_STATE.False;

        // Example: enabled, btnValue true and state already True, so next equals now and the
        // transition is suppressed; when they differ the caller's flag passes through unchanged.
        if (now == next)
        {
            transition = true;
        }

        base.SetButtonState(transition);
    }

    #endregion method
}
