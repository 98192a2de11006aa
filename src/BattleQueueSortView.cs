/*
 * Builds and shows the filter menu for the dispatch queue list. Open activates the panel and
 * rebuilds the choices every time. There are four fixed entries, plus a legion entry in legion
 * worlds, plus one entry per friendly and per antagonistic alliance in city or world-map scenes.
 * Each choice writes the filter type, and for alliance entries also the alliance id, onto
 * battleQueueView. It then calls DecideSortType, which notifies the caller and closes the panel.
 */
using UnityEngine;
using Solleren.TSS.Models;
using System;
using System.Collections.Generic;
using EZGUI;
using Solleren.TSS.RPC;

/// <summary>
/// 派遣情報一覧の絞込みUI
/// </summary>
public class BattleQueueSortView : MonoBehaviour
{
	[SerializeField] private GameObject listItemPrefab;
	[SerializeField] private UIScrollList scrollList;
	[SerializeField] private SpriteText panelMainTitle;			//メインタイトルのテキスト 
	[SerializeField] private UIButton closeButton;				//閉じるボタン
	[SerializeField] private BattleQueueView battleQueueView;

	private Action onSortChange;

	public void Start()
	{
		closeButton.SetInputDelegate(OnCloseButton);
		panelMainTitle.Text = TermDefinition.Instance.SwitchQueueButtonText;
	}

	/// <summary>
	/// UIを表示
	/// </summary>
	/// <param name="onSortChange">ソートが変更されたときに発火</param>
	public void Open(Action onSortChange)
	{
		Utility.SetActiveSelf(this.gameObject, true);
		// The callback is replaced on every Open, so only the latest caller is notified.
		this.onSortChange = onSortChange;

		SetSortListItems();
	}

	/// <summary>
	/// UIを非表示
	/// </summary>
	public void Close()
	{
		Utility.SetActiveSelf(this.gameObject,false);
	}

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE) {
			Close();
		}
	}

	/// <summary>
	/// ソートの変更を通知して、UIを閉じる
	/// </summary>
	private void DecideSortType()
	{
		// The filter is written to the view before this runs, so the callback sees the new
		// selection.
		if(onSortChange != null) {
			onSortChange();
		}
		Close();
	}

	/// <summary>
	/// ソートの設定用リストを生成
	/// </summary>
	public void SetSortListItems()
	{
		// Clearing first stops repeated Open calls from piling up duplicate entries.
		this.scrollList.ClearList(true);

		//全部・自陣営・戦争同盟城主・敵は共通表示
		var listItemData = new List<KeyValuePair<string, Action>>(
			new KeyValuePair<string, Action>[] {
				new KeyValuePair<string, Action>(TermDefinition.Instance.AllQueue, () => {		//全部 を表示 (View側で制御)
					this.battleQueueView.CurrentBattleQueueType = BattleQueueView.BattleQueueViewType.All;
					DecideSortType();
				}),
				new KeyValuePair<string, Action>(TermDefinition.Instance.SelfQueue, () => {	//自陣営 を表示
					this.battleQueueView.CurrentBattleQueueType = BattleQueueView.BattleQueueViewType.Own;
					DecideSortType();
				}),
				new KeyValuePair<string, Action>(TermDefinition.Instance.AllianceQueue, () => {	//戦争同盟城主 を表示
					this.battleQueueView.CurrentBattleQueueType = BattleQueueView.BattleQueueViewType.Alliance;
					DecideSortType();
				}),
				new KeyValuePair<string, Action>(TermDefinition.Instance.EnemyQueue, () => {	//敵 を表示（敵からの要素すべて）
					this.battleQueueView.CurrentBattleQueueType = BattleQueueView.BattleQueueViewType.Enemy;
					DecideSortType();
				}),
			});

		//レギオン勢力マスタフラグが立っているワールドであればレギオン
		if(GameModel.Current.World.UsesLegion) {
			listItemData.Add(new KeyValuePair<string, Action>(TermDefinition.Instance.LegionQueue, () => {		//レギオン を表示
				this.battleQueueView.CurrentBattleQueueType = BattleQueueView.BattleQueueViewType.Legion;
				DecideSortType();
			}));
		}

		//都市画面またはワールドマップであれば、友好同盟・敵対同盟の絞込み項目を表示 
		if(GameModel.Current.IsCurrentSceneCityOrWorldMap()) {
			//設定している友好同盟
			GameModel.Current.User.FriendlyAlliance.ForEach((Alliance alliance) => {
				// Only alliance entries set BattleQueueViewAllianceID; choosing the other entries
				// leaves the last id unchanged.
				listItemData.Add(new KeyValuePair<string, Action>(string.Format(TermDefinition.Instance.FriendlyAllianceQueue, alliance.AllianceName), () => {						//同盟名を付加して表示
					this.battleQueueView.CurrentBattleQueueType = BattleQueueView.BattleQueueViewType.FriendlyAlliance;
					this.battleQueueView.BattleQueueViewAllianceID = alliance.AllianceId;
					DecideSortType();
				}));
			});

			//設定している敵対同盟
			GameModel.Current.User.AntagonisticAlliance.ForEach((Alliance alliance) => {
				listItemData.Add(new KeyValuePair<string, Action>(string.Format(TermDefinition.Instance.AntagonisticAllianceQueue, alliance.AllianceName), () => {						//同盟名を付加して表示
					this.battleQueueView.CurrentBattleQueueType = BattleQueueView.BattleQueueViewType.AntagonisticAlliance;
					this.battleQueueView.BattleQueueViewAllianceID = alliance.AllianceId;
					DecideSortType();
				}));
			});
		}

		//ソートの名称リストでループをまわしてリストアイテムを作成
		for(var i = 0; i < listItemData.Count; i++) {
			var listItem = CreateListItem(listItemData[i].Key, listItemData[i].Value);
			this.scrollList.AddItem(listItem);
		}
	}

	/// <summary>
	/// ソートの種類別のリストアイテムのGameObjectを生成
	/// </summary>
	/// <param name="text"> 選択肢リストプレハブに表示するテキスト</param>
	/// <param name="onPress">選択肢をタップしたときに発火するイベント</param>
	private UIListItemContainer CreateListItem(string text, Action onPress) {
		// Instantiated with no parent; AddItem places the returned container into the scroll list.
		var listItem = Utility.InstantiateGetComponent<BattleQueueSortListItem>(null, listItemPrefab);
		listItem.SetData(text, onPress);
		return listItem.GetComponent<UIListItemContainer>();
	}
}
