/*
 * Maps LitJson JsonData trees onto game model objects and, for most of these types, turns models
 * back into JSON text or JsonData. Each reading method, Create, checks the node's kind, builds a
 * fresh model and copies only the keys it finds. For nested objects and arrays such as users,
 * costs, skills and expressions, it calls the matching Create overload. The list overloads run the
 * single-object overload once per array element. Writing goes the other way: ToJson returns the
 * model's own ToString text, and ToJsonData parses that text back into a JsonData tree. None of
 * these methods read or write shared state.
 */
using LitJson.Solleren;
using System;
using System.Collections.Generic;


namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        //===========================================================================
        // SimpleVillage
        //===========================================================================
        #region SimpleVillage

        /// <summary>
        /// JsonDataをSimpleVillageに変換する
        /// </summary>
        public static SimpleVillage Create(this JsonData jsonData, SimpleVillage dummy)
        {
            // The second parameter is never read; only its static type picks this overload, so
            // callers pass a typed null such as (SimpleVillage)null. A null node or one that is
            // not a JSON object, such as an array, number or string, yields null instead of an
            // empty model.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            // A key missing from the object leaves a non-nullable property at whatever value a new
            // SimpleVillage starts with. Only the nullable properties are reset to null
            // explicitly, in the else branches below.
            SimpleVillage model = new SimpleVillage();
            // buf is reused for every key, and each TryGetValue overwrites it, so it only holds
            // the value of the key tested by the enclosing if.
            JsonData buf;
            if (jsonData.TryGetValue("village_id", out buf))
            {
                // The explicit JsonData-to-int conversion decides what happens when the value is
                // not an integer; this method makes no type check of its own.
                model.VillageId = (int)buf;
            }
            if (jsonData.TryGetValue("village_type", out buf))
            {
                model.VillageType = (int)buf;
            }
            if (jsonData.TryGetValue("village_name", out buf))
            {
                model.VillageName = (String)buf;
            }
            if (jsonData.TryGetValue("village_x", out buf))
            {
                model.VillageX = (int)buf;
            }
            if (jsonData.TryGetValue("village_y", out buf))
            {
                model.VillageY = (int)buf;
            }
            if (jsonData.TryGetValue("user", out buf))
            {
                // The nested object is parsed by the SimpleUser overload. If "user" is present but
                // not an object, that overload returns null, so User becomes null rather than
                // keeping its initial value.
                model.User = buf.Create((SimpleUser)null);
            }
            if (jsonData.TryGetValue("alliance", out buf))
            {
                // Same rule as for the user: a present but non-object "alliance" value gives a
                // null Alliance, while an absent key leaves the property untouched.
                model.Alliance = buf.Create((Alliance)null);
            }
            if (jsonData.TryGetValue("population", out buf))
            {
                // Nullable fields are set from the value when the key is present and set to null
                // when it is absent. For example, {"village_id":4} yields VillageId 4 and
                // Population null, while VillageX keeps its initial value.
                model.Population = (int?)buf;
            }
            else
            {
                model.Population = null;
            }
            if (jsonData.TryGetValue("village_level", out buf))
            {
                model.VillageLevel = (int?)buf;
            }
            else
            {
                model.VillageLevel = null;
            }
            if (jsonData.TryGetValue("npc_power", out buf))
            {
                model.NpcPower = (int?)buf;
            }
            else
            {
                model.NpcPower = null;
            }
            if (jsonData.TryGetValue("enemy_card_number", out buf))
            {
                model.EnemyCardNumber = (int?)buf;
            }
            else
            {
                model.EnemyCardNumber = null;
            }
            // The background values are non-nullable ints, so, unlike the nullable fields around
            // them, they have no else branch and an absent key leaves them as constructed.
            if (jsonData.TryGetValue("background_id", out buf))
            {
                model.BackgroundId = (int)buf;
            }
            if (jsonData.TryGetValue("background_level", out buf))
            {
                model.BackgroundLevel = (int)buf;
            }
            if (jsonData.TryGetValue("npc_staying_power_current", out buf))
            {
                // The current and maximum NPC staying power are read independently. Either one can
                // be null without the other, and nothing here checks that current does not exceed
                // max.
                model.NpcStayingPowerCurrent = (int?)buf;
            }
            else
            {
                model.NpcStayingPowerCurrent = null;
            }
            if (jsonData.TryGetValue("npc_staying_power_max", out buf))
            {
                model.NpcStayingPowerMax = (int?)buf;
            }
            else
            {
                model.NpcStayingPowerMax = null;
            }
            if (jsonData.TryGetValue("base_capture_register_button_flg", out buf))
            {
                // The flag is stored as bool?, which gives three states: true, false, or null when
                // the key is absent.
                model.BaseCaptureRegisterButtonFlg = (bool?)buf;
            }
            else
            {
                model.BaseCaptureRegisterButtonFlg = null;
            }
            return model;
        }

        /// <summary>
        /// JsonDataをList<SimpleVillage>に変換する
        /// </summary>
        public static List<SimpleVillage> Create(this JsonData jsonData, List<SimpleVillage> dummy)
        {
            // A null node or a non-array yields null rather than an empty list. An empty JSON
            // array yields an empty list.
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            List<SimpleVillage> dataList = new List<SimpleVillage>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Element order is preserved. Each element goes through the single-object Create,
                // so a non-object element becomes a null entry instead of being skipped. For
                // example, [{"village_id":1}, 7] gives a two-item list whose second item is null,
                // which keeps indices aligned with the source array.
                dataList.Add(jsonData[i].Create((SimpleVillage)null));
            }
            return dataList;
        }

        #endregion


        //===========================================================================
        // SingleLot
        //===========================================================================
        #region SingleLot

        /// <summary>
        /// SingleLotをJson文字列に変換する
        /// </summary>
        public static string ToJson(this SingleLot item)
        {
            // A null model is written as the JSON literal null. Otherwise the result is exactly
            // the model's ToString text, which ToJsonData below parses as JSON.
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// SingleLotをJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this SingleLot item)
        {
            // Converts by round-tripping through text: the model's ToString output is parsed back
            // into a JsonData tree. Unlike ToJson, there is no null check here, so item must be
            // non-null.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnumerable<SingleLot>をJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<SingleLot> list)
        {
            // Each element is converted by the single-item ToJsonData above, passed as the
            // selector to the generic ToJsonData overload for sequences, which builds the
            // resulting JsonData.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// JsonDataをSingleLotに変換する
        /// </summary>
        public static SingleLot Create(this JsonData jsonData, SingleLot dummy)
        {
            // Same contract as the other single-object overloads: a null or non-object node gives
            // null, and the dummy argument only selects the overload.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            SingleLot model = new SingleLot();
            JsonData buf;
            if (jsonData.TryGetValue("lot_type", out buf))
            {
                model.LotType = (int)buf;
            }
            if (jsonData.TryGetValue("ticket", out buf))
            {
                // Ticket is nullable and set to null when the key is absent, whereas NeedTicket
                // further down is a plain int and is left as constructed when missing.
                model.Ticket = (int?)buf;
            }
            else
            {
                model.Ticket = null;
            }
            if (jsonData.TryGetValue("drawing_card_count", out buf))
            {
                // drawing_card_count is non-nullable, so an absent key leaves DrawingCardCount at
                // its initial value.
                model.DrawingCardCount = (int)buf;
            }
            if (jsonData.TryGetValue("drawable_limit_count", out buf))
            {
                model.DrawableLimitCount = (int?)buf;
            }
            else
            {
                model.DrawableLimitCount = null;
            }
            if (jsonData.TryGetValue("cost", out buf))
            {
                // The cost object is parsed by the UserPoint overload. There is no else branch, so
                // an absent key leaves Cost as constructed, while a present non-object value sets
                // it to null.
                model.Cost = buf.Create((UserPoint)null);
            }
            if (jsonData.TryGetValue("need_ticket", out buf))
            {
                model.NeedTicket = (int)buf;
            }
            return model;
        }

        /// <summary>
        /// JsonDataをList<SingleLot>に変換する
        /// </summary>
        public static List<SingleLot> Create(this JsonData jsonData, List<SingleLot> dummy)
        {
            // An empty array gives an empty list, and a null or non-array node gives null.
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            List<SingleLot> dataList = new List<SingleLot>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Non-object elements become null entries in the same position rather than being
                // dropped.
                dataList.Add(jsonData[i].Create((SingleLot)null));
            }
            return dataList;
        }

        #endregion


        //===========================================================================
        // Skill
        //===========================================================================
        #region Skill

        /// <summary>
        /// SkillをJson文字列に変換する
        /// </summary>
        public static string ToJson(this Skill item)
        {
            // Returns the literal text null for a null Skill; otherwise returns the Skill's own
            // ToString text, assumed to be JSON by the parser in ToJsonData.
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// SkillをJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this Skill item)
        {
            // item must not be null, since ToString is called on it directly before the text is
            // parsed.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnumerable<Skill>をJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<Skill> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// JsonDataをSkillに変換する
        /// </summary>
        public static Skill Create(this JsonData jsonData, Skill dummy)
        {
            // A null or non-object node yields null; the Skill-typed dummy argument only chooses
            // this overload.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            // Trace: {"skill_id":3,"skill_level":2} gives SkillId 3 and SkillLevel 2, leaves
            // SkillExp and SkillMaxLevel as constructed, and sets EnchantId to null because its
            // key is absent.
            Skill model = new Skill();
            JsonData buf;
            if (jsonData.TryGetValue("skill_id", out buf))
            {
                model.SkillId = (int)buf;
            }
            if (jsonData.TryGetValue("skill_level", out buf))
            {
                model.SkillLevel = (int)buf;
            }
            if (jsonData.TryGetValue("skill_exp", out buf))
            {
                model.SkillExp = (int)buf;
            }
            if (jsonData.TryGetValue("skill_max_level", out buf))
            {
                model.SkillMaxLevel = (int)buf;
            }
            if (jsonData.TryGetValue("enchant_id", out buf))
            {
                // EnchantId is nullable here, while SkillEnchantMaster's Create reads the same
                // "enchant_id" key into a plain int.
                model.EnchantId = (int?)buf;
            }
            else
            {
                model.EnchantId = null;
            }
            return model;
        }

        /// <summary>
        /// JsonDataをList<Skill>に変換する
        /// </summary>
        public static List<Skill> Create(this JsonData jsonData, List<Skill> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            List<Skill> dataList = new List<Skill>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each array element is parsed by the single-Skill overload, so SkillStock and
                // other callers get the same rules for missing keys.
                dataList.Add(jsonData[i].Create((Skill)null));
            }
            return dataList;
        }

        #endregion


        //===========================================================================
        // SkillElementRestrictionMaster
        //===========================================================================
        #region SkillElementRestrictionMaster

        /// <summary>
        /// SkillElementRestrictionMasterをJson文字列に変換する
        /// </summary>
        public static string ToJson(this SkillElementRestrictionMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// SkillElementRestrictionMasterをJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this SkillElementRestrictionMaster item)
        {
            // The SkillElementRestrictionMaster is serialized by ToString and reparsed. A null
            // item is not handled here, unlike in ToJson.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnumerable<SkillElementRestrictionMaster>をJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<SkillElementRestrictionMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// JsonDataをSkillElementRestrictionMasterに変換する
        /// </summary>
        public static SkillElementRestrictionMaster Create(this JsonData jsonData, SkillElementRestrictionMaster dummy)
        {
            // A null or non-object node yields null instead of a partially filled model.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            SkillElementRestrictionMaster model = new SkillElementRestrictionMaster();
            JsonData buf;
            if (jsonData.TryGetValue("skill_id", out buf))
            {
                model.SkillId = (int)buf;
            }
            // Primitive arrays are not mapped element by element. The node is written back to JSON
            // text and deserialized by JsonMapper into List<bool>, so [true,false,true] becomes a
            // three-item list. Because there is no else branch, an absent key or a null node
            // leaves CardElementRestriction as constructed.
            if (jsonData.TryGetValue("card_element_restriction", out buf) && buf != null)
            {
                model.CardElementRestriction = JsonMapper.ToObject<List<bool>>(buf.ToJson());
            }
            return model;
        }

        /// <summary>
        /// JsonDataをList<SkillElementRestrictionMaster>に変換する
        /// </summary>
        public static List<SkillElementRestrictionMaster> Create(this JsonData jsonData, List<SkillElementRestrictionMaster> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            List<SkillElementRestrictionMaster> dataList = new List<SkillElementRestrictionMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element goes through the single-object overload, so a non-object element
                // becomes a null entry.
                dataList.Add(jsonData[i].Create((SkillElementRestrictionMaster)null));
            }
            return dataList;
        }

        #endregion


        //===========================================================================
        // SkillEnchantMaster
        //===========================================================================
        #region SkillEnchantMaster

        /// <summary>
        /// SkillEnchantMasterをJson文字列に変換する
        /// </summary>
        public static string ToJson(this SkillEnchantMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// SkillEnchantMasterをJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this SkillEnchantMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnumerable<SkillEnchantMaster>をJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<SkillEnchantMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// JsonDataをSkillEnchantMasterに変換する
        /// </summary>
        public static SkillEnchantMaster Create(this JsonData jsonData, SkillEnchantMaster dummy)
        {
            // A null or non-object node yields null; otherwise a fresh SkillEnchantMaster is
            // filled from the keys present.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            SkillEnchantMaster model = new SkillEnchantMaster();
            JsonData buf;
            if (jsonData.TryGetValue("enchant_id", out buf))
            {
                // Here "enchant_id" is read as a non-nullable int, so a missing key leaves
                // EnchantId at its initial value instead of null.
                model.EnchantId = (int)buf;
            }
            if (jsonData.TryGetValue("enchant_name", out buf))
            {
                model.EnchantName = (String)buf;
            }
            if (jsonData.TryGetValue("enchant_comment", out buf))
            {
                model.EnchantComment = (String)buf;
            }
            if (jsonData.TryGetValue("expression", out buf))
            {
                // The expressions are built by the List<Expression> overload, which returns null
                // for a non-array value. Together with the else branch, this means a null
                // Expression can mean either an absent key or a non-array value.
                model.Expression = buf.Create((List<Expression>)null);
            }
            else
            {
                model.Expression = null;
            }
            return model;
        }

        /// <summary>
        /// JsonDataをList<SkillEnchantMaster>に変換する
        /// </summary>
        public static List<SkillEnchantMaster> Create(this JsonData jsonData, List<SkillEnchantMaster> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            List<SkillEnchantMaster> dataList = new List<SkillEnchantMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Array order is kept, and non-object elements become null entries.
                dataList.Add(jsonData[i].Create((SkillEnchantMaster)null));
            }
            return dataList;
        }

        #endregion


        //===========================================================================
        // SkillExclusionMaster
        //===========================================================================
        #region SkillExclusionMaster

        /// <summary>
        /// SkillExclusionMasterをJson文字列に変換する
        /// </summary>
        public static string ToJson(this SkillExclusionMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// SkillExclusionMasterをJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this SkillExclusionMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnumerable<SkillExclusionMaster>をJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<SkillExclusionMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// JsonDataをSkillExclusionMasterに変換する
        /// </summary>
        public static SkillExclusionMaster Create(this JsonData jsonData, SkillExclusionMaster dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            // Both properties are plain ints read from the keys of the same name, so a key missing
            // from the JSON leaves its property at its initial value.
            SkillExclusionMaster model = new SkillExclusionMaster();
            JsonData buf;
            if (jsonData.TryGetValue("skill_id", out buf))
            {
                model.SkillId = (int)buf;
            }
            if (jsonData.TryGetValue("exclusion_id", out buf))
            {
                model.ExclusionId = (int)buf;
            }
            return model;
        }

        /// <summary>
        /// JsonDataをList<SkillExclusionMaster>に変換する
        /// </summary>
        public static List<SkillExclusionMaster> Create(this JsonData jsonData, List<SkillExclusionMaster> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            List<SkillExclusionMaster> dataList = new List<SkillExclusionMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element is converted on its own, and a non-object element gives a null
                // entry at the same index.
                dataList.Add(jsonData[i].Create((SkillExclusionMaster)null));
            }
            return dataList;
        }

        #endregion


        //===========================================================================
        // SkillFilterTypeMaster
        //===========================================================================
        #region SkillFilterTypeMaster

        /// <summary>
        /// SkillFilterTypeMasterをJson文字列に変換する
        /// </summary>
        public static string ToJson(this SkillFilterTypeMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// SkillFilterTypeMasterをJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this SkillFilterTypeMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnumerable<SkillFilterTypeMaster>をJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<SkillFilterTypeMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// JsonDataをSkillFilterTypeMasterに変換する
        /// </summary>
        public static SkillFilterTypeMaster Create(this JsonData jsonData, SkillFilterTypeMaster dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            // Reads an id and a name. SkillMaster reads the same "skill_filter_type_id" key as a
            // list of ints rather than a single int.
            SkillFilterTypeMaster model = new SkillFilterTypeMaster();
            JsonData buf;
            if (jsonData.TryGetValue("skill_filter_type_id", out buf))
            {
                model.SkillFilterTypeId = (int)buf;
            }
            if (jsonData.TryGetValue("skill_filter_type_name", out buf))
            {
                // Unlike the nullable string fields in SkillMaster, a missing name has no else
                // branch and leaves SkillFilterTypeName as constructed.
                model.SkillFilterTypeName = (String)buf;
            }
            return model;
        }

        /// <summary>
        /// JsonDataをList<SkillFilterTypeMaster>に変換する
        /// </summary>
        public static List<SkillFilterTypeMaster> Create(this JsonData jsonData, List<SkillFilterTypeMaster> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            List<SkillFilterTypeMaster> dataList = new List<SkillFilterTypeMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                dataList.Add(jsonData[i].Create((SkillFilterTypeMaster)null));
            }
            return dataList;
        }

        #endregion


        //===========================================================================
        // SkillLearnMaster
        //===========================================================================
        #region SkillLearnMaster

        /// <summary>
        /// SkillLearnMasterをJson文字列に変換する
        /// </summary>
        public static string ToJson(this SkillLearnMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// SkillLearnMasterをJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this SkillLearnMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnumerable<SkillLearnMaster>をJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<SkillLearnMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// JsonDataをSkillLearnMasterに変換する
        /// </summary>
        public static SkillLearnMaster Create(this JsonData jsonData, SkillLearnMaster dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            SkillLearnMaster model = new SkillLearnMaster();
            JsonData buf;
            if (jsonData.TryGetValue("skill_id", out buf))
            {
                model.SkillId = (int)buf;
            }
            if (jsonData.TryGetValue("addable_skills", out buf))
            {
                // The nested array is parsed by the List<AddableSkillInfo> overload, which returns
                // null for a non-array. An absent key also sets null explicitly, so AddableSkills
                // is null in both cases.
                model.AddableSkills = buf.Create((List<AddableSkillInfo>)null);
            }
            else
            {
                model.AddableSkills = null;
            }
            return model;
        }

        /// <summary>
        /// JsonDataをList<SkillLearnMaster>に変換する
        /// </summary>
        public static List<SkillLearnMaster> Create(this JsonData jsonData, List<SkillLearnMaster> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            List<SkillLearnMaster> dataList = new List<SkillLearnMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element is parsed by the single SkillLearnMaster overload in order.
                dataList.Add(jsonData[i].Create((SkillLearnMaster)null));
            }
            return dataList;
        }

        #endregion


        //===========================================================================
        // SkillMaster
        //===========================================================================
        #region SkillMaster

        /// <summary>
        /// SkillMasterをJson文字列に変換する
        /// </summary>
        public static string ToJson(this SkillMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// SkillMasterをJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this SkillMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnumerable<SkillMaster>をJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<SkillMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// JsonDataをSkillMasterに変換する
        /// </summary>
        public static SkillMaster Create(this JsonData jsonData, SkillMaster dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            // This is the widest mapping in this group. Scalar keys are cast directly, integer
            // arrays go through a JSON text round trip, expressions use the list overload, and the
            // two time durations are kept as raw strings.
            SkillMaster model = new SkillMaster();
            JsonData buf;
            if (jsonData.TryGetValue("skill_id", out buf))
            {
                model.SkillId = (int)buf;
            }
            if (jsonData.TryGetValue("skill_name", out buf))
            {
                model.SkillName = (String)buf;
            }
            if (jsonData.TryGetValue("skill_comment", out buf))
            {
                model.SkillComment = (String)buf;
            }
            if (jsonData.TryGetValue("skill_type", out buf))
            {
                model.SkillType = (int)buf;
            }
            if (jsonData.TryGetValue("skill_filter_type_id", out buf) && buf != null)
            {
                // The array is turned back into JSON text and deserialized as List<int>, so [2,5]
                // becomes a two-item list. An absent key or a null node leaves SkillFilterTypeId
                // as constructed.
                model.SkillFilterTypeId = JsonMapper.ToObject<List<int>>(buf.ToJson());
            }
            if (jsonData.TryGetValue("skill_rank", out buf))
            {
                model.SkillRank = (int)buf;
            }
            if (jsonData.TryGetValue("exp", out buf) && buf != null)
            {
                // Exp, MaterialExp and Mp below all follow this pattern. Each is converted
                // independently, and nothing here checks that the three lists have equal lengths.
                model.Exp = JsonMapper.ToObject<List<int>>(buf.ToJson());
            }
            if (jsonData.TryGetValue("material_exp", out buf) && buf != null)
            {
                model.MaterialExp = JsonMapper.ToObject<List<int>>(buf.ToJson());
            }
            if (jsonData.TryGetValue("mp", out buf) && buf != null)
            {
                model.Mp = JsonMapper.ToObject<List<int>>(buf.ToJson());
            }
            if (jsonData.TryGetValue("expression", out buf))
            {
                // As in SkillEnchantMaster, a non-array "expression" value and an absent key both
                // end with Expression set to null.
                model.Expression = buf.Create((List<Expression>)null);
            }
            else
            {
                model.Expression = null;
            }
            if (jsonData.TryGetValue("limit_of_affectable", out buf))
            {
                // Both this and DestructiveSkillTarget are nullable and set to null when the key
                // is absent, so callers can tell "not given" from zero.
                model.LimitOfAffectable = (int?)buf;
            }
            else
            {
                model.LimitOfAffectable = null;
            }
            if (jsonData.TryGetValue("destructive_skill_target", out buf))
            {
                model.DestructiveSkillTarget = (int?)buf;
            }
            else
            {
                model.DestructiveSkillTarget = null;
            }
            if (jsonData.TryGetValue("is_support_skill", out buf))
            {
                // IsSupportSkill is a plain bool with no else branch, so a missing key leaves it
                // at its initial value rather than forcing false.
                model.IsSupportSkill = (bool)buf;
            }
            if (jsonData.TryGetValue("village_skill_active_time_duration", out buf))
            {
                // The duration is stored as the raw string with no parsing into a time value here.
                // A missing key sets it to null, and the cooldown below follows the same rule.
                model.VillageSkillActiveTimeDuration = (String)buf;
            }
            else
            {
                model.VillageSkillActiveTimeDuration = null;
            }
            if (jsonData.TryGetValue("village_skill_cooldown_time_duration", out buf))
            {
                model.VillageSkillCooldownTimeDuration = (String)buf;
            }
            else
            {
                model.VillageSkillCooldownTimeDuration = null;
            }
            return model;
        }

        /// <summary>
        /// JsonDataをList<SkillMaster>に変換する
        /// </summary>
        public static List<SkillMaster> Create(this JsonData jsonData, List<SkillMaster> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            List<SkillMaster> dataList = new List<SkillMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element is mapped by the single SkillMaster overload, and non-objects
                // become null entries.
                dataList.Add(jsonData[i].Create((SkillMaster)null));
            }
            return dataList;
        }

        #endregion


        //===========================================================================
        // SkillStock
        //===========================================================================
        #region SkillStock

        /// <summary>
        /// SkillStockをJson文字列に変換する
        /// </summary>
        public static string ToJson(this SkillStock item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// SkillStockをJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this SkillStock item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnumerable<SkillStock>をJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<SkillStock> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// JsonDataをSkillStockに変換する
        /// </summary>
        public static SkillStock Create(this JsonData jsonData, SkillStock dummy)
        {
            // A null or non-object node gives null. Otherwise the stock id and the nested skill
            // are copied.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            SkillStock model = new SkillStock();
            JsonData buf;
            if (jsonData.TryGetValue("stock_id", out buf))
            {
                model.StockId = (int)buf;
            }
            if (jsonData.TryGetValue("skill", out buf))
            {
                // The nested skill is built by the Skill overload, so it follows that method's
                // missing-key rules. A present but non-object value sets Skill to null.
                model.Skill = buf.Create((Skill)null);
            }
            return model;
        }

        /// <summary>
        /// JsonDataをList<SkillStock>に変換する
        /// </summary>
        public static List<SkillStock> Create(this JsonData jsonData, List<SkillStock> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            List<SkillStock> dataList = new List<SkillStock>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                dataList.Add(jsonData[i].Create((SkillStock)null));
            }
            return dataList;
        }

        #endregion


        //===========================================================================
        // SkillUnionCPMaster
        //===========================================================================
        #region SkillUnionCPMaster

        /// <summary>
        /// SkillUnionCPMasterをJson文字列に変換する
        /// </summary>
        public static string ToJson(this SkillUnionCPMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// SkillUnionCPMasterをJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this SkillUnionCPMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnumerable<SkillUnionCPMaster>をJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<SkillUnionCPMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// JsonDataをSkillUnionCPMasterに変換する
        /// </summary>
        public static SkillUnionCPMaster Create(this JsonData jsonData, SkillUnionCPMaster dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }

            // The absence rules here are the reverse of the other array fields: a missing
            // "charge_item_ids" key sets ChargeItemIds to null, while a key whose node is null
            // leaves it as constructed.
            SkillUnionCPMaster model = new SkillUnionCPMaster();
            JsonData buf;
            if (jsonData.TryGetValue("skill_rank", out buf))
            {
                model.SkillRank = (int)buf;
            }
            if (jsonData.TryGetValue("charge_item_ids", out buf))
            {
                if (buf != null)
                {
                    // Deserialized as List<int?>, so null items inside the array survive. For
                    // example, [3,null,5] becomes three entries with a null in the middle.
                    model.ChargeItemIds = JsonMapper.ToObject<List<int?>>(buf.ToJson());
                }
            }
            else
            {
                model.ChargeItemIds = null;
            }
            return model;
        }

        /// <summary>
        /// JsonDataをList<SkillUnionCPMaster>に変換する
        /// </summary>
        public static List<SkillUnionCPMaster> Create(this JsonData jsonData, List<SkillUnionCPMaster> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }

            List<SkillUnionCPMaster> dataList = new List<SkillUnionCPMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Order is preserved, and a non-object element yields a null entry.
                dataList.Add(jsonData[i].Create((SkillUnionCPMaster)null));
            }
            return dataList;
        }

        #endregion


        //===========================================================================
        // SmallMasters
        //===========================================================================
        #region SmallMasters

        /// <summary>
        /// SmallMastersをJson文字列に変換する
        /// </summary>
        public static string ToJson(this SmallMasters item)
        {
            // For SmallMasters, only the writing direction is defined in this region: a null item
            // gives the text null, and otherwise the model's ToString text is returned.
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// SmallMastersをJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this SmallMasters item)
        {
            // Parses the model's ToString output back into a JsonData tree, so item must not be
            // null.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnumerable<SmallMasters>をJsonDataに変換する
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<SmallMasters> list)
        {
            // Converts each SmallMasters through the single-item ToJsonData and lets the generic
            // selector overload assemble the resulting JsonData.
            return list.ToJsonData(x => x.ToJsonData());
        }

        #endregion
    }
}
