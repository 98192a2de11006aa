/*
 * Eleven response classes, each a plain holder of properties with the same read path and one write
 * path. Text goes through Parse(string) into a JsonData tree via JsonMapper.ToObject.
 * Parse(JsonData) then hands the tree to JsonExtensions.Create along with a null typed as the
 * target class. LoadJson forwards to that static Parse without touching its own instance. ToString
 * builds a JSON object by joining "key":value fragments in a fixed order. The classes share no
 * state, and no call order is needed between them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;

using Solleren.TSS;
using Solleren.TSS.RPC;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    public class GetDungeonResponse : IJsonLoadable<GetDungeonResponse> {

        public List<Dungeon> Dungeon { get; set; }
        public List<AreaDungeon> AreaDungeon { get; set; }
        /// <summary>
        /// These counters are plain ints, so they are written without a null test and print 0 when
        /// unset.
        /// </summary>
        public int HuntingUnitMaxNum { get; set; }
        public int HuntingUnitNum { get; set; }
        public int AreaHuntingMaxNum { get; set; }
        public string Message { get; set; }
        public List<DungeonReport> DungeonResults { get; set; }
        public List<AreaDungeonReport> AreaDungeonResults { get; set; }
        public List<QueueDungeon> DungeonQueues { get; set; }
        public List<Unit> DungeonUnits { get; set; }
        /// <summary>
        /// Each item is a nullable Boolean, so an entry can be true, false or unset, and ToJson is
        /// applied to every item, unset ones included.
        /// </summary>
        public List<Nullable<Boolean>> HasSkillLimitCharacter { get; set; }

        public override string ToString() {
            // Dungeon is always wrapped in brackets, while the lists after it print the literal
            // null when unset; two dungeons give "dungeon":[d1,d2].
            var elements = new []{
                "\"dungeon\":[" + string.Join(",", Dungeon.Select(i => i.ToJson()).ToArray()) + "]",
                "\"area_dungeon\":" + (AreaDungeon == null ? "null" : "[" + string.Join(",", AreaDungeon.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"hunting_unit_max_num\":" + HuntingUnitMaxNum.ToJson(),
                "\"hunting_unit_num\":" + HuntingUnitNum.ToJson(),
                "\"area_hunting_max_num\":" + AreaHuntingMaxNum.ToJson(),
                "\"message\":" + Message.ToJson(),
                "\"dungeon_results\":" + (DungeonResults == null ? "null" : "[" + string.Join(",", DungeonResults.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"area_dungeon_results\":" + (AreaDungeonResults == null ? "null" : "[" + string.Join(",", AreaDungeonResults.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"dungeon_queues\":" + (DungeonQueues == null ? "null" : "[" + string.Join(",", DungeonQueues.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"dungeon_units\":" + (DungeonUnits == null ? "null" : "[" + string.Join(",", DungeonUnits.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"has_skill_limit_character\":" + (HasSkillLimitCharacter == null ? "null" : "[" + string.Join(",", HasSkillLimitCharacter.Select(i => i.ToJson()).ToArray()) + "]")
            };
            
            // The eleven fragments form a single-line object with the keys in this order; an empty
            // list still appears as "key":[].
            return "{" + string.Join(",", elements) + "}";
        }

        /// <summary>
        /// This returns a new object from Parse; the instance it is called on keeps its own
        /// property values.
        /// </summary>
        public GetDungeonResponse LoadJson(JsonData json) {
            return GetDungeonResponse.Parse(json);
        }

        /// <summary>
        /// JsonMapper.ToObject turns the text into a JsonData tree first, and everything past that
        /// step happens in the JsonData overload.
        /// </summary>
        public static GetDungeonResponse Parse(string json) {
            return GetDungeonResponse.Parse(JsonMapper.ToObject(json));
        }

        public static GetDungeonResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (GetDungeonResponse)null);
        }

    }

    public class GetDungeonSkillInfoResponse : IJsonLoadable<GetDungeonSkillInfoResponse> {

        /// <summary>
        /// This has the same item type as GetDungeonResponse.HasSkillLimitCharacter, so both print
        /// their entries the same way.
        /// </summary>
        public List<Nullable<Boolean>> HasSkillLimitCharacter { get; set; }
        public List<string> SkillInfo { get; set; }

        public override string ToString() {
            // Both lists fall back to the literal null when unset and to [] when empty.
            var elements = new []{
                "\"has_skill_limit_character\":" + (HasSkillLimitCharacter == null ? "null" : "[" + string.Join(",", HasSkillLimitCharacter.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"skill_info\":" + (SkillInfo == null ? "null" : "[" + string.Join(",", SkillInfo.Select(i => i.ToJson()).ToArray()) + "]")
            };
            
            return "{" + string.Join(",", elements) + "}";
        }

        public GetDungeonSkillInfoResponse LoadJson(JsonData json) {
            return GetDungeonSkillInfoResponse.Parse(json);
        }

        public static GetDungeonSkillInfoResponse Parse(string json) {
            return GetDungeonSkillInfoResponse.Parse(JsonMapper.ToObject(json));
        }

        public static GetDungeonSkillInfoResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (GetDungeonSkillInfoResponse)null);
        }

    }

    public class GetDungeonFloorOutlinesResponse : IJsonLoadable<GetDungeonFloorOutlinesResponse> {

        public List<DungeonFloorOutline> FloorOutlines { get; set; }

        public override string ToString() {
            // FloorOutlines is bracketed directly, so an empty list gives the whole result
            // {"floor_outlines":[]}.
            var elements = new []{
                "\"floor_outlines\":[" + string.Join(",", FloorOutlines.Select(i => i.ToJson()).ToArray()) + "]"
            };
            
            return "{" + string.Join(",", elements) + "}";
        }

        public GetDungeonFloorOutlinesResponse LoadJson(JsonData json) {
            return GetDungeonFloorOutlinesResponse.Parse(json);
        }

        public static GetDungeonFloorOutlinesResponse Parse(string json) {
            return GetDungeonFloorOutlinesResponse.Parse(JsonMapper.ToObject(json));
        }

        public static GetDungeonFloorOutlinesResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (GetDungeonFloorOutlinesResponse)null);
        }

    }

    public class GetDungeonFloorResponse : IJsonLoadable<GetDungeonFloorResponse> {

        public DungeonFloor Floor { get; set; }

        public override string ToString() {
            // The result is an object with one key, {"floor":...}, where the floor's own JSON
            // replaces the dots.
            var elements = new []{
                "\"floor\":" + Floor.ToJson()
            };
            
            return "{" + string.Join(",", elements) + "}";
        }

        public GetDungeonFloorResponse LoadJson(JsonData json) {
            return GetDungeonFloorResponse.Parse(json);
        }

        public static GetDungeonFloorResponse Parse(string json) {
            return GetDungeonFloorResponse.Parse(JsonMapper.ToObject(json));
        }

        public static GetDungeonFloorResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (GetDungeonFloorResponse)null);
        }

    }

    public class GetDungeonAreasResponse : IJsonLoadable<GetDungeonAreasResponse> {

        public List<DungeonArea> Areas { get; set; }

        public override string ToString() {
            // This has the same shape as the floor outlines reply, so three areas print as
            // {"areas":[a1,a2,a3]}.
            var elements = new []{
                "\"areas\":[" + string.Join(",", Areas.Select(i => i.ToJson()).ToArray()) + "]"
            };
            
            return "{" + string.Join(",", elements) + "}";
        }

        public GetDungeonAreasResponse LoadJson(JsonData json) {
            return GetDungeonAreasResponse.Parse(json);
        }

        /// <summary>
        /// The string overload only builds the tree and adds no checks of its own.
        /// </summary>
        public static GetDungeonAreasResponse Parse(string json) {
            return GetDungeonAreasResponse.Parse(JsonMapper.ToObject(json));
        }

        public static GetDungeonAreasResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (GetDungeonAreasResponse)null);
        }

    }

    public class GetDungeonCardCharacterResponse : IJsonLoadable<GetDungeonCardCharacterResponse> {

        public List<CardCharacter> Cards { get; set; }

        public override string ToString() {
            // The one key is cards, and its items keep their list order in the output.
            var elements = new []{
                "\"cards\":[" + string.Join(",", Cards.Select(i => i.ToJson()).ToArray()) + "]"
            };
            
            return "{" + string.Join(",", elements) + "}";
        }

        public GetDungeonCardCharacterResponse LoadJson(JsonData json) {
            return GetDungeonCardCharacterResponse.Parse(json);
        }

        public static GetDungeonCardCharacterResponse Parse(string json) {
            return GetDungeonCardCharacterResponse.Parse(JsonMapper.ToObject(json));
        }

        public static GetDungeonCardCharacterResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (GetDungeonCardCharacterResponse)null);
        }

    }

    /// <summary>
    /// This class has no properties of its own, so ToString has nothing to write and Parse fills
    /// nothing in.
    /// </summary>
    public class SeeDungeonReportResponse : IJsonLoadable<SeeDungeonReportResponse> {



        public override string ToString() {
            // The typed new string[] is needed because an empty initializer gives the compiler no
            // items to infer a type from. Joining no items gives an empty string, so ToString
            // returns {}.
            var elements = new string[]{

            };
            
            return "{" + string.Join(",", elements) + "}";
        }

        public SeeDungeonReportResponse LoadJson(JsonData json) {
            return SeeDungeonReportResponse.Parse(json);
        }

        public static SeeDungeonReportResponse Parse(string json) {
            return SeeDungeonReportResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// The tree is still passed to Create even though this class has no properties to fill.
        /// </summary>
        public static SeeDungeonReportResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (SeeDungeonReportResponse)null);
        }

    }

    public class SetDungeonUnitCardCharacterResponse : IJsonLoadable<SetDungeonUnitCardCharacterResponse> {

        public List<CardCharacter> Card { get; set; }

        public override string ToString() {
            // A null list prints as "card":null and an empty one as "card":[].
            var elements = new []{
                "\"card\":" + (Card == null ? "null" : "[" + string.Join(",", Card.Select(i => i.ToJson()).ToArray()) + "]")
            };
            
            return "{" + string.Join(",", elements) + "}";
        }

        public SetDungeonUnitCardCharacterResponse LoadJson(JsonData json) {
            return SetDungeonUnitCardCharacterResponse.Parse(json);
        }

        public static SetDungeonUnitCardCharacterResponse Parse(string json) {
            return SetDungeonUnitCardCharacterResponse.Parse(JsonMapper.ToObject(json));
        }

        public static SetDungeonUnitCardCharacterResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (SetDungeonUnitCardCharacterResponse)null);
        }

    }

    /// <summary>
    /// This carries the same queue key as HuntAreaDungeonResponse but has no search end date.
    /// </summary>
    public class HuntDungeonResponse : IJsonLoadable<HuntDungeonResponse> {

        public QueueDungeon DungeonQueue { get; set; }

        public override string ToString() {
            // The single queue entry is written under dungeon_queue, straight through its ToJson.
            var elements = new []{
                "\"dungeon_queue\":" + DungeonQueue.ToJson()
            };
            
            return "{" + string.Join(",", elements) + "}";
        }

        public HuntDungeonResponse LoadJson(JsonData json) {
            return HuntDungeonResponse.Parse(json);
        }

        public static HuntDungeonResponse Parse(string json) {
            return HuntDungeonResponse.Parse(JsonMapper.ToObject(json));
        }

        public static HuntDungeonResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (HuntDungeonResponse)null);
        }

    }

    public class CancelQueueDungeonResponse : IJsonLoadable<CancelQueueDungeonResponse> {

        /// <summary>
        /// This is a plain Int32, so it is always written as a number, and an unset value prints as
        /// 0.
        /// </summary>
        public Int32 ActionType { get; set; }
        public QueueDungeon Queue { get; set; }

        public override string ToString() {
            // Fragments appear in array order, so action_type always comes before queue in the
            // text.
            var elements = new []{
                "\"action_type\":" + ActionType.ToJson(),
                "\"queue\":" + Queue.ToJson()
            };
            
            return "{" + string.Join(",", elements) + "}";
        }

        public CancelQueueDungeonResponse LoadJson(JsonData json) {
            return CancelQueueDungeonResponse.Parse(json);
        }

        public static CancelQueueDungeonResponse Parse(string json) {
            return CancelQueueDungeonResponse.Parse(JsonMapper.ToObject(json));
        }

        public static CancelQueueDungeonResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (CancelQueueDungeonResponse)null);
        }

    }

    public class ReduceTimeDungeonHuntResponse : IJsonLoadable<ReduceTimeDungeonHuntResponse> {

        public List<QueueDungeon> DungeonQueues { get; set; }
        public UserPoint UserPoint { get; set; }
        public UserCoupon UserCoupon { get; set; }

        public override string ToString() {
            // DungeonQueues and UserCoupon print the literal null when unset, while UserPoint goes
            // straight to ToJson.
            var elements = new []{
                "\"dungeon_queues\":" + (DungeonQueues == null ? "null" : "[" + string.Join(",", DungeonQueues.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"user_point\":" + UserPoint.ToJson(),
                "\"user_coupon\":" + (UserCoupon == null ? "null" : UserCoupon.ToJson())
            };
            
            // Three fragments give two commas:
            // {"dungeon_queues":...,"user_point":...,"user_coupon":...}.
            return "{" + string.Join(",", elements) + "}";
        }

        public ReduceTimeDungeonHuntResponse LoadJson(JsonData json) {
            return ReduceTimeDungeonHuntResponse.Parse(json);
        }

        public static ReduceTimeDungeonHuntResponse Parse(string json) {
            return ReduceTimeDungeonHuntResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// This makes the same typed-null call to Create as the other responses, with this class as
        /// the target type.
        /// </summary>
        public static ReduceTimeDungeonHuntResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (ReduceTimeDungeonHuntResponse)null);
        }

    }

}
