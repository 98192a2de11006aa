/*
 * Panel for the CP collabo lot. SetParams stores the CollaboLotInfo, labels the single and ream
 * draw buttons with card count and CP cost, and loads the banner from a fixed bundle; the draw
 * buttons then pass the stored lot types to LotController.DrawLot. Initialize must come before
 * SetParams and before any tap, because the controller it stores is used by both. The draw
 * handlers also need SetParams to have run first.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.API;
using Solleren.TSS;
using Solleren.TSS.RPC;
using LotKind = Solleren.TSS.RPC.LotKind;
using Solleren.TSS.Models;
using GameResX;

public class CollaboCpLotView : MonoBehaviour
{
    const int CollaboLotLineupID = 411;
    const string AssetBundleName = "CollaboLotto";

    [SerializeField]
    private AssetBundleSprite imageSprite;
    [SerializeField]
    private UIButton lineupButton;
    [SerializeField]
    private UIButton drawButton;
    [SerializeField]
    private UIButton reamDrawButton;
    [SerializeField]
    private LineupView lineupView;

    private LotController controller;
    /// <summary>
    /// Set by SetParams. The draw handlers read lot types from this stored info, while the lineup
    /// handler reads the live model.
    /// </summary>
    private CollaboLotInfo lotInfo;

    public void Initialize(LotController controller)
    {
        this.controller = controller;
        this.lineupButton.Text = TermDefinition.Instance.LotLineup;
        this.lineupButton.SetInputDelegate(OnLineupButton);
        this.drawButton.SetInputDelegate(OnDrawButton);
        this.reamDrawButton.SetInputDelegate(OnReamDrawButton);
    }

    public void SetParams(CollaboLotInfo lotInfo)
    {
        this.lotInfo = lotInfo;
        var cp = lotInfo.CollaboLot;
        var buttonText = TermDefinition.Instance.CollaboLotDrawButtonLabel;
        // A DrawingCardCount of 0 is shown as 1. For example, count 0 with cost 300 formats as 1
        // and 300.
        var draw = cp.DrawingCardCount == 0 ? 1 : cp.DrawingCardCount;
        this.drawButton.Text = string.Format(buttonText, draw, cp.Cost.Cp);
        var ream = lotInfo.ReamCollaboLot;
        buttonText = TermDefinition.Instance.CPReamLotButtonText;
        draw = ream.DrawingCardCount == 0 ? 1 : ream.DrawingCardCount;
        this.reamDrawButton.Text = string.Format(buttonText, draw, ream.Cost.Cp);
        this.imageSprite.LoadImage(AssetBundleName, lotInfo.ImageUrlCp, null);
    }

    public void Open()
    {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    private void OnLineupButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Lot packages stay hidden while the lineup is shown, and the close callback restores
            // them.
            controller.LotView.HideLotPackages(true);
            lineupView.Open();

            lineupView.SetParams(TermDefinition.Instance.Title_CollaboLot, GameModel.Current.Lot.LotInfo.CollaboLotInfo.CollaboLot.LotType,() =>
            {
                controller.LotView.HideLotPackages(false);
            });
        }
    }

    private void OnDrawButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            controller.DrawLot(lotInfo.CollaboLot.LotType, Solleren.TSS.Models.Lot.LotKind.CollaboLot, null);
        }
    }

    private void OnReamDrawButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            controller.DrawLot(lotInfo.ReamCollaboLot.LotType, Solleren.TSS.Models.Lot.LotKind.ReamCollaboLot, null);
        }
    }
}
