/*
 * Shows the war schedule panel: fixed labels are set once in Initialize, and SetParams fills in
 * the times and the matching condition from the current war model. A missing matching time means
 * there is no schedule, so the time fields are hidden and a no-plan message is shown. Otherwise
 * each time is formatted, and empty ones fall back to an undefined-time text. Open and Close only
 * show or hide the panel.
 */
using UnityEngine;
using Solleren.TSS.Models;

using EZGUI;

public class WarInfoMatchScheduleView : MonoBehaviour
{
    #region Inspector
    [SerializeField]
    private SpriteText label;
    [SerializeField]
    private SpriteText preMatchingMessage;
    [SerializeField]
    private SpriteText matchingConditionMessage;
    [SerializeField]
    private SpriteText undecidedMessage;
    [SerializeField]
    private GameObject scheduleFieldContainer;
    [SerializeField]
    private SpriteText matchingTimeLabel;
    [SerializeField]
    private SpriteText matchingTime;
    [SerializeField]
    private SpriteText preparationTimeLabel;
    [SerializeField]
    private SpriteText preparationTime;
    [SerializeField]
    private SpriteText playTimeLabel;
    [SerializeField]
    private SpriteText playTime;
    #endregion

    /// <summary>
    /// The controller argument is not used.
    /// </summary>
    public void Initialize(WarInformationController controller)
    {
        label.Text = TermDefinition.Instance.WarSchedule;
        matchingTimeLabel.Text = TermDefinition.Instance.WarMatchingTimeLabel;
        preparationTimeLabel.Text = TermDefinition.Instance.WarPreparationTimeLabel;
        playTimeLabel.Text = TermDefinition.Instance.WarPlayTimeLabel;
    }

    public void SetParams()
    {
        SetScheduleMessages(GameModel.Current.War);
        SetMatchingConditionMessage(GameModel.Current.War.WarMatchingCondition);
    }

    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    private string ParseDateString(string dateString)
    {
        // Null or empty dates become the undefined-schedule text; all others are formatted as
        // month/day and hour:minute.
        return string.IsNullOrEmpty(dateString) ? TermDefinition.Instance.WarUndefinedScheduleTime : Utility.DateTimeParse(dateString, "MM/dd HH:mm");
    }

    private void SetScheduleMessages(Solleren.TSS.Models.WarModel warModel)
    {
        // The matching time alone decides whether a schedule is shown; the other times may still
        // be empty and get the placeholder.
        if (warModel.WarMatchingTime == null)
        {
            Utility.SetActive(scheduleFieldContainer.gameObject, false);
            preMatchingMessage.Text = string.Empty;
            undecidedMessage.Text = TermDefinition.Instance.WarNoPlanMessage;
        }
        else
        {
            Utility.SetActive(scheduleFieldContainer.gameObject, true);
            preMatchingMessage.Text = TermDefinition.Instance.WarPreMatchingMessage;

            var matchingTimeMessage = ParseDateString(warModel.WarMatchingTime);
            var preparationEndTimeMessage = ParseDateString(warModel.WarPreparationEndTime);
            var startTimeMessage = ParseDateString(warModel.WarStartTime);
            var endTimeMessage = ParseDateString(warModel.WarEndTime);

            matchingTime.Text = matchingTimeMessage;
            // The preparation range runs from the matching time to the preparation end time, and
            // the play range runs from the start time to the end time.
            preparationTime.Text = string.Format(TermDefinition.Instance.WarScheduleTimesFormat, matchingTimeMessage, preparationEndTimeMessage);
            playTime.Text = string.Format(TermDefinition.Instance.WarScheduleTimesFormat, startTimeMessage, endTimeMessage);
        }
    }

    private void SetMatchingConditionMessage(string conditionMessage)
    {
        // Null becomes an empty string, so no earlier text remains.
        if (string.IsNullOrEmpty(conditionMessage))
        {
            matchingConditionMessage.Text = string.Empty;
        }
        else
        {
            matchingConditionMessage.Text = conditionMessage;
        }
    }
}
