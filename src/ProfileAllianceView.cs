/*
 * Alliance section of a profile. Initialize sets the header texts and sends clicks on the
 * alliance-name and member-village buttons to the event interface. RefreshView fills in the
 * alliance name and post from a profile response and decides whether the member-village button is
 * shown.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class ProfileAllianceView : MonoBehaviour
{
    [SerializeField]
    private UILabel assingedAllianceHeaderLabel = null;

    [SerializeField]
    private NGUIButton assingedAllianceButton = null;

    [SerializeField]
    private UILabel alliancePostHeaderLabel = null;

    [SerializeField]
    private UILabel alliancePostLabel = null;

    [SerializeField]
    private NGUIButton showAllAllianceVillageButton = null;

    private IProfileViewEvent eventInterface;
    
    public void Initialize(IProfileViewEvent eventInterface)
    {
        this.eventInterface = eventInterface;

        this.assingedAllianceHeaderLabel.text = TermDefinition.Instance.AssignedAlliance;
        this.alliancePostHeaderLabel.text = TermDefinition.Instance.AlliancePost;
        this.assingedAllianceButton.SetOnClickDelegate(this.OnAssingedAllianceButton);
        this.showAllAllianceVillageButton.SetOnClickDelegate(this.OnShowAllAllianceVillageButton);
    }

    /// <summary>
    /// Reads the alliance and post of the profile being viewed, and compares them with the
    /// logged-in user's data held on GameModel.Current.
    /// </summary>
    public void RefreshView(GetUserProfileResponse profileData)
    {
        this.assingedAllianceButton.Text = profileData.Alliance.AllianceName;
        this.showAllAllianceVillageButton.Text = TermDefinition.Instance.AllAllianceMemberVillage;

        // Shows the button only when all three hold: the viewer is in the same alliance as the
        // profile, is not viewing their own profile, and holds a post other than Normal. For
        // example, a member with a post other than Normal viewing a fellow member sees it, while a
        // Normal member does not.
        if (GameModel.Current.User.Alliance.AllianceId == profileData.Alliance.AllianceId
            && GameModel.Current.User.SimpleUser.UserId != profileData.User.UserId
            && GameModel.Current.User.AlliancePostType != AlliancePostType.Normal)
        {
            Utility.SetActiveRecursively(showAllAllianceVillageButton.gameObject, true);
        }
        else
        {
            Utility.SetActiveRecursively(showAllAllianceVillageButton.gameObject, false);
        }

        string allianceLabel = Utility.GetAlliancePostLabelText(profileData.AlliancePostType);
        // A null or empty post label falls back to the ProfileAlliancePostNone term.
        this.alliancePostLabel.text = string.IsNullOrEmpty(allianceLabel) ? TermDefinition.Instance.ProfileAlliancePostNone : allianceLabel;
    }
    private void OnShowAllAllianceVillageButton(NGUIButton obj)
    {
        this.eventInterface.OnShowAllianceMemberVillageList();
    }

    private void OnAssingedAllianceButton(NGUIButton obj)
    {
        this.eventInterface.OnShowAllianceView();
    }
}
