/*
 * Converts several game enums to and from LitJson values through their underlying integers, giving
 * each enum the same set of static extension methods. Writing goes through ToJsonData, which
 * yields a JsonData number, or ToJson, which yields JSON text. Nullable and sequence forms reuse
 * the single-value forms and the generic list helpers of this partial class. Reading goes through
 * Create overloads, where the dummy argument only picks the result type, and the list readers call
 * the single-value Create once per array element. No state is shared, so the calls can be made in
 * any order.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public static partial class JsonExtensions
	{

		/// <summary>
		/// Every case and the fallback after the switch return string.Empty, so any value gets the
		/// same result, even an integer with no named member.
		/// </summary>
		public static string GetDescription(this ChatDispGroupType item)
		{
			switch (item)
			{
			case ChatDispGroupType.WholeAllianceGroup:
				return string.Empty;
			case ChatDispGroupType.NoticeGroup:
				return string.Empty;
			case ChatDispGroupType.FriendlyAllianceGroup:
				return string.Empty;
			case ChatDispGroupType.AllianceGroup:
				return string.Empty;
			case ChatDispGroupType.LegionGroup:
				return string.Empty;
			case ChatDispGroupType.WorldGroup:
				return string.Empty;
			case ChatDispGroupType.WorldTopicGroup:
				return string.Empty;
			case ChatDispGroupType.PrivateChatGroup:
				return string.Empty;
			case ChatDispGroupType.LegionFortFallInfoGroup:
				return string.Empty;
			}

			return string.Empty;
		}

		/// <summary>
		/// Casts to the underlying int and relies on LitJson's implicit int-to-JsonData conversion,
		/// so a member whose value is 2 becomes a JsonData holding the number 2.
		/// </summary>
		public static JsonData ToJsonData(this ChatDispGroupType item)
		{
			var result = (int)item;
			return result;
		}

		public static JsonData ToJsonData(this ChatDispGroupType? item)
		{
			// The int? detour gives both branches of the conditional one type, so a missing value
			// can flow through as null.
			var result = (item != null)
				? (int?)item.Value : null;
			// Absence yields a null reference, not a JsonData that holds JSON null, so callers
			// must null-check the result.
			return (result != null) ? (JsonData)result.Value : null;
		}

		public static string ToJson(this ChatDispGroupType item)
		{
			// The int cast makes overload resolution pick the int form of ToJson in this partial
			// class; without it the call would bind back to this method and recurse without end.
			return ToJson((int)item);
		}

		public static string ToJson(this ChatDispGroupType? item)
		{
			// Unlike the nullable ToJsonData, absence here becomes the JSON text null rather than
			// a null reference, and a present value goes through the non-nullable ToJson.
			return (item != null) ? ToJson(item.Value) : "null";
		}

		public static JsonData ToJsonData(this IEnumerable<ChatDispGroupType> list)
		{
			// Hands the sequence to the generic ToJsonData helper of this partial class, with a
			// converter that turns each member into its integer.
			return ToJsonData(list, 
				(x) => (int)x);
		}

		public static JsonData ToJsonData(this IEnumerable<ChatDispGroupType?> list)
		{
			// Null elements come out of the converter as null references; present ones follow the
			// same int path as the non-nullable sequence.
			return ToJsonData(list, 
				(x) => (x != null)
					? (JsonData)(int)x.Value : null);
		}

		public static string ToJson(this IEnumerable<ChatDispGroupType> list)
		{
			// The lambda's parameter type selects the single-value ToJson, so each element is
			// written exactly as a lone value would be.
			return ToJson(list, 
				(x) => ToJson(x));
		}

		public static string ToJson(this IEnumerable<ChatDispGroupType?> list)
		{
			// Each element is nullable here, so the lambda binds to the nullable ToJson and a
			// missing element becomes the text null.
			return ToJson(list, 
				(x) => ToJson(x));
		}

		/// <summary>
		/// The dummy's value is never read; it exists only so a caller can choose the result type
		/// by overload, as in data.Create(default(ChatDispGroupType)).
		/// </summary>
		public static ChatDispGroupType Create(this JsonData jsonData, ChatDispGroupType dummy)
		{
			if (jsonData == null)
			{
				// A null input falls back to WholeAllianceGroup, the same member the list reader
				// passes as its dummy.
				return ChatDispGroupType.WholeAllianceGroup;
			}

			// No range check follows the conversion: a stored 99 yields (ChatDispGroupType)99 even
			// when no member has that value.
			var result = (int)jsonData;

			return (ChatDispGroupType)result;
		}

		public static ChatDispGroupType? Create(this JsonData jsonData, ChatDispGroupType? dummy)
		{
			// This reader has no null check of its own; absence is decided by the int? conversion,
			// and a null result stays null instead of becoming a default member.
			var tmp = (int?)jsonData;

			return (tmp != null)
				? (ChatDispGroupType?)(ChatDispGroupType)tmp.Value
				: null;
		}

		public static List<ChatDispGroupType> Create(this JsonData jsonData, List<ChatDispGroupType> dummy)
		{
			// Returns null, not an empty list, when the input is null or is not a JSON array,
			// while an empty array gives an empty list, so callers must tell the two apart.
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var result = new List<ChatDispGroupType>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				// Each element goes through the non-nullable reader, so an element that is a null
				// reference becomes WholeAllianceGroup instead of being skipped, and the list
				// always has jsonData.Count entries.
				result.Add(Create(jsonData[i], ChatDispGroupType.WholeAllianceGroup));
			}

			return result;
		}

		public static List<ChatDispGroupType?> Create(this JsonData jsonData, List<ChatDispGroupType?> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var result = new List<ChatDispGroupType?>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				// The cast on null is needed: a bare null could match several Create overloads
				// with reference or nullable dummies, and the call would be ambiguous.
				result.Add(Create(jsonData[i], (ChatDispGroupType?)null));
			}

			return result;
		}

		/// <summary>
		/// As with the other GetDescription methods, no branch of this switch returns anything but
		/// string.Empty.
		/// </summary>
		public static string GetDescription(this ChatRemarkType item)
		{
			switch (item)
			{
			case ChatRemarkType.NormalMessage:
				return string.Empty;
			case ChatRemarkType.SystemMessage:
				return string.Empty;
			case ChatRemarkType.AllianceTopic:
				return string.Empty;
			case ChatRemarkType.WorldTopic:
				return string.Empty;
			case ChatRemarkType.GetCardMessage:
				return string.Empty;
			}

			return string.Empty;
		}

		public static JsonData ToJsonData(this ChatRemarkType item)
		{
			// The number written is the member's underlying value, so renumbering ChatRemarkType
			// members changes what gets written and how stored numbers read back.
			var result = (int)item;
			return result;
		}

		public static JsonData ToJsonData(this ChatRemarkType? item)
		{
			var result = (item != null)
				? (int?)item.Value : null;
			return (result != null) ? (JsonData)result.Value : null;
		}

		public static string ToJson(this ChatRemarkType item)
		{
			return ToJson((int)item);
		}

		public static string ToJson(this ChatRemarkType? item)
		{
			// Present values reuse the non-nullable ToJson and so reach the int overload through
			// its cast.
			return (item != null) ? ToJson(item.Value) : "null";
		}

		public static JsonData ToJsonData(this IEnumerable<ChatRemarkType> list)
		{
			return ToJsonData(list, 
				(x) => (int)x);
		}

		public static JsonData ToJsonData(this IEnumerable<ChatRemarkType?> list)
		{
			return ToJsonData(list, 
				(x) => (x != null)
					? (JsonData)(int)x.Value : null);
		}

		public static string ToJson(this IEnumerable<ChatRemarkType> list)
		{
			return ToJson(list, 
				(x) => ToJson(x));
		}

		public static string ToJson(this IEnumerable<ChatRemarkType?> list)
		{
			return ToJson(list, 
				(x) => ToJson(x));
		}

		public static ChatRemarkType Create(this JsonData jsonData, ChatRemarkType dummy)
		{
			if (jsonData == null)
			{
				// NormalMessage is the fallback for a null input, matching the dummy the list
				// reader passes below.
				return ChatRemarkType.NormalMessage;
			}

			var result = (int)jsonData;

			return (ChatRemarkType)result;
		}

		public static ChatRemarkType? Create(this JsonData jsonData, ChatRemarkType? dummy)
		{
			var tmp = (int?)jsonData;

			// A non-null integer is cast straight to the enum, so, as in the non-nullable reader,
			// values without a named member pass through unchanged.
			return (tmp != null)
				? (ChatRemarkType?)(ChatRemarkType)tmp.Value
				: null;
		}

		public static List<ChatRemarkType> Create(this JsonData jsonData, List<ChatRemarkType> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var result = new List<ChatRemarkType>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				result.Add(Create(jsonData[i], ChatRemarkType.NormalMessage));
			}

			return result;
		}

		public static List<ChatRemarkType?> Create(this JsonData jsonData, List<ChatRemarkType?> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var result = new List<ChatRemarkType?>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				// Elements read through the nullable reader, so they keep their absence instead of
				// turning into NormalMessage.
				result.Add(Create(jsonData[i], (ChatRemarkType?)null));
			}

			return result;
		}

		/// <summary>
		/// With only two members, both cases and the fallback give the same empty result.
		/// </summary>
		public static string GetDescription(this ChatDirectionType item)
		{
			switch (item)
			{
			case ChatDirectionType.UpNew:
				return string.Empty;
			case ChatDirectionType.DownOld:
				return string.Empty;
			}

			return string.Empty;
		}

		public static JsonData ToJsonData(this ChatDirectionType item)
		{
			var result = (int)item;
			return result;
		}

		public static JsonData ToJsonData(this ChatDirectionType? item)
		{
			var result = (item != null)
				? (int?)item.Value : null;
			return (result != null) ? (JsonData)result.Value : null;
		}

		public static string ToJson(this ChatDirectionType item)
		{
			// Same cast-then-delegate step as the other enums; removing the cast would make this
			// method call itself.
			return ToJson((int)item);
		}

		public static string ToJson(this ChatDirectionType? item)
		{
			return (item != null) ? ToJson(item.Value) : "null";
		}

		public static JsonData ToJsonData(this IEnumerable<ChatDirectionType> list)
		{
			return ToJsonData(list, 
				(x) => (int)x);
		}

		public static JsonData ToJsonData(this IEnumerable<ChatDirectionType?> list)
		{
			return ToJsonData(list, 
				(x) => (x != null)
					? (JsonData)(int)x.Value : null);
		}

		public static string ToJson(this IEnumerable<ChatDirectionType> list)
		{
			return ToJson(list, 
				(x) => ToJson(x));
		}

		public static string ToJson(this IEnumerable<ChatDirectionType?> list)
		{
			return ToJson(list, 
				(x) => ToJson(x));
		}

		public static ChatDirectionType Create(this JsonData jsonData, ChatDirectionType dummy)
		{
			if (jsonData == null)
			{
				// UpNew is the default for a null input and for null elements read by the
				// non-nullable list reader.
				return ChatDirectionType.UpNew;
			}

			var result = (int)jsonData;

			return (ChatDirectionType)result;
		}

		public static ChatDirectionType? Create(this JsonData jsonData, ChatDirectionType? dummy)
		{
			var tmp = (int?)jsonData;

			return (tmp != null)
				? (ChatDirectionType?)(ChatDirectionType)tmp.Value
				: null;
		}

		public static List<ChatDirectionType> Create(this JsonData jsonData, List<ChatDirectionType> dummy)
		{
			// The null-or-not-array guard means a JSON object or a single number gives null rather
			// than a one-element list.
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var result = new List<ChatDirectionType>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				result.Add(Create(jsonData[i], ChatDirectionType.UpNew));
			}

			return result;
		}

		public static List<ChatDirectionType?> Create(this JsonData jsonData, List<ChatDirectionType?> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var result = new List<ChatDirectionType?>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				// The nullable dummy routes each element to the reader that can return null.
				result.Add(Create(jsonData[i], (ChatDirectionType?)null));
			}

			return result;
		}

		/// <summary>
		/// All three named members and any other value map to string.Empty.
		/// </summary>
		public static string GetDescription(this ChatLinkType item)
		{
			switch (item)
			{
			case ChatLinkType.None:
				return string.Empty;
			case ChatLinkType.FriendlyAlliance:
				return string.Empty;
			case ChatLinkType.AntagonisticAlliance:
				return string.Empty;
			}

			return string.Empty;
		}

		public static JsonData ToJsonData(this ChatLinkType item)
		{
			var result = (int)item;
			return result;
		}

		public static JsonData ToJsonData(this ChatLinkType? item)
		{
			var result = (item != null)
				? (int?)item.Value : null;
			return (result != null) ? (JsonData)result.Value : null;
		}

		public static string ToJson(this ChatLinkType item)
		{
			return ToJson((int)item);
		}

		public static string ToJson(this ChatLinkType? item)
		{
			return (item != null) ? ToJson(item.Value) : "null";
		}

		public static JsonData ToJsonData(this IEnumerable<ChatLinkType> list)
		{
			return ToJsonData(list, 
				(x) => (int)x);
		}

		public static JsonData ToJsonData(this IEnumerable<ChatLinkType?> list)
		{
			return ToJsonData(list, 
				(x) => (x != null)
					? (JsonData)(int)x.Value : null);
		}

		public static string ToJson(this IEnumerable<ChatLinkType> list)
		{
			return ToJson(list, 
				(x) => ToJson(x));
		}

		public static string ToJson(this IEnumerable<ChatLinkType?> list)
		{
			return ToJson(list, 
				(x) => ToJson(x));
		}

		public static ChatLinkType Create(this JsonData jsonData, ChatLinkType dummy)
		{
			if (jsonData == null)
			{
				// None is the fallback for a null input, so a missing link and an explicit None
				// read back the same.
				return ChatLinkType.None;
			}

			var result = (int)jsonData;

			return (ChatLinkType)result;
		}

		public static ChatLinkType? Create(this JsonData jsonData, ChatLinkType? dummy)
		{
			var tmp = (int?)jsonData;

			return (tmp != null)
				? (ChatLinkType?)(ChatLinkType)tmp.Value
				: null;
		}

		public static List<ChatLinkType> Create(this JsonData jsonData, List<ChatLinkType> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var result = new List<ChatLinkType>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				// A null element becomes None, matching the single-value fallback above.
				result.Add(Create(jsonData[i], ChatLinkType.None));
			}

			return result;
		}

		public static List<ChatLinkType?> Create(this JsonData jsonData, List<ChatLinkType?> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var result = new List<ChatLinkType?>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				// Null elements stay null here, unlike the non-nullable list reader, which maps
				// them to None.
				result.Add(Create(jsonData[i], (ChatLinkType?)null));
			}

			return result;
		}

		/// <summary>
		/// Six members are listed, and every branch gives the same empty result.
		/// </summary>
		public static string GetDescription(this LoginStatusType item)
		{
			switch (item)
			{
			case LoginStatusType.Within24Hours:
				return string.Empty;
			case LoginStatusType.Within3Days:
				return string.Empty;
			case LoginStatusType.Within7Days:
				return string.Empty;
			case LoginStatusType.Within14Days:
				return string.Empty;
			case LoginStatusType.MoreThan14Days:
				return string.Empty;
			case LoginStatusType.MoreThan24Hours:
				return string.Empty;
			}

			return string.Empty;
		}

		public static JsonData ToJsonData(this LoginStatusType item)
		{
			var result = (int)item;
			return result;
		}

		public static JsonData ToJsonData(this LoginStatusType? item)
		{
			var result = (item != null)
				? (int?)item.Value : null;
			return (result != null) ? (JsonData)result.Value : null;
		}

		public static string ToJson(this LoginStatusType item)
		{
			return ToJson((int)item);
		}

		public static string ToJson(this LoginStatusType? item)
		{
			return (item != null) ? ToJson(item.Value) : "null";
		}

		public static JsonData ToJsonData(this IEnumerable<LoginStatusType> list)
		{
			return ToJsonData(list, 
				(x) => (int)x);
		}

		public static JsonData ToJsonData(this IEnumerable<LoginStatusType?> list)
		{
			return ToJsonData(list, 
				(x) => (x != null)
					? (JsonData)(int)x.Value : null);
		}

		public static string ToJson(this IEnumerable<LoginStatusType> list)
		{
			return ToJson(list, 
				(x) => ToJson(x));
		}

		public static string ToJson(this IEnumerable<LoginStatusType?> list)
		{
			return ToJson(list, 
				(x) => ToJson(x));
		}

		public static LoginStatusType Create(this JsonData jsonData, LoginStatusType dummy)
		{
			if (jsonData == null)
			{
				// A null input reads back as Within24Hours.
				return LoginStatusType.Within24Hours;
			}

			var result = (int)jsonData;

			return (LoginStatusType)result;
		}

		public static LoginStatusType? Create(this JsonData jsonData, LoginStatusType? dummy)
		{
			var tmp = (int?)jsonData;

			return (tmp != null)
				? (LoginStatusType?)(LoginStatusType)tmp.Value
				: null;
		}

		public static List<LoginStatusType> Create(this JsonData jsonData, List<LoginStatusType> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var result = new List<LoginStatusType>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				// The default passed here must match the single-value fallback, or null elements
				// would read differently from lone null values.
				result.Add(Create(jsonData[i], LoginStatusType.Within24Hours));
			}

			return result;
		}

		public static List<LoginStatusType?> Create(this JsonData jsonData, List<LoginStatusType?> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var result = new List<LoginStatusType?>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				// Each element keeps its absence, so the result can hold nulls alongside
				// LoginStatusType values.
				result.Add(Create(jsonData[i], (LoginStatusType?)null));
			}

			return result;
		}

		/// <summary>
		/// All five rank members and the fallback return string.Empty.
		/// </summary>
		public static string GetDescription(this TrophyRank item)
		{
			switch (item)
			{
			case TrophyRank.None:
				return string.Empty;
			case TrophyRank.Platinum:
				return string.Empty;
			case TrophyRank.Gold:
				return string.Empty;
			case TrophyRank.Silver:
				return string.Empty;
			case TrophyRank.Bronze:
				return string.Empty;
			}

			return string.Empty;
		}

		public static JsonData ToJsonData(this TrophyRank item)
		{
			// Writes the rank's integer, so the JSON holds numbers, never member names.
			var result = (int)item;
			return result;
		}

		public static JsonData ToJsonData(this TrophyRank? item)
		{
			var result = (item != null)
				? (int?)item.Value : null;
			return (result != null) ? (JsonData)result.Value : null;
		}

		public static string ToJson(this TrophyRank item)
		{
			return ToJson((int)item);
		}

		public static string ToJson(this TrophyRank? item)
		{
			return (item != null) ? ToJson(item.Value) : "null";
		}

		public static JsonData ToJsonData(this IEnumerable<TrophyRank> list)
		{
			return ToJsonData(list, 
				(x) => (int)x);
		}

		public static JsonData ToJsonData(this IEnumerable<TrophyRank?> list)
		{
			return ToJsonData(list, 
				(x) => (x != null)
					? (JsonData)(int)x.Value : null);
		}

		public static string ToJson(this IEnumerable<TrophyRank> list)
		{
			return ToJson(list, 
				(x) => ToJson(x));
		}

		public static string ToJson(this IEnumerable<TrophyRank?> list)
		{
			return ToJson(list, 
				(x) => ToJson(x));
		}

		public static TrophyRank Create(this JsonData jsonData, TrophyRank dummy)
		{
			if (jsonData == null)
			{
				// A null input reads back as None.
				return TrophyRank.None;
			}

			var result = (int)jsonData;

			return (TrophyRank)result;
		}

		public static TrophyRank? Create(this JsonData jsonData, TrophyRank? dummy)
		{
			var tmp = (int?)jsonData;

			return (tmp != null)
				? (TrophyRank?)(TrophyRank)tmp.Value
				: null;
		}

		public static List<TrophyRank> Create(this JsonData jsonData, List<TrophyRank> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var result = new List<TrophyRank>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				// Null elements become None, the same member used for a null single value.
				result.Add(Create(jsonData[i], TrophyRank.None));
			}

			return result;
		}

		public static List<TrophyRank?> Create(this JsonData jsonData, List<TrophyRank?> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var result = new List<TrophyRank?>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				// Elements read through the nullable reader, so a null element stays null.
				result.Add(Create(jsonData[i], (TrophyRank?)null));
			}

			return result;
		}

		/// <summary>
		/// Each of the four members and any other value return string.Empty.
		/// </summary>
		public static string GetDescription(this LimitedItemType item)
		{
			switch (item)
			{
			case LimitedItemType.Card:
				return string.Empty;
			case LimitedItemType.Cp:
				return string.Empty;
			case LimitedItemType.Ticket:
				return string.Empty;
			case LimitedItemType.GoddessMedal:
				return string.Empty;
			}

			return string.Empty;
		}

		public static JsonData ToJsonData(this LimitedItemType item)
		{
			// As with the other enums, the item type's underlying int becomes a JsonData number.
			var result = (int)item;
			return result;
		}

		public static JsonData ToJsonData(this LimitedItemType? item)
		{
			// A missing item produces a null reference rather than a JsonData holding null.
			var result = (item != null)
				? (int?)item.Value : null;
			return (result != null) ? (JsonData)result.Value : null;
		}

		public static string ToJson(this LimitedItemType item)
		{
			// The int cast selects the int form of ToJson and avoids recursion into this method.
			return ToJson((int)item);
		}

		public static string ToJson(this LimitedItemType? item)
		{
			// Absence is written as the JSON text null; a present value goes through the
			// non-nullable ToJson.
			return (item != null) ? ToJson(item.Value) : "null";
		}

		public static JsonData ToJsonData(this IEnumerable<LimitedItemType> list)
		{
			// Each element is converted to its integer by the same converter pattern used for the
			// other enums' sequences.
			return ToJsonData(list, 
				(x) => (int)x);
		}
	}
}
