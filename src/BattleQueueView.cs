/*
 * Shows a scrollable list of battle queue entries, filtered by a view type saved in PlayerPrefs,
 * and runs an attack button whose caution sprites and count follow the same queue. Initialize
 * stores the models, subscribes once to BattleQueue.Updated, wires the buttons, builds the attack
 * button and calls UpdateBattleQueuePanel. Each queue update or sort change goes through
 * UpdateBattleQueue, which picks entries in GetQueueItemsAndHeaderText and rebuilds the list in
 * the BuildBattleQueue coroutine. BuildBattleQueue then starts Countdown, which refreshes every
 * item's time once per second and drops finished items. Initialize must run before any other
 * member, since they all read cardModel, mapModel or the attack button parts.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using EZGUI;

using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using GameModel = Solleren.TSS.Models.GameModel;
using MapType = Solleren.TSS.Models.Map.MapTypes;
using Solleren.TSS.Models;

/// <summary>
/// Derives from EventDrivenBehavior, whose AddDisposable is used in Initialize to tie the
/// unsubscribe from the queue event to this object.
/// </summary>
public class BattleQueueView : Solleren.TSS.Infrastructure.EventDrivenBehavior
{
	//戦闘キューの表示タイプ
	public enum BattleQueueViewType
	{
		/// <summary>
		/// These values are saved as ints under "BattleQueueViewOrder", so reordering or
		/// renumbering them changes what a saved setting means.
		/// </summary>
		All = 0,
		Own,
		Alliance,
		Enemy,
		FriendlyAlliance,
		AntagonisticAlliance,
		Legion,
		Max,
	}

	[SerializeField]
	private CommonPanelBackground background = null;

	[SerializeField]
	private GameObject battleQueueList = null;

	[SerializeField]
	private GameObject battleQueueItemPrefab = null;

	[SerializeField]
	private GameObject sidePanelButtons = null;

	[SerializeField]
	private CommonUIButton moreButton = null;

	[SerializeField]
	private CommonUIButton switchQueueButton = null;

	[SerializeField]
	private CommonUIButton switchTimeTypeButton = null;

	[SerializeField]
	private SpriteText queueMessage = null;

	[SerializeField]
	private GameObject attackButtonPrefab = null;

	[SerializeField]
	private GameObject attackAlertButtonPrefab = null;

	[SerializeField]
	private BattleQueueSortView battleQueueSortView = null;

	/// <summary>
	/// Handed to each list item in CreateListItem, together with cardModel and mapModel.
	/// </summary>
	private MapControllerBase mapController = null;

	/// <summary>
	/// These parts are created once in CreateAttackButton and stay null until Initialize has run.
	/// </summary>
	private GameObject attackButton;
	private GameObject attackAlertButton;
	private SimpleSprite leaderCaution;
	private SimpleSprite memberCaution;
	private SimpleSprite selfCaution;
	private SpriteText queueCount;

	public UIScrollList ScrollList { get; private set; }

	private CardModelBase cardModel;
	private MapModelBase mapModel;

	/// <summary>
	/// Set by UpdateBattleQueuePanel and invoked on a close tap; while it is null, tapping close
	/// does nothing.
	/// </summary>
	private Action closePanelAction;
	/// <summary>
	/// Guards the event subscription so that repeated Initialize calls register the handler only
	/// once.
	/// </summary>
	private bool isInitialized;
	private Action registerEvent;

	/// <summary>
	/// No cached value is kept, so every get reads PlayerPrefs; Countdown reads it once per list
	/// item every second.
	/// </summary>
	private Constants.TimeDisplayType BattleQueueTimeDisplayType
	{
		set
		{
			SaveTimeDisplayTypePlayerSetting(value);
		}
		get
		{
			return LoadTimeDisplayTypePlayerSetting();
		}
	}

	//表示キュータイプの記録
	public BattleQueueViewType CurrentBattleQueueType
	{
		set
		{
			// Saved straight away, so the choice survives restarts.
			PlayerPrefs.SetInt("BattleQueueViewOrder", (int)value);
			PlayerPrefs.Save();
		}
		get
		{
			if (PlayerPrefs.HasKey("BattleQueueViewOrder"))
			{
				// The stored int is cast without a range check; a value such as Max (7) matches no
				// case in GetQueueItemsAndHeaderText, which then resets the setting to All.
				return (BattleQueueViewType)PlayerPrefs.GetInt("BattleQueueViewOrder");
			}
			else
			{
				return BattleQueueViewType.All;
			}
		}
	}

	public int? BattleQueueViewAllianceID
	{
		set
		{
			// Null deletes the key, so a later get returns null rather than a stale ID.
			if (value != null)
			{
				PlayerPrefs.SetInt("keyBattleQueueViewAllianceID", (int)value);
			}
			else
			{
				PlayerPrefs.DeleteKey("keyBattleQueueViewAllianceID");
			}
			PlayerPrefs.Save();
		}
		get
		{
			if (PlayerPrefs.HasKey("keyBattleQueueViewAllianceID"))
			{
				return PlayerPrefs.GetInt("keyBattleQueueViewAllianceID");
			}
			else
			{
				return null;
			}
		}
	}

	/// <summary>
	/// Can be called more than once; the labels and delegates are set again each time, but the
	/// subscription and the attack button are made only on the first call.
	/// </summary>
	public void Initialize(CardModelBase cardModel, MapControllerBase mapController, MapModelBase mapModel, Vector3 attackButtonPos, EZInputDelegate attackAction)
	{
		this.cardModel = cardModel;
		this.mapController = mapController;
		this.mapModel = mapModel;

		this.registerEvent = () =>
		{
			this.cardModel.BattleQueue.Updated += this.OnBattleQueueUpdated;
			// The unsubscribe lambda is handed to AddDisposable together with the queue, so the
			// handler is removed by that mechanism and not by this class.
			this.AddDisposable<BattleQueue>(this.cardModel.BattleQueue, x => x.Updated -= this.OnBattleQueueUpdated);
		};

		//eventの2重登録が起きると、先頭が2重に表示される問題が発生するのでそれの対策
		if (!isInitialized)
		{
			registerEvent();
			isInitialized = true;
		}

		ScrollList = battleQueueList.GetComponent<UIScrollList>();

		background.CloseButton.SetInputDelegate(OnCloseButton);
		background.Title = TermDefinition.Instance.Header_DispatchInformation;
		queueMessage.Text = TermDefinition.Instance.BattleQueueEmptyMessage;

		moreButton.Text = TermDefinition.Instance.GotoUnitManager;
		moreButton.SetInputDelegate(this.OnGotoUnitManagerButton);

		switchQueueButton.Text = TermDefinition.Instance.SwitchQueueButtonText;
		switchQueueButton.SetInputDelegate(this.OnSwitchQueueButton);

		switchTimeTypeButton.Text = string.Empty;
		switchTimeTypeButton.SetInputDelegate(OnSwitchTimeTypeButton);

		CreateAttackButton(attackButtonPos, attackAction);

		UpdateBattleQueuePanel(this.closePanelAction);   //CloseボタンのActionとの競合回避の為、引数でActionを再セットしている
	}

	void OnEnable()
	{
		// Refreshes the label on every enable, since the saved display type may have changed while
		// the panel was hidden.
		UpdateSwitchTimeTypeButtonText(this.BattleQueueTimeDisplayType);
	}

	void OnDisable()
	{
		// Stopping by name works because Countdown is always started by name in BuildBattleQueue.
		this.StopCoroutine("Countdown");
	}

	//アイテムの時間表示設定を読み込み
	private Constants.TimeDisplayType LoadTimeDisplayTypePlayerSetting()
	{
		if (PlayerPrefs.HasKey("KeyVillageListViewDisplayTimeType"))
		{
			int type = PlayerPrefs.GetInt("KeyVillageListViewDisplayTimeType");
			Constants.TimeDisplayType displayType = (Constants.TimeDisplayType)type;
			return displayType;
		}
		else
		{
			return Constants.TimeDisplayType.RemainingTime;
		}
	}

	//アイテムの時間表示タイプをプレイヤー設定に保存
	private void SaveTimeDisplayTypePlayerSetting(Constants.TimeDisplayType displayType)
	{
		PlayerPrefs.SetInt("KeyVillageListViewDisplayTimeType", (int)displayType);
		PlayerPrefs.Save();
	}

	private void OnBattleQueueUpdated(QueueUpdateType type, IEnumerable<QueueBattle> items)
	{
		// The update kind and the changed items are ignored; the whole panel is rebuilt from the
		// full queue.
		UpdateBattleQueuePanel(this.closePanelAction);
	}

	public void UpdateBattleQueuePanel(Action closePanelAction)
	{
		this.closePanelAction = closePanelAction;
		UpdateAttackButton();
		// While the panel is inactive, only the attack button count and alerts are refreshed and
		// the list is left as it is.
		if (Utility.IsActive(gameObject))
		{
			UpdateBattleQueue();
		}
	}

	void OnGotoUnitManagerButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			var q = this.mapModel.GetBattleQueueUnitManagerQuery();
			switch (CurrentBattleQueueType) {
				case BattleQueueViewType.Own:
					q.Add("mode", "own");
					break;
				
				case BattleQueueViewType.Alliance:
					q.Add("mode", "alliance");
					break;
				
				case BattleQueueViewType.Enemy:
					q.Add("mode", "enemy");
					break;
				
				case BattleQueueViewType.FriendlyAlliance:
					// With no saved alliance ID, no "mode" is added and the page opens without
					// one.
					if (BattleQueueViewAllianceID != null) {
						q.Add("mode", "friendly_" + BattleQueueViewAllianceID);
					}
					break;
				
				case BattleQueueViewType.AntagonisticAlliance:
					if (BattleQueueViewAllianceID != null) {
						q.Add("mode", "hostile_" + BattleQueueViewAllianceID);
					}
					break;

				case BattleQueueViewType.Legion:
					q.Add("mode", "legion");
					break;
			}
			// On the war map the web view is opened in the variant with a close button.
			if (this.mapModel.GetMapType() == MapType.WarMap) {
				GameModel.Current.WebView.OpenWebViewWithCloseButton("/manage/unit_status.php", q);
			}
			else {
				GameModel.Current.WebView.OpenWebView("/manage/unit_status.php", q);
			}
		}
	}

	// キュー表示順ボタン
	void OnSwitchQueueButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// After the sort view closes, the list jumps to the top and is rebuilt with the new
			// order setting.
			battleQueueSortView.Open(() => {
				this.ScrollList.ScrollListTo(0);
				this.UpdateBattleQueue();
			});
		}
	}

	// 時間表記切り替えボタン
	void OnSwitchTimeTypeButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			int allCount = Enum.GetNames(typeof(Constants.TimeDisplayType)).Count();
			// Taking the modulo over the number of names wraps the last value back to 0. This
			// matches the enum only when its values run from 0 to N-1; with two names, 1 goes to
			// 0.
			int index = ((int)this.BattleQueueTimeDisplayType + 1) % allCount;
			this.BattleQueueTimeDisplayType = (Constants.TimeDisplayType)index;
			// Refreshes the shown items at once instead of waiting for the next Countdown tick.
			UpdateItemPanelDisplayTime();
			UpdateSwitchTimeTypeButtonText(this.BattleQueueTimeDisplayType);
		}
	}

	// 時間表記切り替えボタンの文言
	void UpdateSwitchTimeTypeButtonText(Constants.TimeDisplayType timeDisplayType)
	{
		string labelText = string.Empty;

		switch (timeDisplayType)
		{
			// Any value not listed below gets the RemainingTime label.
			default:
			case Constants.TimeDisplayType.RemainingTime:
			{
				labelText = TermDefinition.Instance.ShowTimePoints;
				break;
			}
			case Constants.TimeDisplayType.ArrivalTime:
			{
				labelText = TermDefinition.Instance.ShowTimeIntervals;
				break;
			}
		}

		switchTimeTypeButton.Text = labelText;
	}

	// キュー表示
	void UpdateBattleQueue()
	{
		IEnumerable<QueueBattle> queues;
		string headerText;
		this.GetQueueItemsAndHeaderText(out queues, out headerText);
		var hText = headerText;
		// For example, three matching entries give the header text followed by " 3" and the Affair
		// term. The sequence is lazy, so this Count and the later Count and loop in
		// BuildBattleQueue each run the filter again.
		headerText = hText + " " + queues.Count() + TermDefinition.Instance.Affair;
		background.Title = TermDefinition.Instance.Header_DispatchInformation + "(" + headerText + ")";

		// Stops both an earlier half-finished build and the running Countdown; BuildBattleQueue
		// restarts Countdown when it finishes.
		this.StopAllCoroutines();
		this.StartCoroutine(BuildBattleQueue(queues));
	}

	// 戦闘キューのタイプから、表示するアイテムとヘッダテキストを求める
	void GetQueueItemsAndHeaderText(out IEnumerable<QueueBattle> queues, out string headerText)
	{
		switch (this.CurrentBattleQueueType)
		{
			case BattleQueueViewType.Own:
				queues = this.GetOwnBattleQueue(this.cardModel.BattleQueue);
				headerText = TermDefinition.Instance.SelfQueue;
				return;

			case BattleQueueViewType.Alliance:
				queues = this.GetAllianceBattleQueue(this.cardModel.BattleQueue);
				headerText = TermDefinition.Instance.AllianceQueue;
				return;

			case BattleQueueViewType.Enemy:
				queues = this.GetEnemyBattleQueue(this.cardModel.BattleQueue);
				headerText = TermDefinition.Instance.EnemyQueue;
				return;

			case BattleQueueViewType.FriendlyAlliance: {
				var friend = this.FindAlliance(GameModel.Current.User.FriendlyAlliance, this.BattleQueueViewAllianceID);
				if (friend == null) {
					// Breaking out of the switch, instead of returning, sends a missing or unknown
					// alliance to the fallback below.
					break;
				}

				queues = this.GetFriendlyAllianceBattleQueue(this.cardModel.BattleQueue, friend.AllianceId);
				headerText = friend.ClampAllianceName();
				return;
			}

			case BattleQueueViewType.AntagonisticAlliance: {
				var antagonistic = this.FindAlliance(GameModel.Current.User.AntagonisticAlliance, this.BattleQueueViewAllianceID);
				if (antagonistic == null) {
					break;
				}

				queues = this.GetAntagonisticAllianceBattleQueue(this.cardModel.BattleQueue, antagonistic.AllianceId);
				headerText = antagonistic.ClampAllianceName();
				return;
			}

			case BattleQueueViewType.Legion:
				queues = this.GetLegionBattleQueue(this.cardModel.BattleQueue);
				headerText = TermDefinition.Instance.LegionQueue;
				return;

			case BattleQueueViewType.All:
				queues = this.GetAllBattleQueueItems(this.cardModel.BattleQueue);
				headerText = TermDefinition.Instance.AllQueue;
				return;
		}

		// The fallback also saves All, so the invalid setting is not used again on the next call.
		this.CurrentBattleQueueType = BattleQueueViewType.All;
		queues = this.GetAllBattleQueueItems(this.cardModel.BattleQueue);
		headerText = TermDefinition.Instance.AllQueue;
	}

	// 同盟・友好国・敵対国リストから コードで指定した国を取得
	Alliance FindAlliance(List<Alliance> alliances, int? allianceID)
	{
		if (allianceID == null)
		{
			return null;
		}
		// Find returns null when no alliance has the ID, which the callers treat the same as a
		// missing ID.
		return alliances.Find(a => a.AllianceId == (int)allianceID);
	}

	public IEnumerator BuildBattleQueue(IEnumerable<QueueBattle> queueItems)
	{
		int count = 0;

		//対象キューリストの件数が0件の場合、「未設定」メッセージを表示する
		bool isBattleQueueEmpty = queueItems.Count() <= 0;
		// The empty-queue message is shown only when the count is zero and hidden otherwise.
		Utility.SetActiveRecursively(this.queueMessage.gameObject, isBattleQueueEmpty);

		ScrollList.ClearList(true);
		// Waits one frame after clearing the list before adding new items.
		yield return null;

		foreach (QueueBattle bqItem in queueItems)
		{
			UIListItemContainer item = null;
			// The unit's index in cardModel.Units is passed to the item with the queue entry.
			int unitNo = this.cardModel.Units.GetIndex(bqItem.UnitId);
			item = this.CreateListItem();
			var panel = (BattleQueueListItem)item.Data;
			panel.SetQueueItem(bqItem, unitNo);
			panel.UpdateDisplayTime(this.BattleQueueTimeDisplayType);

			ScrollList.AddItem(item);
			count++;

			// Yields after every second item; for example, five items are added over three frames,
			// with pauses after the 2nd and 4th.
			if (count % 2 == 0)
			{
				yield return null;
			}
		}
		this.StopCoroutine("Countdown");
		this.StartCoroutine("Countdown");
	}

	/// <summary>
	/// Passes on the queue's own enumeration order, without going through GetOrderedItems.
	/// </summary>
	IEnumerable<QueueBattle> GetAllBattleQueueItems(BattleQueue bq)
	{
		foreach (var x in bq) {
			yield return x;
		}
	}

	/// <summary>
	/// Entries are grouped by operation kind in this fixed order, and each group keeps the order
	/// GetOrderedItems gives.
	/// </summary>
	private IEnumerable<QueueBattle> GetOwnBattleQueue(BattleQueue bq)
	{
		foreach (var x in bq.GetOrderedItems(DispatchState.Myself, QueueOperationKind.Attack))
		{
			yield return x;
		}
		foreach (var x in bq.GetOrderedItems(DispatchState.Myself, QueueOperationKind.ReInforcement))
		{
			yield return x;
		}
		foreach (var x in bq.GetOrderedItems(DispatchState.Myself, QueueOperationKind.UnitReturn))
		{
			yield return x;
		}
		foreach (var x in bq.GetOrderedItems(DispatchState.Myself, QueueOperationKind.WarAttack))
		{
			yield return x;
		}
		foreach (var x in bq.GetOrderedItems(DispatchState.Myself, QueueOperationKind.WarReInforcement))
		{
			yield return x;
		}
		foreach (var x in bq.GetOrderedItems(DispatchState.Myself, QueueOperationKind.WarUnitReturn))
		{
			yield return x;
		}
	}

	/// <summary>
	/// Unlike the own view, return operations are not included.
	/// </summary>
	private IEnumerable<QueueBattle> GetAllianceBattleQueue(BattleQueue bq)
	{
		foreach (var x in bq.GetOrderedItems(DispatchState.Alliance, QueueOperationKind.Attack))
		{
			yield return x;
		}
		foreach (var x in bq.GetOrderedItems(DispatchState.Alliance, QueueOperationKind.ReInforcement))
		{
			yield return x;
		}
		foreach (var x in bq.GetOrderedItems(DispatchState.Alliance, QueueOperationKind.WarAttack))
		{
			yield return x;
		}
		foreach (var x in bq.GetOrderedItems(DispatchState.Alliance, QueueOperationKind.WarReInforcement))
		{
			yield return x;
		}
	}

	private IEnumerable<QueueBattle> GetEnemyBattleQueue(BattleQueue bq)
	{
		// Selects by a predicate on the dispatch state rather than by state and kind.
		foreach (var x in bq.GetOrderedItems(q => q.DispatchState.EqualsAttackState()))
		{
			yield return x;
		}
	}

	IEnumerable<QueueBattle> GetFriendlyAllianceBattleQueue(BattleQueue bq, int allianceId)
	{
		// Attacks by the chosen alliance come first, then its Friend entries.
		foreach (var x in bq.GetOrderedItems(q => q.DispatchState == DispatchState.FriendAttack && q.DispatchAllianceId == allianceId)) {
			yield return x;
		}
		foreach (var x in bq.GetOrderedItems(q => q.DispatchState == DispatchState.Friend && q.DispatchAllianceId == allianceId)) {
			yield return x;
		}
	}

	IEnumerable<QueueBattle> GetAntagonisticAllianceBattleQueue(BattleQueue bq, int allianceId)
	{
		foreach (var x in bq.GetOrderedItems(q => q.DispatchState == DispatchState.AntagonistAttack && q.DispatchAllianceId == allianceId)) {
			yield return x;
		}
	}

	private IEnumerable<QueueBattle> GetLegionBattleQueue(BattleQueue bq)
	{
		foreach (var x in bq.GetOrderedItems(DispatchState.Legion, QueueOperationKind.Attack))
		{
			yield return x;
		}
		foreach (var x in bq.GetOrderedItems(DispatchState.Legion, QueueOperationKind.ReInforcement))
		{
			yield return x;
		}
	}

	private UIListItemContainer CreateListItem()
	{
		// Each call instantiates a new item from the prefab; setting the container's data to the
		// list item is what lets UpdateItemPanelDisplayTime cast item.Data back to
		// BattleQueueListItem.
		GameObject item = (GameObject)GameObject.Instantiate(this.battleQueueItemPrefab);
		BattleQueueListItem listItem = item.GetComponent<BattleQueueListItem>();
		listItem.SetMapController(this.cardModel, mapController, this.mapModel);
		UIListItemContainer cont = listItem.gameObject.GetComponent<UIListItemContainer>();
		cont.data = listItem;

		return cont;
	}

	void UpdateAttackButton()
	{
		var queueCount = this.cardModel.BattleQueue.Count();
		// The count counts the whole queue, not the filtered view, and is clamped for display; for
		// example, 1234 shows as "999".
		this.queueCount.Text = Mathf.Clamp(queueCount, 0, 999).ToString();

		if (this.mapModel is Solleren.TSS.Models.WarMapModel) {
			// On a war map every caution is cleared whatever the user's new info says.
			this.SetNewAlert(false, false, false);
			return;
		}

		// When the queue is empty, the cautions are left in their last state.
		if (this.cardModel.BattleQueue.HasItem()) {
			var newInfo = GameModel.Current.User.NewInfo;
			this.SetNewAlert(newInfo.EnemyLeader, newInfo.EnemyExecutive, newInfo.EnemyMe);
		}
	}

	void CreateAttackButton(Vector3 pos, EZInputDelegate attackButtonAction)
	{
		if (attackButton == null)
		{
			attackButton = (GameObject)GameObject.Instantiate(attackButtonPrefab);
			attackButton.transform.parent = sidePanelButtons.transform;

			leaderCaution = attackButton.transform.FindChild("LeaderCaution").GetComponent<SimpleSprite>();
			memberCaution = attackButton.transform.FindChild("MemberCaution").GetComponent<SimpleSprite>();
			selfCaution = attackButton.transform.FindChild("SelfCaution").GetComponent<SimpleSprite>();
			queueCount = attackButton.transform.FindChild("Count").GetComponent<SpriteText>();

			attackAlertButton = (GameObject)GameObject.Instantiate(attackAlertButtonPrefab);
			attackAlertButton.transform.parent = attackButton.transform;
			attackAlertButton.transform.localPosition = new Vector3(0, 0, -0.05f);
			// Zero scale plus Hide keeps the alert overlay invisible until SetNewAlert shows it.
			attackAlertButton.transform.localScale = new Vector3(0, 0, 0);

			UIButton uiButton = attackButton.GetComponent<UIButton>();
			// The alert button's sprite becomes layer 0 of the attack button.
			uiButton.layers[0] = attackAlertButton.GetComponent<SpriteRoot>();

			UIButton alertUIButton = attackAlertButton.GetComponent<UIButton>();
			alertUIButton.Hide(true);

			uiButton.SetInputDelegate(attackButtonAction);
			attackButton.transform.localPosition = pos;
			leaderCaution.Hide(true);
			memberCaution.Hide(true);
			selfCaution.Hide(true);
		}
	}

	public void SetNewAlert(bool leader, bool executive, bool me)
	{
		// The caution sprites are updated only while the attack button is active, but the alert
		// overlay below is updated in either case.
		if (attackButton != null && Utility.IsActive(attackButton))
		{
			leaderCaution.Hide(!leader);
			memberCaution.Hide(!executive);
			selfCaution.Hide(!me);
		}

		if (attackAlertButton != null)
		{
			// The overlay is hidden and scaled to zero only when all three flags are false; any
			// single true flag shows it at full scale.
			if (!leader && !executive && !me)
			{
				attackAlertButton.GetComponent<UIButton>().Hide(true);
				attackAlertButton.transform.localScale = new Vector3(0, 0, 0);
			}
			else
			{
				attackAlertButton.GetComponent<UIButton>().Hide(false);
				attackAlertButton.transform.localScale = new Vector3(1, 1, 1);
			}
		}
	}

	IEnumerator Countdown()
	{
		// Returns the repeating enumerator, so StartCoroutine("Countdown") runs the loop until it
		// is stopped by name or by StopAllCoroutines.
		return this.RepeatBy1Second(this.UpdateItemPanelDisplayTime);
	}

	IEnumerator RepeatBy1Second(Action action)
	{
		while (true)
		{
			// The action runs at once on start and then about once a second.
			action();
			yield return new WaitForSeconds(1.0f);
		}
	}

	/// <summary>
	/// 戦闘キューアイテムの時間表示を更新
	/// </summary>
	void UpdateItemPanelDisplayTime()
	{
		// Items to remove are collected first and removed after the loop, so removal does not
		// shift the indexes still being read.
		var removingItems = new List<IUIListObject>();

		for (int index = 0; index < ScrollList.Count; index++)
		{
			var item = ScrollList.GetItem(index);
			var listData = item.Data as BattleQueueListItem;
			if (listData == null)
			{
				continue;
			}
			var isAlive = listData.UpdateDisplayTime(this.BattleQueueTimeDisplayType);
			// UpdateDisplayTime returning false marks an item as finished, and it is then taken
			// out of the list.
			if (!isAlive)
			{
				removingItems.Add(item);
			}
		}

		foreach (var item in removingItems)
		{
			ScrollList.RemoveItem(item, true);
		}
	}

	void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (closePanelAction != null)closePanelAction();
		}
	}
}
