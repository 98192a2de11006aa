/*
 * Keeps the client state for dungeon exploration: dungeon lists, active hunt queues, dungeon
 * units, and unread reports. GetDungeonAsync replaces all of it from the server after making sure
 * cards are loaded. Dispatch, cancel and time-reduction calls then patch the queues and units from
 * each response. Queues hold both normal and area dungeon hunts, told apart by FloorNumber.
 * Reports are removed locally first, then marked seen on the server.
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
	/// ダンジョン（通常ダンジョンとエリアダンジョン）の一覧, 探索部隊, キュー, 報告を持つモデル
	/// </summary>
	public class DungeonModel : ModelBase
	{
		/// <summary>
		/// Null until SelectAreaDungeon is called. GetSelectAreaDungeon then falls back to the
		/// first area dungeon.
		/// </summary>
		private int? _selectedAreaDungeonId;

		public DungeonModel(GameModel game) : base(game)
		{
			Card = new DungeonCardModel(game);
			Queues = new DungeonQueue(game);
			ReportQueue = new System.Collections.Generic.Queue<DungeonReport>();
			DungeonList = new List<Dungeon>();
			AreaDungeonList = new List<AreaDungeon>();
			AreaDungeonReportList = new List<AreaDungeonReport>();
		}

		#region イベント

		/// <summary>探索に出発した（探索中の部隊数, 探索できる部隊数）</summary>
		public event Action<int, int> DispatchCompleted;

		/// <summary>部隊の状態が変わった</summary>
		public event Action UnitChanged;

		#endregion

		#region プロパティ

		/// <summary>ダンジョン用のカード</summary>
		public DungeonCardModel Card { get; private set; }

		/// <summary>ダンジョン用の部隊</summary>
		public UnitSet Units { get { return Card.Units; } }

		/// <summary>探索中のキュー</summary>
		public DungeonQueue Queues { get; private set; }

		public List<Dungeon> DungeonList { get; private set; }
		public List<AreaDungeon> AreaDungeonList { get; private set; }
		public int HuntingUnitNum { get; private set; }
		public int HuntingUnitMaxNum { get; private set; }
		public int AreaHuntingMaxNum { get; private set; }

		/// <summary>未読の探索報告（先頭から表示）</summary>
		public System.Collections.Generic.Queue<DungeonReport> ReportQueue { get; private set; }

		/// <summary>未読のエリアダンジョン探索報告</summary>
		public List<AreaDungeonReport> AreaDungeonReportList { get; private set; }

		/// <summary>部隊ごとのスキル上限キャラクターの有無</summary>
		public List<bool?> HasSkillLimitCharacter { get; set; }

		/// <summary>出撃画面へ渡すダンジョンと探索時間</summary>
		public Dungeon SortieDungeon { get; set; }
		public HuntDetail SortieHuntDetail { get; set; }

		/// <summary>出撃画面から戻ったとき探索パネルを開き直すか</summary>
		public bool IsSortieView { get; set; }

		public bool IsOnDungeonDispatchView { get; set; }

		/// <summary>シーン再表示時に選び直すダンジョン名</summary>
		public string SelectedDungeonName { get; set; }

		/// <summary>エリアダンジョン画面を離れたときの状態</summary>
		public AreaDungeonMementoDecoration AreaDungeonMemento { get; set; }

		/// <summary>ダンジョン用カードで選んでいる部隊の番号（選んでいなければ最初の部隊）</summary>
		public int CurrentUnitIndex
		{
			// FindIndex returns -1 when no unit has CurrentUnitId, and Math.Max turns that into 0,
			// the first unit.
			get { return Math.Max(0, Units.ToList().FindIndex(u => u.UnitId == Card.CurrentUnitId)); }
		}

		public Unit CurrentUnit
		{
			// Gives null when there are no units at all.
			get { return Units.ElementAtOrDefault(CurrentUnitIndex); }
		}

		public bool HasAnyDungeonQueue
		{
			get { return Queues.Any(q => !IsAreaDungeonQueue(q)); }
		}

		public bool HasAnyAreaDungeonQueue
		{
			get { return Queues.Any(IsAreaDungeonQueue); }
		}

		#endregion

		static bool IsAreaDungeonQueue(QueueDungeon queue)
		{
			// A queue with a floor number belongs to an area dungeon, and one without belongs to a
			// normal dungeon.
			return queue.FloorNumber.HasValue;
		}

		/// <summary>
		/// ダンジョン情報をサーバから取得して一覧, キュー, 部隊, 報告を置き換える (部隊のカードがまだなければ先に読む)
		/// </summary>
		public Task<GetDungeonResponse> GetDungeonAsync()
		{
			// Card loading is chained before the dungeon request, because the units set up below
			// need the cards.
			var task = new Task(Card.Cards.LoadIfInvalid()).ContinueWithTask(() => Game.Api.GetDungeonAsync()).OnComplete(t =>
			{
				if (t.Error != null)
					return;
				var r = t.Result;
				DungeonList = r.Dungeon ?? new List<Dungeon>();
				AreaDungeonList = r.AreaDungeon ?? new List<AreaDungeon>();
				HuntingUnitNum = r.HuntingUnitNum;
				HuntingUnitMaxNum = r.HuntingUnitMaxNum;
				AreaHuntingMaxNum = r.AreaHuntingMaxNum;
				HasSkillLimitCharacter = r.HasSkillLimitCharacter;
				// Null lists from the server become empty ones, so later enumeration never meets
				// null.
				Queues.Init(r.DungeonQueues ?? new List<QueueDungeon>());
				if (r.DungeonUnits != null)
				{
					// Move types are derived from the queues just initialised, so Queues.Init must
					// run first. When DungeonUnits is null, the existing units are kept.
					Units.Init(r.DungeonUnits);
					Units.UpdateMoveType(Queues);
				}
				// Reports are replaced, not merged, so stale local reports vanish on each refresh.
				ReportQueue.Clear();
				if (r.DungeonResults != null)
				{
					foreach (var report in r.DungeonResults)
						ReportQueue.Enqueue(report);
				}
				AreaDungeonReportList = r.AreaDungeonResults ?? new List<AreaDungeonReport>();
				UpdateExploringDungeonFlag();
			});
			Game.StartTask(task);
			return task;
		}

		/// <summary>同盟メンバーの探索状況</summary>
		public Task<GetAllianceMemberDungeonStatusListResponse> GetAllianceMemberDungeonStatusList()
		{
			var task = Game.Api.GetAllianceMemberDungeonStatusListAsync();
			Game.StartTask(task);
			return task;
		}

		public QueueDungeon GetQueueByDungeonId(int dungeonId)
		{
			return Queues.FirstOrDefault(q => q.DungeonId == dungeonId);
		}

		/// <summary>エリアダンジョン画面で開くダンジョンを選ぶ</summary>
		public void SelectAreaDungeon(int dungeonId)
		{
			_selectedAreaDungeonId = dungeonId;
		}

		/// <summary>選ばれたエリアダンジョン（選ばれていなければ先頭）</summary>
		public AreaDungeon GetSelectAreaDungeon()
		{
			if (AreaDungeonList == null)
				return null;
			return AreaDungeonList.FirstOrDefault(d => d.DungeonId == _selectedAreaDungeonId) ?? AreaDungeonList.FirstOrDefault();
		}

		/// <summary>探索できる部隊が残っているかを新着情報に反映する</summary>
		public void UpdateExploringDungeonFlag()
		{
			var newInfo = Game.User.NewInfo;
			if (newInfo != null)
				newInfo.CanExploreDungeon = Queues.Count() < HuntingUnitMaxNum;
		}

		/// <summary>部隊を通常ダンジョンの探索に出す</summary>
		public void DispatchForDungeon(Unit unit, int dungeonId, HuntDetail huntDetail)
		{
			// This method begins the indicator itself and ends it in the handler on both success
			// and failure.
			Game.IndicatorController.BeginIndicator();
			var task = Game.Api.HuntDungeonAsync(dungeonId, unit.UnitId, huntDetail.HuntTimeId).OnComplete(t =>
			{
				Game.IndicatorController.EndIndicator();
				if (t.Error != null)
					return;
				Queues.Replace(t.Result.DungeonQueue);
				Units.SetUnitMoveType(unit.UnitId, UnitSet.MoveType.Dungeon);
				// The count is rebuilt from the queues instead of incremented, and it counts only
				// normal dungeon hunts.
				HuntingUnitNum = Queues.Count(q => !IsAreaDungeonQueue(q));
				UpdateExploringDungeonFlag();
				if (UnitChanged != null)
					UnitChanged();
				if (DispatchCompleted != null)
					DispatchCompleted(HuntingUnitNum, HuntingUnitMaxNum);
			});
			Game.StartTask(task);
		}

		/// <summary>通常ダンジョンの探索を取りやめる</summary>
		public void CancelQueueDungeon(Dungeon dungeon)
		{
			// With no queue for the dungeon it returns before starting the indicator, so nothing
			// is left open.
			var queue = GetQueueByDungeonId(dungeon.DungeonId);
			if (queue == null)
				return;
			Game.IndicatorController.BeginIndicator();
			var task = Game.Api.CancelQueueDungeonAsync(queue.QueueId).OnComplete(t =>
			{
				Game.IndicatorController.EndIndicator();
				if (t.Error != null)
					return;
				Queues.Remove(queue.QueueId);
				Units.SetUnitMoveType(queue.UnitId, UnitSet.MoveType.Stay);
				HuntingUnitNum = Queues.Count(q => !IsAreaDungeonQueue(q));
				UpdateExploringDungeonFlag();
				if (UnitChanged != null)
					UnitChanged();
			});
			Game.StartTask(task);
		}

		/// <summary>探索中の全キューの時間を短縮する</summary>
		public Task<ReduceTimeDungeonHuntResponse> RequestReduceTimeHunt()
		{
			var task = Game.Api.ReduceTimeDungeonHuntAsync().OnComplete(t =>
			{
				if (t.Error != null)
					return;
				// Each part of the response is applied only when present, so a partial response
				// leaves the other values untouched.
				if (t.Result.DungeonQueues != null)
					Queues.ReplaceRange(t.Result.DungeonQueues);
				if (t.Result.UserPoint != null)
					Game.User.UserPoint = t.Result.UserPoint;
				if (t.Result.UserCoupon != null)
					Game.User.UserCoupon = t.Result.UserCoupon;
			});
			Game.StartTask(task);
			return task;
		}

		ReduceTimeDungeonHuntMaster ReduceTimeMaster
		{
			get { return Game.Master.SmallMasters.Data.ReduceTimeDungeonHuntMaster; }
		}

		public string GetReduceTimeStringForOneself()
		{
			// Integer division drops the remainder, so 150 becomes 2.
			return string.Format(TermDefinition.Instance.Minutes, ReduceTimeMaster.ReduceTimeForOneself / 60);
		}

		public string GetReduceTimeStringForAllianceMember()
		{
			return string.Format(TermDefinition.Instance.Minutes, ReduceTimeMaster.ReduceTimeForAllianceMember / 60);
		}

		/// <summary>
		/// 残り時間（秒）から自分の時短で減る秒数. 時短限界時間より短くはならない
		/// </summary>
		public int GetReducedTime(int remainingSeconds)
		{
			var master = ReduceTimeMaster;
			// Time can only be cut down to ReduceLimitTime. With remaining 1000, limit 300 and a
			// per-use value of 600, the result is 600. With remaining 500 it is 200, and with
			// remaining 200 it is 0.
			var reducible = Math.Max(0, remainingSeconds - master.ReduceLimitTime);
			return Math.Min(master.ReduceTimeForOneself, reducible);
		}

		/// <summary>先頭の報告を既読にして取り除く</summary>
		public void DequeueDungeonReport()
		{
			if (ReportQueue.Count == 0)
				return;
			// The report leaves the local queue before the server call, and the call's outcome is
			// not checked.
			var report = ReportQueue.Dequeue();
			Game.StartTask(Game.Api.SeeDungeonReportAsync(report.DungeonReportId));
		}

		/// <summary>残っている報告をすべて既読にする</summary>
		public void ClearDungeonReports(Action onComplete)
		{
			// The ids are snapshotted with ToList before Clear. A lazy query would read the
			// already emptied queue.
			var ids = ReportQueue.Select(r => r.DungeonReportId).ToList();
			ReportQueue.Clear();
			SeeReports(ids, onComplete);
		}

		/// <summary>エリアダンジョンの報告をすべて既読にする</summary>
		public void ClearAreaDungeonReports(Action onComplete)
		{
			// Same snapshot-before-clear order as the normal reports.
			var ids = AreaDungeonReportList.Select(r => r.DungeonReportId).ToList();
			AreaDungeonReportList.Clear();
			SeeReports(ids, onComplete);
		}

		internal void SeeReports(List<int> reportIds, Action onComplete)
		{
			// One request is sent per id and all are awaited together. onComplete runs once they
			// finish, whether or not any failed.
			var tasks = reportIds.Select(id => (Task)Game.Api.SeeDungeonReportAsync(id)).ToArray();
			var task = Task.WhenAllTask(tasks).OnComplete(t =>
			{
				if (onComplete != null)
					onComplete();
			});
			Game.StartTask(task);
		}
	}
}
