using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The login area: force login, title, world selection, saved login at boot.</summary>
	public class LoginTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public LoginTests(ServerFixture server)
		{
			this.server = server;
		}

		/// <summary>A player's command once the fade is over (a tap under the loading screen is ignored).</summary>
		void Step(string command)
		{
			Assert.True(ServerFixture.Wait(() => !EZGUI.UIManager.InputLocked(), 30), "input locked in " + EngineHost.CurrentScene);
			server.Run(command);
		}

		void WaitScene(string scene)
		{
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == scene, 60), "scene " + EngineHost.CurrentScene);
		}

		/// <summary>ForceLogin's Title button, then the title's start button and the new-game dialog's start: WorldSelection.</summary>
		void TitleToWorldSelection()
		{
			server.Boot();
			Step("tap backButton");
			WaitScene("Title");
			Assert.True(ServerFixture.Wait(() => server.Asked("/startup/announce.php") && EngineHost.Find("closeButton") != null, 30));
			Step("tap closeButton");
			Step("tap startButton");
			Assert.Contains("rightButton", EngineHost.Screen());
			Step("tap rightButton");
			WaitScene("WorldSelection");
			Assert.True(ServerFixture.Wait(() => server.Asked("/startup/game_world.php"), 30));
		}

		[Fact]
		public void ForceLoginReachesCityThroughTheCampaignPage()
		{
			server.LoginToCity();

			Assert.True(server.Asked("/admin_tools/force_login.php"));
			Assert.True(server.Asked("/master/small_masters.php"));
			Assert.Contains("worldInfoText \"World 1", EngineHost.Screen());
		}

		[Fact]
		public void TitleStartLogsInAndWorldSelectionEntersTheWorld()
		{
			TitleToWorldSelection();
			Assert.True(server.Asked("/startup/game_login.php"));
			Assert.Equal("2", PlayerPrefs.GetString("FirstOwnerId"));
			Assert.Contains("World 1", EngineHost.Screen());

			Step("tap startButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Campaign" || EngineHost.CurrentScene == "City", 60), "scene " + EngineHost.CurrentScene);
			Assert.True(server.Asked("/startup/world_login.php"));
			Assert.Equal("true", PlayerPrefs.GetString("IsLogin"));
			Assert.Equal(1, PlayerPrefs.GetInt("LoginWorldId"));
		}

		[Fact]
		public void SavedLoginBootsIntoWorldSelectionAndEntersTheSavedWorld()
		{
			server.Boot();
			PlayerPrefs.SetString("IsLogin", "true");
			PlayerPrefs.SetInt("LoginWorldId", 1);
			PlayerPrefs.SetString("FirstOwnerId", "2");
			PlayerPrefs.SetInt("IsActivated", 1);
			PlayerPrefs.Save();
			lock (server.Requests) server.Requests.Clear();

			Player.Program.Boot(server.Resources(), Path.Combine(Path.GetTempPath(), "tests-player-data-" + server.Port));

			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Campaign" || EngineHost.CurrentScene == "City", 60), "scene " + EngineHost.CurrentScene);
			Assert.True(server.Asked("/startup/game_world.php"));
			Assert.True(server.Asked("/startup/world_login.php"));
			Assert.False(server.Asked("/admin_tools/force_login_world.php"));
		}
	}
}
