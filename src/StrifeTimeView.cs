/*
 * Shows the strife's start time or remaining time. SetParams stops any running countdown, then
 * acts on the state: it counts down to the war start with a deck-settings notice, counts down the
 * remaining strife time, or hides the whole object. Each countdown refreshes once a second and
 * writes one last value after its loop ends.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using EZGUI;
using System;
using System.Collections;
using UnityEngine;

public class StrifeTimeView : MonoBehaviour
{
  [SerializeField]
  private SpriteText label;
  [SerializeField]
  private SpriteText time;
  [SerializeField]
  private SpriteText noticeMessage;
  private StrifeModel strifeModel;

  public void SetParams(StrifeModel strifeModel)
  {
    this.strifeModel = strifeModel;
    // Without this, calling SetParams again would leave an earlier countdown writing to the same
    // label.
    this.StopAllCoroutines();
    switch (strifeModel.StrifeState)
    {
      case StrifeModel.StrifeStates.StrifeBeforeTheStart:
      case StrifeModel.StrifeStates.StrifePreparation:
        this.label.Text = TermDefinition.Instance.StrifeStartTime;
        this.ToggleNoticeMessage(true);
        this.UpdateTime();
        this.StartCoroutine(this.PreparationTimeCountdown());
        break;
      case StrifeModel.StrifeStates.InStrife:
        this.label.Text = TermDefinition.Instance.RemainingTime;
        this.ToggleNoticeMessage(false);
        this.UpdateTime();
        // If the strife is no longer under way, the label keeps the start-time text from
        // UpdateTime and no countdown runs.
        if (!strifeModel.IsUnderStrife())
          break;
        this.StartCoroutine(this.RemainingTimeCountdown());
        break;
      default:
        Utility.SetActiveRecursively(this.gameObject, false);
        break;
    }
  }

  private void ToggleNoticeMessage(bool visible)
  {
    Utility.SetActive(this.noticeMessage.gameObject, visible);
    if (!visible)
      return;
    // The notice shows the gap between the end of preparation and the war start, as hours and
    // minutes.
    this.noticeMessage.Text = string.Format(TermDefinition.Instance.StrifeDeckSettingsNoticeMessage, (object) Utility.GetHourMinutesText(DateTime.Parse(this.strifeModel.WarStartTime) - DateTime.Parse(this.strifeModel.WarPreparationEndTime)));
  }

  private void UpdateTime()
  {
    DateTime dateTime = DateTime.Parse(this.strifeModel.WarStartTime);
    TimeSpan timeSpan = !(GameModel.Current.Now < dateTime) ? TimeSpan.Zero : dateTime - GameModel.Current.Now;
    // If the start is more than an hour away, the absolute start is shown; otherwise only minutes
    // and seconds. With 90 minutes left, TotalHours is 1.5, which casts to 1, so the date is
    // shown. With 59m 30s left, it casts to 0, so 59 and 30 are shown. A start that has passed
    // clamps to zero.
    if (0 < (int) timeSpan.TotalHours)
      this.time.Text = string.Format("{0:D2}/{1:D2} {2:D2}:{3:D2}:{4:D2}", (object) dateTime.Month, (object) dateTime.Day, (object) dateTime.Hour, (object) dateTime.Minute, (object) dateTime.Second);
    else
      this.time.Text = string.Format(TermDefinition.Instance.WarPreparationRemainingTime, (object) timeSpan.Minutes, (object) timeSpan.Seconds);
  }

  private IEnumerator PreparationTimeCountdown()
  {
    while (this.strifeModel.IsStrifeStartWait())
    {
      this.UpdateTime();
      yield return (object) new WaitForSeconds(1f);
    }
    this.UpdateTime();
  }

  private void DisplayRemainingTime()
  {
    this.time.Text = Constants.GetTimeSpanString(this.strifeModel.GetInStrifeRemainingTime());
  }

  private IEnumerator RemainingTimeCountdown()
  {
    while (this.strifeModel.IsUnderStrife())
    {
      this.DisplayRemainingTime();
      yield return (object) new WaitForSeconds(1f);
    }
    this.DisplayRemainingTime();
    // StrifeFinish is reached only when this countdown outlasts the strife while the view stays
    // active and SetParams is not called again.
    this.strifeModel.StrifeFinish();
  }
}
