/*
 * Header panel for a dungeon floor. It shows the dungeon name, the floor number and a hunted-area
 * gauge with reward partition lines. It also shows the selected area's details and countdowns for
 * the search in progress. Initialize assigns Floor, which subscribes to the floor's events and,
 * through Dungeon, to search information changes; each subscription registers its removal with
 * AddDisposable. A coroutine refreshes the countdowns once per second while the object is active.
 * It is restarted on search changes and on OnEnable, and stopped on OnDisable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.Extensions;
using Solleren.TSS.Constant;
using System;

public class DungeonHeaderWidget : EventDrivenBehavior
{
	[SerializeField]
	private UILabel dungeonNameLabel;

	[SerializeField]
	private UILabel currentFloorLabel;

	[SerializeField]
	private UILabel huntStatusLabel;

	[SerializeField]
	private UILabel areaRemainTimeLabel;

	[SerializeField]
	private UILabel routeRemainTimeLabel;

	[SerializeField]
	private UILabel huntableAreaLabel;

	[SerializeField]
	private UILabel rewardLabel;

	[SerializeField]
	private UILabel gaugeLabel;

	[SerializeField]
	private UISprite gaugeBar;

	[SerializeField]
	private UISprite gaugeFrame;

	[SerializeField]
	private GameObject gaugePartitionLine;

	[SerializeField]
	private NGUIButton cancelButton;

	private IAreaDungeonAction actionInterface;

	private AreaDungeonModel _dungeon;
	private DungeonFloorModel _floor;

	// ゲージの分岐線
	private Vector3 gaugePartitionLineStartPos = new Vector3(-120.5f, -0.5f, 0.0f);
	private float gaugeMaxWidth = 239.0f;

	/// <summary>
	/// The running countdown coroutine, kept so it can be stopped before another one starts.
	/// </summary>
	IEnumerator searchingInformationUpdater;

	AreaDungeonModel Dungeon
	{
		get
		{
			return _dungeon;
		}
		set
		{
			// Subscribes only when the model actually changes, so assigning the same dungeon again
			// does not add a second handler; a changed value must not be null.
			if (_dungeon != value)
			{
				value.SearchInformationChanged += OnSearchInformationChanged;

				AddDisposable(value, x =>
				{
					x.SearchInformationChanged -= OnSearchInformationChanged;
				});
			}

			_dungeon = value;
		}
	}

	DungeonFloorModel Floor
	{
		get
		{
			return _floor;
		}
		set
		{
			// Same guard as Dungeon: only a different floor gets new handlers, and the value must
			// not be null.
			if (_floor != value)
			{
				// マスを選択したときに、挑めるマス情報を更新
				value.PositionSelected += OnAreaSelected;

				AddDisposable(value, x =>
				{
					x.PositionSelected -= OnAreaSelected;
				});

				// マスが更新されたときに更新
				value.AreasUpdated += OnAreasUpdated;

				AddDisposable(value, x =>
				{
					x.AreasUpdated -= OnAreasUpdated;
				});
			}

			_floor = value;
			// Assigning a floor also assigns its dungeon, which chains the search-information
			// subscription.
			Dungeon = _floor.Dungeon;
		}
	}

	public void Initialize(DungeonFloorModel floor, IAreaDungeonAction actionInterface)
	{
		// Floor must be set first, because UpdateAreaInformation reads it through the property.
		Floor = floor;
		var dungeon = floor.Dungeon;
		this.actionInterface = actionInterface;
		cancelButton.Text = TermDefinition.Instance.CancelHunt;
		cancelButton.SetOnClickDelegate(OnClickCancel);

		UpdateDungeonInformation(floor);

		SetupSearchingInformationUpdater(dungeon.DungeonQueue, dungeon.SearchEndDate);
		UpdateAreaInformation(floor.SelectedPosition);
	}

	void OnAreaSelected(Position areaPos)
	{
		UpdateAreaInformation(areaPos);
	}

	void UpdateAreaInformation(Position areaPos)
	{
		var terms = TermDefinition.Instance;

		// 挑めるマスの名前
		var lockState = Floor.GetLockState(areaPos.X, areaPos.Y);
		// Label text is the area term, the area's text and the text for its lock state, joined
		// with no separators.
		huntableAreaLabel.text = terms.Area +
			Floor.GetAreaText(areaPos.X, areaPos.Y) +
			Floor.GetText(lockState);

		// 次のスポットで獲得できるもの
		rewardLabel.text = terms.Reward + terms.Colon +
			Floor.GetRewardText(areaPos.X, areaPos.Y);
	}

	void UpdateDungeonInformation(DungeonFloorModel floor)
	{
		var dungeon = floor.Dungeon;
		// ダンジョンの名前
		dungeonNameLabel.text = dungeon.Name;

		// 現在の階数
		currentFloorLabel.text = GetCurrentFloorText(floor.FloorNumber, dungeon.FloorCount);

		// ゲージの進行度
		var huntedAreaCount = floor.GetHuntedAreasCount();
		var areaCount = floor.EnableAreas.Count();

		// Example: 3 hunted out of 12 enabled areas gives 0.25, and the bar width becomes
		// (int)(239 × 0.25) = 59.
		var gaugeRate = (float)huntedAreaCount / (float)areaCount;

		// Old lines are removed before new ones are added, so refreshes do not stack lines on top
		// of each other.
		ClearGaugePartitionLines();
		SetGaugePartitionLines(floor.areaCountListNecessaryToReward, areaCount);

		// ゲージのテキスト
		gaugeLabel.text = GetHuntedAreaGaugeText(huntedAreaCount, areaCount);
		// ゲージの進行度
		gaugeBar.width = GetGaugeBarWidth(gaugeRate);
	}

	string GetCurrentFloorText(int currentFloor, int floorCount)
	{
		return string.Format(TermDefinition.Instance.CurrentFloorLabelText, currentFloor, floorCount);
	}

	string GetHuntedAreaGaugeText(int huntedAreaCount, int areaCount)
	{
		return huntedAreaCount.ToString() + "/" + areaCount.ToString();
	}

	void ClearGaugePartitionLines()
	{
		// Every UISprite below the frame, but not the frame itself, is treated as a partition line
		// and destroyed.
		var partitionLines = gaugeFrame.gameObject.GetComponentsInChildrenWithoutSelf<UISprite>();

		foreach (var line in partitionLines)
		{
			UnityEngine.Object.Destroy(line.gameObject);
		}
	}

	void SetGaugePartitionLines(List<int> necessaryToReward, int areaCount)
	{
		if (necessaryToReward == null)
		{
			return;
		}

		foreach (int areaCountNeededToReward in necessaryToReward)
		{
			// Example: 6 areas needed out of 12 gives 0.5, so the line sits at x = -120.5 + 239 ×
			// 0.5 = -1.0.
			var linePosRate = (float)areaCountNeededToReward / (float)areaCount;

			// ゲージの終点部分で分岐するのを防ぐ
			var isGaugeEnd = linePosRate == 1.0f;

			// The exact float comparison holds only when the needed count equals areaCount.
			if (isGaugeEnd)
				continue;

			var newGaugePartitionLine = NGUIUtility.InstantiateGetComponent<UISprite>(gaugeFrame.gameObject, gaugePartitionLine);
			// Drawn one depth above the frame so the line appears over it.
			newGaugePartitionLine.depth = gaugeFrame.depth + 1;

			var pos = gaugePartitionLineStartPos;

			pos.x = gaugePartitionLineStartPos.x + gaugeMaxWidth * linePosRate;

			newGaugePartitionLine.transform.localPosition = pos;
		}
	}

	int GetGaugeBarWidth(float clearedRate)
	{
		var width = (float)gaugeMaxWidth * clearedRate;

		// The cast truncates, so the bar rounds down to whole pixels.
		return (int)width;
	}

	void OnSearchInformationChanged(QueueDungeon queue, string searchEndDate)
	{
		SetupSearchingInformationUpdater(queue, searchEndDate);
	}

	void OnEnable()
	{
		if (Floor == null)
		{
			return;
		}

		var dungeon = Floor.Dungeon;

		SetupSearchingInformationUpdater(dungeon.DungeonQueue, dungeon.SearchEndDate);
	}

	void OnDisable()
	{
		DisposeSearchingInformationUpdater();
	}

	void SetupSearchingInformationUpdater(QueueDungeon queue, string searchEndDate)
	{
		// When inactive, nothing starts; OnEnable later starts the coroutine from the dungeon's
		// current queue and end date.
		if (!Utility.IsActive(gameObject))
		{
			return;
		}

		// Stops any previous coroutine so that only one updater runs at a time.
		DisposeSearchingInformationUpdater();

		searchingInformationUpdater = CreateSearchingInformationUpdater(queue, searchEndDate);

		StartCoroutine(searchingInformationUpdater);
	}

	void DisposeSearchingInformationUpdater()
	{
		// Stops the stored coroutine and clears the reference so the next setup starts fresh.
		Utility.Try(searchingInformationUpdater, updater =>
		{
			StopCoroutine(updater);
		});

		searchingInformationUpdater = null;
	}

	/// <summary>
	/// Loops until it is stopped, refreshing immediately and then once per second with the queue
	/// and end date it was started with.
	/// </summary>
	IEnumerator CreateSearchingInformationUpdater(QueueDungeon queue, string searchEndDate)
	{
		while (true)
		{
			UpdateSearchInformation(queue, searchEndDate);

			yield return new WaitForSeconds(1.0f);
		}
	}

	void UpdateSearchInformation(QueueDungeon queue, string searchEndDate)
	{
		// With no queue or end date the labels are reset; that path also stops the updater, so the
		// coroutine ends itself.
		if (queue == null || string.IsNullOrEmpty(searchEndDate))
		{
			ClearSearchingInformation();
			return;
		}

		var now = GameModel.Current.Now;
		// The area countdown runs to the queue's reserve date and the route countdown runs to the
		// search end date, both measured from the game's current time.
		var remainingTime = Utility.GetRemainingTimeString(queue.ReserveDate, now);
		areaRemainTimeLabel.text = GetAreaRemainingTimeText(remainingTime);

		{
			var remainingTime2 = Utility.GetRemainingTimeString(searchEndDate, now);
			routeRemainTimeLabel.text = GetRouteRemainingTimeText(remainingTime2);
		}

		huntStatusLabel.text = TermDefinition.Instance.TroopsIsHunting;
		huntStatusLabel.alignment = NGUIText.Alignment.Left;
		cancelButton.gameObject.SetActiveSelf(true);
	}

	string GetAreaRemainingTimeText(string remainingTime)
	{
		return GetRemainingTimeText(TermDefinition.Instance.Area, remainingTime);
	}

	string GetRouteRemainingTimeText(string remainingTime)
	{
		return GetRemainingTimeText(TermDefinition.Instance.Route, remainingTime);
	}

	string GetRemainingTimeText(string title, string remainingTime)
	{
		var terms = TermDefinition.Instance;

		return title + terms.Colon + terms.RemainingTime + " " + remainingTime;
	}

	/// <summary>
	/// Public reset: stops the updater, shows zero time on both countdowns, centres the not-hunting
	/// status and hides the cancel button.
	/// </summary>
	public void ClearSearchingInformation()
	{
		DisposeSearchingInformationUpdater();

		var remainingTime = Constants.GetTimeSpanString(TimeSpan.Zero);
		huntStatusLabel.text = TermDefinition.Instance.TroopsIsNotHunting;
		huntStatusLabel.alignment = NGUIText.Alignment.Center;
		cancelButton.gameObject.SetActiveSelf(false);

		areaRemainTimeLabel.text = GetAreaRemainingTimeText(remainingTime);
		routeRemainTimeLabel.text = GetRouteRemainingTimeText(remainingTime);
	}

	/// <summary>
	/// The updated list is ignored; both the gauge and the selected area are re-read from Floor.
	/// </summary>
	void OnAreasUpdated(IEnumerable<DungeonArea> _)
	{
		UpdateDungeonInformation(Floor);
		UpdateAreaInformation(Floor.SelectedPosition);
	}

	void OnClickCancel(NGUIButton button)
	{
		actionInterface.CancelHunting();
	}
}
