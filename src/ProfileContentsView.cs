/*
 * Container for the profile sections. It forwards Initialize and RefreshView to each subview, then
 * RepositionContents stacks the sections vertically. Every section moves down 48 units for each
 * active row in the top info grid, and the backgrounds grow by that amount plus the height of the
 * CommentTextBackground object. The comment refresh runs before the repositioning, which reads
 * that height.
 */
using System.Collections.Generic;
using UnityEngine;

using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class ProfileContentsView : MonoBehaviour
{
    [SerializeField]
    private ProfileTopInfoView topInfoView = null;

    [SerializeField]
    private ProfileCastleView castleView = null;

    [SerializeField]
    private ProfileAllianceView allianceView = null;

    [SerializeField]
    private ProfileCommentView commentView = null;

    [SerializeField]
    private ProfileTrophyView trophyView = null;

    [SerializeField]
    private ProfileRankingView rankingView = null;

    [SerializeField]
    private ProfileRankView rankView = null;

    [SerializeField]
    private UISprite contentsBackground = null;

    List<Transform> topTextInfos;
    int topTextInfoActiveCounter;
    /// <summary>
    /// Height of one active top info row. The layout offset is this value times the number of
    /// active rows.
    /// </summary>
    float topTextInfoUnitHeight = 48f;
    /// <summary>
    /// These base sizes apply when no top info row is active and before the comment background
    /// height is added.
    /// </summary>
    int baseContentsBackgroundHeight = 662;
    int baseScrollBackgroundHeight = 877;
    float baseBottomContentsViewPosY = 496;
    float additionalMarginTop;

    GameObject castleAndAlliance;
    GameObject rankingArea;
    GameObject bottomContentsView;
    GameObject scrollBackground;

    GameObject commentTextBackground;
    int commentTextBackgroundHeight;

    public ProfileCommentView CommentView { get { return this.commentView; } }

    private IProfileViewEvent eventInterface;

    public void Initialize(IProfileViewEvent eventInterface, InputDialogPanelView inputDialog)
    {
        this.topInfoView.Initialize(eventInterface, this);
        this.castleView.Initialize(eventInterface);
        this.allianceView.Initialize(eventInterface);
        this.rankingView.Initialize();
        this.rankView.Initialize();
        this.trophyView.Initialize(eventInterface);

        this.commentView.Initialize(eventInterface, inputDialog);
    }

    public void RefreshView(GetUserProfileResponse profileData)
    {
        this.topInfoView.RefreshView(profileData);
        this.castleView.RefreshView(profileData);
        this.allianceView.RefreshView(profileData);
        this.rankingView.RefreshView(profileData);
        this.rankView.RefreshView(profileData);
        this.trophyView.RefreshView(profileData);

        this.commentView.RefreshView(profileData);
        this.RepositionContents();
    }

    public void RepositionContents()
    {
        this.topTextInfoActiveCounter = 0;
        this.topTextInfos = topInfoView.GetComponent<UIGrid>().GetChildList();

        foreach (var eachInfo in this.topTextInfos)
        {
            if (NGUITools.GetActive(eachInfo.gameObject))
            {
                this.topTextInfoActiveCounter++;
            }
        }

        // Negative because local y grows upward, so moving down means subtracting. Two active rows
        // give -96.
        this.additionalMarginTop = -(this.topTextInfoUnitHeight * this.topTextInfoActiveCounter);

        // Finds scene-wide objects by name on every reposition, so the scene objects must carry
        // exactly these names.
        this.castleAndAlliance = GameObject.Find("CastleAndAlliance");
        this.rankingArea = GameObject.Find("RankingArea");
        this.bottomContentsView = GameObject.Find("BottomContentsView");
        this.scrollBackground = GameObject.Find("ScrollBackground");

        this.commentTextBackground = GameObject.Find("CommentTextBackground");
        this.commentTextBackgroundHeight = commentTextBackground.GetComponent<UISprite>().height;

        // Fixed offsets below the top info area. With two active rows, castle and alliance go to
        // -110, ranking to -137 and the comment to -518.
        castleAndAlliance.transform.localPosition = new Vector3(0, additionalMarginTop - 14, 0);
        rankingArea.transform.localPosition = new Vector3(0, additionalMarginTop - 41, 0);
        this.commentView.transform.localPosition = new Vector3(0, additionalMarginTop - 422, 0);

        // With two rows (-96) and a 100-high comment background, this gives y = -96 - 100 - 496 =
        // -692.
        bottomContentsView.transform.localPosition = new Vector3(0, additionalMarginTop - commentTextBackgroundHeight - baseBottomContentsViewPosY, 0);

        // Same example: the contents background becomes 662 + 96 + 100 = 858, and the scroll
        // background becomes 877 + 96 + 100 = 1073.
        contentsBackground.height = baseContentsBackgroundHeight - (int)additionalMarginTop + commentTextBackgroundHeight;
        scrollBackground.GetComponent<UISprite>().height = baseScrollBackgroundHeight - (int)additionalMarginTop + commentTextBackgroundHeight;
    }
}
