/*
 * Converts between LitJson JsonData trees and a family of war and world-end data objects, in both
 * directions. Reading goes through the Create overloads. The list versions walk a JSON array and
 * pass each element to the single-object version. That version copies each key that is present
 * onto a new instance, recursing into nested objects and lists through further Create overloads.
 * Writing goes through ToJson and ToJsonData, which rely on each type's ToString producing JSON
 * text; ToJsonData reparses that text with JsonMapper, and the static methods keep no state
 * between calls.
 */
namespace Solleren.TSS.RPC
{
	using System;
	using System.Collections.Generic;
	using LitJson.Solleren;

	public static partial class JsonExtensions
	{
		/// <summary>
		/// Turns a JSON array into ranking players by converting each element with the
		/// WarRankingPlayer overload of Create. The dummy argument is never read. It only selects
		/// this overload, so callers pass a typed null such as (List&lt;WarRankingPlayer&gt;)null.
		/// </summary>
		public static List<WarRankingPlayer> Create(this JsonData jsonData, List<WarRankingPlayer> dummy)
		{
			// Anything that is not an array, including a null tree or a JSON object, gives null
			// rather than an empty list, so callers tell absent from empty by a null check.
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var list = new List<WarRankingPlayer>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				// An element that is not a JSON object comes back from the single Create as null
				// and is still added, so the list keeps the array's length. For example, [{...},
				// 5] yields two entries, the second null.
				list.Add(jsonData[i].Create(default(WarRankingPlayer)));
			}
	
			return list;
		}

		/// <summary>
		/// A null item gives the text null, matching the JSON literal, instead of throwing. Any
		/// other item depends on WarResult.ToString emitting JSON.
		/// </summary>
		public static string ToJson(this WarResult item)
		{
		    return item == null ? "null" : item.ToString();
		}

		/// <summary>
		/// Reparses the ToString text into a JsonData tree. The item must be non-null here, since
		/// there is no null check as in ToJson, and its ToString must produce JSON that
		/// JsonMapper.ToObject accepts.
		/// </summary>
		public static JsonData ToJsonData(this WarResult item)
		{
		    return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<WarResult> list)
		{
			// Delegates to the generic sequence overload, passing the single-item ToJsonData above
			// as the per-element converter.
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Builds a WarResult from a JSON object; dummy is unused and only picks this overload. An
		/// absent key leaves the field at whatever the new instance already holds, except the two
		/// nullable scores, which are explicitly set to null.
		/// </summary>
		public static WarResult Create(this JsonData jsonData, WarResult dummy)
		{
			// A JSON array, a scalar or a null tree yields null, and this is what turns
			// wrong-shaped list elements into null entries.
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}

			var item = new WarResult();
			// tmp is reused by every TryGetValue below, so each branch must consume it before the
			// next lookup overwrites it.
			JsonData tmp;
			// Key lookups are exact string matches against the server's snake_case names, so
			// editing a key string changes which JSON field is read.
			if (jsonData.TryGetValue("war_date", out tmp))
			{
			    item.WarDate = (string)tmp;
			}
			// The scores are nullable, and a missing key is written as null so it stays distinct
			// from a real score of 0.
			if (jsonData.TryGetValue("own_side_score", out tmp))
			{
			    item.OwnSideScore = (int?)tmp;
			}
			else
			{
			    item.OwnSideScore = null;
			}
			if (jsonData.TryGetValue("enemy_side_score", out tmp))
			{
			    item.EnemySideScore = (int?)tmp;
			}
			else
			{
			    item.EnemySideScore = null;
			}
			if (jsonData.TryGetValue("victory_state", out tmp))
			{
			    // victory_state uses a non-nullable int conversion, so, unlike the scores, a
			    // missing key gets no null fallback.
			    item.VictoryState = (int)tmp;
			}
			if (jsonData.TryGetValue("personal_attack_score", out tmp))
			{
			    // The three personal scores are nested objects, each converted by the
			    // PersonalWarScore overload of Create. A non-object value there gives null.
			    item.PersonalAttackScore = tmp.Create(default(PersonalWarScore));
			}
			if (jsonData.TryGetValue("personal_defence_score", out tmp))
			{
			    item.PersonalDefenceScore = tmp.Create(default(PersonalWarScore));
			}
			if (jsonData.TryGetValue("personal_tile_score", out tmp))
			{
			    item.PersonalTileScore = tmp.Create(default(PersonalWarScore));
			}
			if (jsonData.TryGetValue("total_evaluation", out tmp))
			{
			    item.TotalEvaluation = (string)tmp;
			}
			if (jsonData.TryGetValue("exsist_open_flag", out tmp))
			{
			    item.ExsistOpenFlag = (bool)tmp;
			}
			return item;
		}

