/*
 * Holds the logged-in player's own state and keeps it in step with the server. UpdateLoginUserInfo
 * copies each login or sync response into properties. The setters for points, quests and new info
 * fire events so that screens refresh. The new-info setter also sets the next poll time and
 * reserves the panel-quest dialog, which UpdatePanelQuestFinishedDialog shows later. Other methods
 * derive answers from this state (charge expiry, deck-cost bonus, age, alliance rights) or send
 * requests through Game.Api and store the result on success. The tutorial-finished flag, the
 * dialog reservation and the new-info delay counter are one-shot state: one method sets each,
 * another consumes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// ログイン中のプレイヤー自身の情報（ポイント・所属同盟・クエスト・新着情報 …）。
	/// ログインと同期の応答（LoginUserInfo）で UpdateLoginUserInfo から更新される。
	/// </summary>
	public class UserModel : ModelBase
	{
		/// <summary>
		/// 値と、値が変わった時の通知
		/// </summary>
		public class NotifyingValue<T>
		{
			private T _data;

			public event Action Changed;

			public T Data
			{
				get { return _data; }
				set
				{
					_data = value;
					// Copying the delegate first means the null check and the call see the same
					// handler list. Changed fires on every assignment, even when the new value
					// equals the old one.
					var handler = Changed;
					if (handler != null)
						handler();
				}
			}
		}

		/// <summary>
		/// FillNewInfoNotificationDialogDelay sets the counter to this value.
		/// CheckNewInfoNotificationDialogDelayCount then answers true three times (3→2, 2→1, 1→0)
		/// and false from the fourth read on.
		/// </summary>
		private const int NewInfoNotificationDialogDelayCount = 3;

		private UserPoint _userPoint;
		private Quest _keyQuest;
		private Quest _quest;
		private NewInfoNotification _newInfo;
		private bool _isTutorial;
		/// <summary>チュートリアルを終えてから, まだ完了時の処理をしていない</summary>
		private bool _isTutorialCompleted;
		private int _newInfoNotificationDialogDelay;

		public UserModel(GameModel game) : base(game)
		{
			// The lists start empty rather than null, so GetChargeValidDate's Concat and
			// GetUpDeckCost's foreach work before the first UpdateLoginUserInfo.
			SimpleUser = new SimpleUser();
			NewInfoUpdated = new EventSource<NewInfoNotification>();
			// Birthdate and TotalPurchaseAmount are created once and have private setters, so
			// handlers attached to their Changed events stay attached.
			Birthdate = new NotifyingValue<DateTime?>();
			TotalPurchaseAmount = new NotifyingValue<double>();
			FriendlyAlliance = new List<Alliance>();
			AntagonisticAlliance = new List<Alliance>();
			ResidentLimitedItemList = new List<ResidentLimitedItem>();
			LimitedItemSet = new List<int?>();
			UpDeckCostStatus = new List<ChargeStatus>();
			ChargeStatus = new List<ChargeStatus>();
			ReduceTimeRequiredTrainElement = new List<double>();
			RecommendedAllianceList = new List<RecommendedAlliance>();
			SearchRecommendationAllianceResultList = new List<RecommendedAlliance>();
		}

		#region イベント

		/// <summary>ポイントが変わった時</summary>
		public event Action<UserPoint> UserPointUpdated;

		/// <summary>キークエストが変わった時</summary>
		public event Action<Quest> KeyQuestUpdated;

		/// <summary>通常のクエストが変わった時</summary>
		public event Action<Quest> QuestUpdated;

		/// <summary>パネルクエストを達成した時（新着情報で知らされる）</summary>
		public event Action PanelQuestCleared;

		/// <summary>新着情報が変わった時</summary>
		public EventSource<NewInfoNotification> NewInfoUpdated { get; private set; }

		#endregion

		#region ログイン・同期で受け取る値

		public UserPoint UserPoint
		{
			get { return _userPoint; }
			set
			{
				_userPoint = value;
				// Fires UserPointUpdated on every assignment, passing the new value, null
				// included, whether or not it changed.
				var handler = UserPointUpdated;
				if (handler != null)
					handler(value);
			}
		}

		public SimpleUser SimpleUser { get; set; }
		public Alliance Alliance { get; set; }
		public AlliancePost AlliancePostType { get; set; }
		public bool IsTutorial
		{
			get { return _isTutorial; }
			set
			{
				// Only a change from true to false marks the tutorial finished. Any other
				// assignment leaves _isTutorialCompleted as it was, so the flag stays set until
				// DefaultTutorialCompletedCallback consumes it.
				if (_isTutorial && !value)
					_isTutorialCompleted = true;
				_isTutorial = value;
			}
		}
		public Quest Quest
		{
			get { return _quest; }
			set
			{
				// Like KeyQuest, this fires on every assignment, so a sync that sends the same
				// quest again still notifies listeners.
				_quest = value;
				var handler = QuestUpdated;
				if (handler != null)
					handler(value);
			}
		}

		public Quest KeyQuest
		{
			get { return _keyQuest; }
			set
			{
				_keyQuest = value;
				var handler = KeyQuestUpdated;
				if (handler != null)
					handler(value);
			}
		}

		public UserCoupon UserCoupon { get; set; }

		/// <summary>ログインボーナスの画面（LoginBonusPopup）に出すボーナス</summary>
		public LoginBonus LoginBonus { get; set; }
		public int UnionSkillCost { get; set; }
		public int DeleteSkillCost { get; set; }
		public List<Alliance> FriendlyAlliance { get; set; }
		public List<Alliance> AntagonisticAlliance { get; set; }
		public List<double> ReduceTimeRequiredTrainElement { get; set; }
		public double RequiredHpRatioForDeck { get; set; }
		public bool IsSoldCp { get; set; }
		/// <summary>課金アイテムの有効期限</summary>
		public List<ChargeStatus> ChargeStatus { get; set; }
		/// <summary>デッキコスト増加の有効期限</summary>
		public List<ChargeStatus> UpDeckCostStatus { get; set; }
		/// <summary>
		/// 新着情報。パネルクエストの達成が知らされたら達成ダイアログを予約して PanelQuestCleared を知らせる
		/// </summary>
		public NewInfoNotification NewInfo
		{
			get { return _newInfo; }
			set
			{
				_newInfo = value;
				// A null value leaves NextUpdateNewInfoTime unchanged. A ReloadTime of 60 gives
				// Game.Now plus 60 seconds. A ReloadTime of 0 or below gives null, so no further
				// poll is scheduled.
				if (value != null)
					NextUpdateNewInfoTime = value.ReloadTime > 0 ? Game.Now.AddSeconds(value.ReloadTime) : (DateTime?)null;
				// Comparing with true treats a null flag as not cleared. The reservation is set
				// before PanelQuestCleared fires, so handlers can already see it.
				if (value != null && value.PanelQuestCleared == true)
				{
					IsPanelQuestClearDialogReserved = true;
					var handler = PanelQuestCleared;
					if (handler != null)
						handler();
				}
				// Raised on every assignment, null included, after the panel-quest handling.
				NewInfoUpdated.RaiseEvent(value);
			}
		}
		public int DispatchCancellationLimitTime { get; set; }
		public string BeginnerProtectedDate { get; set; }
		/// <summary>本拠地の陥落が終わる時刻（陥落していなければ null）</summary>
		public string CastleFallEndDate { get; set; }
		public CampaignInfo CampaignInfo { get; set; }
		public bool IsHoldLeagueDuel { get; set; }
		public bool IsHoldChainDuel { get; set; }
		public bool HasRemoveTerritoryAuthorization { get; set; }
		public bool IsLegionLeader { get; set; }

		/// <summary>ログイン時に受け取るセッションID（URL に付ける）</summary>
		public string TssID { get; set; }

		/// <summary>次に新着情報を問い合わせる時刻（新着情報の reload_time 秒後, 0 なら問い合わせない）</summary>
		public DateTime? NextUpdateNewInfoTime { get; set; }

		/// <summary>
		/// ログイン・同期の応答でプレイヤー情報を更新する
		/// </summary>
		public void UpdateLoginUserInfo(LoginUserInfo info)
		{
			// A null response changes nothing.
			if (info == null)
				return;
			// An empty session ID keeps the previous TssID. UserPoint and Notification likewise
			// overwrite only when present, so their setters never fire with null. The other fields
			// are replaced exactly as sent, nulls included.
			if (!string.IsNullOrEmpty(info.SessionId))
				TssID = info.SessionId;
			if (info.UserPoint != null)
				UserPoint = info.UserPoint;
			SimpleUser = info.SimpleUser;
			Alliance = info.Alliance;
			AlliancePostType = info.AlliancePostType;
			// Goes through the setter, so a change from true to false here sets
			// _isTutorialCompleted.
			IsTutorial = info.IsTutorial;
			Quest = info.Quest;
			KeyQuest = info.KeyQuest;
			UnionSkillCost = info.UnionSkillCost;
			DeleteSkillCost = info.DeleteSkillCost;
			// Missing lists become empty lists, so the methods below that walk them never see
			// null.
			FriendlyAlliance = info.FriendlyAlliance ?? new List<Alliance>();
			AntagonisticAlliance = info.AntagonisticAlliance ?? new List<Alliance>();
			ReduceTimeRequiredTrainElement = info.ReduceTimeRequiredTrainElement ?? new List<double>();
			RequiredHpRatioForDeck = info.RequiredHpRatioForDeck;
			IsSoldCp = info.IsSoldCp;
			ChargeStatus = info.ChargeStatus ?? new List<ChargeStatus>();
			// The response's AddcostStatus feeds UpDeckCostStatus.
			UpDeckCostStatus = info.AddcostStatus ?? new List<ChargeStatus>();
			if (info.Notification != null)
				NewInfo = info.Notification;
			DispatchCancellationLimitTime = info.DispatchCancellationLimitTime;
			BeginnerProtectedDate = info.BeginnerProtectedDate;
			CastleFallEndDate = info.CastleFallEndDate;
			CampaignInfo = info.CampaignInfo;
			IsHoldLeagueDuel = info.IsHoldLeagueDuel;
			IsHoldChainDuel = info.IsHoldChainDuel;
			HasRemoveTerritoryAuthorization = info.HasRemoveTerritoryAuthorization;
			// A missing IsLegionLeader counts as false.
			IsLegionLeader = info.IsLegionLeader.GetValueOrDefault();
		}

		#endregion

		#region 画面の状態

		public List<ResidentLimitedItem> ResidentLimitedItemList { get; set; }
		public List<int?> LimitedItemSet { get; set; }
		public NotifyingValue<DateTime?> Birthdate { get; private set; }
		public NotifyingValue<double> TotalPurchaseAmount { get; private set; }

		public bool IsKeyQuestBalloonShowed { get; set; }
		public bool IsKeyQuestDialogShowed { get; set; }
		public bool IsPanelQuestClearDialogReserved { get; set; }
		public bool IsPanelQuestClearDialogShowed { get; set; }
		public bool DoNotOpenRecommendedAlliancePanel { get; set; }

		/// <summary>WebView から受け取ったクエストの状態</summary>
		public string QuestState { get; set; }

		/// <summary>同盟検索の条件</summary>
		public int MoodId { get; set; }
		public int ExperienceId { get; set; }
		public string Keyword { get; set; }

		public List<RecommendedAlliance> RecommendedAllianceList { get; set; }
		public List<RecommendedAlliance> SearchRecommendationAllianceResultList { get; set; }

		#endregion

		#region 権限

		/// <summary>盟主か副盟主</summary>
		private bool IsAllianceManager
		{
			// Only Leader and SubLeader count, and both permission checks below return this same
			// answer.
			get { return AlliancePostType == AlliancePost.Leader || AlliancePostType == AlliancePost.SubLeader; }
		}

		/// <summary>同盟のブックマークを編集できるか</summary>
		public bool CanAllianceBookmark()
		{
			return IsAllianceManager;
		}

		/// <summary>拠点攻略を指示できるか</summary>
		public bool CanBaseCaptureControl()
		{
			return IsAllianceManager;
		}

		#endregion

		#region クエスト

		/// <summary>指定のキークエストに取り組み中か</summary>
		public bool IsActiveKeyQuest(QuestID questId)
		{
			// True only when the ids match and the quest is not complete; a null KeyQuest gives
			// false.
			return KeyQuest != null && KeyQuest.QuestId == (int)questId && !KeyQuest.IsComplete;
		}

		public void SetKeyQuestIsComplete(bool isComplete)
		{
			if (KeyQuest == null)
				return;
			KeyQuest.IsComplete = isComplete;
			// The quest was changed in place, so it is reassigned to itself to fire
			// KeyQuestUpdated. Without this line, listeners would not learn of the change.
			KeyQuest = KeyQuest;
		}

		public void SetQuestIsComplete(bool isComplete)
		{
			if (Quest == null)
				return;
			Quest.IsComplete = isComplete;
			// Same in-place change and self-assignment as SetKeyQuestIsComplete, here firing
			// QuestUpdated.
			Quest = Quest;
		}

		/// <summary>
		/// クエスト案内の文言表を読み込む. Resources の QuestNavi/text_table (1 行に Asset 名 TAB 1 ページの文言) から,
		/// Asset 名ごとのページの文言の並びを作る.
		/// </summary>
		public Task<Dictionary<string, List<string>>> getQuestNaviTextTableAsync()
		{
			var table = new Dictionary<string, List<string>>();
			var asset = UnityEngine.Resources.Load<UnityEngine.TextAsset>("QuestNavi/text_table");
			// Splitting on both '\n' and '\r' and dropping empty entries handles either line
			// ending and skips blank lines.
			foreach (var line in asset.text.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
			{
				// Splitting into at most two parts cuts at the first tab only, so later tabs stay
				// in the page text. A line without a tab gives one part and is skipped.
				var item = line.Split(new[] { '\t' }, 2);
				if (item.Length != 2)
					continue;
				List<string> pages;
				if (!table.TryGetValue(item[0], out pages))
					table[item[0]] = pages = new List<string>();
				// Pages keep file order: the lines "A<TAB>one" and "A<TAB>two" give A → [one,
				// two].
				pages.Add(item[1]);
			}
			// The table is built synchronously, and the returned task already holds the result.
			return Task.Return(table);
		}

		/// <summary>チュートリアル中なら, その完了をサーバーから読み直す</summary>
		public void UpdateTutorialCompleted()
		{
			if (IsTutorial)
				Game.Synchronize();
		}

		/// <summary>チュートリアル完了時の既定の処理：チュートリアルを終えていれば, 一度だけ同期して状態を読み直す</summary>
		public void DefaultTutorialCompletedCallback()
		{
			if (!_isTutorialCompleted)
				return;
			// The flag is cleared before syncing, so a second call does nothing until the tutorial
			// finishes again.
			_isTutorialCompleted = false;
			Game.Synchronize();
		}

		/// <summary>チュートリアルからクエストへ案内するダイアログ</summary>
		public void ShowGotoQuestDialogFromTutorial()
		{
			// KeyQuest wins whenever it is set, even if it has no scene name; Quest is used only
			// when KeyQuest is null.
			var quest = KeyQuest ?? Quest;
			if (quest == null || string.IsNullOrEmpty(quest.NavigateSceneName))
				return;
			Game.ShowConfirmDialog(TermDefinition.Instance.KeyQuestForMoreInfo, () => Game.SceneChanger.Change(quest.NavigateSceneName));
		}

		/// <summary>パネルクエスト達成ダイアログを出す予約をしていれば, 出した後で onClosed を呼ぶ</summary>
		public void UpdatePanelQuestFinishedDialog(Action onClosed)
		{
			// onClosed is either called right away or handed to the dialog, and a null onClosed is
			// allowed.
			if (!IsPanelQuestClearDialogReserved)
			{
				if (onClosed != null)
					onClosed();
				return;
			}
			// The reservation is cleared before the dialog opens. A second call made while the
			// dialog is up calls onClosed at once instead of opening another dialog.
			IsPanelQuestClearDialogReserved = false;
			IsPanelQuestClearDialogShowed = true;
			Game.ShowOkDialog(TermDefinition.Instance.PanelQuestClearMessage, onClosed);
		}

		#endregion

		#region 新着情報

		/// <summary>新着ダイアログを出すまで何回見送るか数え直す</summary>
		public void FillNewInfoNotificationDialogDelay()
		{
			_newInfoNotificationDialogDelay = NewInfoNotificationDialogDelayCount;
		}

		public void ClearNewInfoNotificationDialogDelay()
		{
			_newInfoNotificationDialogDelay = 0;
		}

		/// <summary>見送り回数が残っていれば1つ減らして true（この回は新着ダイアログを出さない）</summary>
		public bool CheckNewInfoNotificationDialogDelayCount
		{
			get
			{
				if (_newInfoNotificationDialogDelay > 0)
				{
					// Each read of this property uses up one delay, so read it only once per
					// chance to show the dialog.
					_newInfoNotificationDialogDelay--;
					return true;
				}
				return false;
			}
		}

		/// <summary>新着のメール情報を消す</summary>
		public void ClearMailInfo()
		{
			if (NewInfo != null)
				NewInfo.Mail = 0;
		}

		/// <summary>新着の報告書情報を消す</summary>
		public void ClearReportInfo()
		{
			if (NewInfo != null)
				NewInfo.Report = 0;
		}

		/// <summary>操作中の領地の情報を問い合わせる</summary>
		public Task<GetOperatedTerritoryInfoResponse> GetOperatedTerritoryInfo()
		{
			var task = Game.Api.GetOperatedTerritoryInfoAsync();
			Game.StartTask(task);
			return task;
		}

		#endregion

		#region 課金

		/// <summary>課金アイテムの有効期限（無ければ null）</summary>
		public DateTime? GetChargeValidDate(ChargeItemMaster.ItemId itemId)
		{
			var master = Game.Master.GetChargeMaster((int)itemId);
			// A master with a GroupId maps the item to that group; otherwise the item id itself is
			// used as the group id.
			var groupId = master != null && master.GroupId.HasValue ? master.GroupId.Value : (int)itemId;
			// ChargeStatus is searched before UpDeckCostStatus, and the first entry with that
			// group wins.
			var status = ChargeStatus.Concat(UpDeckCostStatus).FirstOrDefault(x => x != null && x.ChargeGroupId == groupId);
			if (status == null || string.IsNullOrEmpty(status.ValidDate))
				return null;
			var date = DateTime.Parse(status.ValidDate);
			// A date that is not later than Game.Now counts as expired: an entry valid until
			// 10:00, checked at 10:00, gives null.
			return date > Game.Now ? date : (DateTime?)null;
		}

		public DateTime? GetChargeValidDate(int chargeItemId)
		{
			return GetChargeValidDate((ChargeItemMaster.ItemId)chargeItemId);
		}

		/// <summary>有効なデッキコスト増加の合計</summary>
		public int GetUpDeckCost()
		{
			int total = 0;
			foreach (var status in UpDeckCostStatus)
			{
				// Entries with no date or an expired date add nothing.
				if (status == null || string.IsNullOrEmpty(status.ValidDate) || DateTime.Parse(status.ValidDate) <= Game.Now)
					continue;
				var master = Game.Master.GetChargeMaster(status.ChargeGroupId);
				if (master != null && master.Value.HasValue)
					total += (int)master.Value.Value;
			}
			return total;
		}

		/// <summary>年齢（誕生日が無ければ null）</summary>
		public int? GetAge()
		{
			var birth = Birthdate.Data;
			if (!birth.HasValue)
				return null;
			var now = Game.Now;
			var age = now.Year - birth.Value.Year;
			// Only year and month are compared, which matches the yyyy-MM that SetBirthdate sends.
			// Born 2000-05, this gives 23 in 2024-04 and 24 in 2024-05.
			if (now.Month < birth.Value.Month)
				age--;
			return age;
		}

		/// <summary>誕生日を登録する</summary>
		public Task<SetBirthdateResponse> SetBirthdate(DateTime birthdate)
		{
			var task = Game.Api.SetBirthdateAsync(birthdate.ToString("yyyy-MM")).OnComplete(t =>
			{
				// Birthdate.Data is set only after a success, which fires Birthdate.Changed. The
				// full date is kept locally, although only year and month are sent.
				if (t.Error == null)
					Birthdate.Data = birthdate;
			});
			Game.StartTask(task);
			return task;
		}

		/// <summary>クーポンを読み直す</summary>
		public Task<GetUserCouponResponse> GetCouponInfoAsync()
		{
			// The task is returned without Game.StartTask, so running it is left to the caller;
			// UserCoupon changes only on success.
			return Game.Api.GetUserCouponAsync(SimpleUser.UserId).OnComplete(t =>
			{
				if (t.Error == null)
					UserCoupon = t.Result.UserCoupon;
			});
		}

		#endregion

		#region 同盟

		/// <summary>おすすめの同盟を読み直す</summary>
		public Task<GetRecommendedAllianceResponse> GetRecommendedAllianceAsync()
		{
			return Game.Api.GetRecommendedAllianceAsync().OnComplete(t =>
			{
				if (t.Error == null)
					RecommendedAllianceList = t.Result.RecommendedAlliance ?? new List<RecommendedAlliance>();
			});
		}

		/// <summary>条件（MoodId, ExperienceId, Keyword）で同盟を探す</summary>
		public Task<SearchRecommendationAllianceResponse> SearchRecommendationAllianceAsync()
		{
			// MoodId, ExperienceId and Keyword are read when this method is called, not when the
			// task runs.
			var task = Game.Api.SearchRecommendationAllianceAsync(MoodId, ExperienceId, Keyword).OnComplete(t =>
			{
				if (t.Error == null)
					SearchRecommendationAllianceResultList = t.Result.RecommendedAlliance ?? new List<RecommendedAlliance>();
			});
			Game.StartTask(task);
			return task;
		}

		/// <summary>選んだ同盟すべてに加入を申請する. 申請できた同盟は IsJoinRequested になる.</summary>
		public Task RequestJoinAllianceAll(string comment, List<RecommendedAlliance> alliances)
		{
			// With an empty list the chain stays Task.Empty(), and it is still started and
			// returned.
			Task chain = Task.Empty();
			foreach (var alliance in alliances)
			{
				// The copy gives each lambda its own alliance.
				var target = alliance;
				// Each request is created inside the ContinueWithTask lambda, so it is not built
				// until the chain reaches it. Only a request that ends without an error sets
				// IsJoinRequested.
				chain = chain.ContinueWithTask(() => Game.Api.RequestJoinAllianceAsync(target.Alliance.AllianceId, comment).OnComplete(t =>
				{
					if (t.Error == null)
						target.IsJoinRequested = true;
				}));
			}
			Game.StartTask(chain);
			return chain;
		}

		#endregion
	}
}
