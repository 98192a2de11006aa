/*
 * Shows a panel with the current world's end time and lets the player open a world-detail panel of
 * reward information or dismiss the notice until a daily cutoff. Start loads the per-world
 * dismissal times from player prefs, wires the buttons and calls RefreshView, which runs again
 * whenever the current village changes. RefreshView hides the object first, then shows it only
 * when every display check passes. Dismissing records the current time for the world, and
 * CheckDate compares against that record. Opening the reward info fetches world setting masters
 * once and caches them on GameModel before showing the detail panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.Extensions;
using Solleren.IteratorTasks;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class GameEndInformationView : GameEventDrivenBehavior
{
	[SerializeField]
	private SpriteText textLabel;

	[SerializeField]
	private SpriteText timeText;

	[SerializeField]
	private UIButton openRewardInfomationOfGameEndButton;

	[SerializeField]
	private UIButton closeButton;

	[SerializeField]
	private GameObject worldDetailPanelPrefab;

	private UIPanel panel;

	/// <summary>
	/// Maps world id to the time the player last confirmed closing this view; it is persisted under
	/// the same player-prefs key that Start reads.
	/// </summary>
	private Dictionary<int, DateTime> lastDisplayDtList;

	private WorldDetailPanelView _worldDetailPanel;

	/// <summary>
	/// Created on first access as a child panel on the primary camera, then reused.
	/// </summary>
	private WorldDetailPanelView WorldDetailPanel
	{
		get
		{
			return _worldDetailPanel ?? (_worldDetailPanel = NGUIUtility.PushFrontChildPanelToPrimaryCamera<WorldDetailPanelView>(NGUIUtility.Root, worldDetailPanelPrefab));
		}
	}

	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		model.WorldMap.Village.CurrentVillegeChanged += OnSelectedVillageChanged;
	}

	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		model.WorldMap.Village.CurrentVillegeChanged -= OnSelectedVillageChanged;
	}

	private void Start()
	{
		SetGame(GameModel.Current);
		lastDisplayDtList = PlayerPrefsUtil.GetDictionary<int, DateTime>("KeyGameEndLastDisplayDt");
		panel = GetComponent<UIPanel>();
		textLabel.Text = TermDefinition.Instance.CurrentGameEndTime;
		openRewardInfomationOfGameEndButton.Text = TermDefinition.Instance.RewardInformationOfCurrentGameEnd;
		openRewardInfomationOfGameEndButton.SetInputDelegate(OnOpenRewardInfomationOfGameEndButton);
		closeButton.SetInputDelegate(OnCloseButton);
		RefreshView();
	}

	private void OnSelectedVillageChanged(IVillage obj)
	{
		RefreshView();
	}

	private void RefreshView()
	{
		// Hidden first so that every early return below leaves the view inactive.
		Utility.SetActiveRecursively(base.gameObject, false);
		if (GameModel.Current.World == null)
		{
			CustomDebug.Log("ワールドが存在しない。");
			return;
		}
		if (!GameModel.Current.World.IsWorldEndDateVisible)
		{
			CustomDebug.Log("終了日が表示不可。");
			return;
		}
		if (GameModel.Current.WorldMap.Village.CurrentVillageId != GameModel.Current.WorldMap.Village.HomeBaseVillageId)
		{
			CustomDebug.Log("本拠地でなはい。");
			return;
		}
		if (!CheckDate())
		{
			CustomDebug.Log("表示日時に達していない。");
			return;
		}
		timeText.Text = GameModel.Current.WorldEndDate.ToString("yyyy/MM/dd HH:mm:ss");
		Utility.SetActiveRecursively(base.gameObject, true);
		panel.BringIn();
	}

	private void OnOpenRewardInfomationOfGameEndButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
		{
			return;
		}
		GameWorld world = GameModel.Current.World;
		int worldId = world.WorldId;
		// A null list from the world is treated as empty, so ids then holds only the current world
		// and the index is 0. With split ids [3, 5] and world 5, the concatenation [3, 5, 5]
		// becomes [3, 5] and the index is 1.
		List<int> splitUnionWorldIds = world.GetSplitUnionWorldIds() ?? new List<int>();
		List<int> ids = splitUnionWorldIds.Concat(worldId.EnumerateOnce()).Distinct().ToList();
		int currentWorldIndex = ids.FindIndex((int id) => id == worldId);
		// When the fetch reports an error, nothing is stored and no panel opens.
		if (GameModel.Current.WorldSettingMasters == null)
		{
			GetWorldSettingMaster(ids).OnComplete(delegate(Task<GetWorldSettingMasterResponse> t)
			{
				if (!t.HasError)
				{
					GameModel.Current.WorldSettingMasters = t.Result.WorldSettingMasters;
					ShowWorldDetailPanel(currentWorldIndex);
				}
			});
		}
		else
		{
			ShowWorldDetailPanel(currentWorldIndex);
		}
	}

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.ConfirmDialogTitleOfCloseGameEndTimeView + "\n\n[#FF3C3C]" + TermDefinition.Instance.ConfirmDialogLetterBodyOfCloseGameEndTimeView + "[#24162A]", null, delegate
			{
				panel.Dismiss();
				// Stored per world id, so dismissing in one world does not hide the notice in
				// another.
				lastDisplayDtList[GameModel.Current.World.WorldId] = GameModel.Current.Now;
				PlayerPrefsUtil.SetDictionary("KeyGameEndLastDisplayDt", lastDisplayDtList);
			});
		}
	}

	private void ShowWorldDetailPanel(int currentWorldIndex)
	{
		WorldDetailPanel.Initialize(GameModel.Current.WorldSettingMasters, currentWorldIndex);
		WorldDetailPanel.Open(delegate
		{
			NGUIRoot.Instance.RefreshEZGUIColliders(true);
		});
		NGUIRoot.Instance.RefreshEZGUIColliders(true);
	}

	private Task<GetWorldSettingMasterResponse> GetWorldSettingMaster(IEnumerable<int> worldIds)
	{
		// The current HTML base URL is reset for this request and restored right after the task is
		// started, before it completes.
		string hostURL = GameModel.Current.HtmlBaseURL;
		GameModel.Current.ResetHtmlAndAPIBaseURL();
		GameModel.Current.IndicatorController.BeginIndicator();
		// The indicator ends in OnComplete, whether or not the request succeeds.
		Task<GetWorldSettingMasterResponse> task = GameModel.Current.Api.GetWorldSettingMasterAsync(worldIds).OnComplete(delegate
		{
			GameModel.Current.IndicatorController.EndIndicator();
		});
		GameModel.Current.StartTask(task);
		GameModel.Current.HtmlBaseURL = hostURL;
		return task;
	}

	/// <summary>
	/// Returns true once the next 04:00 after the last dismissal has been reached. Dismissed at
	/// 02:00 on day D, the cutoff is 04:00 on D, while a dismissal at 10:00 on D gives 04:00 on
	/// D+1. With no record, the date stays DateTime.MinValue, so the cutoff is far in the past and
	/// the view shows.
	/// </summary>
	private bool CheckDate()
	{
		DateTime date = DateTime.MinValue;
		if (lastDisplayDtList.ContainsKey(GameModel.Current.World.WorldId))
		{
			lastDisplayDtList.TryGetValue(GameModel.Current.World.WorldId, out date);
		}
		if (date.Hour >= 4)
		{
			date = date.AddDays(1.0);
		}
		DateTime baseTime = new DateTime(date.Year, date.Month, date.Day, 4, 0, 0);
		if (GameModel.Current.Now < baseTime)
		{
			return false;
		}
		return true;
	}
}
