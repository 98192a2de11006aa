/*
 * Fills one list row for a single dispatch to a capture target and keeps its countdown current.
 * SetData stores the arrival time, village position and jump callback, fills the labels and
 * values, and picks the row background. UpdateRemainingTime reuses the stored arrival time, so
 * SetData has to run first. Tapping the position button passes the stored village position to the
 * jump callback.
 */
using System;
using UnityEngine;
using EZGUI;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

[RequireComponent(typeof(UIListItemContainer))]
public class BaseCaptureDestroyListItem : MonoBehaviour
{
    [SerializeField]
    private SpriteText arrivalTimeInfoLabel = null;

    [SerializeField]
    private SpriteText arrivalTimeInfoValue = null;

    [SerializeField]
    private SpriteText destroyInfoLabel = null;

    [SerializeField]
    private SpriteText destroyInfoValue = null;

    [SerializeField]
    private SpriteText totalDestroyInfoLabel = null;

    [SerializeField]
    private SpriteText totalDestroyInfoValue = null;

    [SerializeField]
    private SpriteText userName = null;

    [SerializeField]
    private SpriteText villageInfoLabel = null;

    [SerializeField]
    private UIButton villageInfoButton = null;

    [SerializeField]
    private UISlicedSprite background = null;

    [SerializeField]
    private Color normalBackgroundColor = Color.green;

    [SerializeField]
    private Color userBackgroundColor = Color.red;

    /// <summary>
    /// Kept as the raw string so that every refresh re-parses it against GameModel.Current.Now
    /// instead of caching a computed remaining time.
    /// </summary>
    private string arrivalTime { get; set; }

    private Position villagePos;

    Action<Position> jumpAction;

    /// <summary>
    /// accumulativeDestroyPower is displayed exactly as the caller supplies it; this row does no
    /// summing of its own.
    /// </summary>
    public void SetData(BaseCaptureDispatchInfo info, int accumulativeDestroyPower, Action<Position> jumpAction)
    {
        arrivalTime = info.ArrivalTime;
        this.jumpAction = jumpAction;

        SetArrivalTimeInfo(arrivalTime);

        villagePos = info.VillagePos;
        villageInfoLabel.Text = TermDefinition.Instance.BaseCaptureVillageInfoLabel;
        arrivalTimeInfoLabel.Text = TermDefinition.Instance.BaseCaptureArrivalTimeLabel;
        destroyInfoLabel.Text = TermDefinition.Instance.BaseCaptureDestroyPowerLabel;
        totalDestroyInfoLabel.Text = TermDefinition.Instance.BaseCaptureTotalDestroyPowerLabel;

        villageInfoButton.Text = string.Format("{0},{1}", info.VillagePos.X, info.VillagePos.Y);
        villageInfoButton.SetInputDelegate(OnPositionButton);

        // A missing DestroyPower is displayed as "0".
        destroyInfoValue.Text = (info.DestroyPower ?? 0).ToString();

        totalDestroyInfoValue.Text = accumulativeDestroyPower.ToString();

        userName.Text = info.UserName;
        // The row gets userBackgroundColor only when the dispatch's user name exactly equals the
        // current user's name (ordinal string Equals, so case matters); any other name gets
        // normalBackgroundColor.
        background.SetColor(info.UserName.Equals(GameModel.Current.User.SimpleUser.UserName) ? userBackgroundColor : normalBackgroundColor);
    }

    public bool UpdateRemainingTime()
    {
        SetArrivalTimeInfo(arrivalTime);
        // Returns true while time remains and false once Utility reports the remaining time as
        // zero, so the result marks whether this row's arrival is still pending.
        return Utility.RemainingTimeIsZero(arrivalTime, GameModel.Current.Now) == false;
    }

    private void SetArrivalTimeInfo(string arrivalTime)
    {
        // The localized format receives the parsed arrival time as argument {0} and the
        // remaining-time string as argument {1}.
        arrivalTimeInfoValue.Text = string.Format(
                            TermDefinition.Instance.BaseCaptureArrivalTime,
                            Utility.DateTimeParse(arrivalTime),
                            Utility.GetRemainingTimeString(arrivalTime, GameModel.Current.Now));
    }

    void OnPositionButton(ref POINTER_INFO ptr)
    {
        // Only taps trigger the jump; every other pointer event is ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (jumpAction != null)
                jumpAction(villagePos);
        }
    }
}
