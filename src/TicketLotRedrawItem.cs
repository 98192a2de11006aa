/*
 * Sets up the redraw buttons shown after a ticket lot draw: one draw, a continuous draw and back.
 */
using System;
using UnityEngine;
using UniRx;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;

public class TicketLotRedrawItem : MonoBehaviour {

    [SerializeField]
    UIButton redrawButton;
    [SerializeField]
    UIButton redrawContinueButton;
    [SerializeField]
    UIButton backButton;
    [SerializeField]
    UILabel redrawLabel;
    [SerializeField]
    UILabel drawCountLabel;
    [SerializeField]
    UISprite redrawSprite;
    [SerializeField]
    UILabel redrawContinueLabel;
    [SerializeField]
    UILabel drawContinueCountLabel;
    [SerializeField]
    UISprite redrawContinueSprite;

    /// <summary>
    /// Each button is throttled to one click per second and its subscription is tied to this
    /// GameObject, so it ends when the object is destroyed.
    /// </summary>
    public void Initialize(int lotGroupId, LotController controller, Solleren.TSS.RPC.Lot lot, TicketLotType ticketLotType, System.Action onBackButton)
    {
        // Both redraw buttons draw from the same lot group; the flag selects a continuous draw.
        Action onRedrawButton = () => controller.OnDrawLot(lotGroupId, false);
        Action onRedrawContinueButton = () => controller.OnDrawLot(lotGroupId, true);
        UILabel backButtonLabel = backButton.GetComponentInChildren<UILabel>();
        // The continuous count is at least 1; a maximum of 0 gives 1, and 10 at a price of 300
        // shows 10 draws for 3000.
        int redrawCount = lot.ContinueDrawableMaxCount >= 1 ? lot.ContinueDrawableMaxCount : 1;
        
        redrawLabel.text = string.Format(TermDefinition.Instance.DrawLotCount, 1);
        drawCountLabel.text = string.Format(TermDefinition.Instance.LotPrice, lot.Price);
        redrawContinueLabel.text = string.Format(TermDefinition.Instance.DrawLotCount, redrawCount);
        drawContinueCountLabel.text = string.Format(TermDefinition.Instance.LotPrice, redrawCount * lot.Price);
        // Both buttons use the ticket price sprite for this ticket lot type.
        redrawSprite.spriteName = Constants.GetLotPriceSpriteNameForNGUI(LotPriceType.Ticket, ticketLotType);
        redrawContinueSprite.spriteName = Constants.GetLotPriceSpriteNameForNGUI(LotPriceType.Ticket, ticketLotType);
        backButtonLabel.text = TermDefinition.Instance.Back;

        redrawButton.OnClickAsObservable().ThrottleFirst(TimeSpan.FromSeconds(1.0f)).Subscribe(_ => onRedrawButton()).AddTo(gameObject);
        redrawContinueButton.OnClickAsObservable().ThrottleFirst(TimeSpan.FromSeconds(1.0f)).Subscribe(_ => onRedrawContinueButton()).AddTo(gameObject);
        backButton.OnClickAsObservable().ThrottleFirst(TimeSpan.FromSeconds(1.0f)).Subscribe(_ => onBackButton()).AddTo(gameObject);
    }
}
