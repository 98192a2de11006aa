/*
 * Converts ints, doubles, strings, bools, sequences and several enum types into JSON text and into
 * LitJson JsonData nodes, and reads those enums and lists of them back from JsonData. Scalars are
 * written directly, nullable values become the literal null, and every enum is sent as its integer
 * value. Sequence writers pass their items to one shared string-join writer or one shared JsonData
 * array builder, with a per-type lambda giving each element's form. Reading runs the other way: a
 * list reader checks for an array and passes each element to the single-value reader of the same
 * enum, whose second argument only picks the overload.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC {
	public static partial class JsonExtensions {
		/// <summary>
		/// JsonData's implicit conversion from int builds the node; the double, string and bool
		/// overloads below rely on the same kind of conversion.
		/// </summary>
		public static JsonData ToJsonData(this int item) { return item; }
		public static string ToJson(this int item) { return item.ToString(); }
		/// <summary>
		/// A null int? writes the JSON literal null; a value goes to the non-nullable overload, so
		/// 5 becomes 5.
		/// </summary>
		public static string ToJson(this int? item) { return item == null ? "null" : item.Value.ToJson(); }
		public static JsonData ToJsonData(this double item) { return item; }
		/// <summary>
		/// Invariant culture keeps the decimal separator a dot whatever the machine's locale, so
		/// 1.5 is written as 1.5 and never as 1,5, which JSON would not accept.
		/// </summary>
		public static string ToJson(this double item) { return item.ToString(CultureInfo.InvariantCulture); }
		public static string ToJson(this double? item) { return item == null ? "null" : item.Value.ToJson(); }
		public static JsonData ToJsonData(this string item) { return item; }
		/// <summary>
		/// A null string is written as the bare literal null, not as a quoted string. Any other
		/// string is placed between double quotes, with quotes, backslashes and control characters escaped.
		/// </summary>
		public static string ToJson(this string item) {
			if (item == null) return "null";
			// LitJson's writer escapes the text; unvalidated, it takes a bare string at the top.
			var writer = new global::LitJson.JsonWriter { Validate = false };
			writer.Write(item);
			return writer.ToString();
		}
		public static JsonData ToJsonData(this bool item) { return item; }
		/// <summary>
		/// bool.ToString gives True or False; lowering the case turns these into the JSON literals
		/// true and false.
		/// </summary>
		public static string ToJson(this bool item) { return item.ToString().ToLower(); }
		public static string ToJson(this bool? item) { return item == null ? "null" : item.Value.ToJson(); }
		/// <summary>
		/// Builds a JSON array node, passing each element through decorator when one is given and
		/// adding the element itself otherwise. The sequence is enumerated twice, once by Count and
		/// once by foreach, so a lazily built sequence runs its query twice. A null list throws
		/// from Count.
		/// </summary>
		public static JsonData ToJsonData<T>(this IEnumerable<T> list, Func<T, JsonData> decorator) {
			var jsonData = new JsonData();
			var count = list.Count();
			if (count > 0) {
				foreach (var item in list) {
					if (decorator != null) jsonData.Add(decorator(item));
					else jsonData.Add(item);
				}
			}
			else {
				// A new JsonData has no type yet. Adding one element turns it into an array, and
				// Clear then empties it. An empty input therefore comes out as an empty array
				// instead of an untyped node.
				jsonData.Add(0);
				jsonData.Clear();
			}
			return jsonData;
		}
		/// <summary>
		/// These three overloads pass the sequence to the general writer below, with ftl, ftm or
		/// ftn as the per-element decorator. When the element type is an array or a jagged array,
		/// C# picks the more specific T[] or T[][] overload.
		/// </summary>
		public static string ToJson<T>(this IEnumerable<T> list) { return list.ToJson<T>(ftl); }
		public static string ToJson<T>(this IEnumerable<T[]> list) { return list.ToJson<T[]>(ftm); }
		public static string ToJson<T>(this IEnumerable<T[][]> list) { return list.ToJson<T[][]>(ftn); }
		/// <summary>
		/// A null list is written as null. Each null element is written as null without calling
		/// decorator, so decorator only receives non-null items. The rest are joined with commas
		/// and no spaces: an int? list holding 1, null, 3 becomes [1,null,3].
		/// </summary>
		public static string ToJson<T>(this IEnumerable<T> list, Func<T, string> decorator) {
			if (list == null) return "null";
			return "[" + string.Join(",", list.Select(x => (x == null) ? "null" : decorator(x)).ToArray()) + "]";
		}
		/// <summary>
		/// The switch has only a default branch, so every Rarity gets an empty string. Each enum
		/// below repeats this shape.
		/// </summary>
		public static string GetDescription(this Solleren.TSS.RPC.Rarity item) {
			switch (item) {
				default: return string.Empty;
			}
		}
		public static JsonData ToJsonData(this Solleren.TSS.RPC.Rarity item) { return (int)item; }
		/// <summary>
		/// A null Rarity? returns a C# null instead of a JsonData node; a value goes out as its
		/// integer.
		/// </summary>
		public static JsonData ToJsonData(this Solleren.TSS.RPC.Rarity? item) { var t = item == null ? (int?)null : (int)item.Value; return t == null ? null : (JsonData)t.Value; }
		/// <summary>
		/// The enum is written as its underlying integer through the int writer, so a member whose
		/// value is 3 is sent as 3 and not as its name.
		/// </summary>
		public static string ToJson(this Solleren.TSS.RPC.Rarity item) { return ((int)item).ToJson(); }
		public static string ToJson(this Solleren.TSS.RPC.Rarity? item) { return item == null ? "null" : item.Value.ToJson(); }
		/// <summary>
		/// The lambda casts each element to int, and its JsonData return type converts that int
		/// implicitly. The generic builder then collects the results, so an empty list still gives
		/// an empty array.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<Solleren.TSS.RPC.Rarity> list) { return list.ToJsonData(x => (int)x); }
		/// <summary>
		/// For null elements the lambda returns null in place of a node; non-null elements are
		/// converted as in the overload above.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<Solleren.TSS.RPC.Rarity?> list) { return list.ToJsonData(x => { var t = x == null ? (int?)null : (int)x.Value; return t == null ? null : (JsonData)t.Value; }); }
		/// <summary>
		/// Delegates to the general string writer with the single-value writer as decorator.
		/// </summary>
		public static string ToJson(this IEnumerable<Solleren.TSS.RPC.Rarity> list) { return list.ToJson(x => x.ToJson()); }
		/// <summary>
		/// Null entries are caught by the general writer's own null test, so the nullable
		/// single-value writer is only called with values.
		/// </summary>
		public static string ToJson(this IEnumerable<Solleren.TSS.RPC.Rarity?> list) { return list.ToJson(x => x.ToJson()); }
		/// <summary>
		/// The dummy argument's value is never read; only its type selects this overload. A null
		/// node gives the zero value. Otherwise the node is cast to int and then to Rarity with no
		/// range check, so an integer with no named member still becomes that Rarity value.
		/// </summary>
		public static Solleren.TSS.RPC.Rarity Create(this JsonData jsonData, Solleren.TSS.RPC.Rarity dummy)  { if (jsonData == null) return (Solleren.TSS.RPC.Rarity)0; return (Solleren.TSS.RPC.Rarity)(int)jsonData; }
		/// <summary>
		/// Unlike the overload above, this one has no null test of its own. The node's conversion
		/// to int? decides, and a null result maps to a null Rarity?.
		/// </summary>
		public static Solleren.TSS.RPC.Rarity? Create(this JsonData jsonData, Solleren.TSS.RPC.Rarity? dummy) { var t = (int?)jsonData; return (t == null) ? (Solleren.TSS.RPC.Rarity?)null : (Solleren.TSS.RPC.Rarity)t.Value; }
		/// <summary>
		/// Anything that is not an array, such as a JSON object or a single number, gives null
		/// instead of an empty list. Elements go through the non-nullable reader, so a null entry
		/// becomes zero.
		/// </summary>
		public static List<Solleren.TSS.RPC.Rarity> Create(this JsonData jsonData, List<Solleren.TSS.RPC.Rarity> dummy)  { if (jsonData == null || !jsonData.IsArray) return null; var ret = new List<Solleren.TSS.RPC.Rarity>(); for (var i = 0; i < jsonData.Count; ++i) ret.Add(jsonData[i].Create((Solleren.TSS.RPC.Rarity)0)); return ret; }
		/// <summary>
		/// Elements go through the nullable reader, so null entries stay null in the list.
		/// </summary>
		public static List<Solleren.TSS.RPC.Rarity?> Create(this JsonData jsonData, List<Solleren.TSS.RPC.Rarity?> dummy) { if (jsonData == null || !jsonData.IsArray) return null; var ret = new List<Solleren.TSS.RPC.Rarity?>(); for (var i = 0; i < jsonData.Count; ++i) ret.Add(jsonData[i].Create((Solleren.TSS.RPC.Rarity?)null)); return ret; }
		/// <summary>
		/// As with Rarity, the lone default branch gives every Element an empty description.
		/// </summary>
		public static string GetDescription(this Solleren.TSS.RPC.Element item) {
			switch (item) {
				default: return string.Empty;
			}
		}
		public static JsonData ToJsonData(this Solleren.TSS.RPC.Element item) { return (int)item; }
		/// <summary>
		/// Same null handling as the Rarity? overload: a missing value returns a C# null.
		/// </summary>
		public static JsonData ToJsonData(this Solleren.TSS.RPC.Element? item) { var t = item == null ? (int?)null : (int)item.Value; return t == null ? null : (JsonData)t.Value; }
		public static string ToJson(this Solleren.TSS.RPC.Element item) { return ((int)item).ToJson(); }
		public static string ToJson(this Solleren.TSS.RPC.Element? item) { return item == null ? "null" : item.Value.ToJson(); }
		public static JsonData ToJsonData(this IEnumerable<Solleren.TSS.RPC.Element> list) { return list.ToJsonData(x => (int)x); }
		/// <summary>
		/// The nullable lambda returns null for missing elements; the others become their integer
		/// values.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<Solleren.TSS.RPC.Element?> list) { return list.ToJsonData(x => { var t = x == null ? (int?)null : (int)x.Value; return t == null ? null : (JsonData)t.Value; }); }
		public static string ToJson(this IEnumerable<Solleren.TSS.RPC.Element> list) { return list.ToJson(x => x.ToJson()); }
		public static string ToJson(this IEnumerable<Solleren.TSS.RPC.Element?> list) { return list.ToJson(x => x.ToJson()); }
		/// <summary>
		/// When the node is null this reader falls back to the named member None, whereas the
		/// Rarity reader uses a cast zero.
		/// </summary>
		public static Solleren.TSS.RPC.Element Create(this JsonData jsonData, Solleren.TSS.RPC.Element dummy)  { if (jsonData == null) return Solleren.TSS.RPC.Element.None; return (Solleren.TSS.RPC.Element)(int)jsonData; }
		public static Solleren.TSS.RPC.Element? Create(this JsonData jsonData, Solleren.TSS.RPC.Element? dummy) { var t = (int?)jsonData; return (t == null) ? (Solleren.TSS.RPC.Element?)null : (Solleren.TSS.RPC.Element)t.Value; }
		/// <summary>
		/// A null entry in the array becomes Element.None, because each element goes through the
		/// single-value reader.
		/// </summary>
		public static List<Solleren.TSS.RPC.Element> Create(this JsonData jsonData, List<Solleren.TSS.RPC.Element> dummy)  { if (jsonData == null || !jsonData.IsArray) return null; var ret = new List<Solleren.TSS.RPC.Element>(); for (var i = 0; i < jsonData.Count; ++i) ret.Add(jsonData[i].Create(Solleren.TSS.RPC.Element.None)); return ret; }
		/// <summary>
		/// Null entries remain null here; a null or non-array node still yields a null list.
		/// </summary>
		public static List<Solleren.TSS.RPC.Element?> Create(this JsonData jsonData, List<Solleren.TSS.RPC.Element?> dummy) { if (jsonData == null || !jsonData.IsArray) return null; var ret = new List<Solleren.TSS.RPC.Element?>(); for (var i = 0; i < jsonData.Count; ++i) ret.Add(jsonData[i].Create((Solleren.TSS.RPC.Element?)null)); return ret; }
		/// <summary>
		/// Every BaseCaptureState yields an empty string, since only the default branch exists.
		/// </summary>
		public static string GetDescription(this Solleren.TSS.RPC.BaseCaptureState item) {
			switch (item) {
				default: return string.Empty;
			}
		}
		public static JsonData ToJsonData(this Solleren.TSS.RPC.BaseCaptureState item) { return (int)item; }
		public static JsonData ToJsonData(this Solleren.TSS.RPC.BaseCaptureState? item) { var t = item == null ? (int?)null : (int)item.Value; return t == null ? null : (JsonData)t.Value; }
		/// <summary>
		/// A BaseCaptureState is written as a bare JSON number, the same as the other enums.
		/// </summary>
		public static string ToJson(this Solleren.TSS.RPC.BaseCaptureState item) { return ((int)item).ToJson(); }
		public static string ToJson(this Solleren.TSS.RPC.BaseCaptureState? item) { return item == null ? "null" : item.Value.ToJson(); }
		public static JsonData ToJsonData(this IEnumerable<Solleren.TSS.RPC.BaseCaptureState> list) { return list.ToJsonData(x => (int)x); }
		public static JsonData ToJsonData(this IEnumerable<Solleren.TSS.RPC.BaseCaptureState?> list) { return list.ToJsonData(x => { var t = x == null ? (int?)null : (int)x.Value; return t == null ? null : (JsonData)t.Value; }); }
		public static string ToJson(this IEnumerable<Solleren.TSS.RPC.BaseCaptureState> list) { return list.ToJson(x => x.ToJson()); }
		public static string ToJson(this IEnumerable<Solleren.TSS.RPC.BaseCaptureState?> list) { return list.ToJson(x => x.ToJson()); }
		/// <summary>
		/// A null node maps to BaseCaptureState.None; any integer, named or not, is cast straight
		/// to the enum.
		/// </summary>
		public static Solleren.TSS.RPC.BaseCaptureState Create(this JsonData jsonData, Solleren.TSS.RPC.BaseCaptureState dummy)  { if (jsonData == null) return Solleren.TSS.RPC.BaseCaptureState.None; return (Solleren.TSS.RPC.BaseCaptureState)(int)jsonData; }
		public static Solleren.TSS.RPC.BaseCaptureState? Create(this JsonData jsonData, Solleren.TSS.RPC.BaseCaptureState? dummy) { var t = (int?)jsonData; return (t == null) ? (Solleren.TSS.RPC.BaseCaptureState?)null : (Solleren.TSS.RPC.BaseCaptureState)t.Value; }
		/// <summary>
		/// The list reader turns null entries into None and returns null unless the node is an
		/// array.
		/// </summary>
		public static List<Solleren.TSS.RPC.BaseCaptureState> Create(this JsonData jsonData, List<Solleren.TSS.RPC.BaseCaptureState> dummy)  { if (jsonData == null || !jsonData.IsArray) return null; var ret = new List<Solleren.TSS.RPC.BaseCaptureState>(); for (var i = 0; i < jsonData.Count; ++i) ret.Add(jsonData[i].Create(Solleren.TSS.RPC.BaseCaptureState.None)); return ret; }
		public static List<Solleren.TSS.RPC.BaseCaptureState?> Create(this JsonData jsonData, List<Solleren.TSS.RPC.BaseCaptureState?> dummy) { if (jsonData == null || !jsonData.IsArray) return null; var ret = new List<Solleren.TSS.RPC.BaseCaptureState?>(); for (var i = 0; i < jsonData.Count; ++i) ret.Add(jsonData[i].Create((Solleren.TSS.RPC.BaseCaptureState?)null)); return ret; }
		/// <summary>
		/// Only the default branch exists, so every AlliancePost gets an empty description.
		/// </summary>
		public static string GetDescription(this Solleren.TSS.RPC.AlliancePost item) {
			switch (item) {
				default: return string.Empty;
			}
		}
		public static JsonData ToJsonData(this Solleren.TSS.RPC.AlliancePost item) { return (int)item; }
		public static JsonData ToJsonData(this Solleren.TSS.RPC.AlliancePost? item) { var t = item == null ? (int?)null : (int)item.Value; return t == null ? null : (JsonData)t.Value; }
		/// <summary>
		/// Written as its integer through the int writer, like the other enums.
		/// </summary>
		public static string ToJson(this Solleren.TSS.RPC.AlliancePost item) { return ((int)item).ToJson(); }
		public static string ToJson(this Solleren.TSS.RPC.AlliancePost? item) { return item == null ? "null" : item.Value.ToJson(); }
		public static JsonData ToJsonData(this IEnumerable<Solleren.TSS.RPC.AlliancePost> list) { return list.ToJsonData(x => (int)x); }
		public static JsonData ToJsonData(this IEnumerable<Solleren.TSS.RPC.AlliancePost?> list) { return list.ToJsonData(x => { var t = x == null ? (int?)null : (int)x.Value; return t == null ? null : (JsonData)t.Value; }); }
		public static string ToJson(this IEnumerable<Solleren.TSS.RPC.AlliancePost> list) { return list.ToJson(x => x.ToJson()); }
		public static string ToJson(this IEnumerable<Solleren.TSS.RPC.AlliancePost?> list) { return list.ToJson(x => x.ToJson()); }
		/// <summary>
		/// A missing node gives AlliancePost.None; the dummy argument only picks this overload.
		/// </summary>
		public static Solleren.TSS.RPC.AlliancePost Create(this JsonData jsonData, Solleren.TSS.RPC.AlliancePost dummy)  { if (jsonData == null) return Solleren.TSS.RPC.AlliancePost.None; return (Solleren.TSS.RPC.AlliancePost)(int)jsonData; }
		public static Solleren.TSS.RPC.AlliancePost? Create(this JsonData jsonData, Solleren.TSS.RPC.AlliancePost? dummy) { var t = (int?)jsonData; return (t == null) ? (Solleren.TSS.RPC.AlliancePost?)null : (Solleren.TSS.RPC.AlliancePost)t.Value; }
		/// <summary>
		/// Requires an array node; a null entry becomes AlliancePost.None.
		/// </summary>
		public static List<Solleren.TSS.RPC.AlliancePost> Create(this JsonData jsonData, List<Solleren.TSS.RPC.AlliancePost> dummy)  { if (jsonData == null || !jsonData.IsArray) return null; var ret = new List<Solleren.TSS.RPC.AlliancePost>(); for (var i = 0; i < jsonData.Count; ++i) ret.Add(jsonData[i].Create(Solleren.TSS.RPC.AlliancePost.None)); return ret; }
		public static List<Solleren.TSS.RPC.AlliancePost?> Create(this JsonData jsonData, List<Solleren.TSS.RPC.AlliancePost?> dummy) { if (jsonData == null || !jsonData.IsArray) return null; var ret = new List<Solleren.TSS.RPC.AlliancePost?>(); for (var i = 0; i < jsonData.Count; ++i) ret.Add(jsonData[i].Create((Solleren.TSS.RPC.AlliancePost?)null)); return ret; }
		/// <summary>
		/// Every DispatchState gets an empty description, since only the default branch exists.
		/// </summary>
		public static string GetDescription(this Solleren.TSS.RPC.DispatchState item) {
			switch (item) {
				default: return string.Empty;
			}
		}
		public static JsonData ToJsonData(this Solleren.TSS.RPC.DispatchState item) { return (int)item; }
		public static JsonData ToJsonData(this Solleren.TSS.RPC.DispatchState? item) { var t = item == null ? (int?)null : (int)item.Value; return t == null ? null : (JsonData)t.Value; }
		public static string ToJson(this Solleren.TSS.RPC.DispatchState item) { return ((int)item).ToJson(); }
		public static string ToJson(this Solleren.TSS.RPC.DispatchState? item) { return item == null ? "null" : item.Value.ToJson(); }
		public static JsonData ToJsonData(this IEnumerable<Solleren.TSS.RPC.DispatchState> list) { return list.ToJsonData(x => (int)x); }
		public static JsonData ToJsonData(this IEnumerable<Solleren.TSS.RPC.DispatchState?> list) { return list.ToJsonData(x => { var t = x == null ? (int?)null : (int)x.Value; return t == null ? null : (JsonData)t.Value; }); }
		/// <summary>
		/// An empty DispatchState list is written as [], and a null list as null.
		/// </summary>
		public static string ToJson(this IEnumerable<Solleren.TSS.RPC.DispatchState> list) { return list.ToJson(x => x.ToJson()); }
		public static string ToJson(this IEnumerable<Solleren.TSS.RPC.DispatchState?> list) { return list.ToJson(x => x.ToJson()); }
		/// <summary>
		/// A null node gives DispatchState.None; integers are cast with no check against the named
		/// members.
		/// </summary>
		public static Solleren.TSS.RPC.DispatchState Create(this JsonData jsonData, Solleren.TSS.RPC.DispatchState dummy)  { if (jsonData == null) return Solleren.TSS.RPC.DispatchState.None; return (Solleren.TSS.RPC.DispatchState)(int)jsonData; }
		public static Solleren.TSS.RPC.DispatchState? Create(this JsonData jsonData, Solleren.TSS.RPC.DispatchState? dummy) { var t = (int?)jsonData; return (t == null) ? (Solleren.TSS.RPC.DispatchState?)null : (Solleren.TSS.RPC.DispatchState)t.Value; }
		/// <summary>
		/// A non-array node gives null; a null entry becomes DispatchState.None.
		/// </summary>
		public static List<Solleren.TSS.RPC.DispatchState> Create(this JsonData jsonData, List<Solleren.TSS.RPC.DispatchState> dummy)  { if (jsonData == null || !jsonData.IsArray) return null; var ret = new List<Solleren.TSS.RPC.DispatchState>(); for (var i = 0; i < jsonData.Count; ++i) ret.Add(jsonData[i].Create(Solleren.TSS.RPC.DispatchState.None)); return ret; }
		public static List<Solleren.TSS.RPC.DispatchState?> Create(this JsonData jsonData, List<Solleren.TSS.RPC.DispatchState?> dummy) { if (jsonData == null || !jsonData.IsArray) return null; var ret = new List<Solleren.TSS.RPC.DispatchState?>(); for (var i = 0; i < jsonData.Count; ++i) ret.Add(jsonData[i].Create((Solleren.TSS.RPC.DispatchState?)null)); return ret; }
		/// <summary>
		/// Every AllianceRelation gets an empty description, since only the default branch exists.
		/// </summary>
		public static string GetDescription(this Solleren.TSS.RPC.AllianceRelation item) {
			switch (item) {
				default: return string.Empty;
			}
		}
		public static JsonData ToJsonData(this Solleren.TSS.RPC.AllianceRelation item) { return (int)item; }
		public static JsonData ToJsonData(this Solleren.TSS.RPC.AllianceRelation? item) { var t = item == null ? (int?)null : (int)item.Value; return t == null ? null : (JsonData)t.Value; }
		/// <summary>
		/// An AllianceRelation is written as its bare integer, so the receiving side must map the
		/// numbers back.
		/// </summary>
		public static string ToJson(this Solleren.TSS.RPC.AllianceRelation item) { return ((int)item).ToJson(); }
		public static string ToJson(this Solleren.TSS.RPC.AllianceRelation? item) { return item == null ? "null" : item.Value.ToJson(); }
		public static JsonData ToJsonData(this IEnumerable<Solleren.TSS.RPC.AllianceRelation> list) { return list.ToJsonData(x => (int)x); }
		public static JsonData ToJsonData(this IEnumerable<Solleren.TSS.RPC.AllianceRelation?> list) { return list.ToJsonData(x => { var t = x == null ? (int?)null : (int)x.Value; return t == null ? null : (JsonData)t.Value; }); }
		public static string ToJson(this IEnumerable<Solleren.TSS.RPC.AllianceRelation> list) { return list.ToJson(x => x.ToJson()); }
		public static string ToJson(this IEnumerable<Solleren.TSS.RPC.AllianceRelation?> list) { return list.ToJson(x => x.ToJson()); }
		/// <summary>
		/// Like Rarity, a missing node falls back to a cast zero and not to a named member.
		/// </summary>
		public static Solleren.TSS.RPC.AllianceRelation Create(this JsonData jsonData, Solleren.TSS.RPC.AllianceRelation dummy)  { if (jsonData == null) return (Solleren.TSS.RPC.AllianceRelation)0; return (Solleren.TSS.RPC.AllianceRelation)(int)jsonData; }
		public static Solleren.TSS.RPC.AllianceRelation? Create(this JsonData jsonData, Solleren.TSS.RPC.AllianceRelation? dummy) { var t = (int?)jsonData; return (t == null) ? (Solleren.TSS.RPC.AllianceRelation?)null : (Solleren.TSS.RPC.AllianceRelation)t.Value; }
		/// <summary>
		/// A null entry in the array becomes the zero AllianceRelation by way of the single-value
		/// reader.
		/// </summary>
		public static List<Solleren.TSS.RPC.AllianceRelation> Create(this JsonData jsonData, List<Solleren.TSS.RPC.AllianceRelation> dummy)  { if (jsonData == null || !jsonData.IsArray) return null; var ret = new List<Solleren.TSS.RPC.AllianceRelation>(); for (var i = 0; i < jsonData.Count; ++i) ret.Add(jsonData[i].Create((Solleren.TSS.RPC.AllianceRelation)0)); return ret; }
		/// <summary>
		/// Keeps null entries as null, since each element goes through the nullable reader.
		/// </summary>
		public static List<Solleren.TSS.RPC.AllianceRelation?> Create(this JsonData jsonData, List<Solleren.TSS.RPC.AllianceRelation?> dummy) { if (jsonData == null || !jsonData.IsArray) return null; var ret = new List<Solleren.TSS.RPC.AllianceRelation?>(); for (var i = 0; i < jsonData.Count; ++i) ret.Add(jsonData[i].Create((Solleren.TSS.RPC.AllianceRelation?)null)); return ret; }
	}
} // namespace Solleren.TSS.RPC
