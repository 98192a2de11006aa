/*
 * A panel view shared by skill-selection screens. Initialize sets the header and close caption and
 * makes both the close button and the background's close button dismiss the panel on tap. Open
 * brings this object's bistate panel in through the panel manager, and Close dismisses through
 * that manager.
 */
using UnityEngine;
using EZGUI;

internal class OperateSkillSelectionPanelView : MonoBehaviour {
	[SerializeField] private SpriteText header;

    [SerializeField] private UIButton closeButton;

    [SerializeField] private UIPanelManager panelManager;

    [SerializeField] private CommonPanelBackground background;

    public void Initialize(string headerText) {
        closeButton.SetInputDelegate(OnClose);
        background.CloseButton.SetInputDelegate(OnClose);
        header.Text = headerText;
        closeButton.Text = TermDefinition.Instance.Close;
    }

	public void Open(){
        var panel = this.GetComponent<UIBistateInteractivePanel> ();
        panelManager.BringIn(panel);		
	}

	public void Close(){
		panelManager.Dismiss ();
	}

    private void OnClose(ref POINTER_INFO ptr) {
        // Other pointer events are ignored, so only a tap closes the panel.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            Close();
        }
    }	
}
