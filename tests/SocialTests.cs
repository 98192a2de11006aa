using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Dungeons and the social screens (chat, alliance, ranking, profile), reached as a player reaches them.</summary>
	public class SocialTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public SocialTests(ServerFixture server)
		{
			this.server = server;
		}

		/// <summary>Taps a footer button and waits for its scene.</summary>
		void Footer(string scene)
		{
			server.Run("tap " + scene + "Button");
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown(scene), 30), "scene " + EngineHost.CurrentScene);
		}

		/// <summary>Logs in, opens the dungeons and taps the Cave's banner (the list's second, after the area dungeon's).</summary>
		void OpenCave()
		{
			server.LoginToCity();
			Footer("Dungeon");
			Assert.True(ServerFixture.Wait(() => server.Asked("/dungeon/get_dungeon.php") && Object.FindObjectsOfType<DungeonListItemView>().Any(v => v.Data is Solleren.TSS.RPC.Dungeon), 20));
			server.Run("tap button#2");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("\"Cave\""), 20));
		}

		static bool Asked(ServerFixture server, string path, string body)
		{
			lock (server.Requests) return server.Requests.Any(r => r.StartsWith("POST " + path) && r.Contains(body));
		}

		[Fact]
		public void ChatOpensFromTheFooterAndShowsTheWorldTab()
		{
			server.LoginToCity();
			server.Run("tap chatButton");
			Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/get_new_chat_info.php", "\"acquisition_num\":20"), 20));

			// a new player has no alliance: the alliance tab group is empty until the world group is chosen
			server.Run("tap changeTabGroupButton");
			server.Run("tap worldGroupButton");
			string screen = EngineHost.Screen();
			Assert.Contains("nameLabel \"World\"", screen);
			Assert.Contains("Neighbor", screen);
			Assert.Contains("Hello", screen);
			// the pager above the remarks tells how to load more from the start
			Assert.Contains("message \"ChatPagerDefaultMessage\"", screen);

			// a world remark is sent only after the player confirms the remaining count
			server.Run("type chatPanelPrefab(Clone)/input hi there");
			server.Run("tap speakButton");
			Assert.False(server.Asked("/chat/say_chat_remark.php"));
			server.Run("tap CommonDialog (Prefab)/rightButton");
			Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/say_chat_remark.php", "\"group_identifier_id\":1,\"message\":\"hi there\""), 20));
			Assert.True(ServerFixture.Wait(() => EngineHost.Find("chatPanelPrefab(Clone)/input").GetComponent<UIInput>().value == "", 20));
		}

		/// <summary>A tap on a remark's second coordinates (among its name's and other coordinates' links) opens that tile on the map.</summary>
		[Fact]
		public void ChatRemarksCoordinatesTappedOpenTheMapThere()
		{
			ServerFixture.WithData("chat/get_new_chat_info.json", answer => answer["chat_info_list"][0]["message"] = "Meet at 12,34 or 20,21 now", () =>
			{
				server.LoginToCity();
				server.Run("tap chatButton");
				server.Run("tap changeTabGroupButton");
				server.Run("tap worldGroupButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("ChatMessage2017-04-011159000000000003") != null, 20), EngineHost.Screen());
				server.Run("tap ChatMessage2017-04-011159000000000003 20,21");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("Map") && EngineHost.Screen().Contains("territoryName \"[#24162A]EmptyTile\\n20,21\""), 30), EngineHost.Screen());
				Assert.False(server.Asked("/profile/get_user_profile.php"));
			});
		}

		/// <summary>Within the map, a remark's coordinates far from the centre move the map there; the tile's outline opens once its tiles are in.</summary>
		[Fact]
		public void ChatRemarksCoordinatesTappedOnTheMapMoveItThere()
		{
			ServerFixture.WithData("chat/get_new_chat_info.json", answer => answer["chat_info_list"][0]["message"] = "Meet at 12,34 now", () =>
			{
				server.LoginToCity();
				Footer("Map");
				server.Run("tap chatButton");
				server.Run("tap changeTabGroupButton");
				server.Run("tap worldGroupButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("ChatMessage2017-04-011159000000000003") != null, 20), EngineHost.Screen());
				server.Run("tap ChatMessage2017-04-011159000000000003 12,34");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("territoryName \"[#24162A]EmptyTile\\n12,34\""), 30), EngineHost.Screen());
				Assert.Contains(server.Requests, r => r.Contains("/map/map.php") && r.Contains("\"map_x\":12,\"map_y\":34"));
			});
		}

		/// <summary>
		/// A remark's delete button deletes it (confirmed; the newest remark, the player's own, first); a second world room
		/// has its own tab, whose tap shows that room's remarks.
		/// </summary>
		[Fact]
		public void ChatDeletesTheOwnRemarkAndSwitchesRoomsByTheirTabs()
		{
			ServerFixture.WithData("chat/get_new_chat_info.json", answer =>
			{
				answer["group_info_list"].Add(LitJson.JsonMapper.ToObject("{\"identifier_id\": 2, \"name\": \"Trade\", \"disp_group_type\": 5, \"can_shout\": true, \"remain_remark_num\": 10}"));
				var own = LitJson.JsonMapper.ToObject(answer["chat_info_list"][0].ToJson());
				own["remark_id"] = 4;
				own["remark_user_id"] = 2;
				own["remark_user_name"] = "Player";
				own["message"] = "Mine";
				answer["chat_info_list"].Add(own);
				var trade = LitJson.JsonMapper.ToObject(answer["chat_info_list"][0].ToJson());
				trade["remark_id"] = 5;
				trade["group_identifier_id"] = 2;
				trade["message"] = "Selling swords";
				answer["chat_info_list"].Add(trade);
			}, () =>
			{
				server.LoginToCity();
				server.Run("tap chatButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/get_new_chat_info.php", "\"acquisition_num\":20"), 20));
				server.Run("tap changeTabGroupButton");
				server.Run("tap worldGroupButton");
				Assert.Contains("Mine", EngineHost.Screen());
				Assert.DoesNotContain("Selling swords", EngineHost.Screen());
				server.Run("tap deleteButton");
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/delete_chat_remark.php", "\"remark_id\":4,\"group_identifier_id\":1"), 20));
				Assert.DoesNotContain("Mine", EngineHost.Screen());

				Assert.Contains("nameLabel \"Trade\"", EngineHost.Screen());
				server.Run("tap ChatTabBtn(Clone)#2");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("Selling swords"), 20), EngineHost.Screen());
				Assert.DoesNotContain("Hello", EngineHost.Screen());
			});
		}

		/// <summary>
		/// The remaining world remarks are the answer's: after one that leaves none, the next is refused without a request.
		/// The panel's close button closes the chat through the footer, so the footer's chat button opens it again.
		/// </summary>
		[Fact]
		public void WorldRemarksLeftComeFromTheAnswerAndTheClosedChatOpensAgain()
		{
			ServerFixture.WithData("chat/say_chat_remark.json", answer => answer["remain_remark_num"] = 0, () =>
			{
				server.LoginToCity();
				server.Run("tap chatButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/get_new_chat_info.php", "\"acquisition_num\":20"), 20));
				server.Run("tap changeTabGroupButton");
				server.Run("tap worldGroupButton");
				server.Run("type chatPanelPrefab(Clone)/input hi there");
				server.Run("tap speakButton");
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/say_chat_remark.php", "hi there"), 20));
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("chatPanelPrefab(Clone)/input").GetComponent<UIInput>().value == "", 20));

				server.Run("type chatPanelPrefab(Clone)/input again");
				server.Run("tap speakButton");
				Assert.Contains("WorldChatRemarkErrorDialogMessage", EngineHost.Screen());
				Assert.False(Asked(server, "/chat/say_chat_remark.php", "again"));
				server.Run("tap CommonDialog (Prefab)/centerButton");
				server.Run("type chatPanelPrefab(Clone)/input ");

				server.Run("tap chatPanelPrefab(Clone)/closeButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("chatPanelPrefab(Clone)") == null, 20), EngineHost.Screen());
				lock (server.Requests) server.Requests.Clear();
				server.Run("tap chatButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("chatPanelPrefab(Clone)") != null && Asked(server, "/chat/get_new_chat_info.php", "\"acquisition_num\":20"), 20));
			});
		}

		/// <summary>
		/// In the alliance's room of a leader: an empty remark is warned of, a shout is said only once confirmed; with the
		/// hour's shouts used up, the barred shout button's tap tells why.
		/// </summary>
		[Fact]
		public void ChatWarnsOfAnEmptyRemarkConfirmsAShoutAndTellsWhyAShoutIsBarred()
		{
			var login = ServerFixture.Data("admin_tools/force_login.json");
			var sync = ServerFixture.Data("startup/synchronize.json");
			login["login_user_info"]["alliance_post_type"] = 1;
			sync["login_user_info"]["alliance_post_type"] = 1;
			var chat = ServerFixture.Data("chat/get_new_chat_info.json");
			chat["group_info_list"].AsArray().Add(JsonNode.Parse("{\"identifier_id\":3,\"name\":\"Knights\",\"disp_group_type\":0,\"can_shout\":true}"));
			var said = ServerFixture.Data("chat/say_chat_remark.json");
			said["shout_condition_info"]["shouted_count_an_hour"] = 99;
			// the hours that bar a shout, set away from the server's clock (the shipped 02:00 to 05:00 would bar it then)
			var masters = ServerFixture.Data("master/small_masters.json");
			int quiet = System.DateTime.Now.Hour < 12 ? 18 : 6;
			masters["small_masters"]["chat_setting_master"]["can_not_shout_start_time"] = quiet + ":00";
			masters["small_masters"]["chat_setting_master"]["can_not_shout_end_time"] = (quiet + 1) + ":00";
			ServerFixture.WithData(() =>
			{
				server.LoginToCity();
				server.Run("tap chatButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("nameLabel \"Knights\""), 20), EngineHost.Screen());
				server.Run("tap speakButton");
				Assert.Contains("コメントを入力してください", EngineHost.Screen());
				server.Run("tap CommonDialog (Prefab)/centerButton");

				server.Run("tap shoutButton");
				server.Run("type chatPanelPrefab(Clone)/input to arms");
				server.Run("tap speakButton");
				Assert.Contains("ChatShoutConfirmMessage", EngineHost.Screen());
				Assert.False(server.Asked("/chat/say_chat_remark.php"));
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/say_chat_remark.php", "\"group_identifier_id\":3,\"message\":\"to arms\",\"acquisition_num\":20,\"shout\":true"), 20));

				Assert.True(ServerFixture.Wait(() => EngineHost.Find("disabledButtonIcon") != null, 20), EngineHost.Screen());
				server.Run("tap disabledButtonIcon");
				Assert.Contains(TermDefinition.Instance.ChatNotShoutReasonCount, EngineHost.Screen());
			}, ("admin_tools/force_login.json", login), ("startup/synchronize.json", sync), ("chat/get_new_chat_info.json", chat), ("chat/say_chat_remark.json", said), ("master/small_masters.json", masters));
		}

		/// <summary>
		/// A friendly alliance's chat opened from the alliance page (its link): the chat's close brings the page of friendly
		/// alliances.
		/// </summary>
		[Fact]
		public void FriendlyAllianceChatOpenedFromTheAlliancePageClosesToTheFriendlyAllianceList()
		{
			server.LoginToCity();
			Footer("Alliance");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("alliance/index.php?TSSID=session-2"), 20));
			server.Run("open /alliance/index.php?open_friendly_alliance_chat=1");
			Assert.True(ServerFixture.Wait(() => EngineHost.Find("chatPanelPrefab(Clone)") != null, 20), EngineHost.Screen());
			server.Run("tap chatPanelPrefab(Clone)/closeButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("alliance/friendly_alliance_list.php?TSSID=session-2"), 20), EngineHost.Screen());
		}

		/// <summary>
		/// A player's link on the alliance page (whose scene stops the tasks) opens the profile over it, loaded from the
		/// server; closing it shows the page again, with the tasks stopped again.
		/// </summary>
		[Fact]
		public void ProfileLinkOnTheAlliancePageOpensTheProfileOverIt()
		{
			server.LoginToCity();
			Footer("Alliance");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("alliance/index.php?TSSID=session-2"), 20));
			server.Run("open http://127.0.0.1:" + server.Port + "/profile/user.php?id=3");
			Assert.True(ServerFixture.Wait(() => Asked(server, "/profile/get_user_profile.php", "\"user_id\":3") && EngineHost.Screen().Contains("playerNameLabel \"Player\""), 20), EngineHost.Screen());
			server.Run("tap ProfileView(Clone)/closeButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("alliance/index.php?TSSID=session-2"), 20), EngineHost.Screen());
			Assert.True(Solleren.TSS.Models.GameModel.Current.Scheduler.IsSuspend);
		}

		/// <summary>Opens the mail page and, over it, the profile of the player its link names (Neighbor, id 3).</summary>
		void OpenNeighborsProfileOverTheMail()
		{
			server.LoginToCity();
			server.Run("tap mailButtonPrefab(Clone)");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Mail" && EngineHost.Screen().Contains("mail/inbox.php?TSSID=session-2"), 30));
			server.Run("open /profile/user.php?id=3");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("playerNameLabel \"Neighbor\""), 20), EngineHost.Screen());
		}

		/// <summary>Another player's profile invites them to the private chat room picked (the second); the invitation's end is shown.</summary>
		[Fact]
		public void ProfileInvitesThePlayerToThePrivateChatRoomPicked()
		{
			var profile = ServerFixture.Data("profile/get_user_profile.json");
			profile["user"] = JsonNode.Parse("{\"user_id\":3,\"user_name\":\"Neighbor\"}");
			var chat = ServerFixture.Data("chat/get_new_chat_info.json");
			foreach (var room in new[] { "{\"identifier_id\":7,\"name\":\"Friends\",\"disp_group_type\":7,\"can_shout\":false}", "{\"identifier_id\":8,\"name\":\"Guild pals\",\"disp_group_type\":7,\"can_shout\":false}" })
				chat["group_info_list"].AsArray().Add(JsonNode.Parse(room));
			ServerFixture.WithData(() =>
			{
				OpenNeighborsProfileOverTheMail();
				server.Run("tap privateChatButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("itemName \"Guild pals\""), 20), EngineHost.Screen());
				server.Run("tap itemSelectionListItemPrefab(Clone)#2");
				server.Run("tap acceptButton");
				Assert.Contains("PrivateChatInviteUserConfirmMessage Neighbor Guild pals", EngineHost.Screen());
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/invite_private_chat_member.php", "{\"group_identifier_id\":8,\"user_id\":3}")
					&& EngineHost.Screen().Contains("PrivateChatInviteUserEndMessage"), 20), EngineHost.Screen());
			}, ("profile/get_user_profile.json", profile), ("chat/get_new_chat_info.json", chat));
		}

		/// <summary>
		/// A leader looks at a member's bases from the member's profile: a base the server gives no authority over is
		/// refused with the reason, and no map opens.
		/// </summary>
		[Fact]
		public void AllianceMembersBaseWithoutBrowseAuthorityIsRefused()
		{
			var login = ServerFixture.Data("admin_tools/force_login.json");
			var sync = ServerFixture.Data("startup/synchronize.json");
			foreach (var info in new[] { login, sync })
			{
				info["login_user_info"]["alliance"] = JsonNode.Parse("{\"alliance_id\":5,\"alliance_name\":\"Knights\"}");
				info["login_user_info"]["alliance_post_type"] = 1;
			}
			var profile = ServerFixture.Data("profile/get_user_profile.json");
			profile["user"] = JsonNode.Parse("{\"user_id\":3,\"user_name\":\"Neighbor\"}");
			profile["alliance"] = JsonNode.Parse("{\"alliance_id\":5,\"alliance_name\":\"Knights\"}");
			var bases = ServerFixture.Data("profile/get_alliance_member_village_info.json");
			bases["village_list"] = JsonNode.Parse("[{\"village_id\":21,\"village_name\":\"Outpost\",\"village_x\":12,\"village_y\":14},{\"village_id\":22,\"village_name\":\"Harbor\",\"village_x\":3,\"village_y\":7}]");
			ServerFixture.WithData(() =>
			{
				OpenNeighborsProfileOverTheMail();
				server.Run("tap showAllAllianceVillageButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("villageNameLabel \"Harbor(3,7)\""), 20), EngineHost.Screen());
				server.Run("tap moveButton#2");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/profile/check_browse_village_authority.php", "{\"target_user_id\":3,\"target_village_id\":22}")
					&& EngineHost.Screen().Contains("HaveNoBrowseAuthority"), 20), EngineHost.Screen());
				Assert.Equal("Mail", EngineHost.CurrentScene);
			}, ("admin_tools/force_login.json", login), ("startup/synchronize.json", sync), ("profile/get_user_profile.json", profile),
				("profile/get_alliance_member_village_info.json", bases));
		}

		[Fact]
		public void ChatUpdateKeepsTheTabsRemarks()
		{
			server.LoginToCity();
			server.Run("tap chatButton");
			Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/get_new_chat_info.php", "\"acquisition_num\":20"), 20));
			server.Run("tap changeTabGroupButton");
			server.Run("tap worldGroupButton");

			// the update reads the tab again and marks its remarks read: the remark's new mark goes, the remark stays
			server.Run("tap updateButton");
			Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/get_chat_info.php", "\"group_identifier_id\":1"), 20));
			server.Run("wait 30");
			Assert.Contains("Hello", EngineHost.Screen());
		}

		/// <summary>The tab's list pulled past its end asks for the remarks older than its last (oldest) one, and shows them.</summary>
		[Fact]
		public void ChatListPulledPastItsEndLoadsOlderRemarks()
		{
			server.LoginToCity();
			server.Run("tap chatButton");
			Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/get_new_chat_info.php", "\"acquisition_num\":20"), 20));
			server.Run("tap changeTabGroupButton");
			server.Run("tap worldGroupButton");
			// the second after an answer in which the chat asks nothing again
			server.Run("wait 40");
			Assert.DoesNotContain("Welcome to the world", EngineHost.Screen());
			server.Run("drag ChatMessage2017-04-011159000000000003 568,500");
			Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/get_chat_info.php", "\"starting_remark_id\":3,\"direction_type\":1")
				&& EngineHost.Screen().Contains("Welcome to the world"), 20), EngineHost.Screen());
		}

		[Fact]
		public void DungeonListAndAllianceInfoComeFromTheServer()
		{
			OpenCave();

			server.Run("tap allianceDungeonStatusButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "DungeonAllianceInfo", 30));
			Assert.True(ServerFixture.Wait(() => server.Asked("/dungeon/get_alliance_member_dungeon_status_list.php"), 20));
		}

		[Fact]
		public void AllianceRankingMailAndReportOpenTheirPages()
		{
			server.LoginToCity();
			Footer("Alliance");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("alliance/index.php?TSSID=session-2"), 20));
			Footer("Ranking");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("ranking/index?TSSID=session-2"), 20));

			// mail and battle reports open from the City's new-info buttons
			Footer("City");
			server.Run("tap mailButtonPrefab(Clone)");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Mail" && EngineHost.Screen().Contains("mail/inbox.php?TSSID=session-2"), 30));
			Footer("City");
			server.Run("tap reportButtonPrefab(Clone)");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Report" && EngineHost.Screen().Contains("report/list?TSSID=session-2"), 30));
		}

		[Fact]
		public void DuelRankingButtonOpensTheDuelRanking()
		{
			server.LoginToCity();
			Footer("Duel");
			server.Run("tap rankingButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Ranking" && EngineHost.Screen().Contains("ranking/pvp?TSSID=session-2"), 30), "scene " + EngineHost.CurrentScene);
		}

		/// <summary>Logs in, opens the Cave, picks its first hunt time and waits for the unit panel.</summary>
		void OpenDungeonUnitPanel()
		{
			OpenCave();
			server.Run("tap huntButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("selectButtons0 [UIButton: 30 min]"), 20));
			server.Run("tap selectButtons0");
			// the unit panel shows the dungeon unit's front card, read from the dungeon's own card list
			Assert.True(ServerFixture.Wait(() => server.Asked("/dungeon/get_dungeon_card_character.php") && EngineHost.Screen().Contains("combatPowerTextSprite \"[#24162A]100\""), 20));
		}

		[Fact]
		public void DungeonHuntSendsTheChosenTimeAndUnit()
		{
			OpenDungeonUnitPanel();
			// the hunt is sent only once the player accepts the confirmation
			server.Run("tap DungeonUnitSelectionPanel (Prefab)/huntButton");
			Assert.False(server.Asked("/dungeon/hunt.php"));
			server.Run("tap CommonDialog (Prefab)/rightButton");
			Assert.True(ServerFixture.Wait(() => Asked(server, "/dungeon/hunt.php", "\"dungeon_id\":1,\"unit_id\":1,\"hunt_time_id\":1"), 20));
		}

		/// <summary>Sends the Cave's hunt (30 min, the unit panel's unit) and waits for its queue in the Cave's status.</summary>
		void HuntTheCave()
		{
			OpenDungeonUnitPanel();
			server.Run("tap DungeonUnitSelectionPanel (Prefab)/huntButton");
			server.Run("tap CommonDialog (Prefab)/rightButton");
			Assert.True(ServerFixture.Wait(() => server.Asked("/dungeon/hunt.php") && EngineHost.Find("cancelHuntButton") != null, 20), EngineHost.Screen());
		}

		[Fact]
		public void DungeonHuntIsCancelledAndTheDungeonsAreReadAgain()
		{
			HuntTheCave();
			int reads = 0;
			lock (server.Requests) reads = server.Requests.Count(r => r.StartsWith("POST /dungeon/get_dungeon.php"));
			server.Run("tap cancelHuntButton");
			server.Run("tap CommonDialog (Prefab)/rightButton");

			Assert.True(ServerFixture.Wait(() => Asked(server, "/dungeon/cancel.php", "{\"queue_id\":1}"), 20));
			// the scene is read again once the clocks' difference (none: the server's clock is this one's) and a second have passed
			Assert.True(ServerFixture.Wait(() => { lock (server.Requests) return server.Requests.Count(r => r.StartsWith("POST /dungeon/get_dungeon.php")) > reads; }, 10));
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Dungeon" && EngineHost.Find("cancelHuntButton") == null, 20));
		}

		[Fact]
		public void DungeonTimeReductionAsksForTheCpThatANewPlayerLacks()
		{
			HuntTheCave();
			server.Run("tap reduceTimeButton");
			// the time reduction item's price (50 CP) against the player's 0
			Assert.Contains("NotEnoughCPWannaBuyCP", EngineHost.Screen());
			Assert.False(server.Asked("/dungeon/reduce_time.php"));
			// the window (over the dungeon's screen) stops a tap on the hunt's cancel behind it until it is closed
			server.Run("tap cancelHuntButton");
			Assert.Null(EngineHost.Find("CommonDialog (Prefab)"));
			server.Run("tap ShopNotEnoughCPPopupWindow (Prefab)/closeButton");
			server.Run("tap cancelHuntButton");
			Assert.Contains("CommonDialog (Prefab)", EngineHost.Screen());
		}

		[Fact]
		public void AreaDungeonOpensOnItsFloorAndListsTheFloors()
		{
			server.LoginToCity();
			Footer("Dungeon");
			// the area dungeon's banner comes first and is selected: its hunt opens its own scene
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("nameLabel \"Labyrinth\""), 20));
			server.Run("tap huntButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "AreaDungeon" && EngineHost.Screen().Contains("huntableAreaLabel"), 30), "scene " + EngineHost.CurrentScene);
			Assert.True(Asked(server, "/dungeon/get_dungeon_floor.php", "{\"dungeon_id\":2,\"floor_number\":1}") && Asked(server, "/dungeon/get_dungeon_area.php", "{\"dungeon_id\":2,\"floor_number\":1}"));
			Assert.Contains("gaugeLabel \"0/3\"", EngineHost.Screen());

			// the floor button's first tap shows its hint (closed after a confirmation); the next opens the floors
			server.Run("tap sideButtonFloor");
			server.Run("tap closeButton0");
			server.Run("tap CommonDialog (Prefab)/rightButton");
			server.Run("tap sideButtonFloor");
			Assert.True(ServerFixture.Wait(() => server.Asked("/dungeon/get_dungeon_floor_outlines.php") && EngineHost.Screen().Contains("floorNameLabel \"Floor 1\""), 20), EngineHost.Screen());
			Assert.Contains("currentFloorLabel \"1/3\"", EngineHost.Screen());
		}

		/// <summary>The area dungeon entered again from the dungeons' list opens on the floor that the list's new answer names, not on the one left.</summary>
		[Fact]
		public void AreaDungeonEnteredAgainOpensOnTheServersCurrentFloor()
		{
			server.LoginToCity();
			Footer("Dungeon");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("nameLabel \"Labyrinth\""), 20));
			server.Run("tap huntButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "AreaDungeon" && EngineHost.Screen().Contains("huntableAreaLabel"), 30), "scene " + EngineHost.CurrentScene);
			ServerFixture.WithData("dungeon/get_dungeon.json", answer =>
			{
				answer["area_dungeon"][0]["floor_count"] = 2;
				answer["area_dungeon"][0]["current_floor"] = 2;
			}, () =>
			{
				Footer("Dungeon");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("nameLabel \"Labyrinth\""), 20));
				server.Run("tap huntButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "AreaDungeon" && EngineHost.Screen().Contains("huntableAreaLabel"), 30), "scene " + EngineHost.CurrentScene);
				Assert.True(Asked(server, "/dungeon/get_dungeon_floor.php", "{\"dungeon_id\":2,\"floor_number\":2}"));
			});
		}

		[Fact]
		public void DungeonDeckOpensFromTheUnitPanelAndReturns()
		{
			OpenDungeonUnitPanel();
			server.Run("tap changeCardSceneButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "DungeonDeck" && EngineHost.Screen().Contains("exitButton [UIButton: Done]"), 30), "scene " + EngineHost.CurrentScene);
			// the dungeon sets no cost or servant limit: the unit shows its combat power alone
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("Header \"TotalCombatPower\""), 10), EngineHost.Screen());
			Assert.DoesNotContain("Header \"Servant\"", EngineHost.Screen());
			server.Run("tap exitButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Dungeon", 30), "scene " + EngineHost.CurrentScene);
		}

		[Fact]
		public void DungeonRewardsOpenTheDungeonsRewardPage()
		{
			OpenCave();
			server.Run("tap rewardListButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "DungeonRewards" && EngineHost.Screen().Contains("dungeon/limited_info?TSSID=session-2&id=1"), 30), "scene " + EngineHost.CurrentScene);
		}

		/// <summary>The profile's trophies: the count of each rank the server gives (first and third) on its rank's label.</summary>
		[Fact]
		public void ProfileShowsTheTrophiesOfEachRank()
		{
			ServerFixture.WithData("profile/get_user_profile.json", profile => profile["trophys"] = LitJson.JsonMapper.ToObject("[{\"rank\": 1, \"amount\": 2}, {\"rank\": 3, \"amount\": 1}]"), () =>
			{
				server.LoginToCity();
				server.Run("tap ProfileButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Profile" && EngineHost.Screen().Contains("trophyHeaderLabel"), 30), "scene " + EngineHost.CurrentScene);
				string screen = EngineHost.Screen();
				Assert.Contains("trophyLabels0 \"2\"", screen);
				Assert.Contains("trophyLabels1 \"\"", screen);
				Assert.Contains("trophyLabels2 \"1\"", screen);
			});
		}

		[Fact]
		public void ProfileShowsTheServersProfileAndOpensTheBlackListWhereADeclinedDeleteKeepsTheMember()
		{
			var blackList = ServerFixture.Data("profile/get_black_list.json");
			blackList["black_list"] = JsonNode.Parse("[{\"user_id\":5,\"user_name\":\"Rival\"},{\"user_id\":6,\"user_name\":\"Troll\"}]");
			ServerFixture.WithData(() =>
			{
				server.LoginToCity();
				server.Run("tap ProfileButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Profile" && EngineHost.Screen().Contains("playerNameLabel \"Player\""), 30), "scene " + EngineHost.CurrentScene);
				Assert.True(Asked(server, "/profile/get_user_profile.php", "\"user_id\":2") && server.Asked("/profile/get_black_list.php"));
				Assert.Contains("populationLabel \"100\"", EngineHost.Screen());
				server.Run("tap manageBlackListButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "BlackList" && EngineHost.Screen().Contains("blackListMemberMaxLabel \"10\""), 30), "scene " + EngineHost.CurrentScene);
				Assert.Contains("memberListCountLabel \"2\"", EngineHost.Screen());

				// the delete is confirmed first; declined, nothing is sent and the screen takes taps again
				server.Run("tap deleteButton");
				Assert.Contains("[#FF3C3C]Rival[#24162A]", EngineHost.Screen());
				server.Run("tap CommonDialog (Prefab)/leftButton");
				Assert.Null(EngineHost.Find("UnityModal(Clone)"));
				Assert.False(server.Asked("/profile/delete_black_list.php"));
				server.Run("tap backButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Profile", 30), "scene " + EngineHost.CurrentScene);
			}, ("profile/get_black_list.json", blackList));
		}

		[Fact]
		public void PossessionItemsOfANewPlayerShowThatThereAreNone()
		{
			server.LoginToCity();
			server.Run("tap ProfileButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Profile" && EngineHost.Find("showPossessionsButton") != null, 30), "scene " + EngineHost.CurrentScene);
			server.Run("tap showPossessionsButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "PossessionItem" && EngineHost.Screen().Contains("noDataCautionLabel \"PossessionItemNoDataCautionText\""), 30), "scene " + EngineHost.CurrentScene);
			Assert.True(Asked(server, "/item/get_possesion_item.php", "{\"user_id\":2}"));
		}

		/// <summary>Items held: the gold bonus has a use button, the dungeon time reduction only its Go to; each Go to names its own scene.</summary>
		[Fact]
		public void PossessionItemsGoToTheirOwnScenes()
		{
			ServerFixture.WithData("item/get_possesion_item.json", held => held["coupon_item_id_list"] = LitJson.JsonMapper.ToObject("[3, 40]"), () =>
			{
				server.LoginToCity();
				server.Run("tap ProfileButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Profile" && EngineHost.Find("showPossessionsButton") != null, 30), "scene " + EngineHost.CurrentScene);
				server.Run("tap showPossessionsButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "PossessionItem" && EngineHost.Find("goToSceneButton#2") != null, 30), EngineHost.Screen());
				Assert.Contains("label \"GoTo Shop\"", EngineHost.Screen());
				Assert.Contains("label \"GoTo Dungeon\"", EngineHost.Screen());
				Assert.Null(EngineHost.Find("useItemButton#2"));
				server.Run("tap goToSceneButton#2");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("Dungeon"), 30), "scene " + EngineHost.CurrentScene);
			});
		}

		[Fact]
		public void AllianceRecruitmentProfileOpensFromTheAlliancePageAndIsSavedShown()
		{
			server.LoginToCity();
			Footer("Alliance");
			server.Run("open " + "http://127.0.0.1:" + server.Port + "/alliance/manage.php?hook=1&change_scene=RecommendedAllianceProfile");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "RecommendedAllianceProfile" && EngineHost.Screen().Contains("selectedMoodNameLabel \"Friendly\""), 30), "scene " + EngineHost.CurrentScene);
			// showing the profile is confirmed, then saved with the change button (confirmed again)
			server.Run("tap displayButton");
			server.Run("tap CommonDialog (Prefab)/rightButton");
			server.Run("tap changeButton");
			server.Run("tap CommonDialog (Prefab)/rightButton");
			Assert.True(ServerFixture.Wait(() => Asked(server, "/alliance/set_recommended_alliance_profile.php", "\"is_show\":true"), 20));
		}

		static string Member(int id, string name, int post)
		{
			return "{\"user\":{\"user_id\":" + id + ",\"user_name\":\"" + name + "\"},\"home_x\":" + (8 + id) + ",\"home_y\":10,\"join_group\":" + (post == 1 ? "true" : "false")
				+ ",\"alliance_post_type\":" + post + ",\"login_status\":0}";
		}

		[Fact]
		public void AllianceLeaderCreatesAGroupChatWithTheSelectedMembers()
		{
			// the player leads an alliance (Knights) of three
			var login = ServerFixture.Data("admin_tools/force_login.json");
			var sync = ServerFixture.Data("startup/synchronize.json");
			login["login_user_info"]["alliance_post_type"] = 1;
			sync["login_user_info"]["alliance_post_type"] = 1;
			var chat = ServerFixture.Data("chat/get_new_chat_info.json");
			chat["group_info_list"].AsArray().Add(JsonNode.Parse("{\"identifier_id\":3,\"name\":\"Knights\",\"disp_group_type\":0,\"can_shout\":false}"));
			string members = "[" + Member(2, "Player", 1) + "," + Member(3, "Neighbor", 0) + "," + Member(4, "Archer", 0) + "]";
			var list = ServerFixture.Data("chat/get_group_chat_member_list.json");
			list["member_list"] = JsonNode.Parse(members);
			var created = ServerFixture.Data("chat/create_group_chat.json");
			created["group_chat_info"] = JsonNode.Parse("{\"group_info\":{\"identifier_id\":4,\"name\":\"Raid\",\"disp_group_type\":3,\"can_shout\":false},\"brief\":\"Raid plans\",\"create_user_id\":2,\"member_list\":"
				+ members.Replace("\"join_group\":false", "\"join_group\":true") + "}");
			ServerFixture.WithData(() =>
			{
				server.LoginToCity();
				server.Run("tap chatButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/get_new_chat_info.php", "\"acquisition_num\":20") && EngineHost.Find("addGroupButton") != null, 20));
				server.Run("tap addGroupButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("userNameLabel \"[000000]Archer\""), 20), EngineHost.Screen());

				// a group needs a name
				server.Run("tap saveButton");
				Assert.Contains("GroupChatSendEmptyWarningGroupName", EngineHost.Screen());
				server.Run("tap CommonDialog (Prefab)/centerButton");

				server.Run("tap deselectAllButton");
				server.Run("tap selectAllButton");
				server.Run("type GroupChatTabBtn(Clone) Raid");
				server.Run("type inputGroupDetail Raid plans");
				server.Run("tap saveButton");
				Assert.Contains("GroupChatCreateConfirmText Raid", EngineHost.Screen());
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/create_group_chat.php", "\"name\":\"Raid\""), 20));
				Assert.True(Asked(server, "/chat/create_group_chat.php", "\"user_name\":\"Neighbor\"},\"home_x\":11,\"home_y\":10,\"join_group\":true")
					&& Asked(server, "/chat/create_group_chat.php", "\"user_name\":\"Archer\"},\"home_x\":12,\"home_y\":10,\"join_group\":true"));
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("GroupChatCreateEndConfirmText Raid"), 20));
			}, ("admin_tools/force_login.json", login), ("startup/synchronize.json", sync), ("chat/get_new_chat_info.json", chat),
				("chat/get_group_chat_member_list.json", list), ("chat/create_group_chat.json", created));
		}

		/// <summary>
		/// A new player's private chat tab has no chat (a caution, nothing to speak in); its add button makes a private chat
		/// with a player found by name.
		/// </summary>
		[Fact]
		public void PrivateChatIsMadeFromTheEmptyPrivateTabWithAPlayerFoundByName()
		{
			var found = ServerFixture.Data("chat/search_user_by_name.json");
			found["user_info"] = JsonNode.Parse(Member(3, "Neighbor", 0));
			var created = ServerFixture.Data("chat/create_group_chat.json");
			created["group_chat_info"] = JsonNode.Parse("{\"group_info\":{\"identifier_id\":9,\"name\":\"Pals\",\"disp_group_type\":7,\"can_shout\":false},\"brief\":\"Just us\",\"create_user_id\":2,\"member_list\":["
				+ Member(2, "Player", 1) + "," + Member(3, "Neighbor", 0) + "]}");
			ServerFixture.WithData(() =>
			{
				server.LoginToCity();
				server.Run("tap chatButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/get_new_chat_info.php", "\"acquisition_num\":20"), 20));
				server.Run("tap changeTabGroupButton");
				server.Run("tap privateChatGroupButton");
				Assert.Contains("cautionLabel \"PrivateChatGroupNothing\"", EngineHost.Screen());
				Assert.Null(EngineHost.Find("speakButton"));

				server.Run("tap addGroupButton");
				server.Run("tap PrivateChatEditPanel(Clone)/searchButton");
				server.Run("type userNameInputField Neighbor");
				server.Run("tap executeButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/search_user_by_name.php", "{\"user_name\":\"Neighbor\"}") && EngineHost.Screen().Contains("userNameLabel \"[000000]Neighbor\""), 20), EngineHost.Screen());
				server.Run("type GroupChatTabBtn(Clone) Pals");
				server.Run("type inputGroupDetail Just us");
				server.Run("tap PrivateChatEditPanel(Clone)/saveButton");
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/create_group_chat.php", "\"name\":\"Pals\",\"disp_group_type\":7"), 20));
				Assert.True(Asked(server, "/chat/create_group_chat.php", "\"member_list\":[{\"user\":{\"user_id\":3,\"user_name\":\"Neighbor\"}"));
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("PrivateChatCreateEndConfirmText Pals"), 20), EngineHost.Screen());
			}, ("chat/search_user_by_name.json", found), ("chat/create_group_chat.json", created));
		}

		/// <summary>A remark in the alliance's tab (one without shouting) leaves the input there for the next remark.</summary>
		[Fact]
		public void AllianceTabKeepsItsInputAfterARemark()
		{
			var login = ServerFixture.Data("admin_tools/force_login.json");
			var sync = ServerFixture.Data("startup/synchronize.json");
			login["login_user_info"]["alliance_post_type"] = 3;
			sync["login_user_info"]["alliance_post_type"] = 3;
			var chat = ServerFixture.Data("chat/get_new_chat_info.json");
			chat["group_info_list"].AsArray().Add(JsonNode.Parse("{\"identifier_id\":3,\"name\":\"Knights\",\"disp_group_type\":0,\"can_shout\":false}"));
			ServerFixture.WithData(() =>
			{
				server.LoginToCity();
				server.Run("tap chatButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/get_new_chat_info.php", "\"acquisition_num\":20") && EngineHost.Screen().Contains("nameLabel \"Knights\""), 20));
				server.Run("type chatPanelPrefab(Clone)/input for the king");
				server.Run("tap speakButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/say_chat_remark.php", "{\"group_identifier_id\":3,\"message\":\"for the king\""), 20));
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("chatPanelPrefab(Clone)/input").GetComponent<UIInput>().value == "", 20));
				server.Run("type chatPanelPrefab(Clone)/input again");
				server.Run("tap speakButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/say_chat_remark.php", "\"message\":\"again\""), 20));
			}, ("admin_tools/force_login.json", login), ("startup/synchronize.json", sync), ("chat/get_new_chat_info.json", chat));
		}

		/// <summary>The alliance page's hook opens the friendly alliances' chat on their tab; closing the chat shows their list.</summary>
		[Fact]
		public void FriendlyAllianceChatOpensFromTheAlliancePageAndItsListAfter()
		{
			ServerFixture.WithData("chat/get_new_chat_info.json", answer => answer["group_info_list"].Add(LitJson.JsonMapper.ToObject(
				"{\"identifier_id\": 10, \"name\": \"Owls & Knights\", \"disp_group_type\": 2, \"can_shout\": false}")), () =>
			{
				server.LoginToCity();
				Footer("Alliance");
				server.Run("open /alliance/index.php?open_friendly_alliance_chat=10");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("nameLabel \"Owls & Knights\""), 20), EngineHost.Screen());
				server.Run("tap chatPanelPrefab(Clone)/closeButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("alliance/friendly_alliance_list.php?TSSID=session-2"), 20), EngineHost.Screen());
			});
		}

		/// <summary>The rename dialog opens on its button; the name the player has is refused, a new one is sent once confirmed.</summary>
		[Fact]
		public void ProfileRenameRefusesTheSameNameAndSendsANewOne()
		{
			server.LoginToCity();
			server.Run("tap ProfileButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Profile" && EngineHost.Find("changeNameButton") != null, 30), "scene " + EngineHost.CurrentScene);
			Assert.Null(EngineHost.Find("okButton"));
			server.Run("tap changeNameButton");
			server.Run("tap okButton");
			Assert.Contains("IdenticalNameWarningMessage", EngineHost.Screen());
			server.Run("tap CommonDialog (Prefab)/centerButton");
			server.Run("type input Hero");
			server.Run("tap okButton");
			server.Run("tap CommonDialog (Prefab)/rightButton");
			Assert.True(ServerFixture.Wait(() => Asked(server, "/profile/change_user_name.php", "{\"name\":\"Hero\"}"), 20));
		}

		/// <summary>Another player's profile: its mail button opens the mail page over it, its alliance button that alliance's page.</summary>
		[Fact]
		public void AnotherPlayersProfileOpensAMailToThemAndTheirAlliancesPage()
		{
			ServerFixture.WithData("profile/get_user_profile.json", profile =>
			{
				profile["user"] = LitJson.JsonMapper.ToObject("{\"user_id\": 3, \"user_name\": \"Neighbor\"}");
				profile["alliance"] = LitJson.JsonMapper.ToObject("{\"alliance_id\": 8, \"alliance_name\": \"Owls\"}");
			}, () =>
			{
				server.LoginToCity();
				Footer("Alliance");
				server.Run("open /profile/user.php?id=3");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("playerNameLabel \"Neighbor\""), 20), EngineHost.Screen());
				server.Run("tap createMailButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("mail/create.php?TSSID=session-2"), 20), EngineHost.Screen());
				server.Run("tap WebViewClosePanel (Prefab)/closeButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("assingedAllianceButton") != null, 20), EngineHost.Screen());
				server.Run("tap assingedAllianceButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("alliance/index.php?TSSID=session-2&id=8"), 30), EngineHost.Screen());
			});
		}

		[Fact]
		public void BlackListUnblocksAPlayerOnceConfirmedAndIsReadAgain()
		{
			ServerFixture.WithData("profile/get_black_list.json", list => list["black_list"] = LitJson.JsonMapper.ToObject(
				"[{\"user_id\": 5, \"user_name\": \"Troll\"}, {\"user_id\": 6, \"user_name\": \"Spammer\"}]"), () =>
			{
				server.LoginToCity();
				server.Run("tap ProfileButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Profile" && EngineHost.Find("manageBlackListButton") != null, 30), "scene " + EngineHost.CurrentScene);
				server.Run("tap manageBlackListButton");
				// the list is in the names' order
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "BlackList" && EngineHost.Screen().Contains("playerNameLabel \"Troll\" (playerNameLabel#2)"), 30), EngineHost.Screen());
				server.Run("tap deleteButton#2");
				Assert.Contains("Troll", EngineHost.Screen().Split('\n').First(l => l.Contains("dialogText")));
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/profile/delete_black_list.php", "{\"user_id\":5}"), 20));
				int reads;
				lock (server.Requests) reads = server.Requests.Count(r => r.StartsWith("POST /profile/get_black_list.php"));
				server.Run("tap CommonDialog (Prefab)/centerButton");
				Assert.True(ServerFixture.Wait(() => { lock (server.Requests) return server.Requests.Count(r => r.StartsWith("POST /profile/get_black_list.php")) > reads; }, 20));
			});
		}

		/// <summary>Another player's profile adds them to the black list once confirmed and tells the result; on a full list an add is refused.</summary>
		[Fact]
		public void ProfileAddsToTheBlackListOnceConfirmedAndRefusesAFullList()
		{
			var profile = ServerFixture.Data("profile/get_user_profile.json");
			profile["user"] = JsonNode.Parse("{\"user_id\":3,\"user_name\":\"Neighbor\"}");
			profile["alliance"] = JsonNode.Parse("{\"alliance_id\":8,\"alliance_name\":\"Owls\"}");
			profile["black_list_max"] = 2;
			var list = ServerFixture.Data("profile/get_black_list.json");
			list["black_list"] = JsonNode.Parse("[{\"user_id\":5,\"user_name\":\"Troll\"}]");
			var full = list.DeepClone();
			full["black_list"].AsArray().Add(JsonNode.Parse("{\"user_id\":6,\"user_name\":\"Spammer\"}"));
			var read = profile.DeepClone();
			read["comment"] = "read again";
			ServerFixture.WithData(() =>
			{
				OpenNeighborsProfileOverTheMail();
				var term = TermDefinition.Instance;
				server.Run("tap addBlackListButton");
				Assert.Contains("Neighbor", EngineHost.Screen().Split('\n').First(l => l.Contains("dialogText")));
				Assert.False(server.Asked("/profile/add_black_list.php"));
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/profile/add_black_list.php", "{\"user_id\":3}") && EngineHost.Screen().Contains(term.AddedBlackListMessage), 20), EngineHost.Screen());
				ServerFixture.WithData(() =>
				{
					server.Run("tap CommonDialog (Prefab)/centerButton");
					// the profile read again (its comment shown after the list is taken) with a full list
					Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("commentText \"read again\""), 20), EngineHost.Screen());
					server.Run("tap addBlackListButton");
					Assert.Contains(term.OverBlackListMessage, EngineHost.Screen());
				}, ("profile/get_user_profile.json", read), ("profile/get_black_list.json", full));
				lock (server.Requests) Assert.Single(server.Requests, r => r.StartsWith("POST /profile/add_black_list.php"));
			}, ("profile/get_user_profile.json", profile), ("profile/get_black_list.json", list));
		}

		/// <summary>A time reduction coupon is used before CP: the confirmation counts the coupons, the result the ones left.</summary>
		[Fact]
		public void DungeonTimeReductionUsesACouponFirst()
		{
			ServerFixture.WithData("item/get_user_coupon.json", answer => answer["user_coupon"]["coupon_speed_dungeon"] = 2, () =>
			ServerFixture.WithData("dungeon/reduce_time.json", answer => answer["user_coupon"] = LitJson.JsonMapper.ToObject("{\"coupon_speed_dungeon\": 1}"), () =>
			{
				HuntTheCave();
				server.Run("tap reduceTimeButton");
				Assert.Contains("CurrentItemNumAndUsedItemNum 2 1", EngineHost.Screen());
				// the hunt's line: its time left before and after (15 minutes less), the reduction, then its completion times before and after
				var times = System.Text.RegularExpressions.Regex.Match(EngineHost.Screen(), "ReduceDungeonTimeQueueState Cave 1 (\\d+):(\\d+):(\\d+) (\\d+):(\\d+):(\\d+) -00:15:00 ([\\d/]+ [\\d:]+) ([\\d/]+ [\\d:]+)");
				System.Func<int, int> at = i => int.Parse(times.Groups[i].Value) * 3600 + int.Parse(times.Groups[i + 1].Value) * 60 + int.Parse(times.Groups[i + 2].Value);
				Assert.True(times.Success && at(1) - at(4) == 900 && System.DateTime.Parse(times.Groups[7].Value) - System.DateTime.Parse(times.Groups[8].Value) == System.TimeSpan.FromMinutes(15), EngineHost.Screen());
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/dungeon/reduce_time.php") && EngineHost.Screen().Contains("PossessionItemNumFormat 1"), 20), EngineHost.Screen());
			}));
		}

		/// <summary>A time reduction paid with CP (no coupon held): the result tells the CP before and after it.</summary>
		[Fact]
		public void DungeonTimeReductionPaidWithCpTellsTheCpLeft()
		{
			ServerFixture.WithData(() =>
			{
				HuntTheCave();
				server.Run("tap reduceTimeButton");
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/dungeon/reduce_time.php") && EngineHost.Screen().Contains("CurrentCP 50RightArrow0\""), 20), EngineHost.Screen());
			}, new[] { "admin_tools/force_login.json", "startup/synchronize.json", "info/check_new.json" }.Select(path =>
			{
				var answer = ServerFixture.Data(path);
				(answer["login_user_info"] ?? answer)["user_point"]["free_cp_this_world"] = 50;
				return (path, answer);
			}).ToArray());
		}

		/// <summary>Two finished hunts' reports: the first's button goes on to the next, whose button closes; each is marked read.</summary>
		[Fact]
		public void DungeonReportsAreShownOneAfterAnother()
		{
			string report = "{\"dungeon_report_id\": {0}, \"dungeon_type\": 1, \"dungeon_name\": \"Cave\", \"hunt_rate_before\": 1, \"hunt_rate_after\": 5, "
				+ "\"title_message\": \"\", \"reward_message\": \"\", \"success_type\": 1, \"is_reward_full\": false, \"reward\": [], \"character_grow\": [], \"is_goal\": false}";
			ServerFixture.WithData("dungeon/get_dungeon.json", answer =>
			{
				answer["dungeon_results"].Add(LitJson.JsonMapper.ToObject(report.Replace("{0}", "11")));
				// the second a goal with a next dungeon: each image shows its own dungeon's texture
				answer["dungeon_results"].Add(LitJson.JsonMapper.ToObject(report.Replace("{0}", "12").Replace("false}", "true, \"goal_reward\": [], \"next_dungeon_message\": \"Deep Cave\", \"next_dungeon_type\": [5]}")));
			}, () =>
			{
				server.LoginToCity();
				Footer("Dungeon");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("nextButton [UIButton: 次へ]"), 20), EngineHost.Screen());
				server.Run("tap nextButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/dungeon/delete_dungeon_report.php", "{\"dungeon_report_id\":11}") && EngineHost.Screen().Contains("nextButton [UIButton: 閉じる]"), 20), EngineHost.Screen());
				Assert.Equal("dungeonimage_01", EngineHost.Find("dungeonImage").GetComponent<Renderer>().sharedMaterial.mainTexture.name);
				Assert.Equal("dungeonimage_05", EngineHost.Find("nextDungeonImage").GetComponent<Renderer>().sharedMaterial.mainTexture.name);
				server.Run("tap nextButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/dungeon/delete_dungeon_report.php", "{\"dungeon_report_id\":12}"), 20));
			});
		}

		[Fact]
		public void AreaDungeonSearchStartsFromTheStartAreaAndIsCancelled()
		{
			server.LoginToCity();
			Footer("Dungeon");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("nameLabel \"Labyrinth\""), 20));
			server.Run("tap huntButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "AreaDungeon" && EngineHost.Screen().Contains("TroopsIsNotHunting"), 30), "scene " + EngineHost.CurrentScene);
			// the first tap shows the button's hint
			server.Run("tap sideButtonHunt");
			server.Run("tap closeButton0");
			server.Run("tap CommonDialog (Prefab)/rightButton");
			server.Run("tap sideButtonHunt");
			server.Run("tap huntButton");
			server.Run("tap CommonDialog (Prefab)/rightButton");
			Assert.True(ServerFixture.Wait(() => Asked(server, "/dungeon/hunt_area_dungeon.php", "{\"dungeon_id\":2,\"floor_number\":1,\"route_area_id_list\":[1],\"unit_id\":1}")
				&& EngineHost.Screen().Contains("TroopsIsHunting"), 20), EngineHost.Screen());
			server.Run("tap cancelButton");
			server.Run("tap CommonDialog (Prefab)/rightButton");
			Assert.True(ServerFixture.Wait(() => Asked(server, "/dungeon/cancel_area_dungeon.php", "{\"queue_id\":2}") && EngineHost.Screen().Contains("TroopsIsNotHunting"), 20), EngineHost.Screen());
		}

		/// <summary>An area search's time reduction uses a coupon held: the confirmation counts the coupons, the result the ones left.</summary>
		[Fact]
		public void AreaDungeonSearchTimeReductionUsesACouponHeld()
		{
			ServerFixture.WithData("item/get_user_coupon.json", answer => answer["user_coupon"]["coupon_speed_dungeon"] = 2, () =>
			ServerFixture.WithData("dungeon/reduce_time_area_dungeon_hunt.json", answer => answer["user_coupon"] = LitJson.JsonMapper.ToObject("{\"coupon_speed_dungeon\": 1}"), () =>
			{
				server.LoginToCity();
				Footer("Dungeon");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("nameLabel \"Labyrinth\""), 20));
				server.Run("tap huntButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "AreaDungeon" && EngineHost.Screen().Contains("TroopsIsNotHunting"), 30), "scene " + EngineHost.CurrentScene);
				// each side button's first tap shows its hint
				foreach (string button in new[] { "sideButtonHunt", "sideButtonBoost" })
				{
					server.Run("tap " + button);
					server.Run("tap closeButton0");
					server.Run("tap CommonDialog (Prefab)/rightButton");
				}
				server.Run("tap sideButtonHunt");
				server.Run("tap huntButton");
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("TroopsIsHunting"), 20), EngineHost.Screen());
				server.Run("tap sideButtonBoost");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("CurrentItemNumAndUsedItemNum 2 1"), 20), EngineHost.Screen());
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/dungeon/reduce_time_area_dungeon_hunt.php") && EngineHost.Screen().Contains("PossessionItemNumFormat 1"), 20), EngineHost.Screen());
			}));
		}

		/// <summary>
		/// The route button lets the floor's tiles make the search's route: a locked area is refused, the open one next to the
		/// selected start area is added, and the search goes along the route.
		/// </summary>
		[Fact]
		public void AreaDungeonSearchGoesAlongTheRouteOfTheTilesTapped()
		{
			ServerFixture.WithData("dungeon/get_dungeon_area.json", answer => answer["areas"][1]["lock_status"] = 1, () =>
			{
				server.LoginToCity();
				Footer("Dungeon");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("nameLabel \"Labyrinth\""), 20));
				server.Run("tap huntButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "AreaDungeon" && EngineHost.Screen().Contains("tilePrefab(Clone) (tilePrefab(Clone)#3)"), 30), "scene " + EngineHost.CurrentScene);
				foreach (string button in new[] { "sideButtonRoute", "sideButtonHunt" })
				{
					server.Run("tap " + button);
					server.Run("tap closeButton0");
					server.Run("tap CommonDialog (Prefab)/rightButton");
				}
				server.Run("tap sideButtonRoute");
				// the floor's tiles from the start: (0,0), (1,0), (2,0)
				server.Run("tap tilePrefab(Clone)#3");
				server.Run("tap tilePrefab(Clone)#2");
				server.Run("tap sideButtonHunt");
				server.Run("tap huntButton");
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/dungeon/hunt_area_dungeon.php", "\"route_area_id_list\":[2]"), 20), EngineHost.Screen());
			});
		}

		/// <summary>
		/// A finished area search's report opens its page (whose close shows the report again) and is marked read on closing; a
		/// dungeon entry quest that the page's synchronize brings shows the dungeon's tutorial when the hunt time panel closes.
		/// </summary>
		[Fact]
		public void AreaDungeonReportOpensItsPageAndIsMarkedReadOnClosing()
		{
			ServerFixture.WithData("dungeon/get_dungeon.json", answer => answer["area_dungeon_results"].Add(LitJson.JsonMapper.ToObject(
				"{\"dungeon_report_id\": 21, \"dungeon_report_detail_id\": 31, \"dungeon_type\": 2, \"dungeon_name\": \"Labyrinth\", \"area_name\": \"Area 2\", "
				+ "\"success_type\": 1, \"area_rewards\": [], \"floor_rewards\": [], \"character_grow\": [], \"next_area_message\": \"Area 3 opened\"}")), () =>
			{
				server.LoginToCity();
				Footer("Dungeon");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("goalMessage \"Area 2\"") && EngineHost.Find("closeFooterButton") != null, 20), EngineHost.Screen());
				server.Run("tap nextButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("report/detail.php?m=dungeon&id=31"), 20), EngineHost.Screen());
				// the page's synchronize brings the dungeon entry quest, which this scene's tutorial then shows
				ServerFixture.WithData("startup/synchronize.json", sync => sync["login_user_info"]["key_quest"] = LitJson.JsonMapper.ToObject("{\"quest_id\": 26, \"is_complete\": false, "
					+ "\"asset\": null, \"navigate_scene_name\": \"Dungeon\", \"key_quest\": {\"balloon_text\": [], \"quest_name\": \"Dungeon\", \"quest_conditions\": \"\", \"quest_reward\": []}}"), () =>
				{
					server.Run("open /report/detail.php?synchronize_flag=1");
					Assert.True(ServerFixture.Wait(() => Solleren.TSS.Models.GameModel.Current.User.IsActiveKeyQuest(Solleren.TSS.ViewModels.QuestID.DungeonEntry), 20));
				});
				server.Run("open /report/detail.php?close=true");
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("closeFooterButton") != null, 20), EngineHost.Screen());
				server.Run("tap closeFooterButton");
				Assert.True(ServerFixture.Wait(() => Asked(server, "/dungeon/delete_dungeon_report.php", "{\"dungeon_report_id\":21}"), 20));
				server.Run("tap button#2");
				server.Run("tap huntButton");
				server.Run("tap closeButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("balloonText \"TutorialDungeonEntrySearchBalloonMessage\""), 20), EngineHost.Screen());
			});
		}

		/// <summary>A battle report's link on the report list plays the battle; the result's close opens the report's page.</summary>
		[Fact]
		public void BattleReportPlaysAndOpensItsDetail()
		{
			server.LoginToCity();
			server.Run("tap reportButtonPrefab(Clone)");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Report" && EngineHost.Screen().Contains("report/list?TSSID=session-2"), 30));
			server.Run("open /report/list?open_battle_report_id=1");
			Assert.True(ServerFixture.Wait(() => Asked(server, "/battle/get_report.php", "{\"report_id\":1}") && EngineHost.Find("battlePlaybackResultPanelPrefab (Prefab)/closeButton") != null, 30), EngineHost.Screen());
			server.Run("tap battlePlaybackResultPanelPrefab (Prefab)/closeButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("report/detail?TSSID=session-2&id=1"), 30), EngineHost.Screen());
		}
	}
}
