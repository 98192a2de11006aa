/*
 * Holds a chain duel opponent's grade and name and maps them to and from JSON. ToString emits
 * {"grade":...,"name":...}. Parse and ParseList go from text to JsonData via JsonMapper and then
 * to objects via JsonExtensions.Create, picking the overload by the typed null argument.
 */
using LitJson.Solleren;

using System.Collections.Generic;

using UnityEngine;

namespace Solleren.TSS.RPC {
	// =================================
	// ChainDuelUser
	// =================================
	//
	// チェインデュエルの対戦相手
	//
	public class ChainDuelUser : IJsonLoadable<ChainDuelUser> {
		public ChainDuelUser() {}
		
		public ChainDuelUser(int grade, string name) {
			Grade = grade;
			Name = name;
		}
		
		/// <summary>
		/// 勲章タイプ
		/// </summary>	
		public int Grade {
			get;
			set;
		}
		
		/// <summary>
		/// 名前
		/// </summary>	
		public string Name {
			get;
			set;
		}
		
		public override string ToString(){			
			var elements = new string[]{
				"\"grade\":" + JsonExtensions.ToJson(Grade),
				"\"name\":" + JsonExtensions.ToJson(Name)
			};
			return "{" + string.Join(",", elements) + "}";
		}
		
		/// <summary>
		/// Returns the result of the static Parse instead of filling this instance.
		/// </summary>
		public ChainDuelUser LoadJson(JsonData json) {
			return Parse(json);	
		}
		
	  	public static ChainDuelUser Parse(string json) {
      		return Parse(JsonMapper.ToObject(json));
    	}
		
		public static ChainDuelUser Parse(JsonData jsonData) {	
			return JsonExtensions.Create(jsonData, (ChainDuelUser)null);
		}
		
		public static List<ChainDuelUser> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<ChainDuelUser>)null);
		}
	}
	
}
