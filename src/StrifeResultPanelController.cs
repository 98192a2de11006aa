/*
 * Shows the end-of-strife result panel from the current strife model, with the score gauge, reward
 * text and a rank view. On a rank-up, Show first draws the previous rank. Once the evaluation
 * sprite finishes, the rank-up effect plays after a one-second delay and is hidden. After that,
 * the current rank's newest star animates in. The ranking buttons open strife pages in a web view.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models;

using UnityEngine;

using EZGUI;

public class StrifeResultPanelController : WarResultPanelController
{
    const float delayForRankUpEffectAnimation = 1f;
    [SerializeField] PrefabPlaceholder rankView;
    [SerializeField] GameObject rankUpEffect;
    /// <summary>
    /// Set in Show and read later by OnEndEvaluationSpriteShowing to decide whether the rank-up
    /// sequence runs.
    /// </summary>
    bool rankUpped;

    public override void Show()
    {
        var model = GameModel.Current.Strife;
        rankUpped = model.CheckToRankUp();
        // The personal ranking button is enabled only once rewards are received.
        personalRankingButton.controlIsEnabled = model.StrifeState == StrifeModel.StrifeStates.RewardReceived;
        scoreGauge.ResetView();
        scoreGauge.UpdateView(model.WarResult);

        var reward = "";
        if (rankUpped)
        {
            reward = GetRewardText(
                model.TeamRankReward == null ? string.Empty : model.TeamRankReward.FormattedName,
                model.PersonalScoreReward == null ? string.Empty : model.PersonalScoreReward.FormattedName,
                model.RankUpRewardName == null ? string.Empty : model.RankUpRewardName,
                model.GetCurrentRankText());
        }
        else
        {
            reward = GetRewardText(
                model.TeamRankReward == null ? string.Empty : model.TeamRankReward.FormattedName,
                model.PersonalScoreReward == null ? string.Empty : model.PersonalScoreReward.FormattedName);
        }
        SetResultData(model.WarResult, reward);

        UpdateRankView(rankUpped);
        ResetRankUpEffect();
        uiPanel.BringIn();
    }

    /// <summary>
    /// Builds two lines: the team and personal rewards, then a line break and the rank-up line with
    /// rank name and reward. An empty rank-up reward shows the no-reward term.
    /// </summary>
    protected string GetRewardText(string teamRankReward, string personalReward, string rankUpReward, string rankName)
    {
        if (string.IsNullOrEmpty(rankUpReward))
            rankUpReward = TermDefinition.Instance.WarNoReward;

        var reward = GetRewardText(teamRankReward, personalReward);
        var rankUpText = string.Format(TermDefinition.Instance.StrifeRankUpRewardTemplate, rankName, rankUpReward);
        return reward + TermDefinition.Instance.LineBreak + rankUpText;
    }

    /// <summary>
    /// A null or empty reward on either side shows the no-reward term.
    /// </summary>
    protected override string GetRewardText(string leftReward, string rightReward)
    {
        var teamRewardText = string.IsNullOrEmpty(leftReward) ? TermDefinition.Instance.WarNoReward : leftReward;
        var personalRewardText = string.IsNullOrEmpty(rightReward) ? TermDefinition.Instance.WarNoReward : rightReward;
        return string.Format(TermDefinition.Instance.StrifeResultRewardTemplate, teamRewardText, personalRewardText);
    }
    
    /// <summary>
    /// With showPreviousRank it steps back one star so the animation can reveal the new one, and
    /// shows the win count as 0. Silver 1 becomes the previous enum value with RanksOfGrade stars,
    /// Gold 3 becomes Gold 2, and Bronze 1 becomes Bronze 0. This relies on the grade enum being in
    /// ascending order.
    /// </summary>
    void UpdateRankView(bool showPreviousRank)
    {
        var strifeModel = GameModel.Current.Strife;
        var grade = strifeModel.GetCurrentGrade();
        var star = strifeModel.GetCurrentStars();
        var winCount = strifeModel.GetWinCountToNextRank();
        if (showPreviousRank)
        {
            if (star == 1 && grade != StrifeModel.Grade.Bronze)
            {
                grade--;
                star = StrifeModel.RanksOfGrade;
            }
            else
            {
                star--;
            }
            winCount = 0;
        }
        rankView.Get<StrifeRank>().SetRank(grade, star, winCount);
    }

    protected override void OnEndEvaluationSpriteShowing()
    {
        base.OnEndEvaluationSpriteShowing();
        rankView.Get<StrifeRank>().GetComponent<Animation>().Play("RankUpWinCount");
        if (rankUpped)
        {
            PlayRankUpEffectAnimation();
        }
    }

    protected override void OnPersonalRankingButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebView.OpenWebViewWithCloseButton("/strife/personal_ranking.php");
        }
    }

    protected override void OnBestRecordButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebView.OpenWebViewWithCloseButton("/strife/best_record.php");
        }
    }

    public void PlayRankUpEffectAnimation()
    {
        var animationTask = AnimationUtility.CreateAnimationTask(rankUpEffect.GetComponent<Animation>(), "RankUpEffect", delayForRankUpEffectAnimation);
        animationTask.OnComplete(t =>
            {
                Utility.SetActive(rankUpEffect, false);
                PlayRankStarAnimation();
            }
        );
        GameModel.Current.StartTask(animationTask);
    }

    void PlayRankStarAnimation()
    {
        var strifeModel = GameModel.Current.Strife;
        var grade = strifeModel.GetCurrentGrade();
        var star = strifeModel.GetCurrentStars();
        var winCount = strifeModel.GetWinCountToNextRank();
        rankView.Get<StrifeRank>().PlayStarAnimation(grade, star, winCount);
    }

    /// <summary>
    /// Hides the effect and sets every child sprite's tint alpha to 0, so each Show starts from the
    /// same state.
    /// </summary>
    void ResetRankUpEffect()
    {
        Utility.SetActive(rankUpEffect.gameObject, false);
        foreach (var simpleSprite in rankUpEffect.transform.GetComponentsInChildren<SimpleSprite>())
        {
            simpleSprite.GetComponent<Renderer>().material.SetColor("_TintColor", 
                new Color(0.5f, 0.5f, 0.5f, 0f));
        }
    }
}
