/*
 * Describes one dungeon area: its ID, a Position, an outline ID and a DungeonAreaLockState. It
 * maps the area to and from JSON. ToString passes Position and LockStatus to JsonExtensions.ToJson
 * as they are, so how each is written is up to that method. The Parse overloads rebuild the area
 * through JsonMapper and JsonExtensions.Create.
 */
using LitJson.Solleren;

using System.Collections.Generic;

using UnityEngine;

namespace Solleren.TSS.RPC {
	// =================================
	// DungeonArea
	// =================================
	//
	// エリアの情報
	//
	public class DungeonArea : IJsonLoadable<DungeonArea> {
		public DungeonArea() {}
		
		public DungeonArea(int areaId, Position position, int outlineId, DungeonAreaLockState lockStatus) {
			AreaId = areaId;
			// The property shares its name with the Position type, so this. makes clear that the
			// member is meant, not the type.
			this.Position = position;
			OutlineId = outlineId;
			LockStatus = lockStatus;
		}
		
		/// <summary>
		/// エリアID
		/// </summary>	
		public int AreaId {
			get;
			set;
		}
		
		/// <summary>
		/// 座標情報
		/// </summary>	
		public Position Position {
			get;
			set;
		}
		
		/// <summary>
		/// 周辺マス
		/// </summary>	
		public int OutlineId {
			get;
			set;
		}
		
		/// <summary>
		/// ロックステータス
		/// </summary>	
		public DungeonAreaLockState LockStatus {
			get;
			set;
		}
		
		public override string ToString(){			
			// Position is not null-checked; how an unset Position is written is up to
			// JsonExtensions.ToJson.
			var elements = new string[]{
				"\"area_id\":" + JsonExtensions.ToJson(AreaId),
				"\"position\":" + JsonExtensions.ToJson(this.Position),
				"\"outline_id\":" + JsonExtensions.ToJson(OutlineId),
				"\"lock_status\":" + JsonExtensions.ToJson(LockStatus)
			};
			return "{" + string.Join(",", elements) + "}";
		}
		
		public DungeonArea LoadJson(JsonData json) {
			return Parse(json);	
		}
		
	  	public static DungeonArea Parse(string json) {
      		return Parse(JsonMapper.ToObject(json));
    	}
		
		public static DungeonArea Parse(JsonData jsonData) {	
			return JsonExtensions.Create(jsonData, (DungeonArea)null);
		}
		
		public static List<DungeonArea> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<DungeonArea>)null);
		}
	}
}
