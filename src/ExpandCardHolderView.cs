/*
 * Shows the card holder count and a plus button that either opens the limit dialog or starts a
 * holder expansion through the controller. Initialize must run first, and the count stays blank
 * until Refresh reads the lot info.
 */
using EZGUI;
using Solleren.TSS;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Sound;
using UniRx;
using UnityEngine;
using System;

public class ExpandCardHolderView : NGUIBase
{
    [SerializeField]
    private UILabel cardHoldersLabel;

    [SerializeField]
    private UILabel cardHoldersCount;

    [SerializeField]
    private NGUIButton plusButton;

    public void Initialize(LotController controller)
    {
        cardHoldersLabel.text = TermDefinition.Instance.CardHoldersCount;
        cardHoldersCount.text = string.Empty;

		RxUtility.OnClickAsObservable(plusButton).ThrottleFirst(TimeSpan.FromSeconds(1)).Subscribe(_ => 
		{
	        // The limit check runs at click time, so it reflects the card state when pressed
	        // rather than at Initialize.
	        if (GameModel.Current.Card.IsCardHolderLimit())
	        {
	            controller.ShowCardHolderLimitConfirmDialog();
	        }
	        else
	        {
	            controller.PurchaseExpandCardHolder(1, 1, true);
	        }
		}).AddTo(this);
    }

    public void Refresh()
    {
        var lotInfo = GameModel.Current.Lot.LotInfo;
        cardHoldersCount.text = lotInfo.HasCardCount.ToString() + "/" + lotInfo.CardMaxCount.ToString();
    }
}
