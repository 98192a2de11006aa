/*
 * Lists every dungeon from a GetDungeonResponse and passes the selected one to DungeonStatusView.
 * RefreshView reuses item views whose data matches and creates the rest. It uses the Initialized
 * flag as a mark to destroy views not refreshed in the pass. It then moves a searching dungeon to
 * the top with a bar beneath it, and selects the queued dungeon or else the first item. Initialize
 * must run first, and it hides the view until the first RefreshView.
 */
using Solleren.Extensions;
using Solleren.TSS.Constant;
using Solleren.TSS.Controllers;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;

public class DungeonTopView : NGUIBase {
    [SerializeField]
    private DungeonStatusView dungeonStatusView;
    [SerializeField]
    private UILabel titleLabel;
    [SerializeField]
    private NGUIButton allianceDungeonStatusButton;
    // 選択描画用Sprite持ったChildがあるPrefab
    [SerializeField]
    private GameObject dungeonListItemPrefab;
    [SerializeField]
    private GameObject dungeonSearchingBar;
    [SerializeField]
    private UILabel searchingBarLabel;
    [SerializeField]
    private UIScrollView scrollView;
    [SerializeField]
    private UITable table;

    private IDungeonViewEvent viewEvent;
    /// <summary>
    /// Item views in creation order. First() serves as the default selection, so the list must not
    /// be empty when a selection is made.
    /// </summary>
    private List<DungeonListItemView> dungeonViewList;

    public void Initialize(IDungeonViewEvent viewEvent) {
        this.viewEvent = viewEvent;
        dungeonStatusView.Initialize(viewEvent);

        titleLabel.text = TermDefinition.Instance.Title_Dungeon;
        searchingBarLabel.text = TermDefinition.Instance.DungeonSearchingBarTitle;

        allianceDungeonStatusButton.Text = TermDefinition.Instance.DungeonAllianceInfo;
        allianceDungeonStatusButton.OnClickAsObservable().Subscribe(_ => { viewEvent.OnShowDungeonAllianceInfo(); }).AddTo(this);

        gameObject.SetActive(false);
    }

    public void RefreshView(GetDungeonResponse res) {
        CustomDebug.Log("RefreshView", "#00ff00");
        gameObject.SetActive(true);

        // データを整形
        var dungeonList = res.Dungeon ?? new List<Dungeon>();
        var areaDungeonList = res.AreaDungeon ?? new List<AreaDungeon>();
        var queueList = res.DungeonQueues;

        QueueDungeon queue = null;
        // QueueDungeonは１つの場合を前提として実装
        if (queueList != null && queueList.Count > 0) {
            queue = queueList[0];
        }

        // Every existing item is marked as not initialized. Any item still unmarked after the two
        // loops below is destroyed and removed.
        if (dungeonViewList == null) {
            dungeonViewList = new List<DungeonListItemView>();
        }else {
            // 削除判定のために初期化
            dungeonViewList.ForEach(d => d.Initialized = false);
        }

        // Area dungeons are processed before normal dungeons, which sets the order of newly
        // created items.
        foreach (var areaDungeon in areaDungeonList){
            RefreshListItemView(areaDungeon, queue);
        }

        foreach (var dungeon in dungeonList) {
            RefreshListItemView(dungeon, queue);
        }

        // 不要なPrefabの削除
        dungeonViewList.Where(x => !x.Initialized).ForEach(a => Destroy(a.gameObject));
        dungeonViewList.RemoveAll(x => !x.Initialized);

        // 狩猟中表示
        if (dungeonViewList.Count > 1) {
            var hasDungeonSearching = false;
            foreach (var view in dungeonViewList) {
                // キューがあるが、まだreserveしていない場合は、狩猟中表示はしない
                if (view.Searching) {
                    // 移動
                    view.gameObject.transform.SetSiblingIndex(0);
                    dungeonSearchingBar.gameObject.SetActive(true);
                    dungeonSearchingBar.transform.SetSiblingIndex(1);

                    hasDungeonSearching = true;
                    break;
                }
            }

            if (!hasDungeonSearching) {
                dungeonSearchingBar.gameObject.SetActive(false);
            }
        }else {
            dungeonSearchingBar.gameObject.SetActive(false);
        }

        // Selection runs only when at least one item exists. The queue overload does not store
        // SelectedDungeonName, while the data overload used when there is no queue does.
        if (dungeonViewList.Count > 0){
            // キュー情報があれば、キューのダンジョンを選択したように振る舞う
            if(queue != null) {
                CustomDebug.Log("SelectDungeon0", "#00ff00");
                SelectDungeon(queue);
            } else {
                // なければ一番目のダンジョンを選択する
                CustomDebug.Log("SelectDungeon1", "#00ff00");
                SelectDungeon(dungeonViewList.First().Data);
            }
        }
        // Listの表示崩れ対策
        NGUITools.ImmediatelyCreateDrawCalls(scrollView.gameObject);
        table.Reposition();
        scrollView.ResetPosition();
        scrollView.gameObject.GetComponent<UIPanel>().SetDirty();
    }

