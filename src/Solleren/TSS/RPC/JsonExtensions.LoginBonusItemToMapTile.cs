/*
 * Converts RPC payload types for login bonuses, login user info, lotteries and map tiles between
 * their own objects and LitJson JsonData trees. Most types get the same set of static extension
 * methods: ToJson renders an instance as text through its ToString, ToJsonData parses that text
 * into a JsonData tree, and a sequence overload passes each element to the single-item ToJsonData
 * through a selector-based helper. In the other direction, Create reads a JsonData object key by
 * key into a new instance, handing nested objects and lists to the matching Create overload, while
 * the list Create walks a JSON array and calls the per-element Create for each entry. The dummy
 * argument of every Create shown here is never read; it only lets C# pick an overload by target
 * type, because methods cannot differ by return type alone.
 */
namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        //For LoginBonus
        public static System.Collections.Generic.List<LoginBonus> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<LoginBonus> dummy)
        {
            { if (jsonData == null || !jsonData.IsArray) return null; }
            // An empty JSON array gives an empty list rather than null, so callers can tell an
            // empty array apart from a missing or non-array value, which returns null above.
            var list = new System.Collections.Generic.List<LoginBonus>();
            // Elements are converted in array order, so list index i matches JSON index i;
            // default(LoginBonus) serves only to select the per-item Create overload.
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create(default(LoginBonus)));
            // The list length always equals jsonData.Count, because every element adds exactly one
            // entry.
            return list;
        }

        //For LoginBonusItem
        public static string ToJson(this LoginBonusItem item) { return (item == null) ? "null" : item.ToString(); }

        /// <summary>
        /// Unlike ToJson, this has no null check, so item must be non-null. It relies on the item's
        /// ToString producing JSON text that JsonMapper.ToObject can parse.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this LoginBonusItem item) { return LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

        /// <summary>
        /// Sequence form of the conversion above, for sending a batch of items as one JsonData
        /// value.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<LoginBonusItem> list)
        {
            // The lambda hands each element to the single-item ToJsonData above; the generic
            // ToJsonData overload called here decides how the results are combined.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Builds a LoginBonusItem only from a JSON object; an array, a scalar or null gives null.
        /// Keys that are not listed are ignored, and each listed key is read on its own, so key
        /// order in the JSON does not matter.
        /// </summary>
        public static LoginBonusItem Create(this LitJson.Solleren.JsonData jsonData, LoginBonusItem dummy)
        {
            { if (jsonData == null || !jsonData.IsObject) return null; }
            // One holder is reused by every TryGetValue below. Each block uses it immediately, so
            // a later lookup overwriting it does no harm.
            LitJson.Solleren.JsonData value;
            // The instance is created before any key is read. A field whose key is absent and that
            // has no else branch keeps its constructor value, while ImageId, CardNumber and Skills
            // are set to null. For example, {"quantity": 3} gives Quantity 3, GoalDays at its
            // constructor value and ImageId null.
            var result = new LoginBonusItem();
            { if (jsonData.TryGetValue("item_name", out value)) result.ItemName = (string)value; }
            { if (jsonData.TryGetValue("image_id", out value)) result.ImageId = ((System.Nullable<System.Int32>)value); else result.ImageId = null; }

            { if (jsonData.TryGetValue("item_state", out value)) result.ItemState = value.Create(default(LoginBonusItemState)); }
            { if (jsonData.TryGetValue("goal_days", out value)) result.GoalDays = (int)value; }
            { if (jsonData.TryGetValue("card_number", out value)) result.CardNumber = ((System.Nullable<System.Int32>)value); else result.CardNumber = null; }

            { if (jsonData.TryGetValue("skills", out value)) result.Skills = value.Create((System.Collections.Generic.List<Skill>)null); else result.Skills = null; }
            { if (jsonData.TryGetValue("quantity", out value)) result.Quantity = (int)value; }


            // Once the input passes the object check, the result is non-null even if no key
            // matched, as with {}.
            return result;
        }
        public static System.Collections.Generic.List<LoginBonusItem> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<LoginBonusItem> dummy)
        {
            { if (jsonData == null || !jsonData.IsArray) return null; }
            var list = new System.Collections.Generic.List<LoginBonusItem>();
            // A non-object entry such as a number becomes a null element, because the per-item
            // Create above returns null for it. Positions therefore stay aligned with the JSON
            // array.
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create(default(LoginBonusItem)));
            return list;
        }

        //For LoginBonusReport
        public static string ToJson(this LoginBonusReport item) { return (item == null) ? "null" : item.ToString(); }

        /// <summary>
        /// item must be non-null here; only ToJson maps null to the text null.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this LoginBonusReport item) { return LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<LoginBonusReport> list)
        {
            // Same per-element forwarding as the other sequence overloads.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads title, term and reports. Term and Reports are nulled when their key is absent, but
        /// Title has no else branch and keeps its constructor value.
        /// </summary>
        public static LoginBonusReport Create(this LitJson.Solleren.JsonData jsonData, LoginBonusReport dummy)
        {
            { if (jsonData == null || !jsonData.IsObject) return null; }
            LitJson.Solleren.JsonData value;
            // reports is not cast directly. A non-null value is written back to JSON text and read
            // by JsonMapper.ToObject into a List<string>, so ["a","b"] becomes a two-item list. If
            // the key is present but holds null, the inner check skips the assignment and Reports
            // keeps its constructor value instead of being nulled.
            var result = new LoginBonusReport();
            { if (jsonData.TryGetValue("title", out value)) result.Title = (string)value; }
            { if (jsonData.TryGetValue("term", out value)) result.Term = (string)value; else result.Term = null; }

            { if (jsonData.TryGetValue("reports", out value)) { if (value != null) result.Reports = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<System.String>>((value).ToJson()); } else result.Reports = null; }


            return result;
        }
        public static System.Collections.Generic.List<LoginBonusReport> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<LoginBonusReport> dummy)
        {
            { if (jsonData == null || !jsonData.IsArray) return null; }
            var list = new System.Collections.Generic.List<LoginBonusReport>();
            // Same array-to-list walk as the other list overloads; a null or non-object entry
            // stays a null element.
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create(default(LoginBonusReport)));
            return list;
        }

        //For LoginUserInfo
        public static string ToJson(this LoginUserInfo item) { return (item == null) ? "null" : item.ToString(); }

        /// <summary>
        /// Parses the item's ToString output, so item must be non-null.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this LoginUserInfo item) { return LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<LoginUserInfo> list)
        {
            // Forwards each LoginUserInfo to the single-item ToJsonData above.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Builds the login-time snapshot from a JSON object. Nested objects and lists, such as
        /// user point, villages, cards, units, queues, alliances and charge status, go through
        /// their own Create overloads, and AlliancePost.None only selects the enum overload. Fields
        /// with an else branch, such as Quest, the four queue lists and IsLegionLeader, are nulled
        /// when absent; the rest, including MaxCardNum and IsTutorial, keep their constructor
        /// values.
        /// </summary>
        public static LoginUserInfo Create(this LitJson.Solleren.JsonData jsonData, LoginUserInfo dummy)
        {
            { if (jsonData == null || !jsonData.IsObject) return null; }
            LitJson.Solleren.JsonData value;
            // RequiredHpRatioForDeck is read as a double when the JSON holds one; otherwise it is
            // cast to int and widened, so 0.75 gives 0.75 and a whole-number 1 gives 1.0.
            // ReduceTimeRequiredTrainElement uses the same text round trip as
            // LoginBonusReport.Reports, here into a List<double>. It has no else branch, so it is
            // left unchanged when the key is absent.
            var result = new LoginUserInfo();
            { if (jsonData.TryGetValue("session_id", out value)) result.SessionId = (string)value; }
            { if (jsonData.TryGetValue("server_time", out value)) result.ServerTime = (string)value; }

            { if (jsonData.TryGetValue("user_point", out value)) result.UserPoint = value.Create((UserPoint)null); }
            { if (jsonData.TryGetValue("resource_status", out value)) result.ResourceStatus = value.Create((ResourceStatus)null); }
            { if (jsonData.TryGetValue("simple_user", out value)) result.SimpleUser = value.Create((SimpleUser)null); }
            { if (jsonData.TryGetValue("alliance", out value)) result.Alliance = value.Create((Alliance)null); }
            { if (jsonData.TryGetValue("alliance_post_type", out value)) result.AlliancePostType = value.Create(AlliancePost.None); }

            { if (jsonData.TryGetValue("village", out value)) result.Village = value.Create((System.Collections.Generic.List<Village>)null); }
            { if (jsonData.TryGetValue("card", out value)) result.Card = value.Create((System.Collections.Generic.List<CardCharacter>)null); }
            { if (jsonData.TryGetValue("unit", out value)) result.Unit = value.Create((System.Collections.Generic.List<Unit>)null); }
            { if (jsonData.TryGetValue("max_card_num", out value)) result.MaxCardNum = (int)value; }
            { if (jsonData.TryGetValue("reward_extended_card_num", out value)) result.RewardExtendedCardNum = (int)value; }
            { if (jsonData.TryGetValue("castle_fall_end_date", out value)) result.CastleFallEndDate = (string)value; else result.CastleFallEndDate = null; }
            { if (jsonData.TryGetValue("is_tutorial", out value)) result.IsTutorial = (bool)value; }
            { if (jsonData.TryGetValue("quest", out value)) result.Quest = value.Create((Quest)null); else result.Quest = null; }
            { if (jsonData.TryGetValue("key_quest", out value)) result.KeyQuest = value.Create((Quest)null); else result.KeyQuest = null; }
            { if (jsonData.TryGetValue("queue_battle", out value)) result.QueueBattle = value.Create((System.Collections.Generic.List<QueueBattle>)null); else result.QueueBattle = null; }
            { if (jsonData.TryGetValue("queue_facility", out value)) result.QueueFacility = value.Create((System.Collections.Generic.List<QueueFacility>)null); else result.QueueFacility = null; }
            { if (jsonData.TryGetValue("queue_territory", out value)) result.QueueTerritory = value.Create((System.Collections.Generic.List<QueueTerritory>)null); else result.QueueTerritory = null; }
            { if (jsonData.TryGetValue("queue_troop", out value)) result.QueueTroop = value.Create((System.Collections.Generic.List<QueueTroop>)null); else result.QueueTroop = null; }
            { if (jsonData.TryGetValue("union_skill_cost", out value)) result.UnionSkillCost = (int)value; }
            { if (jsonData.TryGetValue("delete_skill_cost", out value)) result.DeleteSkillCost = (int)value; }
            { if (jsonData.TryGetValue("friendly_alliance", out value)) result.FriendlyAlliance = value.Create((System.Collections.Generic.List<Alliance>)null); else result.FriendlyAlliance = null; }
            { if (jsonData.TryGetValue("antagonistic_alliance", out value)) result.AntagonisticAlliance = value.Create((System.Collections.Generic.List<Alliance>)null); else result.AntagonisticAlliance = null; }
            { if (jsonData.TryGetValue("reduce_time_required_train_element", out value)) { if (value != null) result.ReduceTimeRequiredTrainElement = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<System.Double>>((value).ToJson()); } }
            { if (jsonData.TryGetValue("max_support_card_num", out value)) result.MaxSupportCardNum = (int)value; }
            { if (jsonData.TryGetValue("required_hp_ratio_for_deck", out value)) { if (value != null && value.IsDouble) result.RequiredHpRatioForDeck = (double)value; else result.RequiredHpRatioForDeck = (int)value; } }
            { if (jsonData.TryGetValue("tile_version", out value)) result.TileVersion = (string)value; }
            { if (jsonData.TryGetValue("is_sold_cp", out value)) result.IsSoldCp = (bool)value; }

            { if (jsonData.TryGetValue("charge_status", out value)) result.ChargeStatus = value.Create((System.Collections.Generic.List<ChargeStatus>)null); else result.ChargeStatus = null; }
            { if (jsonData.TryGetValue("addcost_status", out value)) result.AddcostStatus = value.Create((System.Collections.Generic.List<ChargeStatus>)null); else result.AddcostStatus = null; }
            { if (jsonData.TryGetValue("alliance_bookmark_map", out value)) result.AllianceBookmarkMap = value.Create((System.Collections.Generic.List<BookmarkMap>)null); else result.AllianceBookmarkMap = null; }
            { if (jsonData.TryGetValue("notification", out value)) result.Notification = value.Create((NewInfoNotification)null); }
            { if (jsonData.TryGetValue("message_id_s", out value)) result.MessageIdS = ((System.Nullable<System.Int32>)value); else result.MessageIdS = null; }
            { if (jsonData.TryGetValue("message_reload_time", out value)) result.MessageReloadTime = (int)value; }
            { if (jsonData.TryGetValue("dispatch_cancellation_limit_time", out value)) result.DispatchCancellationLimitTime = (int)value; }
            { if (jsonData.TryGetValue("beginner_protected_date", out value)) result.BeginnerProtectedDate = (string)value; else result.BeginnerProtectedDate = null; }
            { if (jsonData.TryGetValue("limitedtime_duel_status", out value)) result.LimitedtimeDuelStatus = ((System.Nullable<System.Int32>)value); else result.LimitedtimeDuelStatus = null; }

            { if (jsonData.TryGetValue("campaign_info", out value)) result.CampaignInfo = value.Create((CampaignInfo)null); }
            { if (jsonData.TryGetValue("is_hold_league_duel", out value)) result.IsHoldLeagueDuel = (bool)value; }
            { if (jsonData.TryGetValue("is_hold_chain_duel", out value)) result.IsHoldChainDuel = (bool)value; }
            { if (jsonData.TryGetValue("has_remove_territory_authorization", out value)) result.HasRemoveTerritoryAuthorization = (bool)value; }
            { if (jsonData.TryGetValue("is_legion_leader", out value)) result.IsLegionLeader = ((System.Nullable<System.Boolean>)value); else result.IsLegionLeader = null; }


            // Server time, castle fall end date and beginner protection date stay raw strings; no
            // date parsing happens in this method.
            return result;
        }
        public static System.Collections.Generic.List<LoginUserInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<LoginUserInfo> dummy)
        {
            { if (jsonData == null || !jsonData.IsArray) return null; }
            var list = new System.Collections.Generic.List<LoginUserInfo>();
            // Each array entry goes to the LoginUserInfo Create above, so a non-object entry
            // becomes a null element.
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create(default(LoginUserInfo)));
            return list;
        }

        //For Lot
        public static string ToJson(this Lot item) { return (item == null) ? "null" : item.ToString(); }

        /// <summary>
        /// item must be non-null here; the Lot's ToString output must be parseable JSON.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this Lot item) { return LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<Lot> list)
        {
            // Forwards each Lot to the single-item ToJsonData above.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// The LotPriceType.FreeFirst argument only selects the enum overload for lot_price_type.
        /// can_not_draw_reason becomes a list of nullable enum values through its list overload, or
        /// null when the key is absent; the int fields keep their constructor values when missing.
        /// </summary>
        public static Lot Create(this LitJson.Solleren.JsonData jsonData, Lot dummy)
        {
            { if (jsonData == null || !jsonData.IsObject) return null; }
            LitJson.Solleren.JsonData value;
            var result = new Lot();
            { if (jsonData.TryGetValue("lot_id", out value)) result.LotId = (int)value; }
            { if (jsonData.TryGetValue("price", out value)) result.Price = (int)value; }
            { if (jsonData.TryGetValue("lot_price_type", out value)) result.LotPriceType = value.Create(LotPriceType.FreeFirst); }
            { if (jsonData.TryGetValue("continue_drawable_max_count", out value)) result.ContinueDrawableMaxCount = (int)value; }
            { if (jsonData.TryGetValue("can_not_draw_reason", out value)) result.CanNotDrawReason = value.Create((System.Collections.Generic.List<CanNotDrawReason?>)null); else result.CanNotDrawReason = null; }


            return result;
        }
        public static System.Collections.Generic.List<Lot> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<Lot> dummy)
        {
            { if (jsonData == null || !jsonData.IsArray) return null; }
            var list = new System.Collections.Generic.List<Lot>();
            // Nested lots inside LuckyBagLotInfo go through the single-item Create rather than
            // this list form.
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create(default(Lot)));
            return list;
        }

        //For LotCard
        public static string ToJson(this LotCard item) { return (item == null) ? "null" : item.ToString(); }

        /// <summary>
        /// item must be non-null here; the card's ToString output is parsed as JSON.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this LotCard item) { return LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<LotCard> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// card_number and order are plain ints with no else branch. attention is a nullable int
        /// that is nulled when missing, so an absent attention is distinct from a value of 0.
        /// </summary>
        public static LotCard Create(this LitJson.Solleren.JsonData jsonData, LotCard dummy)
        {
            { if (jsonData == null || !jsonData.IsObject) return null; }
            LitJson.Solleren.JsonData value;
            var result = new LotCard();
            { if (jsonData.TryGetValue("card_number", out value)) result.CardNumber = (int)value; }
            { if (jsonData.TryGetValue("order", out value)) result.Order = (int)value; }
            { if (jsonData.TryGetValue("attention", out value)) result.Attention = ((System.Nullable<System.Int32>)value); else result.Attention = null; }


            return result;
        }
        public static System.Collections.Generic.List<LotCard> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<LotCard> dummy)
        {
            { if (jsonData == null || !jsonData.IsArray) return null; }
            var list = new System.Collections.Generic.List<LotCard>();
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create(default(LotCard)));
            // The result has one entry per array element, null for any non-object entry.
            return list;
        }

        //For LotInfo
        public static string ToJson(this LotInfo item) { return (item == null) ? "null" : item.ToString(); }

        /// <summary>
        /// item must be non-null here; the value is parsed from its ToString output.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this LotInfo item) { return LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<LotInfo> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Lot categories and each kind of lot info are built by their own list or object Create
        /// overloads. Every lot-info key is nulled when absent, but lot_category has no else branch
        /// and keeps its constructor value.
        /// </summary>
        public static LotInfo Create(this LitJson.Solleren.JsonData jsonData, LotInfo dummy)
        {
            { if (jsonData == null || !jsonData.IsObject) return null; }
            LitJson.Solleren.JsonData value;
            // Each kind of lot info lives in its own field, so one response can carry several
            // kinds at once.
            var result = new LotInfo();
            { if (jsonData.TryGetValue("has_card_count", out value)) result.HasCardCount = (int)value; }
            { if (jsonData.TryGetValue("card_max_count", out value)) result.CardMaxCount = (int)value; }
            { if (jsonData.TryGetValue("lot_category", out value)) result.LotCategory = value.Create((System.Collections.Generic.List<LotCategory>)null); }
            { if (jsonData.TryGetValue("chance_lot_info", out value)) result.ChanceLotInfo = value.Create((ChanceLotInfo)null); else result.ChanceLotInfo = null; }
            { if (jsonData.TryGetValue("lucky_bag_lot_info", out value)) result.LuckyBagLotInfo = value.Create((System.Collections.Generic.List<LuckyBagLotInfo>)null); else result.LuckyBagLotInfo = null; }
            { if (jsonData.TryGetValue("special_lot_info", out value)) result.SpecialLotInfo = value.Create((System.Collections.Generic.List<SpecialLotInfo>)null); else result.SpecialLotInfo = null; }
            { if (jsonData.TryGetValue("box_lot_info", out value)) result.BoxLotInfo = value.Create((System.Collections.Generic.List<BoxLotInfo>)null); else result.BoxLotInfo = null; }
            { if (jsonData.TryGetValue("gold_lot_info", out value)) result.GoldLotInfo = value.Create((System.Collections.Generic.List<GoldLotInfo>)null); else result.GoldLotInfo = null; }
            { if (jsonData.TryGetValue("ticket_lot_info", out value)) result.TicketLotInfo = value.Create((System.Collections.Generic.List<TicketLotInfo>)null); else result.TicketLotInfo = null; }
            { if (jsonData.TryGetValue("lite_lot_info", out value)) result.LiteLotInfo = value.Create((System.Collections.Generic.List<LiteLotInfo>)null); else result.LiteLotInfo = null; }


            return result;
        }
        public static System.Collections.Generic.List<LotInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<LotInfo> dummy)
        {
            { if (jsonData == null || !jsonData.IsArray) return null; }
            var list = new System.Collections.Generic.List<LotInfo>();
            // Order of LotInfo entries follows the JSON array.
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create(default(LotInfo)));
            return list;
        }

        //For LuckyBagLotInfo
        public static string ToJson(this LuckyBagLotInfo item) { return (item == null) ? "null" : item.ToString(); }

        /// <summary>
        /// item must be non-null here; the value is parsed from its ToString output.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this LuckyBagLotInfo item) { return LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<LuckyBagLotInfo> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// lot holds a single nested Lot built by the Lot Create above and has no else branch.
        /// DrawableLimitCount and DrawableMaxCount are nullable and nulled when absent, unlike
        /// DrawingCardCount and DrawableWoldLimitCount, which keep their constructor values.
        /// </summary>
        public static LuckyBagLotInfo Create(this LitJson.Solleren.JsonData jsonData, LuckyBagLotInfo dummy)
        {
            { if (jsonData == null || !jsonData.IsObject) return null; }
            LitJson.Solleren.JsonData value;
            var result = new LuckyBagLotInfo();
            { if (jsonData.TryGetValue("lot_group_id", out value)) result.LotGroupId = (int)value; }
            { if (jsonData.TryGetValue("image_url", out value)) result.ImageUrl = (string)value; }
            { if (jsonData.TryGetValue("drawing_card_count", out value)) result.DrawingCardCount = (int)value; }
            { if (jsonData.TryGetValue("drawable_wold_limit_count", out value)) result.DrawableWoldLimitCount = (int)value; }
            { if (jsonData.TryGetValue("drawable_limit_count", out value)) result.DrawableLimitCount = ((System.Nullable<System.Int32>)value); else result.DrawableLimitCount = null; }
            { if (jsonData.TryGetValue("drawable_max_count", out value)) result.DrawableMaxCount = ((System.Nullable<System.Int32>)value); else result.DrawableMaxCount = null; }
            { if (jsonData.TryGetValue("lot", out value)) result.Lot = value.Create((Lot)null); }


            // A lot key holding a non-object value gives a null Lot, because the Lot Create
            // returns null for non-objects.
            return result;
        }
        public static System.Collections.Generic.List<LuckyBagLotInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<LuckyBagLotInfo> dummy)
        {
            { if (jsonData == null || !jsonData.IsArray) return null; }
            var list = new System.Collections.Generic.List<LuckyBagLotInfo>();
            // Each entry is parsed by the LuckyBagLotInfo Create above, keeping array positions.
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create(default(LuckyBagLotInfo)));
            return list;
        }

        //For MapTile
        public static string ToJson(this MapTile item) { return (item == null) ? "null" : item.ToString(); }

        /// <summary>
        /// item must be non-null here; the tile's ToString output is parsed as JSON.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this MapTile item) { return LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<MapTile> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Tile coordinates and panel_pattern_id are ints with no else branch; every other field is
        /// nullable and nulled when its key is absent. For example, {"map_tile_x":3,"map_tile_y":5}
        /// gives coordinates 3 and 5, nulls elsewhere and PanelPatternId at its constructor value.
        /// relation_type uses the nullable AllianceRelation overload and village the SimpleVillage
        /// overload.
        /// </summary>
        public static MapTile Create(this LitJson.Solleren.JsonData jsonData, MapTile dummy)
        {
            { if (jsonData == null || !jsonData.IsObject) return null; }
            LitJson.Solleren.JsonData value;
            var result = new MapTile();
            { if (jsonData.TryGetValue("map_tile_x", out value)) result.MapTileX = (int)value; }
            { if (jsonData.TryGetValue("map_tile_y", out value)) result.MapTileY = (int)value; }
            { if (jsonData.TryGetValue("dynamic_map_tile_sprite_type", out value)) result.DynamicMapTileSpriteType = ((System.Nullable<System.Int32>)value); else result.DynamicMapTileSpriteType = null; }
            { if (jsonData.TryGetValue("relation_type", out value)) result.RelationType = value.Create((AllianceRelation?)null); else result.RelationType = null; }
            { if (jsonData.TryGetValue("panel_pattern_id", out value)) result.PanelPatternId = (int)value; }
            { if (jsonData.TryGetValue("protect_end_date", out value)) result.ProtectEndDate = (string)value; else result.ProtectEndDate = null; }
            { if (jsonData.TryGetValue("is_open", out value)) result.IsOpen = ((System.Nullable<System.Boolean>)value); else result.IsOpen = null; }
            { if (jsonData.TryGetValue("village", out value)) result.Village = value.Create((SimpleVillage)null); else result.Village = null; }
            { if (jsonData.TryGetValue("legion_id", out value)) result.LegionId = ((System.Nullable<System.Int32>)value); else result.LegionId = null; }
            { if (jsonData.TryGetValue("is_clear_point", out value)) result.IsClearPoint = ((System.Nullable<System.Boolean>)value); else result.IsClearPoint = null; }
            { if (jsonData.TryGetValue("total_clear_point", out value)) result.TotalClearPoint = ((System.Nullable<System.Int32>)value); else result.TotalClearPoint = null; }
            { if (jsonData.TryGetValue("clear_point", out value)) result.ClearPoint = ((System.Nullable<System.Int32>)value); else result.ClearPoint = null; }
            { if (jsonData.TryGetValue("clear_point_minutes", out value)) result.ClearPointMinutes = ((System.Nullable<System.Int32>)value); else result.ClearPointMinutes = null; }

            // ProtectEndDate stays a raw string; no date parsing happens here.
            return result;
        }
        public static System.Collections.Generic.List<MapTile> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<MapTile> dummy)
        {
            { if (jsonData == null || !jsonData.IsArray) return null; }
            var list = new System.Collections.Generic.List<MapTile>();
            // Tiles keep the order of the JSON array; nothing here sorts or indexes them by
            // coordinate.
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create(default(MapTile)));
            return list;
        }

        //For MapTileMaster
        public static string ToJson(this MapTileMaster item) { return (item == null) ? "null" : item.ToString(); }

        /// <summary>
        /// Same ToString-then-parse conversion as the other types, so item must be non-null.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this MapTileMaster item) { return LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<MapTileMaster> list)
        {
            // Forwards each MapTileMaster to the single-item ToJsonData above.
            return list.ToJsonData(x => x.ToJsonData());
        }
    }
}
