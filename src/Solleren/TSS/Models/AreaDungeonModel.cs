/*
 * Tracks one area dungeon's exploration state and wraps its server calls. Each operation starts an
 * API task and attaches an OnComplete handler that updates local state and the shared GameModel.
 * It then hands the task to GameModel.StartTask. Operations that block the screen begin the
 * indicator before the request and end it first thing in the handler. RaiseChanged pushes changes
 * to the queue, end date, route and hunt availability through three events, and Dispose drops
 * every subscriber.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// 1つのエリアダンジョンの探索状態（探索キュー, 終了日時, 報告）と階の読み込み
	/// </summary>
	public class AreaDungeonModel : IDisposable
	{
		private readonly GameModel _game;

		/// <summary>
		/// The report list starts empty rather than null, so ClearAreaDungeonReports works before
		/// any fetch.
		/// </summary>
		public AreaDungeonModel(GameModel game, AreaDungeon dungeon, int areaHuntingMaxNum)
		{
			_game = game;
			Dungeon = dungeon;
			AreaHuntingMaxNum = areaHuntingMaxNum;
			ReportList = new List<AreaDungeonReport>();
		}

		#region イベント

		/// <summary>ルートを変更できるかが変わった</summary>
		public event Action<bool> RouteModifiabilityChanged;

		/// <summary>探索に出られるかが変わった</summary>
		public event Action<bool> HuntabilityChanged;

		/// <summary>探索中のキューか終了日時が変わった</summary>
		public event Action<QueueDungeon, string> SearchInformationChanged;

		#endregion

		#region プロパティ

		public AreaDungeon Dungeon { get; private set; }
		public int DungeonId { get { return Dungeon.DungeonId; } }
		public string Name { get { return Dungeon.DungeonName; } }
		public int FloorCount { get { return Dungeon.FloorCount; } }
		public int AreaHuntingMaxNum { get; private set; }

		/// <summary>このダンジョンを探索中のキュー（探索していなければ null）</summary>
		public QueueDungeon DungeonQueue
		{
			// Looked up in the game's dungeon data on every access, so it reflects queue changes
			// made elsewhere.
			get { return _game.Dungeon.GetQueueByDungeonId(DungeonId); }
		}

		/// <summary>探索の終了日時</summary>
		public string SearchEndDate { get; private set; }

		public List<AreaDungeonReport> ReportList { get; private set; }

		/// <summary>探索していない間はルートを変更できる</summary>
		public bool IsRouteModifiable
		{
			get { return DungeonQueue == null; }
		}

		/// <summary>このダンジョンを探索しておらず, 同時に探索できる数に達していない</summary>
		public bool IsHuntable
		{
			get
			{
				// Only queues with a floor number count as hunting. Example with a limit of 2: one
				// such queue elsewhere and none here leaves this dungeon huntable, while two make
				// it unhuntable.
				var huntingNum = _game.Dungeon.Queues.Count(q => q.FloorNumber.HasValue);
				return DungeonQueue == null && huntingNum < AreaHuntingMaxNum;
			}
		}

		#endregion

		void RaiseChanged()
		{
			// Handlers receive the values read at this moment, so state must be updated before
			// this call.
			if (SearchInformationChanged != null)
				SearchInformationChanged(DungeonQueue, SearchEndDate);
			if (RouteModifiabilityChanged != null)
				RouteModifiabilityChanged(IsRouteModifiable);
			if (HuntabilityChanged != null)
				HuntabilityChanged(IsHuntable);
		}

		/// <summary>探索状態をサーバと同期する（成否, 同期情報）</summary>
		public void AreaDungeonSynchronize(Action<bool, AreaDungeonSynchronizeInfo> callback)
		{
			var task = _game.Api.AreaDungeonSynchronizeAsync(DungeonId).OnComplete(t =>
			{
				// A failed request and a missing info object both report failure and leave
				// SearchEndDate and the events untouched.
				var info = t.Error == null ? t.Result.AreaDungeonSynchronizeInfo : null;
				if (info != null)
				{
					SearchEndDate = info.SearchEndDate;
					RaiseChanged();
				}
				callback(info != null, info);
			});
			_game.StartTask(task);
		}

		/// <summary>探索に出る（成否, 探索キュー, 終了日時）</summary>
		public void HuntAreaDungeon(int floorNumber, List<int> routeAreaIdList, int unitId, Action<bool, QueueDungeon, string> callback)
		{
			_game.IndicatorController.BeginIndicator();
			var task = _game.Api.HuntAreaDungeonAsync(DungeonId, floorNumber, routeAreaIdList, unitId).OnComplete(t =>
			{
				_game.IndicatorController.EndIndicator();
				if (t.Error != null)
				{
					callback(false, null, null);
					return;
				}
				// The returned queue and the unit state are written into the shared game model
				// before RaiseChanged, so handlers read the updated state.
				_game.Dungeon.Queues.Replace(t.Result.DungeonQueue);
				_game.Dungeon.Units.SetUnitMoveType(unitId, UnitSet.MoveType.Dungeon);
				_game.Dungeon.UpdateExploringDungeonFlag();
				SearchEndDate = t.Result.SearchEndDate;
				RaiseChanged();
				callback(true, t.Result.DungeonQueue, t.Result.SearchEndDate);
			});
			_game.StartTask(task);
		}

		/// <summary>探索を取りやめる（取りやめたキュー, 失敗時は null）</summary>
		public void CancelQueueAreaDungeon(int queueId, Action<QueueDungeon> callback)
		{
			_game.IndicatorController.BeginIndicator();
			var task = _game.Api.CancelQueueAreaDungeonAsync(queueId).OnComplete(t =>
			{
				_game.IndicatorController.EndIndicator();
				var queue = t.Error == null ? t.Result.Queue : null;
				if (queue != null)
					SearchEndDate = null;
				// Here the caller's callback runs before the events, while HuntAreaDungeon raises
				// the events first.
				callback(queue);
				if (queue != null)
					RaiseChanged();
			});
			_game.StartTask(task);
		}

		/// <summary>探索時間を短縮する（成否, クーポンを使ったか, 短縮後のキュー）</summary>
		public void ReduceTimeAreaDungeonHunt(QueueDungeon queue, Action<bool, bool, QueueDungeon> callback)
		{
			// 確認ダイアログと同じく, 短縮アイテムを持っていればそれを使う
			var isCouponConsumed = _game.User.UserCoupon.HasRelatedTicket((int)ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_REDUCE_TIME_OF_DUNGEON);
			_game.IndicatorController.BeginIndicator();
			var task = _game.Api.ReduceTimeAreaDungeonHuntAsync(queue.QueueId).OnComplete(t =>
			{
				_game.IndicatorController.EndIndicator();
				if (t.Error != null)
				{
					callback(false, false, null);
					return;
				}
				var r = t.Result;
				if (r.UserPoint != null)
					_game.User.UserPoint = r.UserPoint;
				if (r.UserCoupon != null)
					_game.User.UserCoupon = r.UserCoupon;
				SearchEndDate = r.SearchEndDate;
				var reduced = r.DungeonQueues == null ? null : r.DungeonQueues.FirstOrDefault(q => q.QueueId == queue.QueueId);
				// isCouponConsumed was read from the local coupon state before the request, so it
				// is not affected by the UserCoupon just replaced. Success means the response
				// lists a queue with the same ID; SearchEndDate is set from the response even when
				// it does not.
				callback(reduced != null, isCouponConsumed, reduced);
				RaiseChanged();
			});
			_game.StartTask(task);
		}

		/// <summary>未読の探索報告を取得する</summary>
		public void GetAreaDungeonReports(Action<List<AreaDungeonReport>> callback)
		{
			var task = _game.Api.GetAreaDungeonReportsAsync(DungeonId).OnComplete(t =>
			{
				// On failure the previous list is kept and still passed to the callback.
				if (t.Error == null && t.Result.Results != null)
					ReportList = t.Result.Results;
				callback(ReportList);
			});
			_game.StartTask(task);
		}

		/// <summary>報告をすべて既読にする</summary>
		public void ClearAreaDungeonReports(Action onComplete)
		{
			// The IDs are copied with ToList before Clear, which would otherwise empty the source;
			// the local list is emptied before the server call ends.
			var ids = ReportList.Select(r => r.DungeonReportId).ToList();
			ReportList.Clear();
			_game.Dungeon.SeeReports(ids, onComplete);
		}

		/// <summary>部隊ごとのスキル情報を取得する</summary>
		public void GetDungeonSkillInfo(Action onComplete)
		{
			var task = _game.Api.GetDungeonSkillInfoAsync(DungeonId).OnComplete(t =>
			{
				if (t.Error == null)
				{
					Dungeon.SkillInfo = t.Result.SkillInfo;
					_game.Dungeon.HasSkillLimitCharacter = t.Result.HasSkillLimitCharacter;
				}
				onComplete();
			});
			_game.StartTask(task);
		}

		/// <summary>各階の概要を取得する. 探索中の階には IsSearchingFloor が立つ</summary>
		public void GetFloorOutlines(int? searchingFloorNum, Action<List<DungeonFloorOutline>> onComplete)
		{
			var task = _game.Api.GetDungeonFloorOutlinesAsync(DungeonId).OnComplete(t =>
			{
				// A failed request gives an empty list, so onComplete always runs.
				var outlines = t.Error == null && t.Result.FloorOutlines != null ? t.Result.FloorOutlines : new List<DungeonFloorOutline>();
				foreach (var outline in outlines)
					outline.IsSearchingFloor = searchingFloorNum.HasValue && outline.FloorNumber == searchingFloorNum.Value;
				onComplete(outlines);
			});
			_game.StartTask(task);
		}

		/// <summary>階の情報とエリアを読み込んで階のモデルを作る</summary>
		public void CreateFloorModel(int floorNumber, Position[] modifiedRoute, Action<DungeonFloorModel> onComplete)
		{
			_game.IndicatorController.BeginIndicator();
			var floorTask = _game.Api.GetDungeonFloorAsync(DungeonId, floorNumber);
			var areasTask = _game.Api.GetDungeonAreasAsync(DungeonId, floorNumber);
			var task = Task.WhenAllTask(floorTask, areasTask).OnComplete(t =>
			{
				_game.IndicatorController.EndIndicator();
				// The indicator is ended first so it stays balanced; if either request failed,
				// onComplete is not called.
				if (floorTask.Error != null || areasTask.Error != null)
					return;
				onComplete(new DungeonFloorModel(_game, this, floorTask.Result.Floor, areasTask.Result.Areas, modifiedRoute));
			});
			_game.StartTask(task);
		}

		/// <summary>今の階のモデルを捨てて別の階を読み込む</summary>
		public void InitializeFloorModel(DungeonFloorModel current, int floorNumber, Position[] modifiedRoute, Action<DungeonFloorModel> onComplete)
		{
			// The old floor is disposed before the new one is requested, so it is gone even if
			// loading fails.
			if (current != null)
				current.Dispose();
			CreateFloorModel(floorNumber, modifiedRoute, onComplete);
		}

		public void Dispose()
		{
			// Clearing the events releases every subscriber, so later state changes notify no one.
			RouteModifiabilityChanged = null;
			HuntabilityChanged = null;
			SearchInformationChanged = null;
		}
	}
}
