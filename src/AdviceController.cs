/*
 * Shows queued advice one entry at a time. DialogUpdate decides whether to hide the view, show it
 * or start a popup. PopUpAdvice takes the first waiting entry, looks up its master data and gives
 * the view callbacks that mark the entry read. nowAdvice holds the entry on screen and blocks a
 * second popup until it is cleared.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System.Linq;
using UnityEngine;

public class AdviceController : EventDrivenBehavior
{
    [SerializeField]
    private AdviceView adviceView;

    private GameModel _game;

    /// <summary>
    /// Id of the advice now on screen; empty means none is shown and a new one may start.
    /// </summary>
    private string nowAdvice = string.Empty;

    /// <summary>
    /// Falls back to an AdviceView on the same object when none was assigned; must run before
    /// DialogUpdate, which reads _game.
    /// </summary>
    public void Initialize(GameModel gameModel)
    {
        if (adviceView == null)
        {
            adviceView = this.GetComponent<AdviceView>();
        }

        _game = gameModel;
    }

    /// <summary>
    /// お知らせをポップアップします
    /// </summary>
    private void PopUpAdvice()
    {
        if (!string.IsNullOrEmpty(nowAdvice)) return;

        var waitingList = _game.Advice.WaitingList;
        if (waitingList == null || waitingList.Count <= 0)
        {
            nowAdvice = string.Empty;
            return;
        }

        // Set before the asynchronous master lookup, so DialogUpdate calls made in the meantime do
        // not start a second popup.
        nowAdvice = waitingList.First();

        _game.Master.GetAdviceMaster ( nowAdvice, master =>
        {
            System.Action confirmMethod = () =>
            {
                _game.Advice.ReadAndSave ( nowAdvice );
                nowAdvice = string.Empty;

                // Calling DialogUpdate again shows the next waiting entry, so confirming steps
                // through the list.
                DialogUpdate();
            };

            if ( !string.IsNullOrEmpty ( master.NaviSceneName ) )
            {
                adviceView.ShowAdvice ( master, confirmMethod, () =>
                {
                        _game.Advice.ReadAndSave ( nowAdvice );
                        nowAdvice = string.Empty;
                        _game.SceneChanger.Change ( master.NaviSceneName );
                } );
            }
            else
            {
                adviceView.ShowAdvice ( master, confirmMethod, null );
            }
        } );
    }

    /// <summary>
    /// 外部的に呼び出し用
    /// </summary>
    public void DialogUpdate()
    {
        if ( _game.WebViewController.IsOpenWebPage )
        {
            if(Utility.IsActive(adviceView.gameObject))
            {   
                Utility.SetActiveRecursively(adviceView.gameObject , false);
            }
        }
        else if(_game.Advice != null && _game.Advice.WaitingList.Any() && string.IsNullOrEmpty(nowAdvice))
        {  
            PopUpAdvice();
        }
        else if (!string.IsNullOrEmpty(nowAdvice) && !Utility.IsActive(this.gameObject))
        {
            Utility.SetActiveRecursively(adviceView.gameObject , true);
        }
        else if (string.IsNullOrEmpty(nowAdvice) && Utility.IsActive(this.gameObject))
        {
            Utility.SetActiveRecursively(adviceView.gameObject , false);
        }
    }
}
