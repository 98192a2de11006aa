/*
 * Abstract base for models that hold a player's cards, units, battle queue and troop queue.
 * Subclasses supply the server calls for their own mode. Time-dependent values such as current HP
 * and morale are derived from stored recovery timestamps measured against Game.Now, so they change
 * without new server data; UpdateStatus only tells listeners to read them again. Replies to
 * dispatch, cancel and immediate return are applied by the protected On...Complete helpers, which
 * subclasses call after their own requests. The union, sell and protect members either throw
 * NotSupportedException or do nothing unless a subclass overrides them.
 */
namespace Solleren.TSS.Models
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Solleren.IteratorTasks;
	using Solleren.TSS.RPC;
	using Solleren.TSS.Models.Tasks;
	using Constants = Solleren.TSS.Constant.Constants;
	using CardDetailType = Solleren.TSS.Models.Card.CardDetailType;

	/// <summary>
	/// 武将カード・部隊・出陣キュー・兵舎キューを持つモデルの基底。
	/// 通常・決闘・探索・塔・陣容戦ごとに派生クラスがサーバーとのやり取りを差し替える。
	/// </summary>
	public abstract class CardModelBase : ModelBase
	{
		/// <summary>士気の最大値</summary>
		public const int MaxMorale = 100;

		/// <summary>
		/// -1 means no unit is selected. The field is set through CurrentUnitId so that listeners
		/// are told of each change.
		/// </summary>
		private int _currentUnitId = -1;

		protected CardModelBase(GameModel game) : base(game)
		{
			Cards = new CardSet(game);
			Units = new UnitSet(this);
			BattleQueue = new BattleQueue(game);
			TroopQueue = new TroopQueue(game);
			// Formation starts in the attack role.
			CurrentRole = CardCharacter.Role.ATTACK;
		}

		#region イベント

		/// <summary>HP・士気・兵力など時間で変わる値を更新した時</summary>
		public event Action CardStatusUpdated;

		/// <summary>選択中の部隊が変わった時</summary>
		public event Action<int> CurrentUnitIdUpdated;

		#endregion

		#region プロパティ

		/// <summary>所持カード</summary>
		public CardSet Cards { get; private set; }

		/// <summary>部隊</summary>
		public UnitSet Units { get; private set; }

		/// <summary>出陣キュー</summary>
		public BattleQueue BattleQueue { get; private set; }

		/// <summary>兵舎キュー</summary>
		public TroopQueue TroopQueue { get; private set; }

		/// <summary>編成中の役割（攻撃/支援）</summary>
		public CardCharacter.Role CurrentRole { get; set; }

		/// <summary>出陣パネルから編成画面に来たか</summary>
		public bool ComesFromSortiePanel { get; set; }

		/// <summary>カードの最大所持数（ログイン時・購入時に更新）</summary>
		public virtual int MaxCardNum { get; set; }

		/// <summary>報酬で拡張されたカード所持数</summary>
		public virtual int RewardExtendCardNum { get; set; }

		/// <summary>支援カードの最大数</summary>
		public virtual int MaxSupportCardNum { get; set; }

		/// <summary>選択中の部隊ID（-1 は部隊なし）</summary>
		public int CurrentUnitId
		{
			get { return _currentUnitId; }
			set
			{
				// The event fires on every assignment, even when the value is unchanged.
				_currentUnitId = value;
				var handler = CurrentUnitIdUpdated;
				if (handler != null)
					handler(value);
			}
		}

		/// <summary>通常カード（CardType 0）を2枚以上持っているか</summary>
		public bool HasMultipleUsuallyCards
		{
			get
			{
				// Counts the cards whose master has CardType 0, leaving out cards without a
				// master. The result is true only with two or more such cards.
				return Cards.Count(c => { var m = Game.Master.GetCardMaster(c); return m != null && m.CardType == 0; }) > 1;
			}
		}

		#endregion

		#region 時間で変わる値

		/// <summary>
		/// 時間で回復する値を読み直したことを通知する（周期更新から呼ばれる）
		/// </summary>
		public void UpdateStatus()
		{
			var handler = CardStatusUpdated;
			if (handler != null)
				handler();
		}

		/// <summary>
		/// 回復の進み具合（0～1）。最後の回復時刻から全快時刻までを線形に進む。全快時刻が無ければ全快。
		/// </summary>
		protected float GetRecoveryRate(string lastRecoveryDate, string fullRecoveryDate)
		{
			// No full-recovery time means the value is not recovering, so it counts as full.
			if (string.IsNullOrEmpty(fullRecoveryDate))
				return 1f;
			var now = Game.Now;
			var full = DateTime.Parse(fullRecoveryDate);
			if (now >= full)
				return 1f;
			if (string.IsNullOrEmpty(lastRecoveryDate))
				return 0f;
			var last = DateTime.Parse(lastRecoveryDate);
			var total = (full - last).TotalSeconds;
			// Guards the division below when the two times are equal or reversed.
			if (total <= 0)
				return 1f;
			// Linear progress, clamped to 0..1. With last 10:00, full 12:00 and now 10:30, the
			// rate is 1800 / 7200 = 0.25.
			return Math.Max(0f, Math.Min(1f, (float)((now - last).TotalSeconds / total)));
		}

		/// <summary>最大HP（ボーナス込み）</summary>
		public int GetMaxHp(int cardId)
		{
			var card = Cards.GetById(cardId);
			if (card == null)
				return 0;
			// The bonus is nullable and counts as 0 when absent. The sum is truncated to an int.
			return (int)(card.GetBaseStatus(CardCharacterMaster.CardParameter.MAX_HP) + (card.GetBonusStatus(CardCharacterMaster.CardParameter.MAX_HP) ?? 0));
		}

		/// <summary>現在HP</summary>
		public virtual int GetNowHp(int cardId)
		{
			return GetNowHp(cardId, false);
		}

		/// <summary>現在HP。回復中なら全快時刻までの進み具合で求める。</summary>
		public virtual int GetNowHp(int cardId, bool isForceCalc)
		{
			var card = Cards.GetById(cardId);
			if (card == null)
				return 0;
			// isForceCalc is not read here. The result is floored: a max HP of 850 at rate 0.25
			// gives 212.
			return (int)Math.Floor(GetMaxHp(cardId) * GetRecoveryRate(card.LastRecoveryHpDate, card.FullRecoveryHpDate));
		}

		/// <summary>現在の士気。回復中なら最後の値から全快まで線形に戻る。</summary>
		public virtual int GetNowMorale(int cardId, bool isForceCalc = false)
		{
			var card = Cards.GetById(cardId);
			if (card == null)
				return 0;
			var rate = GetRecoveryRate(card.LastRecoveryMoraleDate, card.FullRecoveryMoraleDate);
			// At full recovery, a stored morale above MaxMorale is kept; otherwise MaxMorale is
			// returned.
			if (rate >= 1f)
				return Math.Max(card.Morale, MaxMorale);
			// Recovers the gap up to MaxMorale in proportion to the rate. Morale 40 at rate 0.5
			// gives 40 + floor(60 * 0.5) = 70.
			return Math.Min(MaxMorale, card.Morale + (int)Math.Floor((MaxMorale - card.Morale) * rate));
		}

		/// <summary>現在の兵力</summary>
		public virtual int GetNowTroops(int cardId, bool isForceCalc = false)
		{
			var card = Cards.GetById(cardId);
			// Troop count is not derived from time here; the stored count is returned as it is.
			return card == null ? 0 : card.TroopCount;
		}

		/// <summary>
		/// 保持している回復時刻を今の値に合わせ直す（部隊から外す時など）
		/// </summary>
		public void TouchNowHpAndMorale(int cardId)
		{
			var card = Cards.GetById(cardId);
			if (card == null)
				return;
			// Folds the recovered morale into the stored value and restarts the timeline at now.
			// Later GetNowMorale calls then progress from the present value instead of recounting
			// from the old start.
			card.Morale = GetNowMorale(cardId, true);
			var now = Game.Now.ToString("yyyy-MM-dd HH:mm:ss");
			card.LastRecoveryMoraleDate = now;
			// Clearing the full-recovery time at MaxMorale makes GetRecoveryRate return 1 from
			// then on. The HP dates are not touched.
			if (card.Morale >= MaxMorale)
				card.FullRecoveryMoraleDate = null;
		}

		/// <summary>HPゲージの割合（0～1）</summary>
		public virtual float GetHpRate(CardMasterPair pair, bool displayBonus)
		{
			var max = GetMaxHp(pair.Card.CardId);
			// A card that is not held has a max of 0, which yields 0 instead of a division by
			// zero.
			return max <= 0 ? 0f : (float)GetNowHp(pair.Card.CardId) / max;
		}

		/// <summary>「現在HP/最大HP」の表示文字列</summary>
		public virtual string GetHpText(CardMasterPair pair, bool displaysBonus, string maxHpText)
		{
			// The maximum part is the caller's text, not GetMaxHp, so displaysBonus has no effect
			// here.
			return GetNowHp(pair.Card.CardId) + "/" + maxHpText;
		}

		/// <summary>HPゲージを隠すか</summary>
		public virtual bool IsHpGaugeHide(bool displaysBonus)
		{
			return false;
		}

		/// <summary>
		/// 全快までの時間の表示文字列。全快済みなら空文字。
		/// 残り時間表示なら「prefix 残り時間」、到着時刻表示なら「prefix 時刻」。ブースト中は warningPrefix を使う。
		/// </summary>
		public string SetRecoveryTime(int cardId, string fullRecoveryDate, string prefix, string warningPrefix, bool? isBoost, Constants.TimeDisplayType displayType)
		{
			if (string.IsNullOrEmpty(fullRecoveryDate))
				return string.Empty;
			// The stored text must parse as a date; otherwise DateTime.Parse throws.
			var full = DateTime.Parse(fullRecoveryDate);
			var remain = full - Game.Now;
			// A time that has already passed counts as full recovery.
			if (remain.TotalSeconds <= 0)
				return string.Empty;
			// A null isBoost counts as false.
			var head = isBoost.GetValueOrDefault() ? warningPrefix : prefix;
			if (displayType == Constants.TimeDisplayType.ArrivalTime)
				return head + full.ToString("MM/dd HH:mm");
			// Hours are total hours, so spans longer than a day do not wrap: 26h 5m 3s shows as
			// 26:05:03.
			return head + string.Format("{0:00}:{1:00}:{2:00}", (int)remain.TotalHours, remain.Minutes, remain.Seconds);
		}

		/// <summary>全快時刻の表示に切り替えられるか（回復中の値があるか）</summary>
		public bool IsFinishTimeShowed(CardMasterPair pair)
		{
			var card = pair.Card;
			return !string.IsNullOrEmpty(card.FullRecoveryHpDate)
				|| !string.IsNullOrEmpty(card.FullRecoveryMoraleDate)
				|| !string.IsNullOrEmpty(card.FullRecoveryTroopDate);
		}

		#endregion

		#region 兵力

		/// <summary>兵舎で一度に訓練できる最大数</summary>
		public abstract int GetTrainTroopCountMax();

		/// <summary>訓練できる残りの兵数（訓練上限から今の兵力を引いた数）</summary>
		public int GetMaxTroopCount(int cardId)
		{
			if (Cards.GetById(cardId) == null)
				return 0;
			// Never negative. With a training maximum of 500 and 320 current troops, 180 can still
			// be trained.
			return Math.Max(0, GetTrainTroopCountMax() - GetNowTroops(cardId, false));
		}

		/// <summary>兵を1人訓練するのに必要なマナ（コストの2倍、CardSet.GetTroopProductCost と同じ）</summary>
		public int GetRequiredMana(CardCharacterMaster master)
		{
			// Cost 2.5 gives ceil(5.0) = 5 mana.
			return master == null ? 0 : (int)Math.Ceiling(master.Cost * 2);
		}

		/// <summary>兵を1人訓練するのに必要な秒数（コスト1につき60秒）</summary>
		public int GetRequiredTime(CardCharacterMaster master)
		{
			// Cost 2.5 gives 150 seconds; any fractional second rounds up.
			return master == null ? 0 : (int)Math.Ceiling(master.Cost * 60);
		}

		/// <summary>訓練できるか（訓練中でなく、兵力が最大でない）</summary>
		public bool CanTroop(int cardId)
		{
			// A card already in the troop queue cannot be queued again.
			if (TroopQueue.GetByCardID(cardId) != null)
				return false;
			return GetMaxTroopCount(cardId) > 0;
		}

		/// <summary>兵力ボーナスを反映する（兵力に応じた能力値は表示側で求めるので既定では何もしない。
		/// 表示側は CardStatusUpdated を受けてここを呼ぶので、ここから通知はしない）</summary>
		public virtual void UpdateTroopBonus(CardMasterPair pair, int troopCount)
		{
		}

		/// <summary>兵力ボーナスを今の兵力で反映する</summary>
		public void UpdateTroopBonus(CardMasterPair pair)
		{
			UpdateTroopBonus(pair, GetNowTroops(pair.Card.CardId));
		}

		/// <summary>指定カードの合計兵力（空きと持っていないカードは数えない）</summary>
		public virtual int GetTotalTroopCount(IEnumerable<int?> ids)
		{
			// Empty slots (null ids) and ids not found in Cards are skipped before summing.
			return ids.Where(id => id.HasValue && Cards.GetById(id.Value) != null).Sum(id => GetNowTroops(id.Value));
		}

		#endregion

		#region 部隊

		/// <summary>部隊のコスト合計</summary>
		public double GetTotalCost(IEnumerable<int?> ids)
		{
			double total = 0;
			foreach (var id in ids)
			{
				if (!id.HasValue)
					continue;
				var pair = Cards.GetCardAndMaster(id.Value);
				if (pair == null || pair.Master == null)
					continue;
				// Slots whose card or master is missing add nothing to the total.
				total += pair.Master.Cost;
			}
			return total;
		}

		/// <summary>部隊の総戦力</summary>
		public int CalculateTotalCombatPower(IEnumerable<int?> ids, bool isIncludeTroopBonus)
		{
			int total = 0;
			foreach (var id in ids)
			{
				if (!id.HasValue)
					continue;
				var card = Cards.GetById(id.Value);
				if (card != null)
					total += card.GetCombatPower(isIncludeTroopBonus);
			}
			return total;
		}

		/// <summary>カード 1 枚の戦力</summary>
		public int GetCombatPower(int cardId, bool isIncludeTroopBonus)
		{
			var card = Cards.GetById(cardId);
			return card == null ? 0 : card.GetCombatPower(isIncludeTroopBonus);
		}

		/// <summary>メインカードに付いている補佐カード</summary>
		public CardCharacter GetAssistCard(int mainCardId)
		{
			// Returns the first card whose AssistTargetCardId points at the main card, or null
			// when there is none.
			return Cards.FirstOrDefault(c => c.AssistTargetCardId.HasValue && c.AssistTargetCardId.Value == mainCardId);
		}

		/// <summary>補佐を付けられているメインカードか</summary>
		public bool IsMainCard(int cardId)
		{
			return GetAssistCard(cardId) != null;
		}

		/// <summary>カードが部隊に入っていて、移動中・待機以外の状態か</summary>
		public bool HasCardMoveType(int? cardId)
		{
			if (!cardId.HasValue)
				return false;
			var unit = Units.GetByCardId(cardId.Value);
			// A card in no unit reports false, and the Stay move type counts as not moving.
			return unit != null && unit.MoveType != (int)UnitSet.MoveType.Stay;
		}

		/// <summary>保存済みの、選択中の部隊</summary>
		public Unit GetSavedUnitByCurrentUnitId()
		{
			return Units.GetById(CurrentUnitId);
		}

		/// <summary>選択中の部隊を既定（最初の部隊, 無ければ -1）に戻す</summary>
		public virtual void ResetCurrentUnitId()
		{
			var unit = Units.FirstOrDefault();
			// Picks the first unit in the set's order, or -1 when there are none. Assigning
			// through the property raises CurrentUnitIdUpdated.
			CurrentUnitId = unit != null ? unit.UnitId : -1;
		}

		/// <summary>ロックされた部隊タブの説明</summary>
		public virtual string GetUnitLockText(int tabNo)
		{
			return string.Empty;
		}

		/// <summary>カード詳細の表示種別</summary>
		public virtual CardDetailType GetSoriteType()
		{
			return CardDetailType.Sortie;
		}

		/// <summary>部隊の編成を保存する（変わっていなければそのまま onSuccess）</summary>
		public virtual void UpdateUnit(int villageId, Unit editingUnit, Action onSuccess)
		{
			// An edit identical to a saved unit skips both the server call and the indicator.
			if (Units.Have(editingUnit))
			{
				if (onSuccess != null)
					onSuccess();
				return;
			}
			Game.IndicatorController.BeginIndicator();
			var isSupport = CurrentRole == CardCharacter.Role.SUPPORT;
			// Both role slot lists are always sent; isSupport tells the server which role is being
			// edited.
			Game.StartTask(Game.Api.SetUnitCardCharacterAsync(villageId, editingUnit.UnitId, isSupport,
				cardId: new List<int?>(editingUnit.GetCardIds(CardCharacter.Role.ATTACK)),
				supportCardId: new List<int?>(editingUnit.GetCardIds(CardCharacter.Role.SUPPORT))).OnComplete(t =>
			{
				Game.IndicatorController.EndIndicator();
				// On error the indicator is still ended, but cards, units and onSuccess are left
				// untouched.
				if (t.Error != null)
					return;
				// The reply's cards replace the local ones, and then the edited unit is stored as
				// the saved unit.
				Cards.Replace(t.Result.Card);
				Units.Update(editingUnit);
				if (onSuccess != null)
					onSuccess();
			}));
		}

		/// <summary>部隊を出陣させる</summary>
		public virtual void DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<QueueBattle> callback)
		{
		}

		public virtual void CancelQueueBattle(int queueId)
		{
		}

		public virtual void ReturnTroopsNow(int queueId)
		{
		}

		public virtual void ReturnReinforce(int unitId)
		{
		}

		/// <summary>出陣の応答を反映する：キューに積み、部隊を移動中にする</summary>
		protected void OnDispatchUnitComplete(QueueBattle queue, int unitId, Action<QueueBattle> callback)
		{
			if (queue != null)
			{
				// A null queue leaves the queue and unit state unchanged, but the callback is
				// still called with null.
				BattleQueue.Add(queue);
				// The queue's operation kind is cast directly to a unit move type, so the two
				// numberings must line up.
				Units.SetUnitMoveType(unitId, (UnitSet.MoveType)queue.OperationKindId);
			}
			if (callback != null)
				callback(queue);
		}

		/// <summary>出陣取消の応答を反映する：帰還キューに差し替え、部隊を帰還中にする</summary>
		protected void OnCancelQueueBattleComplete(Task task, QueueBattle queue, int queueId, UnitSet.MoveType moveType)
		{
			if (task.Error != null)
				return;
			// The old queue entry is removed first, then the reply's return queue takes its place.
			BattleQueue.Remove(queueId);
			if (queue != null)
			{
				BattleQueue.Add(queue);
				Units.SetUnitMoveType(queue.UnitId, moveType);
			}
		}

		/// <summary>即時帰還の応答を反映する</summary>
		protected void OnReturnTroopsNowComplete(Task task, int queueId, Unit unit, UserPoint userPoint, UserCoupon userCoupon)
		{
			if (task.Error != null)
				return;
			BattleQueue.Remove(queueId);
			if (unit != null)
				Units.Update(unit);
			if (userPoint != null)
				Game.User.UserPoint = userPoint;
			if (userCoupon != null)
				Game.User.UserCoupon = userCoupon;
		}

		#endregion

		#region 合成・売却

		public virtual Task<UnionLevelUpResponse> UnionLevelUp(int baseId, IEnumerable<int> materialIds, bool isCharge)
		{
			throw new NotSupportedException();
		}

		public virtual Task<UnionLevelUpResponse> UnionCalcLevelUp(int baseId, IEnumerable<int> materialIds, bool isCharge)
		{
			throw new NotSupportedException();
		}

		public virtual Task<UnionSkillLimitBreakResponse> UnionLimitBreakSkill(int skillId, int baseId, int materialId)
		{
			throw new NotSupportedException();
		}

		public virtual Task<UnionSkillEnchantResponse> UnionEnchantSkill(int skillId, int baseId, int materialId)
		{
			throw new NotSupportedException();
		}

		public virtual void UnionAddSkill(int baseId, int materialId, int skillId, int? purchasedItemId, Action<UnionAddSkillResponse> successFunc)
		{
		}

		public virtual void SellCardCharacter(IEnumerable<int> cardIds, Action<SellCardCharacterResponse> successFunc)
		{
		}

		public virtual Task<ProtectCardCharacterResponse> ProtectCardCharacter(IEnumerable<int> cardIds, bool protectFlg)
		{
			throw new NotSupportedException();
		}

		/// <summary>指定レアリティ以上のカードが含まれるか</summary>
		public bool CheckRarity(IEnumerable<int> cardIds, Rarity rarity)
		{
			// True if any id meets the rarity; an empty list gives false.
			return cardIds.Any(id => CheckRarity(id, rarity));
		}

		public bool CheckRarity(int cardId, Rarity rarity)
		{
			var pair = Cards.GetCardAndMaster(cardId);
			return pair != null && pair.Master != null && pair.Master.Rarity >= rarity;
		}

		/// <summary>合成済み（UnionCount が 1 以上）のカードが含まれるか</summary>
		public bool CheckUnion(IEnumerable<int> cardIds)
		{
			return cardIds.Any(CheckUnion);
		}

		public bool CheckUnion(int cardId)
		{
			var card = Cards.GetById(cardId);
			return card != null && card.UnionCount > 0;
		}

		/// <summary>能力値がすべて上限に達しているか</summary>
		public bool CheckLimitParameter(int cardId)
		{
			var card = Cards.GetById(cardId);
			if (card == null)
				return false;
			// All three stats must have reached their limits. A card that is not held gives false.
			return card.GetLimitCardParameter(CardCharacterMaster.CardParameter.MAX_HP) <= card.GetBaseStatus(CardCharacterMaster.CardParameter.MAX_HP)
				&& card.GetLimitCardParameter(CardCharacterMaster.CardParameter.ATTACK) <= card.GetBaseStatus(CardCharacterMaster.CardParameter.ATTACK)
				&& card.GetLimitCardParameter(CardCharacterMaster.CardParameter.DESTROY) <= card.GetBaseStatus(CardCharacterMaster.CardParameter.DESTROY);
		}

		/// <summary>所持数が上限に達しているか</summary>
		public bool IsCardHolderLimit()
		{
			// The cap is the purchased maximum plus the reward extension: with 200 + 20, holding
			// 220 cards hits the limit.
			return Cards.Count >= MaxCardNum + RewardExtendCardNum;
		}

		/// <summary>カード所持枠を購入する</summary>
		public Task<PurchaseUpMaxCardNumResponse> PurchaseUpMaxCardNum(int quantity)
		{
			var task = Game.Api.PurchaseUpMaxCardNumAsync(quantity).OnComplete(t =>
			{
				if (t.Error == null)
				{
					var info = t.Result.LoginUserInfo;
					if (info != null)
					{
						// The new values come from the reply's user info, not from adding quantity
						// locally.
						MaxCardNum = info.MaxCardNum;
						RewardExtendCardNum = info.RewardExtendedCardNum;
						// くじの画面は所持枠を LotInfo から読む
						if (Game.Lot.LotInfo != null)
							Game.Lot.LotInfo.CardMaxCount = info.MaxCardNum;
						if (info.UserPoint != null)
							Game.User.UserPoint = info.UserPoint;
					}
				}
			});
			Game.StartTask(task);
			return task;
		}

		#endregion
	}
}
