using UnityEngine;
using Xunit;

namespace Tests
{
	public class BootTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public BootTests(ServerFixture server)
		{
			this.server = server;
		}

		[Fact]
		public void BootWithNoSavedLoginReachesForceLogin()
		{
			server.Boot();

			Assert.Equal("ForceLogin", EngineHost.CurrentScene);
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<ForceLoginController>());
		}

		/// <summary>The README's example typed command after command, with no wait between: each command's frames run on
		/// until the game's requests are answered, so the next command finds the screen the last one led to.</summary>
		[Fact]
		public void ReadmeExampleRunsCommandAfterCommand()
		{
			server.Boot();
			Assert.True(ServerFixture.Wait(() => !EZGUI.UIManager.InputLocked() && Solleren.TSS.Models.GameModel.Current.World != null, 30), "no world at ForceLogin");
			foreach (string command in new[] { "tap loginButton", "tap closeButton", "tap MapButton", "tap DeckButton", "drag thumbnailButton#2 512,104", "tap exitButton" })
				server.Run(command);

			Assert.Contains(server.Requests, r => r.StartsWith("POST /unit/set.php") && r.Contains("\"card_id\":[1,2,null]"));
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("Map"), 30), "scene " + EngineHost.CurrentScene);
		}

		/// <summary>A saved login of another client version (an update was installed) is forgotten: the boot starts over at ForceLogin.</summary>
		[Fact]
		public void SavedLoginOfAnotherClientVersionIsForgotten()
		{
			server.Boot();
			PlayerPrefs.SetString("ClientVersion", "0.9.0");
			PlayerPrefs.SetString("IsLogin", "true");
			PlayerPrefs.SetInt("LoginWorldId", 1);
			PlayerPrefs.Save();
			lock (server.Requests) server.Requests.Clear();

			Player.Program.Boot(server.Resources(), System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tests-player-data-" + server.Port));

			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "ForceLogin", 60), "scene " + EngineHost.CurrentScene);
			Assert.False(PlayerPrefs.HasKey("IsLogin"));
			Assert.False(PlayerPrefs.HasKey("LoginWorldId"));
			Assert.NotEqual("0.9.0", PlayerPrefs.GetString("ClientVersion"));
			Assert.False(server.Asked("/startup/game_world.php"));
		}
	}
}
