/*
 * Builds the tips view from the "NGUI/Tips/TipsView" resource on first use and reuses it
 * afterwards. It closes the view only after the server accepts a close request for the tip being
 * shown.
 */
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using UnityEngine;

public class TipsController
{
    private TipsView tipsView;

    public bool IsOpen
    {
        get { return this.tipsView != null && tipsView.isActiveAndEnabled; }
    }

    public void OpenTipsView(TipsMaster tipsMaster, string noticeMessage)
    {
        // The implicit bool test of a Unity object is also false for a destroyed view, so a
        // destroyed view is rebuilt here.
        if (!this.tipsView)
        {
            GameObject tipsViewObject = Resources.Load("NGUI/Tips/TipsView") as GameObject;
            this.tipsView = NGUIRoot.InstantiateGetComponent<TipsView>(tipsViewObject);
            this.tipsView.Init(this);

            var rootHandler = this.tipsView.GetComponent<NGUIRootHandler>();
            rootHandler.SetForceFullScreen(true);
        }

        Utility.SetActive(tipsView.gameObject, true);
        this.tipsView.Open(tipsMaster, noticeMessage);
    }

    public void OnCloseButtonEvent(TipsMaster master)
    {
        var game = GameModel.Current;
        game.IndicatorController.BeginIndicator();
        game.StartTask(game.Api.CloseTipsItemAsync(master.TipsId)
            .OnComplete(t =>
            {
                game.IndicatorController.EndIndicator();
                // The indicator ends whether the request succeeds or fails, but the view stays
                // open when the request fails.
                if (t.Error == null)
                {
                    Utility.SetActive(tipsView.gameObject, false);
                }
            }));
    }
}
