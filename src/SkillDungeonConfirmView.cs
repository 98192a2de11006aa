/*
 * Shows a confirmation dialog before a skill dungeon, with a do-not-show-again toggle stored in
 * PlayerPrefs. Initialize fills the texts, restores the toggle, and wires the accept, close and
 * background close buttons. Accept saves the toggle, destroys the dialog and calls onAccepted.
 * Close only destroys the dialog.
 */
using UnityEngine;

public class SkillDungeonConfirmView : MonoBehaviour {
    [SerializeField]
    private EZGUI.SpriteText confirmText0;
    [SerializeField]
    private EZGUI.SpriteText confirmText1;
    [SerializeField]
    private EZGUI.SpriteText confirmText2;
    [SerializeField]
    private EZGUI.SpriteText doNotShowAgainText;
    [SerializeField]
    private EZGUI.UIStateToggleBtn doNotShowAgainToggleButton;
    [SerializeField]
    private CommonPanelBackground panelBackground;
    [SerializeField]
    private EZGUI.UIButton acceptButton;
    [SerializeField]
    private EZGUI.UIButton closeButton;

    private System.Action onAccepted;

    public void Initialize(string dungeonName, System.Action onAccepted)
    {
        confirmText0.Text = string.Format(TermDefinition.Instance.SkillDungeonConfirm0, dungeonName);
        confirmText1.Text = TermDefinition.Instance.SkillDungeonConfirm1;
        // The third line may be unassigned, so it is the only text checked for null.
        if (confirmText2 != null)
            confirmText2.Text = TermDefinition.Instance.SkillDungeonConfirm2;
        doNotShowAgainText.Text = TermDefinition.Instance.DoNotShowDialogAgain;
        // UI側で保持している設定は決定ボタン押下時に反映させる
        doNotShowAgainToggleButton.SetToggleState(PlayerPrefsUtil.GetBool("KeyHideSkillDungeonConfirmDialog") ? 1 : 0);

        acceptButton.Text = TermDefinition.Instance.Confirm;
        acceptButton.SetInputDelegate(this.OnAccepted);
        closeButton.Text = TermDefinition.Instance.Close;
        closeButton.SetInputDelegate(this.OnCloseButton);
        panelBackground.CloseButton.SetInputDelegate(this.OnCloseButton);
        
        this.onAccepted = onAccepted;
    }

    private void OnAccepted(ref EZGUI.POINTER_INFO ptr)
    {
        // Only tap events act; any other pointer event reaching this delegate is ignored.
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            CustomDebug.Log("Toggle: " + doNotShowAgainToggleButton.ToggleState(), "#00ff00");
            PlayerPrefsUtil.SetBool("KeyHideSkillDungeonConfirmDialog", doNotShowAgainToggleButton.ToggleState() == 1);
            // Destroy takes effect at the end of the frame, so onAccepted still runs after this
            // call.
            Destroy(this.gameObject);

            if (onAccepted != null)
            {
                onAccepted();
            }
        }
    }

    private void OnCloseButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Closing leaves the saved preference unchanged, even if the toggle was flipped.
            Destroy(this.gameObject);
        }
    }
}
