/*
 * Shows a tabbed panel of per-world reward details. Initialize builds one tab per
 * WorldSettingMaster, reusing tab objects already under the tab table and creating more from the
 * prefab, and fills the reward page with the master at the given index. Clicking a tab that is not
 * selected reloads the reward page and moves the selection to it. Open shows the panel and stores
 * the callback that Close invokes after hiding it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;
using Solleren.Extensions;

public class WorldDetailPanelView : MonoBehaviour
{
    [SerializeField] private NGUIButton closeButton;
    [SerializeField] private UITable tabButtons;
    [SerializeField] private GameObject tabButtonPrefab;
    [SerializeField] private UIScrollView scrollView;
    [SerializeField] private WorldRewardPageView rewardPage;
    
    /// <summary>
    /// Callback stored by Open and invoked by Close; each call to Open replaces it.
    /// </summary>
    private Action closed;

    public void Initialize(IEnumerable<WorldSettingMaster> masters, int activeTargetIndex)
    {
        // The close button is wired before the index check, so it works even when the index finds
        // no master.
        closeButton.SetOnClickDelegate(_ => Close());
        
        // ElementAtOrDefault yields null when activeTargetIndex is outside the list, e.g. index 4
        // with three masters, and the method then stops with no tabs built.
        var vm = masters.Try(ms => ms.ElementAtOrDefault(activeTargetIndex));
        if (vm == null) return;
        // The active world is matched by WorldId, not by index, so every tab whose master has that
        // id starts selected.
        InitializeTabs(masters, vm.WorldId);
        tabButtons.Reposition();
        
        rewardPage.Initialize(vm);
    }
    
    private IEnumerable<NGUITabButton> GetChildTabs(UITable root)
    {
        return root.GetChildList().SelectComponents<NGUITabButton>();
    }

    private IEnumerable<NGUITabButton> CreateTabs(int num)
    {
        return Utility.Generate(() => CreateTab(), num);
    }
    
    private NGUITabButton CreateTab()
    {
        return NGUIUtility.InstantiateGetComponent<NGUITabButton>(tabButtons.gameObject, tabButtonPrefab);
    }

    private void InitializeTabs(IEnumerable<WorldSettingMaster> info, int activeWorldId)
    {
        var vms = info.ToList();
        var tabs = GetChildTabs(tabButtons).ToList();

        // Every existing tab is hidden first, and only those paired with a master are shown again
        // by Activate, so tabs left over from a longer earlier list stay hidden.
        Deactivate(tabs);
        
        // Only the shortfall is created: 5 masters with 3 existing tabs gives num 2 and two new
        // tabs, while 2 masters with 3 tabs gives -1 and none.
        var num = vms.Count - tabs.Count;
        if (0 < num)
        {
            var more = CreateTabs(num);
            tabs.AddRange(more);
        }

        // Zip pairs tabs with masters in order and stops at the shorter list; it is lazy, so
        // InitializeTab runs only as Activate walks the pairs.
        var vmsAndTabs = tabs.Zip(vms, (tab, master) => InitializeTab(tab, master, master.WorldId == activeWorldId));
        Activate(vmsAndTabs);
    }
    
    private NGUITabButton InitializeTab(NGUITabButton tab, WorldSettingMaster info, bool isSelected)
    {
        var worlds = GameModel.Current.GameWorlds;
        // Falls back to a list holding only the current World when GameWorlds is null, so the name
        // lookup still has something to search.
        if (worlds == null)
        {
            CustomDebug.Log("GameWorlds is null.");
            worlds = new List<GameWorld> { GameModel.Current.World };
        }
        
        var world = worlds.FirstOrDefault(w => w.WorldId == info.WorldId);
        // A tab whose world is not found gets an empty label.
        tab.Text = world.Try(w => w.WorldName) ?? string.Empty;
        tab.SetSelected(isSelected);
        tab.SetOnClickDelegate(_ =>
        {
            // A click on the tab that is already selected does nothing, so the page is not
            // rebuilt.
            if (tab.IsSelected) return;
            
            rewardPage.Initialize(info);
            // The scroll view is reset after the page is refilled, so the new content is shown
            // from its starting position.
            scrollView.ResetPosition();
            
            // Selection is cleared on every tab under the table before this one is marked, which
            // leaves only one tab selected.
            GetChildTabs(tabButtons).ForEach(t => t.SetSelected(false));
            tab.SetSelected(true);
        });

        return tab;
    }

    private void Deactivate(IEnumerable<NGUITabButton> tabs)
    {
        tabs.ForEach(t => Deactivate(t));
    }

    private void Deactivate(NGUITabButton tab)
    {
        tab.gameObject.SetActiveSelf(false);
    }

    private void Activate(IEnumerable<NGUITabButton> tabs)
    {
        tabs.ForEach(t => Activate(t));
    }

    private void Activate(NGUITabButton tab)
    {
        tab.gameObject.SetActiveSelf(true);
    }
    
    public void Open(Action closed)
    {
        // Each time the panel is shown, the tabs and scroll view are laid out again and the scroll
        // view is brought forward in NGUI's depth order.
        gameObject.SetActiveSelf(true);
        tabButtons.Reposition();
        scrollView.ResetPosition();
        NGUITools.BringForward(scrollView.gameObject);
        this.closed = closed;
    }

    public void Close()
    {
        gameObject.SetActiveSelf(false);
        // The panel is hidden before the callback runs, so the callback sees it already inactive.
        closed.TryInvoke();
    }
}
