/*
 * Converts several game enums to and from LitJson data: each value goes out as its underlying
 * integer, and integers read back are cast to the enum. Every enum gets its own partial class
 * block with matching overloads for single values, nullable values and sequences. ToJsonData
 * builds a JsonData tree, and ToJson produces a JSON string. The Create overloads read values
 * back. Their unused second argument only picks which overload the compiler binds, so callers
 * write calls such as data.Create((LotCategory?)null) or data.Create(new List<LotCategory>()).
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    #region LimitedItemType


    public static partial class JsonExtensions
    {
        /// <summary>
        /// Writes a sequence of nullable values through the shared converter overload; each element
        /// is turned into JsonData by the lambda below.
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<LimitedItemType?> list)
        {
            // An element without a value becomes a null JsonData reference rather than a converted
            // null int. A value is cast to int first, so for example a member backed by 3 is
            // stored as the number 3.
            return list.ToJsonData(x => x != null ? (JsonData)(int)x : null);
        }
        /// <summary>
        /// Each element is formatted by the single-value LimitedItemType ToJson overload, and the
        /// shared overload assembles the results into one string.
        /// </summary>
        public static string ToJson(this IEnumerable<LimitedItemType> list)
        {
            // Overload resolution picks the single-value ToJson for LimitedItemType here, not the
            // sequence form, because x is one element.
            return list.ToJson(x => x.ToJson());
        }
        public static string ToJson(this IEnumerable<LimitedItemType?> list)
        {
            return list.ToJson(x => x.ToJson());
        }
        /// <summary>
        /// The dummy argument is never read; its static type alone routes the call here instead of
        /// to the nullable or list forms.
        /// </summary>
        public static LimitedItemType Create(this JsonData jsonData, LimitedItemType dummy)
        {
            // A null reference yields the zero-valued default of the enum instead of throwing, so
            // a missing field reads as that member.
            if (jsonData == null)
            {
                return (LimitedItemType)(default(LimitedItemType));
            }
            // C# does not range-check enum casts, so an integer such as 42 gives
            // (LimitedItemType)42 even when no member has that value.
            return (LimitedItemType)(int)jsonData;
        }
        /// <summary>
        /// Used wherever a field may be absent or JSON null, so callers can tell "missing" apart
        /// from the fallback value.
        /// </summary>
        public static LimitedItemType? Create(this JsonData jsonData, LimitedItemType? dummy)
        {
            // The nullable int conversion comes from LitJson.Solleren. When it yields null, the
            // result is null, not a default member.
            int? number = (int?)jsonData;
            return number != null ? (LimitedItemType)(int)number : (LimitedItemType?)null;
        }
        /// <summary>
        /// Reads a JSON array into a new list in array order. A null reference or any non-array
        /// node returns null rather than an empty list, while an empty array returns an empty list.
        /// </summary>
        public static List<LimitedItemType> Create(this JsonData jsonData, List<LimitedItemType> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var list = new List<LimitedItemType>();
            // Count and the indexer are only used after IsArray has been checked above, so the
            // loop walks the array elements by position.
            for (var i = 0; i < jsonData.Count; i++)
            {
                // Each element goes through the non-nullable Create, so an element that is a null
                // reference lands in the list as the zero default rather than being skipped.
                list.Add(jsonData[i].Create((LimitedItemType)(default(LimitedItemType))));
            }
            return list;
        }
        /// <summary>
        /// Same array walk as above, but elements keep their nullability, so a list of N array
        /// entries always gives N items, some of which may be null.
        /// </summary>
        public static List<LimitedItemType?> Create(this JsonData jsonData, List<LimitedItemType?> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var list = new List<LimitedItemType?>();
            for (var i = 0; i < jsonData.Count; i++)
            {
                // Casting null to the nullable enum type is what selects the nullable Create
                // overload for each element.
                list.Add(jsonData[i].Create((LimitedItemType?)null));
            }
            return list;
        }
    }
    #endregion


    #region ArousalRangeType


    public static partial class JsonExtensions
    {

        public static string GetDescription(this ArousalRangeType item)
        {
            switch (item)
            {
                case ArousalRangeType.None: return string.Empty;
                case ArousalRangeType.Designated: return string.Empty;
                case ArousalRangeType.LessThan: return string.Empty;

            }
            return string.Empty;
        }
        /// <summary>
        /// Stores the enum as its plain integer, so the JSON carries numbers and never member
        /// names.
        /// </summary>
        public static JsonData ToJsonData(this ArousalRangeType item)
        {
            return (JsonData)(int)item;
        }
        public static JsonData ToJsonData(this ArousalRangeType? item)
        {
            // When there is no value, a null int? is handed to the JsonData conversion; otherwise
            // the value's integer is wrapped the same way as in the non-nullable overload.
            return (JsonData)((item.HasValue ? (int?)(item.HasValue ? (int?)item.Value : null) : null));
        }
        /// <summary>
        /// Formats the underlying integer through the int ToJson extension, so the text is a bare
        /// number.
        /// </summary>
        public static string ToJson(this ArousalRangeType item)
        {
            return ((int)item).ToJson();
        }
        public static string ToJson(this ArousalRangeType? item)
        {
            // A missing value is written as the literal text null, matching JSON's null token; a
            // present value reuses the non-nullable overload.
            return (item != null) ? item.Value.ToJson() : "null";
        }
        /// <summary>
        /// Sequence form of the integer encoding; each element is cast to int before wrapping.
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<ArousalRangeType> list)
        {
            return list.ToJsonData(x => (JsonData)(int)x);
        }
        public static JsonData ToJsonData(this IEnumerable<ArousalRangeType?> list)
        {
            // Empty elements pass a null int? to the JsonData conversion, and present ones pass
            // their integer value.
            return list.ToJsonData(x => (JsonData)((x.HasValue ? (int?)(int)x.Value : null)));
        }
        public static string ToJson(this IEnumerable<ArousalRangeType> list)
        {
            return list.ToJson(x => x.ToJson());
        }
        /// <summary>
        /// Each element calls the nullable single-value ToJson, so gaps come out as null inside the
        /// list text.
        /// </summary>
        public static string ToJson(this IEnumerable<ArousalRangeType?> list)
        {
            return list.ToJson(x => x.ToJson());
        }
        /// <summary>
        /// Reads one value, with ArousalRangeType.None standing in when the node reference is null.
        /// </summary>
        public static ArousalRangeType Create(this JsonData jsonData, ArousalRangeType dummy)
        {
            if (jsonData == null)
            {
                return ArousalRangeType.None;
            }
            // The integer is cast without a check, so values that match no member pass through
            // unchanged.
            return (ArousalRangeType)(int)jsonData;
        }
        /// <summary>
        /// Shares the nullable-int path used by every nullable Create here; see the comment on the
        /// first one for how null is handled.
        /// </summary>
        public static ArousalRangeType? Create(this JsonData jsonData, ArousalRangeType? dummy)
        {
            int? number = (int?)jsonData;
            return number != null ? (ArousalRangeType)(int)number : (ArousalRangeType?)null;
        }
        /// <summary>
        /// Returns null for a null or non-array node; otherwise the list holds exactly one entry
        /// per array element.
        /// </summary>
        public static List<ArousalRangeType> Create(this JsonData jsonData, List<ArousalRangeType> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var list = new List<ArousalRangeType>();
            for (var i = 0; i < jsonData.Count; i++)
            {
                // Passing ArousalRangeType.None binds the non-nullable Create, which also makes
                // None the fallback for any null element.
                list.Add(jsonData[i].Create(ArousalRangeType.None));
            }
            return list;
        }
        /// <summary>
        /// Keeps gaps as null entries instead of replacing them with None.
        /// </summary>
        public static List<ArousalRangeType?> Create(this JsonData jsonData, List<ArousalRangeType?> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var list = new List<ArousalRangeType?>();
            for (var i = 0; i < jsonData.Count; i++)
            {
                list.Add(jsonData[i].Create((ArousalRangeType?)null));
            }
            return list;
        }
    }
    #endregion


    #region DungeonAreaLockState


    public static partial class JsonExtensions
    {

        public static string GetDescription(this DungeonAreaLockState item)
        {
            switch (item)
            {
                case DungeonAreaLockState.Locked: return string.Empty;
                case DungeonAreaLockState.Unlocked: return string.Empty;
                case DungeonAreaLockState.Hunted: return string.Empty;

            }
            return string.Empty;
        }
        /// <summary>
        /// Same integer encoding as the other enums, so DungeonAreaLockState values round-trip
        /// through their numeric values.
        /// </summary>
        public static JsonData ToJsonData(this DungeonAreaLockState item)
        {
            return (JsonData)(int)item;
        }
        public static JsonData ToJsonData(this DungeonAreaLockState? item)
        {
            return (JsonData)((item.HasValue ? (int?)(item.HasValue ? (int?)item.Value : null) : null));
        }
        public static string ToJson(this DungeonAreaLockState item)
        {
            return ((int)item).ToJson();
        }
        public static string ToJson(this DungeonAreaLockState? item)
        {
            return (item != null) ? item.Value.ToJson() : "null";
        }
        public static JsonData ToJsonData(this IEnumerable<DungeonAreaLockState> list)
        {
            return list.ToJsonData(x => (JsonData)(int)x);
        }
        public static JsonData ToJsonData(this IEnumerable<DungeonAreaLockState?> list)
        {
            return list.ToJsonData(x => (JsonData)((x.HasValue ? (int?)(int)x.Value : null)));
        }
        public static string ToJson(this IEnumerable<DungeonAreaLockState> list)
        {
            return list.ToJson(x => x.ToJson());
        }
        public static string ToJson(this IEnumerable<DungeonAreaLockState?> list)
        {
            return list.ToJson(x => x.ToJson());
        }
        /// <summary>
        /// The argument value is ignored; a null node falls back to Locked.
        /// </summary>
        public static DungeonAreaLockState Create(this JsonData jsonData, DungeonAreaLockState dummy)
        {
            if (jsonData == null)
            {
                // With a null node the result is Locked, so a missing state reads as locked rather
                // than unlocked.
                return DungeonAreaLockState.Locked;
            }
            // Casts any integer straight to the enum, even one that names no member.
            return (DungeonAreaLockState)(int)jsonData;
        }
        public static DungeonAreaLockState? Create(this JsonData jsonData, DungeonAreaLockState? dummy)
        {
            int? number = (int?)jsonData;
            return number != null ? (DungeonAreaLockState)(int)number : (DungeonAreaLockState?)null;
        }
        /// <summary>
        /// Returns null when the node is null or not an array; otherwise it returns a list the same
        /// length as the array.
        /// </summary>
        public static List<DungeonAreaLockState> Create(this JsonData jsonData, List<DungeonAreaLockState> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var list = new List<DungeonAreaLockState>();
            for (var i = 0; i < jsonData.Count; i++)
            {
                // The Locked argument only selects the non-nullable overload, and that overload's
                // own null fallback is also Locked.
                list.Add(jsonData[i].Create(DungeonAreaLockState.Locked));
            }
            return list;
        }
        /// <summary>
        /// Nullable variant: null elements stay null instead of becoming Locked.
        /// </summary>
        public static List<DungeonAreaLockState?> Create(this JsonData jsonData, List<DungeonAreaLockState?> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var list = new List<DungeonAreaLockState?>();
            for (var i = 0; i < jsonData.Count; i++)
            {
                list.Add(jsonData[i].Create((DungeonAreaLockState?)null));
            }
            return list;
        }
    }
    #endregion


    #region LoginBonusItemState


    public static partial class JsonExtensions
    {

        public static string GetDescription(this LoginBonusItemState item)
        {
            switch (item)
            {
                case LoginBonusItemState.Received: return string.Empty;
                case LoginBonusItemState.NewReceived: return string.Empty;
                case LoginBonusItemState.NotReceived: return string.Empty;

            }
            return string.Empty;
        }
        /// <summary>
        /// Integer encoding again; the JSON carries the number behind each LoginBonusItemState
        /// member.
        /// </summary>
        public static JsonData ToJsonData(this LoginBonusItemState item)
        {
            return (JsonData)(int)item;
        }
        public static JsonData ToJsonData(this LoginBonusItemState? item)
        {
            return (JsonData)((item.HasValue ? (int?)(item.HasValue ? (int?)item.Value : null) : null));
        }
        public static string ToJson(this LoginBonusItemState item)
        {
            return ((int)item).ToJson();
        }
        public static string ToJson(this LoginBonusItemState? item)
        {
            // Writes the text null when no state is present.
            return (item != null) ? item.Value.ToJson() : "null";
        }
        public static JsonData ToJsonData(this IEnumerable<LoginBonusItemState> list)
        {
            return list.ToJsonData(x => (JsonData)(int)x);
        }
        public static JsonData ToJsonData(this IEnumerable<LoginBonusItemState?> list)
        {
            return list.ToJsonData(x => (JsonData)((x.HasValue ? (int?)(int)x.Value : null)));
        }
        public static string ToJson(this IEnumerable<LoginBonusItemState> list)
        {
            return list.ToJson(x => x.ToJson());
        }
        public static string ToJson(this IEnumerable<LoginBonusItemState?> list)
        {
            return list.ToJson(x => x.ToJson());
        }
        /// <summary>
        /// The dummy argument only selects this overload and is never read.
        /// </summary>
        public static LoginBonusItemState Create(this JsonData jsonData, LoginBonusItemState dummy)
        {
            if (jsonData == null)
            {
                // A null node yields default(LoginBonusItemState), the member whose value is zero.
                return (LoginBonusItemState)(default(LoginBonusItemState));
            }
            // No range check is made, so unknown integers become unnamed enum values.
            return (LoginBonusItemState)(int)jsonData;
        }
        public static LoginBonusItemState? Create(this JsonData jsonData, LoginBonusItemState? dummy)
        {
            int? number = (int?)jsonData;
            return number != null ? (LoginBonusItemState)(int)number : (LoginBonusItemState?)null;
        }
        /// <summary>
        /// Null or non-array input gives null. Each array element becomes one entry, and null
        /// elements become the zero default.
        /// </summary>
        public static List<LoginBonusItemState> Create(this JsonData jsonData, List<LoginBonusItemState> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var list = new List<LoginBonusItemState>();
            for (var i = 0; i < jsonData.Count; i++)
            {
                // The default(...) argument binds the non-nullable overload; its value plays no
                // part in the result.
                list.Add(jsonData[i].Create((LoginBonusItemState)(default(LoginBonusItemState))));
            }
            return list;
        }
        /// <summary>
        /// Keeps one nullable entry per array element, so callers can see which states were absent.
        /// </summary>
        public static List<LoginBonusItemState?> Create(this JsonData jsonData, List<LoginBonusItemState?> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var list = new List<LoginBonusItemState?>();
            for (var i = 0; i < jsonData.Count; i++)
            {
                list.Add(jsonData[i].Create((LoginBonusItemState?)null));
            }
            return list;
        }
    }
    #endregion


    #region LotCategory


    public static partial class JsonExtensions
    {

        public static string GetDescription(this LotCategory item)
        {
            switch (item)
            {
                case LotCategory.Chance: return string.Empty;
                case LotCategory.LuckyBag: return string.Empty;
                case LotCategory.Special: return string.Empty;
                case LotCategory.Box: return string.Empty;
                case LotCategory.Gold: return string.Empty;
                case LotCategory.Ticket: return string.Empty;
                case LotCategory.Lite: return string.Empty;

            }
            return string.Empty;
        }
        /// <summary>
        /// LotCategory is stored as its integer, the same encoding used by every enum here.
        /// </summary>
        public static JsonData ToJsonData(this LotCategory item)
        {
            return (JsonData)(int)item;
        }
        public static JsonData ToJsonData(this LotCategory? item)
        {
            return (JsonData)((item.HasValue ? (int?)(item.HasValue ? (int?)item.Value : null) : null));
        }
        public static string ToJson(this LotCategory item)
        {
            return ((int)item).ToJson();
        }
        public static string ToJson(this LotCategory? item)
        {
            // A missing category is written as the literal null token.
            return (item != null) ? item.Value.ToJson() : "null";
        }
        public static JsonData ToJsonData(this IEnumerable<LotCategory> list)
        {
            return list.ToJsonData(x => (JsonData)(int)x);
        }
        public static JsonData ToJsonData(this IEnumerable<LotCategory?> list)
        {
            return list.ToJsonData(x => (JsonData)((x.HasValue ? (int?)(int)x.Value : null)));
        }
        public static string ToJson(this IEnumerable<LotCategory> list)
        {
            return list.ToJson(x => x.ToJson());
        }
        public static string ToJson(this IEnumerable<LotCategory?> list)
        {
            return list.ToJson(x => x.ToJson());
        }
        /// <summary>
        /// Chance stands in for a null node, and every other node is cast from its integer.
        /// </summary>
        public static LotCategory Create(this JsonData jsonData, LotCategory dummy)
        {
            if (jsonData == null)
            {
                // With a null reference the result is LotCategory.Chance.
                return LotCategory.Chance;
            }
            // An integer that matches no member, such as 99, still casts to (LotCategory)99
            // without an error.
            return (LotCategory)(int)jsonData;
        }
        public static LotCategory? Create(this JsonData jsonData, LotCategory? dummy)
        {
            int? number = (int?)jsonData;
            return number != null ? (LotCategory)(int)number : (LotCategory?)null;
        }
        /// <summary>
        /// Returns null unless the node is an array. An empty array gives an empty list, and null
        /// elements become Chance through the single-value overload.
        /// </summary>
        public static List<LotCategory> Create(this JsonData jsonData, List<LotCategory> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var list = new List<LotCategory>();
            for (var i = 0; i < jsonData.Count; i++)
            {
                // The Chance argument only chooses the non-nullable overload; the fallback comes
                // from that overload's own null branch.
                list.Add(jsonData[i].Create(LotCategory.Chance));
            }
            return list;
        }
        /// <summary>
        /// Nullable list read: absent elements remain null entries in array order.
        /// </summary>
        public static List<LotCategory?> Create(this JsonData jsonData, List<LotCategory?> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var list = new List<LotCategory?>();
            for (var i = 0; i < jsonData.Count; i++)
            {
                list.Add(jsonData[i].Create((LotCategory?)null));
            }
            return list;
        }
    }
    #endregion


    #region TicketLotType


    public static partial class JsonExtensions
    {

        public static string GetDescription(this TicketLotType item)
        {
            switch (item)
            {
                case TicketLotType.Gold: return string.Empty;
                case TicketLotType.ContinueGold: return string.Empty;
                case TicketLotType.Knight: return string.Empty;
                case TicketLotType.Hero: return string.Empty;
                case TicketLotType.Champion: return string.Empty;
                case TicketLotType.Goddess: return string.Empty;
                case TicketLotType.DragonCrest: return string.Empty;

            }
            return string.Empty;
        }
        /// <summary>
        /// TicketLotType uses the same numeric encoding, so readers must apply the same
        /// integer-to-enum cast.
        /// </summary>
        public static JsonData ToJsonData(this TicketLotType item)
        {
            return (JsonData)(int)item;
        }
        public static JsonData ToJsonData(this TicketLotType? item)
        {
            return (JsonData)((item.HasValue ? (int?)(item.HasValue ? (int?)item.Value : null) : null));
        }
        public static string ToJson(this TicketLotType item)
        {
            return ((int)item).ToJson();
        }
        public static string ToJson(this TicketLotType? item)
        {
            // An empty nullable value is written as the literal text null.
            return (item != null) ? item.Value.ToJson() : "null";
        }
        public static JsonData ToJsonData(this IEnumerable<TicketLotType> list)
        {
            return list.ToJsonData(x => (JsonData)(int)x);
        }
        public static JsonData ToJsonData(this IEnumerable<TicketLotType?> list)
        {
            return list.ToJsonData(x => (JsonData)((x.HasValue ? (int?)(int)x.Value : null)));
        }
        public static string ToJson(this IEnumerable<TicketLotType> list)
        {
            return list.ToJson(x => x.ToJson());
        }
        public static string ToJson(this IEnumerable<TicketLotType?> list)
        {
            return list.ToJson(x => x.ToJson());
        }
        /// <summary>
        /// The argument is never read; Gold is what a null node turns into.
        /// </summary>
        public static TicketLotType Create(this JsonData jsonData, TicketLotType dummy)
        {
            if (jsonData == null)
            {
                // With a null node the result is TicketLotType.Gold.
                return TicketLotType.Gold;
            }
            // The enum cast is unchecked, so out-of-range integers pass straight through.
            return (TicketLotType)(int)jsonData;
        }
        public static TicketLotType? Create(this JsonData jsonData, TicketLotType? dummy)
        {
            int? number = (int?)jsonData;
            return number != null ? (TicketLotType)(int)number : (TicketLotType?)null;
        }
        /// <summary>
        /// Returns null for a null or non-array node; otherwise each array element becomes one
        /// entry.
        /// </summary>
        public static List<TicketLotType> Create(this JsonData jsonData, List<TicketLotType> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var list = new List<TicketLotType>();
            for (var i = 0; i < jsonData.Count; i++)
            {
                // Gold here only binds the non-nullable overload, which also uses Gold for null
                // elements.
                list.Add(jsonData[i].Create(TicketLotType.Gold));
            }
            return list;
        }
        /// <summary>
        /// Null elements stay null instead of falling back to Gold.
        /// </summary>
        public static List<TicketLotType?> Create(this JsonData jsonData, List<TicketLotType?> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var list = new List<TicketLotType?>();
            for (var i = 0; i < jsonData.Count; i++)
            {
                list.Add(jsonData[i].Create((TicketLotType?)null));
            }
            return list;
        }
    }
    #endregion


    #region LotPriceType


    public static partial class JsonExtensions
    {

        public static string GetDescription(this LotPriceType item)
        {
            switch (item)
            {
                case LotPriceType.FreeFirst: return string.Empty;
                case LotPriceType.Free: return string.Empty;
                case LotPriceType.Kp: return string.Empty;
                case LotPriceType.Cp: return string.Empty;
                case LotPriceType.LowCostCp: return string.Empty;
                case LotPriceType.Ticket: return string.Empty;

            }
            return string.Empty;
        }
        /// <summary>
        /// LotPriceType values go out as their integers, like the other enums in this class.
        /// </summary>
        public static JsonData ToJsonData(this LotPriceType item)
        {
            return (JsonData)(int)item;
        }
        public static JsonData ToJsonData(this LotPriceType? item)
        {
            return (JsonData)((item.HasValue ? (int?)(item.HasValue ? (int?)item.Value : null) : null));
        }
        public static string ToJson(this LotPriceType item)
        {
            return ((int)item).ToJson();
        }
        public static string ToJson(this LotPriceType? item)
        {
            // Writes the literal null when no price type is present.
            return (item != null) ? item.Value.ToJson() : "null";
        }
        public static JsonData ToJsonData(this IEnumerable<LotPriceType> list)
        {
            return list.ToJsonData(x => (JsonData)(int)x);
        }
        public static JsonData ToJsonData(this IEnumerable<LotPriceType?> list)
        {
            return list.ToJsonData(x => (JsonData)((x.HasValue ? (int?)(int)x.Value : null)));
        }
        public static string ToJson(this IEnumerable<LotPriceType> list)
        {
            return list.ToJson(x => x.ToJson());
        }
        public static string ToJson(this IEnumerable<LotPriceType?> list)
        {
            return list.ToJson(x => x.ToJson());
        }
        /// <summary>
        /// The dummy argument is ignored; the method only converts the node or falls back.
        /// </summary>
        public static LotPriceType Create(this JsonData jsonData, LotPriceType dummy)
        {
            if (jsonData == null)
            {
                // A null node yields LotPriceType.FreeFirst.
                return LotPriceType.FreeFirst;
            }
            // The cast accepts any integer, including ones that name no member.
            return (LotPriceType)(int)jsonData;
        }
        /// <summary>
        /// Reads through the nullable int conversion, so a node with no integer gives null rather
        /// than FreeFirst.
        /// </summary>
        public static LotPriceType? Create(this JsonData jsonData, LotPriceType? dummy)
        {
            int? number = (int?)jsonData;
            // A non-null number is cast to the enum without checks, and a null number stays null.
            return number != null ? (LotPriceType)(int)number : (LotPriceType?)null;
        }
    }
    #endregion
}
