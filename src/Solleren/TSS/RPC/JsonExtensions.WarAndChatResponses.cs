/*
 * Converts parsed LitJson JsonData trees from RPC replies into typed war, strife, present, medal,
 * picture box and chat response objects, and turns those responses back into text. Each Create
 * overload first checks that the node exists and is a JSON object. It then fills each property
 * from a snake_case key, passing nested objects and lists to the Create overload picked by a typed
 * null second argument. Each ToJson overload goes the other way, using the response's own ToString
 * and writing the JSON literal null when there is no response. All methods are static extensions
 * that keep no shared state, so calls need no particular order.
 */
namespace Solleren.TSS.RPC
{
	public static partial class JsonExtensions
	{
		/// <summary>
		/// The dummy parameter is never read. Its static type is what makes a call such as
		/// Create(node, (GetPanelQuestMasterResponse)null) bind to this overload, since the many
		/// Create overloads share the same JsonData first parameter.
		/// </summary>
		public static GetPanelQuestMasterResponse Create(this LitJson.Solleren.JsonData jsonData, GetPanelQuestMasterResponse dummy)
		{
			// A null node gives a null response rather than an exception. Every Create overload
			// below opens with this same guard.
			if (jsonData == null)
			{
				return null;
			}
			// Arrays, strings, numbers and booleans also give null, because the key lookups that
			// follow only apply to a JSON object.
			if (!jsonData.IsObject)
			{
				return null;
			}
			// The typed null (List<PanelQuestMaster>)null, not a value, sends panel_quest_master
			// to the list overload instead of one for a single object.
			return new GetPanelQuestMasterResponse
			{
				PanelQuestMaster = Create(jsonData.GetValueOrDefault("panel_quest_master"), (global::System.Collections.Generic.List<PanelQuestMaster>)null)
			};
		}

