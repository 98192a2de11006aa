/*
 * Holds a single value, the combat power that marks the next ranking band, and maps it to and from
 * JSON. ToString writes it under next_combat_power, and the Parse overloads rebuild it through
 * JsonMapper and JsonExtensions.Create.
 */
using LitJson.Solleren;

using System.Collections.Generic;

using UnityEngine;

namespace Solleren.TSS.RPC {
	// =================================
	// CombatPowerRankMaster
	// =================================
	//
	// 総合戦力ごとの順位帯
	//
	public class CombatPowerRankMaster : IJsonLoadable<CombatPowerRankMaster> {
		public CombatPowerRankMaster() {}
		
		/// <summary>
		/// The only setting, so a record built with the parameterless constructor holds 0 until it
		/// is set.
		/// </summary>
		public CombatPowerRankMaster(int nextCombatPower) {
			NextCombatPower = nextCombatPower;
		}
		
		/// <summary>
		/// 次の順位帯の戦力
		/// </summary>	
		public int NextCombatPower {
			get;
			set;
		}
		
		public override string ToString(){			
			var elements = new string[]{
				"\"next_combat_power\":" + JsonExtensions.ToJson(NextCombatPower)
			};
			return "{" + string.Join(",", elements) + "}";
		}
		
		public CombatPowerRankMaster LoadJson(JsonData json) {
			return Parse(json);	
		}
		
	  	public static CombatPowerRankMaster Parse(string json) {
      		return Parse(JsonMapper.ToObject(json));
    	}
		
		public static CombatPowerRankMaster Parse(JsonData jsonData) {	
			return JsonExtensions.Create(jsonData, (CombatPowerRankMaster)null);
		}
		
		public static List<CombatPowerRankMaster> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<CombatPowerRankMaster>)null);
		}
	}
	
}
