/*
 * Holds one collaboration's ID and name and maps them to and from JSON. ToString emits the keys
 * collabo_id and collabo_name. The Parse overloads go from text to JsonData to an object through
 * JsonMapper and JsonExtensions.Create.
 */
using LitJson.Solleren;

using System.Collections.Generic;

using UnityEngine;

namespace Solleren.TSS.RPC {
	// =================================
	// CollaboMaster
	// =================================
	//
	// コラボ情報
	//
	public class CollaboMaster : IJsonLoadable<CollaboMaster> {
		public CollaboMaster() {}
		
		public CollaboMaster(int collaboId, string collaboName) {
			CollaboId = collaboId;
			CollaboName = collaboName;
		}
		
		/// <summary>
		/// コラボID
		/// </summary>	
		public int CollaboId {
			get;
			set;
		}
		
		/// <summary>
		/// コラボ名
		/// </summary>	
		public string CollaboName {
			get;
			set;
		}
		
		public override string ToString(){			
			var elements = new string[]{
				"\"collabo_id\":" + JsonExtensions.ToJson(CollaboId),
				"\"collabo_name\":" + JsonExtensions.ToJson(CollaboName)
			};
			return "{" + string.Join(",", elements) + "}";
		}
		
		/// <summary>
		/// Hands off to the static Parse and returns its result; this instance's properties are
		/// never set here.
		/// </summary>
		public CollaboMaster LoadJson(JsonData json) {
			return Parse(json);	
		}
		
	  	public static CollaboMaster Parse(string json) {
      		return Parse(JsonMapper.ToObject(json));
    	}
		
		public static CollaboMaster Parse(JsonData jsonData) {	
			return JsonExtensions.Create(jsonData, (CollaboMaster)null);
		}
		
		public static List<CollaboMaster> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<CollaboMaster>)null);
		}
	}
	
}
