/*
 * Shows the pending territory queue entry, such as a level-up, conversion or removal, for the
 * village on the tile open in the detail view. Begin stores the detail view, map controller and
 * tile controller, takes the view model from the tile controller, wires the cancel button and
 * subscribes to the game model. It then shows or hides the panel depending on whether an entry
 * exists. Territory queue events show the panel on Add and hide it on Remove for this village's
 * entry. The stored queue entry drives the per-frame refresh of the remaining time until Dismiss
 * clears it.
 */
using System.Collections.Generic;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Map;
using UnityEngine;

public class QueueTerritoryView : GameEventDrivenBehavior
{
	[SerializeField]
	private EZGUI.SpriteText remainingTerritoryText = null;
	[SerializeField]
	private EZGUI.SpriteText remainingQueueTimeText = null;

	[SerializeField]
	private EZGUI.SpriteText completionTerritoryText = null;

	[SerializeField]
	private EZGUI.SpriteText completionQueueTimeText = null;

	[SerializeField]
	private EZGUI.UIButton cancelButton;

	/// <summary>
	/// This field is non-null only between SetQueue and Dismiss; Update reads it every frame.
	/// </summary>
	private QueueTerritory queue;

	private TileOutlineAndDetailController controller;
	private MapTileDetailView mapTileDetailView;
	private MapTileDetailViewModel viewModel;
	private MapControllerBase mapController;

	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		model.WorldMap.TerritoryQueue.Updated += this.Updated;
	}

	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		model.WorldMap.TerritoryQueue.Updated -= this.Updated;
	}

	/// <summary>
	/// Updated and the cancel handler read viewModel, controller and mapController, so Begin must
	/// run before either can fire. The view model is taken from the controller before Initialize
	/// reads it.
	/// </summary>
	public void Begin(MapTileDetailView mapTileDetailView, MapControllerBase mapController, TileOutlineAndDetailController controller)
	{
		this.mapTileDetailView = mapTileDetailView;
		this.mapController = mapController;
		this.controller = controller;
		this.viewModel = this.controller.ViewModel;
		this.cancelButton.SetInputDelegate(OnTouchCancel);
		SetGame(GameModel.Current);
		this.Initialize();
	}

	void Initialize() 
	{
		// A tile without Detail, or a village without a queue entry, hides the panel.
		if (this.viewModel != null && this.viewModel.MapTile.Detail != null)
		{
			var queue = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(this.viewModel.MapTile.Detail.SimpleVillage.VillageId);

			if (queue != null)
			{
				this.Show(queue);
			}
			else
			{
				this.Dismiss();
			}
		}
		else 
		{
			this.Dismiss();
		}
	}
		
	void Updated(QueueUpdateType type, IEnumerable<QueueTerritory> items)
	{
		// Events are ignored while the parent is inactive, so an entry added during that time
		// appears only when Begin runs Initialize again.
		if (!Utility.IsActive(this.transform.parent.gameObject))
		{
			return;
		}

		var mapTile = viewModel.MapTile;
		var detail = mapTile.Detail;
		var queue = (QueueTerritory)null;

		if (detail != null)
		{
			// Only the first entry in the batch that belongs to this tile's village is used;
			// entries for other villages are ignored.
			foreach (var q in items)
			{
				if (q.VillageId == detail.SimpleVillage.VillageId)
				{
					queue = q;
					break;
				}
			}
		}

		if (queue == null)
		{
			return;
		}

		if (this.viewModel != null && this.viewModel.MapTile.Detail != null)
		{
			if (this.viewModel.MapTile.Detail.SimpleVillage.VillageId == queue.VillageId)
			{
				// Add shows the entry and Remove hides the panel; any other update type leaves the
				// panel unchanged.
				switch (type)
				{
					case QueueUpdateType.Add:
						{
							if (queue != null)
							{
								this.Show(queue);
							}
						}
						break;

					case QueueUpdateType.Remove:
						{
							if (queue != null)
							{
								this.Dismiss();
							}
						}
						break;
				}
			}
		}
	}

	void Update()
	{
		if (queue != null)
		{
			// The remaining time is recomputed against GameModel.Current.Now on every frame while
			// an entry is held.
			this.remainingQueueTimeText.Text = queue.GetRemainingTimeString(GameModel.Current.Now);
		}
	}

	void OnTouchCancel(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Only a tap starts the cancel. When the controller's callback runs, the queue is
			// removed from the map model by village ID, the detail buttons are rechecked with no
			// queue, the dialog closes and the panel hides.
			this.controller.CancelTerritoryQueue((t) =>
				{
					this.mapController.MapModel.CancelQueue(viewModel.MapTile.Detail.SimpleVillage.VillageId);
					this.mapTileDetailView.CheckButtonsDisable(null);
					Solleren.TSS.Models.GameModel.Current.CloseDialog();
					this.Dismiss();
				});
		}
	}

	void SetQueue(QueueTerritory queue)
	{
		this.queue = queue;

		// Kinds are paired onto shared captions. A kind not listed here keeps whatever caption
		// text was set before.
		switch ((QueueOperationKind)queue.OperationKindId)
		{
			case QueueOperationKind.LevelUp:
				{
					this.remainingTerritoryText.Text = TermDefinition.Instance.LevelUpRemainingTime;
					this.completionTerritoryText.Text = TermDefinition.Instance.LevelUpCompletionTime;
				}
				break;

			case QueueOperationKind.TerritoryToVillage:
				{
					this.remainingTerritoryText.Text = TermDefinition.Instance.TerritoryToVillageRemainingTime;
					this.completionTerritoryText.Text = TermDefinition.Instance.ToVillageCompletionTime;
				}
				break;

			case QueueOperationKind.VillageToTerritory:
			case QueueOperationKind.VillageToTerritoryByLegionMaster:
				{
					this.remainingTerritoryText.Text = TermDefinition.Instance.VillageToTerritoryRemainingTime;
					this.completionTerritoryText.Text = TermDefinition.Instance.ToTerritoryCompletionTime;
				}
				break;

			case QueueOperationKind.RemoveTerritory:
			case QueueOperationKind.RemoveTerritoryByAlliancePost:
				{
					this.remainingTerritoryText.Text = TermDefinition.Instance.VillageDestructionRemainingTime;
					this.completionTerritoryText.Text = TermDefinition.Instance.DestructionCompletionTime;
				}
				break;	
		}
			
		this.remainingQueueTimeText.Text = queue.GetRemainingTimeString(GameModel.Current.Now);
		// The completion time is the entry's ReserveDate, formatted with its year.
		this.completionQueueTimeText.Text = Utility.DateTimeParseWithYear(queue.ReserveDate);
	}

	void Show(Solleren.TSS.RPC.QueueTerritory queue)
	{
		// The texts are filled before the panel is activated, and the detail view gets the entry
		// so it can adjust its buttons.
		this.SetQueue(queue);
		Utility.SetActiveRecursively(this.gameObject, true);
		this.SetCancelButtonEnable(queue);
		this.mapTileDetailView.CheckButtonsDisable(queue);
	}

	private void SetCancelButtonEnable(QueueTerritory queue)
	{
		if (CanShowCancelButton(queue))
		{
			this.cancelButton.Hide(false);
		}
		else
		{
			this.cancelButton.Hide(true);
		}
	}

	private bool CanShowCancelButton(QueueTerritory queue)
	{
		var userId = GameModel.Current.User.SimpleUser.UserId;
		// A kind not listed in the switch leaves the button visible.
		var canShow = true;

		switch (queue.OperationKindId)
		{
			case (int)QueueOperationKind.LevelUp:
			case (int)QueueOperationKind.TerritoryToVillage:
			case (int)QueueOperationKind.RemoveTerritory:
			case (int)QueueOperationKind.VillageToTerritory:
				{
					// For these kinds, only the owner of the village sees the button.
					canShow = (userId == viewModel.MapTile.Detail.SimpleVillage.User.UserId);
				}
				break;

			case (int)QueueOperationKind.VillageToTerritoryByLegionMaster:
			case (int)QueueOperationKind.RemoveTerritoryByAlliancePost:
				{
					// Because && binds tighter than ||, this reads as (non-owner with the matching
					// authority) or owner. For example, a non-owner on
					// RemoveTerritoryByAlliancePost sees the button only with
					// HasRemoveTerritoryAuthorization.
					canShow = (userId != viewModel.MapTile.Detail.SimpleVillage.User.UserId && CanCancelQueueTerritoryByAlliancePost(queue.OperationKindId) || userId == viewModel.MapTile.Detail.SimpleVillage.User.UserId);
				}
				break;
		}

		return canShow;
	}

	private bool CanCancelQueueTerritoryByAlliancePost(int kindId)
	{
		var canDo = false;
		var operation = (QueueOperationKind)kindId;

		// Each alliance-level kind maps to its own authority flag; every other kind gives false.
		switch (operation)
		{
			case QueueOperationKind.RemoveTerritoryByAlliancePost:
				canDo = GameModel.Current.User.HasRemoveTerritoryAuthorization;
				break;

			case QueueOperationKind.VillageToTerritoryByLegionMaster:
				canDo = GameModel.Current.User.IsLegionLeader;
				break;

			default:
				canDo = false;
				break;
		}

		return canDo;
	}

	public void Dismiss()
	{ 
		// Clearing the entry stops Update from rewriting the remaining time while the panel is
		// hidden.
		this.queue = null;
        Utility.SetActiveRecursively(this.gameObject, false);
    }
}
