/*
 * Turns parsed LitJson trees from RPC replies into typed response and model objects, and turns
 * some model objects back into JSON text or JsonData. Every Create method takes a JsonData node
 * plus a second argument whose value it ignores; that argument's static type, usually a cast null,
 * picks the overload. So a nested field is built by calling Create on the child node with a typed
 * null of the field's type, and a list is built by calling the element overload once per array
 * item. A node of the wrong JSON shape makes Create return null at its first check instead of
 * failing there. The methods share no state and need no call order.
 */
using System;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public static partial class JsonExtensions {
		/// <summary>
		/// Returns null when the node is missing or is not a JSON object (an array, number or
		/// string), so callers must null-check. For any object it returns an instance, even an
		/// empty one. Each field is filled by passing the node that GetValueOrDefault gives for its
		/// key to that field type's own Create overload.
		/// </summary>
		public static GetGroupChatInfoResponse Create(this JsonData jsonData, GetGroupChatInfoResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetGroupChatInfoResponse();
			// The cast null only tells the compiler which Create overload to call; its value is
			// never read, so passing null is the expected form.
			response.GroupChatInfo = jsonData.GetValueOrDefault("group_chat_info").Create((GroupChatInfo)null);
			response.ShoutConditionInfo = jsonData.GetValueOrDefault("shout_condition_info").Create((ChatShoutConditionInfo)null);

			return response;
		}

		/// <summary>
		/// Relies on the response's ToString to produce the JSON text. A null reference becomes the
		/// JSON literal null instead of throwing, so the result can still be embedded in a larger
		/// JSON string.
		/// </summary>
		public static String ToJson(this GetGroupChatMemberListResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetGroupChatMemberListResponse Create(this JsonData jsonData, GetGroupChatMemberListResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetGroupChatMemberListResponse();
			// The list overload for GroupChatMemberInfo returns a list only when the child node is
			// an array; it maps items as the list overloads further down do.
			response.MemberList = jsonData.GetValueOrDefault("member_list").Create((List<GroupChatMemberInfo>)null);
			response.ShoutConditionInfo = jsonData.GetValueOrDefault("shout_condition_info").Create((ChatShoutConditionInfo)null);

			return response;
		}

		public static String ToJson(this SearchUserByNameResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static SearchUserByNameResponse Create(this JsonData jsonData, SearchUserByNameResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new SearchUserByNameResponse();
			// The single user returned by a name search is decoded with the same
			// GroupChatMemberInfo overload used for group chat members.
			response.UserInfo = jsonData.GetValueOrDefault("user_info").Create((GroupChatMemberInfo)null);

			return response;
		}

		public static String ToJson(this InvitePrivateChatMemberResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static InvitePrivateChatMemberResponse Create(this JsonData jsonData, InvitePrivateChatMemberResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			// The reply has no fields to read, but the object check still decides the result. A
			// body of {} gives an empty instance, while [] or a missing body gives null, so null
			// still signals a malformed reply.
			var response = new InvitePrivateChatMemberResponse();

			return response;
		}

		public static String ToJson(this LeaveGroupChatMemberResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static LeaveGroupChatMemberResponse Create(this JsonData jsonData, LeaveGroupChatMemberResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new LeaveGroupChatMemberResponse();
			response.ShoutConditionInfo = jsonData.GetValueOrDefault("shout_condition_info").Create((ChatShoutConditionInfo)null);

			return response;
		}

		public static String ToJson(this BanishPrivateChatMemberResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static BanishPrivateChatMemberResponse Create(this JsonData jsonData, BanishPrivateChatMemberResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new BanishPrivateChatMemberResponse();

			return response;
		}

		public static String ToJson(this GetUserProfileResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetUserProfileResponse Create(this JsonData jsonData, GetUserProfileResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetUserProfileResponse();
			response.User = jsonData.GetValueOrDefault("user").Create((SimpleUser)null);
			response.Alliance = jsonData.GetValueOrDefault("alliance").Create((Alliance)null);
			// The dummy here is the enum value AlliancePost.None rather than a cast null, which
			// selects the non-nullable enum overload. The village and authority responses below
			// pass AlliancePost? instead for their my_alliance_post field.
			response.AlliancePostType = jsonData.GetValueOrDefault("alliance_post_type").Create(AlliancePost.None);
			// Scalars are read with explicit JsonData casts rather than Create. Each cast
			// therefore depends on the node holding the matching JSON type: a string for string
			// fields, an integer for int fields and a boolean for bool fields.
			response.VillageName = (string)jsonData.GetValueOrDefault("village_name");
			response.VillagePosition = jsonData.GetValueOrDefault("village_position").Create((Position)null);
			response.VillageCount = (int)jsonData.GetValueOrDefault("village_count");
			response.UserTotalPopulation = (int)jsonData.GetValueOrDefault("user_total_population");
			response.Ranking = jsonData.GetValueOrDefault("ranking").Create((ProfileRankingInfo)null);
			// The key is spelled "trophys" and must match the server's key exactly, or the lookup
			// finds nothing.
			response.Trophys = jsonData.GetValueOrDefault("trophys").Create((List<TrophyInfo>)null);
			response.Comment = (string)jsonData.GetValueOrDefault("comment");
			// The period times are kept as the server's strings; nothing here parses them into
			// dates or compares them.
			response.CannotJoinPeriodTime = (string)jsonData.GetValueOrDefault("cannot_join_period_time");
			response.DefeatedPeriodTime = (string)jsonData.GetValueOrDefault("defeated_period_time");
			response.ProtectedPeriodTime = (string)jsonData.GetValueOrDefault("protected_period_time");
			// Each flag is a separate key cast straight to bool; none of them is derived from
			// another field in this method.
			response.InTruce = (bool)jsonData.GetValueOrDefault("in_truce");
			response.IsSuspendedAccount = (bool)jsonData.GetValueOrDefault("is_suspended_account");
			response.CanChangeUserName = (bool)jsonData.GetValueOrDefault("can_change_user_name");
			response.ShowHistoryButton = (bool)jsonData.GetValueOrDefault("show_history_button");
			response.ShowSerialButton = (bool)jsonData.GetValueOrDefault("show_serial_button");
			response.ShowFriendInvitationButton = (bool)jsonData.GetValueOrDefault("show_friend_invitation_button");
			response.ShowSnsButton = (bool)jsonData.GetValueOrDefault("show_sns_button");
			response.ShowRewardSettingsButton = (bool)jsonData.GetValueOrDefault("show_reward_settings_button");
			response.ShowMailMagazineButton = (bool)jsonData.GetValueOrDefault("show_mail_magazine_button");
			// BlackListMax is read here and again in GetBlackListResponse, from the same key name
			// in each reply.
			response.BlackListMax = (int)jsonData.GetValueOrDefault("black_list_max");
			response.CanInvite = (bool)jsonData.GetValueOrDefault("can_invite");
			response.InviteWarningMessage = (string)jsonData.GetValueOrDefault("invite_warning_message");
			// The mail URIs stay as raw strings; nothing here validates or opens them.
			response.OpenNormalMailUri = (string)jsonData.GetValueOrDefault("open_normal_mail_uri");
			response.OpenInviteMailUri = (string)jsonData.GetValueOrDefault("open_invite_mail_uri");

			return response;
		}

		public static String ToJson(this GetAllianceMemberVillageInfoResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetAllianceMemberVillageInfoResponse Create(this JsonData jsonData, GetAllianceMemberVillageInfoResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetAllianceMemberVillageInfoResponse();
			response.VillageList = jsonData.GetValueOrDefault("village_list").Create((List<ProfileVillageInfo>)null);
			response.MyAllianceInfo = jsonData.GetValueOrDefault("my_alliance_info").Create((Alliance)null);
			// Unlike the profile response, the post is decoded through the nullable AlliancePost?
			// overload, so the property can hold no post at all.
			response.MyAlliancePost = jsonData.GetValueOrDefault("my_alliance_post").Create((AlliancePost?)null);

			return response;
		}

		public static String ToJson(this CheckBrowseVillageAuthorityResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static CheckBrowseVillageAuthorityResponse Create(this JsonData jsonData, CheckBrowseVillageAuthorityResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new CheckBrowseVillageAuthorityResponse();
			// The authority flag is a plain bool cast. The alliance fields below are decoded
			// through Create like the village info response, so both replies fill MyAllianceInfo
			// and MyAlliancePost the same way.
			response.HasAuthority = (bool)jsonData.GetValueOrDefault("has_authority");
			response.MyAllianceInfo = jsonData.GetValueOrDefault("my_alliance_info").Create((Alliance)null);
			response.MyAlliancePost = jsonData.GetValueOrDefault("my_alliance_post").Create((AlliancePost?)null);

			return response;
		}

		public static String ToJson(this ChangeProfileCommentResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static ChangeProfileCommentResponse Create(this JsonData jsonData, ChangeProfileCommentResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new ChangeProfileCommentResponse();
			response.Comment = (string)jsonData.GetValueOrDefault("comment");

			return response;
		}

		public static String ToJson(this ChangeUserNameResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static ChangeUserNameResponse Create(this JsonData jsonData, ChangeUserNameResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new ChangeUserNameResponse();
			response.Name = (string)jsonData.GetValueOrDefault("name");

			return response;
		}

		public static String ToJson(this GetBlackListResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetBlackListResponse Create(this JsonData jsonData, GetBlackListResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetBlackListResponse();
			// The blocked users reuse the SimpleUser list overload that other replies also use for
			// alliance members.
			response.BlackList = jsonData.GetValueOrDefault("black_list").Create((List<SimpleUser>)null);
			response.BlackListMax = (int)jsonData.GetValueOrDefault("black_list_max");

			return response;
		}

		public static String ToJson(this AddBlackListResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static AddBlackListResponse Create(this JsonData jsonData, AddBlackListResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new AddBlackListResponse();

			return response;
		}

		public static String ToJson(this DeleteBlackListResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static DeleteBlackListResponse Create(this JsonData jsonData, DeleteBlackListResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new DeleteBlackListResponse();

			return response;
		}

		public static String ToJson(this GetUserCouponResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetUserCouponResponse Create(this JsonData jsonData, GetUserCouponResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetUserCouponResponse();
			response.UserCoupon = jsonData.GetValueOrDefault("user_coupon").Create((UserCoupon)null);

			return response;
		}

		public static String ToJson(this GetPossessionItemResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetPossessionItemResponse Create(this JsonData jsonData, GetPossessionItemResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetPossessionItemResponse();
			// The id list is written back to text with ToJson and mapped by JsonMapper into
			// List<int?>, so a JSON null inside the array becomes a null entry. For example, [3,
			// null, 7] gives three items with the middle one null. ContainsKey keeps an absent
			// key, which leaves the property null, apart from an empty array, which gives an empty
			// list.
			response.CouponItemIdList = jsonData.ContainsKey(@"coupon_item_id_list") ? JsonMapper.ToObject<List<int?>>(jsonData[@"coupon_item_id_list"].ToJson()) : null;
			response.ItemStockKeepEnchantNum = (int)jsonData.GetValueOrDefault("item_stock_keep_enchant_num");

			return response;
		}

		public static String ToJson(this GetLimitedItemResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetLimitedItemResponse Create(this JsonData jsonData, GetLimitedItemResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetLimitedItemResponse();
			// Uses the same absent-key-to-null and nullable-int round trip as the coupon id list
			// above, even though the key name is singular.
			response.LimitedItemSetId = jsonData.ContainsKey(@"limited_item_set_id") ? JsonMapper.ToObject<List<int?>>(jsonData[@"limited_item_set_id"].ToJson()) : null;

			return response;
		}

		public static String ToJson(this GetResidentLimitedItemResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetResidentLimitedItemResponse Create(this JsonData jsonData, GetResidentLimitedItemResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetResidentLimitedItemResponse();
			response.ResidentLimitedItemList = jsonData.GetValueOrDefault("resident_limited_item_list").Create((List<ResidentLimitedItem>)null);

			return response;
		}

		public static String ToJson(this DeclineLimitedItemResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static DeclineLimitedItemResponse Create(this JsonData jsonData, DeclineLimitedItemResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new DeclineLimitedItemResponse();

			return response;
		}

		public static String ToJson(this PurchaseLimitedItemResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static PurchaseLimitedItemResponse Create(this JsonData jsonData, PurchaseLimitedItemResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new PurchaseLimitedItemResponse();
			response.LoginUserInfo = jsonData.GetValueOrDefault("login_user_info").Create((LoginUserInfo)null);

			return response;
		}

		public static String ToJson(this PurchaseResidentLimitedItemResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static PurchaseResidentLimitedItemResponse Create(this JsonData jsonData, PurchaseResidentLimitedItemResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new PurchaseResidentLimitedItemResponse();
			// Success is reported as a bool inside the reply, so a non-null response object alone
			// does not mean the purchase went through.
			response.IsSuccess = (bool)jsonData.GetValueOrDefault("is_success");

			return response;
		}

		public static String ToJson(this GetTipsItemResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetTipsItemResponse Create(this JsonData jsonData, GetTipsItemResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetTipsItemResponse();
			response.TipsMaster = jsonData.GetValueOrDefault("tips_master").Create((List<TipsMaster>)null);

			return response;
		}

		public static String ToJson(this CloseTipsItemResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static CloseTipsItemResponse Create(this JsonData jsonData, CloseTipsItemResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new CloseTipsItemResponse();

			return response;
		}

		public static String ToJson(this SetAssistResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static SetAssistResponse Create(this JsonData jsonData, SetAssistResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new SetAssistResponse();
			// SetAssist and RemoveAssist both return the card list under "cards" and decode it the
			// same way.
			response.Cards = jsonData.GetValueOrDefault("cards").Create((List<CardCharacter>)null);

			return response;
		}

		public static String ToJson(this RemoveAssistResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static RemoveAssistResponse Create(this JsonData jsonData, RemoveAssistResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new RemoveAssistResponse();
			response.Cards = jsonData.GetValueOrDefault("cards").Create((List<CardCharacter>)null);

			return response;
		}

		public static String ToJson(this GetSplitUnionDescriptionInfoResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetSplitUnionDescriptionInfoResponse Create(this JsonData jsonData, GetSplitUnionDescriptionInfoResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetSplitUnionDescriptionInfoResponse();
			response.SplitUnionDescriptionInfo = jsonData.GetValueOrDefault("split_union_description_info").Create((SplitUnionDescriptionInfo)null);

			return response;
		}

		public static String ToJson(this GetCPLogResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetCPLogResponse Create(this JsonData jsonData, GetCPLogResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetCPLogResponse();
			// all_count is cast to int? while purchase_cp below is cast to int, so only the count
			// is typed to allow an empty value.
			response.AllCount = (int?)jsonData.GetValueOrDefault("all_count");
			response.CpLog = jsonData.GetValueOrDefault("cp_log").Create((List<CPLog>)null);
			response.PurchaseCp = (int)jsonData.GetValueOrDefault("purchase_cp");

			return response;
		}

		public static String ToJson(this GetLegionReceiveRewardWorldInfoResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetLegionReceiveRewardWorldInfoResponse Create(this JsonData jsonData, GetLegionReceiveRewardWorldInfoResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetLegionReceiveRewardWorldInfoResponse();
			response.WorldInfo = jsonData.GetValueOrDefault("world_info").Create((List<ReceiveRewardWorldInfo>)null);
			// The selected world id is a plain int read apart from the list, so nothing here
			// checks that it matches an entry in WorldInfo.
			response.SelectedWorldId = (int)jsonData.GetValueOrDefault("selected_world_id");

			return response;
		}

		public static String ToJson(this RegisterLegionReceiveRewardWorldResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static RegisterLegionReceiveRewardWorldResponse Create(this JsonData jsonData, RegisterLegionReceiveRewardWorldResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new RegisterLegionReceiveRewardWorldResponse();

			return response;
		}

		public static String ToJson(this GetEventWorldTakeOverCardsResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetEventWorldTakeOverCardsResponse Create(this JsonData jsonData, GetEventWorldTakeOverCardsResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetEventWorldTakeOverCardsResponse();
			// Same ContainsKey and List<int?> round trip as the coupon id list: an absent key
			// gives null, and [] gives an empty list.
			response.CardIds = jsonData.ContainsKey(@"card_ids") ? JsonMapper.ToObject<List<int?>>(jsonData[@"card_ids"].ToJson()) : null;

			return response;
		}

		public static String ToJson(this RegisterEventWorldTakeOverCardsResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static RegisterEventWorldTakeOverCardsResponse Create(this JsonData jsonData, RegisterEventWorldTakeOverCardsResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new RegisterEventWorldTakeOverCardsResponse();

			return response;
		}

		public static String ToJson(this GetLoginBonusListResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetLoginBonusListResponse Create(this JsonData jsonData, GetLoginBonusListResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetLoginBonusListResponse();
			response.LoginBonusList = jsonData.GetValueOrDefault("login_bonus_list").Create((List<LoginBonus>)null);
			// update_dt is stored as the server's string without date parsing.
			response.UpdateDt = (string)jsonData.GetValueOrDefault("update_dt");

			return response;
		}

		public static String ToJson(this GetLoginBonusReportListResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetLoginBonusReportListResponse Create(this JsonData jsonData, GetLoginBonusReportListResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetLoginBonusReportListResponse();
			response.LoginBonusReportList = jsonData.GetValueOrDefault("login_bonus_report_list").Create((List<LoginBonusReport>)null);

			return response;
		}

		public static String ToJson(this GetPanelQuestListResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetPanelQuestListResponse Create(this JsonData jsonData, GetPanelQuestListResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetPanelQuestListResponse();
			response.PanelSetId = (int)jsonData.GetValueOrDefault("panel_set_id");
			// The two id lists are decoded separately by the same round trip, so an id may appear
			// in both and neither list is checked against the other.
			response.ClearedQuestIdList = jsonData.ContainsKey(@"cleared_quest_id_list") ? JsonMapper.ToObject<List<int?>>(jsonData[@"cleared_quest_id_list"].ToJson()) : null;
			response.CompletedQuestIdList = jsonData.ContainsKey(@"completed_quest_id_list") ? JsonMapper.ToObject<List<int?>>(jsonData[@"completed_quest_id_list"].ToJson()) : null;

			return response;
		}

		public static String ToJson(this ReceivePanelQuestRewardResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static ReceivePanelQuestRewardResponse Create(this JsonData jsonData, ReceivePanelQuestRewardResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new ReceivePanelQuestRewardResponse();

			return response;
		}

		public static String ToJson(this GetAllianceMemberDungeonStatusListResponse item) {
			return item == null ? "null" : item.ToString();
		}
		public static GetAllianceMemberDungeonStatusListResponse Create(this JsonData jsonData, GetAllianceMemberDungeonStatusListResponse dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new GetAllianceMemberDungeonStatusListResponse();
			// The three lists are decoded independently. Nothing here pairs a status entry with
			// its member or dungeon, so any matching by user id or dungeon id is left to the
			// caller.
			response.DungeonInfos = jsonData.GetValueOrDefault("dungeon_infos").Create((List<DungeonInfo>)null);
			response.AllianceMembers = jsonData.GetValueOrDefault("alliance_members").Create((List<SimpleUser>)null);
			response.AllianceMemberStatusList = jsonData.GetValueOrDefault("alliance_member_status_list").Create((List<AllianceMemberDungeonStatus>)null);

			return response;
		}

		public static String ToJson(this AddableSkillInfo item) {
			return item == null ? "null" : item.ToString();
		}
		/// <summary>
		/// Builds a JsonData tree by parsing the object's own ToString text with
		/// JsonMapper.ToObject, so the tree holds exactly what ToString writes.
		/// </summary>
		public static JsonData ToJsonData(this AddableSkillInfo item) {
			return JsonMapper.ToObject(item.ToString());
		}
		public static JsonData ToJsonData(this IEnumerable<AddableSkillInfo> list) {
			// The list form passes each element through the single-item ToJsonData above, by way
			// of the generic ToJsonData helper.
			return list.ToJsonData<AddableSkillInfo>(x => x.ToJsonData());
		}

		/// <summary>
		/// Model overloads read each key with TryGetValue instead of GetValueOrDefault. An absent
		/// key leaves the property at whatever value new AddableSkillInfo() gave it rather than
		/// assigning anything.
		/// </summary>
		public static AddableSkillInfo Create(this JsonData jsonData, AddableSkillInfo dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new AddableSkillInfo();

			JsonData SkillIdData;
			if (jsonData.TryGetValue("skill_id", out SkillIdData)) {
				response.SkillId =(int)SkillIdData;
			}

			JsonData ProbabilityData;
			if (jsonData.TryGetValue("probability", out ProbabilityData)) {
				// LitJson keeps a whole number such as 1 as an int node, so a direct double cast
				// would not match it. Doubles are cast as doubles and everything else goes through
				// int and is widened. For example, 0.25 gives 0.25 and 1 gives 1.0.
				if (ProbabilityData != null && ProbabilityData.IsDouble) {
					response.Probability = (double) ProbabilityData;
				} else {
					response.Probability = (int) ProbabilityData;
				}
			}

			return response;
		}

		/// <summary>
		/// Returns null for any non-array node, including a single object, rather than wrapping it
		/// in a one-item list.
		/// </summary>
		public static List<AddableSkillInfo> Create(this JsonData jsonData, List<AddableSkillInfo> dummy) {
			if (jsonData == null || !jsonData.IsArray) {
				return null;
			}

			var response = new List<AddableSkillInfo>();

			// The index loop keeps array order and adds one entry per element, so a non-object
			// element becomes a null entry. For example, [{"skill_id":4}, 7] gives two items, the
			// second null.
			for (int i = 0; i < jsonData.Count; i++) {
				response.Add(jsonData[i].Create((AddableSkillInfo) null));
			}

			return response;
		}
		public static String ToJson(this Alliance item) {
			return item == null ? "null" : item.ToString();
		}
		public static JsonData ToJsonData(this Alliance item) {
			return JsonMapper.ToObject(item.ToString());
		}
		public static JsonData ToJsonData(this IEnumerable<Alliance> list) {
			return list.ToJsonData<Alliance>(x => x.ToJsonData());
		}

		/// <summary>
		/// Reads only the id and name keys; any other keys in the object are ignored.
		/// </summary>
		public static Alliance Create(this JsonData jsonData, Alliance dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new Alliance();

			JsonData AllianceIdData;
			if (jsonData.TryGetValue("alliance_id", out AllianceIdData)) {
				response.AllianceId =(int)AllianceIdData;
			}

			JsonData AllianceNameData;
			if (jsonData.TryGetValue("alliance_name", out AllianceNameData)) {
				response.AllianceName =(string)AllianceNameData;
			}

			return response;
		}

		/// <summary>
		/// Same element mapping as the AddableSkillInfo list: one entry per array item, in order,
		/// with null for non-objects.
		/// </summary>
		public static List<Alliance> Create(this JsonData jsonData, List<Alliance> dummy) {
			if (jsonData == null || !jsonData.IsArray) {
				return null;
			}

			var response = new List<Alliance>();

			for (int i = 0; i < jsonData.Count; i++) {
				response.Add(jsonData[i].Create((Alliance) null));
			}

			return response;
		}
		public static String ToJson(this AllianceMemberDungeonStatus item) {
			return item == null ? "null" : item.ToString();
		}
		public static JsonData ToJsonData(this AllianceMemberDungeonStatus item) {
			return JsonMapper.ToObject(item.ToString());
		}
		public static JsonData ToJsonData(this IEnumerable<AllianceMemberDungeonStatus> list) {
			return list.ToJsonData<AllianceMemberDungeonStatus>(x => x.ToJsonData());
		}

		/// <summary>
		/// Decodes one member's dungeon status the same way as the other models, except that two
		/// fields are explicitly reset to null when their keys are absent.
		/// </summary>
		public static AllianceMemberDungeonStatus Create(this JsonData jsonData, AllianceMemberDungeonStatus dummy) {
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var response = new AllianceMemberDungeonStatus();

			JsonData UserIdData;
			if (jsonData.TryGetValue("user_id", out UserIdData)) {
				response.UserId =(int)UserIdData;
			}

			JsonData DungeonIdData;
			if (jsonData.TryGetValue("dungeon_id", out DungeonIdData)) {
				response.DungeonId =(int)DungeonIdData;
			}

			JsonData DungeonLevelData;
			if (jsonData.TryGetValue("dungeon_level", out DungeonLevelData)) {
				// The level and area count are the only fields with an else branch. An absent key
				// sets them to null instead of keeping the constructor's value, so null means the
				// server sent nothing for them.
				response.DungeonLevel =(int?)DungeonLevelData;
			} else {
				response.DungeonLevel = null;
			}

			JsonData TotalUnlockedAreaCountData;
			if (jsonData.TryGetValue("total_unlocked_area_count", out TotalUnlockedAreaCountData)) {
				response.TotalUnlockedAreaCount =(int?)TotalUnlockedAreaCountData;
			} else {
				response.TotalUnlockedAreaCount = null;
			}

			JsonData SearchEndDateData;
			if (jsonData.TryGetValue("search_end_date", out SearchEndDateData)) {
				// The end date stays a string; an absent key leaves the constructor's value rather
				// than null.
				response.SearchEndDate =(string)SearchEndDateData;
			}

			JsonData ReduceTimeCountData;
			if (jsonData.TryGetValue("reduce_time_count", out ReduceTimeCountData)) {
				response.ReduceTimeCount =(int)ReduceTimeCountData;
			}

			return response;
		}

		/// <summary>
		/// Feeds the alliance_member_status_list field of the dungeon status response. Element
		/// order follows the JSON array, and non-object items give null entries.
		/// </summary>
		public static List<AllianceMemberDungeonStatus> Create(this JsonData jsonData, List<AllianceMemberDungeonStatus> dummy) {
			if (jsonData == null || !jsonData.IsArray) {
				return null;
			}

			var response = new List<AllianceMemberDungeonStatus>();

			for (int i = 0; i < jsonData.Count; i++) {
				response.Add(jsonData[i].Create((AllianceMemberDungeonStatus) null));
			}

			return response;
		}
		public static String ToJson(this AllianceWarInfo item) {
			return item == null ? "null" : item.ToString();
		}
		/// <summary>
		/// Re-parses the ToString text into JsonData, the same way as the other model types.
		/// </summary>
		public static JsonData ToJsonData(this AllianceWarInfo item) {
			return JsonMapper.ToObject(item.ToString());
		}
		public static JsonData ToJsonData(this IEnumerable<AllianceWarInfo> list) {
			return list.ToJsonData<AllianceWarInfo>(x => x.ToJsonData());
		}
	}
}
