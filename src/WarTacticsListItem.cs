/*
 * A row of the usable-tactics list. It shows a tactic's name and cost, plus a remaining-use line
 * or a max-level marker depending on the tactic type. Its invoke button is enabled only when the
 * player can afford the tactic and uses remain, and taps are forwarded to the supplied action.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using UnityEngine;

public class WarTacticsListItem : MonoBehaviour
{
    [SerializeField]
    private SpriteText nameText;
    [SerializeField]
    private SpriteText pointText;
    [SerializeField]
    private SpriteText remainText;
    [SerializeField]
    private UIButton invokeButton;

    public void SetData(WarTacticsMaster master, int? remain, Action invokeAction)
    {
        this.nameText.Text = master.Name;
        this.pointText.Text = master.Cost + "P";

        // Permanent tactics show the remaining count, with a colour tag prefixed when it is zero;
        // a null count leaves the line blank.
        if (master.Type == (int)WarMapModel.WarTacticsType.Permanent)
        {
            if (remain.HasValue)
            {
                this.remainText.Text = string.Format(TermDefinition.Instance.WarTacticsRemainCount, remain.Value);
                if (remain.Value == 0)
                {
                    this.remainText.Text = "[#FF3C3C]" + this.remainText.Text;
                }
            }
            else
            {
                this.remainText.Text = string.Empty;
            }            
        }
        else
        {
            this.remainText.Text = string.Empty;
            // For other types, a missing or non-positive count replaces the cost text with the
            // max-level term.
            if (!remain.HasValue || remain.Value <= 0)
            {
                this.pointText.Text = "[#FF3C3C]" + TermDefinition.Instance.ReachMaxLevel;
            }
        }

        this.invokeButton.Text = TermDefinition.Instance.WarTacticsInvoke;
        // Both conditions must hold: with 5 points, cost 3 and remain 1 the button is enabled, but
        // remain 0 or null disables it whatever the points.
        bool enabled = GameModel.Current.War.MapModel.TacticsPoint >= master.Cost;
        enabled &= remain.HasValue && remain.Value > 0;
        invokeButton.controlIsEnabled = enabled;
        invokeButton.SetInputDelegate((ref POINTER_INFO ptr) =>
        {
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
            {
                invokeAction();
            }
        });
    }
}
