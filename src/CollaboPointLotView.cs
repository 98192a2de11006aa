/*
 * Panel for the point collabo lot. SetParams stores the CollaboLotInfo, takes the draw label from
 * LotController.GetPointCollaboLotButtonText, and loads the banner from the same fixed bundle as
 * the CP panel. Initialize must run first, since SetParams and both handlers use the stored
 * controller. The draw button draws PointCollaboLot's type as CollaboPointLot from the stored
 * info; the lineup button reads the live model.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.API;
using Solleren.TSS;
using Solleren.TSS.RPC;
using LotKind = Solleren.TSS.RPC.LotKind;
using Solleren.TSS.Models;
using GameResX;

public class CollaboPointLotView : MonoBehaviour
{
    const int CollaboPointLotLineupID = 410;
    const string AssetBundleName = "CollaboLotto";

    [SerializeField]
    private AssetBundleSprite imageSprite;
    [SerializeField]
    private UIButton lineupButton;
    [SerializeField]
    private UIButton drawButton;
    [SerializeField]
    private LineupView lineupView;

    private LotController controller;
    private CollaboLotInfo lotInfo;

    public void Initialize(LotController controller)
    {
        this.controller = controller;
        this.lineupButton.Text = TermDefinition.Instance.LotLineup;
        this.lineupButton.SetInputDelegate(OnLineupButton);
        this.drawButton.SetInputDelegate(OnDrawButton);
    }

    public void SetParams(CollaboLotInfo lotInfo)
    {
        this.lotInfo = lotInfo;
        this.drawButton.Text = controller.GetPointCollaboLotButtonText();

        this.imageSprite.LoadImage(AssetBundleName, lotInfo.ImageUrlPoint, null);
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
            controller.LotView.HideLotPackages(true);
            lineupView.Open();
            
            // Shows PointCollaboLot's lineup under the shared collabo title; the callback restores
            // the lot packages hidden above.
            lineupView.SetParams(TermDefinition.Instance.Title_CollaboLot, GameModel.Current.Lot.LotInfo.CollaboLotInfo.PointCollaboLot.LotType,() =>
            {
                controller.LotView.HideLotPackages(false);
            });
        }
    }

    private void OnDrawButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            controller.DrawLot(lotInfo.PointCollaboLot.LotType, Solleren.TSS.Models.Lot.LotKind.CollaboPointLot, null);
        }
    }
}
