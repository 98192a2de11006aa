/*
 * Gives one facility requirement for unlocking something and maps it to and from JSON. The
 * requirement is a facility master ID, a minimum level, a required count and a flag for whether
 * the facility may stand anywhere. Instances are collected into DependenceFacilityMasterGroup,
 * which serialises each through JsonExtensions.ToJson. ToString writes the four fields under
 * snake_case keys.
 */
using LitJson.Solleren;

using System.Linq;
using System.Collections.Generic;

using UnityEngine;

namespace Solleren.TSS.RPC {
	// =================================
	// DependenceFacilityMaster
	// =================================
	//
	// 開放条件にする施設一覧
	//
	public class DependenceFacilityMaster : IJsonLoadable<DependenceFacilityMaster> {
		public DependenceFacilityMaster() {}
		
		/// <summary>
		/// FacilityId, LevelRequired and CountRequired are three adjacent ints, so a swapped
		/// argument compiles silently; keep the declared order.
		/// </summary>
		public DependenceFacilityMaster(int facilityId, int levelRequired, int countRequired, bool localFlg) {
			FacilityId = facilityId;
			LevelRequired = levelRequired;
			CountRequired = countRequired;
			LocalFlg = localFlg;
		}
		
		/// <summary>
		/// 開放条件にする施設のマスタID
		/// </summary>	
		public int FacilityId {
			get;
			set;
		}
		
		/// <summary>
		/// 開放条件にする施設のレベル
		/// </summary>	
		public int LevelRequired {
			get;
			set;
		}
		
		/// <summary>
		/// 開放条件にする施設の個数
		/// </summary>	
		public int CountRequired {
			get;
			set;
		}
		
		/// <summary>
		/// ローカルの施設かどうか(どこに建っていても条件を満たせるか)
		/// </summary>	
		public bool LocalFlg {
			// Only stored and serialised; no check in this class uses it to decide whether a
			// requirement is met.
			get;
			set;
		}
		
		public override string ToString(){			
			var elements = new string[]{
				"\"facility_id\":" + JsonExtensions.ToJson(FacilityId),
				"\"level_required\":" + JsonExtensions.ToJson(LevelRequired),
				"\"count_required\":" + JsonExtensions.ToJson(CountRequired),
				"\"local_flg\":" + JsonExtensions.ToJson(LocalFlg)
			};
			return "{" + string.Join(",", elements) + "}";
		}
		
		public DependenceFacilityMaster LoadJson(JsonData json) {
			return Parse(json);	
		}
		
	  	public static DependenceFacilityMaster Parse(string json) {
      		return Parse(JsonMapper.ToObject(json));
    	}
		
		public static DependenceFacilityMaster Parse(JsonData jsonData) {	
			return JsonExtensions.Create(jsonData, (DependenceFacilityMaster)null);
		}
		
		public static List<DependenceFacilityMaster> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<DependenceFacilityMaster>)null);
		}
	}
	
}
