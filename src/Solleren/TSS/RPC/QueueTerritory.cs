/*
 * Represents one queued territory operation at a map tile, with the owning user and village, the
 * expected fame and the cooldown. IsOwn checks the entry against the villages held in
 * GameModel.Current's world map, so its answer depends on that model's current contents. Parsing
 * and ToString use the same JsonExtensions-based pattern as the other RPC types.
 */
using Solleren.TSS.Models;
using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    public class QueueTerritory : IQueueItem, IJsonLoadable<QueueTerritory>
    {
        public QueueTerritory()
        {
        }

        public QueueTerritory(
        int queueId
        , int userId
        , string createDate
        , string reserveDate
        , int operationKindId
        , int villageId
        , int mapTileX
        , int mapTileY
        , int? returnFame
        , int? reloadTime
        )
        {
            QueueId = queueId;
            UserId = userId;
            CreateDate = createDate;
            ReserveDate = reserveDate;
            OperationKindId = operationKindId;
            VillageId = villageId;
            MapTileX = mapTileX;
            MapTileY = mapTileY;
            ReturnFame = returnFame;
            ReloadTime = reloadTime;
        }

        /// <summary>
        /// Scans the current world map's villages in order, comparing VillageId, and returns true
        /// on the first match. It returns false when the list is empty or nothing matches. UserId
        /// is not consulted.
        /// </summary>
        public bool IsOwn()
        {

            foreach (var item in GameModel.Current.WorldMap.Village.Villages)
            {
                if (VillageId == item.VillageId)
                {
                    return true;
                }
            }
            return false;
        }

        
        ///キューID
        public int QueueId { get; set; }
        
        
        ///ユーザーID
        public int UserId { get; set; }
        
        
        ///生成日時
        public string CreateDate { get; set; }
        
        
        ///処理予定日時
        public string ReserveDate { get; set; }
        
        
        ///オペレーション種別
        public int OperationKindId { get; set; }
        
        
        ///拠点ID
        public int VillageId { get; set; }
        
        
        ///マップチップX座標
        public int MapTileX { get; set; }
        
        
        ///マップチップY座標
        public int MapTileY { get; set; }
        
        
        ///名声獲得予定量
        public int? ReturnFame { get; set; }
        
        
        ///クールダウン時間（領地設置部隊が村に戻ってくる時間に103%を掛けた値）
        public int? ReloadTime { get; set; }
        
        public override string ToString()
        {
            // ReturnFame and ReloadTime are written as null when missing; every other field is
            // always serialized.
            string[] members = new string[]
            {
                "\"queue_id\":" + JsonExtensions.ToJson(QueueId),
                "\"user_id\":" + JsonExtensions.ToJson(UserId),
                "\"create_date\":" + JsonExtensions.ToJson(CreateDate),
                "\"reserve_date\":" + JsonExtensions.ToJson(ReserveDate),
                "\"operation_kind_id\":" + JsonExtensions.ToJson(OperationKindId),
                "\"village_id\":" + JsonExtensions.ToJson(VillageId),
                "\"map_tile_x\":" + JsonExtensions.ToJson(MapTileX),
                "\"map_tile_y\":" + JsonExtensions.ToJson(MapTileY),
                "\"return_fame\":" + (ReturnFame != null ? JsonExtensions.ToJson(ReturnFame) : "null"),
                "\"reload_time\":" + (ReloadTime != null ? JsonExtensions.ToJson(ReloadTime) : "null"),
            };
            return "{" + string.Join(",", members) + "}";
        }

        public QueueTerritory LoadJson(JsonData json)
        {
            // Returns a new object from the static Parse; this instance is not filled.
            return QueueTerritory.Parse(json);
        }

        public static QueueTerritory Parse(string json)
        {
            return QueueTerritory.Parse(JsonMapper.ToObject(json));
        }

        public static QueueTerritory Parse(JsonData jsonData)
        {
            // The typed null selects QueueTerritory as the type to build.
            return JsonExtensions.Create(jsonData, (QueueTerritory)null);
        }

        public static List<QueueTerritory> ParseList(string json)
        {
            // Parses text holding a list into List<QueueTerritory>.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<QueueTerritory>)null);
        }
    }
}
