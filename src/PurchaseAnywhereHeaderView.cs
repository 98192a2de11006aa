/*
 * Holds the header and balloon texts of the purchase screen. The CP view reads BalloonMessage to
 * check that a balloon exists before setting its text, and toggles the header message through
 * SetHeaderViewComponents.
 */
using EZGUI;
using UnityEngine;

public class PurchaseAnywhereHeaderView : MonoBehaviour
{
    [SerializeField]
    private SpriteText headerMessage;

    [SerializeField]
    private SpriteText balloonMessage;

    public SpriteText BalloonMessage {
        get {
            return this.balloonMessage;
        }
    }
    public void SetHeaderViewComponents( bool isVisible ) {

        // 表示変更
        Utility.SetActiveRecursively( this.headerMessage.gameObject, isVisible );

        if ( isVisible ) {
            this.headerMessage.Text = "[#24162A]" + TermDefinition.Instance.SelectCPMessage;
        }
    }

    public void SetBalloonMessageText(string message)
    {
        this.balloonMessage.Text = message;
    }
}
