/*
 * Shows an end-of-dungeon report panel in one of two modes chosen by Initialize: a single
 * DungeonReport for normal dungeons, or a list of AreaDungeonReport pages for area dungeons.
 * Initialize must run before either RefreshView overload, because both filter character growth
 * against the card model it stores. Each refresh resizes the dungeon name, picks the icon and
 * success badge, fills the pooled reward slots, loads the dungeon texture asynchronously behind a
 * loading spinner and wires the buttons. In normal mode Update then animates the hunt-rate bar
 * from the before value to the after value. In area mode the arrow buttons page through the stored
 * list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// Owns all panel widgets through serialized references and keeps per-report state between
/// RefreshView and the button handlers.
/// </summary>
public class DungeonReportView : MonoBehaviour
{
    /// <summary>
    /// None matches neither case in SetActiveFooterButtonGroup, so the footer buttons keep their
    /// prefab state, and IsNormalDungeon is false for it.
    /// </summary>
    public enum ReportType
    {
        None = 0,
        NormalDungeon = 1,
        AreaDungeon = 2,
    }

    /// <summary>
    /// Default name size, also used as a fixed margin by GetDungeonNameMaxSize.
    /// </summary>
    private const float defaultDungeonNameCharacterSize = 18.0f;
    private const float defaultNextDungeonNameCharacterSize = 15.0f;
    /// <summary>
    /// Local y of the first reward row in each slot group; later rows are stacked below it by
    /// SetRewardItem.
    /// </summary>
    private const float GoalRewardItemStartPosY = 93.0f;
    private const float GoalHuntRewardItemStartPosY = 58.0f;
    private const float AreaRewardItemStartPosY = 93.0f;
    private const float FloorRewardItemStartPosY = 58.0f;
    /// <summary>
    /// Width subtracted from the next-dungeon back screen when fitting the next-dungeon message,
    /// leaving room for its small image.
    /// </summary>
    private const float NextDungeonImageWidth = 34.0f;
    /// <summary>
    /// Hunt rates arrive as percentages; dividing by this gives the 0–1 range the progress bar
    /// uses.
    /// </summary>
    private const float Hundred = 100.0f;

    [SerializeField]
    private GameObject container;

    [SerializeField]
    private GameObject rewardContainer;

    [SerializeField]
    private CommonPanelBackground commonPanelBackground;

	[SerializeField]
    private SpriteText titleText;

    [SerializeField]
    private UIButton closeButton;

    [SerializeField]
    private UIButton nextButton;

    [SerializeField]
    private UIButton detailButton;

    [SerializeField]
    private UIButton closeFooterButton;

    [SerializeField]
    private UIButton changeSceneButton;

    [SerializeField]
    private UIButton prevArrowButton;

    [SerializeField]
    private UIButton nextArrowButton;

    [SerializeField]
    private SpriteText dungeonName;

    [SerializeField]
    private SimpleSprite dungeonImage;

    [SerializeField]
    private SimpleSprite successImage;

    [SerializeField]
    private SimpleSprite dungeonTypeIcon;

	[SerializeField]
    private SpriteText huntRateLabel;

	[SerializeField]
    private SpriteText huntRate;

	[SerializeField]
    private UIProgressBar huntRateBar;

    [SerializeField]
    private SpriteText goalMessage;

    [SerializeField]
    private SpriteText goalLabel;

    [SerializeField]
    private SpriteText rewardLabel;

    [SerializeField]
    private SpriteText rewardDetailLabel;

    [SerializeField]
    private SpriteText growLabel;

    [SerializeField]
    private GameObject nextDungeonFrame;

    [SerializeField]
    private SpriteText nextDungeonMessage;

    [SerializeField]
    private SimpleSprite nextDungeonImage;

    [SerializeField]
    private GameObject loadingIconPrefab;

    [SerializeField]
    private GameObject rewardItemPrefab;

    [SerializeField]
    private GameObject[] simpleGrowthList;

    [SerializeField]
    private UISlicedSprite backScreen;

    [SerializeField]
    private UISlicedSprite nextDungeonBackScreen;

    /// <summary>
    /// Created lazily on the first refresh and reused afterwards; SetNextDungeonImage copies it, so
    /// it must exist before that call.
    /// </summary>
    private Material dungeonImageMaterial;
    /// <summary>
    /// Pooled reward slots filled in order, two for goal or area rewards and four for hunt or floor
    /// rewards; items beyond a pool's length are not shown.
    /// </summary>
    private GameObject[] goalRewardItems = new GameObject[2];
    private GameObject[] rewardItems = new GameObject[4];
    /// <summary>
    /// Spinners created once each and parented to their image, then reused on every load.
    /// </summary>
    private GameObject loadingIcon = null;
    private GameObject nextLoadingIcon = null;
    private DungeonReport currentReport;
    private ReportType currentReportType;
    private DungeonCardModel dungeonCardModel;
    /// <summary>
    /// Compared with "AreaDungeon" to pick the label of the scene-change button.
    /// </summary>
    private string currentSceneName = string.Empty;

    private Action changeSceneAction;
    private Action<AreaDungeonReport> showReportAction;

    /// <summary>
    /// Paging state for area mode; the index always points into areaDungeonReports.
    /// </summary>
    private List<AreaDungeonReport> areaDungeonReports = new List<AreaDungeonReport>();
    private int currentAreaDungeonReportIndex = 0;
    private AreaDungeonReport currentAreaDungeonReport;

    /// <summary>
    /// Number of Update calls the hunt-rate bar takes to move from the before value to the after
    /// value.
    /// </summary>
    private const int AnimationFrames = 60;
    /// <summary>
    /// 1F に進む累積割合
    /// </summary>
    private float _delta = 0;
    /// <summary>
    /// isFinish
    /// false: Hunting メーターの累積割合が目標に達していないため、演出終わってない。
    /// true: Hunting メーターの累積割合が目標に達したため、演出終わった。
    /// </summary>
    private bool _isFinish = true;

    private DungeonGrowthDetailView grouthDetailView;

    /// <summary>
    /// Atlas UV rectangles passed to SetUVs for the type icon and the success badge.
    /// </summary>
    private static readonly Rect DefaultIconUVs = new Rect(0.78125f, 0.75f, 0.0625f, 0.125f);
    private static readonly Rect CampaignIconUVs = new Rect(0.84375f, 0.75f, 0.0625f, 0.125f);
    private static readonly Rect goodSuccessImageUVs = new Rect(0.25f, 0f, 0.53125f, 0.5f);
    private static readonly Rect superSuccessImageUVs = new Rect(0.25f, 0.5f, 0.53125f, 0.5f);

    /// <summary>
    /// Each handler list is invoked on a tap and then cleared, so every subscription fires at most
    /// once.
    /// </summary>
    public event Action onNext;
    public event Action onClose;

    /// <summary>
    /// Must be called before RefreshView; canPushChangeSceneButton is applied only in area mode,
    /// where that button is shown.
    /// </summary>
    public void Initialize(DungeonCardModel cardModel, ReportType reportType, string currentSceneName, bool canPushChangeSceneButton)
    {
        this.dungeonCardModel = cardModel;
        this.currentReportType = reportType;
        this.currentSceneName = currentSceneName;

        SetActiveFooterButtonGroup(reportType);
        if (reportType == ReportType.AreaDungeon)
        {
            changeSceneButton.controlIsEnabled = canPushChangeSceneButton;
        }
    }

    /// <summary>
    /// string.Equals is ordinal and case-sensitive, so only the exact name matches.
    /// </summary>
    private bool IsCurrentSceneAreaDungeon
    {
        get
        {
            return currentSceneName.Equals("AreaDungeon");
        }
    }

    /// <summary>
    /// Normal mode hides the scene-change, footer-close and arrow buttons, and area mode shows
    /// them; the checks skip any reference left unassigned.
    /// </summary>
    private void SetActiveFooterButtonGroup(ReportType reportType)
    {
        switch (reportType)
        {
            case ReportType.NormalDungeon:
                if (changeSceneButton) Utility.SetActiveSelf(changeSceneButton.gameObject, false);
                if (closeFooterButton) Utility.SetActiveSelf(closeFooterButton.gameObject, false);
                if (prevArrowButton) Utility.SetActiveSelf(prevArrowButton.gameObject, false);
                if (nextArrowButton) Utility.SetActiveSelf(nextArrowButton.gameObject, false);
                break;

            case ReportType.AreaDungeon:
                if (changeSceneButton) Utility.SetActiveSelf(changeSceneButton.gameObject, true);
                if (closeFooterButton) Utility.SetActiveSelf(closeFooterButton.gameObject, true);
                if (prevArrowButton) Utility.SetActiveSelf(prevArrowButton.gameObject, true);
                if (nextArrowButton) Utility.SetActiveSelf(nextArrowButton.gameObject, true);
                break;
        }
    }

    /// <summary>
    /// Callbacks used by the scene-change and report buttons in area mode; a null action makes its
    /// button do nothing.
    /// </summary>
    public void SetDelegateForAreaDungeon(Action changeSceneAction, Action<AreaDungeonReport> showReportAction)
    {
        this.changeSceneAction = changeSceneAction;
        this.showReportAction = showReportAction;
    }

    /// <summary>
    /// Normal-mode refresh: lays out the panel for the report, fills rewards and growth, and sets
    /// the hunt-rate bar to its start value so Update can animate it.
    /// </summary>
    public void RefreshView(DungeonReport report)
    {
        currentReport = report;
        dungeonName.Text = currentReport.DungeonName ?? string.Empty;
        // Width budget for the name is the back screen width minus the type icon and a fixed
        // margin.
        float dungeonNameMaxWidth = GetDungeonNameMaxSize(backScreen.width, dungeonTypeIcon.width);
        SetDungeonNameCharacterSize(dungeonName, dungeonNameMaxWidth, defaultDungeonNameCharacterSize);

        // One material is created lazily for the dungeon image; the next-dungeon image takes a
        // copy of it, so each shows its own texture.
        if (dungeonImageMaterial == null)
        {
            dungeonImageMaterial = new Material(Shader.Find("Mobile/Unlit (Supports Lightmap)"));
        }

        if(!string.IsNullOrEmpty(currentReport.LimitedDungeonTerm))
        {
            dungeonTypeIcon.SetUVs(CampaignIconUVs);
        }
        else
        {
            dungeonTypeIcon.SetUVs(DefaultIconUVs);
        }
        // Runs after the name has been resized, because the icon position depends on the name's
        // final width.
        SetDungeonTypeIconPosition();

        SetMessagesForNormalDungeon(report.IsGoal);
        SetSuccessImage(report.SuccessType);

        if (report.IsGoal)
        {
            // Without a next-dungeon message the frame is hidden, the panel shrinks to 290, the
            // container moves down 19 and the next button moves up; with one, the panel is 324
            // tall and the container is back at the origin.
            if (report.NextDungeonMessage == null)
            {
                nextDungeonFrame.gameObject.SetActive(false);
                nextButton.transform.localPosition = new Vector3(0, 37, -0.2f);
				if (commonPanelBackground != null)
				{
                    commonPanelBackground.Height = 290;
                }
                if( container != null)
                {
                	container.transform.localPosition = new Vector3(0, -19, 0);
                }
            }
            else
            {
                nextDungeonFrame.gameObject.SetActive(true);
                nextButton.transform.localPosition = new Vector3(0, 0.9f, -0.2f);
                if (commonPanelBackground != null)
                {
                    commonPanelBackground.Height = 324;
                }
                if (container != null)
                {
                    container.transform.localPosition = Vector3.zero;
                }
                nextDungeonMessage.Text = report.NextDungeonMessage;

                // The image of the next dungeon is shown only when exactly one entry has a value;
                // the image uses that entry.
                if (report.NextDungeonType.Count(e => e.HasValue) == 1)
                {
                    Utility.SetActiveRecursively(nextDungeonImage.gameObject, true);
                    float nextDungeonMessageMaxWidth = GetDungeonNameMaxSize(nextDungeonBackScreen.width, NextDungeonImageWidth);
                    SetDungeonNameCharacterSize(nextDungeonMessage, nextDungeonMessageMaxWidth, defaultNextDungeonNameCharacterSize);
                    // Uses the value of the single entry that has one as the image id.
                    SetNextDungeonImage(report.NextDungeonType.First(e => e.HasValue).Value);
                }
                else
                {
                    Utility.SetActiveRecursively(nextDungeonImage.gameObject, false);
                }
            }

            // With no skill-growth message both reward groups are filled; otherwise only the goal
            // rewards are, and the skill-growth text is written into the detail label.
            if( string.IsNullOrEmpty(report.SkillGrowthMessage) )
            {
                SetRewardItem(goalRewardItems, report.GoalReward, GoalRewardItemStartPosY);
                SetRewardItem(rewardItems, report.Reward, GoalHuntRewardItemStartPosY);
            }
            else
            {
                SetRewardItem(goalRewardItems, report.GoalReward, GoalRewardItemStartPosY);
                rewardDetailLabel.Text = TermDefinition.Instance.MainSkillExp + "\n[#9ED979]" + report.SkillGrowthMessage;
            }
        }
        else
        {
            if (string.IsNullOrEmpty(report.SkillGrowthMessage))
            {
                // A report that is not a goal has only one reward group, so it starts midway
                // between the two start rows: (93 + 58) / 2 = 75.5.
                SetRewardItem(rewardItems, report.Reward, (GoalRewardItemStartPosY + GoalHuntRewardItemStartPosY) / 2);
            }
            else
            {
                rewardDetailLabel.Text = TermDefinition.Instance.MainSkillExp + "\n[#9ED979]" + report.SkillGrowthMessage;
            }
        }

        SetDungeonImage(report.DungeonType);

        // Keeps only growth entries whose card is in the stored card model, since SetCharacterGrow
        // looks each one up there.
        var growInfo = report.CharacterGrow.Where(x => dungeonCardModel.Cards.Any(y => y.CardId == x.CardId));
        SetCharacterGrow(growInfo, !string.IsNullOrEmpty(report.SkillGrowthMessage));

        // Starts the bar animation. Example: before 40, after 70 gives _delta = 0.30 / 60 = 0.005
        // per frame, and the bar starts at 0.4 showing "40%". If after is below before, _delta is
        // negative and the first Update snaps the bar to after.
        _isFinish = false;
        SetActiveHuntRateGroup();
        _delta = (float)((report.HuntRateAfter - report.HuntRateBefore) / Hundred) / AnimationFrames;
        huntRateBar.Value = (float)(report.HuntRateBefore / Hundred);
        huntRate.Text = (report.HuntRateBefore / Hundred).ToString("0%");
    }

    /// <summary>
    /// Index 0 is the first page, so any other index has a previous page.
    /// </summary>
    private bool ExistsPrevAreaDungeonReport
    {
        get
        {
            return currentAreaDungeonReportIndex != 0;
        }
    }

    /// <summary>
    /// True while the index is below the last position; a one-item list gives false.
    /// </summary>
    private bool ExistsNextAreaDungeonReport
    {
        get
        {
            return currentAreaDungeonReportIndex < areaDungeonReports.Count - 1;
        }
    }

    /// <summary>
    /// Area-mode entry point; an empty list returns at once and leaves the view inactive and
    /// unchanged.
    /// </summary>
    public void RefreshView(List<AreaDungeonReport> areaDungeonReports)
    {
        if (areaDungeonReports.Count <= 0) return;

        this.areaDungeonReports = areaDungeonReports;

        // 1件目（先頭）の報告書を表示
        currentAreaDungeonReportIndex = 0;
        currentAreaDungeonReport = areaDungeonReports.FirstOrDefault();
        Utility.SetActiveSelf(gameObject, true);

        // 表示
        RefreshViewInternal(currentAreaDungeonReport);
    }

    /// <summary>
    /// ページング（AreaDungeon のレポートで使用）用のオーバーロード
    /// </summary>
    private void RefreshView(AreaDungeonReport report)
    {
        currentAreaDungeonReport = report;

        RefreshViewInternal(currentAreaDungeonReport);
    }
    
    /// <summary>
    /// Area-mode counterpart of the normal refresh: the same name, icon and success steps, then
    /// paging, area and floor rewards, and a hidden hunt-rate group with no bar animation.
    /// </summary>
    private void RefreshViewInternal(AreaDungeonReport report)
    {
        dungeonName.Text = report.DungeonName ?? string.Empty;
        float dungeonNameMaxWidth = GetDungeonNameMaxSize(backScreen.width, dungeonTypeIcon.width);
        SetDungeonNameCharacterSize(dungeonName, dungeonNameMaxWidth, defaultDungeonNameCharacterSize);

        if (dungeonImageMaterial == null)
        {
            dungeonImageMaterial = new Material(Shader.Find("Mobile/Unlit (Supports Lightmap)"));
        }

        if (!string.IsNullOrEmpty(report.LimitedDungeonTerm))
        {
            dungeonTypeIcon.SetUVs(CampaignIconUVs);
        }
        else
        {
            dungeonTypeIcon.SetUVs(DefaultIconUVs);
        }
        SetDungeonTypeIconPosition();

        SetMessagesForAreaDungeon(report);
        SetSuccessImage(report.SuccessType);
        // Reads currentAreaDungeonReportIndex, so the page handlers must update the index before
        // refreshing.
        SetPageButtonEnabled();
        
        var nextAreaMessage = report.NextAreaMessage;
        var isEmpty = string.IsNullOrEmpty(report.NextAreaMessage);

        // nextAreaMessage が空だった場合は何もないと表示する
        if (isEmpty)
        {
            nextAreaMessage = TermDefinition.Instance.FoundNothingToRelease;
        }

        // The next-area line is always shown in this mode, using the fallback text when the report
        // has none.
        nextDungeonMessage.Text = nextAreaMessage;

        Utility.SetActiveRecursively(nextDungeonImage.gameObject, false);

		// No image sits beside the message in area mode, so the message is centered at x = 0.
		Vector3 dungeonMessageLocalpostion = nextDungeonMessage.transform.localPosition;
        dungeonMessageLocalpostion.x = 0;
        nextDungeonMessage.transform.localPosition = dungeonMessageLocalpostion;

        // Area rewards fill the two upper slots and floor rewards the four lower slots, each
        // stacked down from its own start row.
        SetRewardItem(goalRewardItems, report.AreaRewards, AreaRewardItemStartPosY);
        SetRewardItem(rewardItems, report.FloorRewards, FloorRewardItemStartPosY);

        SetDungeonImage(report.DungeonType);

        var growInfo = report.CharacterGrow.Where(x => dungeonCardModel.Cards.Any(y => y.CardId == x.CardId));
        SetCharacterGrow(growInfo, !string.IsNullOrEmpty(report.SkillGrowthMessage));
        
        // Update ignores this flag outside normal mode, so no animation runs here.
        this._isFinish = false;
        SetActiveHuntRateGroup();
    }

    /// <summary>
    /// Splits the string after maxLength characters and joins the parts with the localized line
    /// break; "abcdef" with 4 gives "abcd", the break, then "ef". Substring throws if the string is
    /// shorter than maxLength.
    /// </summary>
    private string InsertLineBreakToText(string str, int maxLength)
    {
        var firstLine = str.Substring(0, maxLength);
        var secondLine = str.Substring(maxLength);

        return firstLine + TermDefinition.Instance.LineBreak + secondLine;
    }

    /// <summary>
    /// Fills growth slots in list order and hides any slot left over; entries beyond the slot count
    /// are not shown.
    /// </summary>
    private void SetCharacterGrow(IEnumerable<DungeonCharacterGrowInfo> growInfo, bool showSkillGrowth)
    {
        var array = growInfo.ToArray();
        for (int i = 0; i < simpleGrowthList.Length; i++)
        {
            if (i < array.Length)
            {
                Utility.SetActiveRecursively(simpleGrowthList[i], true);

                var characterGrowth = array[i];
                // Relies on the caller having dropped entries whose card is not in the model.
                var characterMaster = dungeonCardModel.Cards.GetCardAndMaster(characterGrowth.CardId).Master;

                var component = simpleGrowthList[i].GetComponent<DungeonSimpleGrowthView>();
                component.RefreshView(characterGrowth, characterMaster.CharacterId, showSkillGrowth);
            }
            else
            {
                Utility.SetActiveRecursively(simpleGrowthList[i], false);
            }
        }
    }

    /// <summary>
    /// The rate bar, its text and its label are shown only in normal mode.
    /// </summary>
    private void SetActiveHuntRateGroup()
    {
        // ハンティングの場合のみ
        Utility.SetActiveSelf(huntRateBar.gameObject, IsNormalDungeon);
        Utility.SetActiveSelf(huntRate.gameObject, IsNormalDungeon);
        Utility.SetActiveSelf(huntRateLabel.gameObject, IsNormalDungeon);
    }

    /// <summary>
    /// Puts the icon 2 units left of the name's left edge, treating the name's local x as its
    /// center: name at x 0 with width 100 places the icon at x -52.
    /// </summary>
    private void SetDungeonTypeIconPosition()
    {
        var localPosition = dungeonTypeIcon.transform.localPosition;
        localPosition.x = dungeonName.transform.localPosition.x - (dungeonName.TotalWidth / 2) - 2f;
        dungeonTypeIcon.transform.localPosition = localPosition;
    }

    /// <summary>
    /// Normal hides the badge, Good and Super show their atlas region, and any other value leaves
    /// the badge as it was.
    /// </summary>
    private void SetSuccessImage(int type)
    {
        switch (type)
        {
            case (int)DungeonReport.SuccessTypeValue.Normal:
                successImage.Hide(true);
                break;

            case (int)DungeonReport.SuccessTypeValue.Good:
                successImage.SetUVs(goodSuccessImageUVs);
                successImage.Hide(false);
                break;

            case (int)DungeonReport.SuccessTypeValue.Super:
                successImage.SetUVs(superSuccessImageUVs);
                successImage.Hide(false);
                break;
        }
    }

    private bool IsNormalDungeon
    {
        get
        {
            return currentReportType == ReportType.NormalDungeon;
        }
    }
    
    /// <summary>
    /// Adds _delta each frame until the bar reaches the after rate, then clamps to that rate and
    /// stops. Continuing the example, 0.4 + 60 × 0.005 reaches 0.7 and the text ends at "70%". The
    /// text is updated on every frame, including the final one.
    /// </summary>
    public void Update()
    {
        if (IsNormalDungeon && _isFinish == false)
        {
            huntRateBar.Value += _delta;

            if (huntRateBar.Value * Hundred >= (float)currentReport.HuntRateAfter)
            {
                huntRateBar.Value = (float)currentReport.HuntRateAfter / Hundred;
                _isFinish = true;
            }

            huntRate.Text = huntRateBar.Value.ToString("0%");
        }
    }

    private void SetMessagesForNormalDungeon(bool isGoal)
    {
        titleText.Text = TermDefinition.Instance.DungeonReportTitle;
        // Shows "Next" while more than one report is queued, otherwise "Close".
        if (GameModel.Current.Dungeon.ReportQueue.Count > 1)
        {
            nextButton.Text = TermDefinition.Instance.Next;
        }
        else
        {
            nextButton.Text = TermDefinition.Instance.Close;
        }
        nextButton.SetInputDelegate(OnNextButton);
		closeButton.SetInputDelegate (OnCloseButton);

        detailButton.Text = TermDefinition.Instance.Detail;
        detailButton.SetInputDelegate(OnDetailButton);

		huntRateLabel.Text = TermDefinition.Instance.HuntRate;
        rewardLabel.Text = TermDefinition.Instance.HuntReward;
        growLabel.Text = TermDefinition.Instance.Growth;

        // The goal texts are only written for a goal; otherwise they keep whatever was there
        // before.
        if (isGoal)
        {
            goalMessage.Text = TermDefinition.Instance.DungeonCompletedMessage;
            goalLabel.Text = TermDefinition.Instance.GoalReward;
        }
    }

    private void SetMessagesForAreaDungeon(AreaDungeonReport report)
    {
        Terms termDefinition = TermDefinition.Instance;

        titleText.Text = termDefinition.DungeonReportTitle;
        nextButton.Text = termDefinition.Report;
        nextButton.SetInputDelegate(OnShowReportButton);
        closeButton.SetInputDelegate(OnCloseButton);

        closeFooterButton.Text = termDefinition.Close;
        closeFooterButton.SetInputDelegate(OnCloseButton);
        
        detailButton.Text = termDefinition.Detail;
        detailButton.SetInputDelegate(OnDetailButton);

        // Labels the button with the other scene: the selection scene while in the area-dungeon
        // scene, otherwise the hunt scene.
        changeSceneButton.Text = IsCurrentSceneAreaDungeon ? termDefinition.SelectionScene : termDefinition.HuntScene;
        changeSceneButton.SetInputDelegate(OnChangeSceneButton);

        prevArrowButton.SetInputDelegate(OnPrevPageButton);
        nextArrowButton.SetInputDelegate(OnNextPageButton);

        growLabel.Text = termDefinition.Growth;
        goalLabel.Text = termDefinition.AreaReward;
        rewardLabel.Text = termDefinition.FloorReward;
        goalMessage.Text = report.AreaName;
    }

    private void SetPageButtonEnabled()
    {
        prevArrowButton.controlIsEnabled = ExistsPrevAreaDungeonReport;
        nextArrowButton.controlIsEnabled = ExistsNextAreaDungeonReport;
    }

    /// <summary>
    /// Clips the image to a 132 square, shows the spinner and requests the texture by a padded
    /// name: type 7 gives "dungeonimage_07", and 123 gives "dungeonimage_123".
    /// </summary>
    private void SetDungeonImage(int dungeonType)
    {
        dungeonImage.width = 132;
        dungeonImage.height = 132;
        var imagefile = "dungeonimage_" + dungeonType.ToString("d2");
        CrippingDungeonImage(dungeonImage, 132, 132);

        if (loadingIcon == null)
        {
            loadingIcon = Instantiate(loadingIconPrefab) as GameObject;
            loadingIcon.transform.parent = dungeonImage.transform;
            loadingIcon.transform.localPosition = new Vector3(0, 0, -1);
        }

        var sp = loadingIcon.GetComponent<PackedSprite>();
        sp.Hide(false);
        sp.PlayAnim(0);

        GameModel.Current.AssetLoader.GetTexture(imagefile, (tex) =>
        {
            // Unity's overloaded comparison makes this false once the view is destroyed, so a late
            // callback only stops and hides the spinner.
            if (this != null)
            {
                dungeonImage.GetComponent<Renderer>().material = dungeonImageMaterial;
                dungeonImage.GetComponent<Renderer>().material.mainTexture = tex;
                // Shows the middle four sixths of the texture width, from 1/6 to 5/6, at full
                // height.
                dungeonImage.SetUVs(new Rect(1.0f / 6.0f, 0.0f, 4.0f / 6.0f, 1));
            }

            sp.StopAnim();
            sp.Hide(true);
        });
    }

    /// <summary>
    /// Same load flow as SetDungeonImage at 24 by 24, with the image placed to the left of the
    /// next-dungeon message.
    /// </summary>
    private void SetNextDungeonImage(int dungeonId)
    {
        nextDungeonImage.width = 24;
        nextDungeonImage.height = 24;
        var imagefile = "dungeonimage_" + dungeonId.ToString("d2");
        CrippingDungeonImage(nextDungeonImage, 24, 24);

        var current = nextDungeonImage.transform.localPosition;
        // Message at x 0 with width 80 gives x = -40 - 2 - 12 = -54, a 2-unit gap before the
        // image's half width.
        current.x = nextDungeonMessage.transform.localPosition.x - (nextDungeonMessage.TotalWidth / 2) - 2 - (nextDungeonImage.width / 2);
        nextDungeonImage.transform.localPosition = current;

        if (nextLoadingIcon == null)
        {
            nextLoadingIcon = Instantiate(loadingIconPrefab) as GameObject;
            nextLoadingIcon.transform.parent = nextDungeonImage.transform;
            nextLoadingIcon.transform.localPosition = new Vector3(0, 0, -1);
        }

        var sp = nextLoadingIcon.GetComponent<PackedSprite>();
        sp.Hide(false);
        sp.PlayAnim(0);

        GameModel.Current.AssetLoader.GetTexture(imagefile, (tex) =>
        {
            if (this != null)
            {
                // Copies the shared material so this image's texture does not replace the main
                // dungeon image's texture.
                nextDungeonImage.GetComponent<Renderer>().material = new Material(dungeonImageMaterial);
                nextDungeonImage.GetComponent<Renderer>().material.mainTexture = tex;
                nextDungeonImage.SetUVs(new Rect(1.0f / 6.0f, 0.0f, 4.0f / 6.0f, 1));
            }

            sp.StopAnim();
            sp.Hide(true);
        });
    }

    /// <summary>
    /// Builds the clip rectangle from three corners (top-left, top-right, bottom-left) centered on
    /// the sprite's world position. Example: x 10, y 5, 132 square gives (-56, 71), (76, 71) and
    /// (-56, -61).
    /// </summary>
    private void CrippingDungeonImage(SimpleSprite sprite, float width, float height)
    {
        var x = sprite.transform.position.x;
        var y = sprite.transform.position.y;

        sprite.ClippingRect = new Rect3D(
            new Vector3(-(width / 2 - x), height / 2 + y),
            new Vector3((width / 2) + x, height / 2 + y),
            new Vector3(-(width / 2 - x), -(height / 2) + y));
    }

    /// <summary>
    /// Hides every slot, then either shows slot 0 with "none" data for an empty or null list, or
    /// fills slots up to the pool size. Only newly created slots are placed at y; existing slots
    /// keep the position they were given when created.
    /// </summary>
    private void SetRewardItem(GameObject[] rewards, List<RewardItem> rewardItems, float y)
    {
        for (int i = 0; i < rewards.Length; i++)
        {
            Utility.SetActiveRecursively(rewards[i], false);
        }

        if (rewardItems == null || rewardItems.Count == 0)
        {
            if (rewards[0] == null)
            {
                rewards[0] = CreateRewardItem(y);
            }

            SetRewardItemData(rewards[0], null);
            Utility.SetActiveRecursively(rewards[0], true);
        }
        else
        {
            for (int i = 0; i < rewardItems.Count && i < rewards.Length; i++)
            {
                if( rewards[i] == null )
                {
                    rewards[i] = CreateRewardItem(y);
                }
                SetRewardItemData(rewards[i], rewardItems[i]);
                // Next row goes below by the item's height plus a 1.5 gap: start 93 with a 30-tall
                // item puts the next new slot at 61.5.
                y -= rewards[i].GetComponent<DungeonRewardItem>().GetHeight() + 1.5f;                    
                Utility.SetActiveRecursively(rewards[i], true);
            }
        }
    }

    /// <summary>
    /// Instantiates under the reward container at x -44 and z -1, so it draws in front of the
    /// panel.
    /// </summary>
    private GameObject CreateRewardItem(float y)
    {
        Transform rewardParent = rewardContainer.transform;
        var go = Utility.Instantiate(rewardParent.gameObject, this.rewardItemPrefab);
        go.transform.localPosition = new Vector3(-44f, y, -1);
        return go;
    }

	private void SetRewardItemData(GameObject rewards, RewardItem rewardItemInfo)
	{
		DungeonRewardItem item = rewards.GetComponent<DungeonRewardItem>();
		if ( rewardItemInfo == null )
		{
            item.SetNoneData();
		}
		else
		{
            item.SetData(rewardItemInfo);
		}
	}

    /// <summary>
    /// Scales the character size by maxSize / current width and caps it at the default. Example:
    /// width 300 at size 18 with a budget of 200 gives 12. Empty text has zero width, so the rate
    /// is infinite and the default wins.
    /// </summary>
    private void SetDungeonNameCharacterSize(SpriteText label, float maxSize, float defaultCharacterSize)
    {
        var currentWidth = label.TotalWidth;
        var changeRate = maxSize / currentWidth;
        var size = Math.Min(changeRate * label.characterSize, defaultCharacterSize);

        label.SetCharacterSize(size);
    }

    /// <summary>
    /// Example: back screen 300 and icon 34 give 300 - 34 - 18 = 248.
    /// </summary>
    private float GetDungeonNameMaxSize(float backScreenWidth, float iconImageWidth)
    {
        return backScreenWidth - iconImageWidth - defaultDungeonNameCharacterSize;
    }

    /// <summary>
    /// Fires the subscribers once and then clears them, so later taps do nothing until someone
    /// subscribes again.
    /// </summary>
    private void OnNextButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (onNext != null)
            {
                onNext();
                onNext = null;
            }
        }
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (onClose != null)
            {
                onClose();
                onClose = null;
            }
        }
    }

    /// <summary>
    /// Loads the growth detail panel from Resources on first use, parents it to this view at z -8,
    /// brings it in and fills it with the growth list of the current mode.
    /// </summary>
    private void OnDetailButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (!grouthDetailView)
            {
                var asset = Resources.Load("Dungeon/Prefabs/GrowDetailPanel") as GameObject;
                grouthDetailView = Utility.InstantiateGetComponent<DungeonGrowthDetailView>(this.gameObject, asset);
                grouthDetailView.transform.localPosition =
                    VecUtility.SetZ(grouthDetailView.transform.localPosition, -8);
            }

            var panel = grouthDetailView.GetComponent<UIPanel>();
            panel.BringIn();
            grouthDetailView.OnButton += () =>
            {
                panel.Dismiss();
            };

            var growths = new List<DungeonCharacterGrowInfo>();
            switch (currentReportType)
            {
                case ReportType.NormalDungeon:
                    growths = currentReport.CharacterGrow;
                    break;

                case ReportType.AreaDungeon:
                    growths = currentAreaDungeonReport.CharacterGrow;
                    break;

                default:
                    CustomDebug.Log("Unknown ReportType", "#00ff00");
                    break;
            }

            grouthDetailView.RefreshView(growths, dungeonCardModel);
        }
    }

    private void OnShowReportButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            CustomDebug.Log("OnShowReportButton Tap!!", "#00ff00");
            
            if (showReportAction != null)
            {
                showReportAction(currentAreaDungeonReport);
            }
        }
    }

    private void OnChangeSceneButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            CustomDebug.Log("OnChangeSceneButton Tap!!", "#00ff00");

            if (changeSceneAction != null)
            {
                changeSceneAction();
            }
        }
    }

    /// <summary>
    /// No bounds check here; the arrows are only enabled through SetPageButtonEnabled when the
    /// adjacent page exists.
    /// </summary>
    private void OnPrevPageButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            CustomDebug.Log("OnPrevPageButton Tap!!", "#00ff00");

            currentAreaDungeonReportIndex--;
            var areaDungeonReport = areaDungeonReports[currentAreaDungeonReportIndex];
            RefreshView(areaDungeonReport);
        }
    }

    /// <summary>
    /// Moves one page forward, under the same reliance on the arrow's enabled state.
    /// </summary>
    private void OnNextPageButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            CustomDebug.Log("OnNextPageButton Tap!!", "#00ff00");

            currentAreaDungeonReportIndex++;
            var areaDungeonReport = areaDungeonReports[currentAreaDungeonReportIndex];
            RefreshView(areaDungeonReport);
        }
    }
}
