/*
 * Maps RPC payload types to and from LitJson JsonData trees through extension methods on the
 * shared partial JsonExtensions class. To serialize, an object's ToString text is parsed by
 * JsonMapper.ToObject into a JsonData, and a sequence is handed to a generic ToJsonData overload
 * together with a per-element converter. To deserialize, each Create overload reads known
 * snake_case keys from a JSON object into a new instance. Nested values such as positions, effect
 * lists or lot data go to whichever Create overload the static type of a typed null second
 * argument selects. Array overloads call the single-object overload for every element, so a turn's
 * action_info array yields actions whose target_info arrays in turn yield effect objects.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        /// <summary>
        /// Passes the per-item ToJsonData conversion as the selector to the generic sequence
        /// overload, so the shape of the result comes from that overload and the content of each
        /// entry from the item conversion.
        /// </summary>
        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BaseCaptureInfo> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Builds a BaseCaptureInfo from a JSON object and returns null for a null node or a
        /// non-object node such as an array or a number. The dummy argument is never read; its
        /// static type only picks this overload, which is why callers write
        /// jsonData.Create((BaseCaptureInfo)null). Every key is optional: an absent key leaves that
        /// property as the constructor set it, so {"name":"A"} yields an object with only Name
        /// assigned.
        /// </summary>
        public static BaseCaptureInfo Create(this JsonData jsonData, BaseCaptureInfo dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            var item = new BaseCaptureInfo();

            JsonData _base_capture_id;
            // Each TryGetValue guard skips the assignment when the key is absent. A present value
            // is turned into the property type through JsonData's explicit conversion operator.
            if (jsonData.TryGetValue("base_capture_id", out _base_capture_id))
            {
                item.BaseCaptureId = (int) _base_capture_id;
            }

            JsonData _state;
            if (jsonData.TryGetValue("state", out _state))
            {
                // BaseCaptureState.None is passed only so that overload resolution picks the
                // BaseCaptureState version of Create; the state itself comes from the "state"
                // node.
                item.State = _state.Create((BaseCaptureState) BaseCaptureState.None);
            }

            JsonData _name;
            if (jsonData.TryGetValue("name", out _name))
            {
                item.Name = (string) _name;
            }

            JsonData _pos;
            if (jsonData.TryGetValue("pos", out _pos))
            {
                // The "pos" node goes to the Position overload of Create, which the typed null
                // argument selects.
                item.Pos = _pos.Create((Position) null);
            }

            JsonData _dispatch_num;
            if (jsonData.TryGetValue("dispatch_num", out _dispatch_num))
            {
                item.DispatchNum = (int) _dispatch_num;
            }

            JsonData _arrival_num;
            if (jsonData.TryGetValue("arrival_num", out _arrival_num))
            {
                item.ArrivalNum = (int) _arrival_num;
            }

            JsonData _date_modified;
            if (jsonData.TryGetValue("date_modified", out _date_modified))
            {
                item.DateModified = (string) _date_modified;
            }

            JsonData _is_dispatched;
            if (jsonData.TryGetValue("is_dispatched", out _is_dispatched))
            {
                item.IsDispatched = (bool) _is_dispatched;
            }

            return item;
        }

        /// <summary>
        /// Produces one entry per array element, in array order, and returns null rather than an
        /// empty list when the node is null or not an array. Elements are not filtered:
        /// [{"name":"A"}, 7] gives a two-entry list whose second entry is null, because the element
        /// overload rejects non-objects.
        /// </summary>
        public static System.Collections.Generic.List<BaseCaptureInfo> Create(this JsonData jsonData, System.Collections.Generic.List<BaseCaptureInfo> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<BaseCaptureInfo>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add( jsonData[i].Create((BaseCaptureInfo)null) );
            }
            return list;
        }
        /// <summary>
        /// Writes the literal text null for a null item, so the output is still JSON text.
        /// Otherwise it returns ToString, which the parsing in ToJsonData below treats as JSON.
        /// </summary>
        public static string ToJson(this BattleActionInfo item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Round-trips through text: the item's ToString output is parsed back into a JsonData
        /// tree. The item must therefore be non-null, since there is no null branch as there is in
        /// ToJson, and its ToString must return JSON that JsonMapper.ToObject can read.
        /// </summary>
        public static JsonData ToJsonData(this BattleActionInfo item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// Every element reaches the single-item overload above, which calls ToString directly, so
        /// the sequence must not contain null entries.
        /// </summary>
        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BattleActionInfo> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads an action from a JSON object. The three scalar keys are optional and keep
        /// constructor values when absent, and target_info is the only nested part. Returns null
        /// for a null or non-object node.
        /// </summary>
        public static BattleActionInfo Create(this JsonData jsonData, BattleActionInfo dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            var item = new BattleActionInfo();

            JsonData _action_card_id;
            if (jsonData.TryGetValue("action_card_id", out _action_card_id))
            {
                item.ActionCardId = (int) _action_card_id;
            }

            JsonData _action_name;
            if (jsonData.TryGetValue("action_name", out _action_name))
            {
                item.ActionName = (string) _action_name;
            }

            JsonData _is_assist;
            if (jsonData.TryGetValue("is_assist", out _is_assist))
            {
                item.IsAssist = (bool) _is_assist;
            }

            JsonData _target_info;
            if (jsonData.TryGetValue("target_info", out _target_info))
            {
                // A "target_info" array becomes a list of effects via the BattleEffectInfo list
                // overload. A present value that is not an array, such as an object, comes back as
                // null from that overload's array check.
                item.TargetInfo = _target_info.Create((System.Collections.Generic.List<BattleEffectInfo>) null);
            }
            else
            {
                // An absent "target_info" is set to null explicitly instead of keeping the
                // constructor value. A null TargetInfo therefore covers both a missing key and a
                // non-array value.
                item.TargetInfo = null;
            }

            return item;
        }

        /// <summary>
        /// Same array rule as the other list overloads: null for a non-array node, otherwise one
        /// action per element, with null entries for elements that are not objects.
        /// </summary>
        public static System.Collections.Generic.List<BattleActionInfo> Create(this JsonData jsonData, System.Collections.Generic.List<BattleActionInfo> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<BattleActionInfo>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add( jsonData[i].Create((BattleActionInfo)null) );
            }
            return list;
        }
        /// <summary>
        /// Same null-to-"null" rule as the other ToJson methods, applied to effects.
        /// </summary>
        public static string ToJson(this BattleEffectInfo item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Needs a non-null effect whose ToString yields JSON text.
        /// </summary>
        public static JsonData ToJsonData(this BattleEffectInfo item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// Converts each effect through the single-item overload, so no entry may be null.
        /// </summary>
        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BattleEffectInfo> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads one effect entry. accept_card_id, effect and effect_type keep constructor values
        /// when absent, while hit_status and is_kill are nullable and forced to null when their
        /// keys are missing.
        /// </summary>
        public static BattleEffectInfo Create(this JsonData jsonData, BattleEffectInfo dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            var item = new BattleEffectInfo();

            JsonData _accept_card_id;
            if (jsonData.TryGetValue("accept_card_id", out _accept_card_id))
            {
                item.AcceptCardId = (int) _accept_card_id;
            }

            JsonData _effect;
            if (jsonData.TryGetValue("effect", out _effect))
            {
                item.Effect = (string) _effect;
            }

            JsonData _effect_type;
            if (jsonData.TryGetValue("effect_type", out _effect_type))
            {
                item.EffectType = (int) _effect_type;
            }

            JsonData _hit_status;
            if (jsonData.TryGetValue("hit_status", out _hit_status))
            {
                // hit_status is read as a nullable int. With the else branch below, HitStatus is
                // null exactly when the key was not sent, so null is not the same as a sent 0.
                item.HitStatus = (int?) _hit_status;
            }
            else
            {
                item.HitStatus = null;
            }

            JsonData _is_kill;
            if (jsonData.TryGetValue("is_kill", out _is_kill))
            {
                // is_kill follows the same rule: a missing key leaves IsKill null, which stays
                // distinct from a sent false.
                item.IsKill = (bool?) _is_kill;
            }
            else
            {
                item.IsKill = null;
            }

            return item;
        }

        /// <summary>
        /// Builds the effect list used by BattleActionInfo.TargetInfo, one entry per array element
        /// in order.
        /// </summary>
        public static System.Collections.Generic.List<BattleEffectInfo> Create(this JsonData jsonData, System.Collections.Generic.List<BattleEffectInfo> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<BattleEffectInfo>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add( jsonData[i].Create((BattleEffectInfo)null) );
            }
            return list;
        }
        /// <summary>
        /// Emits "null" for a missing report card, otherwise its ToString text.
        /// </summary>
        public static string ToJson(this BattleReportCardInfo item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Same text round trip as the other ToJsonData methods, with the same non-null
        /// requirement.
        /// </summary>
        public static JsonData ToJsonData(this BattleReportCardInfo item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BattleReportCardInfo> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads one card's battle report. The HP figures and combat power are strings, not
        /// numbers. combat_power, is_max_combat_power, morale and troop_count are nullable and set
        /// to null when absent; the other keys keep constructor values.
        /// </summary>
        public static BattleReportCardInfo Create(this JsonData jsonData, BattleReportCardInfo dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            var item = new BattleReportCardInfo();

            JsonData _card_id;
            if (jsonData.TryGetValue("card_id", out _card_id))
            {
                item.CardId = (int) _card_id;
            }

            JsonData _card_number;
            if (jsonData.TryGetValue("card_number", out _card_number))
            {
                item.CardNumber = (int) _card_number;
            }

            JsonData _battle_start_hp;
            if (jsonData.TryGetValue("battle_start_hp", out _battle_start_hp))
            {
                // battle_start_hp and battle_start_max_hp use the string conversion, so the values
                // stay text, and any arithmetic on them needs a parse first.
                item.BattleStartHp = (string) _battle_start_hp;
            }

            JsonData _battle_start_max_hp;
            if (jsonData.TryGetValue("battle_start_max_hp", out _battle_start_max_hp))
            {
                item.BattleStartMaxHp = (string) _battle_start_max_hp;
            }

            JsonData _combat_power;
            if (jsonData.TryGetValue("combat_power", out _combat_power))
            {
                // combat_power is text as well, but unlike the HP fields it falls back to null
                // when absent.
                item.CombatPower = (string) _combat_power;
            }
            else
            {
                item.CombatPower = null;
            }

            JsonData _is_max_combat_power;
            if (jsonData.TryGetValue("is_max_combat_power", out _is_max_combat_power))
            {
                // Nullable bool: null means the flag was not sent, which is not the same as false.
                item.IsMaxCombatPower = (bool?) _is_max_combat_power;
            }
            else
            {
                item.IsMaxCombatPower = null;
            }

            JsonData _morale;
            if (jsonData.TryGetValue("morale", out _morale))
            {
                // morale and troop_count below are nullable ints, each null when its key is
                // missing, so a sent 0 stays distinguishable from no value.
                item.Morale = (int?) _morale;
            }
            else
            {
                item.Morale = null;
            }

            JsonData _troop_count;
            if (jsonData.TryGetValue("troop_count", out _troop_count))
            {
                item.TroopCount = (int?) _troop_count;
            }
            else
            {
                item.TroopCount = null;
            }

            JsonData _is_support_card;
            if (jsonData.TryGetValue("is_support_card", out _is_support_card))
            {
                // is_support_card is a plain bool, so an absent key leaves the constructor value
                // rather than null.
                item.IsSupportCard = (bool) _is_support_card;
            }

            return item;
        }

        /// <summary>
        /// One report card per array element, with null entries for non-object elements.
        /// </summary>
        public static System.Collections.Generic.List<BattleReportCardInfo> Create(this JsonData jsonData, System.Collections.Generic.List<BattleReportCardInfo> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<BattleReportCardInfo>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add( jsonData[i].Create((BattleReportCardInfo)null) );
            }
            return list;
        }
        /// <summary>
        /// Serializes a turn, or returns "null" when there is none.
        /// </summary>
        public static string ToJson(this BattleTurnInfo item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this BattleTurnInfo item)
        {
            // Parses the turn's ToString JSON; the turn must be non-null.
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BattleTurnInfo> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// A turn carries only its action list. Parsing it runs turn, then actions, then effects:
        /// action_info goes to the BattleActionInfo list overload, and each action's target_info
        /// goes to the BattleEffectInfo list overload.
        /// </summary>
        public static BattleTurnInfo Create(this JsonData jsonData, BattleTurnInfo dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            var item = new BattleTurnInfo();

            JsonData _action_info;
            if (jsonData.TryGetValue("action_info", out _action_info))
            {
                item.ActionInfo = _action_info.Create((System.Collections.Generic.List<BattleActionInfo>) null);
            }
            else
            {
                // An absent "action_info" sets ActionInfo to null explicitly, the same result a
                // non-array value gets from the list overload.
                item.ActionInfo = null;
            }

            return item;
        }

        /// <summary>
        /// Converts an array of turns in order, keeping one entry per element so turn indexes match
        /// the array.
        /// </summary>
        public static System.Collections.Generic.List<BattleTurnInfo> Create(this JsonData jsonData, System.Collections.Generic.List<BattleTurnInfo> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<BattleTurnInfo>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add( jsonData[i].Create((BattleTurnInfo)null) );
            }
            return list;
        }
        /// <summary>
        /// Returns "null" for a missing bookmark, otherwise its ToString text.
        /// </summary>
        public static string ToJson(this BookmarkMap item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this BookmarkMap item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BookmarkMap> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads a bookmarked map point: an id, a name and integer map_x/map_y coordinates, with a
        /// nullable user_name. For {"map_x":10,"map_y":-4}, MapX becomes 10, MapY becomes -4, and
        /// UserName is null.
        /// </summary>
        public static BookmarkMap Create(this JsonData jsonData, BookmarkMap dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            var item = new BookmarkMap();

            JsonData _bookmark_map_id;
            if (jsonData.TryGetValue("bookmark_map_id", out _bookmark_map_id))
            {
                item.BookmarkMapId = (int) _bookmark_map_id;
            }

            JsonData _bookmark_map_name;
            if (jsonData.TryGetValue("bookmark_map_name", out _bookmark_map_name))
            {
                item.BookmarkMapName = (string) _bookmark_map_name;
            }

            JsonData _map_x;
            if (jsonData.TryGetValue("map_x", out _map_x))
            {
                item.MapX = (int) _map_x;
            }

            JsonData _map_y;
            if (jsonData.TryGetValue("map_y", out _map_y))
            {
                item.MapY = (int) _map_y;
            }

            JsonData _user_name;
            if (jsonData.TryGetValue("user_name", out _user_name))
            {
                item.UserName = (string) _user_name;
            }
            else
            {
                // user_name is the only bookmark field reset to null when absent; the id, name and
                // coordinates keep constructor values.
                item.UserName = null;
            }

            return item;
        }

        /// <summary>
        /// One bookmark per array element, with a null entry wherever an element is not an object.
        /// </summary>
        public static System.Collections.Generic.List<BookmarkMap> Create(this JsonData jsonData, System.Collections.Generic.List<BookmarkMap> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<BookmarkMap>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add( jsonData[i].Create((BookmarkMap)null) );
            }
            return list;
        }
        /// <summary>
        /// Emits "null" for a missing box card.
        /// </summary>
        public static string ToJson(this BoxLotCard item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this BoxLotCard item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BoxLotCard> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads a card entry of a box lot, made of a card number and a remaining count. Both keep
        /// constructor values when absent.
        /// </summary>
        public static BoxLotCard Create(this JsonData jsonData, BoxLotCard dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            var item = new BoxLotCard();

            JsonData _card_number;
            if (jsonData.TryGetValue("card_number", out _card_number))
            {
                item.CardNumber = (int) _card_number;
            }

            JsonData _remain_num;
            if (jsonData.TryGetValue("remain_num", out _remain_num))
            {
                item.RemainNum = (int) _remain_num;
            }

            return item;
        }

        /// <summary>
        /// Produces the list stored in BoxLotInfo.BoxCards, one entry per array element.
        /// </summary>
        public static System.Collections.Generic.List<BoxLotCard> Create(this JsonData jsonData, System.Collections.Generic.List<BoxLotCard> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<BoxLotCard>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add( jsonData[i].Create((BoxLotCard)null) );
            }
            return list;
        }
        /// <summary>
        /// Emits "null" for a missing box lot.
        /// </summary>
        public static string ToJson(this BoxLotInfo item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this BoxLotInfo item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BoxLotInfo> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads a box lot's settings and contents. The scalar keys map to properties directly,
        /// "box_cards" goes through the BoxLotCard list overload, and "lot" goes to the Lot
        /// overload selected by its typed null.
        /// </summary>
        public static BoxLotInfo Create(this JsonData jsonData, BoxLotInfo dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            var item = new BoxLotInfo();

            JsonData _lot_group_id;
            if (jsonData.TryGetValue("lot_group_id", out _lot_group_id))
            {
                item.LotGroupId = (int) _lot_group_id;
            }

            JsonData _image_url;
            if (jsonData.TryGetValue("image_url", out _image_url))
            {
                item.ImageUrl = (string) _image_url;
            }

            JsonData _reset_limit_count;
            if (jsonData.TryGetValue("reset_limit_count", out _reset_limit_count))
            {
                item.ResetLimitCount = (int) _reset_limit_count;
            }

            JsonData _reset_max_count;
            if (jsonData.TryGetValue("reset_max_count", out _reset_max_count))
            {
                item.ResetMaxCount = (int) _reset_max_count;
            }

            JsonData _box_cards;
            if (jsonData.TryGetValue("box_cards", out _box_cards))
            {
                // Unlike target_info or action_info, an absent "box_cards" key has no else branch,
                // so BoxCards keeps its constructor value. A present non-array value still yields
                // null.
                item.BoxCards = _box_cards.Create((System.Collections.Generic.List<BoxLotCard>) null);
            }

            JsonData _lot;
            if (jsonData.TryGetValue("lot", out _lot))
            {
                // The Lot overload of Create builds the nested lot object.
                item.Lot = _lot.Create((Lot) null);
            }

            return item;
        }

        /// <summary>
        /// Converts an array of box lots element by element, returning null for a non-array node.
        /// </summary>
        public static System.Collections.Generic.List<BoxLotInfo> Create(this JsonData jsonData, System.Collections.Generic.List<BoxLotInfo> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<BoxLotInfo>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add( jsonData[i].Create((BoxLotInfo)null) );
            }
            return list;
        }
        /// <summary>
        /// Emits "null" for a missing log entry.
        /// </summary>
        public static string ToJson(this CPLog item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this CPLog item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CPLog> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads a log entry whose paid and free amounts come as separate ints (cp_paid, cp_free).
        /// No total is computed, so a caller wanting one adds them, for example 30 + 5 = 35. "time"
        /// stays a string.
        /// </summary>
        public static CPLog Create(this JsonData jsonData, CPLog dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            var item = new CPLog();

            JsonData _cp_log_id;
            if (jsonData.TryGetValue("cp_log_id", out _cp_log_id))
            {
                item.CpLogId = (int) _cp_log_id;
            }

            JsonData _name;
            if (jsonData.TryGetValue("name", out _name))
            {
                item.Name = (string) _name;
            }

            JsonData _world;
            if (jsonData.TryGetValue("world", out _world))
            {
                item.World = (string) _world;
            }

            JsonData _cp_paid;
            if (jsonData.TryGetValue("cp_paid", out _cp_paid))
            {
                item.CpPaid = (int) _cp_paid;
            }

            JsonData _cp_free;
            if (jsonData.TryGetValue("cp_free", out _cp_free))
            {
                item.CpFree = (int) _cp_free;
            }

            JsonData _time;
            if (jsonData.TryGetValue("time", out _time))
            {
                item.Time = (string) _time;
            }

            return item;
        }

        /// <summary>
        /// One log entry per array element, with null entries for non-object elements.
        /// </summary>
        public static System.Collections.Generic.List<CPLog> Create(this JsonData jsonData, System.Collections.Generic.List<CPLog> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<CPLog>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add( jsonData[i].Create((CPLog)null) );
            }
            return list;
        }
        /// <summary>
        /// Emits "null" for a missing limit entry.
        /// </summary>
        public static string ToJson(this CPPurchaseLimit item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this CPPurchaseLimit item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CPPurchaseLimit> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads one limit entry: "age" as an int and "amount" as a string, so the amount stays
        /// text.
        /// </summary>
        public static CPPurchaseLimit Create(this JsonData jsonData, CPPurchaseLimit dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            var item = new CPPurchaseLimit();

            JsonData _age;
            if (jsonData.TryGetValue("age", out _age))
            {
                item.Age = (int) _age;
            }

            JsonData _amount;
            if (jsonData.TryGetValue("amount", out _amount))
            {
                item.Amount = (string) _amount;
            }

            return item;
        }

        /// <summary>
        /// Converts an array of limit entries, typically one per age key, keeping array order.
        /// </summary>
        public static System.Collections.Generic.List<CPPurchaseLimit> Create(this JsonData jsonData, System.Collections.Generic.List<CPPurchaseLimit> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<CPPurchaseLimit>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add( jsonData[i].Create((CPPurchaseLimit)null) );
            }
            return list;
        }
        /// <summary>
        /// Emits "null" for a missing campaign record.
        /// </summary>
        public static string ToJson(this CampaignInfo item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this CampaignInfo item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CampaignInfo> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// A campaign record carries only "update_date", kept as text and not parsed into a date.
        /// </summary>
        public static CampaignInfo Create(this JsonData jsonData, CampaignInfo dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            var item = new CampaignInfo();

            JsonData _update_date;
            if (jsonData.TryGetValue("update_date", out _update_date))
            {
                item.UpdateDate = (string) _update_date;
            }

            return item;
        }

        /// <summary>
        /// One campaign record per array element, or null for a non-array node.
        /// </summary>
        public static System.Collections.Generic.List<CampaignInfo> Create(this JsonData jsonData, System.Collections.Generic.List<CampaignInfo> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<CampaignInfo>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add( jsonData[i].Create((CampaignInfo)null) );
            }
            return list;
        }
        /// <summary>
        /// Emits "null" for a missing ability record.
        /// </summary>
        public static string ToJson(this CardAbilityMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this CardAbilityMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CardAbilityMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads an ability master record. Its id, name, rank and comment keep constructor values
        /// when absent, while status_key and status_value are nullable and reset to null when their
        /// keys are missing.
        /// </summary>
        public static CardAbilityMaster Create(this JsonData jsonData, CardAbilityMaster dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            var item = new CardAbilityMaster();

            JsonData _ability_id;
            if (jsonData.TryGetValue("ability_id", out _ability_id))
            {
                item.AbilityId = (int) _ability_id;
            }

            JsonData _ability_name;
            if (jsonData.TryGetValue("ability_name", out _ability_name))
            {
                item.AbilityName = (string) _ability_name;
            }

            JsonData _ability_rank;
            if (jsonData.TryGetValue("ability_rank", out _ability_rank))
            {
                item.AbilityRank = (int) _ability_rank;
            }

            JsonData _ability_comment;
            if (jsonData.TryGetValue("ability_comment", out _ability_comment))
            {
                item.AbilityComment = (string) _ability_comment;
            }

            JsonData _status_key;
            if (jsonData.TryGetValue("status_key", out _status_key))
            {
                // A sent status_key is read as a nullable int; the else branch below makes an
                // absent key null.
                item.StatusKey = (int?) _status_key;
            }
            else
            {
                item.StatusKey = null;
            }

            JsonData _status_value;
            if (jsonData.TryGetValue("status_value", out _status_value))
            {
                // Picks the conversion from the number's JSON kind. A fractional value such as
                // 0.25 goes through the double? conversion, and anything else, for example 3,
                // through the int? conversion, so both integral and fractional values reach
                // StatusValue. The null check keeps IsDouble from being read on a null node.
                if (_status_value != null && _status_value.IsDouble)
                {
                    item.StatusValue = (double?) _status_value;
                }
                else
                {
                    item.StatusValue = (int?) _status_value;
                }
            }
            else
            {
                // A missing status_value key leaves StatusValue null, which differs from a sent 0.
                item.StatusValue = null;
            }

            return item;
        }

        /// <summary>
        /// One ability record per array element, in order.
        /// </summary>
        public static System.Collections.Generic.List<CardAbilityMaster> Create(this JsonData jsonData, System.Collections.Generic.List<CardAbilityMaster> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<CardAbilityMaster>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add( jsonData[i].Create((CardAbilityMaster)null) );
            }
            return list;
        }
        /// <summary>
        /// Emits "null" for a missing card/HP pair.
        /// </summary>
        public static string ToJson(this CardAndHp item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this CardAndHp item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CardAndHp> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads a card's HP pair as plain ints, unlike the string HP fields of
        /// BattleReportCardInfo. {"card_number":12,"max_hp":300,"hp":120} yields CardNumber 12,
        /// MaxHp 300 and Hp 120; no ratio or clamp is applied.
        /// </summary>
        public static CardAndHp Create(this JsonData jsonData, CardAndHp dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            var item = new CardAndHp();

            JsonData _card_number;
            if (jsonData.TryGetValue("card_number", out _card_number))
            {
                item.CardNumber = (int) _card_number;
            }

            JsonData _max_hp;
            if (jsonData.TryGetValue("max_hp", out _max_hp))
            {
                item.MaxHp = (int) _max_hp;
            }

            JsonData _hp;
            if (jsonData.TryGetValue("hp", out _hp))
            {
                item.Hp = (int) _hp;
            }

            return item;
        }

        /// <summary>
        /// One card/HP pair per array element, with null entries for elements that are not objects.
        /// </summary>
        public static System.Collections.Generic.List<CardAndHp> Create(this JsonData jsonData, System.Collections.Generic.List<CardAndHp> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<CardAndHp>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add( jsonData[i].Create((CardAndHp)null) );
            }
            return list;
        }
        /// <summary>
        /// Emits "null" for a missing filter type record.
        /// </summary>
        public static string ToJson(this CardAssistAbilityFilterTypeMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this CardAssistAbilityFilterTypeMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CardAssistAbilityFilterTypeMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads a filter type record made of an id and a display name. Both keys are optional and
        /// keep constructor values when absent.
        /// </summary>
        public static CardAssistAbilityFilterTypeMaster Create(this JsonData jsonData, CardAssistAbilityFilterTypeMaster dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            var item = new CardAssistAbilityFilterTypeMaster();

            JsonData _assist_ability_filter_type_id;
            if (jsonData.TryGetValue("assist_ability_filter_type_id", out _assist_ability_filter_type_id))
            {
                item.AssistAbilityFilterTypeId = (int) _assist_ability_filter_type_id;
            }

            JsonData _assist_ability_filter_type_name;
            if (jsonData.TryGetValue("assist_ability_filter_type_name", out _assist_ability_filter_type_name))
            {
                item.AssistAbilityFilterTypeName = (string) _assist_ability_filter_type_name;
            }

            return item;
        }

        /// <summary>
        /// Converts an array of filter type records in order, returning null for a non-array node.
        /// </summary>
        public static System.Collections.Generic.List<CardAssistAbilityFilterTypeMaster> Create(this JsonData jsonData, System.Collections.Generic.List<CardAssistAbilityFilterTypeMaster> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<CardAssistAbilityFilterTypeMaster>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add( jsonData[i].Create((CardAssistAbilityFilterTypeMaster)null) );
            }
            return list;
        }
        /// <summary>
        /// Emits "null" for a missing assist ability record.
        /// </summary>
        public static string ToJson(this CardAssistAbilityMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Parses the record's ToString JSON, so the record must be non-null.
        /// </summary>
        public static JsonData ToJsonData(this CardAssistAbilityMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// Converts each assist ability record through the single-item overload above, so no
        /// element may be null.
        /// </summary>
        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CardAssistAbilityMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
    }
}
