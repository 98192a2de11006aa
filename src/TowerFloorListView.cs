/*
 * Shows the floors of one tower as a scrollable list and keeps a detail panel in step with the
 * chosen floor. Initialize must run first: it wires the buttons, loads the saved show-cleared
 * setting into the checkbox and creates the item list. RefreshView rebuilds every item from the
 * tower's floor masters, picks a floor through SelectFloor, then starts a coroutine that lays the
 * table out a frame later and may scroll to that floor. SelectFloor is the one path that
 * highlights an item, updates the detail panel and writes the chosen floor id back into the shared
 * TowerModel.
 */
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.Extensions;
using TouchScript.Layers.UI;
using UnityEngine;
using UniRx;
using System.Linq;

public class TowerFloorListView : NGUIBase
{
    // 初期化状態用 PlayerPrefs キー
    const string ShowClearedFloorPrefName = "ShowClearedFloor";

    [SerializeField]
    TowerFloorDetailView floorDetailView;
    [SerializeField]
    GameObject towerFloorListItemPrefab;
    [SerializeField]
    UILabel floorNameLabel;
    [SerializeField]
    UIScrollView scrollView;
    [SerializeField]
    UITable table;
    [SerializeField]
    NGUIButton backButton;
    [SerializeField]
    NGUIButton towerReportButton;
    [SerializeField]
    UILabel titleLabel;

    [SerializeField]
    private Checkbox checkBox;
    [SerializeField]
    private UISprite checkedSprite;

    ITowerViewEvent viewEvent;

    // アイテムビューリスト
    List<TowerFloorListItemView> towerFloorItemViewList;

    // 表示中タワーマスター
    Solleren.TSS.RPC.TowerMaster towerMaster;

    /// <summary>
    /// Shared with the caller. SelectFloor writes SelectedFloorId here, and RefreshView reads it
    /// back when isTowerUnitView is set or when it is given a null master.
    /// </summary>
    TowerModel model;

    /// <summary>
    /// Highest cleared floor level from the last RefreshView. SelectFloor compares floor levels
    /// against it, and the checkbox handler reuses it when it rebuilds the list.
    /// </summary>
    int checkLevel = 0;

    /// <summary>
    /// Set when RefreshView chooses a specific floor. RepositionCoroutine clears it once it has
    /// scrolled to that item.
    /// </summary>
    bool needMove = false;

    /// <summary>
    /// Must run before RefreshView, which reads the item list created here. When nothing is saved,
    /// the checkbox starts checked, so cleared floors are shown.
    /// </summary>
    public void Initialize(ITowerViewEvent viewEvent, TowerModel model)
    {
        this.viewEvent = viewEvent;
		this.model = model;
        floorDetailView.Initialize(viewEvent);

        backButton.SetOnClickDelegate(OnBackButton);
        towerReportButton.SetOnClickDelegate(OnTowerReportButton);
        towerReportButton.Text = TermDefinition.Instance.TowerBattleHistory;

        // チェックボックス初期化
        NGUIButton boxButton = checkBox.GetComponent<NGUIButton>();
        boxButton.SetOnClickDelegate(OnCheckBoxButton);
        checkBox.IsChecked = PlayerPrefsUtil.GetBool(ShowClearedFloorPrefName, true);

        towerFloorItemViewList = new List<TowerFloorListItemView>();
    }

