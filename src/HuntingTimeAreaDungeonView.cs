/*
 * Shows two countdowns for an area dungeon hunt, each with its end time: one for the area, read
 * from the queue's ReserveDate, and one for the route, from the end date passed in. All four
 * labels are built by the same helpers as title, colon, label, a space and the value. A null queue
 * resets both countdowns to zero and blanks both end times.
 */
using System;
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using EZGUI;

public class HuntingTimeAreaDungeonView : MonoBehaviour
{
	[SerializeField]
	private SpriteText areaRemainTimeText;
	[SerializeField]
	private SpriteText areaEndDateText;
	[SerializeField]
	private SpriteText routeRemainTimeText;
	[SerializeField]
	private SpriteText routeEndDateText;

	private void ClearHuntingTime()
	{
		var timeString = Constants.GetTimeSpanString(TimeSpan.Zero);

		areaRemainTimeText.Text = GetAreaRemainingTimeText(timeString);
		areaEndDateText.Text = string.Empty;
		routeRemainTimeText.Text = GetRouteRemainingTimeText(timeString);
		routeEndDateText.Text = string.Empty;
	}

	public void UpdateHuntingTime(QueueDungeon queue, string endDate)
	{
		// A null queue also blanks the route texts, even when an endDate is given.
		if (queue == null)
		{
			ClearHuntingTime();
			return;
		}

		DateTime now = GameModel.Current.Now;
		// Both dates arrive as strings and are turned into remaining-time text against one shared
		// now value.
		string remainingTime = Utility.GetRemainingTimeString(queue.ReserveDate, now);
		this.areaRemainTimeText.Text = this.GetAreaRemainingTimeText(remainingTime);
		this.areaEndDateText.Text = "[#41EDFF]" + this.GetAreaEndDateText(queue.ReserveDate);

		string routeRemainingTime = Utility.GetRemainingTimeString(endDate, now);
		this.routeRemainTimeText.Text = this.GetRouteRemainingTimeText(routeRemainingTime);
		this.routeEndDateText.Text = "[#41EDFF]" + this.GetRouteEndDateText(endDate);
	}

	private string GetAreaRemainingTimeText(string remainingTime)
	{
		return this.GetRemainingTimeText(TermDefinition.Instance.Area, remainingTime);
	}

	private string GetAreaEndDateText(string reserveDate)
	{
		return this.GetEndDateText(TermDefinition.Instance.Area, reserveDate);
	}

	private string GetRemainingTimeText(string title, string remainingTime)
	{
		Terms term = TermDefinition.Instance;
		// For the area this joins the area title, a colon, the remaining-time label, one space and
		// the time text into a single line.
		return title + term.Colon + term.RemainingTime + " " + remainingTime;
	}

	private string GetRouteRemainingTimeText(string remainingTime)
	{
		return this.GetRemainingTimeText(TermDefinition.Instance.Route, remainingTime);
	}

	private string GetRouteEndDateText(string searchEndDate)
	{
		return this.GetEndDateText(TermDefinition.Instance.Route, searchEndDate);
	}

	private string GetEndDateText(string title, string endSearchDate)
	{
		Terms term = TermDefinition.Instance;
		// dataのReserveDateには年月日も含まれているので、HH:mm:ssのフォーマットで表示するように変換する
		string endSearchTimeString = Utility.DateTimeParse(endSearchDate, "HH:mm:ss");
		return title + term.Colon + term.EndDate + " " + endSearchTimeString;
	}

}
