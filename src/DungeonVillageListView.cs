/*
 * Builds the village list on the dungeon screen as a scroll list of radio buttons.
 * CreateVillageList wraps only the home-base village in a VillageSet and clears any earlier items.
 * It then instantiates one selected button per village, labelled with the search-deck term and
 * holding the village id in its data. The item for the current village is remembered and scrolled
 * to.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ダンジョン画面の村一覧
/// </summary>
public class DungeonVillageListView : MonoBehaviour
{
    // キャラ選択画面のイベント
    [SerializeField] DungeonUnitSelectionView view;

    // 村一覧用スクロールリスト
    [SerializeField] private GameObject villageListButton;
    [SerializeField] private UIScrollList villageList;             // 村一覧

    /// <summary>
    /// Set when a built item's village id matches the current village. It is not cleared between
    /// calls.
    /// </summary>
    UIListItemContainer _currentItem;

    private Action onTouchVillageButtonDelegate;

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(Action onTouchVillageButtonDelegate)
    {
        this.onTouchVillageButtonDelegate = onTouchVillageButtonDelegate;
    }

    /// <summary>
    /// 村一覧のセット
    /// </summary>
    public void CreateVillageList()
    {
        var villages = new VillageSet();

        // 自キャンプ村
        var campVillage = GameModel.Current.WorldMap.Village.HomeBaseVillageId;
        var campVillageData = GameModel.Current.WorldMap.Village.Villages.GetById(campVillage);

        villages.Init(new List<IVillage> { campVillageData });

        if (villages != null)
        {
            if (villageList.Count > 0) {
                villageList.ClearList (true);
            }

            foreach (var data in villages)
            {
                var createVillageList = Instantiate (villageListButton);
                // Each button is created as a 210 by 38 radio button.
                var listItem = createVillageList.GetComponent<CommonListItemButton> ().Create (CommonListItemButton.ButtonType.Radio, new Vector2 (210.0f, 38.0f));
                listItem.RadioButton.Text = TermDefinition.Instance.SearchDeck;
                listItem.RadioButton.Value = true;

                var item = createVillageList.gameObject.GetComponent<UIListItemContainer>();

                // リストのタップ時の処理を実行する
                listItem.RadioButton.data = data.VillageId;
                listItem.RadioButton.SetInputDelegate(OnTouchVillageButton);

                villageList.AddItem(item);

                // Only a match with CurrentVillageId, not the home base, sets the item to scroll
                // to.
                if (data.VillageId == GameModel.Current.WorldMap.Village.CurrentVillageId)
                {
                    _currentItem = item;
                }
            }

            if (_currentItem)
            {
                // Scrolls to the remembered item over 0.1.
                villageList.ScrollToItem (_currentItem, 0.1f);
            }
        }
    }

    /// <summary>
    /// リストタップ時にモデルに通知する関数
    /// </summary>
    private void OnTouchVillageButton(ref POINTER_INFO ptr)
    {
        // タップアップの時のみ処理を行う
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
    }
}
