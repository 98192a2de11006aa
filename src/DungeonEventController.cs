/*
 * Receives the dungeon top view's events and routes them. Area dungeons lead to scene changes,
 * while normal dungeons open overlay panels that are created on first use and kept in fields for
 * reuse. Choosing a hunt time opens the troop panel, and a completed dispatch dismisses the time
 * panel and refreshes the tutorial. Report dialogs come from the model's report queue, and
 * reportDialog remembers which one the next and close handlers must dismiss. The time reduction
 * flow takes a snapshot of the remaining times, sends the request, and builds a before and after
 * summary from the response.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.ViewModels;
using EZGUI;

public class DungeonEventController : IDungeonViewEvent
{
	public DungeonTopView View { get; private set; }
	/// <summary>
	/// The panel and report view fields start null and are filled lazily. Unity's overloaded bool
	/// test also treats a destroyed object as missing, so a panel destroyed with its scene is
	/// recreated on next use.
	/// </summary>
	private HuntTimeSelectionView huntTimePanel;
	private DungeonUnitSelectionView unitPanel;
	private DungeonReportView goalReportView;
	private DungeonReportView normalReportView;
	/// <summary>
	/// Holds whichever report panel was last brought in. Both report handlers dismiss this one, so
	/// it must be set before either handler can fire.
	/// </summary>
	private UIPanel reportDialog;
	private DungeonController controller;

	public DungeonEventController(DungeonController controller)
	{
		this.controller = controller;
		// The view is created and given this instance as its event sink here, so View is usable as
		// soon as construction returns.
		View = NGUIRoot.InstantiateGetComponent<DungeonTopView>("NGUI/Dungeon/DungeonTop");
		View.Initialize(this);
	}

	public void OnShowHuntPanel(IDungeonData data)
	{
		// Area dungeons skip the overlay entirely: the selection is stored on the model and a
		// separate scene takes over.
		if (data is AreaDungeon)
		{
			GameModel.Current.Dungeon.SelectAreaDungeon(data.DungeonId);
			GameModel.Current.SceneChanger.Change("AreaDungeon");
			return;
		}
		// The tutorial handler is subscribed only when the panel is created, so reopening the
		// panel does not add a second subscription.
		if (!huntTimePanel)
		{
			huntTimePanel = EZGUIOverlayCamera.InstantiateGetComponent<HuntTimeSelectionView>("Dungeon/Prefabs/HuntTimeSelectionPanel", true);
			Utility.ChangeLayersRecursively(huntTimePanel.transform, 10);
			huntTimePanel.DungeonEntryTutorialChanged += controller.TutorialController.OnTutorialIndexChanged;
		}
		// Any data that is not an area dungeon is cast to Dungeon here; another implementation of
		// IDungeonData would throw InvalidCastException.
		huntTimePanel.Initialize((Dungeon)data, this);
		huntTimePanel.GetComponent<UIPanel>().BringIn();
	}

	public void OnShowRewardList(IDungeonData data)
	{
		GameModel.Current.WebViewController.Close ();
		// Only the reward page path differs between the two kinds; the dungeon id and the scene
		// change are the same for both.
		if (data is AreaDungeon)
		{
			GameModel.Current.HtmlData.DungeonRewardPhpPath = "/dungeon/floor_reward";
		}
		else
		{
			GameModel.Current.HtmlData.DungeonRewardPhpPath = "/dungeon/limited_info";
		}
		GameModel.Current.HtmlData.DungeonIdForReward = data.DungeonId;
		GameModel.Current.SceneChanger.Change("DungeonRewards");
	}

	public void OnShowDungeonAllianceInfo()
	{
		GameModel.Current.SceneChanger.Change("DungeonAllianceInfo");
	}

	public void OnShowTroopPanel(Dungeon dungeon, HuntDetail hunt)
	{
		// isNew limits the one-time setup (normal-dungeon initialization and the tutorial
		// subscription) to a freshly created panel, while the per-dungeon refresh below runs every
		// time.
		bool isNew = false;
		if(!unitPanel)
		{
			unitPanel = EZGUIOverlayCamera.InstantiateGetComponent<DungeonUnitSelectionView>("Dungeon/Prefabs/SidePanel/DungeonUnitSelectionPanel", true);
			unitPanel.transform.localPosition = new Vector3(0f, 0f, -5f);
			Utility.ChangeLayersRecursively(unitPanel.transform, 10);

			isNew = true;
		}
		var view = unitPanel.GetComponent<DungeonUnitSelectionView>();
		if(isNew)
		{
			view.InitializeForNormalDungeon(GameModel.Current);
			view.DungeonEntryTutorialChanged += controller.TutorialController.OnTutorialIndexChanged;
		}

		// If the hunt time panel was never created, a null callback is passed, and changes in unit
		// selection do not update the time selection tutorial.
		Action selectedUnitsChangeCallback = (huntTimePanel == null) ? null : huntTimePanel.GetComponent<HuntTimeSelectionView>().UpdateTutorial;

		view.RefreshViewForNormalDungeon(dungeon, hunt, selectedUnitsChangeCallback);
		view.Reload();
		unitPanel.GetComponent<UIBistateInteractivePanel>().BringIn();
	}

	public void OnCancelHunt(IDungeonData data)
	{
		// Area dungeons cannot be cancelled here, and the call returns without doing anything.
		if (data is AreaDungeon)
		{
			return;
		}
		Dungeon dungeon = (Dungeon)data;
		// The cancel request runs only from the accept callback, so declining leaves the queue
		// unchanged.
		GameModel.Current.Dialog.ShowAcceptDeclineDialog(string.Format(TermDefinition.Instance.WantToCancelHunt, dungeon.DungeonName), () =>
		{
			GameModel.Current.Dungeon.CancelQueueDungeon(dungeon);
		});
	}

	public void OnDispatchCompleted(int huntingUnitNum, int huntingUnitMaxNum)
	{
		if (huntTimePanel != null)
		{
			UIPanel panel = huntTimePanel.GetComponent<UIPanel>();
			if (panel)
			{
				panel.Dismiss();
			}
		}
		controller.TutorialController.UpdateTutorial();
	}

	public void OnShowReport(DungeonReport report)
	{
		CustomDebug.Log("OnShowReport: " + report.DungeonReportId, "#00ff00");

		// Goal and normal reports use different prefabs but the same view type, and each is
		// created once and reused.
		if (report.IsGoal)
		{
			if (!this.goalReportView)
			{
				this.goalReportView = EZGUIOverlayCamera.InstantiateGetComponent<DungeonReportView>("Dungeon/Prefabs/GoalReportPanel", true);
			}
			reportDialog = this.goalReportView.GetComponent<UIPanel>();
		}
		else
		{
			if (!normalReportView)
			{
				normalReportView = EZGUIOverlayCamera.InstantiateGetComponent<DungeonReportView>("Dungeon/Prefabs/NormalReportPanel", true);
			}
			reportDialog = normalReportView.GetComponent<UIPanel>();
		}
		reportDialog.BringIn();
		DungeonReportView view = reportDialog.GetComponent<DungeonReportView>();
		// The same report views are reused, so earlier onNext and onClose handlers are removed
		// before they are added again.
		SetReportViewButtonDelegate(view);
		view.Initialize(controller.Model.Card, DungeonReportView.ReportType.NormalDungeon, controller.GetCurrentSceneName(), controller.CanTapChangeSceneButton());
		view.RefreshView(report);
	}

	private void SetReportViewButtonDelegate(DungeonReportView reportView)
	{
		// Removing a handler that is not subscribed does nothing, so this pairing also works for a
		// freshly created view.
		reportView.onNext -= OnReportDialogNext;
		reportView.onClose -= OnReportDialogClose;
		reportView.onNext += OnReportDialogNext;
		reportView.onClose += OnReportDialogClose;
	}

	private void OnReportDialogNext()
	{
		CustomDebug.Log("OnReportDialogNext", "#00ff00");
		// Next removes only the shown report from the model's queue and dismisses the dialog at
		// once.
		controller.Model.DequeueDungeonReport();

		this.reportDialog.Dismiss();
		controller.IsReportVisible = false;
		controller.TutorialController.UpdateDungeonTutorialCompleted();
	}

	private void OnReportDialogClose()
	{
		CustomDebug.Log("OnReportDialogClose", "#00ff00");
		// Close clears every queued report and dismisses only in that call's callback, so the
		// dialog stays up until clearing finishes.
		controller.Model.ClearDungeonReports(() =>
		{
			this.reportDialog.Dismiss();
			controller.IsReportVisible = false;
			controller.TutorialController.UpdateDungeonTutorialCompleted();
		});
	}

	public void OnChatOpen()
	{
		// The top view stays hidden until OnChatClose shows it again, so the two calls must be
		// paired.
		View.gameObject.SetActive(false);
	}

	public void OnChatClose()
	{
		View.gameObject.SetActive(true);
	}

	public void OnShowReduceTimePanel(IDungeonData data)
	{
		// The data argument is not used, and the confirmation covers the running queues as a
		// whole.
		GameModel.Current.ChargeItemPopupController.ShowDungeonReduceTimeConfirmDialog(this.OnReduceTimeAcceptAction);
	}

	private void OnReduceTimeAcceptAction()
	{
		GameModel.Current.CloseDialog();
		GameModel.Current.IndicatorController.BeginIndicator();


		// Remaining times are captured before the request so the summary can compare them with the
		// queues returned in the response. If two queues share a dungeon id, the first one's time
		// is kept.
		var copyRemainingTime = new Dictionary<int, TimeSpan>();
		// 現在の実行中のキューのみをコピー
		foreach(QueueDungeon queue in controller.Model.Queues)
		{
			if(copyRemainingTime.ContainsKey(queue.DungeonId) == false)
			{
				copyRemainingTime.Add(queue.DungeonId, queue.GetRemainingTime(GameModel.Current.Now));
			}
		}

		// The indicator ends whatever the outcome. On an error no dialog is shown.
		controller.Model.RequestReduceTimeHunt().OnComplete(t =>
		{
			GameModel.Current.IndicatorController.EndIndicator();

			if (t.Error == null)
			{
				string acceptMsg = " [#FF3C3C]" + TermDefinition.Instance.ReduceDungeonTimeSuccessMessage + " ";
				//dungeonid指定で返ってくるので、それに基づいて状態のメッセージを組み立てる
				//微妙にdoubleが介在するものなので、31秒のようなものを足切りする
				string queuesAnnouncementString = "[#24162A]" + TermDefinition.Instance.HuntingDungeon + "\n" + this.GetReduceTimeQueueResultMessage(copyRemainingTime, t.Result.DungeonQueues);

				string ticketHaveString = string.Empty;
				// A non-null coupon in the result is treated as payment by ticket, and the
				// remaining ticket count is shown. Otherwise the line shows current CP plus the
				// item price, an arrow, then current CP: Cp 900 and price 100 give 1000, then 900.
				if (t.Result.UserCoupon != null)
				{
					int couponNum = GameModel.Current.User.UserCoupon.RelatedItemNum(controller.ReduceTimeChargeItemMaster.ChargeItemId);
					ticketHaveString = string.Format(TermDefinition.Instance.PossessionItemNumFormat, couponNum);
				}
				else
				{
					int leftCP = GameModel.Current.User.UserPoint.Cp + controller.ReduceTimeChargeItemMaster.Price;
					ticketHaveString = TermDefinition.Instance.CurrentCP + " " + leftCP + TermDefinition.Instance.RightArrow + GameModel.Current.User.UserPoint.Cp;
				}
				GameModel.Current.ShowDialog(acceptMsg + "\n\n" + queuesAnnouncementString + "\n[#24162A]" + ticketHaveString,
												new CommonDialogWindow.ButtonStruct(
													TermDefinition.Instance.Close,
													(string ff) =>
													{
														GameModel.Current.CloseDialog();
													},
													null
												),
												null,
												CommonDialogWindow.DialogSize.Wide
											);
			}
		});
	}

	private string GetReduceTimeQueueResultMessage(Dictionary<int, TimeSpan> copyRemainingTime, List<QueueDungeon> queues)
	{
		string queuesAnnouncementString = string.Empty;
		// Looping over DungeonList makes the lines follow the dungeon list order rather than the
		// response order. A dungeon is skipped if the response has no queue for it, or if its
		// snapshot time is zero; TryGetValue also yields TimeSpan.Zero for a missing id.
		foreach (Dungeon dungeon in controller.Model.DungeonList)
		{
			QueueDungeon queue = queues.Find(x => x.DungeonId == dungeon.DungeonId);
			if (queue == null)
			{
				continue;
			}

			TimeSpan beforeRemainingTime = TimeSpan.Zero;
			copyRemainingTime.TryGetValue(dungeon.DungeonId, out beforeRemainingTime);

			if (beforeRemainingTime == TimeSpan.Zero)
			{
				continue;
			}

			TimeSpan afterRemainingTime = queue.GetRemainingTime(GameModel.Current.Now);
			// The saved seconds are the drop in remaining time, truncated toward zero: a time of
			// 10:00 before and 9:20 after gives 40.
			int reduceTimeSecond = (int)(beforeRemainingTime - afterRemainingTime).TotalSeconds;

			queuesAnnouncementString += this.GetQueueStateMessage(dungeon.DungeonName, dungeon.DungeonLevel, Constants.GetTimeSpanString(beforeRemainingTime), Constants.GetTimeSpanString(afterRemainingTime), Utility.GetCompletionTimeStringWithYear(GameModel.Current.Now, beforeRemainingTime), Utility.GetCompletionTimeStringWithYear(GameModel.Current.Now, afterRemainingTime), reduceTimeSecond);
		}

		return queuesAnnouncementString;
	}

	private string GetQueueStateMessage(string dungeonName, int dungeonLevel, string beforeRemainingTime, string afterRemainingTime, string beforeCompletionTime, string afterCompletionTime, int reduceTimeSecond)
	{
		string ret = string.Empty;

		// A saving of 30 seconds or less is reported as ineffective, so 30 gives the short line
		// and 31 gives the full before and after line.
		if (reduceTimeSecond > 30)
		{
			ret = string.Format(TermDefinition.Instance.ReduceDungeonTimeQueueState + "\n", dungeonName, dungeonLevel, beforeRemainingTime, afterRemainingTime, "-" + Constants.GetTimeSpanString(TimeSpan.FromSeconds(reduceTimeSecond)), beforeCompletionTime, afterCompletionTime);
		}
		else
		{
			ret = string.Format(TermDefinition.Instance.ReduceDungeonTimeIneffectiveQueueState + "\n", dungeonName, dungeonLevel);
		}

		return ret;
	}
}
