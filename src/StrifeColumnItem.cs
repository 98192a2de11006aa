/*
 * A row with a name label and a value label; the Time property reads and writes the value label's
 * text.
 */
using UnityEngine;
using System;

public class StrifeColumnItem : MonoBehaviour
{
    public string Time
    {
        get { return columnValue.Text; }
        set { columnValue.Text = value; }
    }

    [SerializeField]
    private EZGUI.SpriteText columnName;
    [SerializeField]
    private EZGUI.SpriteText columnValue;

    public void SetParams(string name, String value)
    {
        columnName.Text = name;
        columnValue.Text = value;
    }
}
