/*
 * Shows the chance-lot gauge as a percentage label and a bar whose width scales with the
 * percentage, refreshed on Open and on each LotInfoUpdated event. Start subscribes to the lot
 * model and registers the matching unsubscribe with AddDisposable. Initialize must run before the
 * lineup button is tapped, because OpenChanceLotLineup uses the LotView stored there.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;
using Solleren.TSS.Infrastructure;

public class ChanceLotGaugeView : EventDrivenBehavior
{
    /// <summary>
    /// Bar width at 100 percent; for example, 40 percent gives 130.5 * 0.4 = 52.2.
    /// </summary>
    private const float gaugeMaxWidth = 130.5f;

    [SerializeField]
    private UIButton lineupButton;
    [SerializeField]
    private UISlicedSprite gauge;
    [SerializeField]
    private SpriteText percentageText;
    [SerializeField]
    private LineupView lineupView;
    [SerializeField]
    private LotGoldScrollListWindow lotGoldScrollListWindow;

    private void Start()
    {
        GameModel.Current.Lot.LotInfoUpdated += this.LotInfoUpdate;
        this.AddDisposable(GameModel.Current.Lot, (x) => x.LotInfoUpdated -= this.LotInfoUpdate);
    }

    #region LotInfoUpdate
    /// <summary>
    /// Ignores the passed info and reads ChanceGauge from the current model again.
    /// </summary>
    private void LotInfoUpdate(LotInfo info)
    {
        SetPercentage(GameModel.Current.Lot.LotInfo.ChanceLotInfo.ChanceGauge);
    }
    #endregion

    #region Initialize/Open/Close/ScrollEvent
    private LotView lotView;
    public void Initialize(LotController lotController)
    {
        lineupButton.SetInputDelegate(OnChanceLotLineupButton);

        lotView = lotController.LotView;
    }

    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);

        SetPercentage(Solleren.TSS.Models.GameModel.Current.Lot.LotInfo.ChanceLotInfo.ChanceGauge);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    private void SetPercentage(int percentage)
    {
        // Values out of range are clamped, so 130 shows as 100 and a negative value as 0.
        percentage = Mathf.Clamp(percentage, 0, 100);
        // Trim removes any whitespace around the formatted term.
        percentageText.Text = string.Format(TermDefinition.Instance.Percentage, percentage).Trim();
        var ratio = percentage * 0.01f;
        gauge.SetSize(gaugeMaxWidth * ratio, gauge.height);
    }
    #endregion

    #region Lineup
    /// <summary>
    /// Hides the lot packages while the lineup is open and restores them in the close callback. The
    /// last argument gives the lineup an action that opens the gold lot lineup when ChanceLotInfo
    /// is non-null, and no action otherwise.
    /// </summary>
    public void OpenChanceLotLineup()
    {
		lotView.HideLotPackages(true);
		var term = TermDefinition.Instance;
		var title = string.Format(term.LotLineupTitle, term.LotGold);

		lineupView.Open();
        lineupView.SetParams(
            term.Title_ChanceLot,
            GameModel.Current.Lot.LotInfo.ChanceLotInfo.LotType,
            true,
            () =>
            {
				lotView.HideLotPackages(false);
			},
			string.Format(term.GoTo, title),
			Solleren.TSS.Models.GameModel.Current.Lot.LotInfo.ChanceLotInfo != null ?
			() => { lotGoldScrollListWindow.OpenGoldLotLineup(); }
            : (System.Action)null);
    }

    private void OnChanceLotLineupButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.OpenChanceLotLineup();
        }
    }
    #endregion
}
