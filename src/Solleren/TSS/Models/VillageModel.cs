/*
 * Tracks which village is current, holds the loaded village set and raises CurrentVillegeChanged
 * whenever the current id is set to something other than -1. An unset id falls back lazily to the
 * home base on first read. When villages load, a missing current village is reset and reported
 * through the game as an RPC error, and a home base with its extension flag unlocks the extension
 * advice. The model also renames villages through an async API task under an indicator, gathers
 * one facility type across villages, and chooses war unit caps.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Tasks;

namespace Solleren.TSS.Models
{
	public class VillageModel : ModelBase
	{
		public event Action<IVillage> CurrentVillegeChanged;

		private int _currentVillageId = -1;

		public VillageModel(GameModel game) : base(game)
		{
			Villages = new VillageSet();
			Villages.Loaded += OnVillageLoaded;
			this.Disposer.Add(() => {
				Villages.Loaded -= OnVillageLoaded;
			});
		}

		public VillageSet Villages { get; private set; }

		/// <summary>現在表示している集落</summary>
		public int CurrentVillageId
		{
			get
			{
				// -1 marks unset, so the first read assigns the home base through the setter,
				// which fires the event; if the home base is also -1, the setter returns early and
				// -1 is returned.
				if (_currentVillageId == -1) {
					CurrentVillageId = HomeBaseVillageId;
				}
				return _currentVillageId;
			}
			set
			{
				// 内部でCurrentされてるかチェックをしてるので、同値の場合でも確実にEventを発行する
				_currentVillageId = value;
				if (_currentVillageId == -1) {
					// ゲームモデルのクリアで行われる
					return;
				}
				if (CurrentVillegeChanged != null) {
					CurrentVillegeChanged(CurrentVillage);
				}
			}
		}

		public IVillage CurrentVillage { get { return Villages.GetById(CurrentVillageId); } }

		public int HomeBaseVillageId
		{
			get
			{
				if (Villages.FirstOrDefault() != null) {
					// The first entry that is not a Village wins outright, otherwise the first
					// castle in list order; an empty set or no castle yields -1.
					foreach (var village in Villages.GetList<IVillage>())
					{
						var v = village as Village;
						if (v == null) {
							return village.VillageId;
						} else if (v.IsCastle) {
							return v.VillageId;
						}
					}
				}
				return -1;
			}
		}


		void OnVillageLoaded(IEnumerable<IVillage> villages)
		{
			// Villageがひとつもない場合は本拠の訴えを表示する
			if (CurrentVillage == null) {
				// This reset fires CurrentVillegeChanged before the error is handed to the game.
				CurrentVillageId = HomeBaseVillageId;
				var exception = new RpcoderException("RETENTION", TermDefinition.Instance.IsMissingVillage, null);
				Game.HandleRpcoderException(new[] { exception });
			}
			var homeBase = villages.FirstOrDefault(x => x.VillageId == HomeBaseVillageId) as Village;
			if (homeBase != null && homeBase.ExtensionFlg) {
				GameModel.Current.Advice.UnlockVillageExtension();
			}
		}

		public void SetCurrentVillageToNearest(int x, int y)
		{
			double? min = null;
			IVillage nearest = null;
			foreach (var v in this.Villages)
			{
				// Squared distance is enough because only comparisons matter; on ties the earlier
				// village stays, e.g. from (0,0) both (3,4) and (5,0) give 25.
				var d = Math.Pow(x - v.VillageX, 2) + Math.Pow(y - v.VillageY, 2);
				if (min == null || d < min)
				{
					min = d;
					nearest = v;
				}
			}
			// Only an empty set leaves nearest null, and then the current village is left as it
			// was.
			if (nearest == null) {
				return;
			}
			this.CurrentVillageId = nearest.VillageId;
		}

		public void SetVillageName(int villageId, string villageName, Action<bool> callback)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			this.Game.StartTask(
				Game.Api.SetVillageNameAsync(villageId, villageName)
					.OnComplete(t =>
				{
					GameModel.Current.IndicatorController.EndIndicator();
					if (t.Error == null)
					{
						GameModel.Current.WorldMap.Village.Villages.Replace(t.Result.Village);
						GameModel.Current.City.FacilityQueue.CheckStartRebuid();
					}
					// The indicator is ended on both outcomes, but the village is replaced and
					// rebuild checked only on success.
					callback(t.Error == null);
				})
			);
		}

		public List<Facility> GetFacilities(FacilityMaster.FacilityIdDefinitions facilityId)
		{
			var villageList = GameModel.Current.WorldMap.Village.Villages.GetList<Village>();
			// One list is threaded through every village, appending matching facilities in village
			// order.
			return villageList.Aggregate(new List<Facility>(), (list, village) => {
				var facilityList = village.Facility.Where((facility) =>facility.FacilityId == (int)facilityId);
				if (facilityList != null) {
					list.AddRange(facilityList);
				}
				return list;
			});
		}

		public int GetMaxUnitNumForWar()
		{
			var village = CurrentVillage;
			if (village == null) {
				return 1;
			}
			var position = new Point(village.VillageX, village.VillageY);
			// A neutral tile takes precedence even when the current village is the home base.
			if (GameModel.Current.War.MapModel.IsNeutralTile(position)) {
				return GetWarSettingMaster().NeutralFortMaxUnitNum;
			} else if (this.CurrentVillageId == this.HomeBaseVillageId) {
				return GetWarSettingMaster().CastleMaxUnitNum;
			} else {
				return GetWarSettingMaster().FortMaxUnitNum;
			}
		}

		private WarSettingMaster GetWarSettingMaster()
		{
			return GameModel.Current.War.IsStrife ? GameModel.Current.Master.SmallMasters.Data.StrifeSettingMaster :GameModel.Current.Master.SmallMasters.Data.WarSettingMaster;
		}
	}
}
