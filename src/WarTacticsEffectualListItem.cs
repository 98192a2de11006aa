/*
 * A row of the active-tactics list. One overload shows a tactic's name and description, and the
 * other shows a plain text line with a blank description.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class WarTacticsEffectualListItem : MonoBehaviour
{
    [SerializeField]
    private SpriteText nameText;
    [SerializeField]
    private SpriteText descriptionText;

    public void SetData(WarTacticsMaster master)
    {
        nameText.Text = master.Name;
        descriptionText.Text = master.Description;
    }

    public void SetData(string text)
    {
        nameText.Text = text;
        descriptionText.Text = string.Empty;
    }
}
