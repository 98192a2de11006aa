/*
 * Wraps an EZGUI toggle button and a sprite text as a labelled checkbox, mapping the button's
 * state name to a bool and passing label text straight through.
 */
using EZGUI;
using UnityEngine;

public class CheckText : MonoBehaviour
{
    #region Serialize field

    [SerializeField]
    private UIStateToggleBtn checkBox;

    [SerializeField]
    private SpriteText text;

    #endregion

    #region Public properties

    /// <summary>
    /// チェックの状態
    /// </summary>
    public bool Check
    {
        get
        {
            // Only the exact state "Selected" reads as checked; any other state name reads as
            // false.
            return checkBox.StateName == "Selected";
        }
        set
        {
            if (value)
            {
                checkBox.SetToggleState("Selected");
            }
            else
            {
                checkBox.SetToggleState("Normal");
            }
        }
    }

    #endregion

    #region Public method

    /// <summary>
    /// テキストを設定する
    /// </summary>
    public void SetText(string text)
    {
        this.text.Text = text;
    }

    #endregion
}
