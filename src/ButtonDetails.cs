/*
 * Holds one button object with its preferred position, height and sort order; the constructor
 * always starts it hidden, so callers must set Visible themselves.
 */
using UnityEngine;

public class ButtonDetails
{
    public ButtonDetails ( GameObject button, Vector3 loc, int height, int sortOrder )
    {
        Button = button;
        PreferredLocation = loc;
        Visible = false;
        Height = height;
        SortOrder = sortOrder;
    }
    public GameObject Button { get; set; }
    public Vector3 PreferredLocation { get; set; }
    public bool Visible { get; set; }
    public int Height { get; set; }
    public int SortOrder { get; set; }
}
