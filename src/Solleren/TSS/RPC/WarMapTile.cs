/*
 * Describes one tile on a war map: its coordinates, panel pattern, relation and truce data, a
 * TilePoint value and a WarSimpleVillage. It implements IMapTile like MapTile does, but this type
 * stores no legion id, open state or clear points. The interface members for those are fixed
 * getters that return null. ToString writes only the stored properties, and parsing uses the same
 * JsonExtensions.Create pattern as the other RPC types.
 */
using Solleren.TSS.Models;
using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    public class WarMapTile : IMapTile, IJsonLoadable<WarMapTile>
    {
        public WarMapTile()
        {
        }

        public WarMapTile(
        int mapTileX
        , int mapTileY
        , int? dynamicMapTileSpriteType
        , AllianceRelation? relationType
        , int panelPatternId
        , string protectEndDate
        , int? tilePoint
        , WarSimpleVillage village
        )
        {
            MapTileX = mapTileX;
            MapTileY = mapTileY;
            DynamicMapTileSpriteType = dynamicMapTileSpriteType;
            RelationType = relationType;
            PanelPatternId = panelPatternId;
            ProtectEndDate = protectEndDate;
            TilePoint = tilePoint;
            Village = village;
        }

        /// <summary>
        /// Returns Village typed as ISimpleVillage, so IMapTile callers reach the war village
        /// through the same member they use on MapTile.
        /// </summary>
        public ISimpleVillage SimpleVillage
        {
            get
            {
                return this.Village;
            }
        }

        /// <summary>
        /// Always returns null because this type stores no legion id; code reading IMapTile has to
        /// handle null here.
        /// </summary>
        public int? SimpleLegionId
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// This getter and the four after it have no setter and always return null, and ToString
        /// leaves all five out.
        /// </summary>
        public bool? IsOpen
        {
            get
            {
                return null;
            }
        }

        public bool? IsClearPoint
        {
            get
            {
                return null;
            }
        }

        public int? TotalClearPoint
        {
            get
            {
                return null;
            }
        }

        public int? ClearPoint
        {
            get
            {
                return null;
            }
        }

        public int? ClearPointMinutes
        {
            get
            {
                return null;
            }
        }

        
        ///マップチップX座標
        public int MapTileX { get; set; }
        
        
        ///マップチップY座標
        public int MapTileY { get; set; }
        
        
        ///動的マップチップ情報(ライズ、ロック無しの場合nullを返す)
        public int? DynamicMapTileSpriteType { get; set; }
        
        
        ///上書き関係情報(戦圏外、または陣取り未取得の場合は返却無し)
        public AllianceRelation? RelationType { get; set; }
        
        
        ///パイルパネルのパターンID
        public int PanelPatternId { get; set; }
        
        
        ///休戦終了お知らせ日時
        public string ProtectEndDate { get; set; }
        
        
        ///城壁ポイント
        public int? TilePoint { get; set; }
        
        
        ///村情報
        public WarSimpleVillage Village { get; set; }
        
        public override string ToString()
        {
            // TilePoint, Village and the other nullable values are written as null when missing;
            // the interface-only getters are not included.
            string[] members = new string[]
            {
                "\"map_tile_x\":" + JsonExtensions.ToJson(MapTileX),
                "\"map_tile_y\":" + JsonExtensions.ToJson(MapTileY),
                "\"dynamic_map_tile_sprite_type\":" + (DynamicMapTileSpriteType != null ? JsonExtensions.ToJson(DynamicMapTileSpriteType) : "null"),
                "\"relation_type\":" + (RelationType != null ? JsonExtensions.ToJson(RelationType) : "null"),
                "\"panel_pattern_id\":" + JsonExtensions.ToJson(PanelPatternId),
                "\"protect_end_date\":" + (ProtectEndDate != null ? JsonExtensions.ToJson(ProtectEndDate) : "null"),
                "\"tile_point\":" + (TilePoint != null ? JsonExtensions.ToJson(TilePoint) : "null"),
                "\"village\":" + (Village != null ? JsonExtensions.ToJson(Village) : "null"),
            };
            return "{" + string.Join(",", members) + "}";
        }

        public WarMapTile LoadJson(JsonData json)
        {
            // Returns a new tile from the static Parse; this instance is left unchanged.
            return WarMapTile.Parse(json);
        }

        public static WarMapTile Parse(string json)
        {
            return WarMapTile.Parse(JsonMapper.ToObject(json));
        }

        public static WarMapTile Parse(JsonData jsonData)
        {
            // The typed null selects WarMapTile as the type to build.
            return JsonExtensions.Create(jsonData, (WarMapTile)null);
        }

        public static List<WarMapTile> ParseList(string json)
        {
            // Parses text holding a list of tiles into List<WarMapTile>.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<WarMapTile>)null);
        }
    }
}
