/*
 * Displays a strife grade as a medal, a tinted bar, a row of ten star sprites and a count of wins
 * to rank up, plus an optional personal rate. One component serves several prefab variants, and
 * which optional labels a prefab assigns decides whether the result layout and the rate line are
 * used. Awake builds the stars once, and SetRank redraws text, medal, bar and stars. UpdateRank
 * also sets the rate, and PlayStarAnimation animates the newest star before redrawing.
 */
using System.Collections.Generic;

using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

using UnityEngine;
using EZGUI;

public class StrifeRank : MonoBehaviour
{
    [SerializeField] SpriteText currentRankLabel;
    [SerializeField] SpriteText gradeNameText;
    [SerializeField] SpriteText rankUpToLabel;
    [SerializeField] SpriteText rankUpToText;
    [SerializeField] SpriteText rankUpToTextSuffix;
    [SerializeField] SpriteText personalRateLabel;
    [SerializeField] SpriteText personalRateText;
    [SerializeField] GameObject starContainer;
    [SerializeField] Prefab rankStarPrefab;
    [SerializeField] SimpleSprite gradeMedal;
    [SerializeField] SimpleSprite rankBarBackground;
    /// <summary>
    /// These colour tags are passed to the StrifeRankResult template, chosen by the sign of the
    /// rate change.
    /// </summary>
    private const string positiveFontColorText = "[#62ffbb]";
    private const string negativeFontColorText = "[#ff6262]";

    private const int starCount = 10;
    private const float starOffsetX = 23;
    /// <summary>
    /// Star i sits at x = -70 + 23*i, so the ten stars run from -70 to 137.
    /// </summary>
    private static readonly Vector3 starStartPosition = new Vector3(-70, 1, 0);
    /// <summary>
    /// These pixel rectangles are indexed in the order Bronze, Silver, Gold, Platinum by
    /// SetUVsToGradeImages, so both arrays must keep that length and order.
    /// </summary>
    private static readonly Rect[] gradeMedalUVs = new Rect[]
    {
        new Rect(0,318,46,46),
        new Rect(46,318,46,46),
        new Rect(92,318,46,46),
        new Rect(138,318,46,46),
    };

    private static readonly Rect[] rankBarBackgroundUVs = new Rect[]
    {
        new Rect(0,558,718,50),
        new Rect(0,508,718,50),
        new Rect(0,458,718,50),
        new Rect(0,408,718,50),
    };
    private static readonly Color rankUpToTextColorForResult = new Color(0.5f, 0.4490196f, 0.07843137f, 0f);

    private readonly List<StrifeRankStar> stars = new List<StrifeRankStar>();

    /// <summary>
    /// True for the result variant, detected by whether its prefab assigns rankUpToLabel.
    /// </summary>
    bool IsInResult 
    {
        get
        {
            return rankUpToLabel != null;
        }
    }

    /// <summary>
    /// True only when the prefab assigns the personal-rate label.
    /// </summary>
    bool HasPersonalRate
    {
        get
        {
            return personalRateLabel != null;
        }
    }

    void Awake()
    {
        for (var i = 0; i < starCount; i++)
        {
            var star = Utility.InstantiateGetComponent<StrifeRankStar>(starContainer, rankStarPrefab.gameObject);
            star.transform.localPosition = starStartPosition + new Vector3(starOffsetX * i, 0, 0);
            stars.Add(star);
        }
    }

    /// <summary>
    /// In the result variant only, this tints the win-count text and its suffix through their
    /// renderers' materials each time the object is enabled.
    /// </summary>
    void OnEnable()
    {
        if (IsInResult)
        {
            rankUpToText.GetComponent<Renderer>().material.SetColor("_TintColor", rankUpToTextColorForResult);
            rankUpToTextSuffix.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
        }
    }

    public void UpdateRank(StrifeModel.Grade grade, StrifeUserInfo userInfo, int currentStarCount, int? winCount)
    {
        SetRank(grade, currentStarCount, winCount);
        SetPersonalRate(userInfo.Rate, userInfo.RateDifference);
    }

