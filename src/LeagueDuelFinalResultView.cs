/*
 * Shows the final league result panel for a DuelReport: title, team name, win and loss counts, one
 * line per round and an optional reward item. SetData brings in the panel with Next disabled and
 * the toggled objects hidden. It then plays the Animation, or when the report is skipped it stops
 * child particles and calls ShowFinalResult at once. ShowFinalResult re-enables Next, reveals the
 * objects and darkens the background. Next dismisses the panel and then calls OnNextClick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class LeagueDuelFinalResultView : MonoBehaviour {

    [SerializeField] EZGUI.UIButton                 presentButton;
    [SerializeField] EZGUI.UIButton                 nextButton;
    [SerializeField] EZGUI.SpriteText               leagueTitle;
    [SerializeField] EZGUI.SpriteText               teamName;
    [SerializeField] EZGUI.SpriteText               result;
    [SerializeField] List<EZGUI.SpriteText>         rounds;
    [SerializeField] EZGUI.SpriteText               rewardHeader;
    [SerializeField] EZGUI.SimpleSprite             background;
    [SerializeField] List<GameObject>               toggleHideObjects;
    [SerializeField] List<ParticleSystem>           particles;

    /// <summary>
    /// Instantiated on the first SetData that has a reward and reused afterwards.
    /// </summary>
    GameObject           _rewardItemObject;
    /// <summary>
    /// World position of the Next button captured on the first SetData; Vector3.zero means it has
    /// not been captured yet. Update keeps the button at this position.
    /// </summary>
    Vector3              _nextButtonOrigPosition;
    EZGUI.UIPanel        leagueFinalResultPanel;
    /// <summary>
    /// Set by the owner; called after the panel is dismissed.
    /// </summary>
    public Action        OnNextClick;

    void Start()
    {
        presentButton.SetInputDelegate(OnPresentButton);
        nextButton.SetInputDelegate(OnNextButton);

        rewardHeader.Text = TermDefinition.Instance.LeagueDuelReward;
    }

    void OnDisable()
    {
        // Clears the particles so leftover particles don't show when the object is enabled again.
        foreach (var p in particles) p.Clear();
    }

    public void SetData(DuelReport duelReport, RewardItem rewardItem, bool isSkipReport)
    {
        if (!leagueFinalResultPanel)
        {
            leagueFinalResultPanel = GetComponent<EZGUI.UIPanel>();
        }

        leagueFinalResultPanel.BringIn();
        background.SetColor(new Color(1f, 1f, 1f, 1f));

        // Receive Present can only be tapped when there is a reward.
        presentButton.controlIsEnabled = (rewardItem != null); 

        if (rewardItem != null)
        {
            if (_rewardItemObject == null)
            {
                UnityEngine.Object loader = Resources.Load("Common/Prefabs/RewardItem");
                _rewardItemObject = UnityEngine.Object.Instantiate(loader) as GameObject;
                // The reward item is parented under the child named "Reward".
                _rewardItemObject.transform.parent = transform.FindChild("Reward").transform;
                _rewardItemObject.transform.localPosition = new Vector3(0, -5f, -1f);
            }

            var rewardItemView = _rewardItemObject.GetComponent<RewardItemView>();
            rewardItemView.SetData(rewardItem, RewardItemView.Alignment.Center, 28, 17);
        }

        // Next stays disabled until ShowFinalResult runs.
        SetNextButtonState(false);
        presentButton.Text = TermDefinition.Instance.ReceivePresent;
        if (duelReport.IsLastReport == true)
        {
            nextButton.Text = TermDefinition.Instance.Close;
        }
        else
        {
            nextButton.Text = TermDefinition.Instance.Next;
        }

        leagueTitle.Text = duelReport.LeagueDuelReport.LeagueTitle + "  " + TermDefinition.Instance.FinalResult;
        teamName.Text = duelReport.LeagueDuelReport.OwnTeamName;

        // Example: results win, loss, win give winCount 2 and lostCount 1.
        int winCount = duelReport.LeagueDuelReport.LeagueResults.Where(x => x.IsWin == true).Count();
        int lostCount = duelReport.LeagueDuelReport.LeagueResults.Where(x => x.IsWin == false).Count();
        result.Text = string.Format(TermDefinition.Instance.WinLoseFormat, winCount, lostCount);
        // All round labels are cleared first so rows left over from an earlier call stay empty;
        // rounds needs at least as many labels as there are results.
        rounds.ForEach(s => s.Text = string.Empty);
        var leagueResults = duelReport.LeagueDuelReport.LeagueResults;
        for (int i = 0; i < leagueResults.Count; i++)
        {
            rounds[i].Text = GetRoundResult(leagueResults[i]);
        }

        ToggleObjectsVisible(false);
        if (isSkipReport == false)
        {
            GetComponent<Animation>().Play();
        }
        else
        {
            ParticleSystem[] pss = GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem ps in pss)
            {
                ps.Stop();
            }

            ShowFinalResult();
        }
        
        // The position is captured only once, on the first call.
        if (_nextButtonOrigPosition == Vector3.zero)
        {
            _nextButtonOrigPosition = nextButton.transform.position;
        }
    }

    void Update()
    {
        // Moves the Next button back every frame if anything has moved it from the captured
        // position.
        if (nextButton.transform.position != _nextButtonOrigPosition)
        {
            nextButton.transform.position = _nextButtonOrigPosition;
        }
    }

    string GetRoundResult(LeagueResult leagueResult)
    {
        string result = string.Empty;
        // A round line is the Nought term for a win or the Cross term for a loss, then two spaces
        // and the opponent team name.
        result += leagueResult.IsWin ? TermDefinition.Instance.Nought : TermDefinition.Instance.Cross;
        result += "  " + leagueResult.OpponentTeamName;

        return result;
    }

    private void OnPresentButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("PresentBox");
        }
    }

    private void OnNextButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            leagueFinalResultPanel.Dismiss();

            if (OnNextClick != null)
                OnNextClick();
        }
    }

    //-----

    /// <summary>
    /// 最終結果表示
    /// </summary>
    public void ShowFinalResult()
    {
        // Public so it can also be called from outside; the skip path in SetData calls it
        // directly.
        ToggleObjectsVisible(true);
        SetNextButtonState(true);
        background.SetColor(new Color(0.14f, 0.14f, 0.14f, 1f));
    }

    void ToggleObjectsVisible(bool isShown)
    {
        foreach(var o in toggleHideObjects)
        {
            Utility.SetActiveRecursively(o, isShown);
        }
    }

    void SetNextButtonState(bool isEnabled)
    {
        nextButton.controlIsEnabled = isEnabled;
    }
}
