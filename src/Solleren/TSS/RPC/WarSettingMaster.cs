/*
 * Holds one war or strife setting row, together with its list of tile point rows, and converts it
 * between JSON and objects. Every parse path ends in the JsonData Create extension. ToString
 * writes the same keys back and turns the nested list into a JSON array built from each element's
 * ToJson.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// 戦争設定マスター
    /// One war or strife setting row of SmallMasters (war_setting_master / strife_setting_master).
    /// </summary>
    public class WarSettingMaster : IJsonLoadable<WarSettingMaster>
    {
        /// <summary>
        /// Leaves every count at 0 and TilePointMaster null until the properties are set.
        /// </summary>
        public WarSettingMaster()
        {
        }

        /// <summary>
        /// Keeps the passed list itself rather than a copy, so later changes to that list show
        /// here.
        /// </summary>
        public WarSettingMaster(int trainTroopCountMax, int mapSize, int allianceBookmarkCountMax, int fortMaxUnitNum, int castleMaxUnitNum, int neutralFortMaxUnitNum, List<WarTilePointMaster> tilePointMaster)
        {
            this.TrainTroopCountMax = trainTroopCountMax;
            this.MapSize = mapSize;
            this.AllianceBookmarkCountMax = allianceBookmarkCountMax;
            this.FortMaxUnitNum = fortMaxUnitNum;
            this.CastleMaxUnitNum = castleMaxUnitNum;
            this.NeutralFortMaxUnitNum = neutralFortMaxUnitNum;
            this.TilePointMaster = tilePointMaster;
        }

        #region Json属性

        /// <summary>train_troop_count_max</summary>
        public int TrainTroopCountMax { get; set; }
        /// <summary>map_size</summary>
        public int MapSize { get; set; }
        /// <summary>alliance_bookmark_count_max</summary>
        public int AllianceBookmarkCountMax { get; set; }
        /// <summary>fort_max_unit_num</summary>
        public int FortMaxUnitNum { get; set; }
        /// <summary>castle_max_unit_num</summary>
        public int CastleMaxUnitNum { get; set; }
        /// <summary>neutral_fort_max_unit_num</summary>
        public int NeutralFortMaxUnitNum { get; set; }
        /// <summary>tile_point_master</summary>
        public List<WarTilePointMaster> TilePointMaster { get; set; }

        #endregion

        /// <summary>
        /// Writes the instance as a JSON object with the same snake_case keys that the loader in
        /// JsonExtensions reads, so ToJson and ToJsonData round-trip through it.
        /// </summary>
        public override string ToString()
        {
            // A null TilePointMaster is written as the literal null and an empty one as [], so the
            // two stay distinct in the output; elements are written with their own ToJson in list
            // order.
            var dictionary = new[] {
                "\"train_troop_count_max\":" + JsonExtensions.ToJson(TrainTroopCountMax),
                "\"map_size\":" + JsonExtensions.ToJson(MapSize),
                "\"alliance_bookmark_count_max\":" + JsonExtensions.ToJson(AllianceBookmarkCountMax),
                "\"fort_max_unit_num\":" + JsonExtensions.ToJson(FortMaxUnitNum),
                "\"castle_max_unit_num\":" + JsonExtensions.ToJson(CastleMaxUnitNum),
                "\"neutral_fort_max_unit_num\":" + JsonExtensions.ToJson(NeutralFortMaxUnitNum),
                "\"tile_point_master\":" + (TilePointMaster == null ? "null" : "[" + string.Join(",", TilePointMaster.Select(x => x.ToJson()).ToArray()) + "]"),
            };
            // Wrapping the comma-joined pairs in braces makes one JSON object whose keys match the
            // property comments.
            return "{" + string.Join(",", dictionary) + "}";
        }

        /// <summary>
        /// Ignores this instance and returns the object Parse builds from json.
        /// </summary>
        public WarSettingMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static WarSettingMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static WarSettingMaster Parse(JsonData jsonData)
        {
            // The typed null only tells Create to build a WarSettingMaster.
            return jsonData.Create((WarSettingMaster)null);
        }

        public static List<WarSettingMaster> ParseList(string json)
        {
            // The List<WarSettingMaster> null asks Create for a list, for text that holds several
            // rows.
            return JsonMapper.ToObject(json).Create((List<WarSettingMaster>)null);
        }
    }
}
