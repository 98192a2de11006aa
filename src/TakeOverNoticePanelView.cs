/*
 * Sets the notice panel's title on Start and formats a card count into its message behind a color
 * prefix; the close button comes from the panel background.
 */
using UnityEngine;

public class TakeOverNoticePanelView : MonoBehaviour 
{
    [SerializeField]
    CommonPanelBackground background;
    [SerializeField]
    EZGUI.SpriteText noticeMessage;

    public EZGUI.UIButton CloseButton
    {
        get { return background.CloseButton; }
    }

    void Start()
    {
        
        background.Title = TermDefinition.Instance.TakeOverNoticeTitle;

    }

    public void SetData(int cardNum)
    {
        noticeMessage.Text = "[#24162A]" + string.Format(TermDefinition.Instance.TakeOverNoticeMessage, cardNum);
    }
}
