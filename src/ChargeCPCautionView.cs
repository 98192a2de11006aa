/*
 * Fills a caution panel's title and message, and sends its close button to the controller found in
 * Awake by the object name "ChargeCPController". Awake runs before Start, so the controller is set
 * by the time Start wires the close button.
 */
using UnityEngine;
using EZGUI;

public class ChargeCPCautionView : MonoBehaviour
{
    ChargeCPController controller;

    [SerializeField]
    CommonPanelBackground background;

    [SerializeField]
    SpriteText caution;
    void Awake()
    {
        controller = GameObject.Find("ChargeCPController").GetComponent<ChargeCPController>();
    }

    void Start()
    {
        background.Title = TermDefinition.Instance.NonSupportModelsNotification;
        caution.Text = TermDefinition.Instance.NonSupportModelsNotificationMessage;
        background.CloseButton.SetInputDelegate(controller.HideCautionPanelButton);
    }
}
