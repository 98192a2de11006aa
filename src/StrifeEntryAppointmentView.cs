/*
 * Lists the strife matches a player can still enter, one button per match, inside a panel whose
 * close button hides it. SetData clears the list, filters the matches and creates an item for each
 * one. Each item gets the event interface stored by Initialize, so a tap on an item reaches that
 * interface.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class StrifeEntryAppointmentView : MonoBehaviour
{
    [SerializeField]
    private GameObject entryAppointmentListItemPrefab;
    [SerializeField]
    private EZGUI.SpriteText description;
    [SerializeField]
    private CommonPanelBackground background;
    [SerializeField]
    private CommonUIScrollList scrollList;
    [SerializeField]
    private EZGUI.SpriteText notificationDescription;

    private IStrifeViewEvent eventInterface;

    public void Initialize(IStrifeViewEvent eventInterface)
    {
        this.eventInterface = eventInterface;

        background.Title = TermDefinition.Instance.Title_Strife;
        background.CloseButton.SetInputDelegate(OnCloseButton);
        description.Text = TermDefinition.Instance.StrifeEntryAppointmentDescription;
    }

    public void SetData(List<WarMatch> warMatches, StrifeModel.EntryMethods entryMethod)
    {
        SetScrollList(warMatches, entryMethod);
    }

    private void SetScrollList(List<WarMatch> warMatches, StrifeModel.EntryMethods entryMethod)
    {
        // Cleared first so that repeated SetData calls do not stack items.
        scrollList.ClearList(true);

        // Only a null list shows the no-matches message; a list that filters down to nothing
        // leaves the scroll list empty.
        if (warMatches == null)
        {
            notificationDescription.Text = TermDefinition.Instance.StrifeEntryNoWarMatchesDescription;
            return;
        }
        
        warMatches = GetCanEntryWarMatches(warMatches, entryMethod);

        GenerateWarMatchScrollList(warMatches, entryMethod);
    }

    private List<WarMatch> GetCanEntryWarMatches(List<WarMatch> warMatches, StrifeModel.EntryMethods entryMethod)
    {
        // A match is kept while Now is before its MatchingTime and it allows the given entry
        // method; for example, with Now at 20:10 a 20:30 matching time is kept and a 20:00 one is
        // dropped. DateTime.Parse throws on text it cannot read.
        return warMatches.Where(match =>
        {
            // Nowが参加可能時間内(マッチング終了前)か
            DateTime matchingTime = DateTime.Parse(match.MatchingTime);
            return GameModel.Current.Now < matchingTime && match.CanEntry(entryMethod);

        }).ToList();
    }

    private void GenerateWarMatchScrollList(List<WarMatch> warMatches, StrifeModel.EntryMethods entryMethod)
	{
        warMatches.ForEach(match =>
		{
            DateTime startTime = DateTime.Parse(match.StartTime);
            DateTime matchingTime = DateTime.Parse(match.MatchingTime);

            StrifeEntryAppointmentListItem entryListItem = Utility.InstantiateGetComponent<StrifeEntryAppointmentListItem>(null, entryAppointmentListItemPrefab);
            // Times are shown as 24-hour hours and minutes, so 21:05 stays 21:05 rather than
            // becoming 9:05.
            entryListItem.SetParams(eventInterface, match, startTime.ToString("HH:mm"), matchingTime.ToString("HH:mm"));
            scrollList.AddItem(entryListItem.gameObject);
		});
	}

    public void Open()
    {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    private void OnCloseButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            Close();
        }
    }
}
