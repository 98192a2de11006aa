/*
 * Renders one recommended alliance as a row: leader, member count, description, experience and
 * mood words, the alliance name on the detail button, and a join-request checkbox. The checked
 * state is kept on the RecommendedAlliance object, and SetCheck, IsChecked and checkbox taps all
 * read or write that flag. Tapping the detail button closes the panel through the event controller
 * and switches to the Alliance scene with the chosen id. Tapping the checkbox flips the flag and
 * asks the controller to refresh the check-all button.
 */
using UnityEngine;
using System;
using System.Linq;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using EZGUI;

public class RecommendedAllianceItemView : MonoBehaviour
{
    [SerializeField] SpriteText leader = null;
    [SerializeField] SpriteText memberCount = null;
    [SerializeField] SpriteText description = null;
    [SerializeField] SpriteText experience = null;
    [SerializeField] SpriteText mood = null;
    [SerializeField] UIStateToggleBtn requestJoinAllianceCheckBox = null;
    [SerializeField] EZGUI.UIButton allianceDetailButton = null;

    public UIStateToggleBtn RequestJoinAllianceCheckBox
    {
        get { return requestJoinAllianceCheckBox; }
    }

    public EZGUI.UIButton AllianceDetailButton
    {
        get { return allianceDetailButton; }
    }
    
    private RecommendedAlliance alliance;
    private RecommendedAllianceEventController eventInterface;

    /// <summary>
    /// Delegates are attached in Start, but the handlers use eventInterface and alliance, so
    /// SetAlliance has to run before the first tap.
    /// </summary>
    void Start()
    {
        AllianceDetailButton.SetInputDelegate(OnDetail);
        RequestJoinAllianceCheckBox.SetInputDelegate(OnTouchCheckBox);
    }

    public void SetAlliance(RecommendedAllianceEventController eventInterface, RecommendedAlliance alliance, RecommendedAllianceView view, int index)
    {
        this.eventInterface = eventInterface;
        this.alliance = alliance;
        
        var allianceMasters = GameModel.Current.Master.SmallMasters.Data;

        // Every label gets this color tag as a prefix. For example, the leader text becomes the
        // tag, then the owner term, ":" and the leader name.
        string textColor = "[#24162A]";

        leader.Text = textColor + TermDefinition.Instance.AlliancePostOwnerText + ":" + alliance.LeaderName;
        memberCount.Text = textColor + string.Format(TermDefinition.Instance.RecommendedAllianceMemberCount, alliance.Member, alliance.MaxMember);
        description.Text = textColor + alliance.Description;
        // First throws when no master word matches, so ExperienceId and MoodId must be present in
        // the master lists. Unlike the search dialog, there is no special case for id 0 here.
        experience.Text = textColor + TermDefinition.Instance.Experience + ":" + allianceMasters.AllianceExperienceWordMaster.First(x => x.Id == alliance.ExperienceId).Word;
        mood.Text = textColor + TermDefinition.Instance.Mood + ":" + allianceMasters.AllianceMoodWordMaster.First(x => x.Id == alliance.MoodId).Word;
        allianceDetailButton.Text = alliance.Alliance.AllianceName;

        // An alliance that already has a join request gets a disabled checkbox.
        RequestJoinAllianceCheckBox.controlIsEnabled = !alliance.IsJoinRequested;

        if (alliance.IsChecked)
        {
            requestJoinAllianceCheckBox.SetToggleState("Selected");
        }
        else
        {
            requestJoinAllianceCheckBox.SetToggleState("Normal");
        }
    }

    public void SetCheck(bool flg)
    {
        // The flag is written to the shared alliance object before the visual toggle is updated to
        // match.
        alliance.IsChecked = flg;

        if (flg)
        {
            requestJoinAllianceCheckBox.SetToggleState("Selected");
        }
        else
        {
            requestJoinAllianceCheckBox.SetToggleState("Normal");
        }
    }

    public bool IsChecked()
    {
        return alliance.IsChecked;
    }

    void OnDetail(ref POINTER_INFO ptr)
    {
        switch (ptr.evt)
        {
        case POINTER_INFO.INPUT_EVENT.TAP:

            // The panel is closed first, then the alliance id is stored in HtmlData before the
            // scene change.
            eventInterface.CloseRecommendedAlliancePanel();

            GameModel.Current.HtmlData.SelectAllianceId = alliance.Alliance.AllianceId;
            GameModel.Current.SceneChanger.Change("Alliance");

            break;
        }
    }

    void OnTouchCheckBox(ref POINTER_INFO ptr)
    {
        bool flg = true;

        switch (ptr.evt)
        {
        case POINTER_INFO.INPUT_EVENT.TAP:

            // Flips the model flag (true→false, false→true). Unlike SetCheck, this handler doesn't
            // call SetToggleState.
            alliance.IsChecked = alliance.IsChecked ? false : flg;

            eventInterface.UpdateRecommendedAllianceCheckAllButtonState();

            break;
        }
    }

    /// <summary>
    /// Each button's lambda ignores the argument it receives and just invokes the given action.
    /// </summary>
    void ShowConfirmDialog(string message, Action accept, Action decline)
    {
        GameModel.Current.ShowDialog(message,
                                     new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, x => { accept(); }),
                                     new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, x => { decline(); }));
    }
}
