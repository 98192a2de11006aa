/*
 * Shows a scrolling single-choice list of SelectSetting entries, starting at the current one. When
 * Accept is tapped, the index of the item the list has snapped to is passed as a string to the
 * accept ButtonStruct's Func. Tapping an item only scrolls it into the snapped position. Closing
 * is left to the caller's closeFunc.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Constant;
using EZGUI;
using Solleren.TSS.Models;
using System.Collections;

public class SelectTypeDialogWindow : MonoBehaviour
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
	private UIScrollList TypeScrollList;
	
	/// <summary>
	/// Accept ボタン
	/// </summary>
	[SerializeField]
	private UIButton acceptButton;
	
	public void SetDialogData(string confirmationText, IEnumerable<Solleren.TSS.Constant.SelectSetting> typeList, SelectSetting current, CommonDialogWindow.ButtonStruct acceptButtonStruct, Action closeFunc)
	{
		// 選択ダイアログを表示
		var window = GetComponent<UIBistateInteractivePanel>();
		Utility.SetActiveRecursively(window.gameObject, true);

		// This is the index of the first entry whose Type matches current. With types A, B, C and
		// current B it is 1; with no match it ends at the entry count.
		var currentIndex = 0;
		foreach (var type in typeList)
		{
			if (type.Type == current.Type) break;
			currentIndex++;
		}
		
		// タイトル
		background.Title = confirmationText;

		// リスト項目の設定
        TypeScrollList.ClearList(true);
        // typeList is enumerated a second time here, so it must yield the same sequence as in the
        // search above for the index to line up.
        foreach (var type in typeList)
        {
            var listItemObject = Instantiate(listItemPrefab) as GameObject;
            var listItemContainer = listItemObject.GetComponent<UIListItemContainer>();
            var button = listItemObject.GetComponentInChildren<UIButton>();
            button.SetInputDelegate(OnListButton);
            button.Text = type.Name;
            listItemContainer.data = type;
            TypeScrollList.AddItem(listItemContainer);
        }
        
        // 対象項目へスクロール
        TypeScrollList.ScrollToItem(currentIndex, 0);
        TypeScrollList.snap = true;

        // Accept ボタン
		acceptButton.SetInputDelegate(OnTapAcceptButton);
		acceptButton.Text = acceptButtonStruct.Text;
		acceptButton.data = acceptButtonStruct;

        // Close ボタン
		background.CloseButton.SetInputDelegate(delegate(ref POINTER_INFO ptr) {
			if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
				closeFunc();
			}
		});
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
            // Snapping is switched off while the scroll starts and restored one frame later by
            // LateSnapEnable.
            TypeScrollList.snap = false;
            TypeScrollList.ScrollToItem(button, scrollTime);
            StartCoroutine(LateSnapEnable());
            return;
        }
	}
	
	IEnumerator LateSnapEnable()
	{
		yield return null;
		TypeScrollList.snap = true;
	}

	/// <summary>
	/// Accept ボタン
	/// </summary>
	/// <param name="ptr"></param>
	private void OnTapAcceptButton(ref POINTER_INFO ptr)
	{
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            var buttonStruct = (CommonDialogWindow.ButtonStruct)ptr.targetObj.gameObject.GetComponent<UIButton>().data;
            // A snapped item must exist. The callback receives that list item's Index, not the
            // SelectSetting stored in its data.
            var button = TypeScrollList.SnappedItem;
            buttonStruct.Func(button.Index.ToString());
        }

	}
}
