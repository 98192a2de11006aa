/*
 * Holds the client-side state of the tower mode. That state covers the selected tower and floor,
 * the stamina snapshot and per-tower cleared levels from the tower-info request, and the last
 * floor challenged per world and tower, kept in player preferences. GetTowerInfoAsync has to
 * succeed before the stamina and cleared-level queries are used, since those read the fields it
 * fills. Stamina is derived from the snapshot plus elapsed time, and CanChallengeFloor combines it
 * with the cleared level to gate a floor. The challenge and recovery requests are started through
 * Game and returned, without changing this model's fields.
 */
using System;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;

namespace Solleren.TSS.Models
{
	public class TowerModel : ModelBase
	{
		public UnitSet Units;

		/// <summary>
		/// Loaded from player preferences on first use by either accessor; keys are
		/// "worldId_towerId" and values are floor IDs.
		/// </summary>
		private Dictionary<string, int> lastChallengFloorIdDict;

		private int selectedTowerId = -1;

		private int selectedFloorId = -1;

		/// <summary>
		/// Stamina at the moment recovery began, as sent by the server; stays -1 until
		/// GetTowerInfoAsync succeeds.
		/// </summary>
		private int startRecoveredStamina = -1;

		/// <summary>
		/// Parsed with DateTime.Parse in Stamina; empty means no recovery clock, so Stamina returns
		/// the snapshot unchanged.
		/// </summary>
		private string startRecoveredTime = string.Empty;

		private List<TowerClearedLevel> towerClearedLevel;

		public TowerModel(GameModel game) : base(game)
		{
		}

		public int SelectedTowerId
		{
			get
			{
				return selectedTowerId;
			}
			set
			{
				selectedTowerId = value;
			}
		}

		public int SelectedFloorId
		{
			get
			{
				return selectedFloorId;
			}
			set
			{
				selectedFloorId = value;
			}
		}

		/// <summary>
		/// 最後に挑戦したフロアを取得する
		/// </summary>
		/// <returns>The last challenge floor identifier.</returns>
		/// <param name="towerId">Tower identifier.</param>
		public int GetLastChallengeFloorId(int towerId)
		{
			// Stays -1 when no floor has been recorded for this world and tower.
			var floorId = -1;

			if (lastChallengFloorIdDict == null)
			{
				lastChallengFloorIdDict = PlayerPrefsUtil.GetDictionary<string, int> ("KeyTowerLastChallengeFloorId");
			}

			// Must match the key format written in SetLastChallengeFloorId; the world ID keeps the
			// same tower in different worlds separate.
			var key = GameModel.Current.World.WorldId + "_" + towerId;

			if(lastChallengFloorIdDict.ContainsKey(key))
				lastChallengFloorIdDict.TryGetValue(key, out floorId);
			
			return floorId;
		}

		/// <summary>
		/// 最後に挑戦したフロアIDを設定する
		/// </summary>
		/// <param name="floorId">Floor identifier.</param>
		public void SetLastChallengeFloorId(int floorId)
		{
			if (lastChallengFloorIdDict == null)
			{
				lastChallengFloorIdDict = PlayerPrefsUtil.GetDictionary<string, int> ("KeyTowerLastChallengeFloorId");
			}
			// The tower is found from the floor; -1 means the floor is unknown, and then nothing
			// is stored or saved.
			var towerId = GameModel.Current.Master.GetTowerIdFromFloorId (floorId);
			
			if(towerId != -1)
			{	
				//keyをworldID_towerIdに
				var key = GameModel.Current.World.WorldId + "_" + towerId;
				lastChallengFloorIdDict[key] = floorId;
				// The whole dictionary is written back on each set.
				PlayerPrefsUtil.SetDictionary<string, int>("KeyTowerLastChallengeFloorId", lastChallengFloorIdDict);
			}
		}

