/*
 * Opens the limited item panel. Open asks the server for the user's limited item sets behind a
 * loading indicator. If any come back, it shows the panel for the first set in
 * GameModel.Current.User.LimitedItemSet that has a master entry. The panel reference doubles as
 * the open flag: Initialize sets it, and Close clears it. Close is passed to the panel as its
 * close callback.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

public class LimitedItemController : ILimitedItemController
{
    private LimitedItemPanelView panelView = null;

    /// <summary>
    /// The prefab is loaded on each call, but the panel is instantiated only when none exists.
    /// </summary>
    private void Initialize()
    {
        var prefab = Resources.Load("NGUI/LimitedItem/LimitedItemPanelView") as GameObject;
        if (panelView == null)
        {
            panelView = NGUIRoot.InstantiateGetComponent<LimitedItemPanelView>(prefab);
        }
    }

    public void Open()
    {
        GameModel.Current.IndicatorController.BeginIndicator();
        int userId = GameModel.Current.User.SimpleUser.UserId;
        // The indicator ends on every response. The panel opens only for a non-null result with at
        // least one set id, and even then it reads the user model's set list rather than the
        // response.
        GameModel.Current.LimitedItem.RequestGetLimitedItem(userId).OnComplete(
            (res) =>
            {
                GameModel.Current.IndicatorController.EndIndicator();
                var data = res.Result;
                if (data != null && data.LimitedItemSetId.Count > 0)
                {
                    PanelViewOpen(GameModel.Current.User.LimitedItemSet);
                }
                return;
            }
        );
    }

    public void Close()
    {
        panelView = null;
        // Passes false here and true when the panel opens, so the two calls bracket the panel's
        // lifetime.
        NGUIRoot.Instance.RefreshEZGUIColliders(false);
    }

    /// <summary>
    /// Skips null ids and ids with no master entry, and opens nothing while a panel is already
    /// open. It stops after the first panel it opens, and that set's tips, if any, are shown
    /// alongside it.
    /// </summary>
    private void PanelViewOpen(List<int?> limitedItemSetList)
    {
        foreach (int? limitedSetId in limitedItemSetList)
        {
            if (limitedSetId != null)
            {
                var limitedItemSet = GameModel.Current.Master.GetLimitedItemSetMaster(limitedSetId.Value);
                if (limitedItemSet != null && ! IsLimitedItemPanelOpened())
                {
                    Initialize();
                    NGUIRoot.Instance.RefreshEZGUIColliders(true);
                    panelView.Open(limitedItemSet, null, Close);
                    if (limitedItemSet.TipsMaster != null)
                    {
                        GameModel.Current.Tips.OpenTipsView(limitedItemSet.TipsMaster, TermDefinition.Instance.TipsNoticeForLimitedItem);
                    }
                    break;
                }
            }
        }
    }

    public bool IsLimitedItemPanelOpened()
    {
        return panelView != null;
    }
}
