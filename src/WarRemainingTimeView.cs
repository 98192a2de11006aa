/*
 * Counts down war or strife time into a label once a second. IWarStatusData sets which model the
 * numbers come from, chosen in Start from the war model's IsStrife flag. ICountdownState chooses
 * the start-wait or the remaining-time countdown, each giving time, header and loop condition.
 * SetupCountdown picks the state, writes the header and first value and starts Countdown. When
 * that loop ends, CountdownFinished either switches from waiting to remaining time or shows the
 * finish panel that leads back to the information scene.
 */
using System;
using System.Collections;
using UnityEngine;
using EZGUI;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;

public class WarRemainingTimeView : MonoBehaviour
{
    [SerializeField]
    private SpriteText remainingTime;

    [SerializeField]
    private SpriteText remainingTimeHeader;

    [SerializeField]
    private WarFinishPanel warFinishPanel;

    private interface IWarStatusData
    {
        string    NextSceneName    { get; }

        bool      BeginsWar();

        TimeSpan  GetWaitingTime();
        TimeSpan  GetRemainTime();
        bool      IsContinueWar();
        bool      WaitingForWarStart();
    }

    private class WarStatusData : IWarStatusData
    {
        /// <summary>
        /// After the finish panel, the war flow returns to WarInformation and the strife flow to
        /// StrifeInformation.
        /// </summary>
        public string NextSceneName { get { return "WarInformation"; } }

        public bool BeginsWar()
        {
            // Relies on the declaration order of WarStates: any state at or after
            // WarBeforeTheStart counts as begun.
            return GameModel.Current.War.WarState >= WarModel.WarStates.WarBeforeTheStart;
        }

        public TimeSpan GetWaitingTime()
        {
            return GameModel.Current.War.GetWarStartRemainingTime();
        }

        public TimeSpan GetRemainTime()
        {
            return GameModel.Current.War.GetRemainTime();
        }

        public bool IsContinueWar()
        {
            return GameModel.Current.War.IsUnderWar();
        }

        public bool WaitingForWarStart()
        {
            return GameModel.Current.War.IsWarStartWait();
        }
    }

    private class StrifeStatusData : IWarStatusData
    {
        public string NextSceneName { get { return "StrifeInformation"; } }

        public bool BeginsWar()
        {
            // The same ordering rule on StrifeStates.
            return GameModel.Current.Strife.StrifeState >= StrifeModel.StrifeStates.WarBeforeTheStart;
        }

        public TimeSpan GetWaitingTime()
        {
            return GameModel.Current.Strife.GetStrifeStartRemainingTime();
        }

        public TimeSpan GetRemainTime()
        {
            return GameModel.Current.Strife.GetInStrifeRemainingTime();
        }

        public bool IsContinueWar()
        {
            return GameModel.Current.Strife.IsUnderStrife();
        }

        public bool WaitingForWarStart()
        {
            return GameModel.Current.Strife.IsStrifeStartWait();
        }
    }

    private interface ICountdownState
    {
        TimeSpan    Time        { get; }
        string      HeaderText  { get; }
        bool        IsContinue  { get; }
    }

    /// <summary>
    /// Used once the war has begun; it continues while the war or strife is under way.
    /// </summary>
    private class RemainingTimeCountdown : ICountdownState
    {
        private IWarStatusData data;

        public RemainingTimeCountdown(IWarStatusData data)
        {
            this.data = data;
        }

        public TimeSpan Time        { get { return data.GetRemainTime(); } }
        public string   HeaderText  { get { return TermDefinition.Instance.RemainingTime; } }
        public bool     IsContinue  { get { return data.IsContinueWar(); } }
    }

    /// <summary>
    /// Used before the start; it continues while the start wait lasts.
    /// </summary>
    private class WaitingTimeCountdown : ICountdownState
    {
        private IWarStatusData data;

        public WaitingTimeCountdown(IWarStatusData data)
        {
            this.data = data;
        }

        public TimeSpan Time        { get { return data.GetWaitingTime(); } }
        public string   HeaderText  { get { return TermDefinition.Instance.StrifeWaitingToStart; } }
        public bool     IsContinue  { get { return data.WaitingForWarStart(); } }
    }

    private IWarStatusData warStatusData;

    private ICountdownState countdownState;

    void Start()
    {
        if (GameModel.Current.War.IsStrife)
        {
            warStatusData = new StrifeStatusData();
        }
        else
        {
            warStatusData = new WarStatusData();
        }

        this.SetupCountdown();
    }

    void OnDestroy()
    {
    	this.StopAllCoroutines();
    }

    public void SetupCountdown()
    {
        // Stops a running Countdown before choosing a new state, so a repeat call never leaves two
        // loops writing the label.
        this.StopAllCoroutines();

        // When CountdownFinished calls back in and the state has not yet reached the begun range,
        // the waiting countdown is picked again, and because its IsContinue is already false no
        // coroutine starts.
        if (warStatusData.BeginsWar())
        {
            countdownState = new RemainingTimeCountdown(warStatusData);
        }
        else
        {
            countdownState = new WaitingTimeCountdown(warStatusData);
        }

        remainingTimeHeader.Text = countdownState.HeaderText;

        // Writes the first value at once, so the label is current during the first second.
        this.UpdateCountdown();

        this.SetupCountdownCoroutine();
    }

    private void SetupCountdownCoroutine()
    {
        var shouldContiue = countdownState.IsContinue;

        if (shouldContiue)
        {
            // Started by name; StopAllCoroutines in SetupCountdown and OnDestroy stops it.
            StartCoroutine("Countdown");
        }
    }

    private IEnumerator Countdown()
    {
        while (countdownState.IsContinue)
        {
            this.UpdateCountdown();
            yield return new WaitForSeconds(1);
        }
        // Reached only after IsContinue turns false inside a running loop.
        this.CountdownFinished();
    }

    private void UpdateCountdown()
    {
        var timespan = countdownState.Time;
        remainingTime.Text = Constants.GetTimeSpanString(timespan, false);
    }

    /// <summary>
    /// The finish panel opens only once the war has begun. When a start-wait countdown ends, the
    /// view switches to the remaining-time countdown.
    /// </summary>
    private void CountdownFinished()
    {
        this.UpdateCountdown();

        if (countdownState is WaitingTimeCountdown)
        {
            this.SetupCountdown();
        }
        else if (warStatusData.BeginsWar())
        {
            warFinishPanel.Show(() => GameModel.Current.SceneChanger.Change(warStatusData.NextSceneName));
        }
    }
}
