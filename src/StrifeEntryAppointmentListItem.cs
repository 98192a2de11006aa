/*
 * One button in the strife entry appointment list, labelled with a match's start and matching
 * times through a format string; tapping it reports the stored match to the event interface.
 */
using UnityEngine;
using System;

using Solleren.TSS.Models;
using Solleren.TSS.RPC;


public class StrifeEntryAppointmentListItem : MonoBehaviour
{
    [SerializeField]
    private EZGUI.UIButton entryAppointmentButton;

    private String startTime;
    private String matchingTime;
    private WarMatch warMatch;
    private IStrifeViewEvent eventInterface;

    /// <summary>
    /// SetParams must run before any tap, because the tap handler uses the stored interface and
    /// match.
    /// </summary>
    public void SetParams(IStrifeViewEvent eventInterface, WarMatch warMatch, String startTimeText, String matchingTimeText)
    {
        this.warMatch = warMatch;
        this.eventInterface = eventInterface;
        this.startTime = startTimeText;
        this.matchingTime = matchingTimeText;

        entryAppointmentButton.Text = String.Format(TermDefinition.Instance.StrifeEntryAppointmentMatchText, startTime, matchingTime);
        entryAppointmentButton.SetInputDelegate(OnEntryAppointmentButton);
    }

    private void OnEntryAppointmentButton(ref EZGUI.POINTER_INFO ptr)
    {
        // Only taps trigger selection; other pointer events are ignored.
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            eventInterface.OnSelectWarMatch(warMatch);
        }
        return;
    }
}
