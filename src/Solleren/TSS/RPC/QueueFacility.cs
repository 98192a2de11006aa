/*
 * Represents one queued facility operation inside a village, identified by its village and panel,
 * with its creation and scheduled dates. IsBuildItem classifies the entry by comparing
 * OperationKindId against three QueueOperationKind values. JSON parsing and ToString follow the
 * same pattern as the other queue types.
 */
using Solleren.TSS.Models;
using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    public class QueueFacility : IQueueItem, IJsonLoadable<QueueFacility>
    {
        public QueueFacility()
        {
        }

        public QueueFacility(
        int queueId
        , string createDate
        , string reserveDate
        , int operationKindId
        , int villageId
        , int panelId
        , int? reloadTime
        )
        {
            QueueId = queueId;
            CreateDate = createDate;
            ReserveDate = reserveDate;
            OperationKindId = operationKindId;
            VillageId = villageId;
            PanelId = panelId;
            ReloadTime = reloadTime;
        }

        /// <summary>
        /// Returns true only for Build, PartsBuild or AddBuild. The enum values are cast to int
        /// because the id is stored raw, so any other id, whether it has a name or not, gives
        /// false.
        /// </summary>
        public bool IsBuildItem
        {
            get 
            {
                return
                    OperationKindId == (int)QueueOperationKind.Build
                    || OperationKindId == (int)QueueOperationKind.PartsBuild
                    || OperationKindId == (int)QueueOperationKind.AddBuild;
            }
        }

        
        ///キューID
        public int QueueId { get; set; }
        
        
        ///生成日時
        public string CreateDate { get; set; }
        
        
        ///処理予定日時
        public string ReserveDate { get; set; }
        
        
        ///オペレーション種別
        public int OperationKindId { get; set; }
        
        
        ///拠点ID
        public int VillageId { get; set; }
        
        
        ///拠点内のパネルID
        public int PanelId { get; set; }
        
        
        ///クールダウン時間（施設バトルから戻ってくることはないので常にnull）
        public int? ReloadTime { get; set; }
        
        public override string ToString()
        {
            // Only ReloadTime is nullable, and it is written as null when missing; the other
            // values are always serialized.
            string[] members = new string[]
            {
                "\"queue_id\":" + JsonExtensions.ToJson(QueueId),
                "\"create_date\":" + JsonExtensions.ToJson(CreateDate),
                "\"reserve_date\":" + JsonExtensions.ToJson(ReserveDate),
                "\"operation_kind_id\":" + JsonExtensions.ToJson(OperationKindId),
                "\"village_id\":" + JsonExtensions.ToJson(VillageId),
                "\"panel_id\":" + JsonExtensions.ToJson(PanelId),
                "\"reload_time\":" + (ReloadTime != null ? JsonExtensions.ToJson(ReloadTime) : "null"),
            };
            return "{" + string.Join(",", members) + "}";
        }

        public QueueFacility LoadJson(JsonData json)
        {
            // Builds a new object through the static Parse rather than loading data into this one.
            return QueueFacility.Parse(json);
        }

        public static QueueFacility Parse(string json)
        {
            return QueueFacility.Parse(JsonMapper.ToObject(json));
        }

        public static QueueFacility Parse(JsonData jsonData)
        {
            // The typed null selects QueueFacility as the type for JsonExtensions.Create to build.
            return JsonExtensions.Create(jsonData, (QueueFacility)null);
        }

        public static List<QueueFacility> ParseList(string json)
        {
            // Parses text holding a list into List<QueueFacility>.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<QueueFacility>)null);
        }
    }
}
