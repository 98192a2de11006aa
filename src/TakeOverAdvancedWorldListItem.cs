/*
 * Holds one take-over world row: its labels, its check box and the world info it displays, exposed
 * so the controller can fill and read them.
 */
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class TakeOverAdvancedWorldListItem : MonoBehaviour 
{
    [SerializeField]
    SpriteText worldName;
    [SerializeField]
    SpriteText userName;
    [SerializeField]
    SpriteText cardNum;
    [SerializeField]
    UIStateToggleBtn checkBox;

    public TakingOverWorldInfo Info { get; set; }

    public SpriteText WorldName
    {
        get { return this.worldName; }
    }
    public SpriteText UserName
    {
        get { return this.userName; }
    }
    public SpriteText CardNum
    {
        get { return this.cardNum; }
    }

    public UIStateToggleBtn CheckBox
    {
        get { return this.checkBox; }
    }

    /// <summary>
    /// A hidden check box counts as unchecked whatever its state; otherwise the toggle state name
    /// decides, and the setter maps true and false to the Selected and Normal states.
    /// </summary>
    public bool Checked
    {
        get
        {
            if (!this.CheckBox.gameObject.activeSelf)
                return false;
            return this.checkBox.StateName == "Selected";
        }
        set { this.checkBox.SetToggleState(!value ? "Normal" : "Selected"); }
    }
}
