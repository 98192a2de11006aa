/*
 * Shows a chance lot's gauge and percentage, and binds its detail and lineup buttons to the
 * controller with the lot group id.
 */
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Sound;
using EZGUI;
using System;
using UniRx;
using UnityEngine;

public class ChanceLotView : NGUIBase
{
    [SerializeField]
    private NGUIButton lotDetailButton;

    [SerializeField]
    private UIProgressBar gauge;

    [SerializeField]
    private UILabel percentage;

    [SerializeField]
    private NGUIButton lineupButton;

    private IDisposable lotDetailDisposable = Disposable.Empty;


    private IDisposable lineupDisposable = Disposable.Empty;

    public void SetData(LotController controller, ChanceLotInfo chanceLotInfo)
    {
        // Each SetData disposes the previous subscription before creating a new one, so repeated
        // calls leave one click handler per button, bound to the latest chanceLotInfo.
        this.lotDetailDisposable.Dispose();
        this.lotDetailDisposable = RxUtility.OnClickAsObservable(this.lotDetailButton)
            .ThrottleFirst(TimeSpan.FromSeconds(1)).Subscribe(_ =>
            {
                controller.OnLotDetailOpen(chanceLotInfo.LotGroupId);
            }).AddTo(this);

		// The gauge fills in step with ChanceGauge: a value of 30 gives 0.3, matching the label's
		// 30.
		gauge.value = chanceLotInfo.ChanceGauge / 100f;
        // The Percentage format receives the unscaled ChanceGauge value.
        percentage.text = string.Format(TermDefinition.Instance.Percentage, chanceLotInfo.ChanceGauge);

        // Same dispose-then-resubscribe pattern as the detail button, for the lineup button.
        this.lineupDisposable.Dispose();
        this.lineupDisposable = RxUtility.OnClickAsObservable(this.lineupButton)
            .ThrottleFirst( TimeSpan.FromSeconds(1))
            .Subscribe(_ =>
                {
                    controller.OnLineupOpen(chanceLotInfo.LotGroupId);
                }).AddTo(this);
    }
}
