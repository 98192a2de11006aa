/*
 * A button that greys its label to 0.78 when disabled, restores white in every other state, and
 * records whether Hide last showed it.
 */
using UnityEngine;
using EZGUI;

#region Namespaces

using UnityDebug = UnityEngine.Debug;

#endregion Namespaces


[AddComponentMenu("TSS/CommonUIButton")]
public class CommonUIButton : UISlicedSpriteButton
{
	#region Colors

	readonly Color defaultColor = new Color(1f, 1f, 1f, 1f);

	readonly Color disabledColor = new Color(.78f, .78f, .78f, 1f);

	#endregion Colors

	#region Properties

	/// <summary>
	/// Only Hide updates this value, and it is false until Hide is first called.
	/// </summary>
	public bool IsActive { get; private set; }

	#endregion Properties

	#region Methods

	public override void Hide(bool tf)
	{
		base.Hide(tf);
		IsActive = !tf;
	}

	public override void SetControlState(CONTROL_STATE s)
	{
		base.SetControlState(s);

		// Only DISABLED uses disabledColor; OVER, ACTIVE and every other state use defaultColor.
		if (s == CONTROL_STATE.OVER)
		{
			spriteText.Color = defaultColor;
		}
		else if (s == CONTROL_STATE.ACTIVE)
		{
			spriteText.Color = defaultColor;
		}
		else if (s == CONTROL_STATE.DISABLED)
		{
			spriteText.Color = disabledColor;
		}
		else
		{
			spriteText.Color = defaultColor;
		}
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
        base.OnInput(ref ptr);
    }

    #endregion Methods
}