		/// <summary>
		/// Same array walk as the ranking list: null for a non-array, one entry per element, and a
		/// null entry for each non-object element.
		/// </summary>
		public static List<WarResult> Create(this JsonData jsonData, List<WarResult> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var list = new List<WarResult>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create(default(WarResult)));
			}
	
			return list;
		}

		public static string ToJson(this WarScoreInfo item)
		{
		    return item == null ? "null" : item.ToString();
		}

		public static JsonData ToJsonData(this WarScoreInfo item)
		{
		    return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<WarScoreInfo> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Reads an alliance's name, score and state strings. A missing states key sets States to
		/// null, while the two scalars keep their initial values.
		/// </summary>
		public static WarScoreInfo Create(this JsonData jsonData, WarScoreInfo dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}

			var item = new WarScoreInfo();
			JsonData tmp;
			if (jsonData.TryGetValue("alliance_name", out tmp))
			{
			    item.AllianceName = (string)tmp;
			}
			if (jsonData.TryGetValue("score", out tmp))
			{
			    item.Score = (int)tmp;
			}
			if (jsonData.TryGetValue("states", out tmp))
			{
			    // If the key is present but tmp is null, nothing is assigned, so States keeps its
			    // initial value rather than being set to null as in the missing-key branch. The
			    // check also keeps tmp.ToJson() from running on null.
			    if (tmp != null)
			    {
			        // The JSON array is serialized back to text and deserialized by JsonMapper
			        // into a List<string>. The values are copied into a plain list instead of
			        // keeping the JsonData node.
			        item.States = JsonMapper.ToObject<List<string>>(tmp.ToJson());
			    }
			}
			else
			{
			    item.States = null;
			}
			return item;
		}

		/// <summary>
		/// Array to WarScoreInfo list, with one entry per element and null for any element that is
		/// not an object.
		/// </summary>
		public static List<WarScoreInfo> Create(this JsonData jsonData, List<WarScoreInfo> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var list = new List<WarScoreInfo>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create(default(WarScoreInfo)));
			}
	
			return list;
		}

		public static string ToJson(this WarSettingMaster item)
		{
		    return item == null ? "null" : item.ToString();
		}

		public static JsonData ToJsonData(this WarSettingMaster item)
		{
		    return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<WarSettingMaster> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Reads the war configuration limits as plain ints plus a nested tile point table. None of
		/// these keys has a missing-key reset.
		/// </summary>
		public static WarSettingMaster Create(this JsonData jsonData, WarSettingMaster dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}

			var item = new WarSettingMaster();
			JsonData tmp;
			if (jsonData.TryGetValue("train_troop_count_max", out tmp))
			{
			    item.TrainTroopCountMax = (int)tmp;
			}
			if (jsonData.TryGetValue("map_size", out tmp))
			{
			    item.MapSize = (int)tmp;
			}
			if (jsonData.TryGetValue("alliance_bookmark_count_max", out tmp))
			{
			    item.AllianceBookmarkCountMax = (int)tmp;
			}
			if (jsonData.TryGetValue("fort_max_unit_num", out tmp))
			{
			    item.FortMaxUnitNum = (int)tmp;
			}
			if (jsonData.TryGetValue("castle_max_unit_num", out tmp))
			{
			    item.CastleMaxUnitNum = (int)tmp;
			}
			if (jsonData.TryGetValue("neutral_fort_max_unit_num", out tmp))
			{
			    item.NeutralFortMaxUnitNum = (int)tmp;
			}
			if (jsonData.TryGetValue("tile_point_master", out tmp))
			{
			    // The typed null cast selects the WarTilePointMaster list overload of Create in
			    // this class. A non-array value leaves TilePointMaster null.
			    item.TilePointMaster = tmp.Create((List<WarTilePointMaster>)null);
			}
			return item;
		}

		/// <summary>
		/// Array to WarSettingMaster list, following the same element rules as the other list
		/// overloads.
		/// </summary>
		public static List<WarSettingMaster> Create(this JsonData jsonData, List<WarSettingMaster> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var list = new List<WarSettingMaster>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create(default(WarSettingMaster)));
			}
	
			return list;
		}

		public static string ToJson(this WarSimpleVillage item)
		{
		    return item == null ? "null" : item.ToString();
		}

		public static JsonData ToJsonData(this WarSimpleVillage item)
		{
		    return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<WarSimpleVillage> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Reads one village entry, including its owner, alliance and optional NPC fields. Only the
		/// NPC and enemy card fields are reset to null when absent.
		/// </summary>
		public static WarSimpleVillage Create(this JsonData jsonData, WarSimpleVillage dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}

			var item = new WarSimpleVillage();
			JsonData tmp;
			if (jsonData.TryGetValue("village_id", out tmp))
			{
			    item.VillageId = (int)tmp;
			}
			if (jsonData.TryGetValue("village_type", out tmp))
			{
			    item.VillageType = (int)tmp;
			}
			if (jsonData.TryGetValue("village_name", out tmp))
			{
			    item.VillageName = (string)tmp;
			}
			if (jsonData.TryGetValue("user", out tmp))
			{
			    // user and alliance are nested objects converted by the SimpleUser and Alliance
			    // overloads of Create. A non-object value gives null.
			    item.User = tmp.Create(default(SimpleUser));
			}
			if (jsonData.TryGetValue("village_x", out tmp))
			{
			    item.VillageX = (int)tmp;
			}
			if (jsonData.TryGetValue("village_y", out tmp))
			{
			    item.VillageY = (int)tmp;
			}
			if (jsonData.TryGetValue("alliance", out tmp))
			{
			    item.Alliance = tmp.Create(default(Alliance));
			}
			if (jsonData.TryGetValue("npc_power", out tmp))
			{
			    item.NpcPower = (int?)tmp;
			}
			else
			{
			    item.NpcPower = null;
			}
			if (jsonData.TryGetValue("enemy_card_number", out tmp))
			{
			    item.EnemyCardNumber = (int?)tmp;
			}
			else
			{
			    item.EnemyCardNumber = null;
			}
			if (jsonData.TryGetValue("npc_hp_percent", out tmp))
			{
			    // npc_hp_percent may arrive as a JSON double or an integer. A double is read
			    // directly, and anything else goes through int? and is widened, so 75 becomes 75.0
			    // and 62.5 stays 62.5.
			    if (tmp != null && tmp.IsDouble)
			    {
			        item.NpcHpPercent = (double?)tmp;
			    }
			    else
			    {
			        var intValue = (int?)tmp;
			        // A null int? stays null rather than becoming 0.0, so the field keeps the
			        // difference between no value and an empty bar.
			        item.NpcHpPercent = intValue != null ? (double?)intValue.Value : default(double?);
			    }
			}
			else
			{
			    item.NpcHpPercent = null;
			}
			return item;
		}

		/// <summary>
		/// Array to WarSimpleVillage list, with one entry per element.
		/// </summary>
		public static List<WarSimpleVillage> Create(this JsonData jsonData, List<WarSimpleVillage> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var list = new List<WarSimpleVillage>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create(default(WarSimpleVillage)));
			}
	
			return list;
		}

		public static string ToJson(this WarSynchronizeInfo item)
		{
		    return item == null ? "null" : item.ToString();
		}

		public static JsonData ToJsonData(this WarSynchronizeInfo item)
		{
		    return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<WarSynchronizeInfo> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Reads a synchronization payload made mostly of nested lists. Each list key goes through
		/// the matching list Create, and a missing list key is set to null explicitly so absent
		/// stays distinct from an empty array.
		/// </summary>
		public static WarSynchronizeInfo Create(this JsonData jsonData, WarSynchronizeInfo dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}

			var item = new WarSynchronizeInfo();
			JsonData tmp;
			if (jsonData.TryGetValue("server_time", out tmp))
			{
			    item.ServerTime = (string)tmp;
			}
			if (jsonData.TryGetValue("queue_battle", out tmp))
			{
			    // A value that is not an array gives null here as well, just as a missing key
			    // does.
			    item.QueueBattle = tmp.Create((List<QueueBattle>)null);
			}
			else
			{
			    item.QueueBattle = null;
			}
			if (jsonData.TryGetValue("queue_territory", out tmp))
			{
			    item.QueueTerritory = tmp.Create((List<QueueTerritory>)null);
			}
			else
			{
			    item.QueueTerritory = null;
			}
			if (jsonData.TryGetValue("card", out tmp))
			{
			    item.Card = tmp.Create((List<CardCharacter>)null);
			}
			else
			{
			    item.Card = null;
			}
			if (jsonData.TryGetValue("unit", out tmp))
			{
			    item.Unit = tmp.Create((List<Unit>)null);
			}
			else
			{
			    item.Unit = null;
			}
			if (jsonData.TryGetValue("village", out tmp))
			{
			    item.Village = tmp.Create((List<WarVillage>)null);
			}
			else
			{
			    item.Village = null;
			}
			if (jsonData.TryGetValue("alliance_bookmark_map", out tmp))
			{
			    item.AllianceBookmarkMap = tmp.Create((List<BookmarkMap>)null);
			}
			else
			{
			    item.AllianceBookmarkMap = null;
			}
			if (jsonData.TryGetValue("available_tactics", out tmp))
			{
			    item.AvailableTactics = tmp.Create((List<WarTactics>)null);
			}
			else
			{
			    item.AvailableTactics = null;
			}
			if (jsonData.TryGetValue("effectual_tactics", out tmp))
			{
			    // The same null guard as for states. A present key holding null leaves
			    // EffectualTactics unassigned.
			    if (tmp != null)
			    {
			        // Round-trips the array through JSON text into List<int?>, so the list can
			        // hold null elements alongside integers.
			        item.EffectualTactics = JsonMapper.ToObject<List<int?>>(tmp.ToJson());
			    }
			}
			else
			{
			    item.EffectualTactics = null;
			}
			if (jsonData.TryGetValue("tactics_point", out tmp))
			{
			    // tactics_point, war_report and train_troop_count_max use non-nullable conversions
			    // and keep their initial values when absent.
			    item.TacticsPoint = (int)tmp;
			}
			if (jsonData.TryGetValue("war_report", out tmp))
			{
			    item.WarReport = (int)tmp;
			}
			if (jsonData.TryGetValue("train_troop_count_max", out tmp))
			{
			    item.TrainTroopCountMax = (int)tmp;
			}
			// castle_fall_end_date is kept as the raw string, not parsed into a date, and is null
			// when the key is missing.
			if (jsonData.TryGetValue("castle_fall_end_date", out tmp))
			{
			    item.CastleFallEndDate = (string)tmp;
			}
			else
			{
			    item.CastleFallEndDate = null;
			}
			return item;
		}

		public static List<WarSynchronizeInfo> Create(this JsonData jsonData, List<WarSynchronizeInfo> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var list = new List<WarSynchronizeInfo>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create(default(WarSynchronizeInfo)));
			}
	
			return list;
		}

		public static string ToJson(this WarTactics item)
		{
		    return item == null ? "null" : item.ToString();
		}

		public static JsonData ToJsonData(this WarTactics item)
		{
		    return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<WarTactics> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Reads a tactic id and its remaining uses. remain_count is nullable and set to null when
		/// absent, so a missing count stays distinct from zero.
		/// </summary>
		public static WarTactics Create(this JsonData jsonData, WarTactics dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}

			var item = new WarTactics();
			JsonData tmp;
			if (jsonData.TryGetValue("tactics_id", out tmp))
			{
			    item.TacticsId = (int)tmp;
			}
			if (jsonData.TryGetValue("remain_count", out tmp))
			{
			    item.RemainCount = (int?)tmp;
			}
			else
			{
			    item.RemainCount = null;
			}
			return item;
		}

		/// <summary>
		/// Array to WarTactics list, following the same rules as the other list overloads.
		/// </summary>
		public static List<WarTactics> Create(this JsonData jsonData, List<WarTactics> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var list = new List<WarTactics>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create(default(WarTactics)));
			}
	
			return list;
		}

		public static string ToJson(this WarTacticsMaster item)
		{
		    return item == null ? "null" : item.ToString();
		}

		public static JsonData ToJsonData(this WarTacticsMaster item)
		{
		    return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<WarTacticsMaster> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// The first six keys are scalars with no reset. limit, level, next_id and time_required
		/// are nullable and become null when the key is absent.
		/// </summary>
		public static WarTacticsMaster Create(this JsonData jsonData, WarTacticsMaster dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}

			var item = new WarTacticsMaster();
			JsonData tmp;
			if (jsonData.TryGetValue("tactics_id", out tmp))
			{
			    item.TacticsId = (int)tmp;
			}
			if (jsonData.TryGetValue("tactics_kind", out tmp))
			{
			    item.TacticsKind = (int)tmp;
			}
			if (jsonData.TryGetValue("type", out tmp))
			{
			    item.Type = (int)tmp;
			}
			if (jsonData.TryGetValue("name", out tmp))
			{
			    item.Name = (string)tmp;
			}
			if (jsonData.TryGetValue("description", out tmp))
			{
			    item.Description = (string)tmp;
			}
			if (jsonData.TryGetValue("cost", out tmp))
			{
			    item.Cost = (int)tmp;
			}
			if (jsonData.TryGetValue("limit", out tmp))
			{
			    item.Limit = (int?)tmp;
			}
			else
			{
			    item.Limit = null;
			}
			if (jsonData.TryGetValue("level", out tmp))
			{
			    item.Level = (int?)tmp;
			}
			else
			{
			    item.Level = null;
			}
			if (jsonData.TryGetValue("next_id", out tmp))
			{
			    item.NextId = (int?)tmp;
			}
			else
			{
			    item.NextId = null;
			}
			if (jsonData.TryGetValue("time_required", out tmp))
			{
			    item.TimeRequired = (int?)tmp;
			}
			else
			{
			    item.TimeRequired = null;
			}
			return item;
		}

		/// <summary>
		/// Array to WarTacticsMaster list, with one entry per element and null for any element that
		/// is not an object.
		/// </summary>
		public static List<WarTacticsMaster> Create(this JsonData jsonData, List<WarTacticsMaster> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var list = new List<WarTacticsMaster>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create(default(WarTacticsMaster)));
			}
	
			return list;
		}

		public static string ToJson(this WarTileCount item)
		{
		    return item == null ? "null" : item.ToString();
		}

		public static JsonData ToJsonData(this WarTileCount item)
		{
		    return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<WarTileCount> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Reads four integer tile counters. Each missing key leaves its counter at the instance's
		/// initial value.
		/// </summary>
		public static WarTileCount Create(this JsonData jsonData, WarTileCount dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}

			var item = new WarTileCount();
			JsonData tmp;
			if (jsonData.TryGetValue("tile_type", out tmp))
			{
			    item.TileType = (int)tmp;
			}
			if (jsonData.TryGetValue("alliance_count", out tmp))
			{
			    item.AllianceCount = (int)tmp;
			}
			if (jsonData.TryGetValue("enemy_count", out tmp))
			{
			    item.EnemyCount = (int)tmp;
			}
			if (jsonData.TryGetValue("map_count", out tmp))
			{
			    item.MapCount = (int)tmp;
			}
			return item;
		}

		/// <summary>
		/// Array to WarTileCount list, following the same element rules.
		/// </summary>
		public static List<WarTileCount> Create(this JsonData jsonData, List<WarTileCount> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var list = new List<WarTileCount>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create(default(WarTileCount)));
			}
	
			return list;
		}

		public static string ToJson(this WarTileDescriptionMaster item)
		{
		    return item == null ? "null" : item.ToString();
		}

		public static JsonData ToJsonData(this WarTileDescriptionMaster item)
		{
		    return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<WarTileDescriptionMaster> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Reads a tile type id and its three display strings. None of them is reset when missing.
		/// </summary>
		public static WarTileDescriptionMaster Create(this JsonData jsonData, WarTileDescriptionMaster dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}

			var item = new WarTileDescriptionMaster();
			JsonData tmp;
			if (jsonData.TryGetValue("tile_type", out tmp))
			{
			    item.TileType = (int)tmp;
			}
			if (jsonData.TryGetValue("tile_type_name", out tmp))
			{
			    item.TileTypeName = (string)tmp;
			}
			if (jsonData.TryGetValue("tile_effect", out tmp))
			{
			    item.TileEffect = (string)tmp;
			}
			if (jsonData.TryGetValue("tile_description", out tmp))
			{
			    item.TileDescription = (string)tmp;
			}
			return item;
		}

		/// <summary>
		/// Array to WarTileDescriptionMaster list.
		/// </summary>
		public static List<WarTileDescriptionMaster> Create(this JsonData jsonData, List<WarTileDescriptionMaster> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var list = new List<WarTileDescriptionMaster>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create(default(WarTileDescriptionMaster)));
			}
	
			return list;
		}

		public static string ToJson(this WarTilePointMaster item)
		{
		    return item == null ? "null" : item.ToString();
		}

		public static JsonData ToJsonData(this WarTilePointMaster item)
		{
		    return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<WarTilePointMaster> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Reads one rank-to-point pair. WarSettingMaster.tile_point_master holds a list of these.
		/// </summary>
		public static WarTilePointMaster Create(this JsonData jsonData, WarTilePointMaster dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}

			var item = new WarTilePointMaster();
			JsonData tmp;
			if (jsonData.TryGetValue("tile_rank", out tmp))
			{
			    item.TileRank = (int)tmp;
			}
			if (jsonData.TryGetValue("tile_point", out tmp))
			{
			    item.TilePoint = (int)tmp;
			}
			return item;
		}

		/// <summary>
		/// This is the overload that WarSettingMaster's Create reaches through its typed null cast.
		/// </summary>
		public static List<WarTilePointMaster> Create(this JsonData jsonData, List<WarTilePointMaster> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var list = new List<WarTilePointMaster>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create(default(WarTilePointMaster)));
			}
	
			return list;
		}

		public static string ToJson(this WarVillage item)
		{
		    return item == null ? "null" : item.ToString();
		}

		public static JsonData ToJsonData(this WarVillage item)
		{
		    return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<WarVillage> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Reads a full village record. protect_date is the only field set to null when its key is
		/// missing.
		/// </summary>
		public static WarVillage Create(this JsonData jsonData, WarVillage dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}

			var item = new WarVillage();
			JsonData tmp;
			if (jsonData.TryGetValue("village_id", out tmp))
			{
			    item.VillageId = (int)tmp;
			}
			if (jsonData.TryGetValue("village_name", out tmp))
			{
			    item.VillageName = (string)tmp;
			}
			if (jsonData.TryGetValue("village_x", out tmp))
			{
			    item.VillageX = (int)tmp;
			}
			if (jsonData.TryGetValue("village_y", out tmp))
			{
			    item.VillageY = (int)tmp;
			}
			if (jsonData.TryGetValue("village_type", out tmp))
			{
			    item.VillageType = (int)tmp;
			}
			if (jsonData.TryGetValue("card_cost_limit", out tmp))
			{
			    // Both branches assign to the same property, so an integer value is widened, and 3
			    // becomes 3.0. The IsDouble check sends a fractional value such as 2.5 through the
			    // double conversion instead of the int one.
			    if (tmp != null && tmp.IsDouble)
			    {
			        item.CardCostLimit = (double)tmp;
			    }
			    else
			    {
			        item.CardCostLimit = (int)tmp;
			    }
			}
			// Unlike npc_hp_percent, card_cost_limit has no missing-key branch, so CardCostLimit
			// then keeps its initial value.
			if (jsonData.TryGetValue("protect_date", out tmp))
			{
			    item.ProtectDate = (string)tmp;
			}
			else
			{
			    item.ProtectDate = null;
			}
			return item;
		}

		/// <summary>
		/// Array to WarVillage list. WarSynchronizeInfo uses it for its village key.
		/// </summary>
		public static List<WarVillage> Create(this JsonData jsonData, List<WarVillage> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var list = new List<WarVillage>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create(default(WarVillage)));
			}
	
			return list;
		}

		public static string ToJson(this WorldEndDetailListItem item)
		{
		    return item == null ? "null" : item.ToString();
		}

		public static JsonData ToJsonData(this WorldEndDetailListItem item)
		{
		    return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<WorldEndDetailListItem> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Reads a detail entry made of a header, a text and an optional reward table. All three
		/// are set to null when their key is missing, so each can be present or absent on its own.
		/// </summary>
		public static WorldEndDetailListItem Create(this JsonData jsonData, WorldEndDetailListItem dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}

			var item = new WorldEndDetailListItem();
			JsonData tmp;
			if (jsonData.TryGetValue("header", out tmp))
			{
			    item.Header = (string)tmp;
			}
			else
			{
			    item.Header = null;
			}
			if (jsonData.TryGetValue("text", out tmp))
			{
			    item.Text = (string)tmp;
			}
			else
			{
			    item.Text = null;
			}
			if (jsonData.TryGetValue("table", out tmp))
			{
			    // The nested table is converted by the WorldEndRewardTable overload of Create. A
			    // non-object value gives null.
			    item.Table = tmp.Create(default(WorldEndRewardTable));
			}
			else
			{
			    item.Table = null;
			}
			return item;
		}

		/// <summary>
		/// Array to WorldEndDetailListItem list, with one entry per element and null for any
		/// element that is not an object.
		/// </summary>
		public static List<WorldEndDetailListItem> Create(this JsonData jsonData, List<WorldEndDetailListItem> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}

			var list = new List<WorldEndDetailListItem>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create(default(WorldEndDetailListItem)));
			}
	
			return list;
		}

		/// <summary>
		/// Same write path as the other types: the literal text null for a null item, otherwise the
		/// ToString output.
		/// </summary>
		public static string ToJson(this WorldEndRewardTable item)
		{
		    return item == null ? "null" : item.ToString();
		}

		/// <summary>
		/// Reparses the table's ToString text with JsonMapper, so the table must be non-null and
		/// its ToString must yield valid JSON.
		/// </summary>
		public static JsonData ToJsonData(this WorldEndRewardTable item)
		{
		    return JsonMapper.ToObject(item.ToString());
		}
	}
}
