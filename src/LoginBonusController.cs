/*
 * Creates one LoginBonusPanelView per bonus entry and links each panel to the next, so closing one
 * opens the following one. It then opens the first panel. opened turns true on Open and false only
 * when the last panel in the chain raises OnClose.
 */
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// ログインボーナスのコントロールを行うクラス
/// </summary>
public class LoginBonusController : ILoginBonusController
{
    private bool opened;

    /// <summary>
    /// ログインボーナス画面を開く
    /// </summary>
    /// <param name="list"></param>
    public void Open(List<LoginBonus> list, string updateDt)
    {
        var panel = Resources.Load ("NGUI/LoginBonus/LoginBonusPanel") as GameObject;
        var panelViews = new LoginBonusPanelView[list.Count];
        // Holds the panel made in the previous pass so its NextPanelView can point at the current
        // one.
        LoginBonusPanelView previewPanelView = null;

        for (int i = 0; i < list.Count; i++)
        {
            var item = list [i];
            var panelView = NGUIRoot.InstantiateGetComponent<LoginBonusPanelView>(panel);
            panelView.GetComponent<NGUIRootHandler>().SetForceFullScreen(true);
            panelView.SetParams(item, updateDt);

            // 前に管理しているパネルのリンクを参照し合う
            if (previewPanelView != null)
            {
                previewPanelView.NextPanelView = panelView;
            }
            previewPanelView = panelView;
            panelViews [i] = panelView;
        }

        // Assumes list has at least one entry; with an empty list this index is -1. Only the last
        // panel's close ends the sequence, because earlier panels open their successor instead.
        panelViews [panelViews.Length - 1].OnClose += () => opened = false;
        // Passing true gives the first panel the longer opening delay.
        panelViews [0].Open(true);
        opened = true;
    }

    public bool IsLoginBonusPanelOpened()
    {
        return opened;
    }
}
