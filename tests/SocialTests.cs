using System.Linq;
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

		[Fact]
		public void ProfileAsksForThePlayersOwnProfileAndBlackList()
		{
			server.LoginToCity();
			server.Run("tap ProfileButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Profile", 30), "scene " + EngineHost.CurrentScene);
			Assert.True(ServerFixture.Wait(() => Asked(server, "/profile/get_user_profile.php", "\"user_id\":2"), 20));
			Assert.True(ServerFixture.Wait(() => server.Asked("/profile/get_black_list.php"), 20));
		}
	}
}