		/// <summary>
		/// Gets its text from the response's own ToString. A null item becomes the literal null, so
		/// a caller that embeds the result in a larger JSON text still places a valid JSON value.
		/// </summary>
		public static string ToJson(this GetMedalPrizeListResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// medal_prizes is handed to the MedalPrizeItem list overload. Nothing else is read from
		/// the object.
		/// </summary>
		public static GetMedalPrizeListResponse Create(this LitJson.Solleren.JsonData jsonData, GetMedalPrizeListResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetMedalPrizeListResponse
			{
				MedalPrizes = Create(jsonData.GetValueOrDefault("medal_prizes"), (global::System.Collections.Generic.List<MedalPrizeItem>)null)
			};
		}

		/// <summary>
		/// Follows the same null-to-"null" rule as every other ToJson overload here.
		/// </summary>
		public static string ToJson(this ExchangeMedalPrizeResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// user_point and medal_prize are built separately by the overloads for their own types.
		/// Neither reads the other's result, so their order in the initializer carries no meaning.
		/// </summary>
		public static ExchangeMedalPrizeResponse Create(this LitJson.Solleren.JsonData jsonData, ExchangeMedalPrizeResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new ExchangeMedalPrizeResponse
			{
				UserPoint = Create(jsonData.GetValueOrDefault("user_point"), (UserPoint)null),
				MedalPrize = Create(jsonData.GetValueOrDefault("medal_prize"), (MedalPrizeItem)null)
			};
		}

		public static string ToJson(this GetPresentItemListResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// has_card_count is read through JsonData's explicit int conversion. present_items goes
		/// through the PresentItem list overload.
		/// </summary>
		public static GetPresentItemListResponse Create(this LitJson.Solleren.JsonData jsonData, GetPresentItemListResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetPresentItemListResponse
			{
				HasCardCount = (int)jsonData.GetValueOrDefault("has_card_count"),
				PresentItems = Create(jsonData.GetValueOrDefault("present_items"), (global::System.Collections.Generic.List<PresentItem>)null)
			};
		}

		public static string ToJson(this ReceivePresentItemResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Uses three reading styles: nested objects through Create overloads, scalars through
		/// explicit casts on the looked-up node, and received_present_ids through a text round
		/// trip. is_excess_resource_warning is a plain bool cast, not a nullable one.
		/// </summary>
		public static ReceivePresentItemResponse Create(this LitJson.Solleren.JsonData jsonData, ReceivePresentItemResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			// received_present_ids is tested with ContainsKey, written back to text with ToJson,
			// then parsed again by JsonMapper.ToObject into a List<int?>. An absent key gives null
			// rather than an empty list, and an array such as [4, 9] gives a two-element list.
			// Because the element type is nullable, a JSON null inside the array becomes a null
			// entry.
			return new ReceivePresentItemResponse
			{
				UserPoint = Create(jsonData.GetValueOrDefault("user_point"), (UserPoint)null),
				UserCoupon = Create(jsonData.GetValueOrDefault("user_coupon"), (UserCoupon)null),
				IsExcessResourceWarning = (bool)jsonData.GetValueOrDefault("is_excess_resource_warning"),
				HasCardCount = (int)jsonData.GetValueOrDefault("has_card_count"),
				ReceivedPresentIds = (jsonData.ContainsKey("received_present_ids") ? LitJson.Solleren.JsonMapper.ToObject<global::System.Collections.Generic.List<int?>>(jsonData["received_present_ids"].ToJson()) : null)
			};
		}

		public static string ToJson(this GetWarInfoResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Reads twenty-one keys, the most of any overload here. They mix int, bool, nullable bool
		/// and string casts with nested Create calls for alliance_war_list, my_rank, the two reward
		/// objects and war_result.
		/// </summary>
		public static GetWarInfoResponse Create(this LitJson.Solleren.JsonData jsonData, GetWarInfoResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			// is_show_war_members is the only flag cast to bool?, so it alone can keep a null
			// state. The other flags and counts use non-nullable casts. Times such as
			// war_start_time and war_end_time stay as strings and are not parsed into dates here.
			return new GetWarInfoResponse
			{
				WarState = (int)jsonData.GetValueOrDefault("war_state"),
				MaxSetCardNum = (int)jsonData.GetValueOrDefault("max_set_card_num"),
				MaxVillageNum = (int)jsonData.GetValueOrDefault("max_village_num"),
				AllianceWarList = Create(jsonData.GetValueOrDefault("alliance_war_list"), (global::System.Collections.Generic.List<AllianceWarInfo>)null),
				WarMatchingTime = (string)jsonData.GetValueOrDefault("war_matching_time"),
				WarMatchingCondition = (string)jsonData.GetValueOrDefault("war_matching_condition"),
				WarPreparationEndTime = (string)jsonData.GetValueOrDefault("war_preparation_end_time"),
				WarStartTime = (string)jsonData.GetValueOrDefault("war_start_time"),
				WarEndTime = (string)jsonData.GetValueOrDefault("war_end_time"),
				NextRankingUpdateDate = (string)jsonData.GetValueOrDefault("next_ranking_update_date"),
				MyRank = Create(jsonData.GetValueOrDefault("my_rank"), (RankingEntry)null),
				AllianceRankReward = Create(jsonData.GetValueOrDefault("alliance_rank_reward"), (RewardItem)null),
				PersonalScoreReward = Create(jsonData.GetValueOrDefault("personal_score_reward"), (RewardItem)null),
				ChatPollingInterval = (int)jsonData.GetValueOrDefault("chat_polling_interval"),
				DispatchCancellationLimitTime = (int)jsonData.GetValueOrDefault("dispatch_cancellation_limit_time"),
				WarTileVersion = (string)jsonData.GetValueOrDefault("war_tile_version"),
				WarResult = Create(jsonData.GetValueOrDefault("war_result"), (WarResult)null),
				IsShowWarMembers = (bool?)jsonData.GetValueOrDefault("is_show_war_members"),
				IsVisibleStrifeButton = (bool)jsonData.GetValueOrDefault("is_visible_strife_button"),
				RuleVersion = (int)jsonData.GetValueOrDefault("rule_version"),
				UseSupportFlg = (bool)jsonData.GetValueOrDefault("use_support_flg")
			};
		}

		public static string ToJson(this GetStrifeInfoResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Combines single objects (strife_user, strife_info, current_war_match, two rewards,
		/// war_result) with the war_matches list. entry_team_id is the only nullable int.
		/// </summary>
		public static GetStrifeInfoResponse Create(this LitJson.Solleren.JsonData jsonData, GetStrifeInfoResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			// error_message is read next to the data fields, not instead of them, so both can be
			// set on the same response.
			return new GetStrifeInfoResponse
			{
				StrifeUser = Create(jsonData.GetValueOrDefault("strife_user"), (StrifeUserInfo)null),
				StrifeInfo = Create(jsonData.GetValueOrDefault("strife_info"), (WarInfo)null),
				CurrentWarMatch = Create(jsonData.GetValueOrDefault("current_war_match"), (CurrentWarMatchInfo)null),
				WarMatches = Create(jsonData.GetValueOrDefault("war_matches"), (global::System.Collections.Generic.List<WarMatch>)null),
				EntryTeamId = (int?)jsonData.GetValueOrDefault("entry_team_id"),
				AllianceMemberNum = (int)jsonData.GetValueOrDefault("alliance_member_num"),
				TeamRankReward = Create(jsonData.GetValueOrDefault("team_rank_reward"), (RewardItem)null),
				PersonalScoreReward = Create(jsonData.GetValueOrDefault("personal_score_reward"), (RewardItem)null),
				RankupRewardName = (string)jsonData.GetValueOrDefault("rankup_reward_name"),
				WarResult = Create(jsonData.GetValueOrDefault("war_result"), (WarResult)null),
				ErrorMessage = (string)jsonData.GetValueOrDefault("error_message"),
				RuleVersion = (int)jsonData.GetValueOrDefault("rule_version")
			};
		}

		public static string ToJson(this GetCurrentStrifeMatchInfoResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Wraps one CurrentWarMatchInfo, built by the same overload GetStrifeInfoResponse uses for
		/// current_war_match.
		/// </summary>
		public static GetCurrentStrifeMatchInfoResponse Create(this LitJson.Solleren.JsonData jsonData, GetCurrentStrifeMatchInfoResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetCurrentStrifeMatchInfoResponse
			{
				StrifeMatchInfo = Create(jsonData.GetValueOrDefault("strife_match_info"), (CurrentWarMatchInfo)null)
			};
		}

		public static string ToJson(this GetStrifeEntryTeamInfoResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Single-object version of the list response below. Both resolve StrifeEntryTeamInfo
		/// through the matching single or list overload.
		/// </summary>
		public static GetStrifeEntryTeamInfoResponse Create(this LitJson.Solleren.JsonData jsonData, GetStrifeEntryTeamInfoResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetStrifeEntryTeamInfoResponse
			{
				EntryTeamInfo = Create(jsonData.GetValueOrDefault("entry_team_info"), (StrifeEntryTeamInfo)null)
			};
		}

		public static string ToJson(this GetStrifeEntryTeamInfoListResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// entry_team_infos is read as a list of StrifeEntryTeamInfo. Its element type matches the
		/// single entry_team_info above.
		/// </summary>
		public static GetStrifeEntryTeamInfoListResponse Create(this LitJson.Solleren.JsonData jsonData, GetStrifeEntryTeamInfoListResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetStrifeEntryTeamInfoListResponse
			{
				EntryTeamInfos = Create(jsonData.GetValueOrDefault("entry_team_infos"), (global::System.Collections.Generic.List<StrifeEntryTeamInfo>)null)
			};
		}

		public static string ToJson(this RegisterStrifeResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// war_match and error_message are read independently. A reply carrying only one of them
		/// leaves the other to whatever the lookup yields for an absent key.
		/// </summary>
		public static RegisterStrifeResponse Create(this LitJson.Solleren.JsonData jsonData, RegisterStrifeResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new RegisterStrifeResponse
			{
				WarMatch = Create(jsonData.GetValueOrDefault("war_match"), (WarMatch)null),
				ErrorMessage = (string)jsonData.GetValueOrDefault("error_message")
			};
		}

		public static string ToJson(this CreateStrifeTeamResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Reads the same three keys as RegisterStrifeTeamResponse below. It stays a separate
		/// overload because the response type, and so the dummy type that selects it, differs.
		/// </summary>
		public static CreateStrifeTeamResponse Create(this LitJson.Solleren.JsonData jsonData, CreateStrifeTeamResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new CreateStrifeTeamResponse
			{
				WarMatch = Create(jsonData.GetValueOrDefault("war_match"), (WarMatch)null),
				EntryTeamInfo = Create(jsonData.GetValueOrDefault("entry_team_info"), (StrifeEntryTeamInfo)null),
				ErrorMessage = (string)jsonData.GetValueOrDefault("error_message")
			};
		}

		public static string ToJson(this RegisterStrifeTeamResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Reads war_match, entry_team_info and error_message, the same set as
		/// CreateStrifeTeamResponse above.
		/// </summary>
		public static RegisterStrifeTeamResponse Create(this LitJson.Solleren.JsonData jsonData, RegisterStrifeTeamResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new RegisterStrifeTeamResponse
			{
				WarMatch = Create(jsonData.GetValueOrDefault("war_match"), (WarMatch)null),
				EntryTeamInfo = Create(jsonData.GetValueOrDefault("entry_team_info"), (StrifeEntryTeamInfo)null),
				ErrorMessage = (string)jsonData.GetValueOrDefault("error_message")
			};
		}

		public static string ToJson(this DissolveStrifeResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// The only content carried back is the error_message string.
		/// </summary>
		public static DissolveStrifeResponse Create(this LitJson.Solleren.JsonData jsonData, DissolveStrifeResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new DissolveStrifeResponse
			{
				ErrorMessage = (string)jsonData.GetValueOrDefault("error_message")
			};
		}

		public static string ToJson(this DissolveStrifeTeamResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Same single-key mapping as DissolveStrifeResponse, for the team-level response type.
		/// </summary>
		public static DissolveStrifeTeamResponse Create(this LitJson.Solleren.JsonData jsonData, DissolveStrifeTeamResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new DissolveStrifeTeamResponse
			{
				ErrorMessage = (string)jsonData.GetValueOrDefault("error_message")
			};
		}

		public static string ToJson(this UseWarTacticsResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// use_time is kept as a string and is not parsed here.
		/// </summary>
		public static UseWarTacticsResponse Create(this LitJson.Solleren.JsonData jsonData, UseWarTacticsResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new UseWarTacticsResponse
			{
				UseTime = (string)jsonData.GetValueOrDefault("use_time")
			};
		}

		public static string ToJson(this UseStrifeTacticsResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Same use_time mapping as UseWarTacticsResponse, bound through its own dummy type.
		/// </summary>
		public static UseStrifeTacticsResponse Create(this LitJson.Solleren.JsonData jsonData, UseStrifeTacticsResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new UseStrifeTacticsResponse
			{
				UseTime = (string)jsonData.GetValueOrDefault("use_time")
			};
		}

		public static string ToJson(this GetEffectualWarTacticsResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Uses the same ContainsKey test and text round trip as received_present_ids. An absent
		/// effectual_tactics gives null, and an array gives a List&lt;int?&gt;.
		/// </summary>
		public static GetEffectualWarTacticsResponse Create(this LitJson.Solleren.JsonData jsonData, GetEffectualWarTacticsResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetEffectualWarTacticsResponse
			{
				EffectualTactics = (jsonData.ContainsKey("effectual_tactics") ? LitJson.Solleren.JsonMapper.ToObject<global::System.Collections.Generic.List<int?>>(jsonData["effectual_tactics"].ToJson()) : null)
			};
		}

		public static string ToJson(this GetWarControlRatioResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// control_ratio is read as a list of WarControlRatio through the list overload.
		/// </summary>
		public static GetWarControlRatioResponse Create(this LitJson.Solleren.JsonData jsonData, GetWarControlRatioResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetWarControlRatioResponse
			{
				ControlRatio = Create(jsonData.GetValueOrDefault("control_ratio"), (global::System.Collections.Generic.List<WarControlRatio>)null)
			};
		}

		public static string ToJson(this GetWarMapInfoResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// war_report uses a plain int cast. server_latest_chat_id and latest_use_tactics_id use
		/// int? casts, so only those two can be null on this response. The dispatch and tactics
		/// times stay strings.
		/// </summary>
		public static GetWarMapInfoResponse Create(this LitJson.Solleren.JsonData jsonData, GetWarMapInfoResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetWarMapInfoResponse
			{
				WarReport = (int)jsonData.GetValueOrDefault("war_report"),
				ServerLatestChatId = (int?)jsonData.GetValueOrDefault("server_latest_chat_id"),
				ChatMessages = Create(jsonData.GetValueOrDefault("chat_messages"), (global::System.Collections.Generic.List<WarChatMessage>)null),
				SynchronizeFlg = (bool)jsonData.GetValueOrDefault("synchronize_flg"),
				MapSynchronizeFlg = (bool)jsonData.GetValueOrDefault("map_synchronize_flg"),
				LatestDispatchTime = (string)jsonData.GetValueOrDefault("latest_dispatch_time"),
				LatestBookmarkHash = (string)jsonData.GetValueOrDefault("latest_bookmark_hash"),
				LatestUseTacticsId = (int?)jsonData.GetValueOrDefault("latest_use_tactics_id"),
				LatestUseTacticsTime = (string)jsonData.GetValueOrDefault("latest_use_tactics_time")
			};
		}

		public static string ToJson(this GetWarScoreResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Both score sides use the WarScoreInfo overload. map_tile_counts goes through the
		/// WarTileCount list overload.
		/// </summary>
		public static GetWarScoreResponse Create(this LitJson.Solleren.JsonData jsonData, GetWarScoreResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetWarScoreResponse
			{
				AllianceScoreInfo = Create(jsonData.GetValueOrDefault("alliance_score_info"), (WarScoreInfo)null),
				EnemyScoreInfo = Create(jsonData.GetValueOrDefault("enemy_score_info"), (WarScoreInfo)null),
				MapTileCounts = Create(jsonData.GetValueOrDefault("map_tile_counts"), (global::System.Collections.Generic.List<WarTileCount>)null)
			};
		}

		public static string ToJson(this GetStrifeScoreResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Same three keys and overloads as GetWarScoreResponse, producing a
		/// GetStrifeScoreResponse.
		/// </summary>
		public static GetStrifeScoreResponse Create(this LitJson.Solleren.JsonData jsonData, GetStrifeScoreResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetStrifeScoreResponse
			{
				AllianceScoreInfo = Create(jsonData.GetValueOrDefault("alliance_score_info"), (WarScoreInfo)null),
				EnemyScoreInfo = Create(jsonData.GetValueOrDefault("enemy_score_info"), (WarScoreInfo)null),
				MapTileCounts = Create(jsonData.GetValueOrDefault("map_tile_counts"), (global::System.Collections.Generic.List<WarTileCount>)null)
			};
		}

		public static string ToJson(this GetStrifeMapInfoResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Mirrors GetWarMapInfoResponse key for key. The only difference is that the report count
		/// comes from strife_report instead of war_report.
		/// </summary>
		public static GetStrifeMapInfoResponse Create(this LitJson.Solleren.JsonData jsonData, GetStrifeMapInfoResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetStrifeMapInfoResponse
			{
				StrifeReport = (int)jsonData.GetValueOrDefault("strife_report"),
				ServerLatestChatId = (int?)jsonData.GetValueOrDefault("server_latest_chat_id"),
				ChatMessages = Create(jsonData.GetValueOrDefault("chat_messages"), (global::System.Collections.Generic.List<WarChatMessage>)null),
				SynchronizeFlg = (bool)jsonData.GetValueOrDefault("synchronize_flg"),
				MapSynchronizeFlg = (bool)jsonData.GetValueOrDefault("map_synchronize_flg"),
				LatestDispatchTime = (string)jsonData.GetValueOrDefault("latest_dispatch_time"),
				LatestBookmarkHash = (string)jsonData.GetValueOrDefault("latest_bookmark_hash"),
				LatestUseTacticsId = (int?)jsonData.GetValueOrDefault("latest_use_tactics_id"),
				LatestUseTacticsTime = (string)jsonData.GetValueOrDefault("latest_use_tactics_time")
			};
		}

		public static string ToJson(this SetWarAllianceBookmarkMapResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// bookmark_map is built by the BookmarkMap overload and is the only field set.
		/// </summary>
		public static SetWarAllianceBookmarkMapResponse Create(this LitJson.Solleren.JsonData jsonData, SetWarAllianceBookmarkMapResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new SetWarAllianceBookmarkMapResponse
			{
				BookmarkMap = Create(jsonData.GetValueOrDefault("bookmark_map"), (BookmarkMap)null)
			};
		}

		public static string ToJson(this SetStrifeTeamBookmarkMapResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Same bookmark_map mapping as the alliance variant above, for the team response type.
		/// </summary>
		public static SetStrifeTeamBookmarkMapResponse Create(this LitJson.Solleren.JsonData jsonData, SetStrifeTeamBookmarkMapResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new SetStrifeTeamBookmarkMapResponse
			{
				BookmarkMap = Create(jsonData.GetValueOrDefault("bookmark_map"), (BookmarkMap)null)
			};
		}

		public static string ToJson(this DeleteWarAllianceBookmarkMapResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Returns only the bookmark_map_id as a non-nullable int.
		/// </summary>
		public static DeleteWarAllianceBookmarkMapResponse Create(this LitJson.Solleren.JsonData jsonData, DeleteWarAllianceBookmarkMapResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new DeleteWarAllianceBookmarkMapResponse
			{
				BookmarkMapId = (int)jsonData.GetValueOrDefault("bookmark_map_id")
			};
		}

		public static string ToJson(this DeleteStrifeTeamBookmarkMapResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Same bookmark_map_id mapping as the alliance delete response.
		/// </summary>
		public static DeleteStrifeTeamBookmarkMapResponse Create(this LitJson.Solleren.JsonData jsonData, DeleteStrifeTeamBookmarkMapResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new DeleteStrifeTeamBookmarkMapResponse
			{
				BookmarkMapId = (int)jsonData.GetValueOrDefault("bookmark_map_id")
			};
		}

		public static string ToJson(this GetWarMemberInfoResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// The three rankings (point, defence, attack) share the WarRanking overload. ally_num and
		/// opponent_num are nullable ints, while the two dates stay strings.
		/// </summary>
		public static GetWarMemberInfoResponse Create(this LitJson.Solleren.JsonData jsonData, GetWarMemberInfoResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetWarMemberInfoResponse
			{
				PointRanking = Create(jsonData.GetValueOrDefault("point_ranking"), (WarRanking)null),
				DefenceRanking = Create(jsonData.GetValueOrDefault("defence_ranking"), (WarRanking)null),
				AttackRanking = Create(jsonData.GetValueOrDefault("attack_ranking"), (WarRanking)null),
				RankingDate = (string)jsonData.GetValueOrDefault("ranking_date"),
				AllyNum = (int?)jsonData.GetValueOrDefault("ally_num"),
				OpponentNum = (int?)jsonData.GetValueOrDefault("opponent_num"),
				NextUpdateDate = (string)jsonData.GetValueOrDefault("next_update_date")
			};
		}

		public static string ToJson(this GetStrifeMemberInfoResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Reads the same seven keys, with the same casts, as GetWarMemberInfoResponse.
		/// </summary>
		public static GetStrifeMemberInfoResponse Create(this LitJson.Solleren.JsonData jsonData, GetStrifeMemberInfoResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetStrifeMemberInfoResponse
			{
				PointRanking = Create(jsonData.GetValueOrDefault("point_ranking"), (WarRanking)null),
				DefenceRanking = Create(jsonData.GetValueOrDefault("defence_ranking"), (WarRanking)null),
				AttackRanking = Create(jsonData.GetValueOrDefault("attack_ranking"), (WarRanking)null),
				RankingDate = (string)jsonData.GetValueOrDefault("ranking_date"),
				AllyNum = (int?)jsonData.GetValueOrDefault("ally_num"),
				OpponentNum = (int?)jsonData.GetValueOrDefault("opponent_num"),
				NextUpdateDate = (string)jsonData.GetValueOrDefault("next_update_date")
			};
		}

		public static string ToJson(this GetPictureBoxResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// card_numbers uses the ContainsKey and text round trip into a List&lt;int?&gt;, so its
		/// absence gives null. rewards goes through the PictureBoxRewardItem list overload.
		/// </summary>
		public static GetPictureBoxResponse Create(this LitJson.Solleren.JsonData jsonData, GetPictureBoxResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetPictureBoxResponse
			{
				CardNumbers = (jsonData.ContainsKey("card_numbers") ? LitJson.Solleren.JsonMapper.ToObject<global::System.Collections.Generic.List<int?>>(jsonData["card_numbers"].ToJson()) : null),
				Rewards = Create(jsonData.GetValueOrDefault("rewards"), (global::System.Collections.Generic.List<PictureBoxRewardItem>)null)
			};
		}

		public static string ToJson(this AcquirePictureBoxRewardResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// The response has no fields to fill. Once the null and object checks pass, a new empty
		/// response is returned, so a caller can still tell an object reply apart from a null or
		/// non-object one.
		/// </summary>
		public static AcquirePictureBoxRewardResponse Create(this LitJson.Solleren.JsonData jsonData, AcquirePictureBoxRewardResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new AcquirePictureBoxRewardResponse();
		}

		public static string ToJson(this GetOperatedTerritoryInfoResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// operated_territory_info is built by the OperatedTerritoryInfo overload and is the only
		/// field set.
		/// </summary>
		public static GetOperatedTerritoryInfoResponse Create(this LitJson.Solleren.JsonData jsonData, GetOperatedTerritoryInfoResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetOperatedTerritoryInfoResponse
			{
				OperatedTerritoryInfo = Create(jsonData.GetValueOrDefault("operated_territory_info"), (OperatedTerritoryInfo)null)
			};
		}

		public static string ToJson(this GetNewChatInfoResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// group_info_list and chat_info_list are separate arrays, each read through its own list
		/// overload. alliance_num uses a non-nullable int cast.
		/// </summary>
		public static GetNewChatInfoResponse Create(this LitJson.Solleren.JsonData jsonData, GetNewChatInfoResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetNewChatInfoResponse
			{
				GroupInfoList = Create(jsonData.GetValueOrDefault("group_info_list"), (global::System.Collections.Generic.List<ChatGroupInfo>)null),
				ChatInfoList = Create(jsonData.GetValueOrDefault("chat_info_list"), (global::System.Collections.Generic.List<ChatInfo>)null),
				AllianceNum = (int)jsonData.GetValueOrDefault("alliance_num"),
				ShoutConditionInfo = Create(jsonData.GetValueOrDefault("shout_condition_info"), (ChatShoutConditionInfo)null)
			};
		}

		public static string ToJson(this GetChatInfoResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Reads the ChatInfo list and shout condition, a subset of the keys GetNewChatInfoResponse
		/// reads.
		/// </summary>
		public static GetChatInfoResponse Create(this LitJson.Solleren.JsonData jsonData, GetChatInfoResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new GetChatInfoResponse
			{
				ChatInfoList = Create(jsonData.GetValueOrDefault("chat_info_list"), (global::System.Collections.Generic.List<ChatInfo>)null),
				ShoutConditionInfo = Create(jsonData.GetValueOrDefault("shout_condition_info"), (ChatShoutConditionInfo)null)
			};
		}

		public static string ToJson(this SayChatRemarkResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Adds remain_remark_num as a nullable int to the chat list and shout condition, so it can
		/// be null while the lists are set.
		/// </summary>
		public static SayChatRemarkResponse Create(this LitJson.Solleren.JsonData jsonData, SayChatRemarkResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new SayChatRemarkResponse
			{
				ChatInfoList = Create(jsonData.GetValueOrDefault("chat_info_list"), (global::System.Collections.Generic.List<ChatInfo>)null),
				ShoutConditionInfo = Create(jsonData.GetValueOrDefault("shout_condition_info"), (ChatShoutConditionInfo)null),
				RemainRemarkNum = (int?)jsonData.GetValueOrDefault("remain_remark_num")
			};
		}

		public static string ToJson(this DeleteChatRemarkResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Reads the same two keys as GetChatInfoResponse, for the delete response type.
		/// </summary>
		public static DeleteChatRemarkResponse Create(this LitJson.Solleren.JsonData jsonData, DeleteChatRemarkResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new DeleteChatRemarkResponse
			{
				ChatInfoList = Create(jsonData.GetValueOrDefault("chat_info_list"), (global::System.Collections.Generic.List<ChatInfo>)null),
				ShoutConditionInfo = Create(jsonData.GetValueOrDefault("shout_condition_info"), (ChatShoutConditionInfo)null)
			};
		}

		public static string ToJson(this CreateGroupChatResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// group_chat_info comes from the GroupChatInfo overload, next to the shared shout
		/// condition.
		/// </summary>
		public static CreateGroupChatResponse Create(this LitJson.Solleren.JsonData jsonData, CreateGroupChatResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new CreateGroupChatResponse
			{
				GroupChatInfo = Create(jsonData.GetValueOrDefault("group_chat_info"), (GroupChatInfo)null),
				ShoutConditionInfo = Create(jsonData.GetValueOrDefault("shout_condition_info"), (ChatShoutConditionInfo)null)
			};
		}

		public static string ToJson(this EditGroupChatResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Reads group_chat_info, chat_info_list and shout_condition_info. Each goes to its own
		/// overload, and no field depends on another.
		/// </summary>
		public static EditGroupChatResponse Create(this LitJson.Solleren.JsonData jsonData, EditGroupChatResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new EditGroupChatResponse
			{
				GroupChatInfo = Create(jsonData.GetValueOrDefault("group_chat_info"), (GroupChatInfo)null),
				ChatInfoList = Create(jsonData.GetValueOrDefault("chat_info_list"), (global::System.Collections.Generic.List<ChatInfo>)null),
				ShoutConditionInfo = Create(jsonData.GetValueOrDefault("shout_condition_info"), (ChatShoutConditionInfo)null)
			};
		}

		public static string ToJson(this DeleteGroupChatResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}

		/// <summary>
		/// Only shout_condition_info is read back after a delete.
		/// </summary>
		public static DeleteGroupChatResponse Create(this LitJson.Solleren.JsonData jsonData, DeleteGroupChatResponse dummy)
		{
			if (jsonData == null)
			{
				return null;
			}
			if (!jsonData.IsObject)
			{
				return null;
			}
			return new DeleteGroupChatResponse
			{
				ShoutConditionInfo = Create(jsonData.GetValueOrDefault("shout_condition_info"), (ChatShoutConditionInfo)null)
			};
		}

		/// <summary>
		/// Follows the same rule as the other ToJson overloads: ToString for a response, the
		/// literal null otherwise.
		/// </summary>
		public static string ToJson(this GetGroupChatInfoResponse item)
		{
			if (item != null)
			{
				return item.ToString();
			}
			return "null";
		}
	}
}
