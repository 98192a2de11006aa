/*
 * Keeps the client's copy of the base capture registrations and sends list, detail, register and
 * delete requests to the server. Each request starts its task on the game and returns it to the
 * caller. Replies to list, register and delete replace InfoList through UpdateList, which raises
 * OnUpdateBaseCaptureList. Detail replies go only to the caller's callback. The remaining helpers
 * read InfoList or a detail object to answer map and dialog questions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.Map;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// 拠点攻略（同盟で討伐を依頼した NPC の拠点）の一覧と詳細
	/// </summary>
	public class BaseCaptureModel : ModelBase
	{
		public BaseCaptureModel(GameModel game) : base(game)
		{
			// Starts empty rather than null, so CheckRegistration can run before the first reply
			// arrives.
			InfoList = new List<BaseCaptureInfo>();
		}

		/// <summary>拠点の一覧が更新された時</summary>
		public event Action<List<BaseCaptureInfo>> OnUpdateBaseCaptureList;

		/// <summary>最後に受け取った拠点の一覧</summary>
		public List<BaseCaptureInfo> InfoList { get; private set; }

		private void UpdateList(List<BaseCaptureInfo> list)
		{
			// A null list in a reply leaves the previous InfoList in place and raises no event.
			if (list == null)
				return;
			InfoList = list;
			var handler = OnUpdateBaseCaptureList;
			if (handler != null)
				handler(list);
		}

		/// <summary>拠点の一覧を問い合わせる</summary>
		public Task<GetBaseCaptureListResponse> GetBaseCaptureList(bool requireNotification)
		{
			var task = Game.Api.GetBaseCaptureListAsync(requireNotification).OnComplete(t =>
			{
				// On error nothing local changes; the caller still holds the task and can inspect
				// its Error.
				if (t.Error == null)
					UpdateList(t.Result.InfoList);
			});
			Game.StartTask(task);
			return task;
		}

		/// <summary>拠点の詳細を問い合わせ, 受け取ったら callback に渡す</summary>
		public Task<GetBaseCaptureDetailResponse> GetBaseCaptureDetail(Position mapPos, Action<BaseCaptureDetail> callback)
		{
			// Begin and End are paired: the completion handler ends the indicator on success and
			// on error alike.
			Game.IndicatorController.BeginIndicator();
			var task = Game.Api.GetBaseCaptureDetailAsync(mapPos).OnComplete(t =>
			{
				Game.IndicatorController.EndIndicator();
				if (t.Error == null && callback != null)
					callback(t.Result.Detail);
			});
			Game.StartTask(task);
			return task;
		}

		/// <summary>拠点を討伐対象に登録する</summary>
		public Task<RegisterBaseCaptureResponse> RegisterBaseCapture(Position mapPos)
		{
			var task = Game.Api.RegisterBaseCaptureAsync(mapPos).OnComplete(t =>
			{
				if (t.Error == null)
					UpdateList(t.Result.InfoList);
			});
			Game.StartTask(task);
			return task;
		}

		/// <summary>拠点の登録を消す</summary>
		public Task<DeleteBaseCaptureResponse> DeleteBaseCapture(int baseCaptureId)
		{
			var task = Game.Api.DeleteBaseCaptureAsync(baseCaptureId).OnComplete(t =>
			{
				if (t.Error == null)
					UpdateList(t.Result.InfoList);
			});
			Game.StartTask(task);
			return task;
		}

		/// <summary>タイルが討伐対象に登録されているか</summary>
		public bool CheckRegistration(Point point)
		{
			// Matches on tile coordinates only, and entries with no Pos are skipped.
			return InfoList.Any(x => x.Pos != null && x.Pos.X == point.X && x.Pos.Y == point.Y);
		}

		/// <summary>タイルが討伐対象にできる NPC の拠点（本拠地・古城・砦）か</summary>
		public bool CheckIfBaseCaptureTarget(MapTileData tile)
		{
			return tile != null && (tile.TileType == MapTileData.Type.NpcCastle || tile.TileType == MapTileData.Type.NpcFort);
		}

		/// <summary>
		/// 到着済みの部隊の破壊力の合計（DestroyPower が無い部隊は 0）
		/// </summary>
		public int CalculateLandedDestroyPower(BaseCaptureDetail detail)
		{
			if (detail == null || detail.DispatchInfo == null)
				return 0;
			int total = 0;
			foreach (var info in detail.DispatchInfo)
			{
				DateTime arrival;
				// Only dispatches whose arrival time parses and is not later than Game.Now are
				// counted; unparsable times are skipped. For example, powers 30 (arrived), 20
				// (still marching) and null (arrived) sum to 30.
				if (DateTime.TryParse(info.ArrivalTime, out arrival) && arrival <= Game.Now)
					total += info.DestroyPower ?? 0;
			}
			return total;
		}

		/// <summary>
		/// 出撃確認に添える討伐依頼の状況（登録済み, 累計の破壊力, 貢献に要る破壊力）
		/// </summary>
		public string GetBaseCaptureDetailText(MapModelBase mapModel, BaseCaptureDetail detail)
		{
			var term = TermDefinition.Instance;
			// The registered-target line is always present, even when the detail or its destroy
			// info is missing.
			string text = term.BaseCaptureRegisterdTargetMessage + "\n";
			if (detail == null || detail.DestroyInfo == null)
				return text;
			var destroy = detail.DestroyInfo;
			if (destroy.Durability.HasValue)
				text += string.Format(term.BaseCaptureTotalDestroyMessage, destroy.TotalDestroy, destroy.Durability.Value) + "\n";
			if (destroy.ContributionNeedDestroy.HasValue)
				text += string.Format(term.BaseCaptureContributionNeedDestroyMessage, CalculateLandedDestroyPower(detail), destroy.ContributionNeedDestroy.Value) + "\n";
			return text;
		}
	}
}
