/*
 * Turns parsed JSON nodes into typed response objects and turns those objects back into text, one
 * pair of static extension overloads per response type. Each Create overload checks the input
 * node, builds a fresh instance and fills its properties one key at a time. Nested objects and
 * arrays go to further Create overloads, which the compiler picks from the static type of a cast
 * null argument. Scalars are taken with explicit casts on the node that GetValueOrDefault returns,
 * and a few string and boolean lists are rebuilt through JsonMapper. No method here keeps state
 * between calls, so the overloads can be called in any order.
 */
using System;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        /// <summary>
        /// Returns null both when no node is given and when the node is not an object, such as an
        /// array or a number, so callers must check the result before reading BookmarkMap. The
        /// dummy parameter is never read. Its declared type only lets the compiler choose this
        /// overload, as in json.Create((GetBookmarkMapResponse)null), and every Create below
        /// follows the same pattern.
        /// </summary>
        public static GetBookmarkMapResponse Create(this JsonData jsonData, GetBookmarkMapResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            GetBookmarkMapResponse retInstance = new GetBookmarkMapResponse();
            // The list-typed null cast sends the bookmark_map node to the List<BookmarkMap>
            // overload. SetAllianceBookmarkMapResponse further down reads the same key as a single
            // BookmarkMap, so changing the cast changes the shape of node this reply expects.
            retInstance.BookmarkMap = jsonData.GetValueOrDefault("bookmark_map").Create((List<BookmarkMap>)null);
            return retInstance;
        }

        /// <summary>
        /// For a null item this yields the four-character text null instead of dereferencing it.
        /// Otherwise the result is whatever the response type's ToString returns, so a change there
        /// changes this output too. Every ToJson overload in this class has the same body.
        /// </summary>
        public static String ToJson(this DeleteBookmarkMapResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static DeleteBookmarkMapResponse Create(this JsonData jsonData, DeleteBookmarkMapResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            DeleteBookmarkMapResponse retInstance = new DeleteBookmarkMapResponse();
            // The target is plain Int32, so the property cannot record that bookmark_map_id was
            // absent. Any missing or non-numeric value is left entirely to the explicit conversion
            // defined on JsonData.
            retInstance.BookmarkMapId = (Int32)jsonData.GetValueOrDefault("bookmark_map_id");
            return retInstance;
        }

        public static String ToJson(this SetAllianceBookmarkMapResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static SetAllianceBookmarkMapResponse Create(this JsonData jsonData, SetAllianceBookmarkMapResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            SetAllianceBookmarkMapResponse retInstance = new SetAllianceBookmarkMapResponse();
            // The key is the same as in GetBookmarkMapResponse, but the single BookmarkMap cast
            // maps the node as one object rather than as a list.
            retInstance.BookmarkMap = jsonData.GetValueOrDefault("bookmark_map").Create((BookmarkMap)null);
            return retInstance;
        }

        public static String ToJson(this DeleteAllianceBookmarkMapResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// This differs from the DeleteBookmarkMapResponse overload only in the type it builds and
        /// returns. Both read bookmark_map_id into a plain Int32.
        /// </summary>
        public static DeleteAllianceBookmarkMapResponse Create(this JsonData jsonData, DeleteAllianceBookmarkMapResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            DeleteAllianceBookmarkMapResponse retInstance = new DeleteAllianceBookmarkMapResponse();
            retInstance.BookmarkMapId = (Int32)jsonData.GetValueOrDefault("bookmark_map_id");
            return retInstance;
        }

        public static String ToJson(this GetDelayQueueResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// The two properties are read independently, so the queue list and the reload time are
        /// each built from their own key in top-to-bottom order.
        /// </summary>
        public static GetDelayQueueResponse Create(this JsonData jsonData, GetDelayQueueResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            GetDelayQueueResponse retInstance = new GetDelayQueueResponse();
            retInstance.Queue = jsonData.GetValueOrDefault("queue").Create((List<DelayQueue>)null);
            // reload_time is cast to Int32?, so the property can hold no value. Most other
            // counters in this class are cast to plain Int32 and cannot.
            retInstance.ReloadTime = (Int32?)jsonData.GetValueOrDefault("reload_time");
            return retInstance;
        }

        public static String ToJson(this UnionLevelUpResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Four keys, read in order. If any conversion throws, the exception leaves this method and
        /// the partly filled instance is never returned to the caller.
        /// </summary>
        public static UnionLevelUpResponse Create(this JsonData jsonData, UnionLevelUpResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            UnionLevelUpResponse retInstance = new UnionLevelUpResponse();
            // card and change_card share the CardCharacter element type but use different
            // overloads. card is built as one CardCharacter and change_card as a
            // List<CardCharacter>, so the two keys expect differently shaped nodes.
            retInstance.Card = jsonData.GetValueOrDefault("card").Create((CardCharacter)null);
            retInstance.HelpMessage = (String)jsonData.GetValueOrDefault("help_message");
            retInstance.Resource = jsonData.GetValueOrDefault("resource").Create((ResourceSet)null);
            retInstance.ChangeCard = jsonData.GetValueOrDefault("change_card").Create((List<CardCharacter>)null);
            return retInstance;
        }

        public static String ToJson(this UnionAddSkillResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads the same card, help_message, resource and change_card keys as
        /// UnionLevelUpResponse, plus result_type as a plain Int32 and user_point as a single
        /// UserPoint object.
        /// </summary>
        public static UnionAddSkillResponse Create(this JsonData jsonData, UnionAddSkillResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            UnionAddSkillResponse retInstance = new UnionAddSkillResponse();
            retInstance.Card = jsonData.GetValueOrDefault("card").Create((CardCharacter)null);
            retInstance.ResultType = (Int32)jsonData.GetValueOrDefault("result_type");
            retInstance.HelpMessage = (String)jsonData.GetValueOrDefault("help_message");
            retInstance.Resource = jsonData.GetValueOrDefault("resource").Create((ResourceSet)null);
            retInstance.UserPoint = jsonData.GetValueOrDefault("user_point").Create((UserPoint)null);
            retInstance.ChangeCard = jsonData.GetValueOrDefault("change_card").Create((List<CardCharacter>)null);
            return retInstance;
        }

        public static String ToJson(this SetUnitCardCharacterResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// This body matches the war, strife, dungeon and tower unit setters that follow. Each
        /// reads only the card key, as a list of CardCharacter.
        /// </summary>
        public static SetUnitCardCharacterResponse Create(this JsonData jsonData, SetUnitCardCharacterResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            SetUnitCardCharacterResponse retInstance = new SetUnitCardCharacterResponse();
            retInstance.Card = jsonData.GetValueOrDefault("card").Create((List<CardCharacter>)null);
            return retInstance;
        }

        public static String ToJson(this SetWarUnitCardCharacterResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static SetWarUnitCardCharacterResponse Create(this JsonData jsonData, SetWarUnitCardCharacterResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            SetWarUnitCardCharacterResponse retInstance = new SetWarUnitCardCharacterResponse();
            retInstance.Card = jsonData.GetValueOrDefault("card").Create((List<CardCharacter>)null);
            return retInstance;
        }

        public static String ToJson(this SetStrifeUnitCardCharacterResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static SetStrifeUnitCardCharacterResponse Create(this JsonData jsonData, SetStrifeUnitCardCharacterResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            SetStrifeUnitCardCharacterResponse retInstance = new SetStrifeUnitCardCharacterResponse();
            retInstance.Card = jsonData.GetValueOrDefault("card").Create((List<CardCharacter>)null);
            return retInstance;
        }

        public static String ToJson(this SetVillageCardCharacterResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Unlike the other unit setters, the village variant casts to a single CardCharacter, so
        /// its card node is expected to be an object rather than an array.
        /// </summary>
        public static SetVillageCardCharacterResponse Create(this JsonData jsonData, SetVillageCardCharacterResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            SetVillageCardCharacterResponse retInstance = new SetVillageCardCharacterResponse();
            retInstance.Card = jsonData.GetValueOrDefault("card").Create((CardCharacter)null);
            return retInstance;
        }

        public static String ToJson(this TerritoryToVillageResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// action_type is a plain Int32, and queue goes to the single QueueTerritory overload.
        /// LevelUpTerritory, RemoveTerritory, VillageToTerritory and WarVillageToTerritory below
        /// read these two keys in exactly the same way.
        /// </summary>
        public static TerritoryToVillageResponse Create(this JsonData jsonData, TerritoryToVillageResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            TerritoryToVillageResponse retInstance = new TerritoryToVillageResponse();
            retInstance.ActionType = (Int32)jsonData.GetValueOrDefault("action_type");
            retInstance.Queue = jsonData.GetValueOrDefault("queue").Create((QueueTerritory)null);
            return retInstance;
        }

        public static String ToJson(this WarTerritoryToVillageResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads the TerritoryToVillageResponse shape plus tactics_point. tactics_point is cast to
        /// plain Int32, so the property cannot record absence.
        /// </summary>
        public static WarTerritoryToVillageResponse Create(this JsonData jsonData, WarTerritoryToVillageResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            WarTerritoryToVillageResponse retInstance = new WarTerritoryToVillageResponse();
            retInstance.ActionType = (Int32)jsonData.GetValueOrDefault("action_type");
            retInstance.Queue = jsonData.GetValueOrDefault("queue").Create((QueueTerritory)null);
            retInstance.TacticsPoint = (Int32)jsonData.GetValueOrDefault("tactics_point");
            return retInstance;
        }

        public static String ToJson(this LevelUpTerritoryResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads the same action_type and queue pair as the other territory queue replies.
        /// </summary>
        public static LevelUpTerritoryResponse Create(this JsonData jsonData, LevelUpTerritoryResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            LevelUpTerritoryResponse retInstance = new LevelUpTerritoryResponse();
            retInstance.ActionType = (Int32)jsonData.GetValueOrDefault("action_type");
            retInstance.Queue = jsonData.GetValueOrDefault("queue").Create((QueueTerritory)null);
            return retInstance;
        }

        public static String ToJson(this RemoveTerritoryResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads the same action_type and queue pair, with queue mapped as a single QueueTerritory.
        /// </summary>
        public static RemoveTerritoryResponse Create(this JsonData jsonData, RemoveTerritoryResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            RemoveTerritoryResponse retInstance = new RemoveTerritoryResponse();
            retInstance.ActionType = (Int32)jsonData.GetValueOrDefault("action_type");
            retInstance.Queue = jsonData.GetValueOrDefault("queue").Create((QueueTerritory)null);
            return retInstance;
        }

        public static String ToJson(this VillageToTerritoryResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads the same action_type and queue pair as TerritoryToVillageResponse, in the opposite
        /// direction of movement.
        /// </summary>
        public static VillageToTerritoryResponse Create(this JsonData jsonData, VillageToTerritoryResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            VillageToTerritoryResponse retInstance = new VillageToTerritoryResponse();
            retInstance.ActionType = (Int32)jsonData.GetValueOrDefault("action_type");
            retInstance.Queue = jsonData.GetValueOrDefault("queue").Create((QueueTerritory)null);
            return retInstance;
        }

        public static String ToJson(this WarVillageToTerritoryResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Unlike its TerritoryToVillage counterpart, this war variant reads no tactics_point key.
        /// </summary>
        public static WarVillageToTerritoryResponse Create(this JsonData jsonData, WarVillageToTerritoryResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            WarVillageToTerritoryResponse retInstance = new WarVillageToTerritoryResponse();
            retInstance.ActionType = (Int32)jsonData.GetValueOrDefault("action_type");
            retInstance.Queue = jsonData.GetValueOrDefault("queue").Create((QueueTerritory)null);
            return retInstance;
        }

        public static String ToJson(this CancelQueueTerritoryResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// The cancel replies read resource_status instead of queue and send it to the
        /// ResourceStatus overload. action_type is kept as a plain Int32.
        /// </summary>
        public static CancelQueueTerritoryResponse Create(this JsonData jsonData, CancelQueueTerritoryResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            CancelQueueTerritoryResponse retInstance = new CancelQueueTerritoryResponse();
            retInstance.ActionType = (Int32)jsonData.GetValueOrDefault("action_type");
            retInstance.ResourceStatus = jsonData.GetValueOrDefault("resource_status").Create((ResourceStatus)null);
            return retInstance;
        }

        public static String ToJson(this CancelWarQueueTerritoryResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads the CancelQueueTerritoryResponse shape plus tactics_point, in the same way as the
        /// war movement reply.
        /// </summary>
        public static CancelWarQueueTerritoryResponse Create(this JsonData jsonData, CancelWarQueueTerritoryResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            CancelWarQueueTerritoryResponse retInstance = new CancelWarQueueTerritoryResponse();
            retInstance.ActionType = (Int32)jsonData.GetValueOrDefault("action_type");
            retInstance.ResourceStatus = jsonData.GetValueOrDefault("resource_status").Create((ResourceStatus)null);
            retInstance.TacticsPoint = (Int32)jsonData.GetValueOrDefault("tactics_point");
            return retInstance;
        }

        public static String ToJson(this GetDungeonResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Fills eleven properties from eleven keys. Three are plain Int32 counters
        /// (hunting_unit_max_num, hunting_unit_num, area_hunting_max_num), message is a String, and
        /// the rest are lists built by typed Create overloads or by JsonMapper.
        /// </summary>
        public static GetDungeonResponse Create(this JsonData jsonData, GetDungeonResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            GetDungeonResponse retInstance = new GetDungeonResponse();
            retInstance.Dungeon = jsonData.GetValueOrDefault("dungeon").Create((List<Dungeon>)null);
            retInstance.AreaDungeon = jsonData.GetValueOrDefault("area_dungeon").Create((List<AreaDungeon>)null);
            retInstance.HuntingUnitMaxNum = (Int32)jsonData.GetValueOrDefault("hunting_unit_max_num");
            retInstance.HuntingUnitNum = (Int32)jsonData.GetValueOrDefault("hunting_unit_num");
            retInstance.AreaHuntingMaxNum = (Int32)jsonData.GetValueOrDefault("area_hunting_max_num");
            retInstance.Message = (String)jsonData.GetValueOrDefault("message");
            retInstance.DungeonResults = jsonData.GetValueOrDefault("dungeon_results").Create((List<DungeonReport>)null);
            retInstance.AreaDungeonResults = jsonData.GetValueOrDefault("area_dungeon_results").Create((List<AreaDungeonReport>)null);
            retInstance.DungeonQueues = jsonData.GetValueOrDefault("dungeon_queues").Create((List<QueueDungeon>)null);
            retInstance.DungeonUnits = jsonData.GetValueOrDefault("dungeon_units").Create((List<Unit>)null);
            // Unlike the other keys, has_skill_limit_character is checked with ContainsKey before
            // the indexer is used. The child node is then written back to JSON text and parsed by
            // JsonMapper into a List<bool?>. If the key is absent the property stays null. A
            // present [true,false] becomes a two-element list, and the nullable element type
            // leaves room for null entries.
            retInstance.HasSkillLimitCharacter = jsonData.ContainsKey("has_skill_limit_character")
                ? JsonMapper.ToObject<List<bool?>>(jsonData["has_skill_limit_character"].ToJson())
                : null;
            return retInstance;
        }

        public static String ToJson(this GetDungeonSkillInfoResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static GetDungeonSkillInfoResponse Create(this JsonData jsonData, GetDungeonSkillInfoResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            GetDungeonSkillInfoResponse retInstance = new GetDungeonSkillInfoResponse();
            // Both lists use their own ContainsKey check, so either can be null while the other is
            // filled. The boolean list is parsed as List<bool?>, as in GetDungeonResponse.
            retInstance.HasSkillLimitCharacter = jsonData.ContainsKey("has_skill_limit_character")
                ? JsonMapper.ToObject<List<bool?>>(jsonData["has_skill_limit_character"].ToJson())
                : null;
            // skill_info goes through the same text round trip, but into List<string>. A node
            // holding non-string values is therefore left to JsonMapper's own conversion rules.
            retInstance.SkillInfo = jsonData.ContainsKey("skill_info")
                ? JsonMapper.ToObject<List<string>>(jsonData["skill_info"].ToJson())
                : null;
            return retInstance;
        }

        public static String ToJson(this GetDungeonFloorOutlinesResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static GetDungeonFloorOutlinesResponse Create(this JsonData jsonData, GetDungeonFloorOutlinesResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            GetDungeonFloorOutlinesResponse retInstance = new GetDungeonFloorOutlinesResponse();
            // The only key read is floor_outlines, mapped as a list of DungeonFloorOutline.
            retInstance.FloorOutlines = jsonData.GetValueOrDefault("floor_outlines").Create((List<DungeonFloorOutline>)null);
            return retInstance;
        }

        public static String ToJson(this GetDungeonFloorResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static GetDungeonFloorResponse Create(this JsonData jsonData, GetDungeonFloorResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            GetDungeonFloorResponse retInstance = new GetDungeonFloorResponse();
            // floor is read as one DungeonFloor object, not a list.
            retInstance.Floor = jsonData.GetValueOrDefault("floor").Create((DungeonFloor)null);
            return retInstance;
        }

        public static String ToJson(this GetDungeonAreasResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static GetDungeonAreasResponse Create(this JsonData jsonData, GetDungeonAreasResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            GetDungeonAreasResponse retInstance = new GetDungeonAreasResponse();
            // areas is read as a list of DungeonArea.
            retInstance.Areas = jsonData.GetValueOrDefault("areas").Create((List<DungeonArea>)null);
            return retInstance;
        }

        public static String ToJson(this GetDungeonCardCharacterResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static GetDungeonCardCharacterResponse Create(this JsonData jsonData, GetDungeonCardCharacterResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            GetDungeonCardCharacterResponse retInstance = new GetDungeonCardCharacterResponse();
            // This getter reads the plural cards key. The unit setters read the singular card key,
            // even though both become List<CardCharacter>.
            retInstance.Cards = jsonData.GetValueOrDefault("cards").Create((List<CardCharacter>)null);
            return retInstance;
        }

        public static String ToJson(this SeeDungeonReportResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads no keys. Any object node, even {}, yields a fresh empty instance, while null or a
        /// non-object such as [] still yields null. The return value therefore only shows whether
        /// the reply was an object.
        /// </summary>
        public static SeeDungeonReportResponse Create(this JsonData jsonData, SeeDungeonReportResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            SeeDungeonReportResponse retInstance = new SeeDungeonReportResponse();
            return retInstance;
        }

        public static String ToJson(this SetDungeonUnitCardCharacterResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static SetDungeonUnitCardCharacterResponse Create(this JsonData jsonData, SetDungeonUnitCardCharacterResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            SetDungeonUnitCardCharacterResponse retInstance = new SetDungeonUnitCardCharacterResponse();
            // Same single-key list read as the other unit setters.
            retInstance.Card = jsonData.GetValueOrDefault("card").Create((List<CardCharacter>)null);
            return retInstance;
        }

        public static String ToJson(this HuntDungeonResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static HuntDungeonResponse Create(this JsonData jsonData, HuntDungeonResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            HuntDungeonResponse retInstance = new HuntDungeonResponse();
            // dungeon_queue is singular here and goes to the single QueueDungeon overload.
            // GetDungeonResponse and the reduce-time replies read the plural dungeon_queues key as
            // a list.
            retInstance.DungeonQueue = jsonData.GetValueOrDefault("dungeon_queue").Create((QueueDungeon)null);
            return retInstance;
        }

        public static String ToJson(this CancelQueueDungeonResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static CancelQueueDungeonResponse Create(this JsonData jsonData, CancelQueueDungeonResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            CancelQueueDungeonResponse retInstance = new CancelQueueDungeonResponse();
            retInstance.ActionType = (Int32)jsonData.GetValueOrDefault("action_type");
            // queue here goes to the QueueDungeon overload, not QueueTerritory as in the territory
            // replies. The key name is the same, but the two node shapes are handled by different
            // overloads.
            retInstance.Queue = jsonData.GetValueOrDefault("queue").Create((QueueDungeon)null);
            return retInstance;
        }

        public static String ToJson(this ReduceTimeDungeonHuntResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static ReduceTimeDungeonHuntResponse Create(this JsonData jsonData, ReduceTimeDungeonHuntResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            ReduceTimeDungeonHuntResponse retInstance = new ReduceTimeDungeonHuntResponse();
            // Returns the updated queue list together with the user_point and user_coupon objects.
            // The same point-and-coupon pair is read by the area reduce-time and stamina recovery
            // replies.
            retInstance.DungeonQueues = jsonData.GetValueOrDefault("dungeon_queues").Create((List<QueueDungeon>)null);
            retInstance.UserPoint = jsonData.GetValueOrDefault("user_point").Create((UserPoint)null);
            retInstance.UserCoupon = jsonData.GetValueOrDefault("user_coupon").Create((UserCoupon)null);
            return retInstance;
        }

        public static String ToJson(this HuntAreaDungeonResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static HuntAreaDungeonResponse Create(this JsonData jsonData, HuntAreaDungeonResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            HuntAreaDungeonResponse retInstance = new HuntAreaDungeonResponse();
            retInstance.DungeonQueue = jsonData.GetValueOrDefault("dungeon_queue").Create((QueueDungeon)null);
            // search_end_date is stored as the raw String. No date parsing happens here, so
            // callers receive whatever format the node holds.
            retInstance.SearchEndDate = (String)jsonData.GetValueOrDefault("search_end_date");
            return retInstance;
        }

        public static String ToJson(this CancelQueueAreaDungeonResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static CancelQueueAreaDungeonResponse Create(this JsonData jsonData, CancelQueueAreaDungeonResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            CancelQueueAreaDungeonResponse retInstance = new CancelQueueAreaDungeonResponse();
            // Unlike CancelQueueDungeonResponse, this reads no action_type, only the single
            // QueueDungeon.
            retInstance.Queue = jsonData.GetValueOrDefault("queue").Create((QueueDungeon)null);
            return retInstance;
        }

        public static String ToJson(this GetAreaDungeonReportsResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static GetAreaDungeonReportsResponse Create(this JsonData jsonData, GetAreaDungeonReportsResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            GetAreaDungeonReportsResponse retInstance = new GetAreaDungeonReportsResponse();
            // results is read as a list of AreaDungeonReport.
            retInstance.Results = jsonData.GetValueOrDefault("results").Create((List<AreaDungeonReport>)null);
            return retInstance;
        }

        public static String ToJson(this ReduceTimeAreaDungeonHuntResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static ReduceTimeAreaDungeonHuntResponse Create(this JsonData jsonData, ReduceTimeAreaDungeonHuntResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            ReduceTimeAreaDungeonHuntResponse retInstance = new ReduceTimeAreaDungeonHuntResponse();
            // Reads the ReduceTimeDungeonHuntResponse shape plus search_end_date as a raw String,
            // in the same way as HuntAreaDungeonResponse.
            retInstance.DungeonQueues = jsonData.GetValueOrDefault("dungeon_queues").Create((List<QueueDungeon>)null);
            retInstance.SearchEndDate = (String)jsonData.GetValueOrDefault("search_end_date");
            retInstance.UserPoint = jsonData.GetValueOrDefault("user_point").Create((UserPoint)null);
            retInstance.UserCoupon = jsonData.GetValueOrDefault("user_coupon").Create((UserCoupon)null);
            return retInstance;
        }

        public static String ToJson(this GetDuelResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Fills twenty-two properties in the order their keys appear. Each one comes from its own
        /// key, so a missing nested object affects only its own property.
        /// </summary>
        public static GetDuelResponse Create(this JsonData jsonData, GetDuelResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            GetDuelResponse retInstance = new GetDuelResponse();
            retInstance.Grade = (Int32)jsonData.GetValueOrDefault("grade");
            retInstance.Point = (Int32)jsonData.GetValueOrDefault("point");
            retInstance.Rank = (Int32)jsonData.GetValueOrDefault("rank");
            // reward_grade is cast to Int32?, while grade, point and rank above are plain Int32.
            // Only the reward grade can therefore carry no value.
            retInstance.RewardGrade = (Int32?)jsonData.GetValueOrDefault("reward_grade");
            retInstance.Reward = jsonData.GetValueOrDefault("reward").Create((List<RewardItem>)null);
            retInstance.Message = (String)jsonData.GetValueOrDefault("message");
            retInstance.RecordWin = (Int32)jsonData.GetValueOrDefault("record_win");
            retInstance.RecordLose = (Int32)jsonData.GetValueOrDefault("record_lose");
            // next_duel_time, and the permit and limit dissolve times below, are kept as raw
            // strings. No time parsing takes place here.
            retInstance.NextDuelTime = (String)jsonData.GetValueOrDefault("next_duel_time");
            retInstance.DuelDeck = jsonData.GetValueOrDefault("duel_deck").Create((DuelDeck)null);
            // can_entry and league_duel_visible are plain Boolean casts, so the properties cannot
            // tell an absent key apart from an explicit value.
            retInstance.CanEntry = (Boolean)jsonData.GetValueOrDefault("can_entry");
            retInstance.LeagueDuelVisible = (Boolean)jsonData.GetValueOrDefault("league_duel_visible");
            retInstance.LeagueDuel = jsonData.GetValueOrDefault("league_duel").Create((LeagueDuel)null);
            retInstance.ChainDuel = jsonData.GetValueOrDefault("chain_duel").Create((ChainDuel)null);
            retInstance.PermitDissolveTime = (String)jsonData.GetValueOrDefault("permit_dissolve_time");
            retInstance.LimitDissolveTime = (String)jsonData.GetValueOrDefault("limit_dissolve_time");
            retInstance.MaxCost = (Int32)jsonData.GetValueOrDefault("max_cost");
            // The nullable Rarity cast selects the Rarity? overload, so MaxRarity can hold no
            // value. A non-nullable cast would pick a different overload.
            retInstance.MaxRarity = jsonData.GetValueOrDefault("max_rarity").Create((Rarity?)null);
            // Uses the same ContainsKey-then-JsonMapper round trip as the dungeon skill lists,
            // here into List<string>. An absent key leaves the property null.
            retInstance.NotificationMessage = jsonData.ContainsKey("notification_message")
                ? JsonMapper.ToObject<List<string>>(jsonData["notification_message"].ToJson())
                : null;
            retInstance.DuelReport = jsonData.GetValueOrDefault("duel_report").Create((List<DuelReport>)null);
            // is_limitedtime_duel_notice_page_confirmed is a plain Boolean cast, like can_entry
            // above.
            retInstance.IsLimitedtimeDuelNoticePageConfirmed = (Boolean)jsonData.GetValueOrDefault("is_limitedtime_duel_notice_page_confirmed");
            retInstance.CardRarityCollaboPointBonusList = jsonData.GetValueOrDefault("card_rarity_collabo_point_bonus_list").Create((List<CardRarityCollaboPointBonus>)null);
            return retInstance;
        }

        public static String ToJson(this GetTowerInfoResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Three keys: a list of TowerClearedLevel, start_recovered_stamina as a plain Int32, and
        /// start_recovered_time as a raw String.
        /// </summary>
        public static GetTowerInfoResponse Create(this JsonData jsonData, GetTowerInfoResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            GetTowerInfoResponse retInstance = new GetTowerInfoResponse();
            retInstance.TowerClearedLevel = jsonData.GetValueOrDefault("tower_cleared_level").Create((List<TowerClearedLevel>)null);
            retInstance.StartRecoveredStamina = (Int32)jsonData.GetValueOrDefault("start_recovered_stamina");
            retInstance.StartRecoveredTime = (String)jsonData.GetValueOrDefault("start_recovered_time");
            return retInstance;
        }

        public static String ToJson(this GetTowerUnitResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static GetTowerUnitResponse Create(this JsonData jsonData, GetTowerUnitResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            GetTowerUnitResponse retInstance = new GetTowerUnitResponse();
            // unit is read as one Unit object. GetDungeonResponse reads dungeon_units as a list of
            // the same type.
            retInstance.Unit = jsonData.GetValueOrDefault("unit").Create((Unit)null);
            return retInstance;
        }

        public static String ToJson(this GetTowerCardCharacterResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static GetTowerCardCharacterResponse Create(this JsonData jsonData, GetTowerCardCharacterResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            GetTowerCardCharacterResponse retInstance = new GetTowerCardCharacterResponse();
            // Uses the plural cards key, like the dungeon card getter, mapped to
            // List<CardCharacter>.
            retInstance.Cards = jsonData.GetValueOrDefault("cards").Create((List<CardCharacter>)null);
            return retInstance;
        }

        public static String ToJson(this SetTowerUnitCardCharacterResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static SetTowerUnitCardCharacterResponse Create(this JsonData jsonData, SetTowerUnitCardCharacterResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            SetTowerUnitCardCharacterResponse retInstance = new SetTowerUnitCardCharacterResponse();
            // Same single-key card list read as the other unit setters.
            retInstance.Card = jsonData.GetValueOrDefault("card").Create((List<CardCharacter>)null);
            return retInstance;
        }

        public static String ToJson(this ChallengeTowerResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static ChallengeTowerResponse Create(this JsonData jsonData, ChallengeTowerResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            ChallengeTowerResponse retInstance = new ChallengeTowerResponse();
            // report_id is a plain Int32 and ret_mode a raw String, and no nested objects are
            // read.
            retInstance.ReportId = (Int32)jsonData.GetValueOrDefault("report_id");
            retInstance.RetMode = (String)jsonData.GetValueOrDefault("ret_mode");
            return retInstance;
        }

        public static String ToJson(this RecoveryTowerStaminaResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static RecoveryTowerStaminaResponse Create(this JsonData jsonData, RecoveryTowerStaminaResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            RecoveryTowerStaminaResponse retInstance = new RecoveryTowerStaminaResponse();
            // stamina is a plain Int32, followed by the same user_point and user_coupon pair as
            // the reduce-time replies.
            retInstance.Stamina = (Int32)jsonData.GetValueOrDefault("stamina");
            retInstance.UserPoint = jsonData.GetValueOrDefault("user_point").Create((UserPoint)null);
            retInstance.UserCoupon = jsonData.GetValueOrDefault("user_coupon").Create((UserCoupon)null);
            return retInstance;
        }

        public static String ToJson(this GetTowerBattleReportResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads nine keys. property_info, enchant_info and usually_skill_info share the
        /// BattleActionInfo element type but come from separate keys into separate lists, and the
        /// ally and enemy card lists share BattleReportCardInfo in the same way.
        /// </summary>
        public static GetTowerBattleReportResponse Create(this JsonData jsonData, GetTowerBattleReportResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            GetTowerBattleReportResponse retInstance = new GetTowerBattleReportResponse();
            retInstance.Title = (String)jsonData.GetValueOrDefault("title");
            // is_win and has_annihilated are plain Boolean casts and cannot record absence.
            retInstance.IsWin = (Boolean)jsonData.GetValueOrDefault("is_win");
            retInstance.HasAnnihilated = (Boolean)jsonData.GetValueOrDefault("has_annihilated");
            retInstance.AllyCardInfo = jsonData.GetValueOrDefault("ally_card_info").Create((List<BattleReportCardInfo>)null);
            retInstance.EnemyCardInfo = jsonData.GetValueOrDefault("enemy_card_info").Create((List<BattleReportCardInfo>)null);
            retInstance.PropertyInfo = jsonData.GetValueOrDefault("property_info").Create((List<BattleActionInfo>)null);
            retInstance.EnchantInfo = jsonData.GetValueOrDefault("enchant_info").Create((List<BattleActionInfo>)null);
            retInstance.UsuallySkillInfo = jsonData.GetValueOrDefault("usually_skill_info").Create((List<BattleActionInfo>)null);
            retInstance.TurnInfo = jsonData.GetValueOrDefault("turn_info").Create((List<BattleTurnInfo>)null);
            return retInstance;
        }

        public static String ToJson(this GetDuelCardCharacterResponse item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static GetDuelCardCharacterResponse Create(this JsonData jsonData, GetDuelCardCharacterResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            GetDuelCardCharacterResponse retInstance = new GetDuelCardCharacterResponse();
            // This duel getter reads the singular card key as a list, unlike the dungeon and tower
            // card getters, which read cards.
            retInstance.Card = jsonData.GetValueOrDefault("card").Create((List<CardCharacter>)null);
            return retInstance;
        }

        /// <summary>
        /// Same null-to-text rule as every other ToJson overload here.
        /// </summary>
        public static String ToJson(this RegisterDuelResponse item)
        {
            return item == null ? "null" : item.ToString();
        }
    }
}
