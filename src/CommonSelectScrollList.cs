/*
 * Wraps a UIScrollList as a picker of name/value options. SetOptions rebuilds one item per Option,
 * each holding its Option in a CommonSelectScrollListItem, and scrolls to the first. The snapped
 * item is the selection: SelectedOption reads it, and each snap passes its Option to the single
 * delegate set through SetSelectedOptionChangedDelegate.
 */
using System.Collections.Generic;
using UnityEngine;
using EZGUI;

public class CommonSelectScrollList : MonoBehaviour
{
	/// <summary>
	/// 内部で保持しているデータ
	/// </summary>
	private List<Option> options = new List<Option>();

	public bool IsSelected
	{
		get
		{
			return SelectedOption != null;
		}
	}

	public Option? SelectedOption
	{
		get
		{
			// Null while no item is snapped, which makes IsSelected false.
			if (scrollList.SnappedItem != null)
			{
				return scrollList.SnappedItem.gameObject.GetComponent<CommonSelectScrollListItem>().Option;
			}
			else
			{
				return null;
			}
		}
	}

	void Awake()
	{
		scrollList.AddItemSnappedDelegate(OnItemSnapped);
	}

	public struct Option
	{
		public string Name;
		public string Value;

		public Option(string name, string value)
		{
			this.Name = name;
			this.Value = value;
		}
	}

	/// <summary>
	/// 選択肢を外部から設定するメソッド
	/// </summary>
	public void SetOptions(List<Option> options)
	{
		this.options = options;
		this.UpdateScrollListItems();
	}

	/// <summary>
	/// 外部から、指定したOptionをセンタリングさせるメソッド
	/// </summary>
	public void ScrollToOption(Option option)
	{
		// Struct equality compares Name and Value, so this finds the first option whose Name and
		// Value both match.
		int index = options.IndexOf(option);
		scrollList.ScrollToItem(scrollList.GetItem(index), 0);
	}


	#region EventObserver

	public delegate void SelectedOptionChangedDelegate(Option option);
	private SelectedOptionChangedDelegate selectedOptionChangedDelegate;
	/// <summary>
	/// 外部から設定させる用のブロックがスナップ時に呼び出されるイベント
	/// </summary>
	public void SetSelectedOptionChangedDelegate(SelectedOptionChangedDelegate del)
	{
		// Replaces any earlier delegate; only one is kept.
		selectedOptionChangedDelegate = del;
	}

	#endregion EventObserver

	[SerializeField]
	private UIScrollList scrollList;

	[SerializeField]
	private Prefab listItemPrefab;

	/// <summary>
	/// リストアイテム描画用の処理
	/// 
	/// すでにOptionが設定されているのであれば一度Listをクリアする。
	/// 
	/// Option数が0より多ければ、
	/// 内部に保持したOptionのリストを用いてリストアイテムを生成。
	/// リストの先頭位置にスクロール。
	/// </summary>
	private void UpdateScrollListItems()
	{
		ClearScrollListItems();

		if (options.Count != 0)
		{
			foreach (var option in options)
			{
				AddScrollListItem(option);
			}

			// リストの先頭位置にスクロールする。
			scrollList.ScrollToItem(scrollList.GetItem(0), 0);
		}
	}

	private void ClearScrollListItems()
	{
		// Skipped when the list is empty.
		if (scrollList.Count > 0)
		{
			scrollList.ClearList(true);
		}
	}

	private void AddScrollListItem(Option option)
	{
		// Each item is created from listItemPrefab through Utility.InstantiateGetComponent with
		// this object, and its Option is set before the list takes it.
		var newItem = Utility.InstantiateGetComponent<UIListItemContainer>(gameObject, listItemPrefab.gameObject);
		newItem.GetComponent<CommonSelectScrollListItem>().Option = option;
		scrollList.AddItem(newItem);
	}

	/// <summary>
	/// UIScrollListをImportしているのでEZGUI側から呼び出されるメソッド
	/// </summary>
	private void OnItemSnapped(IUIListObject item)
	{
		// スナップ時に対応するOptionを取得して外部に渡す。
		var option = item.gameObject.GetComponent<CommonSelectScrollListItem>().Option;

		if (selectedOptionChangedDelegate != null)
		{
			selectedOptionChangedDelegate(option);
		}
	}
}
