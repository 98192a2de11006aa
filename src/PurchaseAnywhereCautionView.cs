/*
 * Shows a notice panel about unsupported device models. Initialize fills the title and message and
 * wires the panel's close button. The caution button in the CP view calls ShowCautionPanelButton
 * to bring the panel in, and a tap on close dismisses it.
 */
using EZGUI;
using UnityEngine;

public class PurchaseAnywhereCautionView : MonoBehaviour
{
    [SerializeField]
    CommonPanelBackground background;

    [SerializeField]
    SpriteText cautionMessage;

    [SerializeField]
    UIPanel cautionPanel;

    public void Initialize()
    {
        this.background.Title = TermDefinition.Instance.NonSupportModelsNotification;
        this.cautionMessage.Text = TermDefinition.Instance.NonSupportModelsNotificationMessage;
        this.background.CloseButton.SetInputDelegate(HideCautionPanelButton);
    }

    /// <summary> 注意事項 ボタン </summary>
    public void ShowCautionPanelButton( ref POINTER_INFO ptr ) {
        if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
            this.cautionPanel.BringIn();
        }
    }

    public void HideCautionPanelButton( ref POINTER_INFO ptr ) {
        if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
            this.cautionPanel.Dismiss();
        }
    }
}
