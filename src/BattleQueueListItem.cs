/*
 * Renders one row of the dispatch queue list and handles its buttons. SetMapController supplies
 * the models; SetQueueItem then stores the queue id and fills in the text, the background colour,
 * the cancel button and the long-press handler. UpdateDisplayTime is polled to refresh the time
 * label; its result says whether the queue is still running. Every later lookup goes through
 * QueueId in cardModel.BattleQueue, so the row always reads the current queue state. The
 * return-now button is created only when it is needed. Its visibility depends on the scene and on
 * charge-item master data that loads asynchronously.
 */
using System;
using UnityEngine;
using Solleren.TSS.Constant;
using AloeClient.Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

/// <summary>
/// 派遣一覧のボタン
/// 出陣、援軍、撤退等の状態表示、時間表示
/// </summary>
public class BattleQueueListItem : MonoBehaviour
{
	private const string offenseColorTag = "[#66C7FF]";
	private const string defenseColorTag = "[#FFAAAA]";
	private const string aidColorTag = "[#CCFFCC]";
	private const string returnTag = "[#FFDEB4]";
	private const string dungeonTag = "[#66C7FF]";

	/// <summary>
	/// The text, buttons and background below are wired in the inspector. The return-now button is
	/// cloned at runtime from returnTroopsNowButtonPrefab into returnTroopsNowButton.
	/// </summary>
	[SerializeField] private EZGUI.SpriteText actionText;
	[SerializeField] private EZGUI.SpriteText timeText;
	[SerializeField] private EZGUI.UIButton fromButton;
	[SerializeField] private EZGUI.UIButton toButton;
	[SerializeField] private EZGUI.SpriteText unitText;
	[SerializeField] private EZGUI.SimpleSprite arrow;
	/// <summary>
	/// Fixed UV rectangle, reapplied to the arrow sprite for every row in SetQueueDetails.
	/// </summary>
	private readonly UnityEngine.Rect rightArrowUVs = new Rect(0f, 0f, 0.36f, 0.8125f);
	[SerializeField] private EZGUI.UIButton cancelButton;
	[SerializeField] private EZGUI.UIButton returnTroopsNowButtonPrefab;
	[SerializeField] private EZGUI.UISlicedSprite background;
	/// <summary>
	/// Null when the list is shown outside a map scene. OnMoveTargetTile then changes scene instead
	/// of moving the camera.
	/// </summary>
	private MapControllerBase mapController;
	
	public int QueueId { get; set; }
	/// <summary>
	/// Background colours chosen by ChangeColor. friendQueueColor doubles as the legion-1 colour in
	/// legion-colour worlds.
	/// </summary>
	private Color myselfQueueColor = new Color(0.156f, 0.349f, 0.623f);
	private Color allianceQueueColor = new Color(0f, 0.430f, 0.274f);
	private Color enemyAttackQueueColor = new Color(0.662f, 0.082f, 0.082f);
	private Color friendAttackQueueColor = new Color(0.5411f, 0.50588f, 0.0f);
	private Color antagonistAttackQueueColor = new Color(0.3333f, 0.3333f, 0.3333f);
	private Color friendQueueColor = new Color(0.5411f, 0.50588f, 0.0f);
	private MapModelBase mapModel;
	private EZGUI.UIButton returnTroopsNowButton;
	/// <summary>
	/// Position of actionText before any shift for the return-now button. Vector3.zero means it has
	/// not been captured yet.
	/// </summary>
	private Vector3 defaultActionTextLoc;
	private CardModelBase cardModel;

	/// <summary>
	/// Must be called before the row is enabled or filled in. SetCancelButton and
	/// SetReturnTroopsNowButton return early while cardModel is null.
	/// </summary>
	public void SetMapController(CardModelBase cardModel, MapControllerBase mapController, MapModelBase mapModel)
	{
		this.cardModel = cardModel;
		this.mapController = mapController;
		this.mapModel = mapModel;
	}

	public bool UpdateDisplayTime(Constants.TimeDisplayType displayType)
	{
		// GetById can return null. GetTimeText handles that, and a missing queue is treated as
		// finished.
		var queue = cardModel.BattleQueue.GetById(QueueId);
		var currentTime = GameModel.Current.Now;
		timeText.Text = this.GetTimeText(queue, currentTime, displayType);
		// True only while the queue exists and has not finished.
		return queue != null && !queue.HasFinished();
	}

