/*
 * Opens the limited-item purchase panel on demand and reports its closing back to the caller. Open
 * stores the close callback, creates the panel from a Resources prefab if none is held, enables
 * EZGUI colliders and opens the panel with Finlaize as its close handler. Finlaize drops the panel
 * reference, disables the colliders and runs the stored callback.
 */
using System;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// 常設アイテムダイアログ呼び出し用 Controller.
/// </summary>
public class ResidentLimitedItemSetDialogController : MonoBehaviour
{    
    /// <summary>
    /// パネルViewの実体.
    /// </summary>
    private LimitedItemPanelView panelView;
    
    /// <summary>
    /// 閉じた時の処理.
    /// </summary>
    private Action onCloseView;
    
    /// <summary>
    /// 初期化処理.
    /// </summary>
    private void Initialize()
    {
        // The prefab is loaded on every Open, even when a panel already exists.
        GameObject panelPrefab = Resources.Load("NGUI/LimitedItem/LimitedItemPanelView") as GameObject;
        // Unity's implicit bool is false for null or destroyed objects, so a new panel is created
        // in either case.
        if (!panelView)
        {
            panelView = NGUIRoot.InstantiateGetComponent<LimitedItemPanelView>(panelPrefab);
        }
    }

    /// <summary>
    /// ダイアログを開く.
    /// </summary>
    /// <param name="limitedItemSetMaster">常設アイテムセットマスター.</param>
    /// <param name="endSaleDate">販売終了日.</param>
    /// <param name="OnClose">閉じた時の処理.</param>
    public void Open(LimitedItemSetMaster limitedItemSetMaster ,string endSaleDate ,Action OnClose)
    {
        // Stored before the panel opens so that Finlaize can call it when the panel closes.
        onCloseView = OnClose;
        Initialize();
        
        NGUIRoot.Instance.RefreshEZGUIColliders(true);
		panelView.Open(limitedItemSetMaster ,endSaleDate ,Finlaize);
    }
	
	
    /// <summary>
    /// 閉じる(クリア)処理.
    /// </summary>
    private void Finlaize()
    {
        // Clearing the reference makes the next Open create a fresh panel.
        panelView = null;
        NGUIRoot.Instance.RefreshEZGUIColliders(false);
        if(onCloseView != null)
        {
            // The callback may be null, in which case closing only resets the panel reference and
            // the colliders.
            onCloseView();
        }
    }
}
