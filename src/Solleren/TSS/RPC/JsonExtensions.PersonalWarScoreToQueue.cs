/*
 * Converts LitJson JsonData trees into game data objects, and converts those objects back into
 * JsonData. Each Create overload takes a typed null or a default value as a dummy argument; the
 * argument's value is ignored and only its type selects which overload the compiler calls. The
 * list overloads walk an array and hand each element to the matching single-object overload, and
 * nested objects go through the same mechanism. The reverse direction goes through text: an
 * object's ToString output is parsed back with JsonMapper.ToObject. No state is shared between
 * calls, so the methods can be called in any order.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public static partial class JsonExtensions
	{
		/// <summary>
		/// Returns null when the input is null or is not a JSON object, so a caller cannot tell a
		/// missing value from a wrongly typed one. Otherwise it returns a new instance that carries
		/// only the keys present in the input.
		/// </summary>
		public static PermanentLotInfo Create(this JsonData jsonData, PermanentLotInfo dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var result = new PermanentLotInfo();
			JsonData data;

			// Every key is optional and nothing is validated. When a key is absent, its property
			// keeps whatever value the PermanentLotInfo constructor gave it.
			if (jsonData.TryGetValue("title", out data))
			{
				result.Title = (string)data;
			}
			if (jsonData.TryGetValue("image_url", out data))
			{
				result.ImageUrl = (string)data;
			}
			// The nested object is parsed through the SingleLot overload, which itself returns
			// null for a null or non-object value. A missing key, a JSON null and a non-object
			// value therefore all leave SingleLot null. The else branch states that case
			// explicitly.
			if (jsonData.TryGetValue("single_lot", out data))
			{
				result.SingleLot = data.Create((SingleLot)null);
			}
			else
			{
				result.SingleLot = null;
			}
			if (jsonData.TryGetValue("ream_lot", out data))
			{
				result.ReamLot = data.Create((ReamLot)null);
			}
			else
			{
				result.ReamLot = null;
			}
			return result;
		}

		/// <summary>
		/// Returns null rather than an empty list when the input is not an array. An empty array
		/// yields an empty list. The list always has as many entries as the array, because nothing
		/// is filtered out: for [{"title":"a"}, 5] the result has two entries, and the second is
		/// null because 5 is not an object.
		/// </summary>
		public static List<PermanentLotInfo> Create(this JsonData jsonData, List<PermanentLotInfo> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var results = new List<PermanentLotInfo>();

			for (int i = 0; i < jsonData.Count; ++i)
			{
				results.Add(jsonData[i].Create((PermanentLotInfo)null));
			}
			return results;
		}
		/// <summary>
		/// A null item becomes the four-character text null, so the result can be embedded in a
		/// larger JSON string. For a non-null item, the result depends entirely on
		/// PersonalWarScore.ToString producing JSON text.
		/// </summary>
		public static string ToJson(this PersonalWarScore item)
		{
			return item != null ? item.ToString() : "null";
		}

		/// <summary>
		/// Round-trips through text: ToString produces a string and JsonMapper.ToObject parses it
		/// into a JsonData tree. Unlike ToJson, this has no null branch, so the item must be
		/// non-null, and its ToString output must be parseable JSON.
		/// </summary>
		public static JsonData ToJsonData(this PersonalWarScore item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>
		/// Passes the single-item ToJsonData as a per-element converter to a generic ToJsonData
		/// helper over the sequence. Each element therefore goes through the same
		/// ToString-then-parse path.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<PersonalWarScore> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// All four properties are non-nullable and have no else branch. A payload without "score"
		/// leaves Score at its constructor value, and afterwards that cannot be told apart from a
		/// score the server actually sent.
		/// </summary>
		public static PersonalWarScore Create(this JsonData jsonData, PersonalWarScore dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var result = new PersonalWarScore();
			JsonData data;

			if (jsonData.TryGetValue("score", out data))
			{
				// The cast uses JsonData's explicit int conversion, so the JSON value under this
				// key must be of a kind that conversion accepts.
				result.Score = (int)data;
			}
			if (jsonData.TryGetValue("score_rank", out data))
			{
				result.ScoreRank = (int)data;
			}
			if (jsonData.TryGetValue("score_evaluation", out data))
			{
				result.ScoreEvaluation = (string)data;
			}
			if (jsonData.TryGetValue("is_best", out data))
			{
				result.IsBest = (bool)data;
			}
			return result;
		}

		/// <summary>
		/// Follows the same null-for-non-array and one-entry-per-element rules as the
		/// PermanentLotInfo list overload.
		/// </summary>
		public static List<PersonalWarScore> Create(this JsonData jsonData, List<PersonalWarScore> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var results = new List<PersonalWarScore>();

			for (int i = 0; i < jsonData.Count; ++i)
			{
				results.Add(jsonData[i].Create((PersonalWarScore)null));
			}
			return results;
		}
		public static string ToJson(this PictureBoxRewardItem item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this PictureBoxRewardItem item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<PictureBoxRewardItem> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Mixes two styles of optional field. DialogMessage is left untouched when its key is
		/// absent, whereas the two card-holder numbers and RewardItem are explicitly set to null.
		/// </summary>
		public static PictureBoxRewardItem Create(this JsonData jsonData, PictureBoxRewardItem dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var result = new PictureBoxRewardItem();
			JsonData data;

			if (jsonData.TryGetValue("dialog_message", out data))
			{
				result.DialogMessage = (string)data;
			}
			if (jsonData.TryGetValue("card_holder_reward_id", out data))
			{
				// Read through the int? conversion. A missing key stores null, so callers should
				// test HasValue rather than compare against zero.
				result.CardHolderRewardId = (int?)data;
			}
			else
			{
				result.CardHolderRewardId = null;
			}
			if (jsonData.TryGetValue("card_holder_after_num", out data))
			{
				result.CardHolderAfterNum = (int?)data;
			}
			else
			{
				result.CardHolderAfterNum = null;
			}
			// The nested reward is parsed by the RewardItem overload. A non-object value under
			// this key yields null, just as an absent key does.
			if (jsonData.TryGetValue("reward_item", out data))
			{
				result.RewardItem = data.Create((RewardItem)null);
			}
			else
			{
				result.RewardItem = null;
			}
			return result;
		}

		public static List<PictureBoxRewardItem> Create(this JsonData jsonData, List<PictureBoxRewardItem> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var results = new List<PictureBoxRewardItem>();

			for (int i = 0; i < jsonData.Count; ++i)
			{
				results.Add(jsonData[i].Create((PictureBoxRewardItem)null));
			}
			return results;
		}
		public static string ToJson(this Position item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this Position item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<Position> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Reads the x and y coordinates independently. For {"x":3}, X becomes 3 and Y keeps its
		/// constructor value, because the "y" branch never runs.
		/// </summary>
		public static Position Create(this JsonData jsonData, Position dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var result = new Position();
			JsonData data;

			// Keys are matched by exact string, so "X" in upper case would not be found here.
			if (jsonData.TryGetValue("x", out data))
			{
				result.X = (int)data;
			}
			if (jsonData.TryGetValue("y", out data))
			{
				result.Y = (int)data;
			}
			return result;
		}

		public static List<Position> Create(this JsonData jsonData, List<Position> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var results = new List<Position>();

			for (int i = 0; i < jsonData.Count; ++i)
			{
				results.Add(jsonData[i].Create((Position)null));
			}
			return results;
		}
		public static string ToJson(this PresentItem item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this PresentItem item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<PresentItem> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// The largest mapping in this file. The identity and text fields (id, type, name, limit
		/// text, reason, date) are assigned only when present. Every field from distribute_count
		/// onwards, except distribute_date, is either nullable or a nested list and is reset to
		/// null when absent.
		/// </summary>
		public static PresentItem Create(this JsonData jsonData, PresentItem dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var result = new PresentItem();
			JsonData data;

			if (jsonData.TryGetValue("present_id", out data))
			{
				result.PresentId = (int)data;
			}
			if (jsonData.TryGetValue("present_type", out data))
			{
				result.PresentType = (int)data;
			}
			if (jsonData.TryGetValue("present_name", out data))
			{
				result.PresentName = (string)data;
			}
			if (jsonData.TryGetValue("receive_limit_text", out data))
			{
				result.ReceiveLimitText = (string)data;
			}
			if (jsonData.TryGetValue("distribute_reason", out data))
			{
				result.DistributeReason = (string)data;
			}
			if (jsonData.TryGetValue("distribute_count", out data))
			{
				result.DistributeCount = (int?)data;
			}
			else
			{
				result.DistributeCount = null;
			}
			// distribute_date is kept as the raw string. No date parsing happens here, so format
			// handling belongs to whoever reads DistributeDate.
			if (jsonData.TryGetValue("distribute_date", out data))
			{
				result.DistributeDate = (string)data;
			}
			// Unlike present_name, image_id is an optional string, so an absent key is written as
			// null explicitly.
			if (jsonData.TryGetValue("image_id", out data))
			{
				result.ImageId = (string)data;
			}
			else
			{
				result.ImageId = null;
			}
			if (jsonData.TryGetValue("card_number", out data))
			{
				result.CardNumber = (int?)data;
			}
			else
			{
				result.CardNumber = null;
			}
			// The skills value must be a JSON array. The List<Skill> overload is expected to map a
			// non-array value to null, in the same way as the list overloads shown here.
			if (jsonData.TryGetValue("skills", out data))
			{
				result.Skills = data.Create((List<Skill>)null);
			}
			else
			{
				result.Skills = null;
			}
			if (jsonData.TryGetValue("is_maximal_status", out data))
			{
				// Read through the bool? conversion, so a payload that omits the key leaves
				// IsMaximalStatus null rather than false.
				result.IsMaximalStatus = (bool?)data;
			}
			else
			{
				result.IsMaximalStatus = null;
			}
			if (jsonData.TryGetValue("skill_level", out data))
			{
				result.SkillLevel = (int?)data;
			}
			else
			{
				result.SkillLevel = null;
			}
			if (jsonData.TryGetValue("ability_id", out data))
			{
				result.AbilityId = (int?)data;
			}
			else
			{
				result.AbilityId = null;
			}
			if (jsonData.TryGetValue("assist_ability_id", out data))
			{
				result.AssistAbilityId = (int?)data;
			}
			else
			{
				result.AssistAbilityId = null;
			}
			if (jsonData.TryGetValue("assist_ability_level", out data))
			{
				result.AssistAbilityLevel = (int?)data;
			}
			else
			{
				result.AssistAbilityLevel = null;
			}
			return result;
		}

		public static List<PresentItem> Create(this JsonData jsonData, List<PresentItem> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var results = new List<PresentItem>();

			for (int i = 0; i < jsonData.Count; ++i)
			{
				results.Add(jsonData[i].Create((PresentItem)null));
			}
			return results;
		}
		public static string ToJson(this ProfileRankingInfo item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this ProfileRankingInfo item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<ProfileRankingInfo> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// The key "deffence_ranking" is matched exactly as written. Any change to its spelling
		/// here or in the payload silently leaves DeffenceRanking at its constructor value instead
		/// of raising an error.
		/// </summary>
		public static ProfileRankingInfo Create(this JsonData jsonData, ProfileRankingInfo dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var result = new ProfileRankingInfo();
			JsonData data;

			if (jsonData.TryGetValue("attack_ranking", out data))
			{
				result.AttackRanking = (int)data;
			}
			if (jsonData.TryGetValue("deffence_ranking", out data))
			{
				result.DeffenceRanking = (int)data;
			}
			if (jsonData.TryGetValue("population_ranking", out data))
			{
				result.PopulationRanking = (int)data;
			}
			// The three ranking fields above are required ints, while duel_rank and strife_rank
			// are nullable. A profile with no duel data therefore yields DuelRank null rather than
			// a number.
			if (jsonData.TryGetValue("duel_rank", out data))
			{
				result.DuelRank = (int?)data;
			}
			else
			{
				result.DuelRank = null;
			}
			if (jsonData.TryGetValue("strife_rank", out data))
			{
				result.StrifeRank = (int?)data;
			}
			else
			{
				result.StrifeRank = null;
			}
			return result;
		}

		public static List<ProfileRankingInfo> Create(this JsonData jsonData, List<ProfileRankingInfo> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var results = new List<ProfileRankingInfo>();

			for (int i = 0; i < jsonData.Count; ++i)
			{
				results.Add(jsonData[i].Create((ProfileRankingInfo)null));
			}
			return results;
		}
		public static string ToJson(this ProfileVillageInfo item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this ProfileVillageInfo item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<ProfileVillageInfo> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// All four fields are non-nullable and have no else branches. A partial object, for
		/// example one with only "village_id", still produces an instance whose other fields keep
		/// their constructor values.
		/// </summary>
		public static ProfileVillageInfo Create(this JsonData jsonData, ProfileVillageInfo dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var result = new ProfileVillageInfo();
			JsonData data;

			if (jsonData.TryGetValue("village_id", out data))
			{
				result.VillageId = (int)data;
			}
			if (jsonData.TryGetValue("village_name", out data))
			{
				result.VillageName = (string)data;
			}
			if (jsonData.TryGetValue("village_x", out data))
			{
				result.VillageX = (int)data;
			}
			if (jsonData.TryGetValue("village_y", out data))
			{
				result.VillageY = (int)data;
			}
			return result;
		}

		public static List<ProfileVillageInfo> Create(this JsonData jsonData, List<ProfileVillageInfo> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var results = new List<ProfileVillageInfo>();

			for (int i = 0; i < jsonData.Count; ++i)
			{
				results.Add(jsonData[i].Create((ProfileVillageInfo)null));
			}
			return results;
		}
		public static string ToJson(this PushNotification item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this PushNotification item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<PushNotification> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Notify is read with the bool conversion, so the JSON value under "notify" must be a
		/// boolean kind that JsonData converts to bool.
		/// </summary>
		public static PushNotification Create(this JsonData jsonData, PushNotification dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var result = new PushNotification();
			JsonData data;

			if (jsonData.TryGetValue("id", out data))
			{
				result.Id = (int)data;
			}
			if (jsonData.TryGetValue("name", out data))
			{
				result.Name = (string)data;
			}
			if (jsonData.TryGetValue("description", out data))
			{
				result.Description = (string)data;
			}
			if (jsonData.TryGetValue("notify", out data))
			{
				result.Notify = (bool)data;
			}
			return result;
		}

		public static List<PushNotification> Create(this JsonData jsonData, List<PushNotification> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var results = new List<PushNotification>();

			for (int i = 0; i < jsonData.Count; ++i)
			{
				results.Add(jsonData[i].Create((PushNotification)null));
			}
			return results;
		}
		public static string ToJson(this Quest item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this Quest item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<Quest> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// QuestId and IsComplete are left untouched when missing. Asset, NavigateSceneName and the
		/// nested KeyQuest are explicitly set to null, so callers can null-check those three to
		/// detect absence.
		/// </summary>
		public static Quest Create(this JsonData jsonData, Quest dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var result = new Quest();
			JsonData data;

			if (jsonData.TryGetValue("quest_id", out data))
			{
				result.QuestId = (int)data;
			}
			if (jsonData.TryGetValue("is_complete", out data))
			{
				result.IsComplete = (bool)data;
			}
			if (jsonData.TryGetValue("asset", out data))
			{
				result.Asset = (string)data;
			}
			else
			{
				result.Asset = null;
			}
			if (jsonData.TryGetValue("navigate_scene_name", out data))
			{
				result.NavigateSceneName = (string)data;
			}
			else
			{
				result.NavigateSceneName = null;
			}
			if (jsonData.TryGetValue("key_quest", out data))
			{
				// The nested quest goes through the KeyQuest overload, which receives the raw
				// value. Any non-object value there becomes null.
				result.KeyQuest = data.Create((KeyQuest)null);
			}
			else
			{
				result.KeyQuest = null;
			}
			return result;
		}

		public static List<Quest> Create(this JsonData jsonData, List<Quest> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var results = new List<Quest>();

			for (int i = 0; i < jsonData.Count; ++i)
			{
				results.Add(jsonData[i].Create((Quest)null));
			}
			return results;
		}
		public static string ToJson(this QueueBattle item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this QueueBattle item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<QueueBattle> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Copies a queued battle entry field by field. create_date and reserve_date stay as
		/// strings, and the four coordinates (from_x, from_y, target_x, target_y) are independent
		/// ints with no range checks.
		/// </summary>
		public static QueueBattle Create(this JsonData jsonData, QueueBattle dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var result = new QueueBattle();
			JsonData data;

			if (jsonData.TryGetValue("queue_id", out data))
			{
				result.QueueId = (int)data;
			}
			if (jsonData.TryGetValue("create_date", out data))
			{
				result.CreateDate = (string)data;
			}
			if (jsonData.TryGetValue("reserve_date", out data))
			{
				result.ReserveDate = (string)data;
			}
			if (jsonData.TryGetValue("operation_kind_id", out data))
			{
				result.OperationKindId = (int)data;
			}
			if (jsonData.TryGetValue("village_id", out data))
			{
				result.VillageId = (int)data;
			}
			if (jsonData.TryGetValue("from_x", out data))
			{
				result.FromX = (int)data;
			}
			if (jsonData.TryGetValue("from_y", out data))
			{
				result.FromY = (int)data;
			}
			if (jsonData.TryGetValue("target_x", out data))
			{
				result.TargetX = (int)data;
			}
			if (jsonData.TryGetValue("target_y", out data))
			{
				result.TargetY = (int)data;
			}
			if (jsonData.TryGetValue("unit_id", out data))
			{
				result.UnitId = (int)data;
			}
			// legion_id, reload_time and dispatch_alliance_id are nullable and reset to null when
			// absent, while the earlier fields are required ints that are only assigned when
			// present.
			if (jsonData.TryGetValue("legion_id", out data))
			{
				result.LegionId = (int?)data;
			}
			else
			{
				result.LegionId = null;
			}
			if (jsonData.TryGetValue("reload_time", out data))
			{
				result.ReloadTime = (int?)data;
			}
			else
			{
				result.ReloadTime = null;
			}
			if (jsonData.TryGetValue("dispatch_alliance_id", out data))
			{
				result.DispatchAllianceId = (int?)data;
			}
			else
			{
				result.DispatchAllianceId = null;
			}
			// The enum is parsed through the Create overload chosen by the DispatchState.None
			// dummy argument. There is no else branch, so an absent key leaves DispatchState at
			// its constructor value rather than forcing None.
			if (jsonData.TryGetValue("dispatch_state", out data))
			{
				result.DispatchState = data.Create(DispatchState.None);
			}
			if (jsonData.TryGetValue("dispatch_animation_asset_bundle_name", out data))
			{
				result.DispatchAnimationAssetBundleName = (string)data;
			}
			else
			{
				result.DispatchAnimationAssetBundleName = null;
			}
			return result;
		}

		public static List<QueueBattle> Create(this JsonData jsonData, List<QueueBattle> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var results = new List<QueueBattle>();

			for (int i = 0; i < jsonData.Count; ++i)
			{
				results.Add(jsonData[i].Create((QueueBattle)null));
			}
			return results;
		}
		public static string ToJson(this QueueDungeon item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this QueueDungeon item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<QueueDungeon> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Shares queue_id, create_date, reserve_date, operation_kind_id and reload_time with the
		/// other queue types, then adds the dungeon-specific fields. Each key is read
		/// independently, so the order of the branches does not affect the result.
		/// </summary>
		public static QueueDungeon Create(this JsonData jsonData, QueueDungeon dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var result = new QueueDungeon();
			JsonData data;

			if (jsonData.TryGetValue("queue_id", out data))
			{
				result.QueueId = (int)data;
			}
			if (jsonData.TryGetValue("create_date", out data))
			{
				result.CreateDate = (string)data;
			}
			if (jsonData.TryGetValue("reserve_date", out data))
			{
				result.ReserveDate = (string)data;
			}
			if (jsonData.TryGetValue("operation_kind_id", out data))
			{
				result.OperationKindId = (int)data;
			}
			if (jsonData.TryGetValue("reload_time", out data))
			{
				result.ReloadTime = (int?)data;
			}
			else
			{
				result.ReloadTime = null;
			}
			if (jsonData.TryGetValue("unit_id", out data))
			{
				result.UnitId = (int)data;
			}
			if (jsonData.TryGetValue("dungeon_id", out data))
			{
				result.DungeonId = (int)data;
			}
			// floor_number and area_id are nullable, while dungeon_id is a required int. An entry
			// without a floor or area yields null for each of them.
			if (jsonData.TryGetValue("floor_number", out data))
			{
				result.FloorNumber = (int?)data;
			}
			else
			{
				result.FloorNumber = null;
			}
			if (jsonData.TryGetValue("area_id", out data))
			{
				result.AreaId = (int?)data;
			}
			else
			{
				result.AreaId = null;
			}
			if (jsonData.TryGetValue("asset_bundle_name", out data))
			{
				result.AssetBundleName = (string)data;
			}
			else
			{
				result.AssetBundleName = null;
			}
			return result;
		}

		public static List<QueueDungeon> Create(this JsonData jsonData, List<QueueDungeon> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var results = new List<QueueDungeon>();

			for (int i = 0; i < jsonData.Count; ++i)
			{
				results.Add(jsonData[i].Create((QueueDungeon)null));
			}
			return results;
		}
		public static string ToJson(this QueueFacility item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this QueueFacility item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<QueueFacility> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}

		/// <summary>
		/// Same shared queue fields as above, plus a village and panel pair. Only ReloadTime is
		/// nullable and reset when absent.
		/// </summary>
		public static QueueFacility Create(this JsonData jsonData, QueueFacility dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var result = new QueueFacility();
			JsonData data;

			if (jsonData.TryGetValue("queue_id", out data))
			{
				result.QueueId = (int)data;
			}
			if (jsonData.TryGetValue("create_date", out data))
			{
				result.CreateDate = (string)data;
			}
			if (jsonData.TryGetValue("reserve_date", out data))
			{
				result.ReserveDate = (string)data;
			}
			if (jsonData.TryGetValue("operation_kind_id", out data))
			{
				result.OperationKindId = (int)data;
			}
			if (jsonData.TryGetValue("village_id", out data))
			{
				result.VillageId = (int)data;
			}
			if (jsonData.TryGetValue("panel_id", out data))
			{
				result.PanelId = (int)data;
			}
			if (jsonData.TryGetValue("reload_time", out data))
			{
				result.ReloadTime = (int?)data;
			}
			else
			{
				result.ReloadTime = null;
			}
			return result;
		}

		/// <summary>
		/// Same list rules as the other list overloads: non-array input yields null, and non-object
		/// elements become null entries.
		/// </summary>
		public static List<QueueFacility> Create(this JsonData jsonData, List<QueueFacility> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var results = new List<QueueFacility>();

			for (int i = 0; i < jsonData.Count; ++i)
			{
				results.Add(jsonData[i].Create((QueueFacility)null));
			}
			return results;
		}
		/// <summary>
		/// Uses the same null-to-text-null rule as the other ToJson methods and depends on
		/// QueueTerritory.ToString emitting JSON text.
		/// </summary>
		public static string ToJson(this QueueTerritory item)
		{
			return item != null ? item.ToString() : "null";
		}

		/// <summary>
		/// The ToString output is parsed by JsonMapper.ToObject, so a null item or non-JSON text
		/// cannot produce a JsonData tree here.
		/// </summary>
		public static JsonData ToJsonData(this QueueTerritory item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>
		/// Each element passes through the single-item ToJsonData above, so every element must be
		/// non-null.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<QueueTerritory> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}
	}
}
