using System;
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
			// a player registered in a world is recommended none
			Assert.Null(EngineHost.Find("registerButton"));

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

		[Fact]
		public void WorldDetailShowsTheWorldsSettingsFromTheServer()
		{
			TitleToWorldSelection();
			Step("tap worldDetailButton");
			Assert.True(ServerFixture.Wait(() => server.Asked("/master/world_setting_master.php") && EngineHost.Screen().Contains("The world ends on 2030-01-01."), 30), EngineHost.Screen());
			Assert.Contains("label \"World 1\"", EngineHost.Screen());
		}

		[Fact]
		public void CpLogOpensThePlayersPurchaseLog()
		{
			TitleToWorldSelection();
			Step("tap cpLogButton");
			Assert.True(ServerFixture.Wait(() => server.Asked("/startup/get_cp_log.php") && EngineHost.Screen().Contains("cpLogTitle"), 30), EngineHost.Screen());
			Assert.True(server.Requests.Exists(r => r.Contains("/startup/get_cp_log.php") && r.Contains("\"first_owner_id\":\"2\"")));
		}

		[Fact]
		public void WorldSelectionBackReturnsToTitle()
		{
			TitleToWorldSelection();
			Step("tap backButton");
			WaitScene("Title");
		}

		[Fact]
		public void TitleNewsOpensTheNoticePage()
		{
			server.Boot();
			Step("tap backButton");
			WaitScene("Title");
			Assert.True(ServerFixture.Wait(() => EngineHost.Find("closeButton") != null, 30));
			Step("tap closeButton");
			Assert.True(ServerFixture.Wait(() => !EngineHost.Screen().Contains("/notice/index.php"), 10));
			Step("tap newsButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("web http://127.0.0.1:" + server.Port + "/notice/index.php"), 10), EngineHost.Screen());
		}

		[Fact]
		public void TitleAccountTakesBackTheLoginTokenThatThePlatformPageHandsOn()
		{
			server.Boot();
			Step("tap backButton");
			WaitScene("Title");
			Assert.True(ServerFixture.Wait(() => EngineHost.Find("closeButton") != null, 30));
			Step("tap closeButton");
			Step("tap accountButton");
			Step("tap rightButton");
			Step("tap twitterButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("/world/activation_OAuth_twitter.php"), 10), EngineHost.Screen());
			Step("open http://127.0.0.1:" + server.Port + "/world/activation_OAuth_twitter.php?login_token=token-2");
			WaitScene("WorldSelection");
			Assert.True(server.Requests.Exists(r => r.Contains("/startup/game_login.php") && r.Contains("\"login_token\":\"token-2\"")));
			Assert.Equal("2", PlayerPrefs.GetString("FirstOwnerId"));
		}

		/// <summary>
		/// A second world, new to the player and the list's current one: WorldSelection offers its registration. The registration
		/// tells the goddess's intro, the castle's location (random), the confirmation, then registers in that world.
		/// </summary>
		[Fact]
		public void RegisterInANewWorld()
		{
			WithServerData("startup/game_world.json", list => NewWorld(list, false), () =>
			{
				TitleToWorldSelection();
				Assert.Contains("worldName \"World 2\"", EngineHost.Screen());
				Step("tap registButton");
				WaitScene("UserRegistration");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("dialogText \"DialogRegisterNewGameIntro\""), 30), EngineHost.Screen());
				Step("tap tapButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/startup/direction_info.php") && EngineHost.Find("locationRandom/button") != null, 30), EngineHost.Screen());
				Step("tap locationRandom/button");
				Step("tap rightButton");
				Assert.Contains("World : World 2", EngineHost.Screen());
				Step("tap rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("dialogText \"DialogRegisterNewGameEnd\""), 60), EngineHost.Screen());
				Assert.True(server.Requests.Exists(r => r.Contains("/startup/regist.php") && r.Contains("\"card_number\":1,\"world_id\":2,\"direction_id\":0")));
				Step("tap tapButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Campaign" || EngineHost.CurrentScene == "City", 60), "scene " + EngineHost.CurrentScene);
			});
		}

		/// <summary>
		/// The new world has legions: after the goddess's intro the registration offers the four legions of legion_info,
		/// with its notice (in red) of the full ones, and registers at random when the player picks none.
		/// </summary>
		[Fact]
		public void RegisterInALegionWorldOffersTheLegions()
		{
			WithServerData("startup/game_world.json", list => { NewWorld(list, false); list["game_world"][1]["uses_legion"] = true; }, () =>
			WithServerData("startup/legion_info.json", info => info["legion_info"] = LitJson.JsonMapper.ToObject("["
				+ "{\"id\":1,\"name\":\"Sun\",\"is_selectable\":true},{\"id\":2,\"name\":\"Moon\",\"is_selectable\":false},"
				+ "{\"id\":3,\"name\":\"Star\",\"is_selectable\":true},{\"id\":4,\"name\":\"Sky\",\"is_selectable\":true}]"), () =>
			{
				TitleToWorldSelection();
				Step("tap registButton");
				WaitScene("UserRegistration");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("dialogText \"DialogRegisterNewGameIntro\""), 30), EngineHost.Screen());
				Step("tap tapButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("buttonLegionD") != null, 30), EngineHost.Screen());
				string screen = EngineHost.Screen();
				Assert.Contains("buttonLegionB [UIButton: Moon]", screen);
				Assert.Contains("noticeMessage \"[#FF3C3C]" + TermDefinition.Instance.UnselectableForFullMessage + "\"", screen);
				Step("tap tapButton");
				Step("tap selButtonRandom");
				Step("tap rightButton");
				Assert.True(ServerFixture.Wait(() => server.Requests.Exists(r => r.Contains("/startup/regist.php") && r.Contains("\"world_id\":2")), 60));
			}));
		}

		[Fact]
		public void AgreementAtFirstLoginLeadsThroughTheOpeningToWorldSelection()
		{
			WithServerData("startup/game_login.json", login => login["agreement_flg"] = false, () =>
			{
				server.Boot();
				Step("tap backButton");
				WaitScene("Title");
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("closeButton") != null, 30));
				Step("tap closeButton");
				Step("tap startButton");
				Step("tap rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("/world/login_agreement.php?login_token=token-2"), 30), EngineHost.Screen());
				Step("open http://127.0.0.1:" + server.Port + "/world/login_agreement.php?agreement_flag=true");
				WaitScene("Opening");
				Step("tap nextBtn");
				WaitScene("WorldSelection");
			});
		}

		[Fact]
		public void FooterTitleButtonSwitchesWorldsAmongTheRegisteredOnes()
		{
			TitleToWorldSelection();
			Step("tap startButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "City" || (EngineHost.CurrentScene == "Campaign" && EngineHost.Find("closeButton") != null), 60), "scene " + EngineHost.CurrentScene);
			if (EngineHost.CurrentScene == "Campaign") Step("tap closeButton");
			WaitScene("City");
			Step("tap TitleButton");
			WaitScene("WorldSwitching");
			Assert.Contains("worldName \"World 1\"", EngineHost.Screen());
			lock (server.Requests) server.Requests.Clear();
			Step("tap startButton");
			WaitScene("City");
			Assert.True(server.Asked("/startup/world_login.php"));
			Assert.Equal(1, PlayerPrefs.GetInt("LoginWorldId"));
		}

		[Fact]
		public void ANewPlayerIsRecommendedAWorldAndRegistersThere()
		{
			WithServerData("startup/game_world.json", list =>
			{
				list["game_world"][0]["regist_flg"] = false;
				list["game_world"][0]["recommended_world_flg"] = true;
			}, () =>
			{
				TitleToWorldSelection();
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("worldDescription \"The first world\""), 10), EngineHost.Screen());
				Step("tap registerButton");
				WaitScene("UserRegistration");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("dialogText \"DialogRegisterNewGameIntro\""), 30), EngineHost.Screen());
				Assert.Equal(1, Solleren.TSS.Models.GameModel.Current.World.WorldId);
			});
		}

		/// <summary>
		/// The new world, of a player who played World 1 before its split: registering takes World 1 over (the only world
		/// to take over: its confirmation opens at once), then the confirmation of what is taken, the castle's location, the registration.
		/// </summary>
		[Fact]
		public void TakeOverWorldRegistersWithTheTakenOverWorld()
		{
			WithServerData("startup/game_world.json", list => NewWorld(list, true), () =>
			{
				TitleToWorldSelection();
				Step("tap registButton");
				WaitScene("TakeOverWorld");
				Assert.True(ServerFixture.Wait(() => server.Asked("/startup/taking_over_world.php") && EngineHost.Screen().Contains("NumberOfCardsColon3"), 30), EngineHost.Screen());
				Step("tap rightButton");
				WaitScene("TakeOverConfirmation");
				Assert.Contains("worldName \"TakeOverAfterWorldColonWorld 2\"", EngineHost.Screen());
				Step("tap decisionButton");
				Step("tap rightButton");
				WaitScene("TakeOverUserRegistration");
				Assert.True(ServerFixture.Wait(() => server.Asked("/startup/direction_info.php") && EngineHost.Find("locationRandom/button") != null, 30), EngineHost.Screen());
				Step("tap locationRandom/button");
				Step("tap rightButton");
				Step("tap rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("dialogText \"DialogRegisterNewGameEnd\""), 60), EngineHost.Screen());
				Assert.True(server.Requests.Exists(r => r.Contains("/startup/take_over_regist.php") && r.Contains("\"world_id\":2,\"select_world_id\":1,\"direction_id\":0")));
				Step("tap tapButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Campaign" || EngineHost.CurrentScene == "City", 60), "scene " + EngineHost.CurrentScene);
			});
		}

		/// <summary>Adds World 2 to the server's world list, new to the player and the list's current world (one to take over to, or not).</summary>
		static void NewWorld(LitJson.JsonData list, bool takingOver)
		{
			var second = LitJson.JsonMapper.ToObject(list["game_world"][0].ToJson());
			list["game_world"][0]["current_flg"] = false;
			second["world_id"] = 2;
			second["world_name"] = "World 2";
			second["regist_flg"] = false;
			second["current_flg"] = true;
			second["taking_over_flg"] = takingOver;
			second["before_regist_flg"] = takingOver;
			list["game_world"].Add(second);
		}

		/// <summary>Runs a test with a file of the server's data changed (the test's copy), put back after.</summary>
		static void WithServerData(string file, Action<LitJson.JsonData> change, Action test)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "ServerData", file);
			string saved = File.ReadAllText(path);
			try
			{
				var data = LitJson.JsonMapper.ToObject(saved);
				change(data);
				File.WriteAllText(path, data.ToJson());
				test();
			}
			finally
			{
				File.WriteAllText(path, saved);
			}
		}
	}
}
