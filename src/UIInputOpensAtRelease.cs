/*
 * Input field variant that opens for editing when a tap is released rather than pressed, so a drag
 * starting on the field does not select it. OnDrag flags the press, and OnPress acts on release
 * only if no drag happened. The flag is cleared after every press change.
 */
using UnityEngine;
using Solleren;

/// <summary>
/// Original UIInputWithTap class
/// </summary>
[AddComponentMenu("NGUI/UI/Input Field (for Continuous Scroll)")]
public class UIInputOpensAtRelease : UIInput
{
    bool hasDragged = false;

    protected override void OnPress( bool isDown )
    {
        base.OnPress( isDown );
        // If Scrollable Area
        if( !isDown && !hasDragged && !isSelected )
        {
            OnSelectEvent();
        }
        hasDragged = false;
    }

    protected override void OnSelect( bool isSelected )
    {
        // Base selection handling is skipped; only deselection is passed on, and selection comes
        // only from the release in OnPress.
        if( !isSelected )
        {
            OnDeselectEvent();
        }
    }

    protected override void OnDrag( Vector2 delta )
    {
        base.OnDrag( delta );
        hasDragged = true;
    }
}
