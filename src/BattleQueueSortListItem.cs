/*
 * Labels one choice in the queue filter list and calls the action supplied in SetData when the
 * choice is released.
 */
using UnityEngine;
using System;
using EZGUI;

/// <summary>
/// BattleQueueSortView の選択肢リストに配置するプレハブ専用の制御レイヤー
/// </summary>
public class BattleQueueSortListItem : MonoBehaviour
{
	[SerializeField] private SpriteText sortTypeLabel;			//表示名 

	private Action onPress;

	/// <summary>
	/// 選択肢プレハブにセットアップ
	/// </summary>
	/// <param name="sortTypeLabelText">表示テキスト</param>
	/// <param name="onPress">選択肢をタップしたタイミングで発火するイベント</param>
	public void SetData(string sortTypeLabelText, Action onPress)
	{
		sortTypeLabel.Text = sortTypeLabelText;
		this.onPress = onPress;

		// The input delegate is registered on the list-item container on this same object, so the
		// whole row is tappable.
		UIListItemContainer listItem = GetComponent<UIListItemContainer>();
		listItem.SetInputDelegate(OnButtonPressed);
	}

	/// <summary>
	/// 選択肢がタップされたときにイベントを発火
	/// </summary>
	private void OnButtonPressed(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			onPress();
		}
	}
}
