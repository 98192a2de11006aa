/*
 * Shows the user's collabo point balance: Initialize sets the fixed caption, SetParams writes
 * CollaboPoint as plain text, and Open and Close toggle the whole hierarchy.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.API;
using Solleren.TSS;
using Solleren.TSS.RPC;
using LotKind = Solleren.TSS.RPC.LotKind;
using Solleren.TSS.Models;

public class CollaboLotPointView : MonoBehaviour
{
    [SerializeField]
    private SpriteText pointLabel;
    [SerializeField]
    private SpriteText pointValue;

    public void Initialize()
    {
        this.pointLabel.Text = TermDefinition.Instance.CollaboLotPointLabel;
    }

    public void SetParams(UserPoint point)
    {
        this.pointValue.Text = point.CollaboPoint.ToString();
    }

    public void Open()
    {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }
}
