/*
 * One row per alliance member: a name button that opens the profile, a level, the time remaining
 * until an end date, and a reduce count. RefreshView stores the user id and end date.
 * UpdateTimeSpan recomputes the remaining time against GameModel.Current.Now, so it can be called
 * repeatedly to tick the label.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using UniRx;
using UnityEngine;

public class DungeonAllianceInfoTableRowView : NGUIBase
{
    [SerializeField]
    NGUIButton button;

    [SerializeField]
    UILabel levelLabel;

    [SerializeField]
    UILabel timeLabel;

    [SerializeField]
    UILabel reduceCountLabel;

    [SerializeField]
    List<UISprite> backgroundSprites;

    IDungeonAllianceInfoViewEvent viewEvent;
    int userId;
    DateTime? dt;
    string endDateString;

    public void Initialize(IDungeonAllianceInfoViewEvent viewEvent)
    {
        this.viewEvent = viewEvent;
        // The handler reads the userId field at click time, so after RefreshView the row opens the
        // latest user.
        button.OnClickAsObservable().Subscribe (_ => 
            viewEvent.OnShowProfile (userId)
        ).AddTo (this);
    }

    public void RefreshView (string name, int userId, int? level, DateTime? dt, int reduceCount)
    {
        button.Text = name;
        this.userId = userId;
        // A null or non-positive level shows the not-hunting label, e.g. 0 gives the label and 5
        // gives "5".
        levelLabel.text = !level.HasValue || level.Value <= 0 ? TermDefinition.Instance.DungeonAllianceInfoNotHunt : level.Value.ToString();
        this.dt = dt;
        if (dt.HasValue) {
            // The end date string is only replaced when dt has a value; with null dt,
            // UpdateTimeSpan never uses it.
            endDateString = "\n(" + Utility.DateTimeParse (dt.Value) + ")";
        }
        UpdateTimeSpan ();
        reduceCountLabel.text = reduceCount.ToString();
    }

    public void SetBackgroundColor(Color col)
    {
        backgroundSprites.ForEach (s => {
            s.color = col;
        } );
    }

    public void UpdateTimeSpan()
    {
        if (!dt.HasValue) {
            timeLabel.text = TermDefinition.Instance.DungeonAllianceInfoNotHunt;
        } else {
            var ts = dt.Value - GameModel.Current.Now;
            // A past end time is clamped to zero, e.g. an end of 10:00 with now at 10:05 shows the
            // zero span plus the end date.
            if (ts.Ticks <= 0) {
                timeLabel.text = Constants.GetTimeSpanString (TimeSpan.Zero) + endDateString;
                return;
            }
            timeLabel.text = Constants.GetTimeSpanString (ts) + endDateString;
        }
    }
}
