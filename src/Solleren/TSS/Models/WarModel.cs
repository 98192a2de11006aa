/*
 * Tracks one war: its state and schedule from GetWarInfo, member rankings, chat/report/tactics
 * polling, and the player's registered war cards. IsStrife switches MapModel, Card, WarGroupId and
 * HasNewMessage over to the strife map and card model and the strife API. WarState checks compare
 * enum values, so the enum order matters. Two caches need resetting from outside: the
 * deck-building cards are reloaded only after InvalidateCards or a card update, and the registered
 * IDs are kept until ClearWarCardIdList. Events tell listeners about war end, member info, tactics
 * use and report counts.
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
	/// 陣容戦の情報。IsStrife が立っている間は合戦（StrifeModel）の地図・チャットも扱う。
	/// 状態と時刻は GetWarInfo の応答で, 戦況（チャット・報告書・戦法）は HasNewMessage の問い合わせで更新する。
	/// </summary>
	public class WarModel : ModelBase, IWarModel
	{
		/// <summary>
		/// 陣容戦の状態。サーバーの war_state の値（合戦の StrifeStates と同じ並び）で, 大小の比較に使う
		/// </summary>
		public enum WarStates
		{
			/// <summary>
			/// None (-1) is below every server state, so IsSynchronizeState, HasBegun and
			/// HasFinished are all false before the first GetWarInfo.
			/// </summary>
			None = -1,
			BeforeMatch = 0,
			WarPreparation = 1,
			WarBeforeTheStart = 2,
			InWar = 3,
			AfterWar = 4,
			RewardReceived = 5,
		}

		/// <summary>
		/// 陣容戦の勝敗（WarResult.VictoryState の値, 1 が勝ち）
		/// </summary>
		public enum WarResultStates
		{
			None = 0,
			Win = 1,
			Lose = 2,
			Draw = 3,
		}

		/// <summary>メンバー情報を問い合わせ直すまでの既定の秒数</summary>
		private const float DefaultMemberInfoInterval = 60f;

		/// <summary>
		/// Created on the first GetCardsToBuildDeck call. It is kept apart from warCard, so
		/// deck-building data never replaces the registered cards.
		/// </summary>
		private WarCardModel deckBuildingCards;
		/// <summary>
		/// True means deckBuildingCards must be fetched again before use.
		/// </summary>
		private bool cardsUpdated;
		private bool isCardIdsLoaded;
		/// <summary>
		/// Null means no fall is known. CastleHasFallen also turns false once this time passes.
		/// </summary>
		private DateTime? _castleFallEndDate;
		/// <summary>
		/// Latest chat ID reported by the server, compared against the next poll to detect new
		/// chat.
		/// </summary>
		private int? _latestChatId;
		/// <summary>
		/// Timestamp of the previous poll, sent with the next HasNewMessage call. It is null after
		/// ClearChatMessage, so the first poll sends null.
		/// </summary>
		private string _lastMapSyncTime;
		/// <summary>
		/// The war card model used whenever IsStrife is false.
		/// </summary>
		private WarCardModel warCard;

		public WarModel(GameModel game) : base(game)
		{
			warCard = new WarCardModel(game);
			WarState = WarStates.None;
			AllianceWarList = new List<AllianceWarInfo>();
			ChatMessages = new List<WarChatMessage>();
			// Placeholder interval until GetWarInfo sets the server's value.
			ChatPollingInterval = 10;
		}

		#region イベント

		/// <summary>陣容戦が終わった時</summary>
		public event Action OnWarFinished;

		/// <summary>メンバー情報（順位・人数）が更新された時</summary>
		public event Action OnMemberInfoUpdated;

		/// <summary>戦法が使われた時 (戦法ID, インジケータを閉じるか)</summary>
		public event Action<int, bool> OnTacticsUsed;

		/// <summary>未読の報告書の数が変わった時</summary>
		public event Action<int> OnUpdatedReport;

		#endregion

		#region 遊び方の案内

		private const string IsFirstWarPlayGuideKey = "IsFirstWarPlayGuide";
		private const string WatchedWarGuideRuleVersionKey = "WatchedWarGuideRuleVersion";

		/// <summary>遊び方の案内をまだ見せていないか（端末に保存）</summary>
		public bool IsFirstWarPlayGuide
		{
			// Defaults to 1, so a device that never stored the key reports true.
			get { return UnityEngine.PlayerPrefs.GetInt(IsFirstWarPlayGuideKey, 1) == 1; }
			set
			{
				UnityEngine.PlayerPrefs.SetInt(IsFirstWarPlayGuideKey, value ? 1 : 0);
				UnityEngine.PlayerPrefs.Save();
			}
		}

		/// <summary>更新の案内を見せたルールの版（端末に保存）</summary>
		public int WatchedWarGuideRuleVersion
		{
			get { return UnityEngine.PlayerPrefs.GetInt(WatchedWarGuideRuleVersionKey, 0); }
			set
			{
				UnityEngine.PlayerPrefs.SetInt(WatchedWarGuideRuleVersionKey, value);
				UnityEngine.PlayerPrefs.Save();
			}
		}

		#endregion

		#region 状態

		/// <summary>合戦（ストライフ）の地図を扱っているか</summary>
		public bool IsStrife { get; set; }

		/// <summary>扱っている地図（合戦なら合戦の地図）</summary>
		public WarMapModel MapModel
		{
			get { return IsStrife ? Game.StrifeMap : Game.WarMap; }
		}

		/// <summary>自分の陣営の ID（陣容戦では同盟 ID, 合戦ではチーム ID）</summary>
		public int WarGroupId
		{
			get
			{
				// The strife team ID is 0 when unset. Outside a strife the value is the alliance
				// ID, or 0 without an alliance.
				if (IsStrife)
					return Game.Strife.EntryTeamID.GetValueOrDefault();
				var alliance = Game.User.Alliance;
				return alliance == null ? 0 : alliance.AllianceId;
			}
		}

		public WarStates WarState { get; set; }
		/// <summary>扱っているカード（合戦なら合戦のカード）</summary>
		public WarCardModel Card
		{
			// In a strife this is Game.Strife's card model, so the writes to SelectedCardIds and
			// MaxCardNum below land there.
			get { return IsStrife ? Game.Strife.Card : warCard; }
		}

		public RankingEntry MyRank { get; private set; }
		public int RuleVersion { get; private set; }
		public int MaxVillageNum { get; private set; }
		public List<AllianceWarInfo> AllianceWarList { get; set; }
		public string WarMatchingTime { get; private set; }
		public string WarMatchingCondition { get; private set; }
		public string WarPreparationEndTime { get; private set; }
		public string WarStartTime { get; private set; }
		public string WarEndTime { get; private set; }
		public string NextRankingUpdateDate { get; private set; }
		public RewardItem AllianceRankReward { get; private set; }
		public RewardItem PersonalScoreReward { get; private set; }
		public WarResult WarResult { get; private set; }
		public bool IsShowWarMembers { get; private set; }
		public bool IsSupportUse { get; private set; }
		public string WarTileVersion { get; private set; }

		/// <summary>チャットを問い合わせる間隔（秒）</summary>
		public int ChatPollingInterval { get; set; }

		/// <summary>出撃を取り消せる時間（秒）</summary>
		public int DispatchCancellationLimitTime { get; set; }

		/// <summary>兵の訓練数の上限（同期で更新）</summary>
		public int TrainTroopCountMax { get; set; }

		/// <summary>未読の報告書の数（同期で更新）</summary>
		public int ReportNum { get; set; }

		/// <summary>陣容戦の地図を開けるか（準備中から終了まで）</summary>
		public bool OpenableWarMap
		{
			get
			{
				switch (WarState)
				{
					case WarStates.WarPreparation:
					case WarStates.WarBeforeTheStart:
					case WarStates.InWar:
					case WarStates.AfterWar:
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>同期が要る状態か（準備中から報酬受け取り後まで）</summary>
		public bool IsSynchronizeState
		{
			// RewardReceived (5) also counts, because the check is only a lower bound.
			get { return WarState >= WarStates.WarPreparation; }
		}

		/// <summary>開戦したか（開戦中・終了後）</summary>
		public bool HasBegun
		{
			get { return WarState >= WarStates.InWar; }
		}

		/// <summary>終わったか</summary>
		public bool HasFinished
		{
			// True for AfterWar and RewardReceived.
			get { return WarState > WarStates.InWar; }
		}

		public bool CastleHasFallen
		{
			get { return _castleFallEndDate.HasValue && Game.Now < _castleFallEndDate.Value; }
		}

		public TimeSpan RemainingCastleFallTime
		{
			// The Max clamp keeps the result at zero or above.
			get { return CastleHasFallen ? Utility.Max(_castleFallEndDate.Value - Game.Now, TimeSpan.Zero) : TimeSpan.Zero; }
		}

		public void SetCastleFallEndDate(string fallEndDate)
		{
			_castleFallEndDate = ParseDateTime(fallEndDate);
		}

		private static DateTime? ParseDateTime(string str)
		{
			// Null or empty gives null. Text that DateTime.Parse cannot read throws.
			return string.IsNullOrEmpty(str) ? (DateTime?)null : DateTime.Parse(str);
		}

		#endregion

		#region 陣容戦の情報

		/// <summary>
		/// 陣容戦の情報を問い合わせ, 状態・時刻・同盟の一覧・結果を更新する
		/// </summary>
		public Task<GetWarInfoResponse> GetWarInfo()
		{
			var task = Game.Api.GetWarInfoAsync().OnComplete(t =>
			{
				if (t.Error != null)
					return;
				var r = t.Result;
				// The server value is cast with no range check, so the order comparisons rely on
				// the server using the enum's values.
				WarState = (WarStates)r.WarState;
				// Card follows IsStrife, so the limit goes to whichever card model is active.
				Card.MaxCardNum = r.MaxSetCardNum;
				MaxVillageNum = r.MaxVillageNum;
				AllianceWarList = r.AllianceWarList ?? new List<AllianceWarInfo>();
				WarMatchingTime = r.WarMatchingTime;
				WarMatchingCondition = r.WarMatchingCondition;
				WarPreparationEndTime = r.WarPreparationEndTime;
				WarStartTime = r.WarStartTime;
				WarEndTime = r.WarEndTime;
				NextRankingUpdateDate = r.NextRankingUpdateDate;
				MyRank = r.MyRank;
				AllianceRankReward = r.AllianceRankReward;
				PersonalScoreReward = r.PersonalScoreReward;
				ChatPollingInterval = r.ChatPollingInterval;
				DispatchCancellationLimitTime = r.DispatchCancellationLimitTime;
				WarResult = r.WarResult;
				IsShowWarMembers = r.IsShowWarMembers.GetValueOrDefault();
				RuleVersion = r.RuleVersion;
				IsSupportUse = r.UseSupportFlg;

				// 地図の版が変わったら地図を作り直す
				var master = Game.Master;
				// If the server's tile version differs from the master's, the cached war map is
				// cleared and its outline is rebuilt at the war setting's map size. The stored
				// version is updated before the rebuild.
				if (master.WarTileVersion != r.WarTileVersion)
				{
					master.ClearWarMap();
					master.WarTileVersion = r.WarTileVersion;
					master.InitWarMapOutline(master.SmallMasters.Data.WarSettingMaster.MapSize);
				}
				WarTileVersion = r.WarTileVersion;
			});
			// The task is started here and also returned, so callers can chain on it.
			Game.StartTask(task);
			return task;
		}

		/// <summary>陣容戦の得点を問い合わせる</summary>
		public Task<GetWarScoreResponse> GetWarScore()
		{
			var task = Game.Api.GetWarScoreAsync();
			Game.StartTask(task);
			return task;
		}

		/// <summary>戦法のマスタ</summary>
		public WarTacticsMaster GetWarTacticsMaster(int tacticsId)
		{
			return Game.Master.GetWarTacticsMaster(tacticsId);
		}

		#endregion

		#region 時刻

		private DateTime? StartTime { get { return ParseDateTime(WarStartTime); } }
		private DateTime? EndTime { get { return ParseDateTime(WarEndTime); } }

		/// <summary>開戦前（準備中・開戦直前）か</summary>
		public bool IsWarBeforeStart()
		{
			return WarState == WarStates.WarPreparation || WarState == WarStates.WarBeforeTheStart;
		}

		/// <summary>開戦を待っているか（開戦前で, 開戦時刻がまだ来ていない）</summary>
		public bool IsWarStartWait()
		{
			var start = StartTime;
			// False when the start time is unknown.
			return IsWarBeforeStart() && start.HasValue && Game.Now < start.Value;
		}

		/// <summary>陣容戦の最中か</summary>
		public bool IsUnderWar()
		{
			var end = EndTime;
			var start = StartTime;
			// A missing or past end time always means the war is not running.
			if (!end.HasValue || Game.Now >= end.Value)
				return false;
			// The start time also counts. With state WarBeforeTheStart, start 12:00, end 13:00 and
			// now 12:10, this is true before the server reports InWar.
			return WarState == WarStates.InWar || (WarState == WarStates.WarBeforeTheStart && start.HasValue && start.Value <= Game.Now);
		}

		/// <summary>開戦までの残り時間</summary>
		public TimeSpan GetWarStartRemainingTime()
		{
			// StartTime.Value is only read when IsWarStartWait has confirmed it exists.
			return IsWarStartWait() ? StartTime.Value - Game.Now : TimeSpan.Zero;
		}

		/// <summary>終戦までの残り時間</summary>
		public TimeSpan GetRemainTime()
		{
			return IsUnderWar() ? EndTime.Value - Game.Now : TimeSpan.Zero;
		}

		/// <summary>
		/// 終戦の時刻を過ぎていれば状態を終了にして OnWarFinished を知らせる
		/// </summary>
		public void WarFinish()
		{
			// Past this check, OnWarFinished is raised every time, even if the state was already
			// AfterWar or later. Only InWar and WarBeforeTheStart are moved.
			if (IsUnderWar())
				return;
			if (WarState == WarStates.InWar || WarState == WarStates.WarBeforeTheStart)
				WarState = WarStates.AfterWar;
			var handler = OnWarFinished;
			if (handler != null)
				handler();
		}

		#endregion

		#region メンバー情報

		public WarRanking PointRanking { get; private set; }
		public WarRanking DefenceRanking { get; private set; }
		public WarRanking AttackRanking { get; private set; }
		public string RankingDate { get; private set; }
		public int? AllyNum { get; private set; }
		public int? OpponentNum { get; private set; }
		public string NextMemberInfoUpdateDate { get; private set; }

		/// <summary>メンバー情報を空にする（地図を開いた時）</summary>
		public void InitializeMemberInfo()
		{
			PointRanking = null;
			DefenceRanking = null;
			AttackRanking = null;
			RankingDate = null;
			AllyNum = null;
			OpponentNum = null;
			NextMemberInfoUpdateDate = null;
		}

		/// <summary>メンバー情報を問い合わせ, 受け取ったら OnMemberInfoUpdated を知らせる</summary>
		public Task<GetWarMemberInfoResponse> UpdateMemberInfo()
		{
			var task = Game.Api.GetWarMemberInfoAsync().OnComplete(t =>
			{
				if (t.Error != null)
					return;
				PointRanking = t.Result.PointRanking;
				DefenceRanking = t.Result.DefenceRanking;
				AttackRanking = t.Result.AttackRanking;
				RankingDate = t.Result.RankingDate;
				AllyNum = t.Result.AllyNum;
				OpponentNum = t.Result.OpponentNum;
				NextMemberInfoUpdateDate = t.Result.NextUpdateDate;
				var handler = OnMemberInfoUpdated;
				if (handler != null)
					handler();
			});
			Game.StartTask(task);
			return task;
		}

		/// <summary>次にメンバー情報を問い合わせるまでの秒数</summary>
		public float GetNextUpdateMemberInfo()
		{
			var next = ParseDateTime(NextMemberInfoUpdateDate);
			// A next update 30 seconds ahead gives 30. A missing or already passed time gives 60.
			if (!next.HasValue || next.Value <= Game.Now)
				return DefaultMemberInfoInterval;
			return (float)(next.Value - Game.Now).TotalSeconds;
		}

		#endregion

		#region チャット・報告書・戦法

		/// <summary>戦場のチャット（新しい順）</summary>
		public List<WarChatMessage> ChatMessages { get; private set; }

		/// <summary>最後に知った戦法の使用時刻</summary>
		public string LatestUseTacticsTime { get; private set; }

		/// <summary>最後に使われた戦法</summary>
		public int? LatestUseTacticsId { get; private set; }

		/// <summary>最後に使われた戦法の演出を見せたか</summary>
		public bool LastTacticsEffectShown { get; set; }

		/// <summary>チャットを空にする（画面に入った時）</summary>
		public void ClearChatMessage()
		{
			ChatMessages = new List<WarChatMessage>();
			_latestChatId = null;
			_lastMapSyncTime = null;
		}

		/// <summary>
		/// 戦法が使われたことを記録し, 使用時刻が変わっていれば OnTacticsUsed を知らせる
		/// </summary>
		public void SetLatestTactics(int tacticsId, string useTime, bool hideIndicator)
		{
			// Same ID and same time means this use was already handled, so no event is raised. The
			// indicator is still closed if asked.
			if (LatestUseTacticsId == tacticsId && LatestUseTacticsTime == useTime)
			{
				if (hideIndicator)
					Game.IndicatorController.EndIndicator();
				return;
			}
			LatestUseTacticsId = tacticsId;
			LatestUseTacticsTime = useTime;
			// A new use resets this flag so its effect can be shown.
			LastTacticsEffectShown = false;
			var handler = OnTacticsUsed;
			if (handler != null)
				handler(tacticsId, hideIndicator);
			else if (hideIndicator)
				Game.IndicatorController.EndIndicator();
		}

		private void UpdateReportNum(int reportNum)
		{
			ReportNum = reportNum;
			var handler = OnUpdatedReport;
			if (handler != null)
				handler(reportNum);
		}

		private bool UpdateChat(int? serverLatestChatId, List<WarChatMessage> messages)
		{
			// New only when the server sends an ID that differs from the stored one. A null ID
			// gives false and clears the stored ID. Stored 10 and server 12 gives true and
			// replaces the list. Stored 12 and server 12 keeps the list unless it is empty.
			var hasNew = serverLatestChatId.HasValue && serverLatestChatId != _latestChatId;
			_latestChatId = serverLatestChatId;
			if (messages != null && (hasNew || ChatMessages.Count == 0))
				ChatMessages = messages;
			return hasNew;
		}

		/// <summary>
		/// 戦場の状況（チャット・報告書・戦法）を問い合わせ, 新しいチャットがあれば callback に true を渡す
		/// </summary>
		public void HasNewMessage(Action<bool> callback)
		{
			// The previous timestamp is taken before the new one is written, so the request
			// carries the prior poll time. The new time is stored even if this request fails.
			var syncTime = _lastMapSyncTime;
			_lastMapSyncTime = Game.Now.ToString("yyyy-MM-dd HH:mm:ss");
			if (IsStrife)
			{
				var task = Game.Api.GetStrifeMapInfoAsync(syncTime).OnComplete(t =>
				{
					if (t.Error != null)
						return;
					var r = t.Result;
					UpdateReportNum(r.StrifeReport);
					if (r.LatestUseTacticsId.HasValue)
						SetLatestTactics(r.LatestUseTacticsId.Value, r.LatestUseTacticsTime, false);
					var hasNew = UpdateChat(r.ServerLatestChatId, r.ChatMessages);
					// The callback is not called when the request fails.
					if (callback != null)
						callback(hasNew);
				});
				Game.StartTask(task);
			}
			else
			{
				var task = Game.Api.GetWarMapInfoAsync(syncTime).OnComplete(t =>
				{
					if (t.Error != null)
						return;
					var r = t.Result;
					UpdateReportNum(r.WarReport);
					if (r.LatestUseTacticsId.HasValue)
						SetLatestTactics(r.LatestUseTacticsId.Value, r.LatestUseTacticsTime, false);
					var hasNew = UpdateChat(r.ServerLatestChatId, r.ChatMessages);
					if (callback != null)
						callback(hasNew);
				});
				Game.StartTask(task);
			}
		}

		#endregion

		#region カード

		public void InvalidateCards()
		{
			cardsUpdated = true;
		}

		/// <summary>
		/// 陣容戦のデッキを組むためのカード（一度読んだら, カードが変わるまで読み直さない）
		/// </summary>
		public void GetCardsToBuildDeck(Action<WarCardModel> callback)
		{
			if (deckBuildingCards == null)
			{
				// The Updated handler is attached only here, once per model, and marks the cache
				// stale on any owned-card change.
				deckBuildingCards = new WarCardModel(Game);
				Game.Card.Cards.Updated += (type, list) => cardsUpdated = true;
				cardsUpdated = true;
			}
			// With a fresh cache, the callback runs at once with no request.
			if (!cardsUpdated)
			{
				callback(deckBuildingCards);
				return;
			}
			var task = Game.Api.GetCardsForWarDeckBuildingAsync().OnComplete(t =>
			{
				if (t.Error == null)
				{
					// On error the callback is never called and the cache stays stale.
					deckBuildingCards.Cards.Init(t.Result.Cards);
					cardsUpdated = false;
					callback(deckBuildingCards);
				}
			});
			Game.StartTask(task);
		}

		public void ClearWarCardIdList()
		{
			isCardIdsLoaded = false;
		}

		/// <summary>陣容戦に登録したカードのID（一度読んだら覚えておく）</summary>
		public void GetWarCardIds(Action<List<int>> callback)
		{
			if (isCardIdsLoaded)
			{
				// The cached IDs are read through Card, so they come from the model the current
				// IsStrife selects.
				callback(Card.SelectedCardIds);
				return;
			}
			Game.IndicatorController.BeginIndicator();
			var task = Game.Api.GetWarCardsAsync().OnComplete(t =>
			{
				Game.IndicatorController.EndIndicator();
				if (t.Error == null)
				{
					// Keeps only non-null IDs that are among the owned cards.
					Card.SelectedCardIds = t.Result.CardIds.FindAll(r => r.HasValue && Game.Card.Cards.GetById(r.Value) != null).ConvertAll(x => x.Value);
					isCardIdsLoaded = true;
					if (callback != null)
						callback(Card.SelectedCardIds);
				}
				else
				{
					isCardIdsLoaded = false;
					if (callback != null)
						callback(null);
				}
			});
			Game.StartTask(task);
		}

		/// <summary>陣容戦に登録するカードを送る</summary>
		public Task<SetWarCardsResponse> SetWarCards(List<int> cardIds)
		{
			Game.IndicatorController.BeginIndicator();
			// cardIds must not be null. The local list is set only after the server accepts it.
			var task = Game.Api.SetWarCardsAsync(cardIds.ConvertAll(x => (int?)x)).OnComplete(t =>
			{
				Game.IndicatorController.EndIndicator();
				if (t.Error == null)
					Card.SelectedCardIds = cardIds;
			});
			Game.StartTask(task);
			return task;
		}

		public void EntryWarCards(List<int> cardIds)
		{
			// The returned task is discarded, so callers get no completion signal.
			SetWarCards(cardIds);
		}

		/// <summary>そのカードが陣容戦に登録されているか</summary>
		public bool IsSelectedWarCard(int cardId)
		{
			return Card.SelectedCardIds.Contains(cardId);
		}

		#endregion
	}
}