	private string GetTimeText(QueueBattle queue, DateTime currentTime, Constants.TimeDisplayType displayType)
	{
		// Placeholder shown for a queue that no longer exists.
		if(queue == null) return "00:00:00";

		switch(displayType) {
			case Constants.TimeDisplayType.ArrivalTime:
				string time = string.Empty;
				time = TermDefinition.Instance.ArrivalDispatchTime;
				return time + " " + queue.GetReserveDate().DateTimeParse();
			case Constants.TimeDisplayType.RemainingTime:
			// Any display type other than ArrivalTime falls through to the remaining-time text.
			default:
				string restTimeSec = queue.GetRemainingTimeString(GameModel.Current.Now);
				return TermDefinition.Instance.RemainingTime + " " + restTimeSec;
		}
	}

	#region cancel

	void OnClickedCancelButton(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			QueueBattle queue = cardModel.BattleQueue.GetById(QueueId);
			double seconds = queue.GetRemainingTime(GameModel.Current.Now).TotalSeconds;
			var dailyLimit = mapModel.DispatchCancellationLimitTime;
			var dailyLimitMinutes = dailyLimit / 60;
			// Cancellation is offered only while more time remains than the map's cancellation
			// limit. Otherwise an explanatory OK-only dialog is shown.
			if(seconds > dailyLimit)
			{
				string buffer = string.Empty;
				buffer = TermDefinition.Instance.CancelBattleOrNot + "\n";
				buffer += TermDefinition.Instance.RemainingTime + " " + queue.GetRemainingTimeString(GameModel.Current.Now);
				ShowDialog(buffer, (s)=>cardModel.CancelQueueBattle(QueueId), (s)=>{});
			}
			else
			{
				string buffer = string.Empty;
				// Operation kinds 1504 and 1503 format the message with the raw limit value. Every
				// other kind gets the limit divided by 60, for example 1800 becomes 30.
				if (queue.OperationKindId == 1504)
					buffer = string.Format(TermDefinition.Instance.WarCannotCancelDispatchOnTimeLimit,dailyLimit);
				else if (queue.OperationKindId == 1503)
					buffer = string.Format(TermDefinition.Instance.WarCannotCancelDispatchOnTimeLimit,dailyLimit);
				else
					buffer = string.Format(TermDefinition.Instance.CannotCancelDispatchOnTimeLimit,dailyLimitMinutes);
				var button = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok ,(f)=>{GameModel.Current.CloseDialog();}, null);
				GameModel.Current.ShowDialog(buffer, button, null);
			}
		}
	}

	/// <summary>
	/// Re-evaluates the buttons each time the row becomes active again, because OnDisable hides
	/// them.
	/// </summary>
	private void OnEnable()
	{
		this.SetCancelButton();
		this.SetReturnTroopsNowButton();
	}

	private void OnDisable()
	{
		if(cancelButton != null){
			Utility.SetActiveRecursively(cancelButton.gameObject, false);
		}

		if(returnTroopsNowButton != null) {
			Utility.SetActiveRecursively(returnTroopsNowButton.gameObject, false);
		}
	}

	/// <summary>
	/// 召還ボタン有効化
	/// </summary>
	private void SetCancelButton()
	{
		if(cardModel == null) {
			return;
		}

		var isActive = false;
		// A missing queue only disables input on the cancel button; its active state is left as it
		// was.
		var queue = cardModel.BattleQueue.GetById(QueueId);
		if(queue == null){
			cancelButton.controlIsEnabled = false;
		}
		else{
			// Shown only when ReloadTime is not positive and the queue reports itself cancelable.
			// The click handler is wired only in that case.
			isActive = !(queue.ReloadTime > 0) && queue.IsCancelable();
		
			if(isActive){
				cancelButton.data = queue.QueueId;
				cancelButton.SetInputDelegate(OnClickedCancelButton);
			}
			Utility.SetActiveRecursively(cancelButton.gameObject, isActive);
		}
	}

	/// <summary>
	/// Only toggles a button that ShowReturnTroopsNowButton has already created; this method never
	/// creates one.
	/// </summary>
	private void SetReturnTroopsNowButton()
	{
		if(cardModel == null || cardModel.BattleQueue == null) {
			return;
		}

		var queue = cardModel.BattleQueue.GetById(QueueId);
		if(queue != null && returnTroopsNowButton != null) {
			Utility.SetActiveRecursively(returnTroopsNowButton.gameObject, queue.CanReturnNow());
		}
	}

	private void OnClickedReturnTroopsNowButton(ref EZGUI.POINTER_INFO ptr)
	{
		if(ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.RELEASE) {
			// The charge-item master is read inside the completion callback, so it is loaded
			// before lookup. ReturnTroopsNow runs only if the confirm dialog accepts.
			GameModel.Current.Master.AwaitChargeItems().OnComplete(t => {
				var chargeItemMaster = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_IMMEDIATE_RETURN);
				GameModel.Current.ChargeItemPopupController.ShowUnitReturnNowConfirmDialog(chargeItemMaster, () => {
					cardModel.ReturnTroopsNow(QueueId);
				});
			});
		}
	}

	private void ShowReturnTroopsNowButton(bool isUnitReturn)
	{
		// Captures the layout position once, so the -68 shift below can be undone later.
		if(defaultActionTextLoc == Vector3.zero) {
			defaultActionTextLoc = new Vector3(actionText.transform.localPosition.x, actionText.transform.localPosition.y, actionText.transform.localPosition.z);
		}

		GameModel.Current.Master.AwaitChargeItems().OnComplete(t => {
			var chargeItemMaster = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_IMMEDIATE_RETURN);
			var isActive = isUnitReturn && chargeItemMaster != null && chargeItemMaster.IsSold;

			// The WarMap scene never shows the return-now button.
			if(Application.loadedLevelName == "WarMap") {
				isActive = false;
			}
		
			if(isActive) {
				// Created lazily and parented to this row at a fixed offset. Later calls reuse it
				// instead of instantiating a duplicate.
				if(!returnTroopsNowButton) {
					returnTroopsNowButton = Instantiate(returnTroopsNowButtonPrefab) as EZGUI.UIButton;
					returnTroopsNowButton.transform.parent = transform;
					returnTroopsNowButton.transform.localPosition = new Vector3(-95f, 17f, -0.2f);
					returnTroopsNowButton.SetSize(57f, 32f);
					returnTroopsNowButton.Text = TermDefinition.Instance.ReturnTroopsNow;
					returnTroopsNowButton.GetComponent<EZGUI.UIButton>().SetInputDelegate(OnClickedReturnTroopsNowButton);
				}
				actionText.transform.localPosition = new Vector3(-68f, 17f, actionText.transform.localPosition.z);
			}else {
				// When the button is not wanted, the text is restored and any existing button is
				// destroyed. The field is cleared so a later call can create a fresh one.
				actionText.transform.localPosition = defaultActionTextLoc;
				if(returnTroopsNowButton) {
					Destroy(returnTroopsNowButton.gameObject);
					returnTroopsNowButton = null;
				}
			}
		});
	}

	private void ShowDialog(string message, Action<string> onOk, Action<string> onCancel)
	{
		// Both buttons close the dialog before running their callback, so a callback may open
		// another dialog.
		Action<string, Action<string>> close = (s, action)=>
		{
			GameModel.Current.CloseDialog();
			action(s);
		};
		var buttonYes = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept ,(s)=>{close(s, onOk);}, null);
		var buttonNo = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline,(s)=>{close(s, onCancel);}, null);
		GameModel.Current.ShowDialog(message, buttonYes, buttonNo);
	}

	#endregion

	#region set

	private string GetColorTag(QueueBattle queue)
	{
		var tag = string.Empty;
		// Attack kinds are tagged by dispatch direction. Reinforcement and return have fixed tags,
		// and anything unmatched gets an empty prefix.
		switch((QueueOperationKind)queue.OperationKindId) {
			case QueueOperationKind.Attack:
			case QueueOperationKind.WarAttack:
				switch(queue.DispatchState) {
					case DispatchState.Myself:
					case DispatchState.Alliance:
					case DispatchState.Friend:
					case DispatchState.Legion:
						tag = offenseColorTag;
						break;
					case DispatchState.EnemyAttack:
					case DispatchState.FriendAttack:
					case DispatchState.AntagonistAttack:
						tag = defenseColorTag;
						break;
				}
				break;
			case QueueOperationKind.ReInforcement:
			case QueueOperationKind.WarReInforcement:
				tag = aidColorTag;
				break;
			case QueueOperationKind.UnitReturn:
			case QueueOperationKind.WarUnitReturn:
				tag = returnTag;
				break;
		}

		return tag;
	}

	public void SetQueueItem(QueueBattle queue, int unitNo)
	{
		// QueueId must be set first, because SetCancelButton looks the queue up by this id.
		QueueId = queue.QueueId;
		SetQueueDetails(queue, unitNo);
		ChangeColor(queue);
		SetCancelButton();
		SetLongPressDelegate(queue);
	}

	private void SetQueueDetails(QueueBattle queue, int unitNo)
	{
		string legionSymbolMark = string.Empty;
		// Legion markers appear only in legion-colour worlds. Enemy rows with a legion get a
		// symbol, and the player's own rows get the own label.
		if(GameModel.Current.World.IsLegionSymbolColor) {
			if(queue.DispatchState.IsEnemy()) {
				if(queue.LegionId != null) {
					// The legion id is one-based: LegionId 2 selects Constants.LegionSymbol[1].
					legionSymbolMark = string.Format("({0}{1})", Constants.LegionSymbol[(queue.LegionId.Value - 1)], TermDefinition.Instance.Legion);
				}
			} else if(queue.DispatchState == DispatchState.Myself) {
				legionSymbolMark = "("+TermDefinition.Instance.Own+")";
			}
		}

		actionText.Text = GetColorTag(queue) + queue.DispatchStateText + legionSymbolMark;
		this.arrow.SetUVs(this.rightArrowUVs);

		ShowReturnTroopsNowButton(queue.CanReturnNow());

		fromButton.Text = "(" + queue.FromX + "," + queue.FromY + ")";
		// The button carries its tile as data, which OnMoveTargetTile reads back on release.
		fromButton.data = new Solleren.TSS.Models.Point(queue.FromX, queue.FromY);
		fromButton.SetInputDelegate(OnMoveTargetTile);

		toButton.Text = "(" + queue.TargetX + "," + queue.TargetY + ")";
		toButton.data = new Solleren.TSS.Models.Point(queue.TargetX, queue.TargetY);
		toButton.SetInputDelegate(OnMoveTargetTile);
		toButton.controlIsEnabled = true;
		// The unit number label appears only on the player's own dispatches.
		unitText.Text = queue.DispatchState == DispatchState.Myself ?  TermDefinition.Instance.Unit + unitNo : string.Empty;
	}

	private void OnMoveTargetTile(ref EZGUI.POINTER_INFO ptr)
	{
		if(ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			// The Point is read from whichever of the from or to buttons was released.
			var position = ((Solleren.TSS.Models.Point)ptr.targetObj.gameObject.GetComponent<EZGUI.UIButton>().data);
			if(mapController != null) {
				mapController.MapModel.CurrentTilePoint = position;
				// The camera target is offset from the tile: tile (10,20) centres the camera on
				// (12,21).
				var founc = new Solleren.TSS.Models.Point(position.X + 2, position.Y + 1);
				mapController.SetCameraPosition(founc);

				// Assumes a MapWholeView object exists in the scene and makes the selected tile
				// blink there.
				var mapView = GameObject.Find("MapWholeView").GetComponent<MapWholeView>();
				mapView.SetBlinkFrame(position);
			}else {
				// Outside a map scene, the tile is stored on the world map and the Map scene is
				// loaded.
				GameModel.Current.WorldMap.CurrentTilePoint = position;
				GameModel.Current.SceneChanger.Change("Map");
			}
		}
	}

	public void ChangeColor(QueueBattle queue)
	{
		// In legion-colour worlds only LegionId 1 to 4 recolour the row. Any other id, or none,
		// leaves the previous colour, and the dispatch-state colours are skipped.
		if(GameModel.Current.World.IsLegionSymbolColor)
		{
			if(queue.LegionId != null)
			{
				switch(queue.LegionId.Value)
				{
					case 1:
						background.SetColor(friendQueueColor);
						break;
					case 2:
						background.SetColor(enemyAttackQueueColor);
						break;
					case 3:
						background.SetColor(myselfQueueColor);
						break;
					case 4:
						background.SetColor(allianceQueueColor);
						break;
				}
			}
			return;
		}
		switch(queue.DispatchState)
		{
			case DispatchState.Myself:
				background.SetColor(myselfQueueColor);
				break;
			case DispatchState.Alliance:
				background.SetColor(allianceQueueColor);
				break;
			case DispatchState.EnemyAttack:
				background.SetColor(enemyAttackQueueColor);
				break;
			case DispatchState.FriendAttack:
				background.SetColor(friendAttackQueueColor);
				break;
			case DispatchState.AntagonistAttack:
				background.SetColor(antagonistAttackQueueColor);
				break;
			case DispatchState.Friend:
			case DispatchState.Legion:
				background.SetColor(friendQueueColor);
				break;
		}}

	private void SetLongPressDelegate(QueueBattle queue)
	{
		// Works only if the prefab carries a long-press listener. The callback captures this queue
		// object, not QueueId.
		var longPressHandler = gameObject.GetComponent<LongPressEventListenerForEZGUI>();
		if(longPressHandler) {
			longPressHandler.SetEvent(() => {
				GameModel.Current.ClipBoardController.Text = queue.TextForClipboard;
			}, 1f);
		}
	}
	#endregion
}
