/*
 * Shows the tower stamina and the time until it is full, updated every second. Initialize caches
 * the cap and the seconds per point of recovery from the small masters, then starts a one-second
 * timer that stops when this object is destroyed. Each tick recomputes both values from the
 * recovery start point held in the tower model. The plus button opens a recovery confirmation and
 * passes the chosen value on to the view event.
 */
using System.Collections;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Utils;
using UnityEngine;
using System;
using UniRx;

/// <summary>
/// スタミナ情報表示ビュー
/// </summary>
public class TowerKeyView : MonoBehaviour
{
    [SerializeField]
    NGUIButton plusButton;
    [SerializeField]
    UILabel staminaLabel;
    [SerializeField]
    UILabel timeLabel;

    ITowerViewEvent viewEvent;

    // スタミナ回復更新タスク
    IEnumerator staminaRecoveryUpdater;

    private int staminaMax;
    private int staminaRecoveryDuration;

    public void Initialize(ITowerViewEvent viewEvent)
    {
        this.viewEvent = viewEvent;

        plusButton.SetOnClickDelegate(OnPlusButton);

        var smallMasters = GameModel.Current.Master.SmallMasters;

        staminaMax = smallMasters.Data.StaminaMax;
        staminaRecoveryDuration = smallMasters.Data.TowerStaminaRecoveryDuration;

        // 残は回復予定時刻を表示
        {
            // TimeSpan.Zero makes the first update run without waiting a full second.
            Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(1))
            .TakeUntilDestroy(this)
            .Subscribe(_ =>
            {
                // 残り回復予定時刻を表示
                CountdownRecoveryStaminaTime();
            });
        }
    }

    void OnPlusButton(NGUIButton button)
    {
        // 確認
        GameModel.Current.ChargeItemPopupController.ShowTowerKeyRecoveryConfirmDialog(GameModel.Current.Tower.Stamina, staminaMax, (x) => 
        {
            viewEvent.OnKeyButton(x);
        });
    }

    private void CountdownRecoveryStaminaTime()
    {
        int beforeStamina = GameModel.Current.Tower.StartRecoveredStamina;
        string startTime = GameModel.Current.Tower.StartRecoveredTime;

        // No recovery is in progress, so the stored value is shown without a time.
        if (string.IsNullOrEmpty(startTime))
        {
            this.staminaLabel.text = beforeStamina + "/" + staminaMax;
            this.timeLabel.text = TermDefinition.Instance.TowerKeyRecoverAt + " --:--";
            return;
        }

        // 回復分を計算する
        System.TimeSpan stamina = GameModel.Current.Now - DateTime.Parse(startTime);
   
        // One point is added for each whole recovery period that has elapsed. Example: start 2,
        // period 600 s and 1,500 s elapsed gives 2 + 2 = 4.
        int staminaValue = beforeStamina + (int)(stamina.TotalSeconds / staminaRecoveryDuration);

        if (staminaValue >= staminaMax)
        {
            // Math.Max keeps a stored value above the cap from being displayed as the cap.
            this.staminaLabel.text = Math.Max(staminaMax, beforeStamina) + "/" + staminaMax;
            this.timeLabel.text = TermDefinition.Instance.TowerKeyRecoverAt + " --:--";
            return;
        }

        // The time to full is the start time plus (max minus start) periods, measured from the
        // start value rather than the current value.
        DateTime limitDayTime = DateTime.Parse(startTime).AddSeconds((staminaMax - beforeStamina) * staminaRecoveryDuration);
        System.TimeSpan timeSpan = limitDayTime - GameModel.Current.Now;

        this.staminaLabel.text = staminaValue.ToString() + "/" + staminaMax;

        // Whole days are folded into the hours, and the hours field is left out when less than one
        // hour remains.
        if (timeSpan.Days > 0 || timeSpan.Hours > 0)
            this.timeLabel.text = TermDefinition.Instance.TowerKeyRecoverAt + string.Format(" {0:00}:{1:00}:{2:00}", timeSpan.Days * 24 + timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
        else
            this.timeLabel.text = TermDefinition.Instance.TowerKeyRecoverAt + string.Format(" {0:00}:{1:00}", timeSpan.Minutes, timeSpan.Seconds);
    }
};
