/*
 * Shows the war start time, the remaining war time or a closing message, depending on the war
 * state. SetParams stops any running countdown, sets the label and first value for the state, and
 * may start a once-a-second coroutine. Before the start it refreshes the start display until the
 * start wait ends. During the war it shows the remaining time, and once the war is no longer under
 * way it calls WarFinish on the war model.
 */
using System;
using System.Collections;
using UnityEngine;
using EZGUI;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;

public class WarTimeView : MonoBehaviour
{
    [SerializeField]
    private SpriteText label;
    
    [SerializeField]
    private SpriteText timeOrMessage;

    [SerializeField]
    private SpriteText noticeText;

    /// <summary>
    /// Takes the controller but does nothing with it.
    /// </summary>
    public void Initialize(WarInformationController controller)
    {
    }

    public void SetParams()
    {
        // Stops a countdown left from an earlier state before starting another.
        this.StopAllCoroutines();

        var war = GameModel.Current.War;
        
        switch (war.WarState)
        {
            case WarModel.WarStates.BeforeMatch:
                // Before matching this view switches itself off.
                Utility.SetActiveRecursively(this.gameObject, false);
                break;

            case WarModel.WarStates.WarPreparation:
            case WarModel.WarStates.WarBeforeTheStart:
                label.Text = TermDefinition.Instance.WarStartTime;
                this.SetTime(true);
                this.StartCoroutine(this.PreparationTimeCountdown());
                break;

            case WarModel.WarStates.InWar:
                label.Text = TermDefinition.Instance.RemainingTime;
                this.SetTime(false);
                // The countdown starts only while the war is under way; otherwise the label keeps
                // what SetTime wrote from the start time.
                if (war.IsUnderWar())
                {
                    this.StartCoroutine(this.RemainingTimeCountdown());
                }
                break;

            case WarModel.WarStates.AfterWar:
                this.SetAfterMessage();
                break;

            case WarModel.WarStates.RewardReceived:
                this.SetAfterMessage();
                break;
        }
    }

    public void Open()
    {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    private void SetTime(bool enabledNotice)
    {
        var war = GameModel.Current.War;

        this.UpdateTime();

        if (enabledNotice)
        {
            var warPreparationEndTime = DateTime.Parse(war.WarPreparationEndTime);
            var warStartTime = DateTime.Parse(war.WarStartTime);

            // The notice shows the gap between preparation end and start as hours and minutes.
            var timeSpan = warStartTime - warPreparationEndTime;
            noticeText.Text = string.Format(TermDefinition.Instance.WarDeckSettingsNoticeMessage, Utility.GetHourMinutesText(timeSpan));
        }
        else
        {
            noticeText.Text = string.Empty;
        }
    }

    private void SetAfterMessage()
    {
        // AfterWar shows the reward-receiving message; RewardReceived, the other state that calls
        // this, shows the war-finished text.
        timeOrMessage.Text = GameModel.Current.War.WarState == WarModel.WarStates.AfterWar ? TermDefinition.Instance.WarRewardReceivingMessage : TermDefinition.Instance.WarFinish;

        noticeText.Text = string.Empty;
    }

    private void UpdateTime()
    {
        var startTime = DateTime.Parse(GameModel.Current.War.WarStartTime);

        // Once the start time has passed, the remaining time is held at zero.
        var remainingTime = GameModel.Current.Now < startTime
            ? startTime - GameModel.Current.Now
            : TimeSpan.Zero;

        // More than an hour away shows the start moment as MM/dd HH:mm:ss. Under an hour uses
        // minutes and seconds: 45m30s passes 45 and 30, and 59m59s truncates TotalHours to 0 and
        // stays in the minute branch.
        if (0 < (int)remainingTime.TotalHours)
        {
            timeOrMessage.Text = string.Format("{0:D2}/{1:D2} {2:D2}:{3:D2}:{4:D2}", startTime.Month, startTime.Day, startTime.Hour, startTime.Minute, startTime.Second);
        }
        else
        {
            timeOrMessage.Text = string.Format(TermDefinition.Instance.WarPreparationRemainingTime, remainingTime.Minutes, remainingTime.Seconds);
        }
    }

    private IEnumerator PreparationTimeCountdown()
    {       
        while (GameModel.Current.War.IsWarStartWait())
        {
            this.UpdateTime();

            yield return new WaitForSeconds(1);
        }

        // A last update after the wait ends shows the zero remaining time.
        this.UpdateTime();
    }

    private void DisplayRemainingTime()
    {
        timeOrMessage.Text = Constants.GetTimeSpanString(GameModel.Current.War.GetRemainTime());
    }

    private IEnumerator RemainingTimeCountdown()
    {
        while (GameModel.Current.War.IsUnderWar())
        {
            this.DisplayRemainingTime();

            yield return new WaitForSeconds(1);
        }

        // A final display after the loop, then WarFinish runs once the war is no longer under way.
        this.DisplayRemainingTime();

        GameModel.Current.War.WarFinish();
    }
}