		public int Stamina
		{
			get
			{
				// Without a start time the snapshot is returned as is, with no cap applied.
				if (string.IsNullOrEmpty(StartRecoveredTime))
					return StartRecoveredStamina;
				

				var smallMasters = GameModel.Current.Master.SmallMasters;
				var staminaLimit = smallMasters.Data.StaminaMax;
				var towerStaminaRecovery = smallMasters.Data.TowerStaminaRecoveryDuration;	// 時間[秒]
				var diff = GameModel.Current.Now - DateTime.Parse(startRecoveredTime);

				// One point per full recovery period, capped at StaminaMax; e.g. snapshot 3,
				// duration 600 s and 1900 s elapsed give 3 + 3 = 6.
				return Math.Min(startRecoveredStamina + (int)(diff.TotalSeconds / towerStaminaRecovery), staminaLimit);
			}
		}

		public int StartRecoveredStamina
		{
			get
			{
				return startRecoveredStamina;
			}
			set
			{
				startRecoveredStamina = value;
			}
		}

		public string StartRecoveredTime
		{
			get
			{
				return startRecoveredTime;
			}
			set
			{
				startRecoveredTime = value;
			}
		}

		/// <summary>
		/// 現在TowerInfo情報内を見ているかどうか
		/// </summary>
		/// <value><c>true</c> if is tower unit view; otherwise, <c>false</c>.</value>
		public bool IsTowerUnitView { get; set; }

		public List<TowerClearedLevel> TowerClearedLevel
		{
			get 
			{
				return towerClearedLevel;
			}		
			set 
			{
				towerClearedLevel = value;
			}
		}

		public int GetTowerClearedLevel(int towerId)
		{
			// The Find result is used directly, so the list must hold an entry for this tower.
			return towerClearedLevel.Find (x => x.TowerId == towerId).ClearedLevel;
		}

		public int GetTowerFloorCount(int towerId)
		{
			return GameModel.Current.Master.GetTowerFloorMaster(towerId).Count;
		}

		private int CurrentUnitGroupIndex
		{
			get
			{
				return GameModel.Current.WorldMap.Village.HomeBaseVillageId;
			}
		}

		public Task<GetTowerInfoResponse> GetTowerInfoAsync()
		{
            // On error the callback returns early, leaving the previous stamina and cleared levels
            // in place.
            var task = Game.Api.GetTowerInfoAsync().OnComplete(x =>
            {
                if(x.HasError)
                    return;

				StartRecoveredStamina = x.Result.StartRecoveredStamina;
				StartRecoveredTime = x.Result.StartRecoveredTime;
				towerClearedLevel = x.Result.TowerClearedLevel;
            });

			// The same task instance is returned so the caller can observe completion or chain on
			// it.
			Game.StartTask(task);
			return task;
		}

		public Task<ChallengeTowerResponse> ChallengeTowerAsync(int floorId, int stamina)
		{
			var task = Game.Api.ChallengeTowerAsync(floorId, stamina);
			Game.StartTask(task);
			return task;
		}

		public Task<RecoveryTowerStaminaResponse> RecoveryTowerStaminaAsync(bool useCp)
		{
			var task = Game.Api.RecoveryTowerStaminaAsync(useCp);
			Game.StartTask(task);
			return task;
		}

		public bool IsClearFloor(TowerFloorMaster data)
		{
			//  クリア済みだった場合はtrueを返す
			return GetTowerClearedLevel(data.TowerId) >= data.FloorLevel;
		}

		public bool CanChallengeFloor(TowerFloorMaster data)
		{
			// A cleared floor costs no stamina to replay; only an uncleared floor needs
			// NeedStamina.
			var stamina = IsClearFloor(data) ? 0 : data.NeedStamina;

			// Floors up to one past the cleared level are open; e.g. cleared level 4 opens levels
			// 1 to 5, and only level 5 then needs NeedStamina within Stamina.
			return GetTowerClearedLevel(data.TowerId) + 1 >= data.FloorLevel
				&& stamina <= Stamina;
		}
	}
}
