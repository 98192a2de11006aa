/*
 * Converts between LitJson.Solleren JsonData trees and the RPC model types in both directions.
 * Reading goes through the Create overloads. A list overload checks for a JSON array and calls the
 * single-item overload for each element. That overload checks for a JSON object, copies each known
 * key into a new instance, and calls further Create overloads for nested objects and lists.
 * Writing goes the other way: ToJson returns the item's own ToString text, ToJsonData parses that
 * text back into a tree, and the IEnumerable overloads hand each element to it through a shared
 * selector helper. The second parameter of every Create here is never read; its static type alone
 * picks the overload.
 */
namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        /// <summary>
        /// Turns a JSON array into a list by converting each element with the single-item overload
        /// that the (UnitTroopStatus)null argument selects. Anything that is not an array,
        /// including a null reference or a JSON object, yields null rather than an empty list.
        /// Callers therefore get two different results: a missing value gives null, while an empty
        /// array [] gives a list with zero items.
        /// </summary>
        public static System.Collections.Generic.List<UnitTroopStatus> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<UnitTroopStatus> dummy)
        {
            if (null == jsonData || false == jsonData.IsArray)
            {
                return null;
            }

            // A new list is built on every call, so the caller owns it and can add or remove items
            // without changing jsonData.
            var result = new System.Collections.Generic.List<UnitTroopStatus>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Whatever the item overload returns is added, null included, and nothing is
                // skipped. Result[i] therefore always corresponds to jsonData[i], and result.Count
                // equals jsonData.Count.
                result.Add(Create(jsonData[i], (UnitTroopStatus)null));
            }
            return result;
        }
        /// <summary>
        /// A null item becomes the four-character text null, so a null reference still produces
        /// JSON text. Any other item is serialized by its own ToString, which this method relies on
        /// to produce JSON.
        /// </summary>
        public static string ToJson(this UnitUnlockMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Builds the tree by parsing the item's ToString output with JsonMapper.ToObject, so the
        /// tree holds exactly the keys and value kinds that text contains. Unlike ToJson there is
        /// no null check: a null item throws NullReferenceException at the ToString call.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this UnitUnlockMaster item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// Delegates to the generic ToJsonData helper that takes a per-element selector, passing
        /// the single-item UnitUnlockMaster overload above as that selector.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<UnitUnlockMaster> list)
        {
            return list.ToJsonData(x => ToJsonData(x));
        }

        /// <summary>
        /// Accepts only a JSON object; a null reference, an array or a scalar returns null. The one
        /// known key, message, is copied when present. When it is absent, Message keeps whatever
        /// value a new UnitUnlockMaster starts with, and any other keys in the object are ignored.
        /// </summary>
        public static UnitUnlockMaster Create(this LitJson.Solleren.JsonData jsonData, UnitUnlockMaster dummy)
        {
            if (null == jsonData || false == jsonData.IsObject)
            {
                return null;
            }

            var result = new UnitUnlockMaster();
            {
                // Each key is read in its own braced block, so every block can declare a local
                // named val without clashing with the others.
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("message", out val))
                {
                    result.Message = (string)val;
                }
            }
            return result;
        }
        /// <summary>
        /// Uses the same array-to-list shape as the other list overloads. Take the input
        /// [{"message":"a"}, 7]: the loop runs twice. The first element becomes a UnitUnlockMaster
        /// with Message "a". The scalar 7 fails the IsObject check in the item overload and is
        /// added as a null entry, so the result is a two-item list.
        /// </summary>
        public static System.Collections.Generic.List<UnitUnlockMaster> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<UnitUnlockMaster> dummy)
        {
            if (null == jsonData || false == jsonData.IsArray)
            {
                return null;
            }

            var result = new System.Collections.Generic.List<UnitUnlockMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                result.Add(Create(jsonData[i], (UnitUnlockMaster)null));
            }
            return result;
        }
        /// <summary>
        /// Uses the same null handling as the other ToJson methods: null gives the text null, and
        /// anything else defers to UserCoupon.ToString.
        /// </summary>
        public static string ToJson(this UserCoupon item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Round-trips through text: the ToString output is parsed back into a JsonData tree, so
        /// the tree mirrors whatever keys and value kinds ToString writes. A null item throws at
        /// the ToString call.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this UserCoupon item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// Each element is converted by the UserCoupon overload of ToJsonData just above.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<UserCoupon> list)
        {
            return list.ToJsonData(x => ToJsonData(x));
        }

        /// <summary>
        /// Reads eleven integer coupon counts, each from its own snake_case key. The keys are
        /// independent: a missing key leaves that property at the new object's initial value and
        /// does not stop the others. For example, a payload carrying only coupon_add_build sets
        /// just CouponAddBuild.
        /// </summary>
        public static UserCoupon Create(this LitJson.Solleren.JsonData jsonData, UserCoupon dummy)
        {
            if (null == jsonData || false == jsonData.IsObject)
            {
                return null;
            }

            var result = new UserCoupon();
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("coupon_speed_return", out val))
                {
                    // The (int) cast goes through JsonData's explicit conversion operator. That
                    // operator, not this method, decides what happens when the stored value is not
                    // an integer.
                    result.CouponSpeedReturn = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("coupon_speed_dungeon", out val))
                {
                    result.CouponSpeedDungeon = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("coupon_speed_build", out val))
                {
                    result.CouponSpeedBuild = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("coupon_add_build", out val))
                {
                    result.CouponAddBuild = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                // The two-day and thirty-day variants are separate keys and separate properties;
                // nothing here relates them, combines them or sums them.
                if (jsonData.TryGetValue("coupon_add_cost_two_days", out val))
                {
                    result.CouponAddCostTwoDays = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("coupon_add_cost_thirty_days", out val))
                {
                    result.CouponAddCostThirtyDays = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("coupon_money_boost_two_days", out val))
                {
                    result.CouponMoneyBoostTwoDays = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("coupon_money_boost_thirty_days", out val))
                {
                    result.CouponMoneyBoostThirtyDays = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("coupon_mana_boost_two_days", out val))
                {
                    result.CouponManaBoostTwoDays = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("coupon_mana_boost_thirty_days", out val))
                {
                    result.CouponManaBoostThirtyDays = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("coupon_tower_stamina_recovery", out val))
                {
                    result.CouponTowerStaminaRecovery = (int)val;
                }
            }
            return result;
        }
        /// <summary>
        /// Take the array [{"coupon_add_build":2},{}]. It gives two UserCoupon instances: the first
        /// with CouponAddBuild set to 2, and the second with every property at its initial value,
        /// because an empty object still passes the IsObject check.
        /// </summary>
        public static System.Collections.Generic.List<UserCoupon> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<UserCoupon> dummy)
        {
            if (null == jsonData || false == jsonData.IsArray)
            {
                return null;
            }

            var result = new System.Collections.Generic.List<UserCoupon>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                result.Add(Create(jsonData[i], (UserCoupon)null));
            }
            return result;
        }
        public static string ToJson(this UserPoint item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Parses UserPoint.ToString output, so the tree holds whichever of the six point keys that
        /// text writes.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this UserPoint item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<UserPoint> list)
        {
            return list.ToJsonData(x => ToJsonData(x));
        }

        /// <summary>
        /// Reads six integer point balances the same way the coupon counts are read. The two free
        /// balances arrive under distinct keys, free_cp_all_world and free_cp_this_world, and are
        /// stored separately. No total is computed here, so any combined figure must be derived by
        /// the caller.
        /// </summary>
        public static UserPoint Create(this LitJson.Solleren.JsonData jsonData, UserPoint dummy)
        {
            if (null == jsonData || false == jsonData.IsObject)
            {
                return null;
            }

            var result = new UserPoint();
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("sp", out val))
                {
                    result.Sp = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("purchase_cp", out val))
                {
                    result.PurchaseCp = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("free_cp_all_world", out val))
                {
                    result.FreeCpAllWorld = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("free_cp_this_world", out val))
                {
                    result.FreeCpThisWorld = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("kp", out val))
                {
                    result.Kp = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("goddess_medal", out val))
                {
                    result.GoddessMedal = (int)val;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns null for a missing or non-array value, so a null result means the payload had no
        /// point array rather than an empty one.
        /// </summary>
        public static System.Collections.Generic.List<UserPoint> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<UserPoint> dummy)
        {
            if (null == jsonData || false == jsonData.IsArray)
            {
                return null;
            }

            var result = new System.Collections.Generic.List<UserPoint>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                result.Add(Create(jsonData[i], (UserPoint)null));
            }
            return result;
        }
        public static string ToJson(this UserTroop item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this UserTroop item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<UserTroop> list)
        {
            return list.ToJsonData(x => ToJsonData(x));
        }

        /// <summary>
        /// Reads front_card_troop, middle_card_troop and back_card_troop as three independent
        /// integers. The object is built even when none of these keys is present, so an empty
        /// object {} yields a UserTroop with initial values rather than null.
        /// </summary>
        public static UserTroop Create(this LitJson.Solleren.JsonData jsonData, UserTroop dummy)
        {
            if (null == jsonData || false == jsonData.IsObject)
            {
                return null;
            }

            var result = new UserTroop();
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("front_card_troop", out val))
                {
                    result.FrontCardTroop = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("middle_card_troop", out val))
                {
                    result.MiddleCardTroop = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("back_card_troop", out val))
                {
                    result.BackCardTroop = (int)val;
                }
            }
            return result;
        }
        /// <summary>
        /// Order is preserved: the troop at array index i lands at result[i], so positions in the
        /// JSON array carry over unchanged.
        /// </summary>
        public static System.Collections.Generic.List<UserTroop> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<UserTroop> dummy)
        {
            if (null == jsonData || false == jsonData.IsArray)
            {
                return null;
            }

            var result = new System.Collections.Generic.List<UserTroop>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                result.Add(Create(jsonData[i], (UserTroop)null));
            }
            return result;
        }
        public static string ToJson(this Village item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Nested User and Facility data reach the tree only through Village.ToString; this method
        /// adds nothing beyond parsing that text.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this Village item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<Village> list)
        {
            return list.ToJsonData(x => ToJsonData(x));
        }

        /// <summary>
        /// The largest reader here. Besides plain ints, strings and a bool, it recurses into a
        /// nested user object and a facility list, and it reads card_cost_limit as either a double
        /// or an int. It treats protect_date and village_card_id as optional, assigning an explicit
        /// null when the key is absent. A Village is returned for any JSON object, however many
        /// keys it lacks.
        /// </summary>
        public static Village Create(this LitJson.Solleren.JsonData jsonData, Village dummy)
        {
            if (null == jsonData || false == jsonData.IsObject)
            {
                return null;
            }

            var result = new Village();
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("village_id", out val))
                {
                    result.VillageId = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("user", out val))
                {
                    // The nested value is passed to the SimpleUser overload of Create, which the
                    // (SimpleUser)null argument selects. Whatever that overload returns is stored
                    // as is.
                    result.User = Create(val, (SimpleUser)null);
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("village_name", out val))
                {
                    result.VillageName = (string)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                // The coordinates are read as two independent keys. If only village_x is present,
                // VillageY keeps its initial value.
                if (jsonData.TryGetValue("village_x", out val))
                {
                    result.VillageX = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("village_y", out val))
                {
                    result.VillageY = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("village_type", out val))
                {
                    result.VillageType = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("village_troop_max", out val))
                {
                    result.VillageTroopMax = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("card_cost_limit", out val))
                {
                    // JsonData keeps fractional and whole numbers as different kinds, so the
                    // branch picks the matching conversion. A value of 12.5 reports IsDouble and
                    // is stored as 12.5. A value of 12 takes the int branch and is converted on
                    // assignment to the property's type. The null test comes first, so IsDouble is
                    // never read through a null reference.
                    if (null != val && val.IsDouble) { result.CardCostLimit = (double)val; } else { result.CardCostLimit = (int)val; }
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("population", out val))
                {
                    result.Population = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("extension_flg", out val))
                {
                    result.ExtensionFlg = (bool)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("staying_power_current", out val))
                {
                    result.StayingPowerCurrent = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("staying_power_max", out val))
                {
                    result.StayingPowerMax = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("facility", out val))
                {
                    // The facility array goes through the List<Facility> overload, which the cast
                    // null argument selects. Any array-or-not check happens there rather than
                    // here.
                    result.Facility = Create(val, (System.Collections.Generic.List<Facility>)null);
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("protect_date", out val))
                {
                    // The date is kept as the raw string; no date parsing happens here, so
                    // interpreting its format is left to whoever reads ProtectDate.
                    result.ProtectDate = (string)val;
                }
                else
                {
                    // The explicit null means an absent protect_date always reads as null,
                    // whatever the constructor assigns. Keys without an else branch, such as
                    // population, instead keep the constructor's value when they are missing.
                    result.ProtectDate = null;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("background_id", out val))
                {
                    result.BackgroundId = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("background_level", out val))
                {
                    result.BackgroundLevel = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("village_card_id", out val))
                {
                    // The value is cast to int? rather than int, so the property can also
                    // represent a missing card. Together with the else branch, a present number
                    // such as 42 gives 42, and an absent key gives null.
                    result.VillageCardId = (int?)val;
                }
                else
                {
                    result.VillageCardId = null;
                }
            }
            return result;
        }
        /// <summary>
        /// Take the array [{"village_id":1},"x"]: the loop runs twice. The first element becomes a
        /// Village with VillageId 1. The string fails the IsObject check inside the item overload
        /// and is added as a null entry.
        /// </summary>
        public static System.Collections.Generic.List<Village> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<Village> dummy)
        {
            if (null == jsonData || false == jsonData.IsArray)
            {
                return null;
            }

            var result = new System.Collections.Generic.List<Village>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                result.Add(Create(jsonData[i], (Village)null));
            }
            return result;
        }
        public static string ToJson(this VillageCardSettingMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this VillageCardSettingMaster item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<VillageCardSettingMaster> list)
        {
            return list.ToJsonData(x => ToJsonData(x));
        }

        /// <summary>
        /// Both durations are stored as strings exactly as sent. Nothing here turns them into a
        /// TimeSpan or a number of seconds, so any unit or format rules are up to the code that
        /// uses ActiveTimeDuration and CooldownTimeDuration.
        /// </summary>
        public static VillageCardSettingMaster Create(this LitJson.Solleren.JsonData jsonData, VillageCardSettingMaster dummy)
        {
            if (null == jsonData || false == jsonData.IsObject)
            {
                return null;
            }

            var result = new VillageCardSettingMaster();
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("active_time_duration", out val))
                {
                    result.ActiveTimeDuration = (string)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("cooldown_time_duration", out val))
                {
                    result.CooldownTimeDuration = (string)val;
                }
            }
            return result;
        }
        /// <summary>
        /// A non-array value returns null. An array returns one entry per element, with null for
        /// any element that is not an object.
        /// </summary>
        public static System.Collections.Generic.List<VillageCardSettingMaster> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<VillageCardSettingMaster> dummy)
        {
            if (null == jsonData || false == jsonData.IsArray)
            {
                return null;
            }

            var result = new System.Collections.Generic.List<VillageCardSettingMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                result.Add(Create(jsonData[i], (VillageCardSettingMaster)null));
            }
            return result;
        }
        public static string ToJson(this VoiceMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Parses VoiceMaster.ToString output back into a tree; a null item throws rather than
        /// producing a JSON null.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this VoiceMaster item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<VoiceMaster> list)
        {
            return list.ToJsonData(x => ToJsonData(x));
        }

        /// <summary>
        /// Reads three integer identifiers, none of them required and none validated. An object
        /// that lacks card_number still yields a VoiceMaster, with CardNumber left at its initial
        /// value.
        /// </summary>
        public static VoiceMaster Create(this LitJson.Solleren.JsonData jsonData, VoiceMaster dummy)
        {
            if (null == jsonData || false == jsonData.IsObject)
            {
                return null;
            }

            var result = new VoiceMaster();
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("card_number", out val))
                {
                    result.CardNumber = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("category_id", out val))
                {
                    result.CategoryId = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("voice_id", out val))
                {
                    result.VoiceId = (int)val;
                }
            }
            return result;
        }
        public static System.Collections.Generic.List<VoiceMaster> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<VoiceMaster> dummy)
        {
            if (null == jsonData || false == jsonData.IsArray)
            {
                return null;
            }

            var result = new System.Collections.Generic.List<VoiceMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                result.Add(Create(jsonData[i], (VoiceMaster)null));
            }
            return result;
        }
        /// <summary>
        /// Returns the literal text null for a null message; otherwise WarChatMessage.ToString
        /// supplies the JSON.
        /// </summary>
        public static string ToJson(this WarChatMessage item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this WarChatMessage item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<WarChatMessage> list)
        {
            return list.ToJsonData(x => ToJsonData(x));
        }

        /// <summary>
        /// Copies time, name and text as strings. Time is not parsed, so any ordering of messages
        /// by time depends on the string format the sender uses.
        /// </summary>
        public static WarChatMessage Create(this LitJson.Solleren.JsonData jsonData, WarChatMessage dummy)
        {
            if (null == jsonData || false == jsonData.IsObject)
            {
                return null;
            }

            var result = new WarChatMessage();
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("time", out val))
                {
                    result.Time = (string)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("name", out val))
                {
                    result.Name = (string)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("text", out val))
                {
                    result.Text = (string)val;
                }
            }
            return result;
        }
        /// <summary>
        /// Each array element becomes one WarChatMessage in the same position, so the sender's
        /// message order is kept.
        /// </summary>
        public static System.Collections.Generic.List<WarChatMessage> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<WarChatMessage> dummy)
        {
            if (null == jsonData || false == jsonData.IsArray)
            {
                return null;
            }

            var result = new System.Collections.Generic.List<WarChatMessage>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                result.Add(Create(jsonData[i], (WarChatMessage)null));
            }
            return result;
        }
        public static string ToJson(this WarControlRatio item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this WarControlRatio item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<WarControlRatio> list)
        {
            return list.ToJsonData(x => ToJsonData(x));
        }

        /// <summary>
        /// Percentage is read with the int conversion only, unlike card_cost_limit in Village,
        /// which also accepts a double. Nothing here checks a 0 to 100 range or that the values
        /// across alliances add up.
        /// </summary>
        public static WarControlRatio Create(this LitJson.Solleren.JsonData jsonData, WarControlRatio dummy)
        {
            if (null == jsonData || false == jsonData.IsObject)
            {
                return null;
            }

            var result = new WarControlRatio();
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("alliance_id", out val))
                {
                    result.AllianceId = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("alliance_name", out val))
                {
                    result.AllianceName = (string)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("percentage", out val))
                {
                    result.Percentage = (int)val;
                }
            }
            return result;
        }
        public static System.Collections.Generic.List<WarControlRatio> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<WarControlRatio> dummy)
        {
            if (null == jsonData || false == jsonData.IsArray)
            {
                return null;
            }

            var result = new System.Collections.Generic.List<WarControlRatio>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                result.Add(Create(jsonData[i], (WarControlRatio)null));
            }
            return result;
        }
        public static string ToJson(this WarInfo item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this WarInfo item)
        {
            // Produces the tree from WarInfo.ToString, so WarTileVersion appears in it only as
            // that text writes it.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<WarInfo> list)
        {
            return list.ToJsonData(x => ToJsonData(x));
        }

        /// <summary>
        /// Holds settings sent by the server: five ints, one string and one bool. Only
        /// war_tile_version has an else branch, so it alone is forced to null when absent. A
        /// missing int such as max_village_num keeps the constructor's value instead.
        /// </summary>
        public static WarInfo Create(this LitJson.Solleren.JsonData jsonData, WarInfo dummy)
        {
            if (null == jsonData || false == jsonData.IsObject)
            {
                return null;
            }

            var result = new WarInfo();
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("max_set_card_num", out val))
                {
                    result.MaxSetCardNum = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("max_village_num", out val))
                {
                    result.MaxVillageNum = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("chat_polling_interval", out val))
                {
                    // The interval is stored as the raw integer; no unit conversion is applied
                    // here.
                    result.ChatPollingInterval = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("dispatch_cancellation_limit_time", out val))
                {
                    result.DispatchCancellationLimitTime = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("war_tile_version", out val))
                {
                    result.WarTileVersion = (string)val;
                }
                else
                {
                    result.WarTileVersion = null;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("max_team_member_num", out val))
                {
                    result.MaxTeamMemberNum = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("use_support_flg", out val))
                {
                    result.UseSupportFlg = (bool)val;
                }
            }
            return result;
        }
        public static System.Collections.Generic.List<WarInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<WarInfo> dummy)
        {
            if (null == jsonData || false == jsonData.IsArray)
            {
                return null;
            }

            var result = new System.Collections.Generic.List<WarInfo>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                result.Add(Create(jsonData[i], (WarInfo)null));
            }
            return result;
        }
        public static string ToJson(this WarMapTile item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this WarMapTile item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<WarMapTile> list)
        {
            return list.ToJsonData(x => ToJsonData(x));
        }

        /// <summary>
        /// Mixes plain ints with optional fields. Dynamic_map_tile_sprite_type, relation_type,
        /// protect_end_date, tile_point and village each have an else branch that assigns null. A
        /// tile sent with only its coordinates therefore has all five of those set to null, while
        /// PanelPatternId keeps its initial value.
        /// </summary>
        public static WarMapTile Create(this LitJson.Solleren.JsonData jsonData, WarMapTile dummy)
        {
            if (null == jsonData || false == jsonData.IsObject)
            {
                return null;
            }

            var result = new WarMapTile();
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("map_tile_x", out val))
                {
                    result.MapTileX = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("map_tile_y", out val))
                {
                    result.MapTileY = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("dynamic_map_tile_sprite_type", out val))
                {
                    result.DynamicMapTileSpriteType = (int?)val;
                }
                else
                {
                    result.DynamicMapTileSpriteType = null;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("relation_type", out val))
                {
                    // The nullable AllianceRelation overload of Create is selected by
                    // default(AllianceRelation?), which is itself null and serves only to pick the
                    // overload.
                    result.RelationType = Create(val, default(AllianceRelation?));
                }
                else
                {
                    result.RelationType = null;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("panel_pattern_id", out val))
                {
                    result.PanelPatternId = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("protect_end_date", out val))
                {
                    result.ProtectEndDate = (string)val;
                }
                else
                {
                    result.ProtectEndDate = null;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("tile_point", out val))
                {
                    // Uses the same int? cast as VillageCardId, so a present number is kept and an
                    // absent key gives null.
                    result.TilePoint = (int?)val;
                }
                else
                {
                    result.TilePoint = null;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("village", out val))
                {
                    // The nested village object is read as a WarSimpleVillage, not a full Village,
                    // through that type's own Create overload.
                    result.Village = Create(val, (WarSimpleVillage)null);
                }
                else
                {
                    result.Village = null;
                }
            }
            return result;
        }
        public static System.Collections.Generic.List<WarMapTile> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<WarMapTile> dummy)
        {
            if (null == jsonData || false == jsonData.IsArray)
            {
                return null;
            }

            var result = new System.Collections.Generic.List<WarMapTile>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                result.Add(Create(jsonData[i], (WarMapTile)null));
            }
            return result;
        }
        public static string ToJson(this WarMatch item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this WarMatch item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<WarMatch> list)
        {
            return list.ToJsonData(x => ToJsonData(x));
        }

        /// <summary>
        /// Matching_time and start_time stay strings; schedule_id, is_entry and created_team_num
        /// are read as int, bool and int. No field here has an else branch, so absent keys keep the
        /// constructor's values instead of becoming null.
        /// </summary>
        public static WarMatch Create(this LitJson.Solleren.JsonData jsonData, WarMatch dummy)
        {
            if (null == jsonData || false == jsonData.IsObject)
            {
                return null;
            }

            var result = new WarMatch();
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("matching_time", out val))
                {
                    result.MatchingTime = (string)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("start_time", out val))
                {
                    result.StartTime = (string)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("schedule_id", out val))
                {
                    result.ScheduleId = (int)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("is_entry", out val))
                {
                    result.IsEntry = (bool)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("created_team_num", out val))
                {
                    result.CreatedTeamNum = (int)val;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns null when the value is not an array, and returns an empty list for an empty
        /// array.
        /// </summary>
        public static System.Collections.Generic.List<WarMatch> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<WarMatch> dummy)
        {
            if (null == jsonData || false == jsonData.IsArray)
            {
                return null;
            }

            var result = new System.Collections.Generic.List<WarMatch>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                result.Add(Create(jsonData[i], (WarMatch)null));
            }
            return result;
        }
        public static string ToJson(this WarRanking item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this WarRanking item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<WarRanking> list)
        {
            return list.ToJsonData(x => ToJsonData(x));
        }

        /// <summary>
        /// Builds a ranking from two nested parts. Top_player is converted by the WarRankingPlayer
        /// item overload below, and war_ranking_players by the list overload for that type.
        /// Top_player is stored separately from the list, and nothing here checks whether it also
        /// appears among WarRankingPlayers.
        /// </summary>
        public static WarRanking Create(this LitJson.Solleren.JsonData jsonData, WarRanking dummy)
        {
            if (null == jsonData || false == jsonData.IsObject)
            {
                return null;
            }

            var result = new WarRanking();
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("top_player", out val))
                {
                    // The (WarRankingPlayer)null argument selects the single-player overload that
                    // follows in this class.
                    result.TopPlayer = Create(val, (WarRankingPlayer)null);
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("war_ranking_players", out val))
                {
                    result.WarRankingPlayers = Create(val, (System.Collections.Generic.List<WarRankingPlayer>)null);
                }
            }
            return result;
        }
        public static System.Collections.Generic.List<WarRanking> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<WarRanking> dummy)
        {
            if (null == jsonData || false == jsonData.IsArray)
            {
                return null;
            }

            var result = new System.Collections.Generic.List<WarRanking>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                result.Add(Create(jsonData[i], (WarRanking)null));
            }
            return result;
        }
        public static string ToJson(this WarRankingPlayer item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this WarRankingPlayer item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<WarRankingPlayer> list)
        {
            return list.ToJsonData(x => ToJsonData(x));
        }

        /// <summary>
        /// Delegates entry to the RankingEntry overload, with alliance_name and user_name read as
        /// flat strings beside it. A JSON object that has none of these keys still gives a non-null
        /// WarRankingPlayer.
        /// </summary>
        public static WarRankingPlayer Create(this LitJson.Solleren.JsonData jsonData, WarRankingPlayer dummy)
        {
            if (null == jsonData || false == jsonData.IsObject)
            {
                return null;
            }

            var result = new WarRankingPlayer();
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("entry", out val))
                {
                    result.Entry = Create(val, (RankingEntry)null);
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("alliance_name", out val))
                {
                    result.AllianceName = (string)val;
                }
            }
            {
                LitJson.Solleren.JsonData val;
                if (jsonData.TryGetValue("user_name", out val))
                {
                    result.UserName = (string)val;
                }
            }
            return result;
        }
    }
}
