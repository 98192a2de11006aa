/*
 * Renders one row of a base-capture dispatch list. SetData stores the dispatch record and two
 * callbacks, fills the labels and wires the coordinate button. UpdateRemainingTime is called from
 * outside to refresh the arrival countdown. Once no time remains, it reports the index of this
 * row's container through onArrival. Tapping the coordinate button passes the village position to
 * jumpAction.
 */
using System;
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

[RequireComponent(typeof(UIListItemContainer))]
public class BaseCaptureDispatchListItem : MonoBehaviour
{
    [SerializeField] private SpriteText userName;
    [SerializeField] private SpriteText dispatch;
    [SerializeField] private SpriteText arrivalTime;
    [SerializeField] private SpriteText combatPower;
    [SerializeField] private CommonUIButton positionButton;

    private BaseCaptureDispatchInfo info;
    private Action<int> onArrival;
    private Action<Position> jumpAction;

    public void SetData(BaseCaptureDispatchInfo info, Action<int> onArrival, Action<Position> jumpAction)
    {
        this.info = info;
        this.onArrival = onArrival;
        this.jumpAction = jumpAction;

        dispatch.Text = TermDefinition.Instance.BaseCaptureVillageInfoLabel;
        userName.Text = info.UserName;
        combatPower.Text = String.Format(TermDefinition.Instance.BaseCaptureUnitCombatPower, info.CombatPower);
        SetArrivalTimeInfo();
        this.positionButton.Text = String.Format("{0},{1}", info.VillagePos.X, info.VillagePos.Y);
        this.positionButton.SetInputDelegate(OnPositionButton);
    }

    public void UpdateRemainingTime()
    {
        SetArrivalTimeInfo();

        // The index comes from the UIListItemContainer that RequireComponent puts on this object,
        // so the owner can find the row by position. Nothing clears the condition, so each later
        // call at zero remaining time fires onArrival again.
        if (Utility.RemainingTimeIsZero(info.ArrivalTime, GameModel.Current.Now) && onArrival != null)
        {
            var container = Utility.GetComponent<UIListItemContainer>(this.gameObject);
            onArrival(container.Index);
        }
    }

    private void SetArrivalTimeInfo()
    {
        arrivalTime.Text = String.Format("{0}({1})", Utility.DateTimeParse(info.ArrivalTime),
            Utility.GetRemainingTimeString(info.ArrivalTime, GameModel.Current.Now));
    }

    void OnPositionButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (jumpAction != null)
                jumpAction(info.VillagePos);
        }
    }
}
