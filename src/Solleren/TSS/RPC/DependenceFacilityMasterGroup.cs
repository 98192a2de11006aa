/*
 * Groups several facility requirements under one dependence type and maps the group to and from
 * JSON. ToString writes the requirement list as a JSON array, each element serialised by
 * JsonExtensions.ToJson, followed by dependence_type. The Parse overloads build the group through
 * JsonMapper and JsonExtensions.Create. How the type combines the requirements is not decided
 * here.
 */
using LitJson.Solleren;

using System.Linq;
using System.Collections.Generic;

using UnityEngine;

namespace Solleren.TSS.RPC {
	// =================================
	// DependenceFacilityMasterGroup
	// =================================
	//
	// 開放条件にする施設一覧
	//
	public class DependenceFacilityMasterGroup : IJsonLoadable<DependenceFacilityMasterGroup> {
		public DependenceFacilityMasterGroup() {}
		
		public DependenceFacilityMasterGroup(List<DependenceFacilityMaster> dependenceFacilityMst, int dependenceType) {
			DependenceFacilityMst = dependenceFacilityMst;
			DependenceType = dependenceType;
		}
		
		/// <summary>
		/// 開放条件にする施設一覧
		/// </summary>	
		public List<DependenceFacilityMaster> DependenceFacilityMst {
			get;
			set;
		}
		
		/// <summary>
		/// 開放条件のタイプ
		/// </summary>	
		public int DependenceType {
			get;
			set;
		}
		
		public override string ToString(){			
			// DependenceFacilityMst needs to be non-null, because Select throws on a null list.
			// Two entries give "dependence_facility_mst":[{...},{...}] and an empty list gives [].
			var elements = new string[]{
				"\"dependence_facility_mst\":" + "["+string.Join(",", DependenceFacilityMst.Select(i=>JsonExtensions.ToJson(i)).ToArray())+"]",
				"\"dependence_type\":" + JsonExtensions.ToJson(DependenceType)
			};
			return "{" + string.Join(",", elements) + "}";
		}
		
		public DependenceFacilityMasterGroup LoadJson(JsonData json) {
			return Parse(json);	
		}
		
	  	public static DependenceFacilityMasterGroup Parse(string json) {
      		return Parse(JsonMapper.ToObject(json));
    	}
		
		public static DependenceFacilityMasterGroup Parse(JsonData jsonData) {	
			return JsonExtensions.Create(jsonData, (DependenceFacilityMasterGroup)null);
		}
		
		public static List<DependenceFacilityMasterGroup> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<DependenceFacilityMasterGroup>)null);
		}
	}
	
}