    /// <summary>
    /// arrivalLevel is the highest floor level counted as cleared. A null master reloads the tower
    /// whose id is stored in the model. The floor list must be non-empty, and its last entry is
    /// taken as the top floor.
    /// </summary>
    public void RefreshView(TowerMaster master, int arrivalLevel, bool isTowerUnitView)
    {
        CustomDebug.Log("RefreshView: " + arrivalLevel);

        // 防止
        checkLevel = arrivalLevel;

        if (master != null)
        {
            towerMaster = master;
        }
        else
        {
            towerMaster = GameModel.Current.Master.GetTowerMasterFromTowerId(model.SelectedTowerId);
        }

        // The title is blanked while the list is rebuilt and set again at the end from the same
        // master.
        if(master != null)
            titleLabel.text = string.Empty;

        var floorMasterList = GameModel.Current.Master
            .GetTowerFloorMaster(towerMaster.TowerId);
        Color inactiveColor = new Color(1f, 1f, 1f);

        // チェックボタン制御
        int maxFloor = floorMasterList[floorMasterList.Count - 1].FloorLevel;
        // Once every floor is cleared, the checkbox is forced on and greyed out, because hiding
        // cleared floors would then leave no items. Example: with floors 1 to 10 and arrivalLevel
        // 10, isHighestFloor is true.
        bool isHighestFloor = maxFloor <= arrivalLevel;
        checkBox.isEnabled = !isHighestFloor;
        if (isHighestFloor)
        {
            checkBox.IsChecked = true;
            inactiveColor = new Color(0.6f, 0.6f, 0.6f);
        }
        checkBox.SetCheckedSpriteColor(inactiveColor);

        // Items are destroyed and rebuilt on each refresh rather than reused.
        if (towerFloorItemViewList.Count > 0)
        {
            foreach (var item in towerFloorItemViewList)
            {
                Destroy(item.gameObject);
            }
            towerFloorItemViewList.Clear();
        }

        foreach (var floorMaster in floorMasterList)
        {
			// A floor counts as cleared when its level is at most arrivalLevel, and only the next
			// level can be challenged. With arrivalLevel 3, floors 1 to 3 are cleared and floor 4
			// is the challenge.
			RefreshListItemView(floorMaster, (arrivalLevel >= floorMaster.FloorLevel), (arrivalLevel+1) == floorMaster.FloorLevel);
        }

        // Nothing is cleared yet, so the first floor is selected and needMove is not set.
        if (arrivalLevel < 1)
        {
            SelectFloor(floorMasterList[0]);
        }
        else
        {
            TowerFloorMaster floor = null;
            // Coming back from the unit view restores the floor last stored in the model.
            if (isTowerUnitView)
            {
                floor = floorMasterList.FirstOrDefault((x) => { return model.SelectedFloorId == x.FloorId; });
            }
            else
            {
                // Otherwise the next floor to challenge is the default. When all floors are
                // cleared no such floor exists, so the last challenged floor is used if it is in
                // the list.
                floor = floorMasterList.FirstOrDefault((x) => { return (arrivalLevel + 1) == x.FloorLevel; });
                if (isHighestFloor)
                {
                    TowerFloorMaster challengeFloor = floorMasterList.FirstOrDefault((x) => 
                    { 
                        return x.FloorId == model.GetLastChallengeFloorId(towerMaster.TowerId); 
                    });
                    if (challengeFloor != null)
                    {
                        floor = challengeFloor;
                    }
                }
            }

            // With no match, the first master entry is selected, and this path does not set
            // needMove.
            if (floor == null)
            {
                SelectFloor(floorMasterList[0]);
            }
            else
            {
                needMove = true;
                SelectFloor(floor);
            }
        }

        // タワー名表示
		if(master != null)
        	titleLabel.text = master.TowerName;

        // Layout waits a frame so that the newly created items are in the scene first.
        StartCoroutine(RepositionCoroutine());
    }

