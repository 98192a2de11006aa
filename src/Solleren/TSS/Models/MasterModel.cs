/*
 * Holds the server-provided master tables and answers lookups on them. It also reads three tables
 * bundled as text resources and builds map outlines. The constructor calls Create once per table,
 * which wraps an API call and a serializer in a Cache and registers a loader that reads
 * MasterVersion only when it runs. LoadMasters chains those loaders in constructor order, while
 * each Await method loads a single table. Lookups read each Cache's Data and return null, an empty
 * list or a default while a table is not loaded. The local tables are parsed on first request and
 * kept in fields, and the map outlines create per-panel loaders that start their own tasks.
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
	/// マスタデータの入れ物。
	/// 表ごとに Cache を持ち、最初の読み込みでサーバー（保存済みで版が同じならファイル）から読み、以後はメモリから答える。
	/// 版（MasterVersion）が変わると次の読み込みで読み直す。
	/// </summary>
	public class MasterModel : ModelBase
	{
		/// <summary>
		/// Create adds one entry per table, in the order the constructor calls it, and LoadMasters
		/// runs them in that order, so SmallMasters comes first.
		/// </summary>
		private readonly List<Func<Task>> _loaders = new List<Func<Task>>();

		public MasterModel(GameModel game) : base(game)
		{
			// Each line gives the cache id, the API call that fetches the table and the serializer
			// used to store it. The order of these lines is the order in which LoadMasters loads
			// the tables.
			SmallMasters = Create("small_masters", () => Game.Api.GetSmallMastersAsync().Select(r => r.SmallMasters), new SmallMastersSerializer());
			Cards = Create("card_character_master", () => Game.Api.GetCardCharacterMasterAsync(null).Select(r => r.CardCharacterMst), new CardCharacterMasterSerializer());
			NPCCards = Create("npc_card_character_master", () => Game.Api.GetNPCCardCharacterMasterAsync(null).Select(r => r.NpcCardCharacterMst), new NPCCardCharacterMasterSerializer());
			Facilities = Create("facility_master", () => Game.Api.GetFacilityMasterAsync(null).Select(r => r.FacilityMst), new FacilityMasterSerializer());
			Skills = Create("skill_master", () => Game.Api.GetSkillMasterAsync(null).Select(r => r.SkillMst), new SkillMasterSerializer());
			ChargeItems = Create("charge_item_master", () => Game.Api.GetChargeItemMasterAsync().Select(r => r.ChargeItemMst), new ChargeItemMasterSerializer());
			Lineups = Create("lineup_master", () => Game.Api.GetLineupMasterAsync().Select(r => r.LineupMst), new LineupMasterSerializer());
			Abilities = Create("card_ability_master", () => Game.Api.GetCardAbilityMasterAsync(null).Select(r => r.CardAbilityMst), new CardAbilityMasterSerializer());
			AssistAbilities = Create("card_assist_ability_master", () => Game.Api.GetCardAssistAbilityMasterAsync().Select(r => r.CardAssistAbilityMst), new CardAssistAbilityMasterSerializer());
			SkillLearns = Create("skill_learn_master", () => Game.Api.GetSkillLearnMasterAsync().Select(r => r.SkillLearnMst), new SkillLearnMasterSerializer());
			SkillExclusions = Create("skill_exclusion_master", () => Game.Api.GetSkillExclusionMasterAsync().Select(r => r.SkillExclusionMst), new SkillExclusionMasterSerializer());
			SkillElementRestrictions = Create("skill_element_restriction_master", () => Game.Api.GetSkillElementRestrictionMasterAsync().Select(r => r.SkillElementRestrictionMst), new SkillElementRestrictionMasterSerializer());
			SkillEnchants = Create("skill_enchant_master", () => Game.Api.GetSkillEnchantMasterAsync().Select(r => r.SkillEnchantMst), new SkillEnchantMasterSerializer());
			SkillUnionCPs = Create("skill_union_cp_master", () => Game.Api.GetSkillUnionCPMasterAsync().Select(r => r.SkillUnionCpMst), new SkillUnionCPMasterSerializer());
			MapTiles = Create("map_tile_master", () => Game.Api.GetMapTileMasterAsync().Select(r => r.MapTileMst), new MapTileMasterSerializer());
			UnitUnlockMessages = Create("unit_unlock_master", () => Game.Api.GetUnitUnlockMasterAsync().Select(r => r.UnitUnlockMaster), new UnitUnlockMasterSerializer());
			TowerMasters = Create("tower_masters", () => Game.Api.GetTowerMastersAsync().Select(r => r.TowerMasters), new TowerMastersSerializer());
			PanelQuests = Create("panel_quest_master", () => Game.Api.GetPanelQuestMasterAsync().Select(r => r.PanelQuestMaster), new PanelQuestMasterSerializer());
			WarTactics = Create("war_tactics_master", () => Game.Api.GetWarTacticsMasterAsync().Select(r => r.WarTacticsMaster), new WarTacticsMasterSerializer());
			WarTileDescriptions = Create("war_tile_description_master", () => Game.Api.GetWarTileDescriptionMasterAsync().Select(r => r.WarTileDescriptionMaster), new WarTileDescriptionMasterSerializer());
			FilterMasters = Create("filter_masters", () => Game.Api.GetFilterMastersAsync().Select(r => r.FilterMasters), new FilterMastersSerializer());
		}

		/// <summary>
		/// マスタの版。変わると保存済みのマスタを使わずに読み直す（ログイン時に設定する）
		/// </summary>
		public string MasterVersion { get; set; }

		/// <summary>
		/// Builds the Cache for one table and registers its loader; the property receives the
		/// returned cache.
		/// </summary>
		private Cache<T> Create<T>(string cacheId, Func<Task<T>> loader, IToStringSerializer<T> serializer)
		{
			// The data path and world id are passed as lambdas, so they are read when the loader
			// needs them, not once here. With no world, the id part is an empty string.
			var cache = new Cache<T>(new CacheLoader<T>(
				() => Game.DataPath,
				() => Game.World == null ? string.Empty : Game.World.WorldId.ToString(),
				cacheId, loader, serializer));
			// The lambda reads MasterVersion when it runs, not when it is registered, so a version
			// set after construction is the one passed to Load.
			_loaders.Add(() => cache.Load(MasterVersion));
			return cache;
		}

		#region 表

		public Cache<SmallMasters> SmallMasters { get; private set; }
		public Cache<List<CardCharacterMaster>> Cards { get; private set; }
		public Cache<List<NPCCardCharacterMaster>> NPCCards { get; private set; }
		public Cache<List<FacilityMaster>> Facilities { get; private set; }
		public Cache<List<SkillMaster>> Skills { get; private set; }
		public Cache<List<ChargeItemMaster>> ChargeItems { get; private set; }
		public Cache<List<LineupMaster>> Lineups { get; private set; }
		public Cache<List<CardAbilityMaster>> Abilities { get; private set; }
		public Cache<List<CardAssistAbilityMaster>> AssistAbilities { get; private set; }
		public Cache<List<SkillLearnMaster>> SkillLearns { get; private set; }
		public Cache<List<SkillExclusionMaster>> SkillExclusions { get; private set; }
		public Cache<List<SkillElementRestrictionMaster>> SkillElementRestrictions { get; private set; }
		public Cache<List<SkillEnchantMaster>> SkillEnchants { get; private set; }
		public Cache<List<SkillUnionCPMaster>> SkillUnionCPs { get; private set; }
		public Cache<List<MapTileMaster>> MapTiles { get; private set; }
		public Cache<List<UnitUnlockMaster>> UnitUnlockMessages { get; private set; }
		public Cache<TowerMasters> TowerMasters { get; private set; }
		public Cache<List<PanelQuestMaster>> PanelQuests { get; private set; }
		public Cache<List<WarTacticsMaster>> WarTactics { get; private set; }
		public Cache<List<WarTileDescriptionMaster>> WarTileDescriptions { get; private set; }
		public Cache<FilterMasters> FilterMasters { get; private set; }

		/// <summary>
		/// Shortcut to the SmallMasters data, which is null until that table is loaded; the
		/// properties and lookups below pick sub-tables from it.
		/// </summary>
		private SmallMasters Small
		{
			get { return SmallMasters.Data; }
		}

		public List<UnionCostMaster> UnionCosts
		{
			// Returns a fresh empty list while SmallMasters is not loaded, so callers can iterate
			// without a null check; CombatPowerRanks does the same.
			get { return Small == null ? new List<UnionCostMaster>() : Small.UnionCostMaster; }
		}

		public List<CombatPowerRankMaster> CombatPowerRanks
		{
			get { return Small == null ? new List<CombatPowerRankMaster>() : Small.CombatPowerRankMaster; }
		}

		public List<int> RequireFameForVillageMaster
		{
			// Unlike UnionCosts and CombatPowerRanks, this returns null rather than an empty list
			// while SmallMasters is not loaded.
			get { return Small == null ? null : Small.RequireFameForVillageMaster; }
		}

		public List<SkillFilterTypeMaster> SkillFilterTypes
		{
			// Null while FilterMasters is not loaded; CardAssistAbilityFilterTypes behaves the
			// same way.
			get { return FilterMasters.Data == null ? null : FilterMasters.Data.SkillFilterTypeMaster; }
		}

		public List<CardAssistAbilityFilterTypeMaster> CardAssistAbilityFilterTypes
		{
			get { return FilterMasters.Data == null ? null : FilterMasters.Data.CardAssistAbilityFilterTypeMaster; }
		}

		#endregion

		#region 読み込み

		/// <summary>
		/// すべての表を読み込む（読み込み済みの表はメモリから答える）
		/// </summary>
		public Task LoadMasters()
		{
			// Starting from Task.Empty(), each loader is continued after the task built so far, in
			// registration order. The returned task stands for the whole chain.
			Task chain = Task.Empty();
			foreach (var loader in _loaders)
			{
				var load = loader;
				chain = chain.ContinueWithTask(load);
			}
			return chain;
		}

		/// <summary>
		/// Each Await method loads just one table with the current MasterVersion, without going
		/// through the LoadMasters chain.
		/// </summary>
		public Task AwaitSmallMasters() { return SmallMasters.Load(MasterVersion); }
		public Task AwaitChargeItems() { return ChargeItems.Load(MasterVersion); }
		public Task AwaitFacilities() { return Facilities.Load(MasterVersion); }
		public Task AwaitMapTiles() { return MapTiles.Load(MasterVersion); }
		public Task AwaitUnitUnlockMessages() { return UnitUnlockMessages.Load(MasterVersion); }
		public Task AwaitTowerMasters() { return TowerMasters.Load(MasterVersion); }

		#endregion

		#region 検索

		/// <summary>
		/// Shared by the Get methods. It returns null when the table is not loaded, otherwise the
		/// first matching row or null; with duplicate keys, the earliest row wins.
		/// </summary>
		private static T Find<T>(List<T> list, Func<T, bool> match) where T : class
		{
			return list == null ? null : list.FirstOrDefault(match);
		}

		public CardCharacterMaster GetCardMaster(int cardNumber)
		{
			return Find(Cards.Data, x => x.CardNumber == cardNumber);
		}

		/// <summary>
		/// A null card gives null; otherwise the lookup goes through the int overload with the
		/// card's number.
		/// </summary>
		public CardCharacterMaster GetCardMaster(CardCharacter card)
		{
			return card == null ? null : GetCardMaster(card.CardNumber);
		}

		public NPCCardCharacterMaster GetNPCCardMaster(int cardNumber)
		{
			return Find(NPCCards.Data, x => x.CardNumber == cardNumber);
		}

		public FacilityMaster GetFacilityMaster(int? facilityId)
		{
			return Find(Facilities.Data, x => x.FacilityId == facilityId);
		}

		public SkillMaster GetSkillMaster(int skillId)
		{
			return Find(Skills.Data, x => x.SkillId == skillId);
		}

		public ChargeItemMaster GetChargeMaster(int chargeItemId)
		{
			return Find(ChargeItems.Data, x => x.ChargeItemId == chargeItemId);
		}

		/// <summary>
		/// Casts the enum to its int value and reuses the int overload, so enum values must equal
		/// ChargeItemId values in the table.
		/// </summary>
		public ChargeItemMaster GetChargeMaster(ChargeItemMaster.ItemId chargeItemId)
		{
			return GetChargeMaster((int)chargeItemId);
		}

		public CouponMaster GetCouponMaster(int itemId)
		{
			// Coupons live inside SmallMasters, so a null Small returns early; Find itself handles
			// a null CouponMaster list.
			return Small == null ? null : Find(Small.CouponMaster, x => x.ItemId == itemId);
		}

		public LineupMaster GetLineupMaster(int lotGroupId)
		{
			return Find(Lineups.Data, x => x.LotGroupId == lotGroupId);
		}

		public CardAbilityMaster GetAbilityMaster(int abilityId)
		{
			return Find(Abilities.Data, x => x.AbilityId == abilityId);
		}

		public CardAssistAbilityMaster GetAssistAbilityMaster(int assistAbilityId)
		{
			return Find(AssistAbilities.Data, x => x.AssistAbilityId == assistAbilityId);
		}

		/// <summary>指定の陣形。無ければ最初の陣形</summary>
		public FormationMaster GetFormationMasterFindOrFirst(int formationId)
		{
			if (Small == null || Small.FormationMaster == null)
				return null;
			// Falls back to the first formation when the id is not found. It returns null when
			// SmallMasters or its formation list is missing or the list is empty.
			return Small.FormationMaster.FirstOrDefault(x => x.FormationId == formationId) ?? Small.FormationMaster.FirstOrDefault();
		}

		public SkillLearnMaster GetSkillLearnMaster(int skillId)
		{
			return Find(SkillLearns.Data, x => x.SkillId == skillId);
		}

		public List<SkillExclusionMaster> GetSkillExclusionMasters(int skillId)
		{
			// Returns every matching row rather than one, and an empty list instead of null while
			// the table is not loaded.
			return SkillExclusions.Data == null ? new List<SkillExclusionMaster>() : SkillExclusions.Data.Where(x => x.SkillId == skillId).ToList();
		}

		public SkillElementRestrictionMaster GetSkillElementRestrictionMaster(int skillId)
		{
			return Find(SkillElementRestrictions.Data, x => x.SkillId == skillId);
		}

		public SkillEnchantMaster GetSkillEnchantMaster(int enchantId)
		{
			return Find(SkillEnchants.Data, x => x.EnchantId == enchantId);
		}

		public SkillUnionCPMaster GetSkillUnionCPMaster(int skillRank)
		{
			return Find(SkillUnionCPs.Data, x => x.SkillRank == skillRank);
		}

		public LimitedItemSetMaster GetLimitedItemSetMaster(int limitedItemSetId)
		{
			return Small == null ? null : Find(Small.LimitedItemSetMaster, x => x.LimitedItemSetId == limitedItemSetId);
		}

		/// <summary>パネルセットのマス（番号0の女神の言葉を含む）</summary>
		public List<PanelQuestMaster> GetPanelQuestMaster(int panelSetId)
		{
			// All rows of the panel set, in table order; an empty list while the table is not
			// loaded.
			return PanelQuests.Data == null ? new List<PanelQuestMaster>() : PanelQuests.Data.Where(x => x.PanelSetId == panelSetId).ToList();
		}

		public WarTacticsMaster GetWarTacticsMaster(int tacticsId)
		{
			return Find(WarTactics.Data, x => x.TacticsId == tacticsId);
		}

		/// <summary>タイル種別の説明</summary>
		public List<WarTileDescriptionMaster> GetWarTileDescriptionMaster(int tileType)
		{
			return WarTileDescriptions.Data == null ? new List<WarTileDescriptionMaster>() : WarTileDescriptions.Data.Where(x => x.TileType == tileType).ToList();
		}

		public TerritoryLevelMaster GetTerritoryLevelMaster(int level)
		{
			// Levels are 1-based positions in the list: with 5 rows, level 1 reads index 0 and
			// level 5 reads index 4, while level 0 or 6 gives null instead of throwing. No level
			// field is checked, so rows must be ordered by level.
			if (Small == null || Small.TerritoryLevelMaster == null || level < 1 || level > Small.TerritoryLevelMaster.Count)
				return null;
			return Small.TerritoryLevelMaster[level - 1];
		}

		public CardRarityMaster GetRarityMaster(CardCharacterMaster master)
		{
			// A null master gives null; otherwise the lookup uses the card's Rarity.
			return master == null ? null : GetRarityMaster(master.Rarity);
		}

		public CardRarityMaster GetRarityMaster(Rarity rarity)
		{
			return Small == null ? null : Find(Small.CardRarityMaster, x => x.Rarity == rarity);
		}

		public bool ExistsRarity(Rarity rarity)
		{
			return GetRarityMaster(rarity) != null;
		}

		/// <summary>覚醒後のレアリティとして使われているか</summary>
		public bool ExistsArousalRarity(Rarity rarity)
		{
			// False both when the card table is not loaded and when no card has this
			// ArousalStandardRarity.
			return Cards.Data != null && Cards.Data.Any(x => x.ArousalStandardRarity == rarity);
		}

		/// <summary>指定より高いレアリティ</summary>
		public List<Rarity> GetRarityListOfMoreThanSpecified(Rarity rarity)
		{
			if (Small == null || Small.CardRarityMaster == null)
				return new List<Rarity>();
			// Keeps table order and compares enum values, so "higher" means a larger underlying
			// value; the given rarity itself is excluded.
			return Small.CardRarityMaster.Select(x => x.Rarity).Where(x => x > rarity).ToList();
		}

		/// <summary>戦力がどの段階か（次の段階の戦力に届いていない最初の段階）</summary>
		public int GetCombatPowerRank(int combatPower)
		{
			// CombatPowerRanks is empty rather than null while SmallMasters is missing, so the
			// loop runs zero times and the result is 0.
			var ranks = CombatPowerRanks;
			// Returns the index of the first rank whose NextCombatPower exceeds the power. With
			// thresholds 100, 300 and 600, a power of 50 gives 0, 300 gives 2, and 700 gives 3
			// (the row count, past the last threshold). This needs ascending thresholds.
			for (int i = 0; i < ranks.Count; i++)
			{
				if (combatPower < ranks[i].NextCombatPower)
					return i;
			}
			return ranks.Count;
		}

		/// <summary>カードのボイス（分類で絞る）</summary>
		public List<VoiceMaster> GetVoiceInfoList(int? cardNumber, int? categoryId)
		{
			if (Small == null || Small.VoiceMaster == null)
				return new List<VoiceMaster>();
			// A row must match both the card number and the category; passing null for either one
			// does not act as a wildcard.
			return Small.VoiceMaster.Where(x => x.CardNumber == cardNumber && x.CategoryId == categoryId).ToList();
		}

		/// <summary>その属性が苦手な属性（無ければ None）</summary>
		public Element GetWeakElement(Element element)
		{
			// Finds the row whose Element is the given one and returns its WeakElement. For a row
			// (A, weak B), GetWeakElement(A) is B and GetAdvantageElement(B) is A. The first match
			// wins; the result is None when no row matches or the table is missing.
			var row = Small == null || Small.ElementCompatibilityMaster == null ? null : Small.ElementCompatibilityMaster.FirstOrDefault(x => x.Element == element);
			return row == null ? Element.None : row.WeakElement;
		}

		/// <summary>その属性が得意な属性（その属性を苦手とする属性, 無ければ None）</summary>
		public Element GetAdvantageElement(Element element)
		{
			// Searches by WeakElement instead of Element; if several rows share that weak element,
			// only the first row's Element is returned.
			var row = Small == null || Small.ElementCompatibilityMaster == null ? null : Small.ElementCompatibilityMaster.FirstOrDefault(x => x.WeakElement == element);
			return row == null ? Element.None : row.Element;
		}

		#region 塔

		public List<TowerMaster> GetTowerMaster()
		{
			// Null, not an empty list, while the tower data is not loaded.
			return TowerMasters.Data == null ? null : TowerMasters.Data.TowerMaster;
		}

		public TowerMaster GetTowerMasterFromTowerId(int towerId)
		{
			return TowerMasters.Data == null ? null : Find(TowerMasters.Data.TowerMaster, x => x.TowerId == towerId);
		}

		public List<TowerFloorMaster> GetTowerFloorMaster(int towerId)
		{
			// An empty list while the tower data is not loaded; otherwise every floor of the
			// tower, in table order.
			return TowerMasters.Data == null ? new List<TowerFloorMaster>() : TowerMasters.Data.FloorMaster.Where(x => x.TowerId == towerId).ToList();
		}

		public TowerFloorMaster GetTowerFloorMasterFromFloorId(int floorId)
		{
			return TowerMasters.Data == null ? null : Find(TowerMasters.Data.FloorMaster, x => x.FloorId == floorId);
		}

		public int GetTowerIdFromFloorId(int floorId)
		{
			var floor = GetTowerFloorMasterFromFloorId(floorId);
			// 0 stands for an unknown floor, and GetTowerMasterFromFloorId then looks up tower id
			// 0, which gives null unless a tower has that id.
			return floor == null ? 0 : floor.TowerId;
		}

		public TowerMaster GetTowerMasterFromFloorId(int floorId)
		{
			return GetTowerMasterFromTowerId(GetTowerIdFromFloorId(floorId));
		}

		#endregion


		#region 端末に持つマスタ（シーン・ヒント・読み込むファイル）

		private const string SceneMasterPath = "Masters/scene_master";
		private const string AdviceMasterPath = "Masters/advice_master";
		private const string LoadContentsMasterPath = "Masters/load_contents_master";

		private Dictionary<string, SceneMaster> _sceneMasters;
		private Dictionary<string, AdviceMaster> _adviceMasters;
		private List<LoadContentsMaster> _loadContentsMasters;

		/// <summary>
		/// Resources のタブ区切りの表を行ごとの列にして返す（空行と # で始まる行は読み飛ばす）
		/// </summary>
		private static IEnumerable<string[]> ReadLocalTable(string path)
		{
			// Resources.Load gives null for a missing asset, and the iterator then yields nothing.
			// Rows are produced lazily as the caller enumerates.
			var asset = UnityEngine.Resources.Load<UnityEngine.TextAsset>(path);
			if (asset == null)
				yield break;
			foreach (var line in asset.text.Split('\n'))
			{
				// Splitting on '\n' and trimming '\r' reads both LF and CRLF text; other trailing
				// whitespace is kept in the last column.
				var row = line.TrimEnd('\r');
				if (row.Length == 0 || row.StartsWith("#"))
					continue;
				yield return row.Split('\t');
			}
		}

		private static string Column(string[] row, int index)
		{
			// Missing trailing columns read as an empty string instead of throwing. Callers read
			// row[0] directly, since Split always yields at least one element.
			return index < row.Length ? row[index] : string.Empty;
		}

		/// <summary>
		/// シーンのマスタ（無ければ null を渡す）。表は最初の呼び出しで読み, その場で callback を呼ぶ
		/// </summary>
		public void GetSceneMaster(string sceneName, Action<SceneMaster> callback)
		{
			// The table is read on the first call and kept; if the asset was missing, the empty
			// dictionary is kept too, so later calls also pass null.
			if (_sceneMasters == null)
			{
				_sceneMasters = new Dictionary<string, SceneMaster>();
				foreach (var row in ReadLocalTable(SceneMasterPath))
				{
					float zOffset;
					// Parsing with the invariant culture makes "0.5" read the same under any
					// device locale; an empty or invalid value leaves zOffset at 0.
					float.TryParse(Column(row, 3), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out zOffset);
					// Column 0 is the key, and a repeated key overwrites the earlier row. Column 2
					// counts as true for "1" or "true" in any casing, and anything else is false.
					_sceneMasters[row[0]] = new SceneMaster(row[0], Column(row, 1), Column(row, 2) == "1" || Column(row, 2).ToLower() == "true", zOffset);
				}
			}
			SceneMaster master = null;
			// Dictionary.TryGetValue throws on a null key, so a null name skips the lookup and the
			// callback receives null.
			if (sceneName != null)
				_sceneMasters.TryGetValue(sceneName, out master);
			// The callback runs before this method returns; a null callback only loads the table.
			if (callback != null)
				callback(master);
		}

		/// <summary>
		/// ヒントのマスタ（無ければ null を渡す）。表は最初の呼び出しで読む
		/// </summary>
		public void GetAdviceMaster(string adviceId, Action<AdviceMaster> callback)
		{
			if (_adviceMasters == null)
			{
				_adviceMasters = new Dictionary<string, AdviceMaster>();
				foreach (var row in ReadLocalTable(AdviceMasterPath))
				{
					int repeated;
					int.TryParse(Column(row, 3), out repeated);
					// The two-character sequence backslash-n in column 1 becomes a real newline,
					// so one row can hold multi-line text. Column 3 becomes 0 when it is not an
					// integer.
					_adviceMasters[row[0]] = new AdviceMaster(row[0], Column(row, 1).Replace("\\n", "\n"), Column(row, 2), repeated, Column(row, 4), Column(row, 5));
				}
			}
			AdviceMaster master = null;
			if (adviceId != null)
				_adviceMasters.TryGetValue(adviceId, out master);
			if (callback != null)
				callback(master);
		}

		/// <summary>
		/// シーンに入る前に読み込むファイルの一覧（呼ぶたびに新しい読み込み状態で渡す）
		/// </summary>
		public void GetLoadContentsMaster(string sceneName, Action<List<LoadContentsMaster>> callback)
		{
			if (_loadContentsMasters == null)
			{
				_loadContentsMasters = new List<LoadContentsMaster>();
				foreach (var row in ReadLocalTable(LoadContentsMasterPath))
				{
					int fileType;
					// An unparsable file type becomes 0, and the int is cast to LOAD_FILE_TYPE
					// without a range check.
					int.TryParse(Column(row, 1), out fileType);
					_loadContentsMasters.Add(new LoadContentsMaster(row[0], (LoadContentsMaster.LOAD_FILE_TYPE)fileType, Column(row, 2)));
				}
			}
			// The matches are rebuilt as new objects from the three stored fields, so changes a
			// caller makes to them do not reach the cached rows. An unknown scene name gives an
			// empty list.
			var list = _loadContentsMasters
				.Where(x => x.DestinationSceneName == sceneName)
				.Select(x => new LoadContentsMaster(x.DestinationSceneName, x.FileType, x.FileName))
				.ToList();
			if (callback != null)
				callback(list);
		}

		#endregion

		#region 地図の概略

		private MapOutline _worldMapOutline;

		/// <summary>陣容戦の地図の版（変わったら地図を作り直す）</summary>
		public string WarTileVersion { get; set; }

		/// <summary>合戦の地図の版</summary>
		public string StrifeTileVersion { get; set; }

		/// <summary>
		/// 地図の概略（128x128 の区画ごとに, 最初に要る時にサーバー（保存済みならファイル）から読む）
		/// </summary>
		private MapOutline CreateMapOutline(int mapSize, string cacheId, Func<int, int, Task<string>> loader)
		{
			// MapOutline receives the size and a factory that gives the task for panel (ix, iy).
			// Each panel gets its own cache id: cacheId "map_outline" with panel (2, 7) gives
			// "map_outline_2_7".
			return new MapOutline(mapSize, (ix, iy) =>
			{
				// 区画は最初に要った時に読み始める
				var task = new MapOutlinePanelLoader(
					() => Game.DataPath,
					() => Game.World == null ? string.Empty : Game.World.WorldId.ToString(),
					cacheId + "_" + ix + "_" + iy,
					() => loader(ix, iy)).Load(MasterVersion);
				// The task is started here and also returned to MapOutline. The version used is
				// MasterVersion at the time the panel is requested.
				Game.StartTask(task);
				return task;
			});
		}

		/// <summary>通常の地図の概略（最初に要った時に作る）</summary>
		public MapOutline GetWorldMapOutline()
		{
			if (_worldMapOutline == null)
			{
				// The size is read only on the first call; if SmallMasters is not loaded by then,
				// size 0 is used and this outline is kept for later calls.
				var size = SmallMasters.Data == null ? 0 : SmallMasters.Data.WorldMapSize;
				_worldMapOutline = CreateMapOutline(size, "map_outline", (ix, iy) => Game.Api.GetMapOutlineAsync(ix, iy).Select(r => r.MapTileInfoId));
			}
			return _worldMapOutline;
		}

		/// <summary>陣容戦の地図を概略から作り直す</summary>
		public void InitWarMapOutline(int mapSize)
		{
			// Unlike the world outline, this builds a new outline on each call. The tile version
			// is part of the cache id, so a new WarTileVersion reads and stores its panels under
			// different ids.
			Game.WarMap.Initialize(CreateMapOutline(mapSize, "war_map_outline_" + WarTileVersion, (ix, iy) => Game.Api.GetWarMapOutlineAsync(ix, iy).Select(r => r.WarMapTileInfoId)));
		}

		/// <summary>合戦の地図を概略から作り直す</summary>
		public void InitStrifeMapOutline(int mapSize)
		{
			// Like InitWarMapOutline, this builds a new outline each time, keyed by
			// StrifeTileVersion.
			Game.StrifeMap.Initialize(CreateMapOutline(mapSize, "strife_map_outline_" + StrifeTileVersion, (ix, iy) => Game.Api.GetStrifeMapOutlineAsync(ix, iy).Select(r => r.StrifeMapTileInfoId)));
		}

		public void ClearWarMap()
		{
			Game.WarMap.Clear();
		}

		public void ClearStrifeMap()
		{
			Game.StrifeMap.Clear();
		}

		#endregion

		/// <summary>各施設を集落ごとに建てられるか更新する</summary>
		public void UpdateCanBuildFacility(IEnumerable<Village> villages)
		{
			// Does nothing while the facility table is not loaded; otherwise each facility row
			// updates itself against the given villages.
			if (Facilities.Data == null)
				return;
			foreach (var master in Facilities.Data)
			{
				master.UpdateCanBuild(villages);
			}
		}

		#endregion
	}
}
