/*
 * Client-side model of the strife mode. It pulls strife status, schedule, rewards and rank from
 * the server, keeps the current phase and its times, and answers view questions such as remaining
 * time, grade and stars. Every server call follows one pattern: build the API task, attach an
 * OnComplete that copies the result into fields only when there is no error (and, for entry
 * changes, no server ErrorMessage), start it with Game.StartTask and return it. GetStrifeInfo is
 * the main refresh, and members that read StrifeUserInfo, WarMatches or the phase times rely on it
 * having run. Card selections are cached behind flags, and two settings persist in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.Extensions;
using Solleren.IteratorTasks;
using Solleren.Unity;
using Solleren.TSS.Constant;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Views;

namespace Solleren.TSS.Models
{
    public class StrifeModel
        : ModelBase
        , IWarModel
    {
        private const string IsFirstStrifePlayGuideKey = "IsFirstStrifePlayGuide";
        /// <summary>
        /// Persisted as 1 or 0 in PlayerPrefs and saved on every write.
        /// </summary>
        public bool IsFirstStrifePlayGuide
        {
            get
            {
                // On the first read the key is missing, so the setter stores 1 and saves it, which
                // makes a fresh install report true until something writes false.
                if (!UnityEngine.PlayerPrefs.HasKey(IsFirstStrifePlayGuideKey))
                {
                    IsFirstStrifePlayGuide = true;
                }
                return UnityEngine.PlayerPrefs.GetInt(IsFirstStrifePlayGuideKey) == 1;
            }
            set
            {
                UnityEngine.PlayerPrefs.SetInt(IsFirstStrifePlayGuideKey, value ? 1 : 0);
                UnityEngine.PlayerPrefs.Save();
            }
        }

        private const string WatchedStrifeGuideRuleVersionKey = "WatchedStrifeGuideRuleVersion";
        public int WatchedStrifeGuideRuleVersion
        {
            get
            {
                // Reads 0 when the key was never written, so any positive RuleVersion counts as
                // unwatched on a fresh install.
                return UnityEngine.PlayerPrefs.GetInt(WatchedStrifeGuideRuleVersionKey, 0);
            }
            set
            {
                UnityEngine.PlayerPrefs.SetInt(WatchedStrifeGuideRuleVersionKey, value);
                UnityEngine.PlayerPrefs.Save();
            }
        }

        /// <summary>
        /// Ten ranks make up one Grade. GetStrifeStarCount and GetStrifeGrade split a 1-based rank
        /// by this value.
        /// </summary>
        public static int RanksOfGrade { get { return 10; } }

        /// <summary>
        /// Raised only from StrifeFinish, and only when at least one handler is attached.
        /// </summary>
        public event Action OnStrifeFinished;

        public StrifeModel(GameModel game)
            : base(game)
        {
            // Card holds the player's selected strife card ids. The deck-building card list is a
            // separate WarCardModel, created later by GetCardsToBuildDeck.
            Card = new WarCardModel(game);
        }

        /// <summary>
        /// Declaration order matters: GetStrifeGrade casts rank/10 straight to this enum, so index
        /// 0 is Bronze and 3 is Platinum.
        /// </summary>
        public enum Grade
        {
            Bronze,
            Silver,
            Gold,
            Platinum
        };

        /// <summary>
        /// The numeric order follows the phases, so HasBegun and HasFinished can compare with &gt;=
        /// and &gt;. GetStrifeInfo casts the server's WarState integer straight to this type. The
        /// alias members share values with the members above them and add no new states.
        /// </summary>
        public enum StrifeStates
        {
            BeforeEntry    = -1, //合戦受付前
            InEntry        = 0,  //合戦受付中
            StrifePreparation = 1, //合戦準備中
            StrifeBeforeTheStart = 2, //合戦開始直前
            InStrife       = 3,  //合戦開始
            AfterStrife    = 4,  //合戦終了
            RewardReceived = 5,  //報酬受け取り後
            WarBeforeTheStart = StrifeBeforeTheStart, //合戦開始直前（別名）
            StrifeInProgress = InStrife,   //合戦開始（別名）
            StrifeFinish   = AfterStrife,  //合戦終了（別名）
        };

        /// <summary>
        /// Changed only by GetStrifeInfo and the register, create, join and dissolve callbacks. It
        /// is never advanced on a timer.
        /// </summary>
        private StrifeStates strifeState = StrifeStates.BeforeEntry;
        public StrifeStates StrifeState
        {
            get
            {
                return strifeState;
            }
        }

        public enum EntryMethods
        {
            NotEntry,   //未受付
            FreeEntry,  //フリーエントリー
            CreateTeam, //チーム作成
            SelectTeam  //所属するチーム
        };

        /// <summary>
        /// Written only through SetEntryMethod and reset to NotEntry when an entry is dissolved.
        /// Server responses never set it.
        /// </summary>
        private EntryMethods entryMethod;
        public EntryMethods EntryMethod {
            get { return entryMethod; }
        }

        /// <summary>
        /// Copied from the last GetStrifeInfo result. When it is non-empty, a found entered match
        /// still leaves the state at BeforeEntry.
        /// </summary>
        private string ErrorMessage = string.Empty;

        private WarMatch entryedWarMatch;
        private StrifeEntryTeamInfo entryTeamInfo;
        /// <summary>
        /// Filled by GetStrifeEntryTeamInfoList. GetSortedStrifeTeamInfoList copies it, and new
        /// List&lt;T&gt;(null) throws ArgumentNullException, so that fetch has to succeed first.
        /// </summary>
        private List<StrifeEntryTeamInfo> entryTeamInfos;

        public StrifeUserInfo StrifeUserInfo { get; set; }
        public WarInfo StrifeInfo { get; set; }
        public CurrentWarMatchInfo CurrentWarMatchInfo { get; set; }
        /// <summary>
        /// Null means no team. Set by team creation or joining, or by GetStrifeInfo, and cleared by
        /// DissolveStrifeTeam.
        /// </summary>
        public int? EntryTeamID { get; private set; }
        public int AllianceMemberNum { get; private set; }
        public List<WarMatch> WarMatches { get; set; }
        public RewardItem TeamRankReward { get; set; }
        public RewardItem PersonalScoreReward { get; set; }
        public string RankUpRewardName { get; private set; }
        public WarResult WarResult { get; set; }
        public int RuleVersion { get; private set; }

        public StrifeEntryTeamInfo EntryTeamInfo
        {
            get
            {
                return entryTeamInfo;
            }
        }

        public WarMatch EntryedWarMatch
        {
            get
            {
                return entryedWarMatch;
            }
        }

        public bool ExistsEntryTeamInfo
        {
            get
            {
                return entryTeamInfo != null;
            }
        }

        private string warStartTime = string.Empty;
        /// <summary>
        /// Each time setter stores the raw server string and also parses it into the matching
        /// nullable DateTime field used by the phase checks. Null gives a null date, while any
        /// other text must be parseable by DateTime.Parse or the setter throws.
        /// </summary>
        public string WarMatchingTime
        {
            get
            {
                return warMatchingTime;
            }

            private set
            {
                warMatchingTime = value;
                matchingTime = ParseDateTime(warMatchingTime);
            }
        }

        public string WarStartTime
        {
            get
            {
                return warStartTime;
            }

            private set
            {
                warStartTime = value;
                startTime = ParseDateTime(warStartTime);
            }
        }

        public string WarPreparationEndTime
        {
            get
            {
                return warPreparationTime;
            }

            private set
            {
                warPreparationTime = value;
                preparationTime = ParseDateTime(warPreparationTime);
            }
        }

        private string warEndTime = string.Empty;
        public string WarEndTime
        {
            get
            {
                return warEndTime;
            }

            private set
            {
                warEndTime = value;
                endTime = ParseDateTime(warEndTime);
            }
        }

        /// <summary>
        /// Reads WarResult through GameModel.Current.Strife rather than through this instance.
        /// </summary>
        public bool CanPushStrifeResult
        {
            get
            {
                return GameModel.Current.Strife.WarResult != null;
            }
        }

        /// <summary>
        /// True for InStrife, AfterStrife and RewardReceived.
        /// </summary>
        public bool HasBegun
        {
            get
            {
                return this.StrifeState >= StrifeStates.InStrife;
            }
        }

        /// <summary>
        /// True only for AfterStrife and RewardReceived, because the comparison is strict.
        /// </summary>
        public bool HasFinished
        {
            get
            {
                return this.StrifeState > StrifeStates.InStrife;
            }
        }

        public bool CanTeamEntry
        {
            get
            {
                // Needs at least four alliance members. The count comes from the last successful
                // GetStrifeInfo and is 0 before that.
                return this.AllianceMemberNum >= 4;
            }
        }

        public bool OpenableWarMap
        {
            get
            {
                // The map can be opened from preparation through the end of the war. Entry phases,
                // RewardReceived and any unknown value cast from the server give false.
                switch (this.StrifeState)
                {
                    case StrifeStates.BeforeEntry:
                    case StrifeStates.InEntry:
                        return false;

                    case StrifeStates.StrifePreparation:
                    case StrifeStates.StrifeBeforeTheStart:
                    case StrifeStates.InStrife:
                    case StrifeStates.AfterStrife:
                        return true;
                    case StrifeStates.RewardReceived:
                        return false;
                    default:
                        return false;
                }
            }
        }

        public bool IsSynchronizeState
        {
            get
            {
                // Covers every state from StrifePreparation upward, RewardReceived included,
                // unlike OpenableWarMap. BeforeEntry, InEntry and unknown values give false.
                switch (this.StrifeState)
                {
                    case StrifeStates.StrifePreparation:
                    case StrifeStates.StrifeBeforeTheStart:
                    case StrifeStates.InStrife:
                    case StrifeStates.AfterStrife:
                    case StrifeStates.RewardReceived:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool IsSupportUse { get; private set; }

        private string warPreparationTime;
        private string warMatchingTime;
        public RankingEntry MyRank { get; private set; }

        private DateTime? matchingTime;
        private DateTime? startTime;
        private DateTime? endTime;
        private DateTime? preparationTime;
        private int? strifeId;

        public WarCardModel Card { get; private set; }
        private WarCardModel deckBuildingCards;

        private bool cardsUpdated;
        private bool IsCardIdsLoaded = false;

        private DateTime? _castleFallEndDate;
        public bool CastleHasFallen {
            // True only while a fall end date is set and the current game time is still before it.
            get { return _castleFallEndDate.HasValue && Game.Now < _castleFallEndDate.Value; }
        }

        public TimeSpan RemainingCastleFallTime {
            get {
                // Clamped at zero. For example, an end at 10:00:30 read at 10:00:10 gives 20
                // seconds, and the value never goes negative.
                var time = CastleHasFallen
                         ? Utility.Max(_castleFallEndDate.Value - Game.Now, TimeSpan.Zero)
                         : TimeSpan.Zero;
                return time;
            }
        }

        public Task<GetStrifeInfoResponse> GetStrifeInfo()
        {
            // All the copying runs inside OnComplete. When the call fails, every cached value
            // keeps its previous contents.
            var task = Game.Api.GetStrifeInfoAsync().OnComplete(t => {
                if (t.Error == null) {
                    StrifeUserInfo = t.Result.StrifeUser;
                    StrifeInfo = t.Result.StrifeInfo;
                    CurrentWarMatchInfo = t.Result.CurrentWarMatch;
                    WarMatches = t.Result.WarMatches;
                    EntryTeamID = t.Result.EntryTeamId;
                    AllianceMemberNum = t.Result.AllianceMemberNum;
                    TeamRankReward = t.Result.TeamRankReward;
                    PersonalScoreReward = t.Result.PersonalScoreReward;
                    RankUpRewardName = t.Result.RankupRewardName;
                    WarResult = t.Result.WarResult;
                    ErrorMessage = t.Result.ErrorMessage;
                    // StrifeInfo is dereferenced here without a null check, so a successful
                    // response is expected to carry it.
                    Card.MaxCardNum = t.Result.StrifeInfo.MaxSetCardNum;
                    IsSupportUse = t.Result.StrifeInfo.UseSupportFlg;
                    RuleVersion = t.Result.RuleVersion;

                    // Pushes per-strife settings into the shared war model, so the war views use
                    // this strife's limits and chat polling rate.
                    Game.War.DispatchCancellationLimitTime = t.Result.StrifeInfo.DispatchCancellationLimitTime;
                    Game.War.ChatPollingInterval = t.Result.StrifeInfo.ChatPollingInterval;

                    var master = Game.Master;
                    // When the server's tile version differs from the cached one, the strife map
                    // is cleared and its outline is rebuilt at the master map size. If the
                    // versions match, the existing map is kept.
                    if (master.StrifeTileVersion != t.Result.StrifeInfo.WarTileVersion) {
                        master.ClearStrifeMap();
                        master.StrifeTileVersion = t.Result.StrifeInfo.WarTileVersion;
                        master.InitStrifeMapOutline(master.SmallMasters.Data.StrifeSettingMaster.MapSize);
                    }

                    // A current match means the strife has moved past entry. The phase and all
                    // four times then come from the server's match record.
                    if (CurrentWarMatchInfo != null) {
                        strifeId = CurrentWarMatchInfo.StrifeId;
                        strifeState = (StrifeStates)CurrentWarMatchInfo.WarState;
                        WarMatchingTime = CurrentWarMatchInfo.WarMatchingTime;
                        WarStartTime = CurrentWarMatchInfo.WarStartTime;
                        WarEndTime = CurrentWarMatchInfo.WarEndTime;
                        WarPreparationEndTime = CurrentWarMatchInfo.WarPreparationEndTime;
                        MyRank = CurrentWarMatchInfo.MyRank;

                        // Each team is mapped to the shared AllianceWarInfo shape so the war views
                        // can list it. CastleCount and WarTime have no strife counterpart and are
                        // set to null.
                        var teams = t.Result.CurrentWarMatch.TeamStrifeList.Select(team =>
                            new AllianceWarInfo {
                                AllianceId  = team.TeamId,
                                AllianceName= team.TeamName,
                                AverageRate = team.TeamRate,
                                CastleCount = null,
                                Score       = team.TeamScore,
                                UserCount   = team.MemberNum,
                                WarTime     = null
                            }).ToList();

                        Game.War.AllianceWarList = teams;
                    }
                    else {
                        // With no current match, the state is worked out from the schedule list:
                        // InEntry only when a match is flagged as entered and no error message
                        // came back, otherwise BeforeEntry.
                        entryedWarMatch = WarMatches.Find(m => m.IsEntry);
                        strifeState = entryedWarMatch == null || !string.IsNullOrEmpty(ErrorMessage) ?
                            StrifeStates.BeforeEntry : StrifeStates.InEntry;
                        // Only the matching and start times are updated here. The end and
                        // preparation times keep whatever they held before.
                        WarMatchingTime = entryedWarMatch == null ? null : entryedWarMatch.MatchingTime;
                        WarStartTime = entryedWarMatch == null ? null : entryedWarMatch.StartTime;
                    }
                }
            });

            Game.StartTask(task);
            return task;
        }

        public Task<GetStrifeScoreResponse> GetStrifeScore()
        {
            var task = Game.Api.GetStrifeScoreAsync();
            Game.StartTask(task);
            return task;
        }

        public Task<RegisterStrifeResponse> RegisterStrife(int scheduleID)
        {
            var task = Game.Api.RegisterStrifeAsync(scheduleID).OnComplete(t =>
            {
                // A request counts as accepted only when there is no transport error and no server
                // ErrorMessage. Otherwise the local state is left untouched, and callers read the
                // message from the returned task.
                if (t.Error == null && string.IsNullOrEmpty(t.Result.ErrorMessage))
                {
                    strifeState = StrifeStates.InEntry;
                    entryedWarMatch = t.Result.WarMatch;
                    // Solo registration stores the match but leaves entryTeamInfo and EntryTeamID
                    // as they were.
                    WarMatchingTime = entryedWarMatch.MatchingTime;
                }
            });
            Game.StartTask(task);
            return task;
        }

        public Task<CreateStrifeTeamResponse> CreateStrifeTeam(int scheduleID, string teamName)
        {
            var task = Game.Api.CreateStrifeTeamAsync(scheduleID, teamName).OnComplete(t =>
            {
                if (t.Error == null && string.IsNullOrEmpty(t.Result.ErrorMessage))
                {
                    strifeState = StrifeStates.InEntry;
                    entryedWarMatch = t.Result.WarMatch;
                    entryTeamInfo = t.Result.EntryTeamInfo;
                    WarMatchingTime = entryedWarMatch.MatchingTime;
                    // Creating a team and joining one update the same fields. EntryTeamID is taken
                    // from the returned team info, so that info must be present on success.
                    EntryTeamID = entryTeamInfo.TeamId;
                }
            });
            Game.StartTask(task);
            return task;
        }

        public Task<RegisterStrifeTeamResponse> RegisterStrifeTeam(int scheduleID, int teamID)
        {
            var task = Game.Api.RegisterStrifeTeamAsync(scheduleID, teamID).OnComplete(t =>
            {
                if (t.Error == null && string.IsNullOrEmpty(t.Result.ErrorMessage))
                {
                    strifeState = StrifeStates.InEntry;
                    entryedWarMatch = t.Result.WarMatch;
                    entryTeamInfo = t.Result.EntryTeamInfo;
                    WarMatchingTime = entryedWarMatch.MatchingTime;
                    EntryTeamID = entryTeamInfo.TeamId;
                }
            });
            Game.StartTask(task);
            return task;
        }

        public Task<DissolveStrifeResponse> DissolveStrife()
        {
            var task = Game.Api.DissolveStrifeAsync().OnComplete(t =>
            {
                if (t.Error == null && string.IsNullOrEmpty(t.Result.ErrorMessage))
                {
                    // Dissolving a solo entry clears the match and the entry method but leaves any
                    // team info and EntryTeamID.
                    strifeState = StrifeStates.BeforeEntry;
                    entryMethod = EntryMethods.NotEntry;
                    entryedWarMatch = null;
                }
            });
            Game.StartTask(task);
            return task;
        }

        public Task<DissolveStrifeTeamResponse> DissolveStrifeTeam()
        {
            var task = Game.Api.DissolveStrifeTeamAsync().OnComplete(t =>
            {
                if (t.Error == null && string.IsNullOrEmpty(t.Result.ErrorMessage))
                {
                    // Returns every entry field to the not-entered state, team data included.
                    strifeState = StrifeStates.BeforeEntry;
                    entryMethod = EntryMethods.NotEntry;
                    entryedWarMatch = null;
                    entryTeamInfo = null;
                    EntryTeamID = null;
                }
            });
            Game.StartTask(task);
            return task;
        }

        public Task<GetCurrentStrifeMatchInfoResponse> GetCurrentStrifeMatchInfo()
        {
            // Pass-through call. The response is not cached in this model.
            var task = GameModel.Current.Api.GetCurrentStrifeMatchInfoAsync();
            Game.StartTask(task);
            return task;
        }

        public Task<GetStrifeEntryTeamInfoListResponse> GetStrifeEntryTeamInfoList(int scheduleID)
        {
            var task = GameModel.Current.Api.GetStrifeEntryTeamInfoListAsync(scheduleID).OnComplete(t =>
            {
                if (t.Error == null)
                {
                    entryTeamInfos = t.Result.EntryTeamInfos;
                }
            });
            Game.StartTask(task);
            return task;
        }

        public Task<GetStrifeEntryTeamInfoResponse> GetStrifeEntryTeamInfo(int scheduleID, int teamID)
        {
            var task = GameModel.Current.Api.GetStrifeEntryTeamInfoAsync(scheduleID, teamID).OnComplete(t =>
            {
                // Overwrites the same entryTeamInfo that the create and join calls set, so viewing
                // another team's details also changes ExistsEntryTeamInfo and EntryTeamInfo.
                if(t.Error == null)
                    entryTeamInfo = t.Result.EntryTeamInfo;
            });
            Game.StartTask(task);
            return task;
        }

        public void SetCastleFallEndDate(string fallEndDate)
        {
            // Shares ParseDateTime, so null clears the fall and CastleHasFallen turns false.
            _castleFallEndDate = ParseDateTime(fallEndDate);
        }

        public void InvalidateCards()
        {
            // Forces the next GetCardsToBuildDeck call to fetch from the server again.
            cardsUpdated = true;
        }

        public void GetCardsToBuildDeck(Action<WarCardModel> callback)
        {
            // On first use this creates the cached list and subscribes once to the player's card
            // updates, so any change to the collection marks the cache stale. Setting the flag
            // here makes the first call fetch.
            if (deckBuildingCards == null)
            {
                deckBuildingCards = new WarCardModel(Game);
                Game.Card.Cards.Updated += (type, list) =>
                {
                    cardsUpdated = true;
                };
                cardsUpdated = true;
            }

            // When the cache is fresh, the callback runs at once, before this method returns.
            if (!cardsUpdated)
            {
                callback(deckBuildingCards);
                return;
            }

            var task = GameModel.Current.Api.GetCardsForStrifeDeckBuildingAsync();
            task.OnComplete(t =>
            {
                // The callback runs only on success. After a failure it is never called and the
                // cache stays stale, so the next call tries again.
                if(t.Error == null)
                {
                    List<CardCharacter> list = t.Result.Cards;
                    deckBuildingCards.Cards.Init(list);

                    cardsUpdated = false;
                    callback(deckBuildingCards);
                }
            });
            Game.StartTask(task);
        }

        public void ClearWarCardIdList()
        {
            IsCardIdsLoaded = false;
        }

        public void GetWarCardIds(Action<List<int>> callback)
        {
            // After a successful load, later calls reuse Card.SelectedCardIds without a request
            // until ClearWarCardIdList resets the flag.
            if (IsCardIdsLoaded)
            {
                callback(Card.SelectedCardIds);
                return;
            }

            // The indicator is ended inside CreateGetStrifeCardsTask's completion, on both success
            // and failure, so each begin here is paired with that end.
            GameModel.Current.IndicatorController.BeginIndicator();

            var task = CreateGetStrifeCardsTask(callback);
            Game.StartTask(task);
        }

        public Task CreateGetStrifeCardsTask(Action<List<int>> callback)
        {
            return Game.Api.GetStrifeCardsAsync().OnComplete(t =>
            {
                // EndIndicator runs unconditionally, so a caller that starts this task directly
                // has to have begun the indicator itself to keep the count balanced.
                GameModel.Current.IndicatorController.EndIndicator();

                if (t.Error == null)
                {
                    if (t.Result.CardIds.Count > 0)
                    {
                        // Drops null ids and ids no longer in the player's card collection. For
                        // example, server ids [5, null, 9] where card 9 is gone leave [5].
                        this.Card.SelectedCardIds = t.Result.CardIds.FindAll(r => r.HasValue && GameModel.Current.Card.Cards.GetById(r.Value) != null ).ConvertAll(x => x.Value);
                    }
                    else
                    {
                        this.Card.SelectedCardIds = new List<int>();
                    }
                    this.IsCardIdsLoaded = true;

                    if (callback != null)
                    {
                        callback(Card.SelectedCardIds);
                    }
                }
                else
                {
                    // On failure the callback gets null rather than an empty list, which lets
                    // callers tell a failed load from an empty selection.
                    IsCardIdsLoaded = false;
                    if (callback != null)
                    {
                        callback(null);
                    }
                }
            });
        }

        public Task<SetStrifeCardsResponse> SetWarCards(List<int> cardIds) {
            // The API takes nullable ids, so each int is widened. The local selection changes only
            // after the server accepts it.
            var nullableCardIds = cardIds.ConvertAll(x => (int?)x);
            GameModel.Current.IndicatorController.BeginIndicator();
            var task = Game.Api.SetStrifeCardsAsync(nullableCardIds).OnComplete(t => {
                GameModel.Current.IndicatorController.EndIndicator();

                if (t.Error == null)
                {
                    this.Card.SelectedCardIds = cardIds;
                }
            });
            Game.StartTask(task);
            return task;
        }

        public void EntryWarCards(List<int> cardIds)
        {
            // The returned task is discarded, so callers of this method cannot see the result or
            // any error.
            SetWarCards(cardIds);
        }

        public bool IsMatchingTime()
        {
            // Inclusive at the matching moment. At exactly matchingTime this is still true, and
            // the remaining time comes out as zero.
            return (StrifeState == StrifeStates.InEntry) && matchingTime.HasValue && GameModel.Current.Now <= matchingTime.Value;
        }

        public bool IsStrifeStartWait()
        {
            // Both preparation phases count, but only while the start time is known and still in
            // the future.
            return (StrifeState == StrifeStates.StrifePreparation || StrifeState == StrifeStates.StrifeBeforeTheStart)
                && startTime.HasValue && GameModel.Current.Now < startTime.Value;
        }

        public bool IsStrifeBeforeStart()
        {
            return (StrifeState == StrifeStates.StrifePreparation || StrifeState == StrifeStates.StrifeBeforeTheStart);
        }

        public bool IsUnderStrife()
        {
            // A missing end time makes this false even while the state is InStrife.
            return (StrifeState == StrifeStates.InStrife) && endTime.HasValue && GameModel.Current.Now < endTime.Value;
        }

        public TimeSpan GetMatchingRemainingTime()
        {
            if (IsMatchingTime())
            {
                // For example, matching at 20:00 read at 19:45 gives 15 minutes. Outside the entry
                // phase, or after matching, the result is zero.
                return matchingTime.Value - GameModel.Current.Now;
            }

            return TimeSpan.Zero;
        }

        public TimeSpan GetPreparationRemainingTime()
        {
            // Guarded by the start-time check rather than by preparationTime, so it reads
            // preparationTime.Value whenever the strife is waiting to start.
            if (IsStrifeStartWait())
            {
                return preparationTime.Value - GameModel.Current.Now;
            }

            return TimeSpan.Zero;
        }

        public TimeSpan GetStrifeStartRemainingTime()
        {
            if (IsStrifeStartWait())
            {
                return startTime.Value - GameModel.Current.Now;
            }

            return TimeSpan.Zero;
        }

        public TimeSpan GetInStrifeRemainingTime()
        {
            if (IsUnderStrife())
            {
                return endTime.Value - GameModel.Current.Now;
            }

            return TimeSpan.Zero;
        }

        public void SetEntryMethod(EntryMethods entryMethod)
        {
            this.entryMethod = entryMethod;
        }

        public List<StrifeTeamInfo> GetStrifeTeamList()
        {
            return CurrentWarMatchInfo == null ? null : CurrentWarMatchInfo.TeamStrifeList;
        }

        public List<StrifeEntryTeamInfo> GetSortedStrifeTeamInfoList(Constants.SortState averageRateSortState, Constants.SortState memberNumberSortState)
        {
            // Sorts a copy, so the cached list keeps its server order. The keys, in priority
            // order, are average rate, member count and then team id. The first two differences
            // are multiplied by the integer value of their sort state, and the team id difference
            // has no such factor, so it settles ties between equal teams.
            var sortedList = new List<StrifeEntryTeamInfo>(entryTeamInfos);
            sortedList.Sort((t1, t2) => {
                var numberArray = new List<int>();
                numberArray.Add((int)averageRateSortState * (t1.TeamRate - t2.TeamRate));
                numberArray.Add((int)memberNumberSortState * (t1.MemberInfos.Count - t2.MemberInfos.Count));
                numberArray.Add(t1.TeamId - t2.TeamId);
                return Utility.MultiKeyCompareTo(numberArray);
            });
            return sortedList;
        }

        public bool HasEntryStrifeTeam()
        {
            return EntryTeamID != null;
        }

        public Grade GetCurrentGrade()
        {
            // Requires StrifeUserInfo from a successful GetStrifeInfo. GetCurrentStars and
            // GetWinCountToNextRank need it as well.
            return GetStrifeGrade(StrifeUserInfo.Rank);
        }

        public int GetCurrentStars()
        {
            return GetStrifeStarCount(StrifeUserInfo.Rank);
        }

        public string GetCurrentRankText()
        {
            // Grade name followed by the star count. For example, rank 15 gives the Silver name
            // followed by 5.
            return GetGradeText(GetCurrentGrade()) + GetCurrentStars() + "";
        }

        public int? GetWinCountToNextRank()
        {
            // The next rank's 0-based index equals the current rank, so rank 3 reads
            // rankWinCounts[3] and subtracts the current WinCount. At or beyond the last listed
            // rank the result is null.
            var nextRank = StrifeUserInfo.Rank + 1;
            var nextRankIndex = nextRank - 1;
            var rankWinCounts = GameModel.Current.Master.SmallMasters.Data.StrifeRankWinCount;

            if (nextRankIndex < rankWinCounts.Count)
            {
                return rankWinCounts[nextRankIndex] - StrifeUserInfo.WinCount;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 合戦終了(報酬受取終了)時に呼んでください
        /// </summary>
        public void StrifeFinish()
        {
            // Fires only while the stored state is still InStrife and the war is no longer under
            // way, meaning the end time has passed or is unknown. After a refresh has moved the
            // state on, nothing fires.
            if (OnStrifeFinished != null && StrifeState == StrifeStates.InStrife && !IsUnderStrife())
            {
                OnStrifeFinished();
            }
        }

        private DateTime? ParseDateTime(string str)
        {
            // Null maps to null. Other strings go through DateTime.Parse with the current culture
            // and throw if they cannot be parsed.
            return str != null ? DateTime.Parse(str) : (DateTime?)null;
        }

        public static int GetStrifeStarCount(int strifeRank)
        {
            var rankIndex = strifeRank - 1;
            // Ranks are 1-based. Rank 1 gives index 0 and 1 star, rank 10 gives 10 stars, and rank
            // 11 wraps to 1 star in the next grade.
            return rankIndex % RanksOfGrade + 1; // Star Counts.
        }

        public static Grade GetStrifeGrade(int strifeRank)
        {
            var rankIndex = strifeRank - 1;
            // Integer division picks the grade. Rank 1 to 10 gives 0 (Bronze) and rank 31 to 40
            // gives 3 (Platinum). Rank 41 gives 4, which has no named member, so GetGradeText
            // falls to its default.
            return (Grade)(rankIndex / RanksOfGrade);
        }

        public static string GetGradeText(Grade grade)
        {
            switch (grade)
            {
                case Grade.Bronze: return TermDefinition.Instance.StrifeGradeName1;
                case Grade.Silver: return TermDefinition.Instance.StrifeGradeName2;
                case Grade.Gold: return TermDefinition.Instance.StrifeGradeName3;
                case Grade.Platinum: return TermDefinition.Instance.StrifeGradeName4;
                // Unnamed grade values give an empty name.
                default: return string.Empty;
            }
        }

        /// <summary>
        /// ランクアップするかどうか
        /// </summary>
        public bool CheckToRankUp()
        {
            var rankWinCounts = GameModel.Current.Master.SmallMasters.Data.StrifeRankWinCount;

            // Rank is 1-based, so it must be at least 1 and within the win-count table, or the
            // indexer throws.
            var winIndex = StrifeUserInfo.Rank - 1;

            //このランクに上がるのに必要な勝利数
            int winNumOfCurrent = rankWinCounts[winIndex];

            bool canRankUp = WarResult != null && WarResult.VictoryState == 1;

            // True only right after a match where VictoryState equals 1 and the win count exactly
            // equals the requirement for the stored rank. For example, a requirement of 6 with
            // WinCount 6 gives true, and WinCount 7 gives false.
            return canRankUp && StrifeUserInfo.WinCount == winNumOfCurrent;
        }

        private StrifeInEntryView.ViewState viewStateOfInEntryView;

        public void SetStrifeViewState(StrifeInEntryView.ViewState viewState)
        {
            viewStateOfInEntryView = viewState;
        }

        public StrifeInEntryView.ViewState NextViewStateOfInEntryView()
        {
            // Cycles the stored view state through indexes 0 and 1: 0 becomes 1, and 1 becomes 0.
            var nextStateIndex = ((int)viewStateOfInEntryView + 1) % 2;
            return (StrifeInEntryView.ViewState)nextStateIndex;
        }

        /// <summary>
        /// そのカードが合戦カードで使用されているかどうか
        /// </summary>
        public bool IsSelectedStrifeCard(int cardId)
        {
            // Checks against the cached selection, so the answer reflects the last successful load
            // or save of strife cards.
            return this.Card.SelectedCardIds.ANY(strifeCardId => strifeCardId == cardId);
        }
    }
}
