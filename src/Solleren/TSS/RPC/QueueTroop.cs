/*
 * Holds one queued troop operation for a card: the queue id, the operation kind, the troop count
 * and an optional reload time. As an IQueueItem, its date strings are parsed and timed by the
 * shared extension helpers. ToString writes the fields as a JSON object, and the Parse methods and
 * LoadJson build instances from LitJson data through the Create extension.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
public class QueueTroop : IQueueItem, IJsonLoadable<QueueTroop>
{
		public QueueTroop() {
		}

		public QueueTroop(
			int queueId, 
			string createDate, 
			string reserveDate, 
			int operationKindId, 
			int cardId, 
			int troopCount, 
			int? reloadTime) {
				QueueId = queueId;
				CreateDate = createDate;
				ReserveDate = reserveDate;
				OperationKindId = operationKindId;
				CardId = cardId;
				TroopCount = troopCount;
				ReloadTime = reloadTime;
		}


		public int QueueId { get; set; }


		public string CreateDate { get; set; }


		/// <summary>
		/// GetRemainingTime and HasFinished are computed from this string, so it must be parseable
		/// as a date.
		/// </summary>
		public string ReserveDate { get; set; }


		public int OperationKindId { get; set; }


		public int CardId { get; set; }


		public int TroopCount { get; set; }


		public int? ReloadTime { get; set; }


	    /// <summary>
	    /// Represents this object by json format.
	    /// </summary>
	    override public String ToString() {
    	    // The fields are written in declaration order. ReloadTime is the only nullable field,
    	    // and it is written as null when it has no value.
    	    string[] member = {
                    "\"queue_id\":" + QueueId.ToJson(),
                    "\"create_date\":" + CreateDate.ToJson(),
                    "\"reserve_date\":" + ReserveDate.ToJson(),
                    "\"operation_kind_id\":" + OperationKindId.ToJson(),
                    "\"card_id\":" + CardId.ToJson(),
                    "\"troop_count\":" + TroopCount.ToJson(),
                    "\"reload_time\":" + (ReloadTime == null ? "null" : ReloadTime.ToJson())
	    	};
    		return "{" + string.Join(",", member) + "}";
	    }

	    /// <summary>
        /// JSON デシリアライズ
	    /// </summary>
        public QueueTroop LoadJson(JsonData json) {
            // Returns a new object from Parse rather than filling this instance.
            return Parse(json);
        }

        public static QueueTroop Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }

        public static QueueTroop Parse(JsonData jsonData) {
            // The typed null only tells Create which type to build.
            return jsonData.Create((QueueTroop)null);
        }

        /// <summary>
        /// JSON デシリアライズ配列
        /// </summary>
        public static List<QueueTroop> ParseList(string json) {
            // Parses the text once and asks Create for a List<QueueTroop>.
            return JsonMapper.ToObject(json).Create((List<QueueTroop>)null);
        }
}
}
