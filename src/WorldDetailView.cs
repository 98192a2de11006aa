/*
 * Shows the details of one game world. Start fills the caption labels, and SetData fills name,
 * period, version and comment from a GameWorld. Every label is null-checked, so a layout with any
 * of them unassigned simply skips that text.
 */
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class WorldDetailView : MonoBehaviour
{
    [SerializeField]
    private SpriteText worldNameLabel;

    [SerializeField]
    private SpriteText worldName;

    [SerializeField]
    private SpriteText worldDateLabel;

    [SerializeField]
    private SpriteText worldDate;

    [SerializeField]
    private SpriteText worldVersionLabel;

    [SerializeField]
    private SpriteText worldVersion;

    [SerializeField]
    private SpriteText worldComment;

    private void Start()
    {
        if (worldNameLabel != null)
        {
            this.worldNameLabel.Text = TermDefinition.Instance.WorldName;
        }

        if (worldDateLabel != null)
        {
            this.worldDateLabel.Text = TermDefinition.Instance.WorldPeriod;
        }

        if (worldVersionLabel != null)
        {
            this.worldVersionLabel.Text = TermDefinition.Instance.GameVersion;
        }
    }

    public void SetData(GameWorld world)
    {
        if (worldName != null)
        {
            this.worldName.Text = world.WorldName;
        }

        if (worldDate != null)
        {
            this.worldDate.Text = world.WorldPeriod;
        }

        if (worldVersion != null)
        {
            this.worldVersion.Text = world.GameVersion;
        }

        if (worldComment != null)
        {
            // A non-null maintenance comment takes priority, even an empty one; only when it is
            // null does the world's own comment show.
            worldComment.Text = world.MaintenanceComment == null ? world.WorldComment : world.MaintenanceComment;
        }
    }
}
