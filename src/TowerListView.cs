/*
 * Drives the main tower screen: a list of towers, a status panel for the selected one, and the key
 * and floor list views it owns. Initialize wires the buttons and initializes the child views, then
 * hides the screen until RefreshView. RefreshView reuses or creates one item per tower, restores
 * or picks the selection through SelectTower, destroys items for towers no longer listed, shows
 * the guide on the first visit and lays the table out again. SelectTower stores the chosen id in
 * the shared TowerModel, which TowerFloorListView reads when it is given a null master.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.UI;
using TouchScript.Layers.UI;
using UnityEngine;
using UniRx;

public class TowerListView : NGUIBase
{
    [SerializeField]
    TowerKeyView towerKeyView;
    [SerializeField]
    TowerFloorListView towerFloorListView;
    [SerializeField]
    TowerStatusView towerStatusView;
    [SerializeField]
    UILabel titleLabel;

    [SerializeField]
    GameObject towerListItemPrefab;
    [SerializeField]
    UIScrollView scrollView;
    [SerializeField]
    UITable table;
    [SerializeField]
    NGUIButton towerReportButton;

    [SerializeField]
    GameObject towerGuidePrefab;
    [SerializeField]
    NGUIButton helpButton;

    ITowerViewEvent viewEvent;
    TowerModel model;

    // タワー一覧
    List<TowerListItemView> towerViewList;

    // タワーガイド
    TowerGuideView towerGuideView;

    public TowerKeyView KeyView
    {
        get
        {
            return towerKeyView;
        }
    }

    public TowerFloorListView FloorListView
    {
        get
        {
            return towerFloorListView;
        }
    }

    /// <summary>
    /// Must run before RefreshView, whose selection code reads the model set here.
    /// </summary>
    public void Initialize(ITowerViewEvent viewEvent, TowerModel model)
    {
        this.viewEvent = viewEvent;
        this.model = model;
        
        towerStatusView.Initialize(viewEvent);

		titleLabel.text = TermDefinition.Instance.Title_Tower;
		
        helpButton.SetOnClickDelegate(OnTowerHelpButton);

        towerReportButton.SetOnClickDelegate(OnTowerReportButton);

        towerReportButton.Text = TermDefinition.Instance.TowerBattleHistory;

        towerKeyView.Initialize(viewEvent);

        towerFloorListView.Initialize(viewEvent, model);

        // The screen starts hidden; RefreshView shows it.
        gameObject.SetActive(false);
    }

    public void RefreshView(List<TowerMaster> towerList)
    {
        gameObject.SetActive(true);
        // アイテムがなければ生成する
        if (towerViewList == null)
        {
            // On the first refresh no items exist yet. Later refreshes clear every Initialized
            // flag, so that RefreshListItemView can mark the items still in use.
            towerViewList = new List<TowerListItemView>();
        }
        else
        {
            // 初期化しておく
            towerViewList.ForEach(d => d.Initialized = false);
        }

        // リストをまわす
        foreach (var data in towerList)
        {
            // アイテムがあるかどうかを確認する
            RefreshListItemView(data);
        }

        // 選択アイテム初期化
        if (model.SelectedTowerId == -1)
        {
            // With nothing selected the first non-null tower is chosen. An empty or all-null list
            // leaves nothing selected.
            var selected = towerList.FirstOrDefault(x => null != x);
            if (selected != null)
            {
                SelectTower(selected);
            }
        }
        else
        {
            // Selection runs after every item exists, so the highlight reaches the right view. An
            // id that is not in the new list leaves no item highlighted.
            var tower = towerList.Find(x => { return x.TowerId == model.SelectedTowerId; });
            if (tower != null)
            {
                SelectTower(tower);
            }
        }

        // 作成されなかったビューは該当リストから抜く
        towerViewList.Where(x => x.Initialized == false).ForEach(a =>
        {
            // Views whose tower was not in this list are destroyed here and then removed from the
            // list below.
            Destroy(a.gameObject);
        });
        // 作成されてないリストを一度消す。
        towerViewList.RemoveAll(x => x.Initialized == false);

        // The guide opens by itself only on the first visit; after that the saved flag blocks it,
        // though the help button still opens it.
        if (PlayerPrefsUtil.GetInt("TowerGuideWatched", 0) == 0)
        {
            ShowGuide();
            PlayerPrefsUtil.SetInt("TowerGuideWatched", 1);
        }

        // Same immediate NGUI relayout as the floor list, but run synchronously here.
        NGUITools.ImmediatelyCreateDrawCalls(scrollView.gameObject);
        table.Reposition();
        scrollView.ResetPosition();
        scrollView.gameObject.GetComponent<UIPanel>().SetDirty();
    }

    /// <summary>
    /// Finds views whose Data == data, and refreshes and marks each match. If none match, it
    /// creates a new view, wires it to select this tower on click, adds it to the list and
    /// refreshes it.
    /// </summary>
    void RefreshListItemView(TowerMaster data)
    {
        bool isRegist = false;

        foreach (var view in towerViewList)
        {
            // 取得データが一致するビューを対象
            if (view.Data == data)
            {
                isRegist = true;
                view.RefreshView(data, model.GetTowerClearedLevel(data.TowerId), model.GetTowerFloorCount(data.TowerId), data.LimitTimeText);
            }
        }

        if(!isRegist)
        {
            // ビューがなければ新規に作る
            var view = NGUIUtility.InstantiateGetComponent<TowerListItemView>(table.gameObject, towerListItemPrefab);
            RxUtility.OnClickAsObservable(view.Button)
               .Subscribe(_ =>
               {
                   // Clicking the item that is already selected does nothing.
                   if (!view.Selected)
                       SelectTower(data);
               })
               .AddTo(view);

            towerViewList.Add(view);

            view.RefreshView(data, model.GetTowerClearedLevel(data.TowerId), model.GetTowerFloorCount(data.TowerId), data.LimitTimeText);
        }
    }


    /// <summary>
    /// Highlights the matching view, stores the id in the model and refreshes the status panel with
    /// the cleared level and the floor count.
    /// </summary>
    void SelectTower(TowerMaster data)
    {
        // 枠表示制御
        foreach (var view in towerViewList)
        {
            view.Selected = (view.Data == data);
        }

        model.SelectedTowerId = data.TowerId;

        towerStatusView.RefreshView(data, model.GetTowerClearedLevel(data.TowerId), model.GetTowerFloorCount(data.TowerId));
    }

    void OnTowerReportButton(NGUIButton button)
    {
        // タワーレポートボタン押下
        viewEvent.OnShowTowerReport();
    }

    void OnTowerHelpButton(NGUIButton button)
    {
        ShowGuide();
    }

    /// <summary>
    /// Creates at most one guide at a time. The guide destroys itself on close, after which Unity's
    /// null check lets a new one be created.
    /// </summary>
    void ShowGuide() {
        if (towerGuideView == null) {
            towerGuideView = NGUIUtility.InstantiateGetComponent<TowerGuideView>(gameObject, towerGuidePrefab);
            towerGuideView.Initialize();
        }
    }

}
