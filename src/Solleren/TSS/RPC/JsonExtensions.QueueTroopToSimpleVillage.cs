/*
 * Converts between LitJson JsonData trees and the RPC model types, one set of five extension
 * methods per type. In each set, ToJson turns an item into text, ToJsonData parses that text back
 * into a JsonData tree, and a sequence overload maps each element through ToJsonData. The two
 * Create overloads do the reverse: one builds an item from a JSON object and one builds a list
 * from a JSON array. The unused dummy argument only steers overload resolution, so callers write
 * data.Create((T)null) to choose the target type. Nested objects are built by calling the matching
 * Create overload.
 */
using System.Collections.Generic;
using LitJson.Solleren;


namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        /// <summary>
        /// Builds a QueueTerritory from a JSON object by reading each known key if it is there;
        /// keys it does not know are ignored. The dummy argument is never read, and its static type
        /// is what selects this overload.
        /// </summary>
        public static QueueTerritory Create(this JsonData jsonData, QueueTerritory dummy)
        {
            // A null reference, or any JSON value that is not an object (array, number, string),
            // gives null rather than an exception or an empty instance.
            if ( jsonData == null || !jsonData.IsObject ){
                return null;
            }

            // A required key that is missing is simply not assigned, so that property keeps
            // whatever the new instance starts with; nothing here reports a missing key.
            QueueTerritory item = new QueueTerritory();
            JsonData val;
            // The explicit cast relies on JsonData's conversion operator to turn the stored JSON
            // number into an int.
            if( jsonData.TryGetValue("queue_id", out val) ){ item.QueueId = (int)val; }
            if( jsonData.TryGetValue("user_id", out val) ){ item.UserId = (int)val; }
            // Dates are kept as the raw JSON strings; no parsing or time-zone handling happens
            // here.
            if( jsonData.TryGetValue("create_date", out val) ){ item.CreateDate = (string)val; }
            if( jsonData.TryGetValue("reserve_date", out val) ){ item.ReserveDate = (string)val; }
            if( jsonData.TryGetValue("operation_kind_id", out val) ){ item.OperationKindId = (int)val; }
            if( jsonData.TryGetValue("village_id", out val) ){ item.VillageId = (int)val; }
            if( jsonData.TryGetValue("map_tile_x", out val) ){ item.MapTileX = (int)val; }
            if( jsonData.TryGetValue("map_tile_y", out val) ){ item.MapTileY = (int)val; }
            // Optional keys are handled differently from required ones: if the key is absent the
            // property is set to null on purpose. So {"return_fame":5} gives 5, and {} gives null.
            if( jsonData.TryGetValue("return_fame", out val) ){ item.ReturnFame = (int?)val; }else{ item.ReturnFame = null; }
            if( jsonData.TryGetValue("reload_time", out val) ){ item.ReloadTime = (int?)val; }else{ item.ReloadTime = null; }
            return item;
        }

        /// <summary>
        /// Turns a JSON array into a list of QueueTerritory by applying the single-object overload
        /// to each element in order.
        /// </summary>
        public static List<QueueTerritory> Create(this JsonData jsonData, List<QueueTerritory> dummy)
        {
            // A null input or any non-array value gives null, while an empty array gives an empty
            // list, so callers can tell "missing" from "none".
            if( jsonData == null || !jsonData.IsArray ){
                return null;
            }

            var items = new List<QueueTerritory>();
            // Elements that are not objects are not skipped; the element overload returns null for
            // them, so [ {...}, 3 ] becomes a two-entry list whose second entry is null.
            for ( int i = 0; i < jsonData.Count; i++ ){
                items.Add(jsonData[i].Create((QueueTerritory)null));
            }

            return items;
        }
        /// <summary>
        /// A null item becomes the JSON literal "null". Any other item is written through its own
        /// ToString, which must therefore produce JSON text.
        /// </summary>
        public static string ToJson(this QueueTroop item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Rebuilds a JsonData tree by parsing the item's ToString output. Unlike ToJson there is
        /// no null check, so the item must be non-null.
        /// </summary>
        public static JsonData ToJsonData(this QueueTroop item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// Hands the sequence to the generic ToJsonData helper with a per-element converter; the
        /// lambda binds to the single-item QueueTroop overload above.
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<QueueTroop> list)
        {
            return list.ToJsonData(x =>ToJsonData(x));
        }
        /// <summary>
        /// Reads a QueueTroop from a JSON object. It follows the same rules as the other Create
        /// methods: null for non-objects, missing required keys left unassigned, and unknown keys
        /// ignored.
        /// </summary>
        public static QueueTroop Create(this JsonData jsonData, QueueTroop dummy)
        {
            if ( jsonData == null || !jsonData.IsObject ){
                return null;
            }

            QueueTroop item = new QueueTroop();
            JsonData val;
            if( jsonData.TryGetValue("queue_id", out val) ){ item.QueueId = (int)val; }
            if( jsonData.TryGetValue("create_date", out val) ){ item.CreateDate = (string)val; }
            if( jsonData.TryGetValue("reserve_date", out val) ){ item.ReserveDate = (string)val; }
            if( jsonData.TryGetValue("operation_kind_id", out val) ){ item.OperationKindId = (int)val; }
            if( jsonData.TryGetValue("card_id", out val) ){ item.CardId = (int)val; }
            if( jsonData.TryGetValue("troop_count", out val) ){ item.TroopCount = (int)val; }
            // reload_time is the only optional key for this type, so it alone is reset to null
            // when the key is absent.
            if( jsonData.TryGetValue("reload_time", out val) ){ item.ReloadTime = (int?)val; }else{ item.ReloadTime = null; }
            return item;
        }

        /// <summary>
        /// Element order in the result matches the JSON array. The result is null only when the
        /// input is null or not an array.
        /// </summary>
        public static List<QueueTroop> Create(this JsonData jsonData, List<QueueTroop> dummy)
        {
            if( jsonData == null || !jsonData.IsArray ){
                return null;
            }

            var items = new List<QueueTroop>();
            for ( int i = 0; i < jsonData.Count; i++ ){
                items.Add(jsonData[i].Create((QueueTroop)null));
            }

            return items;
        }
        /// <summary>
        /// Serialises a RankingEntry through its ToString, and writes the text "null" for a null
        /// reference.
        /// </summary>
        public static string ToJson(this RankingEntry item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Parses the RankingEntry's ToString output into a JsonData tree. A null item is not
        /// guarded here.
        /// </summary>
        public static JsonData ToJsonData(this RankingEntry item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// Converts each RankingEntry with the single-item ToJsonData and gives the combined result
        /// of the generic helper.
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<RankingEntry> list)
        {
            return list.ToJsonData(x =>ToJsonData(x));
        }
        /// <summary>
        /// Builds a RankingEntry from a JSON object holding at most two integer keys.
        /// </summary>
        public static RankingEntry Create(this JsonData jsonData, RankingEntry dummy)
        {
            if ( jsonData == null || !jsonData.IsObject ){
                return null;
            }

            RankingEntry item = new RankingEntry();
            JsonData val;
            // Example: {"rank":3,"point":1200} gives Rank 3 and Point 1200. {"rank":3} gives Rank
            // 3 and leaves Point unassigned.
            if( jsonData.TryGetValue("rank", out val) ){ item.Rank = (int)val; }
            if( jsonData.TryGetValue("point", out val) ){ item.Point = (int)val; }
            return item;
        }

        /// <summary>
        /// Array-to-list conversion for RankingEntry. Non-object elements become null entries, and
        /// a non-array input gives null.
        /// </summary>
        public static List<RankingEntry> Create(this JsonData jsonData, List<RankingEntry> dummy)
        {
            if( jsonData == null || !jsonData.IsArray ){
                return null;
            }

            var items = new List<RankingEntry>();
            for ( int i = 0; i < jsonData.Count; i++ ){
                items.Add(jsonData[i].Create((RankingEntry)null));
            }

            return items;
        }
        /// <summary>
        /// Text form of a ReamLot, with "null" for a null reference.
        /// </summary>
        public static string ToJson(this ReamLot item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Round-trips a ReamLot through its ToString text into a JsonData tree, so the item must
        /// be non-null and its text must be valid JSON.
        /// </summary>
        public static JsonData ToJsonData(this ReamLot item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ReamLot> list)
        {
            return list.ToJsonData(x =>ToJsonData(x));
        }
        /// <summary>
        /// Builds a ReamLot from a JSON object, mixing required ints, optional ints and one nested
        /// object.
        /// </summary>
        public static ReamLot Create(this JsonData jsonData, ReamLot dummy)
        {
            if ( jsonData == null || !jsonData.IsObject ){
                return null;
            }

            ReamLot item = new ReamLot();
            JsonData val;
            if( jsonData.TryGetValue("lot_type", out val) ){ item.LotType = (int)val; }
            // ticket and drawable_limit_count are optional and become null when absent, while
            // need_ticket and drawing_card_count are required ints.
            if( jsonData.TryGetValue("ticket", out val) ){ item.Ticket = (int?)val; }else{ item.Ticket = null; }
            if( jsonData.TryGetValue("drawing_card_count", out val) ){ item.DrawingCardCount = (int)val; }
            if( jsonData.TryGetValue("drawable_limit_count", out val) ){ item.DrawableLimitCount = (int?)val; }else{ item.DrawableLimitCount = null; }
            // The nested cost object is built by the UserPoint overload of Create. If the key is
            // missing, Cost is left unassigned.
            if( jsonData.TryGetValue("cost", out val) ){ item.Cost = val.Create((UserPoint)null); }
            if( jsonData.TryGetValue("need_ticket", out val) ){ item.NeedTicket = (int)val; }
            return item;
        }

        /// <summary>
        /// Maps each element of a JSON array through the ReamLot overload, keeping positions and
        /// turning non-objects into null entries.
        /// </summary>
        public static List<ReamLot> Create(this JsonData jsonData, List<ReamLot> dummy)
        {
            if( jsonData == null || !jsonData.IsArray ){
                return null;
            }

            var items = new List<ReamLot>();
            for ( int i = 0; i < jsonData.Count; i++ ){
                items.Add(jsonData[i].Create((ReamLot)null));
            }

            return items;
        }
        /// <summary>
        /// Writes a ReceiveRewardWorldInfo as its ToString text, or "null" when there is no item.
        /// </summary>
        public static string ToJson(this ReceiveRewardWorldInfo item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Parses the item's ToString text back into JsonData. The item must not be null.
        /// </summary>
        public static JsonData ToJsonData(this ReceiveRewardWorldInfo item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ReceiveRewardWorldInfo> list)
        {
            return list.ToJsonData(x =>ToJsonData(x));
        }
        /// <summary>
        /// Builds a ReceiveRewardWorldInfo from an object with an integer world id and a string
        /// name.
        /// </summary>
        public static ReceiveRewardWorldInfo Create(this JsonData jsonData, ReceiveRewardWorldInfo dummy)
        {
            if ( jsonData == null || !jsonData.IsObject ){
                return null;
            }

            ReceiveRewardWorldInfo item = new ReceiveRewardWorldInfo();
            JsonData val;
            if( jsonData.TryGetValue("world_id", out val) ){ item.WorldId = (int)val; }
            if( jsonData.TryGetValue("world_name", out val) ){ item.WorldName = (string)val; }
            return item;
        }

        /// <summary>
        /// List form of the ReceiveRewardWorldInfo reader. It gives null for non-array input and an
        /// empty list for [].
        /// </summary>
        public static List<ReceiveRewardWorldInfo> Create(this JsonData jsonData, List<ReceiveRewardWorldInfo> dummy)
        {
            if( jsonData == null || !jsonData.IsArray ){
                return null;
            }

            var items = new List<ReceiveRewardWorldInfo>();
            for ( int i = 0; i < jsonData.Count; i++ ){
                items.Add(jsonData[i].Create((ReceiveRewardWorldInfo)null));
            }

            return items;
        }
        /// <summary>
        /// Text form of a RecommendedAlliance, with "null" for a null reference.
        /// </summary>
        public static string ToJson(this RecommendedAlliance item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Converts a RecommendedAlliance to JsonData by parsing its ToString output.
        /// </summary>
        public static JsonData ToJsonData(this RecommendedAlliance item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<RecommendedAlliance> list)
        {
            return list.ToJsonData(x =>ToJsonData(x));
        }
        /// <summary>
        /// Builds a RecommendedAlliance from a JSON object, including a nested Alliance object.
        /// </summary>
        public static RecommendedAlliance Create(this JsonData jsonData, RecommendedAlliance dummy)
        {
            if ( jsonData == null || !jsonData.IsObject ){
                return null;
            }

            RecommendedAlliance item = new RecommendedAlliance();
            JsonData val;
            // The alliance value is passed on to the Alliance overload of Create, so its structure
            // is checked there, not here.
            if( jsonData.TryGetValue("alliance", out val) ){ item.Alliance = val.Create((Alliance)null); }
            if( jsonData.TryGetValue("leader_name", out val) ){ item.LeaderName = (string)val; }
            if( jsonData.TryGetValue("member", out val) ){ item.Member = (int)val; }
            if( jsonData.TryGetValue("max_member", out val) ){ item.MaxMember = (int)val; }
            if( jsonData.TryGetValue("mood_id", out val) ){ item.MoodId = (int)val; }
            if( jsonData.TryGetValue("experience_id", out val) ){ item.ExperienceId = (int)val; }
            // description is the optional field of this type. It is set to null when absent
            // instead of keeping its earlier value.
            if( jsonData.TryGetValue("description", out val) ){ item.Description = (string)val; }else{ item.Description = null; }
            return item;
        }

        /// <summary>
        /// Produces one RecommendedAlliance per array element, in array order.
        /// </summary>
        public static List<RecommendedAlliance> Create(this JsonData jsonData, List<RecommendedAlliance> dummy)
        {
            if( jsonData == null || !jsonData.IsArray ){
                return null;
            }

            var items = new List<RecommendedAlliance>();
            for ( int i = 0; i < jsonData.Count; i++ ){
                items.Add(jsonData[i].Create((RecommendedAlliance)null));
            }

            return items;
        }
        /// <summary>
        /// Text form of a ReduceTimeDungeonHuntMaster, via ToString, or "null".
        /// </summary>
        public static string ToJson(this ReduceTimeDungeonHuntMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Parses the ReduceTimeDungeonHuntMaster's ToString text into JsonData. The item must be
        /// non-null.
        /// </summary>
        public static JsonData ToJsonData(this ReduceTimeDungeonHuntMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ReduceTimeDungeonHuntMaster> list)
        {
            return list.ToJsonData(x =>ToJsonData(x));
        }
        /// <summary>
        /// Builds a ReduceTimeDungeonHuntMaster from a JSON object of six integer keys, all treated
        /// as required.
        /// </summary>
        public static ReduceTimeDungeonHuntMaster Create(this JsonData jsonData, ReduceTimeDungeonHuntMaster dummy)
        {
            if ( jsonData == null || !jsonData.IsObject ){
                return null;
            }

            ReduceTimeDungeonHuntMaster item = new ReduceTimeDungeonHuntMaster();
            JsonData val;
            // Each of the six keys is read on its own, so a partial object fills only the keys it
            // contains, and the rest stay as constructed.
            if( jsonData.TryGetValue("reduce_time_for_oneself", out val) ){ item.ReduceTimeForOneself = (int)val; }
            if( jsonData.TryGetValue("reduce_time_for_alliance_member", out val) ){ item.ReduceTimeForAllianceMember = (int)val; }
            if( jsonData.TryGetValue("reduce_unit_for_oneself", out val) ){ item.ReduceUnitForOneself = (int)val; }
            if( jsonData.TryGetValue("reduce_unit_for_alliance_member", out val) ){ item.ReduceUnitForAllianceMember = (int)val; }
            if( jsonData.TryGetValue("reduce_limit_time", out val) ){ item.ReduceLimitTime = (int)val; }
            if( jsonData.TryGetValue("reduce_warning_time", out val) ){ item.ReduceWarningTime = (int)val; }
            return item;
        }

        /// <summary>
        /// List form of the ReduceTimeDungeonHuntMaster reader, with the same null-for-non-array
        /// rule.
        /// </summary>
        public static List<ReduceTimeDungeonHuntMaster> Create(this JsonData jsonData, List<ReduceTimeDungeonHuntMaster> dummy)
        {
            if( jsonData == null || !jsonData.IsArray ){
                return null;
            }

            var items = new List<ReduceTimeDungeonHuntMaster>();
            for ( int i = 0; i < jsonData.Count; i++ ){
                items.Add(jsonData[i].Create((ReduceTimeDungeonHuntMaster)null));
            }

            return items;
        }
        /// <summary>
        /// Text form of a ResidentLimitedItem, or "null".
        /// </summary>
        public static string ToJson(this ResidentLimitedItem item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this ResidentLimitedItem item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ResidentLimitedItem> list)
        {
            return list.ToJsonData(x =>ToJsonData(x));
        }
        /// <summary>
        /// Builds a ResidentLimitedItem from an object holding an item set id and an end-of-sale
        /// date.
        /// </summary>
        public static ResidentLimitedItem Create(this JsonData jsonData, ResidentLimitedItem dummy)
        {
            if ( jsonData == null || !jsonData.IsObject ){
                return null;
            }

            ResidentLimitedItem item = new ResidentLimitedItem();
            JsonData val;
            if( jsonData.TryGetValue("item_set_id", out val) ){ item.ItemSetId = (int)val; }
            // end_sale_date is stored as the JSON string, so any date comparison happens outside
            // this method.
            if( jsonData.TryGetValue("end_sale_date", out val) ){ item.EndSaleDate = (string)val; }
            return item;
        }

        /// <summary>
        /// Converts a JSON array into ResidentLimitedItem entries, with null entries for non-object
        /// elements.
        /// </summary>
        public static List<ResidentLimitedItem> Create(this JsonData jsonData, List<ResidentLimitedItem> dummy)
        {
            if( jsonData == null || !jsonData.IsArray ){
                return null;
            }

            var items = new List<ResidentLimitedItem>();
            for ( int i = 0; i < jsonData.Count; i++ ){
                items.Add(jsonData[i].Create((ResidentLimitedItem)null));
            }

            return items;
        }
        /// <summary>
        /// Text form of a ResourceInfo, or "null" for a null reference.
        /// </summary>
        public static string ToJson(this ResourceInfo item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this ResourceInfo item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ResourceInfo> list)
        {
            return list.ToJsonData(x =>ToJsonData(x));
        }
        /// <summary>
        /// Builds a ResourceInfo from a JSON object with two string keys.
        /// </summary>
        public static ResourceInfo Create(this JsonData jsonData, ResourceInfo dummy)
        {
            if ( jsonData == null || !jsonData.IsObject ){
                return null;
            }

            ResourceInfo item = new ResourceInfo();
            JsonData val;
            // Both values are cast to string as they stand. An absent key leaves the property
            // unassigned.
            if( jsonData.TryGetValue("v", out val) ){ item.V = (string)val; }
            if( jsonData.TryGetValue("u", out val) ){ item.U = (string)val; }
            return item;
        }

        /// <summary>
        /// List form of the ResourceInfo reader. [] gives an empty list and a non-array gives null.
        /// </summary>
        public static List<ResourceInfo> Create(this JsonData jsonData, List<ResourceInfo> dummy)
        {
            if( jsonData == null || !jsonData.IsArray ){
                return null;
            }

            var items = new List<ResourceInfo>();
            for ( int i = 0; i < jsonData.Count; i++ ){
                items.Add(jsonData[i].Create((ResourceInfo)null));
            }

            return items;
        }
        /// <summary>
        /// Text form of a ResourceSet, or "null".
        /// </summary>
        public static string ToJson(this ResourceSet item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this ResourceSet item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ResourceSet> list)
        {
            return list.ToJsonData(x =>ToJsonData(x));
        }
        /// <summary>
        /// Builds a ResourceSet from an object of three integer amounts. ResourceStatus also uses
        /// this overload for its current and maximum amounts.
        /// </summary>
        public static ResourceSet Create(this JsonData jsonData, ResourceSet dummy)
        {
            if ( jsonData == null || !jsonData.IsObject ){
                return null;
            }

            ResourceSet item = new ResourceSet();
            JsonData val;
            // Example: {"money":100,"crystal":2} sets Money 100 and Crystal 2. Mana is left as
            // constructed because its key is absent.
            if( jsonData.TryGetValue("money", out val) ){ item.Money = (int)val; }
            if( jsonData.TryGetValue("mana", out val) ){ item.Mana = (int)val; }
            if( jsonData.TryGetValue("crystal", out val) ){ item.Crystal = (int)val; }
            return item;
        }

        /// <summary>
        /// Maps a JSON array to ResourceSet entries, in order.
        /// </summary>
        public static List<ResourceSet> Create(this JsonData jsonData, List<ResourceSet> dummy)
        {
            if( jsonData == null || !jsonData.IsArray ){
                return null;
            }

            var items = new List<ResourceSet>();
            for ( int i = 0; i < jsonData.Count; i++ ){
                items.Add(jsonData[i].Create((ResourceSet)null));
            }

            return items;
        }
        /// <summary>
        /// Text form of a ResourceStatus, or "null".
        /// </summary>
        public static string ToJson(this ResourceStatus item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this ResourceStatus item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ResourceStatus> list)
        {
            return list.ToJsonData(x =>ToJsonData(x));
        }
        /// <summary>
        /// Builds a ResourceStatus by combining nested Fame and ResourceSet objects with six
        /// integer rates.
        /// </summary>
        public static ResourceStatus Create(this JsonData jsonData, ResourceStatus dummy)
        {
            if ( jsonData == null || !jsonData.IsObject ){
                return null;
            }

            ResourceStatus item = new ResourceStatus();
            JsonData val;
            if( jsonData.TryGetValue("fame", out val) ){ item.Fame = val.Create((Fame)null); }
            // current_resource and max_resource go through the same ResourceSet overload. A value
            // that is present but not an object becomes null rather than an empty set.
            if( jsonData.TryGetValue("current_resource", out val) ){ item.CurrentResource = val.Create((ResourceSet)null); }
            if( jsonData.TryGetValue("max_resource", out val) ){ item.MaxResource = val.Create((ResourceSet)null); }
            // The hourly, bonus and charge-bonus rates are separate required ints. No sum or check
            // across them happens here.
            if( jsonData.TryGetValue("hour_money", out val) ){ item.HourMoney = (int)val; }
            if( jsonData.TryGetValue("hour_mana", out val) ){ item.HourMana = (int)val; }
            if( jsonData.TryGetValue("bonus_hour_money", out val) ){ item.BonusHourMoney = (int)val; }
            if( jsonData.TryGetValue("bonus_hour_mana", out val) ){ item.BonusHourMana = (int)val; }
            if( jsonData.TryGetValue("charge_bonus_hour_money", out val) ){ item.ChargeBonusHourMoney = (int)val; }
            if( jsonData.TryGetValue("charge_bonus_hour_mana", out val) ){ item.ChargeBonusHourMana = (int)val; }
            return item;
        }

        /// <summary>
        /// List form of the ResourceStatus reader. Each element is built with its nested objects
        /// through the single-object overload.
        /// </summary>
        public static List<ResourceStatus> Create(this JsonData jsonData, List<ResourceStatus> dummy)
        {
            if( jsonData == null || !jsonData.IsArray ){
                return null;
            }

            var items = new List<ResourceStatus>();
            for ( int i = 0; i < jsonData.Count; i++ ){
                items.Add(jsonData[i].Create((ResourceStatus)null));
            }

            return items;
        }
        /// <summary>
        /// Text form of a RewardItem, or "null".
        /// </summary>
        public static string ToJson(this RewardItem item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this RewardItem item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<RewardItem> list)
        {
            return list.ToJsonData(x =>ToJsonData(x));
        }
        /// <summary>
        /// Builds a RewardItem from a JSON object. Three of its keys are optional and three are
        /// required.
        /// </summary>
        public static RewardItem Create(this JsonData jsonData, RewardItem dummy)
        {
            if ( jsonData == null || !jsonData.IsObject ){
                return null;
            }

            RewardItem item = new RewardItem();
            JsonData val;
            // reward_id, image_id and card_number are each reset to null when absent. count,
            // reward_type and name are left unassigned when absent.
            if( jsonData.TryGetValue("reward_id", out val) ){ item.RewardId = (int?)val; }else{ item.RewardId = null; }
            if( jsonData.TryGetValue("reward_type", out val) ){ item.RewardType = (int)val; }
            if( jsonData.TryGetValue("image_id", out val) ){ item.ImageId = (string)val; }else{ item.ImageId = null; }
            if( jsonData.TryGetValue("count", out val) ){ item.Count = (int)val; }
            if( jsonData.TryGetValue("card_number", out val) ){ item.CardNumber = (int?)val; }else{ item.CardNumber = null; }
            if( jsonData.TryGetValue("name", out val) ){ item.Name = (string)val; }
            return item;
        }

        /// <summary>
        /// Turns a JSON array into RewardItem entries, with null entries for elements that are not
        /// objects.
        /// </summary>
        public static List<RewardItem> Create(this JsonData jsonData, List<RewardItem> dummy)
        {
            if( jsonData == null || !jsonData.IsArray ){
                return null;
            }

            var items = new List<RewardItem>();
            for ( int i = 0; i < jsonData.Count; i++ ){
                items.Add(jsonData[i].Create((RewardItem)null));
            }

            return items;
        }
        /// <summary>
        /// Text form of a SimpleUser, or "null".
        /// </summary>
        public static string ToJson(this SimpleUser item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this SimpleUser item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<SimpleUser> list)
        {
            return list.ToJsonData(x =>ToJsonData(x));
        }
        /// <summary>
        /// Builds a SimpleUser from an object with an integer user id and a string user name.
        /// </summary>
        public static SimpleUser Create(this JsonData jsonData, SimpleUser dummy)
        {
            if ( jsonData == null || !jsonData.IsObject ){
                return null;
            }

            SimpleUser item = new SimpleUser();
            JsonData val;
            if( jsonData.TryGetValue("user_id", out val) ){ item.UserId = (int)val; }
            if( jsonData.TryGetValue("user_name", out val) ){ item.UserName = (string)val; }
            return item;
        }

        /// <summary>
        /// List form of the SimpleUser reader. It gives null for non-array input.
        /// </summary>
        public static List<SimpleUser> Create(this JsonData jsonData, List<SimpleUser> dummy)
        {
            if( jsonData == null || !jsonData.IsArray ){
                return null;
            }

            var items = new List<SimpleUser>();
            for ( int i = 0; i < jsonData.Count; i++ ){
                items.Add(jsonData[i].Create((SimpleUser)null));
            }

            return items;
        }
        /// <summary>
        /// Text form of a SimpleVillage through its ToString, or "null" for a null reference.
        /// </summary>
        public static string ToJson(this SimpleVillage item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Parses the SimpleVillage's ToString text into a JsonData tree. The item must be
        /// non-null, as in the other ToJsonData overloads.
        /// </summary>
        public static JsonData ToJsonData(this SimpleVillage item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// Converts each SimpleVillage with the single-item overload via the generic sequence
        /// helper.
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<SimpleVillage> list)
        {
            return list.ToJsonData(x =>ToJsonData(x));
        }
    }
}
