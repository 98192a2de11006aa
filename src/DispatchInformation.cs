/*
 * Shows the status of one dispatched unit: a label refreshed every frame with its move type and
 * remaining battle-queue time, plus action buttons chosen by move type. Initialize has to run
 * first; it wires the buttons and subscribes to unit-set updates, with the unsubscription
 * registered through AddDisposable. SetData decides which buttons appear and restarts the label
 * coroutine, and OnUnitUpdated redisplays or hides the panel when units change. The button
 * handlers switch on the move type again and open confirmation dialogs, whose Accept buttons call
 * card model operations such as ReturnReinforce, ReturnTroopsNow or CancelQueueBattle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EZGUI;
using Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.Infrastructure;
using Solleren.IteratorTasks;

public class DispatchInformation : EventDrivenBehavior
{
	[SerializeField]
	private UIButton operationButton;
	[SerializeField]
	private UIButton subOperationButton;
	[SerializeField]
	private UIButton purchaseOperationButton;
	[SerializeField]
	private SpriteText spriteText;
	[SerializeField]
	private Vector3 textLocalPositionWithButton = new Vector3(0f, 15f, -0.1f);
	[SerializeField]
	private Vector3 textLocalPositionWithoutButton = new Vector3(0f, 0f, -0.1f);
	private readonly Vector3 centerButtonLocalPosition = new Vector3(0f, -7f, -0.1f);
	/// <summary>
	/// When both buttons show, the operation button takes leftButtonLocalPosition and the
	/// sub-operation button takes rightButtonLocalPosition.
	/// </summary>
	private readonly Vector3 leftButtonLocalPosition = new Vector3(50f, -7f, -0.1f);
	private readonly Vector3 rightButtonLocalPosition = new Vector3(-50f, -7f, -0.1f);

	private Unit currentUnit;
	private CardModelBase cardModelBase;
	/// <summary>
	/// Callback for the sub-operation button; when it is null that button is never shown.
	/// </summary>
	private Action<Point> openMap;

	public void Initialize(CardModelBase cardModel, Action<Point> openMap)
	{
		this.cardModelBase = cardModel;
		this.openMap = openMap;
		this.operationButton.SetInputDelegate(this.OnOperationButton);
		this.subOperationButton.SetInputDelegate(this.OnSubOperationButton);
		// The purchase button shares OnOperationButton, which routes UnitReturn units to the
		// immediate-return dialog.
		this.purchaseOperationButton.SetInputDelegate(this.OnOperationButton);
		cardModel.Units.Updated += this.OnUnitUpdated;
		this.AddDisposable(cardModel.Units, (x => x.Updated -= this.OnUnitUpdated));
	}

	void OnUnitUpdated(EntitySet<Unit>.EntitySetUpdateType type, IEnumerable<Unit> units)
	{
		// While the panel is inactive, updates are ignored and it stays as it is until SetData is
		// called directly.
		if (!Utility.IsActiveInHierarchy(this.gameObject))
		{
			return;
		}
		// Redisplays using the updated instance that has the same UnitId; if there is no current
		// unit, or the update doesn't include it, the panel is hidden through SetData(null).
		if (currentUnit != null)
		{
			foreach (var unit in units)
			{
				if (unit != null && unit.UnitId == currentUnit.UnitId)
				{
					SetData(unit);
					return;
				}
			}
		}
		SetData(null);
	}

	/// <summary>
	/// 情報を表示します。
	/// </summary>
	public void SetData(Unit unit)
	{
		// Stops the previous label loop so that only one coroutine writes the text.
		this.StopAllCoroutines();

		currentUnit = unit;

		// Null or Stay hides the panel and returns before any coroutine starts.
		if (currentUnit == null || currentUnit.MoveType == (int)UnitSet.MoveType.Stay)
		{
			Utility.SetActive (this.gameObject, false);
			return;
		}

		Utility.SetActive(this.gameObject, true);

		this.StartCoroutine(UpdateInformation());

		switch ((UnitSet.MoveType)currentUnit.MoveType)
		{
			case UnitSet.MoveType.ReInforcement:
			case UnitSet.MoveType.Attack:
			case UnitSet.MoveType.WarReInforcement:
			case UnitSet.MoveType.WarAttack:
				Utility.SetActiveRecursively(this.operationButton.gameObject, true);
				Utility.SetActiveRecursively(this.subOperationButton.gameObject, false);
				Utility.SetActiveRecursively(this.purchaseOperationButton.gameObject, false);
				this.operationButton.Text = TermDefinition.Instance.Return;
				this.operationButton.transform.localPosition = centerButtonLocalPosition;
				this.spriteText.transform.localPosition = textLocalPositionWithButton;
				break;
			case UnitSet.MoveType.StayOther:
			case UnitSet.MoveType.WarStayOther:
				// The position button appears only when both coordinates are known and openMap was
				// supplied; its text fills PositionFormat with X and Y.
				bool subOperationButtonActive = currentUnit.X != null && currentUnit.Y != null && this.openMap != null;
				Utility.SetActiveRecursively(this.operationButton.gameObject, true);
				Utility.SetActiveRecursively(this.subOperationButton.gameObject, subOperationButtonActive);
				Utility.SetActiveRecursively(this.purchaseOperationButton.gameObject, false);
				this.operationButton.Text = TermDefinition.Instance.Return;
				if (subOperationButtonActive)
				{
					this.subOperationButton.Text = string.Format(TermDefinition.Instance.PositionFormat, currentUnit.X.Value, currentUnit.Y.Value);
					this.operationButton.transform.localPosition = leftButtonLocalPosition;
					this.subOperationButton.transform.localPosition = rightButtonLocalPosition;
				}
				else
				{
					this.operationButton.transform.localPosition = centerButtonLocalPosition;
				}
				this.spriteText.transform.localPosition = textLocalPositionWithButton;
				break;
			case UnitSet.MoveType.UnitReturn:
				Utility.SetActiveRecursively(this.operationButton.gameObject, false);
				Utility.SetActiveRecursively(this.subOperationButton.gameObject, false);
				Utility.SetActiveRecursively(this.purchaseOperationButton.gameObject, true);
				this.purchaseOperationButton.Text = TermDefinition.Instance.ReturnTroopsNow;
				this.purchaseOperationButton.transform.localPosition = centerButtonLocalPosition;
				this.spriteText.transform.localPosition = textLocalPositionWithButton;
				break;
			// Any other move type shows only the label, centred with no buttons.
			default:
				Utility.SetActiveRecursively(this.operationButton.gameObject, false);
				Utility.SetActiveRecursively(this.subOperationButton.gameObject, false);
				Utility.SetActiveRecursively(this.purchaseOperationButton.gameObject, false);
				this.spriteText.transform.localPosition = textLocalPositionWithoutButton;
				break;
		}
	}

	/// <summary>
	/// Rewrites the label once per frame until SetData stops it. The remaining-time part is
	/// appended in parentheses only while the battle queue holds an entry for the unit.
	/// </summary>
	IEnumerator UpdateInformation()
	{
		while (true)
		{
			var queue = this.cardModelBase.BattleQueue.GetByUnitID(currentUnit.UnitId);
			string label = MoveTypeLabel.GetMoveTypeString((UnitSet.MoveType)currentUnit.MoveType);
			if (queue != null)
			{
				label += " (" + TermDefinition.Instance.RemainingTime + " " + queue.GetRemainingTimeString(GameModel.Current.Now) + ")";
			}
			this.spriteText.Text = label;
			yield return new WaitForEndOfFrame();
		}
	}

	void OnOperationButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			// Only the listed move types open a dialog; any other type ignores the press.
			switch ((UnitSet.MoveType)currentUnit.MoveType)
			{
				case UnitSet.MoveType.ReInforcement:
				case UnitSet.MoveType.Attack:
				case UnitSet.MoveType.WarReInforcement:
				case UnitSet.MoveType.WarAttack:
					this.ShowCancelBattleQueueConfirmDialog();
					break;
				case UnitSet.MoveType.UnitReturn:
					this.ShowUnitReturnNowConfirmDialog();
					break;
				case UnitSet.MoveType.StayOther:
				case UnitSet.MoveType.WarStayOther:
					this.ShowReturnReinforceConfirmDialog();
					break;
			}
		}
	}

	void OnSubOperationButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			switch ((UnitSet.MoveType)currentUnit.MoveType)
			{
				case UnitSet.MoveType.StayOther:
				case UnitSet.MoveType.WarStayOther:
					// The checks are repeated at press time, because the unit's coordinates or
					// openMap may differ from when SetData ran.
					if (currentUnit.X == null || currentUnit.Y == null || this.openMap == null)
					{
						break;
					}
					this.openMap(new Point(currentUnit.X.Value, currentUnit.Y.Value));
					break;
			}
		}
	}

	void ShowReturnReinforceConfirmDialog()
	{
		var message = TermDefinition.Instance.UnitReturnConfirmMessage;
		// The id is captured when the dialog opens, so Accept acts on that unit even if SetData
		// changes currentUnit in the meantime.
		var unitId = currentUnit.UnitId;

		GameModel.Current.ShowDialog(message,
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, (s) => {
				cardModelBase.ReturnReinforce(unitId);
				GameModel.Current.CloseDialog();
			}),
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, (s) => {
				GameModel.Current.CloseDialog();
			})
		);
	}
		
	void ShowUnitReturnNowConfirmDialog()
	{
		// Waits for the charge items to load before looking up the immediate-return item.
		GameModel.Current.Master.AwaitChargeItems().OnComplete(t =>
		{
			var chargeMaster = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_IMMEDIATE_RETURN);
			GameModel.Current.ChargeItemPopupController.ShowUnitReturnNowConfirmDialog(chargeMaster, () => {
				// The queue is looked up when the purchase is confirmed, using currentUnit at that
				// time; if no entry remains, nothing is sent.
				var queue = this.cardModelBase.BattleQueue.GetByUnitID(this.currentUnit.UnitId);
				if(queue != null)
				{
					this.cardModelBase.ReturnTroopsNow(queue.QueueId); 
				}
			});
		});
	}
		
	void ShowCancelBattleQueueConfirmDialog()
	{
		// No dialog opens without a queue entry; the remaining time in the message is a snapshot
		// taken when it opens.
		var queueItem = this.cardModelBase.BattleQueue.GetByUnitID(this.currentUnit.UnitId);
		if (queueItem == null)
		{
			return;
		}

		var remainingString = TermDefinition.Instance.RemainingTime + " " +
			queueItem.GetRemainingTimeString(GameModel.Current.Now);

		var message = TermDefinition.Instance.CancelBattleOrNot + "\n" + remainingString;

		GameModel.Current.ShowDialog(message,
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, (s) => {
				// Cancels using the QueueId taken when the dialog opened, not a fresh lookup.
				this.cardModelBase.CancelQueueBattle(queueItem.QueueId);
				GameModel.Current.CloseDialog();
			}),
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, (s) => {
				GameModel.Current.CloseDialog();
			})
		);
	}
}
