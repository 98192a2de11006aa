/*
 * Holds one facility type's master data, parsed from and written back to JSON, and works out per
 * village whether that facility can be built there. UpdateCanBuild must run first: it fills two
 * per-village caches that CanBuild, GetCanBuildByVillageId, IsMaxBuildByVillageId and
 * GetCanBuildAny only read. Buildability combines three things: dependence groups of required or
 * excluded facilities, the MaxCount limit counted by FacilityId or shared GroupId, and whether the
 * village is the home base or another base. The rebuild check scans the global facility master
 * list from GameModel and caches its answer in the object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

using Solleren.TSS.Models;


namespace Solleren.TSS.RPC
{
	public partial class FacilityMaster : IJsonLoadable<FacilityMaster>
	{
		public enum FacilityIdDefinitions
		{
			Empty = 0,
			Resource_Money = 100,
			Resource_Money2 = 101,
			Resource_Money3 = 102,
			Resource_Mana = 110,
			Resource_Mana2 = 111,
			Resource_Mana3 = 112,
			Resource_Crystal = 120,
			Resource_Barren = 130,
			Castle = 200,
			Fort = 201,
			Fire_Altar = 202,
			Water_Altar = 203,
			Wind_Altar = 204,
			Earth_Altar = 205,
			Inn = 206,
			Private_House = 207,
			Mana_Tree = 208,
			Storehouse = 209,
			Market = 210,
			Mews = 211,
			Blacksmith = 212,
			Protector_Factory = 213,
			Life_Fountain = 214,
			Battery = 215,
			Laboratory = 216,
			Fame_Facility = 217,
			Rampart = 218,
			Territory = 219,
			Light_Altar = 220,
			Dark_Altar = 221,
			Guild = 222,
			Big_Private_House = 223,
			Store = 224,
			Magic_Square = 225,
			Obelisk = 226,
			Mana_Mining_Place = 227,
			Bar = 228,
			Jewelry = 229,
			Mana_Altar = 230,
			Restaurant = 231,
			Farm = 232,
			Field = 233,
			Magic_Store = 234,
			Casino = 235,
			Spell_Book_Store = 236,
			Apartment_House = 237,
			Magical_Farm = 238,
			Mana_Refinery = 239,
			Magic_Refinery = 240,
		}

		/// <summary>
		/// 拠点の本拠となる施設（城と砦）
		/// </summary>
		public enum FacilityIds
		{
			FACILITY_BED = FacilityIdDefinitions.Castle,
			FACILITY_BEDWARES = FacilityIdDefinitions.Fort,
		}

		/// <summary>
		/// Values of DependenceFacilityMasterGroup.DependenceType that CheckCanBuild dispatches on;
		/// a group with any other type is skipped and counts as passing.
		/// </summary>
		public const int Exclusive = 0;
		public const int Indispensable = 1;

		/// <summary>
		/// Position in the villages sequence given to UpdateCanBuild that is treated as the home
		/// base; every later village is judged as a base.
		/// </summary>
		private const int HomeBaseIndex = 0;

		/// <summary>
		/// Cache for FacilityForRebuild: null until computed while the master list is loaded, then
		/// kept for the object's lifetime.
		/// </summary>
		private bool? facilityForRebuild;

		/// <summary>
		/// Both are keyed by VillageId and written only by UpdateCanBuild and CheckMaxCount;
		/// entries persist across calls, so villages left out of a later call keep their old
		/// values.
		/// </summary>
		private Dictionary<int, bool> _canBuildByVillageId = new Dictionary<int, bool>();
		private Dictionary<int, bool> _isMaxBuild = new Dictionary<int, bool>();

		public FacilityMaster()
		{

		}

		public FacilityMaster(
			int facilityId,
			string facilityName,
			int? groupId,
			int maxLevel,
			int maxCount,
			int? rebuildFacilityId,
			string comment,
			int displayOrder,
			bool canBuildHome,
			bool canBuildBase,
			bool inBuildMenu,
			bool isMaterial,
			bool shouldReload,
			List<DependenceFacilityMasterGroup> dependenceFacilityGroupMst,
			List<FacilityLevelMaster> facilityLevelMst)
		{
			FacilityId = facilityId;
			FacilityName = facilityName;
			GroupId = groupId;
			MaxLevel = maxLevel;
			MaxCount = maxCount;
			RebuildFacilityId = rebuildFacilityId;
			Comment = comment;
			DisplayOrder = displayOrder;
			CanBuildHome = canBuildHome;
			CanBuildBase = canBuildBase;
			InBuildMenu = inBuildMenu;
			IsMaterial = isMaterial;
			ShouldReload = shouldReload;
			DependenceFacilityGroupMst = dependenceFacilityGroupMst;
			FacilityLevelMst = facilityLevelMst;
		}

		/// <summary>
		/// True when some facility master names this facility as its RebuildFacilityId. While the
		/// master list is null it returns false without caching, so a later call scans again. A
		/// rebuild target is never counted against MaxCount.
		/// </summary>
		public bool FacilityForRebuild
		{
			get
			{
				if(GameModel.Current.Master.Facilities.Data == null)
				{
					return false;
				}
				
				if(facilityForRebuild != null)
				{
					return (bool)facilityForRebuild;
				}

				foreach(FacilityMaster i in GameModel.Current.Master.Facilities.Data)
				{
					if(this.FacilityId == i.RebuildFacilityId && i.RebuildFacilityId != null)
					{
						facilityForRebuild = true;

						return (bool)facilityForRebuild;
					}
				}

				facilityForRebuild = false;

				return (bool)facilityForRebuild;
			}
		}

		/// <summary>
		/// Both lookups throw KeyNotFoundException unless UpdateCanBuild has already covered
		/// villageId.
		/// </summary>
		public bool CanBuild(int villageId)
		{
			return GetCanBuildByVillageId(villageId) && !IsMaxBuildByVillageId(villageId);
		}

		public bool GetCanBuildByVillageId(int villageId)
		{
			return _canBuildByVillageId[villageId];
		}

		/// <summary>
		/// Filled by UpdateCanBuild for each village passed, so a village not yet seen there
		/// has no entry and this throws.
		/// </summary>
		public bool IsMaxBuildByVillageId(int villageId)
		{
			return _isMaxBuild[villageId];
		}
		
		/// <summary>
		/// Returns false while the cache is empty, that is, before any UpdateCanBuild call.
		/// </summary>
		public bool GetCanBuildAny()
		{
			return _canBuildByVillageId.Values.Any(x => x == true);
		}
		
		/// <summary>
		/// villages is enumerated more than once, and in each pass index 0, the home base, goes to
		/// whichever village comes first.
		/// </summary>
		public void UpdateCanBuild(IEnumerable<Village> villages)
		{
			if(this.DependenceFacilityGroupMst != null && this.DependenceFacilityGroupMst.Count > 0)
			{
				// If any dependence in any group has LocalFlg false, requirements are judged
				// against the facilities of all villages together instead of each village on its
				// own.
				bool isParallel = false;
				foreach(DependenceFacilityMasterGroup group in this.DependenceFacilityGroupMst)
				{
					foreach(DependenceFacilityMaster facility in group.DependenceFacilityMst)
					{
						if(!facility.LocalFlg)
						{
							isParallel = true;
							break;
						}
					}

					if(isParallel)
					{
						break;
					}
				}
				

				if(isParallel)
				{
					// Pooled list: every village receives the same canBuild result and then
					// differs only by the home/base gate.
					List<Facility> allFacilities = new List<Facility>();
					foreach(Village village in villages)
					{
						foreach(Facility facility in village.Facility)
						{
							allFacilities.Add(facility);
						}
					}

					{
						bool canBuild = CheckCanBuild(allFacilities);
						
						{
							int index = 0;
							foreach(Village village in villages)
							{
								SetCanBuildWithBaseIndex(village.VillageId, canBuild, index++);
							}
						}
					}
				}
				else
				{
					int index = 0;
					foreach(Village village in villages)
					{
						bool canBuild = CheckCanBuild(village.Facility);

						SetCanBuildWithBaseIndex(village.VillageId, canBuild, index++);
					}
				}
			}
			else
			{
				// No dependence groups: materials are never buildable, and anything else is
				// buildable until its MaxCount is reached.
				int index = 0;
				foreach(Village village in villages)
				{
					if(this.IsMaterial)
					{
						SetCanBuildWithBaseIndex(village.VillageId, false, index++);
					}
					else
					{
						bool canBuild = !CheckMaxCount(village.Facility);

						SetCanBuildWithBaseIndex(village.VillageId, canBuild, index++);
					}
				}
			}

			// Recomputed per village at the end, overwriting whatever CheckMaxCount stored while
			// it checked the pooled list.
			foreach(Village village in villages)
			{
				_isMaxBuild[village.VillageId] = CheckMaxCount(village.Facility);
			}
		}

		private void SetCanBuildWithBaseIndex(int villageId, bool canBuild, int index)
		{
			// Example: canBuild true for the second village (index 1) yields CanBuildBase, and for
			// the first village it yields CanBuildHome.
			_canBuildByVillageId[villageId] = canBuild && ((index == HomeBaseIndex && CanBuildHome) || (index != HomeBaseIndex && CanBuildBase));
		}

		/// <summary>
		/// Every group must pass, and the first failing group returns false.
		/// DependenceFacilityGroupMst must be non-null, which the only caller guarantees.
		/// </summary>
		private bool CheckCanBuild(IEnumerable<Facility> facilities)
		{
			foreach(DependenceFacilityMasterGroup group in this.DependenceFacilityGroupMst)
			{
				switch(group.DependenceType)
				{
					case Indispensable:
					{
						if(!CheckNecessity(facilities, group))
						{
							return false;
						}
						break;
					}

					case Exclusive:
					{
						if(!CheckExclusive(facilities, group))
						{
							return false;
						}
						break;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Fails at the count limit, or if any one facility listed in the group exists at all, at
		/// any level.
		/// </summary>
		private bool CheckExclusive(IEnumerable<Facility> facilities, DependenceFacilityMasterGroup group)
		{
			if(CheckMaxCount(facilities))
			{
				return false;
			}
			
			foreach(DependenceFacilityMaster facility in group.DependenceFacilityMst)
			{
				int count = 0;
				
				foreach(Facility f in facilities)
				{
					if(f.FacilityId == facility.FacilityId)
					{
						count++;
					}
				}

				if(count != 0)
				{
					return false;
				}
			}
			
			return true;
		}

		/// <summary>
		/// Passes if at least one dependence in the group is met, so an empty group fails. Level
		/// and count are judged separately: level needs one instance at LevelRequired or above,
		/// while count includes instances of every level. Example: LevelRequired 3 and
		/// CountRequired 2 with instances at levels 3 and 1 pass.
		/// </summary>
		private bool CheckNecessity(IEnumerable<Facility> facilities, DependenceFacilityMasterGroup group)
		{
			if(CheckMaxCount(facilities))
			{
				return false;
			}
			
			bool ret = false;

			foreach(DependenceFacilityMaster dependence in group.DependenceFacilityMst)
			{
				bool levelOk = false;

				foreach(Facility f in facilities)
				{
					if(f.FacilityId == dependence.FacilityId && f.FacilityLevel >= dependence.LevelRequired)
					{
						levelOk = true;
						break;
					}
				}

				{
					bool countOk = false;

					{
						int count = 0;
	
						foreach(Facility f in facilities)
						{
							if(f.FacilityId == dependence.FacilityId)
							{
								count++;
							}
						}

						if(count >= dependence.CountRequired)
						{
							countOk = true;
						}

						if(levelOk && countOk)
						{
							ret = true;
							break;
						}
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Counts facilities with this FacilityId, or, when GroupId is set, facilities whose master
		/// shares that GroupId. Example: MaxCount 2 with three matching facilities reaches count 2
		/// at the second match, so the result is true. With no facilities the result is false.
		/// </summary>
		private bool CheckMaxCount(IEnumerable<Facility> facilities)
		{
			if(this.FacilityForRebuild)
			{
				return false;
			}
			
			int count = 0;
			bool isMaxBuild = false;
			int cVid = 0;

			foreach(Facility f in facilities)
			{
				// Tracks the VillageId of the last facility seen; the result is stored under that
				// key, or under 0 when the list is empty.
				if(cVid != f.VillageId)
				{
					cVid = f.VillageId;
				}

				if(!this.GroupId.HasValue)
				{
					if(f.FacilityId == this.FacilityId)
					{
						count++;
					}
				}
				else
				{
					// Each facility's own master is looked up, so facilities with different ids
					// but the same group share one limit.
					FacilityMaster existingFacilityMaster = GameModel.Current.Master.GetFacilityMaster(f.FacilityId);
					if(existingFacilityMaster.GroupId == this.GroupId)
					{
						count++;
					}
				}

				if(count >= this.MaxCount)
				{
					isMaxBuild = true;
				}
			}
			
			_isMaxBuild[cVid] = isMaxBuild;
			
			return isMaxBuild;
		}

		public int FacilityId { get; set; }
		public string FacilityName { get; set; }
		public int? GroupId { get; set; }
		public int MaxLevel { get; set; }
		public int MaxCount { get; set; }
		public int? RebuildFacilityId { get; set; }
		public string Comment { get; set; }
		public int DisplayOrder { get; set; }
		public bool CanBuildHome { get; set; }
		public bool CanBuildBase { get; set; }
		public bool InBuildMenu { get; set; }
		public bool IsMaterial { get; set; }
		public bool ShouldReload { get; set; }
		public List<DependenceFacilityMasterGroup> DependenceFacilityGroupMst { get; set; }
		public List<FacilityLevelMaster> FacilityLevelMst { get; set; }

		/// <summary>
		/// Serializes by hand with snake_case keys, writing null for an unset GroupId,
		/// RebuildFacilityId or dependence list; FacilityLevelMst must be non-null here.
		/// </summary>
		public override string ToString()
		{
			string[] items =
			{
				"\"facility_id\":" + this.FacilityId.ToJson(),
				"\"facility_name\":" + this.FacilityName.ToJson(),
				"\"group_id\":" + (this.GroupId.HasValue ? this.GroupId.ToJson() : "null"),
				"\"max_level\":" + this.MaxLevel.ToJson(),
				"\"max_count\":" + this.MaxCount.ToJson(),
				"\"rebuild_facility_id\":" + (this.RebuildFacilityId.HasValue ? this.RebuildFacilityId.ToJson() : "null"),
				"\"comment\":" + this.Comment.ToJson(),
				"\"display_order\":" + this.DisplayOrder.ToJson(),
				"\"can_build_home\":" + this.CanBuildHome.ToJson(),
				"\"can_build_base\":" + this.CanBuildBase.ToJson(),
				"\"in_build_menu\":" + this.InBuildMenu.ToJson(),
				"\"is_material\":" + this.IsMaterial.ToJson(),
				"\"should_reload\":" + this.ShouldReload.ToJson(),
				"\"dependence_facility_group_mst\":" + (this.DependenceFacilityGroupMst == null ? "null" : "[" + string.Join(",", (from i in this.DependenceFacilityGroupMst select ((DependenceFacilityMasterGroup)i).ToJson()).ToArray()) + "]"),
				"\"facility_level_mst\":[" + string.Join(",",
				                               (from i in this.FacilityLevelMst select ((FacilityLevelMaster)i).ToJson()).ToArray()) + "]"
			};
			return "{" + string.Join(",", items) + "}";
		}

		/// <summary>
		/// Ignores this instance's state and returns a new object parsed from json.
		/// </summary>
		public FacilityMaster LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static FacilityMaster Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static FacilityMaster Parse(JsonData jsonData)
		{
			return jsonData.Create((FacilityMaster)null);
		}

		public static List<FacilityMaster> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<FacilityMaster>)null);
		}
	}
}
