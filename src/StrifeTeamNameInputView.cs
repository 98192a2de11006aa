/*
 * Dialog for naming a new strife team. Initialize must run before the buttons are used: it binds
 * the tap handlers, shows the match start time as HH:mm, seeds the text field with the default
 * team name and installs a validator. Every edit goes to the event interface for validation, and
 * the returned text becomes both the field's content and sourceTeamName. Accept sends that name
 * with the match's schedule id. Decline and the background's close button only hide the dialog.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class StrifeTeamNameInputView : MonoBehaviour
{
  private const int MaxLengthOfTeamName = 20;
  [SerializeField]
  private CommonUIButton acceptButton;
  [SerializeField]
  private CommonUIButton declineButton;
  [SerializeField]
  private UITextField inputTeamNameTextField;
  [SerializeField]
  private SpriteText selectWarTimeText;
  [SerializeField]
  private SpriteText confirmText;
  [SerializeField]
  private CommonPanelBackground background;
  private WarMatch warMatch;
  private IStrifeViewEvent eventInterface;
  private string sourceTeamName = string.Empty;

  public void Initialize(WarMatch warMatch, IStrifeViewEvent eventInterface)
  {
    this.warMatch = warMatch;
    this.eventInterface = eventInterface;
    Terms instance = TermDefinition.Instance;
    this.acceptButton.Text = instance.Accept;
    ((AutoSpriteControlBase) this.acceptButton).SetInputDelegate(new EZInputDelegate(this.OnAcceptButton));
    this.declineButton.Text = instance.Decline;
    ((AutoSpriteControlBase) this.declineButton).SetInputDelegate(new EZInputDelegate(this.OnDeclineButton));
    // DateTime.Parse throws if StartTime cannot be parsed, and both the parsing and the HH:mm
    // formatting follow the current culture.
    this.selectWarTimeText.Text = string.Format(instance.StrifeWordInSquareBrackets, (object) System.DateTime.Parse(warMatch.StartTime).ToString("HH:mm"));
    this.confirmText.Text = instance.StrifeCreateTeamConfirmationText;
    this.SetAcceptButtonEnabled(true);
    this.inputTeamNameTextField.Text = instance.StrifeCreateTeamDefaultTeamName;
    // Seeded here because the validator runs only on edits, so an untouched default name is what
    // Accept sends.
    this.sourceTeamName = instance.StrifeCreateTeamDefaultTeamName;
    this.inputTeamNameTextField.AddValidationDelegate(new UITextField.ValidationDelegate(this.ValidateInputText));
    this.SetMaxLengthOfTeamName(MaxLengthOfTeamName);
    this.background.CloseButton.SetInputDelegate(new EZInputDelegate(this.OnCloseButton));
  }

  private string ValidateInputText(UITextField field, string text, ref int insertionPoint)
  {
    string str = this.eventInterface.ValidateTeamName(text);
    // An empty result disables Accept until a later edit validates to non-empty text.
    bool enabled = 0 < str.Length;
    this.sourceTeamName = str;
    this.SetAcceptButtonEnabled(enabled);
    return str;
  }

  private void SetAcceptButtonEnabled(bool enabled)
  {
    if (this.acceptButton.controlIsEnabled == enabled)
      return;
    this.acceptButton.controlIsEnabled = enabled;
  }

  private void SetMaxLengthOfTeamName(int maxLength)
  {
    this.inputTeamNameTextField.maxLength = maxLength;
  }

  public void Open()
  {
    Utility.SetActiveSelf(this.gameObject, true);
  }

  public void Close()
  {
    Utility.SetActiveSelf(this.gameObject, false);
  }

  private void OnAcceptButton(ref POINTER_INFO ptr)
  {
    // Only taps act, and any other pointer event that reaches this delegate is ignored.
    if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
      return;
    this.eventInterface.CreateStrifeTeam(this.warMatch.ScheduleId, this.sourceTeamName);
  }

  private void OnDeclineButton(ref POINTER_INFO ptr)
  {
    if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
      return;
    this.Close();
  }

  private void OnCloseButton(ref POINTER_INFO ptr)
  {
    if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
      return;
    this.Close();
  }
}
