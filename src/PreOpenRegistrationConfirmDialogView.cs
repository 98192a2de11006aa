/*
 * Shows an agreement dialog whose register button is usable only while the checkbox is in its
 * "Selected" state. Open formats the reward into the message, resets the checkbox and disables the
 * button each time. Registering hides the dialog and runs the stored callback, while the close
 * button only hides it.
 */
using System;
using EZGUI;
using UnityEngine;

public class PreOpenRegistrationConfirmDialogView : MonoBehaviour
{
    [SerializeField]
    private SpriteText message;
    [SerializeField]
    private UIButton registerButton;
    [SerializeField]
    private UIStateToggleBtn checkBox;
    [SerializeField]
    private SpriteText agreementMessage;
    [SerializeField]
    private CommonPanelBackground background;

    private Action onRegister = null;

    public void Start() {
        registerButton.Text = TermDefinition.Instance.PreOpenUserRegisterButtonLabel;
        registerButton.controlIsEnabled = false;

        agreementMessage.Text = TermDefinition.Instance.PreOpenUserRegisterAgreementMessage;

        this.background.CloseButton.SetInputDelegate(this.OnCloseButton);
        this.checkBox.SetValueChangedDelegate(this.OnCheckBox);
    }

    /// <summary>
    /// Each call replaces the stored callback, so only the latest one runs when register is tapped.
    /// </summary>
    public void Open(Action onRegister, UserRegistrationModel model) {
        message.Text = string.Format(TermDefinition.Instance.PreOpenUserRegisterConfirmationMessage, model.rewardForRandom);
        this.gameObject.SetActive(true);

        this.onRegister = onRegister;

        checkBox.SetToggleState("Normal");
        registerButton.controlIsEnabled = false;
        registerButton.SetInputDelegate(this.OnRegisterButton);
    }

    private void Close() {
        this.gameObject.SetActive(false);
    }

    private void OnRegisterButton(ref POINTER_INFO ptr) {
        if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
            this.Close();
            this.onRegister();
        }
    }

    private void OnCloseButton(ref POINTER_INFO ptr) {
        if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
            this.Close();
        }
    }

    /// <summary>
    /// Any state name other than "Selected", including the "Normal" state set by Open, disables the
    /// register button.
    /// </summary>
    private void OnCheckBox( IUIObject obj ) {
        var checkBox = (UIStateToggleBtn)obj;

        if ( checkBox.StateName == "Selected" ) {
            registerButton.controlIsEnabled = true;
        } else {
            registerButton.controlIsEnabled = false;
        }
    }
}
