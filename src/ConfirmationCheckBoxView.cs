/*
 * Shows a description next to a checkbox and reports the checkbox's selected state to a callback,
 * once on Initialize and again on each value change while enabled.
 */
using EZGUI;
using System;
using UnityEngine;

/// <summary>
/// 確認ダイアログで使用されるチェックボックス付きテキスト
/// </summary>
public class ConfirmationCheckBoxView : MonoBehaviour
{
    #region field

    [SerializeField]
    UIStateToggleBtn checkBox = null;

    [SerializeField]
    SpriteText description = null;

    Action<bool> changeSelected;

    #endregion field

    #region method

    public void Initialize(string text, Action<bool> changeSelected)
    {
        description.Text = text;

        this.changeSelected = changeSelected;
        var ListContainer = this.checkBox.transform;
        // Moves the checkbox left of the parent origin by half the description's width.
        ListContainer.localPosition = VecUtility.SetX(ListContainer.localPosition, -description.TotalWidth / 2.0f);

        // Reports the starting state at once, so the caller need not wait for a change.
        OnValueChanged();
    }

    void OnEnable()
    {
        this.checkBox.SetValueChangedDelegate(controlButton =>
        {
            OnValueChanged();
        });
    }

    void OnDisable()
    {
        this.checkBox.SetValueChangedDelegate(null);
    }

    void OnValueChanged()
    { 
        // Any state number other than 0 counts as selected.
        var isSelected = this.checkBox.StateNum != 0;

        if(this.changeSelected != null)
        {
            this.changeSelected(isSelected);
        }
    }

    #endregion method
}