    private void RefreshListItemView(IDungeonData data, QueueDungeon queue) {
        bool reserving = false;
        // An item counts as reserving when its dungeon ID matches the queue's.
        if (queue != null){
            reserving = data.DungeonId == queue.DungeonId;
        }

        bool exists = false;
        foreach (var view in dungeonViewList){
            // Views are matched by == on their data. A match is refreshed in place; otherwise a
            // new item is instantiated under the table.
            if (view.Data == data) {
                exists = true;
                view.RefreshView(data, reserving);
            }
        }

        if (!exists) {
            var view = NGUIUtility.InstantiateGetComponent<DungeonListItemView>(table.gameObject, dungeonListItemPrefab);
            // Clicking an already selected item does nothing, which avoids refreshing the status
            // view again. The subscription lives as long as the item, through AddTo(view).
            view.Button.OnClickAsObservable().Subscribe(_ => { if (!view.Selected) SelectDungeon(data); }).AddTo(view);
            dungeonViewList.Add(view);
            view.RefreshView(data, reserving);
        }
    }

    // キュー情報を元に、そのダンジョンを選択する
    private void SelectDungeon(QueueDungeon queue) {
        // Falls back to the first item when no view matches the queue.
        IDungeonData selectData = dungeonViewList.First().Data;
        CustomDebug.Log("SelectDungeon: " + queue.DungeonId, "#00ff00");

        // A null AreaId marks a normal dungeon queue, so only Dungeon items are compared.
        // Otherwise only AreaDungeon items are compared.
        if (queue.AreaId == null){
            foreach (var view in dungeonViewList) {
                if (view.Data is Dungeon){
                    CustomDebug.Log("List: " + view.Data.DungeonId, "#00ff00");
                    if (queue.DungeonId == view.Data.DungeonId){
                        view.Selected = true;
                        selectData = view.Data;
                    } else {
                        view.Selected = false;
                    }
                }
            }
        } else {
            foreach (var view in dungeonViewList) {
                if (view.Data is AreaDungeon){
                    if (queue.DungeonId == view.Data.DungeonId){
                        view.Selected = true;
                        selectData = view.Data;
                    }else{
                        view.Selected = false;
                    }
                }
            }
        }
        
        dungeonStatusView.RefreshView(selectData);
    }

    public void SelectDungeonAtReporting(IDungeonData data) {
        SelectDungeon(data);
    }

    private void SelectDungeon(IDungeonData data) {

        foreach (var view in dungeonViewList) {
            // Only views whose data equals the argument are selected; every other view is
            // deselected.
            view.Selected = (view.Data == data);
        }

        // 選択したのダンジョンの情報ビューに表示
        dungeonStatusView.RefreshView(data);

        // Stores the selected dungeon's name in the shared dungeon model.
        GameModel.Current.Dungeon.SelectedDungeonName = data.DungeonName;
        CustomDebug.Log("SelectedDungeonName:" + GameModel.Current.Dungeon.SelectedDungeonName);
    }
}