    /// <summary>
    /// Waits one frame, then forces NGUI to rebuild draw calls, lay out the table again and reset
    /// the scroll, so the new items get correct positions. When a floor was chosen and there are at
    /// least five items, it scrolls by the selected index times 84. The index is capped at count
    /// minus 3: with 10 items and index 9, the offset is 7 * 84 = 588.
    /// </summary>
    IEnumerator RepositionCoroutine() {
        yield return null;

        NGUITools.ImmediatelyCreateDrawCalls(scrollView.gameObject);
        table.Reposition();
        scrollView.ResetPosition();
        scrollView.gameObject.GetComponent<UIPanel>().SetDirty();

        if (!needMove) {
            yield break;
        }
        if (towerFloorItemViewList.Count < 5) {
            yield break;
        }
        int itemHeight = 84;
        int selectedIndex = -1;
        // 選択中のアイテムを取得
        for (int i = 0; i < towerFloorItemViewList.Count; i++) {
            if (towerFloorItemViewList[i].Selected) {
                selectedIndex = i;
                break;
            }
        }
        if (selectedIndex == -1) {
            yield break;
        }
        // 移動処理
        if (selectedIndex > towerFloorItemViewList.Count - 3) {
            selectedIndex = towerFloorItemViewList.Count - 3;
        }
        scrollView.MoveRelative(new Vector3(0, selectedIndex * itemHeight, 0));
        needMove = false;
    }

    /// <summary>
    /// Cleared floors are skipped entirely while the checkbox is off, so the item list then holds
    /// only uncleared floors.
    /// </summary>
    void RefreshListItemView(TowerFloorMaster floorMaster, bool isClear, bool canChallenge)
    {
        if (isClear && !checkBox.IsChecked) {
            return;
        }

        // インスタンス生成
        var view = NGUIUtility.InstantiateGetComponent<TowerFloorListItemView>(table.gameObject, towerFloorListItemPrefab);
        // AddTo ties the subscription to the item, so destroying the item on a rebuild ends it.
        // Clicking the item that is already selected does nothing.
        RxUtility.OnClickAsObservable(view.Button)
            .Subscribe(_ => 
            { 
                if (view.Selected)
                    return;

                SelectFloor(floorMaster); 
            })
            .AddTo(view);
        towerFloorItemViewList.Add(view);
        view.RefreshView(floorMaster, isClear, canChallenge);
    }

    /// <summary>
    /// Highlights the item whose floor id matches; no item is highlighted if that floor is hidden.
    /// Stamina is required only for uncleared floors. A floor can be challenged when its level is
    /// at most checkLevel + 1 and the model's stamina covers the cost. Example: with checkLevel 3,
    /// floor 5 cannot be challenged whatever the stamina.
    /// </summary>
    void SelectFloor(TowerFloorMaster data)
    {
        // 枠表示制御
        foreach (var view in towerFloorItemViewList)
        {
            view.Selected = view.Data.FloorId == data.FloorId;
        }

        // 選択アイテム反映
        var isClear = checkLevel >= data.FloorLevel;
        var needStamina = isClear ? 0 : data.NeedStamina;
        var challengeable = (checkLevel + 1) >= data.FloorLevel 
            && needStamina <= model.Stamina;
        floorDetailView.RefreshView(data, isClear, challengeable);

        model.SelectedFloorId = data.FloorId;
    }

    /// <summary>
    /// The items are destroyed before control passes back, so a later RefreshView starts from an
    /// empty list.
    /// </summary>
    public void OnBackButton(NGUIButton button)
    {
        // 戻るボタン押下
        
        // アイテム表示のクリア
        foreach (var item in towerFloorItemViewList)
        {
            Destroy(item.gameObject);
        }
        towerFloorItemViewList.Clear();

        viewEvent.OnShowTowerListView();
    }

    void OnTowerReportButton(NGUIButton button)
    {
        // タワーレポートボタン押下
        viewEvent.OnShowTowerReport();
    }

    /// <summary>
    /// Saves the checkbox's current state, then rebuilds with the stored level. Passing false for
    /// isTowerUnitView makes the rebuild pick the next floor to challenge again.
    /// </summary>
    void OnCheckBoxButton(NGUIButton button)
    {
        PlayerPrefsUtil.SetBool(ShowClearedFloorPrefName, checkBox.IsChecked);
        RefreshView(towerMaster, checkLevel, false);
    }
}
