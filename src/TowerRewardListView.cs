/*
 * Shows a scrollable list of rewards for one floor. Open stores the event sink, builds one row per
 * reward under the table, lays out the table and scroll view, and calls RefreshEZGUIColliders with
 * true. Both close paths, the button and an opening web view, call it with false before notifying
 * viewEvent.
 */
using UnityEngine;
using EZGUI;
using System.Collections.Generic;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;

public class TowerRewardListView : NGUIBase {

    [SerializeField]
    private Prefab towerRewardItem;

    [SerializeField]
    private UILabel floorNameLabel;

    [SerializeField]
    private UIScrollView scrollView;

    [SerializeField]
    private UITable table;

    [SerializeField]
    private NGUIButton button;

    private ITowerViewEvent viewEvent;

    public void Open(ITowerViewEvent viewEvent, string floorName, List<RewardItem> rewardList) {
        this.viewEvent = viewEvent;

        button.SetOnClickDelegate(Close);
        button.Text = TermDefinition.Instance.Close;
        floorNameLabel.text = floorName;

        foreach(var item in rewardList) {
            var towerRewardListItemView = NGUIUtility.InstantiateGetComponent<TowerRewardListItemView>(
                table.gameObject, towerRewardItem.gameObject);

            towerRewardListItemView.Initialize(item);
        }

        // Draw calls for the new rows are created before the table repositions and the scroll view
        // resets, so layout runs over the just-added items.
        NGUITools.ImmediatelyCreateDrawCalls(scrollView.gameObject);
        table.Reposition();
        scrollView.ResetPosition();

        scrollView.gameObject.GetComponent<UIPanel>().SetDirty();

        NGUIRoot.Instance.RefreshEZGUIColliders(true);
    }

    private void Close(NGUIButton button){
        NGUIRoot.Instance.RefreshEZGUIColliders(false);
        viewEvent.OnRewardDetailClose();
	}

    void Update() {
        // viewEvent is assigned in Open, which has to run before this per-frame check.
        if(viewEvent.IsWebViewOpening()) {
            NGUIRoot.Instance.RefreshEZGUIColliders(false);
            viewEvent.OnRewardDetailClose();
        }
    }
}
