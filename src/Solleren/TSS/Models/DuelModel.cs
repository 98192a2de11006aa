/*
 * Holds the client-side state of the player's duel entry: the registered deck, cost limit,
 * ranking, league and chain-duel data, and a queue of duel reports waiting to be shown. GetDuel
 * loads all of this from the server, sorts and queues the reports and copies each response field,
 * and UpdateDuel wraps it with a loading indicator and card-cache refresh. Reports leave the queue
 * through DequeueReport or ClearAllReportQueue, which both record their ids in viewedReports, and
 * SendReadReportId later passes those ids to AcquireReward and resets the list and queue. The
 * register and dissolve methods call the server and, only on success, move duel or chain-duel
 * flags on the shared card collection from the old decks to the new ones.
 */
using Solleren.Extensions;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Execute;
using Solleren.TSS.Models.Present;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.Models.Union;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Solleren.TSS.Models {
  // 決闘.
  public class DuelModel : ModelBase {

    /// <summary>
    /// Ids of reports already dequeued or cleared, waiting to be sent by SendReadReportId; null
    /// until the first report is handled, and set back to null by Clear and after the send
    /// completes.
    /// </summary>
    private List<int> viewedReports;
    /// <summary>
    /// Together with _limitDissolveTime this is the window parsed in GetDuel in which
    /// IsDissolveDuel reports true.
    /// </summary>
    private DateTime _permitDissolveTime;
    private DateTime _limitDissolveTime;

    /// <summary>
    /// EnqueueReport skips a report whose DuelId is already waiting here, so a repeated GetDuel
    /// does not queue the same report twice.
    /// </summary>
    private System.Collections.Generic.Queue<DuelReport> duelReportQueue = new System.Collections.Generic.Queue<DuelReport>();

    public DuelModel(GameModel game) : base(game) {
      // Deck is still null during construction, so here the call only resets viewedReports.
      Clear();
    }

    // イベント通知
    public event Action GetDuelResponded;

    // 編成情報
    public DuelDeck Deck {
      get;
      private set;
    }

    // 決闘で使用可能なコスト
    public int MaxCost {
      get;
      private set;
    }

    // ランキング得点.
    public int Point {
      get;
      private set;
    }

    // エントリーできるかどうか
    public bool CanEntry {
      get;
      private set;
    }

    // ランク.
    public int Grade {
      get;
      private set;
    }

    // リーグ戦の情報.
    public bool LeagueDuelVisible {
      get;
      private set;
    }

    // 期間限定リーグ戦の状態.
    public int? LimitedtimeDuelStatus {
      get;
      set;
    }

    // 報酬ランク(nullの場合は発生していない)
    public int? RewardGrade {
      get;
      private set;
    }

    public string GoddessMessage {
      get; set;
    }

    public bool IsTutorial {
      get;
      private set;
    }

    public enum FormationPositionType {
      AdvancedGuard,
      MiddleGuard,
      RearGuard,
    }

    /// <summary>
    /// 戦力の合算
    /// </summary>
    public int TeamCombatPower {
      get {
        if (LeagueDuel == null) {
          return 0;
        } else {
          // Sums CombatPower over every team member; returns 0 while no league data has been
          // loaded.
          return LeagueDuel.TeamMembers.Sum(x => x.CombatPower);
        }
      }
    }

    /// <summary>
    /// リーグ戦情報
    /// </summary>
    public LeagueDuel LeagueDuel {
      get;
      private set;
    }

    /// <summary>
    /// 対戦順情報
    /// </summary>
    public List<LeagueDuelMatchInfo> LeagueDuelMatchInfos {
      get;
      set;
    }

    /// <summary>
    /// 対戦チーム名
    /// </summary>
    public string OpponentTeamName {
      get;
      private set;
    }

    /// <summary>
    /// 決着済の戦いの数
    /// </summary>
    public int FinishedMatchCount {
      get;
      private set;
    }

    public bool EnableOrderChange() {
      return true;
    }

    /// <summary>
    /// リーグ戦の対戦が終了したかどうか
    /// </summary>
    /// <returns></returns>
    public bool IsLeagueDuelFinished() {
      // A league duel counts as finished once the server has attached a reward to it.
      return LeagueDuel != null && LeagueDuel.LeagueReward != null;
    }

    /// <summary>
    /// 連戦決闘情報
    /// </summary>
    public ChainDuel ChainDuel {
      get; private set;
    }

    /// <summary>
    /// 戦力の合算
    /// </summary>
    public int CombatPower {
      get {
        // Each non-empty deck slot is looked up in the duel card cache and its combat power
        // summed; needs Deck to have been set by GetDuel.
        return GetTotalDuelCards().Sum(x => {
          var card = GameModel.Current.DuelCard.Cards.GetById(x);
          return card.GetCombatPower(true);
        });
      }
    }

    /// <summary>
    /// キャラごとのレア度コラボボーナス情報
    /// </summary>
    public List<CardRarityCollaboPointBonus> CardRarityCollaboPointBonusList {
      get; private set;
    }

    /// <summary>
    /// 状態をクリア.
    /// </summary>
    public void Clear() {
      viewedReports = null;
      ClearDuelCards();
    }

    /// <summary>
    /// 決闘カードをクリアする
    /// </summary>
    public void ClearDuelCards() {
      if (Deck != null) {
        // Slots are set to null in place rather than the list being replaced, so the slot count
        // and positions stay the same.
        for (int i = 0; i < Deck.CardId.Count; i++) {
          Deck.CardId[i] = null;
        }
      }
    }

    /// <summary>
    /// 決闘に使用するカード群をすべて返す
    /// </summary>
    /// <returns></returns>
    public List<int> GetTotalDuelCards() {
      var totalDuelCids = new List<int>();
      // Needs Deck to be set. Empty slots are skipped, so slots [5, null, 9] give [5, 9].
      foreach (var cid in Deck.CardId) {
        if (cid != null) {
          totalDuelCids.Add(cid.Value);
        }
      }

      return totalDuelCids;
    }

    // 決闘編成が登録されているかどうか.
    public bool IsRegistered() {
      return Deck != null && !Deck.IsEmpty();
    }

    // レポートをキューに入れる.
    void EnqueueReport(DuelReport duelReport) {
      // Duplicate check is a linear scan of the queued reports by DuelId.
      if (!duelReportQueue.Any(x => x.DuelId == duelReport.DuelId)) {
        duelReportQueue.Enqueue(duelReport);
      }
    }

    // レポートをデキューする.
    bool IsLastReport() {
      // Called after a dequeue, so it tells whether the report just taken was the last one
      // waiting.
      return duelReportQueue.Count == 0;
    }
    public DuelReport DequeueReport() {
      DuelReport duelReport = null;
      // On an empty queue this returns null and records nothing in viewedReports.
      if (duelReportQueue.Count > 0) {
        duelReport = duelReportQueue.Dequeue();
      }

      if (duelReport != null) {
        duelReport.IsLastReport = IsLastReport();
        if (viewedReports == null){
          viewedReports = new List<int>();
        }
        viewedReports.Add(duelReport.DuelId);
      }

      return duelReport;
    }

    /// <summary>
    /// 決闘レポートキューのクリア
    /// </summary>
    public void ClearAllReportQueue() {
      if (viewedReports == null) {
        viewedReports = new List<int>();
      }

      // Still-queued reports are marked as viewed before the queue is emptied, so the next
      // SendReadReportId includes them even though they were never shown.
      viewedReports.AddRange(duelReportQueue.Select(rep => rep.DuelId).ToList());
      duelReportQueue.Clear();
    }

    public void SendReadReportId() {
      if (viewedReports != null) {
        // Nothing is sent when no report has been viewed. The reset runs on completion without
        // looking at the error, so the ids and queue are cleared on failure as well.
        AcquireReward(viewedReports).OnComplete(e => {
          viewedReports = null;
          duelReportQueue.Clear();
        });
      }
    }

    /// <summary>
    /// 編成情報から決闘カードに変更があるかどうか判定
    /// </summary>
    /// <param name="cardIds"></param>
    /// <returns></returns>
    public bool IsChangeDuelCard(int?[] cardIds) {
      // True when the candidate slot array differs from the current deck slots under ObjectEquals.
      return !IEnumerableExtensions.ObjectEquals(Deck.CardId, cardIds);
    }

    /// <summary>
    /// 決闘情報読み込み.
    /// </summary>
    public Task<GetDuelResponse> GetDuel() {
      var task = this.Game.Api.GetDuelAsync().OnComplete(t => {
        if (t.Error == null) {
          // 報酬レポート登録
          if (t.Result.DuelReport != null) {
            // Reports without league data sort before those with it, and each group runs by
            // ascending DuelId; e.g. A(7, league), B(3), C(5, league), D(4) becomes B, D, C, A.
            t.Result.DuelReport.Sort((a, b) => {
              if (a.LeagueDuelReport == null && b.LeagueDuelReport == null
               || a.LeagueDuelReport != null && b.LeagueDuelReport != null) {

                // Reports of the same kind are ordered by DuelId, oldest first. Equal ids compare
                // as 0.
                return a.DuelId.CompareTo(b.DuelId);
              } else if (a.LeagueDuelReport == null) {
                return -1;
              } else if (b.LeagueDuelReport == null) {
                return 1;
              } else {
                return 0;
              }
            });

            // Queued after sorting, so dequeue order follows the sort, with reports already
            // waiting dropped.
            foreach (var report in t.Result.DuelReport) {
              EnqueueReport(report);
            }
          }

          // デッキ情報登録.
          ClearDuelCards();
          // ClearDuelCards just before this nulls the slots of the previous deck object before the
          // server's deck replaces it.
          Deck = t.Result.DuelDeck;
          MaxCost = t.Result.MaxCost;
          CanEntry = t.Result.CanEntry;
          // The player counts as in the tutorial only while both the win and loss records are
          // zero.
          IsTutorial = t.Result.RecordWin == 0 && t.Result.RecordLose == 0;
          GoddessMessage= string.Empty;
          RewardGrade = t.Result.RewardGrade;
          // DateTime.Parse throws FormatException on an unrecognised date string and
          // ArgumentNullException on null, which stops the remaining assignments in this callback.
          _permitDissolveTime = DateTime.Parse(t.Result.PermitDissolveTime);
          _limitDissolveTime = DateTime.Parse(t.Result.LimitDissolveTime);
          LeagueDuel = t.Result.LeagueDuel;
          LeagueDuelVisible = t.Result.LeagueDuelVisible;
          Grade = t.Result.Grade;
          Point = t.Result.Point;
          CardRarityCollaboPointBonusList = t.Result.CardRarityCollaboPointBonusList;
          Deck.SetPrevFormation();
          ChainDuel = t.Result.ChainDuel;
          // リーグ戦情報読み込み完了イベント.
          if (GetDuelResponded != null) {
            // Raised after every field above is assigned but before the chain-duel reports are
            // queued.
            GetDuelResponded();
          }

          // 連戦決闘結果
          if (t.Result.ChainDuel != null) {
            // Each chain-duel result is wrapped as a DuelReport with an empty shared message,
            // keeps the original in chainDuelReport, and is queued after the regular reports.
            foreach (var d in t.Result.ChainDuel.ChainDuelReport) {
              var duelReport = new DuelReport(
                duelId: d.DuelId,
                date: d.Date,
                isVictory: d.IsVictory,
                title: d.Title,
                presentMessage: d.PresentMessage,
                sharedMessage: string.Empty,
                ratingFrom: d.RatingFrom,
                ratingTo: d.RatingTo);

              duelReport.chainDuelReport = d;

              GameModel.Current.Duel.EnqueueReport(duelReport);
            }
          }
        }
      });
      // The task is started after the callback is attached and then returned, so callers can chain
      // further callbacks on it.
      this.Game.StartTask(task);

      return task;
    }

    // 決闘情報をサーバから受信する
    public void UpdateDuel(Action<GetDuelResponse> onSuccess) {
      // The indicator is closed after the callback whether or not the request failed; onSuccess
      // runs only on success.
      GameModel.Current.IndicatorController.BeginIndicator();
      GetDuel().OnComplete(r => {
        if (r.Error == null) {
          // The duel and chain-duel card caches are invalidated when they are older than the main
          // card list, so they reload with newer card data.
          if (GameModel.Current.DuelCard.Cards.UpdateTime < GameModel.Current.Card.Cards.UpdateTime) {
            GameModel.Current.DuelCard.Cards.Invalidate();
          }
          if (GameModel.Current.ChainDuelCard.Cards.UpdateTime < GameModel.Current.Card.Cards.UpdateTime) {
            GameModel.Current.ChainDuelCard.Cards.Invalidate();
          }

          onSuccess(r.Result);
        }

        GameModel.Current.IndicatorController.EndIndicator();
      });
    }

    /// <summary>
    /// 決闘取下げ.
    /// </summary>
    public bool IsDissolveDuel() {
      var now = GameModel.Current.Now;
      // Both comparisons are strict, so a time exactly equal to either bound returns false.
      return now < _limitDissolveTime && now > _permitDissolveTime;
    }

    /// <summary>
    /// Duelリワード受領.
    /// </summary>
    Task<AcquireRewardResponse> AcquireReward(List<int> duelIds) {
      // Sends the viewed duel ids to the server; the success branch changes no local state.
      var task = Game.Api.AcquireRewardAsync(duelIds).OnComplete(t => {
        if (t.Error == null) {
        }
      });
      this.Game.StartTask(task);

      return task;  
    }

    /// <summary>
    /// 決闘編成登録.
    /// </summary>
    public Task<RegisterDuelResponse> RegisterDuel(int?[] cardIds) {
      // The new deck keeps the current FormationId, and the card ids are copied into a new list,
      // so later edits to the array do not reach it.
      var deck = new DuelDeck(
        cardId: new List<int?>(cardIds),
        formationId: Deck.FormationId);
      var task = Game.Api.RegisterDuelAsync(deck).OnComplete(t => {
        if (t.Error == null) {
          // 古いデッキのフラグを外す.
          Game.Card.Cards.SetDuelRegister(Deck.CardId, false);
          // Deck is swapped only on success, between clearing flags on the old deck's cards and
          // setting them on the new one; both calls read Deck.CardId, so this order decides which
          // cards get each flag.
          Deck = deck;
          // 新しいデッキにフラグを立てる.
          Game.Card.Cards.SetDuelRegister(Deck.CardId, true);

          // カードレスポンスで状態を更新する.
          if (t.Result.Card != null) {
            foreach(var card in t.Result.Card) {
              // Cards returned by the server replace their entries in the duel card cache.
              Game.DuelCard.Cards.Replace(card);
            }
          }
        }

        GameModel.Current.IndicatorController.EndIndicator();
      });
      // Begin is paired with the End in the callback, which runs on success and on error alike.
      GameModel.Current.IndicatorController.BeginIndicator();
      Game.StartTask(task);
      return task;
    }
    

    /// <summary>
    /// 決闘編成解除.
    /// </summary>
    public Task<DissolveDuelResponse> DissolveDuel() {
      var task = Game.Api.DissolveDuelAsync().OnComplete(t => {
        if (t.Error == null) {
          // Flags are cleared before the slots are emptied, since clearing the slots first would
          // leave no ids to unflag.
          Game.Card.Cards.SetDuelRegister(Deck.CardId, false);
          ClearDuelCards();
        }

        GameModel.Current.IndicatorController.EndIndicator();
      });
      GameModel.Current.IndicatorController.BeginIndicator();
      Game.StartTask(task);
      return task;
    }

    /// <summary>
    /// チームリーダーかどうか(リーグ戦専用)
    /// </summary>
    public bool IsLeader() {
      // Needs LeagueDuel loaded and the current user among its team members, as Find returns null
      // when no member matches.
      return LeagueDuel.TeamMembers.Find(member => member.UserId == GameModel.Current.User.SimpleUser.UserId).IsLeader;
    }

    /// <summary>
    /// リーグ戦情報読み込み
    /// </summary>
    public Task<GetLeagueDuelMemberOrderInfoResponse> GetLeagueDuelMemberOrderInfo() {

      var task = this.Game.Api.GetLeagueDuelMemberOrderInfoAsync().OnComplete(t => {
        if (t.Error == null) {
          // These three fields change only on success and keep their old values on error.
          LeagueDuelMatchInfos = t.Result.LeagueDuelMatchInfo;
          OpponentTeamName = t.Result.OpponentTeamName;
          FinishedMatchCount = t.Result.FinishedMatchCount;
        }
      });
      this.Game.StartTask(task);

      return task;
    }

    /// <summary>
    /// 対戦順情報登録
    /// </summary>
    public Task<RegisterLeagueDuelMemberInfoResponse> RegisterLeagueDuelMemberInfo() {

      // Sends the member user ids in the current LeagueDuelMatchInfos order; no callback is
      // attached, so local state stays unchanged.
      var task = Game.Api.RegisterLeagueDuelMemberInfoAsync(GetLeagueMemberIds());
      this.Game.StartTask(task);

      return task;
    }

    /// <summary>
    /// メンバーＩｄリストを取得
    /// </summary>
    /// <returns></returns>
    private List<int> GetLeagueMemberIds() {
      var userIds = new List<int>();

      // The order of LeagueDuelMatchInfos becomes the order of the ids; needs
      // GetLeagueDuelMemberOrderInfo to have loaded the list.
      for (int i = 0; i < LeagueDuelMatchInfos.Count; i++) {
        userIds.Add(LeagueDuelMatchInfos[i].Member.UserId);
      }

      return userIds;
    }

    /// <summary>
    /// 連戦決闘編成登録.
    /// </summary>
    public Task<RegisterChainDuelResponse> RegisterChainDuel(List<DuelDeck> decks) {
      var task = Game.Api.RegisterChainDuelAsync(decks).OnComplete(t => {
        if (t.Error == null) {
          // 古いデッキのフラグを外す.
          foreach (var d in ChainDuel.Decks) {
            Game.Card.Cards.SetChainDuelRegister(d.CardId, false);
          }

          ChainDuel.Decks = decks;
          // 新しいデッキにフラグを立てる.
          foreach (var d in ChainDuel.Decks) {
            Game.Card.Cards.SetChainDuelRegister(d.CardId, true);
          }

          // カードレスポンスで状態を更新する.
          if (t.Result.Card != null) {
            foreach (var card in t.Result.Card) {
              // Returned cards replace their entries in the chain-duel card cache.
              Game.ChainDuelCard.Cards.Replace(card);
            }
          }
        }

        GameModel.Current.IndicatorController.EndIndicator();
      });

      GameModel.Current.IndicatorController.BeginIndicator();
      GameModel.Current.StartTask(task);
      return task;
    }

    /// <summary>
    /// 連戦決闘 編成解除
    /// </summary>
    /// <returns></returns>
    public Task<DissolveChainDuelResponse> DissolveChainDuel() {
      var task = Game.Api.DissolveChainDuelAsync().OnComplete(t => {
        if (t.Error == null) {
          // This clears chain flags for the card ids in ChainDuel.Decks and empties their slots.
          foreach (var d in ChainDuel.Decks) {
            Game.Card.Cards.SetChainDuelRegister(d.CardId, false);
            for (int i = 0; i < d.CardId.Count; i++) {
              // Slots are nulled in place, so each deck keeps its slot count.
              d.CardId[i] = null;
            }
          }
        }

        GameModel.Current.IndicatorController.EndIndicator();
      });
      GameModel.Current.IndicatorController.BeginIndicator();
      Game.StartTask(task);
      return task;
    }

    /// <summary>
    /// コラボボーナスが適用されているか
    /// </summary>
    public bool IsCollaboBonusEnabled =>
      GameModel.Current.Collabo.IsCollaboBonusEnabled(CardRarityCollaboPointBonusList);

    /// <summary>
    /// コラボボーナスパーセントを取得
    /// </summary>
    public int GetCollaboBonusPercent(int?[] cardIds) =>
      GameModel.Current.Collabo.GetCollboBonusPercent(cardIds, CardRarityCollaboPointBonusList, Game.DuelCard);

    /// <summary>
    /// 開放中の種類
    /// </summary>
    public enum LIMTEDTIME_DUEL_STATE {
      Close,     // 閉じている
      InSeason,  // 開催中
      Result,    // 結果
    }
  }
}
