/*
 * Shows the alliance and personal war rewards as two item views built from one prefab, plus a
 * button that moves to the present box scene. Initialize must run before SetParams, because it
 * creates the item views that SetParams fills from the war model.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;

public class WarRewardView : MonoBehaviour
{
    [SerializeField]
    private UIButton displayPresentButton;

    [SerializeField]
    private GameObject rewardItemViewPrefab;

    protected StrifeRewardItemView teamRewardItemView;

    protected StrifeRewardItemView personalRewardItemView;

    /// <summary>
    /// Local offsets inside this object: the team reward at x -87.5 and the personal reward at x
    /// 57.5, both at z -0.1.
    /// </summary>
    private readonly Vector3 teamRewardItemViewPos = new Vector3(-87.5f, 0.0f, -0.1f);

    private readonly Vector3 personalRewardItemViewPos = new Vector3(57.5f, 0.0f, -0.1f);

    public void Initialize()
    {
        displayPresentButton.Text = TermDefinition.Instance.WarDisplayPresent;

        displayPresentButton.SetInputDelegate(this.OnDisplayPresentButton);

        this.CreateRewardItemView();
    }
    
    private void CreateRewardItemView()
    {
        // Each item view is created only if it is missing, so a repeated Initialize keeps the same
        // two instances.
        if (teamRewardItemView == null)
        {
            teamRewardItemView = Utility.InstantiateGetComponent<StrifeRewardItemView>(this.gameObject, rewardItemViewPrefab);

            teamRewardItemView.transform.localPosition = this.teamRewardItemViewPos;
        }

        if (personalRewardItemView == null)
        {
            personalRewardItemView = Utility.InstantiateGetComponent<StrifeRewardItemView>(this.gameObject, rewardItemViewPrefab);

            personalRewardItemView.transform.localPosition = this.personalRewardItemViewPos;
        }
    }

    public virtual void SetParams()
    {
        var war = GameModel.Current.War;

        // The alliance rank reward goes to the team view, and the personal score reward to the
        // personal view.
        teamRewardItemView.SetData(war.AllianceRankReward, TermDefinition.Instance.WarAllianceReward);

        personalRewardItemView.SetData(war.PersonalScoreReward, TermDefinition.Instance.WarPersonalReward);
    }

    public void Open()
    {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    private void OnDisplayPresentButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("PresentBox");
        }
    }
}
