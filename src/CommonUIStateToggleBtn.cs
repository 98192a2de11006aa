/*
 * Toggle button whose label is white only in the Selected state and grey otherwise, with
 * IsSelected and IsActive recording the last toggle state and visibility.
 */
using UnityEngine;

[AddComponentMenu("TSS/CommonUIToggleButton")]
public class CommonUIStateToggleBtn : UISlicedSpriteToggleBtn
{
    #region field
    
    private Color defaultColor = new Color(1.0f, 1.0f, 1.0f);
    private Color disabledColor = new Color(0.78f, 0.78f, 0.78f);

    #endregion field

    #region property

    public bool IsSelected { private set; get; }
    public bool IsActive { private set; get; }

    #endregion property

    #region method

    public override void Hide(bool tf)
    {
        base.Hide(tf);

        IsActive = !tf;
    }

    public override bool controlIsEnabled
    {
        get { return m_controlIsEnabled; }
        set
        {
            m_controlIsEnabled = value;

            // Disabling greys the label after DisableMe runs; re-enabling reapplies curStateIndex
            // through the base setter.
            if (!value)
            {
                // make sure we update texture before we disable anything.
                DisableMe();
                spriteText.Color = disabledColor;
            }
            else
            {
                base.SetToggleState(curStateIndex);
            }
        }
    }

    /// <summary>
    /// Toggle状態が切り替わった際にUIを反映
    /// </summary>
    public override void SetToggleState(int s, bool suppressTransition)
    {
        base.SetToggleState(s, suppressTransition);

        // Only state 1 (Selected) sets IsSelected and a white label; every other index, including
        // 0, counts as not selected and turns the label grey.
        IsSelected = s == (int)ToggleControlState.Selected;

        if (IsSelected)
        {
            spriteText.Color = defaultColor;
        }
        else
        {
            spriteText.Color = disabledColor;
        }
    }

    public enum ToggleControlState
    {
        Normal = 0,
        Selected,
    };

    #endregion method
}