    /// <summary>
    /// The name text is the grade text with the star count appended, and a null winCount shows a
    /// hyphen. The result variant fills the label, number and suffix separately. The other variant
    /// formats the number into one template and sets the current-rank label.
    /// </summary>
    public void SetRank(StrifeModel.Grade grade, int currentStarCount, int? winCount)
    {
        gradeNameText.Text = StrifeModel.GetGradeText(grade) + currentStarCount;

        SetUVsToGradeImages(grade);
        SetStars(currentStarCount);

        if (IsInResult)
        {
            rankUpToLabel.Text = TermDefinition.Instance.StrifeWinCountToRankUpLabel;
            rankUpToText.Text = winCount == null ? TermDefinition.Instance.Hyphen : winCount.Value.ToString();
            rankUpToTextSuffix.Text = TermDefinition.Instance.StrifeWinCountToRankUpSuffix;
        }
        else
        {
            rankUpToText.Text = string.Format(TermDefinition.Instance.StrifeWinCountToRankUp,
                                              winCount == null ? TermDefinition.Instance.Hyphen : winCount.Value.ToString());
        }

        if (!IsInResult)
        {
            currentRankLabel.Text = TermDefinition.Instance.StrifeCurrentRank;
        }
    }

    /// <summary>
    /// When the model reports a rank-up and the count is 1, the rank is set at once with no
    /// animation. Otherwise star currentStarCount-1 animates and the rank is redrawn when it
    /// finishes, so a count of 4 animates stars[3]. This branch expects a count from 1 to 10.
    /// </summary>
    public void PlayStarAnimation(StrifeModel.Grade grade, int currentStarCount, int? winCount)
    {
        if (GameModel.Current.Strife.CheckToRankUp() && currentStarCount == 1)
        {
            SetRank(grade, currentStarCount, winCount);
        }
        else
        {
            stars[currentStarCount - 1].PlayAnimation(
                () => SetRank(grade, currentStarCount, winCount));
        }
    }

    /// <summary>
    /// Does nothing in variants without the rate line. With both values it formats the rate, colour
    /// tag and difference, and a difference of 0 gets the neutral tag. With only a rate it shows
    /// the number, and otherwise a hyphen.
    /// </summary>
    void SetPersonalRate(int? rate, int? rateDiff)
    {
        if (!HasPersonalRate)
        {
            return;
        }
        personalRateLabel.Text = TermDefinition.Instance.StrifePersonalRate;
        if (rateDiff != null && rate != null)
        {
            var diff = rateDiff.Value;
            var fontColor = diff > 0 ? positiveFontColorText : 
                            diff < 0 ? negativeFontColorText :
                            "[#FFFFFF]";

            personalRateText.Text = string.Format(TermDefinition.Instance.StrifeRankResult, rate.Value, fontColor, diff);
        }
        else if (rate != null)
        {
            personalRateText.Text = rate.Value.ToString();
        }
        else
        {
            personalRateText.Text = TermDefinition.Instance.Hyphen;
        }
    }

    /// <summary>
    /// Grades not listed here leave the current medal and bar sprites unchanged.
    /// </summary>
    void SetUVsToGradeImages(StrifeModel.Grade grade)
    {
        switch (grade)
        {
            case StrifeModel.Grade.Bronze:
                gradeMedal.SetUVsFromPixelCoords(gradeMedalUVs[0]);
                rankBarBackground.SetUVsFromPixelCoords(rankBarBackgroundUVs[0]);
                break;
            case StrifeModel.Grade.Silver:
                gradeMedal.SetUVsFromPixelCoords(gradeMedalUVs[1]);
                rankBarBackground.SetUVsFromPixelCoords(rankBarBackgroundUVs[1]);
                break;
            case StrifeModel.Grade.Gold:
                gradeMedal.SetUVsFromPixelCoords(gradeMedalUVs[2]);
                rankBarBackground.SetUVsFromPixelCoords(rankBarBackgroundUVs[2]);
                break;
            case StrifeModel.Grade.Platinum:
                gradeMedal.SetUVsFromPixelCoords(gradeMedalUVs[3]);
                rankBarBackground.SetUVsFromPixelCoords(rankBarBackgroundUVs[3]);
                break;
        }
    }

    /// <summary>
    /// Lights the first enabledStarCount stars. A count of 3 lights indices 0 to 2, a count of 0 or
    /// less lights none, and 10 or more lights all ten.
    /// </summary>
    void SetStars(int enabledStarCount)
    {
        for (var i = 0; i < starCount; i++)
        {
            stars[i].SetStar(i <= enabledStarCount - 1);
        }
    }
}
