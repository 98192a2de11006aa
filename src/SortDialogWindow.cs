/*
 * Shows a scrolling list of OrderSetting entries, starting at the current order. When the sort
 * button is tapped, the index of the snapped list item is passed as a string to the Func of the
 * ButtonStruct given as asc. Tapping an item only scrolls it into the snapped position. The close
 * button calls the caller's closeFunc.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Constant;
using EZGUI;
using Solleren.TSS.Models;
using System.Collections;

public class SortDialogWindow : MonoBehaviour
{
	/// スクロール時間
	private const float scrollTime = 0.4f;
	
	/// <summary>
	/// 背景
	/// </summary>
	[SerializeField]
	private CommonPanelBackground background;
	
	/// <summary>
	/// リスト項目プレハブ
	/// </summary>
	[SerializeField]
	private GameObject listItemPrefab;
	
	/// <summary>
	/// スクロールリスト
	/// </summary>
	[SerializeField]
	private UIScrollList SortScrollList;
	
	/// <summary>
	/// Accept ボタン
	/// </summary>
	[SerializeField]
	private UIButton sortButton;

	public void SetDialogData(string confirmationText, IEnumerable<Solleren.TSS.Constant.OrderSetting> sortList, OrderSetting current, CommonDialogWindow.ButtonStruct asc, Action closeFunc)
	{
		// 選択ダイアログを表示
		var window = GetComponent<UIBistateInteractivePanel>();
		Utility.SetActiveRecursively(window.gameObject, true);

		var currentIndex = 0;
		foreach (var sort in sortList)
		{
			// Both Type and Descending must match, so the same type ascending and descending are
			// separate entries. With T ascending, T descending and current T descending, the index
			// is 1; with no match it ends at the entry count.
			if (sort.Type == current.Type && sort.Descending == current.Descending) break;
			currentIndex++;
		}
		
		// タイトル
		background.Title = confirmationText;

		// リスト項目の設定
        SortScrollList.ClearList(true);
        // sortList is enumerated again, so it must yield the same order for currentIndex to point
        // at the right item.
        foreach (var sort in sortList)
        {
            var listItemObject = Instantiate(listItemPrefab) as GameObject;
            var listItemContainer = listItemObject.GetComponent<UIListItemContainer>();
            var button = listItemObject.GetComponentInChildren<UIButton>();
            button.SetInputDelegate(OnListButton);
            button.Text = sort.Name;
            listItemContainer.data = sort;
            SortScrollList.AddItem(listItemContainer);
        }
        
        // 対象項目へスクロール
        SortScrollList.ScrollToItem(currentIndex, 0);
        SortScrollList.snap = true;

        // Accept ボタン
		sortButton.SetInputDelegate(OnInput);
		sortButton.Text = asc.Text;
		sortButton.data = asc;

        // Close ボタン
		background.CloseButton.SetInputDelegate(delegate(ref POINTER_INFO ptr) {
			if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
				closeFunc();
			}
		});
	}
	
	void LateUpdate()
	{
		var item = SortScrollList.SnappedItem;
		if (item != null)
		{
		}
	}
	
	/// <summary>
	/// リスト項目を選択
	/// </summary>
	/// <param name="ptr"></param>
	private void OnListButton(ref POINTER_INFO ptr)
	{
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            var button = ptr.targetObj.transform.parent.GetComponent<UIListItemContainer>();
            // Snapping is off while the scroll starts, and LateSnapEnable turns it back on a frame
            // later.
            SortScrollList.snap = false;
            SortScrollList.ScrollToItem(button, scrollTime);
            StartCoroutine(LateSnapEnable());
            return;
        }
	}
	
	IEnumerator LateSnapEnable()
	{
		yield return null;
		SortScrollList.snap = true;
	}
	
	private void OnInput(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			var buttonStruct = (CommonDialogWindow.ButtonStruct)ptr.targetObj.gameObject.GetComponent<UIButton>().data;
			// A snapped item is required, and its list Index is what is passed on.
			var button = SortScrollList.SnappedItem;
			buttonStruct.Func(button.Index.ToString());
		}
	}
}
