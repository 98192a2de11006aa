/*
 * Describes one world map tile as received from the server: its coordinates, panel pattern,
 * relation and truce data, the village on it, and optional clear-point figures. It implements
 * IMapTile and exposes Village and LegionId through SimpleVillage and SimpleLegionId, so callers
 * can treat it the same way as the war-map tile. Most values are nullable because the server
 * leaves them out in some cases, and ToString writes each missing one as a JSON null. Parsing goes
 * from text to JsonData and then to JsonExtensions.Create.
 */
using Solleren.TSS.Models;
using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    public class MapTile : IMapTile, IJsonLoadable<MapTile>
    {
        public MapTile()
        {
        }

        /// <summary>
        /// Copies every argument straight into its property with no checks, so any null passed here
        /// stays null.
        /// </summary>
        public MapTile(
        int mapTileX
        , int mapTileY
        , int? dynamicMapTileSpriteType
        , AllianceRelation? relationType
        , int panelPatternId
        , string protectEndDate
        , bool? isOpen
        , SimpleVillage village
        , int? legionId
        , bool? isClearPoint
        , int? totalClearPoint
        , int? clearPoint
        , int? clearPointMinutes
        )
        {
            MapTileX = mapTileX;
            MapTileY = mapTileY;
            DynamicMapTileSpriteType = dynamicMapTileSpriteType;
            RelationType = relationType;
            PanelPatternId = panelPatternId;
            ProtectEndDate = protectEndDate;
            IsOpen = isOpen;
            Village = village;
            LegionId = legionId;
            IsClearPoint = isClearPoint;
            TotalClearPoint = totalClearPoint;
            ClearPoint = clearPoint;
            ClearPointMinutes = clearPointMinutes;
        }

        /// <summary>
        /// Returns the same Village object typed as ISimpleVillage; the result is null when the
        /// tile has no village.
        /// </summary>
        public ISimpleVillage SimpleVillage
        {
            get
            {
                return this.Village;
            }
        }

        /// <summary>
        /// Passes LegionId through unchanged, so the result is null when the server sent no legion
        /// id.
        /// </summary>
        public int? SimpleLegionId
        {
            get
            {
                return this.LegionId;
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
        
        
        ///休戦中かどうか(trueの場合、休戦中)
        public bool? IsOpen { get; set; }
        
        
        ///村情報
        public SimpleVillage Village { get; set; }
        
        
        ///所属軍団ID(所属している場合のみ)
        public int? LegionId { get; set; }
        
        
        ///トップ１位かどうか(true=トップ１位、ゲストは常に返却無し)
        public bool? IsClearPoint { get; set; }
        
        
        ///クリアポイント(エリアに存在する総クリアポイント、ゲストは常に返却無し)
        public int? TotalClearPoint { get; set; }
        
        
        ///クリアポイント(自身が保有しているクリアポイント　※ログインしている軍団の場合のみ返却。ゲストは常に返却無し)
        public int? ClearPoint { get; set; }
        
        
        ///クリアポイント(自身がトップ件数に乗っている時間。timetick　※ログインしている軍団の場合のみ返却。ゲストは常に返却無し)
        public int? ClearPointMinutes { get; set; }
        
        public override string ToString()
        {
            // Nullable and reference members are checked first and written as the literal null
            // when missing, so every key is always present. For example, a tile with no village
            // gives "village":null. Non-nullable ints are always serialized.
            string[] members = new string[]
            {
                "\"map_tile_x\":" + JsonExtensions.ToJson(MapTileX),
                "\"map_tile_y\":" + JsonExtensions.ToJson(MapTileY),
                "\"dynamic_map_tile_sprite_type\":" + (DynamicMapTileSpriteType != null ? JsonExtensions.ToJson(DynamicMapTileSpriteType) : "null"),
                "\"relation_type\":" + (RelationType != null ? JsonExtensions.ToJson(RelationType) : "null"),
                "\"panel_pattern_id\":" + JsonExtensions.ToJson(PanelPatternId),
                "\"protect_end_date\":" + (ProtectEndDate != null ? JsonExtensions.ToJson(ProtectEndDate) : "null"),
                "\"is_open\":" + (IsOpen != null ? JsonExtensions.ToJson(IsOpen) : "null"),
                "\"village\":" + (Village != null ? JsonExtensions.ToJson(Village) : "null"),
                "\"legion_id\":" + (LegionId != null ? JsonExtensions.ToJson(LegionId) : "null"),
                "\"is_clear_point\":" + (IsClearPoint != null ? JsonExtensions.ToJson(IsClearPoint) : "null"),
                "\"total_clear_point\":" + (TotalClearPoint != null ? JsonExtensions.ToJson(TotalClearPoint) : "null"),
                "\"clear_point\":" + (ClearPoint != null ? JsonExtensions.ToJson(ClearPoint) : "null"),
                "\"clear_point_minutes\":" + (ClearPointMinutes != null ? JsonExtensions.ToJson(ClearPointMinutes) : "null"),
            };
            // Joins the key/value pairs inside braces to form one JSON object text.
            return "{" + string.Join(",", members) + "}";
        }

        /// <summary>
        /// Returns a new tile from the static Parse rather than filling this one.
        /// </summary>
        public MapTile LoadJson(JsonData json)
        {
            return MapTile.Parse(json);
        }

        public static MapTile Parse(string json)
        {
            return MapTile.Parse(JsonMapper.ToObject(json));
        }

        public static MapTile Parse(JsonData jsonData)
        {
            // The typed null selects MapTile as the type that JsonExtensions.Create builds.
            return JsonExtensions.Create(jsonData, (MapTile)null);
        }

        public static List<MapTile> ParseList(string json)
        {
            // Expects the text to hold a list of tiles and returns them as List<MapTile>.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<MapTile>)null);
        }
    }
}
