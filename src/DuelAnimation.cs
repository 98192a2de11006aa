/*
 * Chains duel animation stages through view components on the parent object. The rank-battle
 * cut-in's end plays the versus animation, and the versus animation's end starts the HP animation.
 * The win/lose animation's end enables the next button and shows the message. A step does nothing
 * if the parent lacks that component.
 */
using UnityEngine;

public class DuelAnimation : MonoBehaviour
{
    private void DuelVersusAnimationEnd()
    {

        var par = transform.parent.GetComponent<DuelReportPanelView>();
        if (par != null)
        {
            par.StartHpAnimation();
        }
    }

    private void DuelRankBattleCutInEnd(){

        var par = transform.parent.GetComponent<DuelReportPanelView>();
        if (par != null)
        {
            par.PlayVersusAnimation();
        }


    }
    
    private void DuelWinOrLoseAnimationEnd(){

        var par = transform.parent.GetComponent<WinLosePanelView>();
        if(par != null){
            par.SetNextButtonState(true);
            par.ShowWinLoseMessage();
        }
    
    }

}
