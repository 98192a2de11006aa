/*
 * Holds one queued dungeon operation as the server sends it. Its create and reserve dates stay as
 * strings, so the IQueueItem extension helpers parse them and derive the remaining time from
 * ReserveDate. Nullable fields are written as JSON null by ToString. The Parse methods and
 * LoadJson build instances from LitJson data through the Create extension.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
public class QueueDungeon : IQueueItem, IJsonLoadable<QueueDungeon>
{
		public QueueDungeon() {
		}

		public QueueDungeon(
			int queueId, 
			string createDate, 
			string reserveDate, 
			int operationKindId, 
			int? reloadTime, 
			int unitId, 
			int dungeonId,
			int? floorNumber,
			int? areaId,
			string assetBundleName) {
				QueueId = queueId;
				CreateDate = createDate;
				ReserveDate = reserveDate;
				OperationKindId = operationKindId;
				ReloadTime = reloadTime;
				UnitId = unitId;
				DungeonId = dungeonId;
                FloorNumber = floorNumber;
                AreaId = areaId;
                AssetBundleName = assetBundleName;
		}


		public int QueueId { get; set; }


		public string CreateDate { get; set; }


		/// <summary>
		/// This raw string is what GetRemainingTime, HasFinished and GetReserveDate read, so it
		/// must stay in a form DateTime.Parse accepts.
		/// </summary>
		public string ReserveDate { get; set; }


		public int OperationKindId { get; set; }


		/// <summary>
		/// This field, along with FloorNumber and AreaId, may be absent, so it is nullable and
		/// serialized as null when it has no value.
		/// </summary>
		public int? ReloadTime { get; set; }


		public int UnitId { get; set; }


		public int DungeonId { get; set; }


		public int? FloorNumber { get; set; }


		public int? AreaId { get; set; }


        public string AssetBundleName { get; set; }


	    /// <summary>
	    /// Represents this object by json format.
	    /// </summary>
	    override public String ToString() {
    	    // The null guard on AssetBundleName is written the other way round from the others,
    	    // but it has the same effect: a missing name becomes a literal null.
    	    string[] member = {
                    "\"queue_id\":" + QueueId.ToJson(),
                    "\"create_date\":" + CreateDate.ToJson(),
                    "\"reserve_date\":" + ReserveDate.ToJson(),
                    "\"operation_kind_id\":" + OperationKindId.ToJson(),
                    "\"reload_time\":" + (ReloadTime == null ? "null" : ReloadTime.ToJson()),
                    "\"unit_id\":" + UnitId.ToJson(),
                    "\"dungeon_id\":" + DungeonId.ToJson(),
                    "\"floor_number\":" + (FloorNumber == null ? "null" : FloorNumber.ToJson()),
                    "\"area_id\":" + (AreaId == null ? "null" : AreaId.ToJson()),
                    "\"asset_bundle_name\":" + (AssetBundleName != null ? AssetBundleName.ToJson() : "null")
	    	};
    		return "{" + string.Join(",", member) + "}";
	    }

	    /// <summary>
        /// JSON デシリアライズ
	    /// </summary>
        public QueueDungeon LoadJson(JsonData json) {
            // Returns a new object from Parse and does not modify this instance.
            return Parse(json);
        }

        public static QueueDungeon Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }

        public static QueueDungeon Parse(JsonData jsonData) {
            // The typed null only tells Create which type to build.
            return jsonData.Create((QueueDungeon)null);
        }

        /// <summary>
        /// JSON デシリアライズ配列
        /// </summary>
        public static List<QueueDungeon> ParseList(string json) {
            // Parses the text once and asks Create for a List<QueueDungeon>.
            return JsonMapper.ToObject(json).Create((List<QueueDungeon>)null);
        }
}
}
