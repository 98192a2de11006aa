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
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == scene && !EZGUI.UIManager.InputLocked(), 30), "scene " + EngineHost.CurrentScene);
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

			// a world remark is sent only after the player confirms the remaining count
			server.Run("type chatPanelPrefab(Clone)/input hi there");
			server.Run("tap speakButton");
			Assert.False(server.Asked("/chat/say_chat_remark.php"));
			server.Run("tap CommonDialog (Prefab)/rightButton");
			Assert.True(ServerFixture.Wait(() => Asked(server, "/chat/say_chat_remark.php", "\"group_identifier_id\":1,\"message\":\"hi there\""), 20));
			Assert.True(ServerFixture.Wait(() => EngineHost.Find("chatPanelPrefab(Clone)/input").GetComponent<UIInput>().value == "", 20));
		}

		[Fact]
		public void DungeonListAndAllianceInfoComeFromTheServer()
		{
			server.LoginToCity();
			Footer("Dungeon");
			Assert.True(ServerFixture.Wait(() => server.Asked("/dungeon/get_dungeon.php") && EngineHost.Screen().Contains("\"Cave\""), 20));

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

		/// <summary>Logs in, opens the dungeons, picks the first dungeon's first hunt time and waits for the unit panel.</summary>
		void OpenDungeonUnitPanel()
		{
			server.LoginToCity();
			Footer("Dungeon");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("\"Cave\""), 20));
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

		[Fact]
		public void DungeonDeckOpensFromTheUnitPanelAndReturns()
		{
			OpenDungeonUnitPanel();
			server.Run("tap changeCardSceneButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "DungeonDeck" && EngineHost.Screen().Contains("exitButton [UIButton: Done]"), 30), "scene " + EngineHost.CurrentScene);
			server.Run("tap exitButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Dungeon", 30), "scene " + EngineHost.CurrentScene);
		}

		[Fact]
		public void DungeonRewardsOpenTheDungeonsRewardPage()
		{
			server.LoginToCity();
			Footer("Dungeon");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("\"Cave\""), 20));
			server.Run("tap rewardListButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "DungeonRewards" && EngineHost.Screen().Contains("dungeon/limited_info?TSSID=session-2&id=1"), 30), "scene " + EngineHost.CurrentScene);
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
	}
}
