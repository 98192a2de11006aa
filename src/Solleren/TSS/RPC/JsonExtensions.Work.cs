/*
 * Converts LitJson JsonData trees into the chain-duel, lot, charge and chat model types, and turns
 * model instances back into JSON, as one part of the partial JsonExtensions class. Decoding goes
 * through Create overloads: a single-object overload reads a JSON object key by key into a new
 * instance, and a list overload maps a JSON array element by element through it. The dummy
 * argument is never read; only its static type picks the overload. Nested objects and arrays call
 * back into these same Create overloads, so one call on a report builds its users and battle list
 * depth-first. For encoding, ToJson and ToJsonData both use the model's ToString as JSON text, and
 * ToJsonData parses that text again with JsonMapper.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public static partial class JsonExtensions
	{
        /// <summary>
        /// Builds a ChainDuelOpponent from a JSON object. Callers pass a typed null such as
        /// (ChainDuelOpponent)null as the second argument, because the value is ignored and the
        /// type only selects this overload.
        /// </summary>
        public static ChainDuelOpponent Create(this JsonData jsonData, ChainDuelOpponent dummy)
        {
            // A null node, an array or a scalar yields null rather than an empty instance, so
            // callers must check the result before using it.
            if (jsonData == null || (!jsonData.IsObject))
            {
                return null;
            }

            // Keys that are absent leave the matching property at whatever the parameterless
            // constructor set.
            var item = new ChainDuelOpponent();

            JsonData tmp;

            // TryGetValue is used for every key, so a missing key is skipped without throwing. A
            // key that is present but holds JSON null still reaches the cast below.
            if (jsonData.TryGetValue("name", out tmp))
            {
                item.Name = (string)tmp; // String
            }

            if (jsonData.TryGetValue("decks", out tmp))
            {
                // The decks array is decoded by the List<OpponentDuelDeck> overload of Create,
                // chosen by the typed null argument.
                item.Decks = tmp.Create((List<OpponentDuelDeck>)null); // list
            }

            return item;
        }

        /// <summary>
        /// ChainDuelOpponent型を作成
        /// </summary>
        public static List<ChainDuelOpponent> Create(this JsonData jsonData, List<ChainDuelOpponent> dummy)
        {
            // Only a JSON array is accepted. An object or scalar gives null, while an empty array
            // gives an empty list, so null and empty mean different things to callers.
            if (jsonData == null || (!jsonData.IsArray))
            {
                return null;
            }

            var list = new List<ChainDuelOpponent>();
            // Indexes by position so the output keeps the array's order, with exactly one entry
            // per element.
            for (int i = 0; i < jsonData.Count; ++i)
            {
                // Each element goes through the single-object overload, and a non-object element
                // becomes a null entry instead of being dropped. For example, [{"name":"A"}, 3]
                // yields a two-item list whose second entry is null.
                list.Add(Create(jsonData[i], (ChainDuelOpponent)null));
            }
            return list;
        }

        /// <summary>
        /// Returns the literal text null for a null item and otherwise defers to
        /// ChainDuelReport.ToString, which therefore has to emit JSON text for ToJsonData below to
        /// work.
        /// </summary>
        public static string ToJson(this ChainDuelReport item)
        {
            return (item == null) ? "null" : item.ToString();
        }
        /// <summary>
        /// Round-trips through text: the model's ToString output is parsed back into a JsonData
        /// tree by JsonMapper.ToObject. There is no null branch here, so item must be non-null.
        /// </summary>
        public static JsonData ToJsonData(this ChainDuelReport item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// Hands the sequence to the generic ToJsonData overload that takes a per-element
        /// converter, and passes the single-item ToJsonData above as that converter.
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<ChainDuelReport> list)
        {
            return ToJsonData(list, x => ToJsonData(x));
        }

        /// <summary>
        /// Decodes a duel report. The own and opponent users and the battles list are each
        /// delegated to their own Create overloads, so the whole report tree is built in one call.
        /// </summary>
        public static ChainDuelReport Create(this JsonData jsonData, ChainDuelReport dummy)
        {
            if (jsonData == null || (!jsonData.IsObject))
            {
                return null;
            }

            var item = new ChainDuelReport();

            JsonData tmp;

            if (jsonData.TryGetValue("duel_id", out tmp))
            {
                // Applies the explicit JsonData-to-int conversion directly, so the node's numeric
                // kind must be one that the conversion accepts. The trailing comment records that
                // the source may be Int32 or Long.
                item.DuelId = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("date", out tmp))
            {
                item.Date = (string)tmp; // String
            }

            if (jsonData.TryGetValue("is_victory", out tmp))
            {
                item.IsVictory = (bool)tmp; // Boolean
            }

            if (jsonData.TryGetValue("title", out tmp))
            {
                item.Title = (string)tmp; // String
            }

            if (jsonData.TryGetValue("own", out tmp))
            {
                // If own holds something other than an object, the ChainDuelUser overload returns
                // null, so Own can be null even when the key is present.
                item.Own = tmp.Create((ChainDuelUser)null); // ChainDuelUser
            }

            if (jsonData.TryGetValue("opponent", out tmp))
            {
                item.Opponent = tmp.Create((ChainDuelUser)null); // ChainDuelUser
            }

            // Unlike most keys in this method, present_message has an else branch. A missing key
            // therefore explicitly sets PresentMessage to null instead of keeping the
            // constructor's value.
            if (jsonData.TryGetValue("present_message", out tmp))
            {
                item.PresentMessage = (string)tmp; // String
            }
            else
            {
                item.PresentMessage = null;
            }

            // rating_from and rating_to are read independently. Nothing here requires both to be
            // present or relates one to the other, so a report can carry one without the other.
            if (jsonData.TryGetValue("rating_from", out tmp))
            {
                item.RatingFrom = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("rating_to", out tmp))
            {
                item.RatingTo = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("battles", out tmp))
            {
                // battles is decoded by the List<ChainDuelBattle> overload of Create.
                item.Battles = tmp.Create((List<ChainDuelBattle>)null); // list
            }

            return item;
        }

        /// <summary>
        /// ChainDuelReport型を作成
        /// </summary>
        public static List<ChainDuelReport> Create(this JsonData jsonData, List<ChainDuelReport> dummy)
        {
            // Array wrapper for reports. It follows the same rules as the other list overloads:
            // null for a non-array, and a null entry for each non-object element.
            if (jsonData == null || (!jsonData.IsArray))
            {
                return null;
            }

            var list = new List<ChainDuelReport>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i], (ChainDuelReport)null));
            }
            return list;
        }

        /// <summary>
        /// A null card becomes the text null. Any other card becomes whatever
        /// ChainDuelReportCard.ToString returns.
        /// </summary>
        public static string ToJson(this ChainDuelReportCard item)
        {
            return (item == null) ? "null" : item.ToString();
        }
        /// <summary>
        /// Parses the card's ToString output into JsonData, so item must not be null.
        /// </summary>
        public static JsonData ToJsonData(this ChainDuelReportCard item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ChainDuelReportCard> list)
        {
            return ToJsonData(list, x => ToJsonData(x));
        }

        /// <summary>
        /// Reads a card's number and three hit-point values without checking them against one
        /// another. For example, start_hp 50, end_hp 80 and max_hp 60 are stored exactly as given.
        /// </summary>
        public static ChainDuelReportCard Create(this JsonData jsonData, ChainDuelReportCard dummy)
        {
            if (jsonData == null || (!jsonData.IsObject))
            {
                return null;
            }

            var item = new ChainDuelReportCard();

            JsonData tmp;

            if (jsonData.TryGetValue("card_number", out tmp))
            {
                item.CardNumber = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("max_hp", out tmp))
            {
                item.MaxHp = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("start_hp", out tmp))
            {
                item.StartHp = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("end_hp", out tmp))
            {
                item.EndHp = (int)tmp; // Int32 or Long
            }

            return item;
        }

        /// <summary>
        /// ChainDuelReportCard型を作成
        /// </summary>
        public static List<ChainDuelReportCard> Create(this JsonData jsonData, List<ChainDuelReportCard> dummy)
        {
            // List overload for cards. ChainDuelReportDeck reaches it through the deck's card key.
            if (jsonData == null || (!jsonData.IsArray))
            {
                return null;
            }

            var list = new List<ChainDuelReportCard>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                // A non-object element becomes a null card entry, so the list count always equals
                // the array count.
                list.Add(Create(jsonData[i], (ChainDuelReportCard)null));
            }
            return list;
        }

        /// <summary>
        /// Same text-or-null pattern as the other ToJson methods, here for decks.
        /// </summary>
        public static string ToJson(this ChainDuelReportDeck item)
        {
            return (item == null) ? "null" : item.ToString();
        }
        public static JsonData ToJsonData(this ChainDuelReportDeck item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ChainDuelReportDeck> list)
        {
            return ToJsonData(list, x => ToJsonData(x));
        }

        /// <summary>
        /// Decodes one deck. Its card key is decoded into a List&lt;ChainDuelReportCard&gt; through
        /// the array overload above, so each deck depends on the card decoders.
        /// </summary>
        public static ChainDuelReportDeck Create(this JsonData jsonData, ChainDuelReportDeck dummy)
        {
            if (jsonData == null || (!jsonData.IsObject))
            {
                return null;
            }

            var item = new ChainDuelReportDeck();

            JsonData tmp;

            if (jsonData.TryGetValue("combat_power", out tmp))
            {
                item.CombatPower = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("formation_id", out tmp))
            {
                item.FormationId = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("order_name", out tmp))
            {
                item.OrderName = (string)tmp; // String
            }

            if (jsonData.TryGetValue("card", out tmp))
            {
                // The JSON key is the singular card, but the property receives a whole list. An
                // object instead of an array under this key yields null through the list overload.
                item.Card = tmp.Create((List<ChainDuelReportCard>)null); // list
            }

            return item;
        }

        /// <summary>
        /// ChainDuelReportDeck型を作成
        /// </summary>
        public static List<ChainDuelReportDeck> Create(this JsonData jsonData, List<ChainDuelReportDeck> dummy)
        {
            // Array wrapper for decks, with the same null-versus-empty distinction as the other
            // list overloads.
            if (jsonData == null || (!jsonData.IsArray))
            {
                return null;
            }

            var list = new List<ChainDuelReportDeck>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i], (ChainDuelReportDeck)null));
            }
            return list;
        }

        /// <summary>
        /// Null-safe text form of a ChainDuelUser, produced from its ToString.
        /// </summary>
        public static string ToJson(this ChainDuelUser item)
        {
            return (item == null) ? "null" : item.ToString();
        }
        public static JsonData ToJsonData(this ChainDuelUser item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ChainDuelUser> list)
        {
            return ToJsonData(list, x => ToJsonData(x));
        }

        /// <summary>
        /// ChainDuelReport uses this overload for both sides of a duel. Only grade and name are
        /// read, and any other keys in the object are ignored.
        /// </summary>
        public static ChainDuelUser Create(this JsonData jsonData, ChainDuelUser dummy)
        {
            if (jsonData == null || (!jsonData.IsObject))
            {
                return null;
            }

            var item = new ChainDuelUser();

            JsonData tmp;

            if (jsonData.TryGetValue("grade", out tmp))
            {
                item.Grade = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("name", out tmp))
            {
                item.Name = (string)tmp; // String
            }

            return item;
        }

        /// <summary>
        /// ChainDuelUser型を作成
        /// </summary>
        public static List<ChainDuelUser> Create(this JsonData jsonData, List<ChainDuelUser> dummy)
        {
            // List overload for users, kept alongside the single-object overload that
            // ChainDuelReport calls.
            if (jsonData == null || (!jsonData.IsArray))
            {
                return null;
            }

            var list = new List<ChainDuelUser>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i], (ChainDuelUser)null));
            }
            return list;
        }

        /// <summary>
        /// Null-safe text form of a ChanceLotInfo, produced from its ToString.
        /// </summary>
        public static string ToJson(this ChanceLotInfo item)
        {
            return (item == null) ? "null" : item.ToString();
        }
        public static JsonData ToJsonData(this ChanceLotInfo item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ChanceLotInfo> list)
        {
            return ToJsonData(list, x => ToJsonData(x));
        }

        /// <summary>
        /// Decodes lot information that mixes plain scalars, a raw integer array, a nullable struct
        /// and two nested objects.
        /// </summary>
        public static ChanceLotInfo Create(this JsonData jsonData, ChanceLotInfo dummy)
        {
            if (jsonData == null || (!jsonData.IsObject))
            {
                return null;
            }

            var item = new ChanceLotInfo();

            JsonData tmp;

            if (jsonData.TryGetValue("lot_group_id", out tmp))
            {
                item.LotGroupId = (int)tmp; // Int32 or Long
            }

            // This is the only key in the method guarded by tmp != null, so a JSON null leaves
            // TargetLotGroupId at its default instead of being converted.
            if (jsonData.TryGetValue("target_lot_group_id", out tmp) && tmp != null)
            {
                // The sub-array is written back to text with ToJson and parsed again by
                // JsonMapper.ToObject<List<int>>. For example, [3,7] becomes a List<int> holding 3
                // and 7.
                item.TargetLotGroupId = JsonMapper.ToObject<List<int>>(tmp.ToJson()); // Int32 or Long array
            }

            if (jsonData.TryGetValue("chance_gauge", out tmp))
            {
                item.ChanceGauge = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("chance_gauge_increase", out tmp))
            {
                // The nullable-struct argument picks the ChanceGaugeIncrease? overload. Together
                // with the else branch that sets null, this lets consumers test HasValue to see
                // whether an increase was present.
                item.ChanceGaugeIncrease = tmp.Create((ChanceGaugeIncrease?)null); // ChanceGaugeIncrease?
            }
            else
            {
                item.ChanceGaugeIncrease = null;
            }

            // drawn_card and chance_gauge_increase are reset to null when absent. lot has no else
            // branch and keeps its constructor value when missing.
            if (jsonData.TryGetValue("drawn_card", out tmp))
            {
                item.DrawnCard = tmp.Create((DrawnLotCard)null); // DrawnLotCard
            }
            else
            {
                item.DrawnCard = null;
            }

            if (jsonData.TryGetValue("lot", out tmp))
            {
                item.Lot = tmp.Create((Lot)null); // Lot
            }

            return item;
        }

        /// <summary>
        /// ChanceLotInfo型を作成
        /// </summary>
        public static List<ChanceLotInfo> Create(this JsonData jsonData, List<ChanceLotInfo> dummy)
        {
            // Array wrapper for lot info, with one entry per element and nulls for non-objects.
            if (jsonData == null || (!jsonData.IsArray))
            {
                return null;
            }

            var list = new List<ChanceLotInfo>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i], (ChanceLotInfo)null));
            }
            return list;
        }

        /// <summary>
        /// Null-safe text form of a ChargeItemMaster, produced from its ToString.
        /// </summary>
        public static string ToJson(this ChargeItemMaster item)
        {
            return (item == null) ? "null" : item.ToString();
        }
        public static JsonData ToJsonData(this ChargeItemMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ChargeItemMaster> list)
        {
            return ToJsonData(list, x => ToJsonData(x));
        }

        /// <summary>
        /// Decodes a charge item. The optional fields valid_days, value, value2,
        /// charge_item_comment and group_id are set to null when missing, whereas id, name, price
        /// and is_sold keep their constructor values.
        /// </summary>
        public static ChargeItemMaster Create(this JsonData jsonData, ChargeItemMaster dummy)
        {
            if (jsonData == null || (!jsonData.IsObject))
            {
                return null;
            }

            var item = new ChargeItemMaster();

            JsonData tmp;

            if (jsonData.TryGetValue("charge_item_id", out tmp))
            {
                item.ChargeItemId = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("charge_item_name", out tmp))
            {
                item.ChargeItemName = (string)tmp; // String
            }

            if (jsonData.TryGetValue("price", out tmp))
            {
                item.Price = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("is_sold", out tmp))
            {
                item.IsSold = (bool)tmp; // Boolean
            }

            if (jsonData.TryGetValue("valid_days", out tmp))
            {
                // The conversion target is int?, so the property can hold null. How a JSON null
                // node maps onto it is decided by that conversion.
                item.ValidDays = (int?)tmp; // Int32 or Long?
            }
            else
            {
                item.ValidDays = null;
            }

            if (jsonData.TryGetValue("value", out tmp))
            {
                // Picks the numeric path by node kind: a double node converts directly, and
                // anything else goes through int? and widens. For example, 1.5 stays 1.5 and 3
                // becomes 3.0. A null tmp skips the IsDouble test and takes the int? path.
                item.Value = (tmp != null && (tmp.IsDouble)) ? (double?)tmp : (double?)(int?)tmp; // Double?
            }
            else
            {
                item.Value = null;
            }

            if (jsonData.TryGetValue("value2", out tmp))
            {
                // value2 uses the same double-or-int choice as value, so an integral 4 becomes
                // 4.0.
                item.Value2 = (tmp != null && (tmp.IsDouble)) ? (double?)tmp : (double?)(int?)tmp; // Double?
            }
            else
            {
                item.Value2 = null;
            }

            if (jsonData.TryGetValue("charge_item_comment", out tmp))
            {
                item.ChargeItemComment = (string)tmp; // String
            }
            else
            {
                item.ChargeItemComment = null;
            }

            // group_id is nullable and reset to null when missing, matching valid_days.
            if (jsonData.TryGetValue("group_id", out tmp))
            {
                item.GroupId = (int?)tmp; // Int32 or Long?
            }
            else
            {
                item.GroupId = null;
            }

            return item;
        }

        /// <summary>
        /// ChargeItemMaster型を作成
        /// </summary>
        public static List<ChargeItemMaster> Create(this JsonData jsonData, List<ChargeItemMaster> dummy)
        {
            // Array wrapper for charge items, with the same null-versus-empty distinction as the
            // other list overloads.
            if (jsonData == null || (!jsonData.IsArray))
            {
                return null;
            }

            var list = new List<ChargeItemMaster>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i], (ChargeItemMaster)null));
            }
            return list;
        }

        /// <summary>
        /// Null-safe text form of a ChargeStatus, produced from its ToString.
        /// </summary>
        public static string ToJson(this ChargeStatus item)
        {
            return (item == null) ? "null" : item.ToString();
        }
        public static JsonData ToJsonData(this ChargeStatus item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ChargeStatus> list)
        {
            return ToJsonData(list, x => ToJsonData(x));
        }

        /// <summary>
        /// Decodes a charge status: a group id plus valid_date kept as the raw string, with no date
        /// parsing here.
        /// </summary>
        public static ChargeStatus Create(this JsonData jsonData, ChargeStatus dummy)
        {
            if (jsonData == null || (!jsonData.IsObject))
            {
                return null;
            }

            var item = new ChargeStatus();

            JsonData tmp;

            if (jsonData.TryGetValue("charge_group_id", out tmp))
            {
                item.ChargeGroupId = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("valid_date", out tmp))
            {
                item.ValidDate = (string)tmp; // String
            }

            return item;
        }

        /// <summary>
        /// ChargeStatus型を作成
        /// </summary>
        public static List<ChargeStatus> Create(this JsonData jsonData, List<ChargeStatus> dummy)
        {
            // Array wrapper for charge statuses, with one entry per element.
            if (jsonData == null || (!jsonData.IsArray))
            {
                return null;
            }

            var list = new List<ChargeStatus>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i], (ChargeStatus)null));
            }
            return list;
        }

        /// <summary>
        /// Null-safe text form of a ChatGroupInfo, produced from its ToString.
        /// </summary>
        public static string ToJson(this ChatGroupInfo item)
        {
            return (item == null) ? "null" : item.ToString();
        }
        public static JsonData ToJsonData(this ChatGroupInfo item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ChatGroupInfo> list)
        {
            return ToJsonData(list, x => ToJsonData(x));
        }

        /// <summary>
        /// Decodes a chat group. disp_group_type is an enum read through its own overload, and
        /// remain_remark_num is the only field reset to null when missing.
        /// </summary>
        public static ChatGroupInfo Create(this JsonData jsonData, ChatGroupInfo dummy)
        {
            if (jsonData == null || (!jsonData.IsObject))
            {
                return null;
            }

            var item = new ChatGroupInfo();

            JsonData tmp;

            if (jsonData.TryGetValue("identifier_id", out tmp))
            {
                item.IdentifierId = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("name", out tmp))
            {
                item.Name = (string)tmp; // String
            }

            if (jsonData.TryGetValue("disp_group_type", out tmp))
            {
                // The ChatDispGroupType member passed in selects the enum overload of Create, the
                // same way a typed null selects the class overloads.
                item.DispGroupType = tmp.Create(ChatDispGroupType.WholeAllianceGroup); // ChatDispGroupType
            }

            if (jsonData.TryGetValue("can_shout", out tmp))
            {
                item.CanShout = (bool)tmp; // Boolean
            }

            if (jsonData.TryGetValue("remain_remark_num", out tmp))
            {
                item.RemainRemarkNum = (int?)tmp; // Int32 or Long?
            }
            else
            {
                item.RemainRemarkNum = null;
            }

            return item;
        }

        /// <summary>
        /// ChatGroupInfo型を作成
        /// </summary>
        public static List<ChatGroupInfo> Create(this JsonData jsonData, List<ChatGroupInfo> dummy)
        {
            // Array wrapper for chat groups, with nulls kept for non-object elements.
            if (jsonData == null || (!jsonData.IsArray))
            {
                return null;
            }

            var list = new List<ChatGroupInfo>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i], (ChatGroupInfo)null));
            }
            return list;
        }

        /// <summary>
        /// Null-safe text form of a ChatInfo, produced from its ToString.
        /// </summary>
        public static string ToJson(this ChatInfo item)
        {
            return (item == null) ? "null" : item.ToString();
        }
        public static JsonData ToJsonData(this ChatInfo item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ChatInfo> list)
        {
            return ToJsonData(list, x => ToJsonData(x));
        }

        /// <summary>
        /// Decodes one chat message with three enum fields, a nullable alliance name and an
        /// optional nested drawn card decoded by the DrawnLotCard overload.
        /// </summary>
        public static ChatInfo Create(this JsonData jsonData, ChatInfo dummy)
        {
            if (jsonData == null || (!jsonData.IsObject))
            {
                return null;
            }

            var item = new ChatInfo();

            JsonData tmp;

            if (jsonData.TryGetValue("remark_id", out tmp))
            {
                item.RemarkId = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("group_identifier_id", out tmp))
            {
                item.GroupIdentifierId = (int)tmp; // Int32 or Long
            }

            // alliance_name is reset to null when missing, but alliance_id has no else branch. The
            // two can therefore disagree, for example a null name next to the constructor's
            // default id.
            if (jsonData.TryGetValue("alliance_name", out tmp))
            {
                item.AllianceName = (string)tmp; // String
            }
            else
            {
                item.AllianceName = null;
            }

            if (jsonData.TryGetValue("alliance_id", out tmp))
            {
                item.AllianceId = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("disp_group_type", out tmp))
            {
                item.DispGroupType = tmp.Create(ChatDispGroupType.WholeAllianceGroup); // ChatDispGroupType
            }

            // Each enum key uses its own overload, chosen by the type of the member passed in:
            // ChatRemarkType here and ChatLinkType below.
            if (jsonData.TryGetValue("remark_type", out tmp))
            {
                item.RemarkType = tmp.Create(ChatRemarkType.NormalMessage); // ChatRemarkType
            }

            if (jsonData.TryGetValue("link_type", out tmp))
            {
                item.LinkType = tmp.Create(ChatLinkType.None); // ChatLinkType
            }

            if (jsonData.TryGetValue("remark_user_id", out tmp))
            {
                item.RemarkUserId = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("remark_user_name", out tmp))
            {
                item.RemarkUserName = (string)tmp; // String
            }

            if (jsonData.TryGetValue("message", out tmp))
            {
                item.Message = (string)tmp; // String
            }

            if (jsonData.TryGetValue("remark_date", out tmp))
            {
                // remark_date stays a string; no date parsing or format check happens here.
                item.RemarkDate = (string)tmp; // String
            }

            if (jsonData.TryGetValue("card_display_flg", out tmp))
            {
                item.CardDisplayFlg = (bool)tmp; // Boolean
            }

            // Same drawn_card handling as in ChanceLotInfo: a missing key sets DrawnCard to null
            // through the else branch.
            if (jsonData.TryGetValue("drawn_card", out tmp))
            {
                item.DrawnCard = tmp.Create((DrawnLotCard)null); // DrawnLotCard
            }
            else
            {
                item.DrawnCard = null;
            }

            if (jsonData.TryGetValue("shouted", out tmp))
            {
                item.Shouted = (bool)tmp; // Boolean
            }

            return item;
        }

        /// <summary>
        /// ChatInfo型を作成
        /// </summary>
        public static List<ChatInfo> Create(this JsonData jsonData, List<ChatInfo> dummy)
        {
            // Array wrapper for chat messages, preserving the server's order.
            if (jsonData == null || (!jsonData.IsArray))
            {
                return null;
            }

            var list = new List<ChatInfo>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i], (ChatInfo)null));
            }
            return list;
        }

        /// <summary>
        /// Null-safe text form of a ChatSettingMaster, produced from its ToString.
        /// </summary>
        public static string ToJson(this ChatSettingMaster item)
        {
            return (item == null) ? "null" : item.ToString();
        }
        public static JsonData ToJsonData(this ChatSettingMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ChatSettingMaster> list)
        {
            return ToJsonData(list, x => ToJsonData(x));
        }

        /// <summary>
        /// Decodes chat settings, mostly integer limits plus times kept as ints or strings. No key
        /// has an else branch, so any absent key leaves its constructor value.
        /// </summary>
        public static ChatSettingMaster Create(this JsonData jsonData, ChatSettingMaster dummy)
        {
            if (jsonData == null || (!jsonData.IsObject))
            {
                return null;
            }

            var item = new ChatSettingMaster();

            JsonData tmp;

            if (jsonData.TryGetValue("get_line_num", out tmp))
            {
                item.GetLineNum = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("get_line_num_open", out tmp))
            {
                item.GetLineNumOpen = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("all_tab_group_max_num", out tmp))
            {
                item.AllTabGroupMaxNum = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("group_max_num", out tmp))
            {
                item.GroupMaxNum = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("private_group_max_num", out tmp))
            {
                item.PrivateGroupMaxNum = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("private_chat_member_max_num", out tmp))
            {
                item.PrivateChatMemberMaxNum = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("line_num_inactive", out tmp))
            {
                item.LineNumInactive = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("alliance_num_of_legion_chat", out tmp))
            {
                item.AllianceNumOfLegionChat = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("request_wait_time", out tmp))
            {
                // Non-nullable form of the double-or-int choice: a double node is used as is, and
                // otherwise the int result widens. For example, 2 gives 2.0 and 0.5 stays 0.5.
                item.RequestWaitTime = (tmp != null && (tmp.IsDouble)) ? (double)tmp : (double)(int)tmp; // Double
            }

            if (jsonData.TryGetValue("shout_num_an_hour", out tmp))
            {
                item.ShoutNumAnHour = (int)tmp; // Int32 or Long
            }

            // The no-shout start and end times are kept as strings, and no relation between them
            // is checked here.
            if (jsonData.TryGetValue("can_not_shout_start_time", out tmp))
            {
                item.CanNotShoutStartTime = (string)tmp; // String
            }

            if (jsonData.TryGetValue("can_not_shout_end_time", out tmp))
            {
                item.CanNotShoutEndTime = (string)tmp; // String
            }

            if (jsonData.TryGetValue("margin_time_of_judgment", out tmp))
            {
                item.MarginTimeOfJudgment = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("idle_time_of_judgment", out tmp))
            {
                item.IdleTimeOfJudgment = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("world_chat_remark_limit_update_time", out tmp))
            {
                item.WorldChatRemarkLimitUpdateTime = (string)tmp; // String
            }

            if (jsonData.TryGetValue("world_chat_remark_margin_time", out tmp))
            {
                item.WorldChatRemarkMarginTime = (int)tmp; // Int32 or Long
            }

            return item;
        }

        /// <summary>
        /// ChatSettingMaster型を作成
        /// </summary>
        public static List<ChatSettingMaster> Create(this JsonData jsonData, List<ChatSettingMaster> dummy)
        {
            // Array wrapper for chat settings, with one entry per element.
            if (jsonData == null || (!jsonData.IsArray))
            {
                return null;
            }

            var list = new List<ChatSettingMaster>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i], (ChatSettingMaster)null));
            }
            return list;
        }

        /// <summary>
        /// Null-safe text form of a ChatShoutConditionInfo, produced from its ToString.
        /// </summary>
        public static string ToJson(this ChatShoutConditionInfo item)
        {
            return (item == null) ? "null" : item.ToString();
        }
        public static JsonData ToJsonData(this ChatShoutConditionInfo item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<ChatShoutConditionInfo> list)
        {
            return ToJsonData(list, x => ToJsonData(x));
        }

        /// <summary>
        /// Decodes a shout count for the hour and a can_shout flag. The two values are stored
        /// independently and are not cross-checked.
        /// </summary>
        public static ChatShoutConditionInfo Create(this JsonData jsonData, ChatShoutConditionInfo dummy)
        {
            if (jsonData == null || (!jsonData.IsObject))
            {
                return null;
            }

            var item = new ChatShoutConditionInfo();

            JsonData tmp;

            if (jsonData.TryGetValue("shouted_count_an_hour", out tmp))
            {
                item.ShoutedCountAnHour = (int)tmp; // Int32 or Long
            }

            if (jsonData.TryGetValue("can_shout", out tmp))
            {
                item.CanShout = (bool)tmp; // Boolean
            }

            return item;
        }

        /// <summary>
        /// ChatShoutConditionInfo型を作成
        /// </summary>
        public static List<ChatShoutConditionInfo> Create(this JsonData jsonData, List<ChatShoutConditionInfo> dummy)
        {
            // Array wrapper for shout conditions, with nulls kept for non-object elements.
            if (jsonData == null || (!jsonData.IsArray))
            {
                return null;
            }

            var list = new List<ChatShoutConditionInfo>();
            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i], (ChatShoutConditionInfo)null));
            }
            return list;
        }

        /// <summary>
        /// Same null-to-text pattern as the other ToJson methods, relying on CollaboMaster.ToString
        /// returning JSON.
        /// </summary>
        public static string ToJson(this CollaboMaster item)
        {
            return (item == null) ? "null" : item.ToString();
        }
        /// <summary>
        /// Parses CollaboMaster.ToString back into a JsonData tree, so item must be non-null.
        /// </summary>
        public static JsonData ToJsonData(this CollaboMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// Uses the generic sequence overload with the single CollaboMaster converter, like the
        /// other IEnumerable overloads here.
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<CollaboMaster> list)
        {
            return ToJsonData(list, x => ToJsonData(x));
        }
	}
}
