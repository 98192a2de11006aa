/*
 * Builds the header of the draw results: a formatted title, a back button, and what the draw cost
 * together with the player's card count. Initialize wires the back button to the caller's close
 * action and picks a point unit from the price type. SetPoint then shows exactly one of the ticket
 * or point sections, decided by whether a ticket sprite name was given rather than by the price
 * type.
 */
using System;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UniRx;
using UnityEngine;

public class DrawResultHeaderListItem : MonoBehaviour
{
    private LotController lotController;

    [SerializeField] private UISprite ticketIcon;
    [SerializeField] private UILabel exitButtonText;
    [SerializeField] private UIButton exitButton;
    [SerializeField] private UILabel pointText;
    [SerializeField] private UILabel pointCardHolder;
    [SerializeField] private UILabel ticketText;
    [SerializeField] private UILabel ticketCardHolder;
    [SerializeField] private UILabel Title;
    [SerializeField] private GameObject pointRoot;
    [SerializeField] private GameObject ticketRoot;

    public void Initialize(LotController controller, LotPriceType lotPriceType, string spriteName, int afterPoint, int? beforePoint, string lotName, bool isContinueLot, Action onClose)
    {
        lotController = controller;
        exitButtonText.text = TermDefinition.Instance.Back;

        Title.text = String.Format(TermDefinition.Instance.LotResult, lotName);

        ticketIcon.spriteName = spriteName;

        // ThrottleFirst lets only the first click in any one-second window reach onClose, and
        // AddTo ends the subscription when this object is destroyed.
        exitButton
            .OnClickAsObservable()
            .ThrottleFirst(TimeSpan.FromSeconds(1))
            .Subscribe(_ =>
            {
                onClose();
            })
            .AddTo(gameObject);

        var pointUnit = string.Empty;
        // Free and KP lots use the KP unit, tickets leave it empty, and Cp, LowCostCp or any
        // unlisted type fall back to CP.
        switch (lotPriceType)
        {
            case LotPriceType.FreeFirst:
            case LotPriceType.Free:
            case LotPriceType.Kp:
                pointUnit = TermDefinition.Instance.KP;
                break;

            case LotPriceType.Ticket:
                break;

            case LotPriceType.Cp:
            case LotPriceType.LowCostCp:
            default:
                pointUnit = TermDefinition.Instance.CP;
                break;
        }

        // Ticket mode depends only on spriteName: an empty name selects the point display even for
        // a Ticket price type.
        SetPoint(pointUnit, beforePoint, afterPoint, spriteName != string.Empty ? true : false);
    }

    private void SetPoint(string pointUnit, int? beforePoint, int afterPoint, bool isTicket)
    {
        Utility.SetActiveRecursively(pointRoot, !isTicket);
        Utility.SetActiveRecursively(ticketRoot, isTicket);

        if (isTicket)
        {
            // Ticket mode passes beforePoint as is, so a null value is formatted as empty text.
            ticketText.text = string.Format(TermDefinition.Instance.TicketConsumedText, beforePoint, afterPoint);
            ticketCardHolder.text = TermDefinition.Instance.HaveCard + GameModel.Current.Lot.LotInfo.HasCardCount +
                                    "/" + GameModel.Current.Card.MaxCardNum;
        }
        else
        {
            // Point mode casts beforePoint, so it must have a value; casting a null int? throws
            // InvalidOperationException.
            pointText.text = StringFormatPoint(pointUnit, (int) beforePoint, afterPoint);
            pointCardHolder.text = TermDefinition.Instance.HaveCard + GameModel.Current.Lot.LotInfo.HasCardCount +
                                   "/" + GameModel.Current.Card.MaxCardNum;
        }
    }

    private string StringFormatPoint(string pointUnit, int beforePoint, int afterPoint)
    {
        // With unit "CP", 1000 before and 700 after, this gives "CP : 1000", the arrow term, then
        // "700".
        return pointUnit + " : " + beforePoint + TermDefinition.Instance.RightArrow + afterPoint;
    }
}
