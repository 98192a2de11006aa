using System;
using System.IO;
using System.Linq;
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
			// a new player's log: none of none
			Assert.Contains("currentPage \"1-0/0\"", EngineHost.Screen());
		}

		[Fact]
		public void WorldSelectionBackReturnsToTitle()
		{
			TitleToWorldSelection();
			Step("tap backButton");
			WaitScene("Title");
		}

		[Fact]
		public void BackKeyAtTheTitleAsksToEndTheGame()
		{
			server.Boot();
			Step("tap backButton");
			WaitScene("Title");
			Step("back");
			Assert.Contains("positiveButton [NativeDialogButton: Accept]", EngineHost.Screen());
			Step("tap negativeButton");
			Assert.DoesNotContain("NativeDialog", EngineHost.Screen());
			Assert.False(EngineHost.QuitRequested);

			Step("back");
			Step("tap positiveButton");
			Assert.True(EngineHost.QuitRequested);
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
		/// tells the goddess's intro, the castle's location (the inner north-east), the confirmation, then registers in that world.
		/// </summary>
		[Fact]
		public void RegisterInANewWorld()
		{
			ServerFixture.WithData("startup/game_world.json", list => NewWorld(list, false), () =>
			{
				TitleToWorldSelection();
				Assert.Contains("worldName \"World 2\"", EngineHost.Screen());
				Step("tap registButton");
				WaitScene("UserRegistration");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("dialogText \"DialogRegisterNewGameIntro\""), 30), EngineHost.Screen());
				Step("tap tapButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/startup/direction_info.php") && EngineHost.Find("locationRandom/button") != null, 30), EngineHost.Screen());
				Step("tap locationInnerNorthEast/button");
				Step("tap rightButton");
				Assert.Contains("World : World 2", EngineHost.Screen());
				Step("tap rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("dialogText \"DialogRegisterNewGameEnd\""), 60), EngineHost.Screen());
				Assert.True(server.Requests.Exists(r => r.Contains("/startup/regist.php") && r.Contains("\"card_number\":1,\"world_id\":2,\"direction_id\":1")));
				Step("tap tapButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Campaign" || EngineHost.CurrentScene == "City", 60), "scene " + EngineHost.CurrentScene);
			});
		}

		/// <summary>The world list snaps to the world that a drag leaves where the current one was: the first world, then entered.</summary>
		[Fact]
		public void DraggingTheWorldListSelectsTheWorldItStopsAt()
		{
			ServerFixture.WithData("startup/game_world.json", list => NewWorld(list, false), () =>
			{
				TitleToWorldSelection();
				Assert.Contains("worldName \"World 2\"", EngineHost.Screen());
				Step("drag worldListItemPrefab(Clone)#1 worldListItemPrefab(Clone)#2");
				Assert.Contains("worldName \"World 1\"", EngineHost.Screen());
				Step("tap startButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Campaign" || EngineHost.CurrentScene == "City", 60), "scene " + EngineHost.CurrentScene);
				Assert.Equal(1, PlayerPrefs.GetInt("LoginWorldId"));
			});
		}

		/// <summary>
		/// The new world has legions: after the goddess's intro the registration offers the four legions of legion_info,
		/// with its notice (in red) of the full ones, and registers in the legion picked (a full one refused, a failed answer of
		/// its locations asked again).
		/// </summary>
		[Fact]
		public void RegisterInALegionWorldOffersTheLegions()
		{
			ServerFixture.WithData("startup/game_world.json", list => { NewWorld(list, false); list["game_world"][1]["uses_legion"] = true; }, () =>
			ServerFixture.WithData("startup/legion_info.json", info => info["legion_info"] = LitJson.JsonMapper.ToObject("["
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
				// only the full legion shows its mark; the pre-open terms are not brought in
				Assert.Single(screen.Split('\n'), l => l.Contains("\"" + TermDefinition.Instance.FullMember + "\""));
				Assert.DoesNotContain("registerButton", screen);
				Step("tap tapButton");
				// a full legion's confirmation can't be accepted; an open one's leads to the castle's location in it
				Step("tap buttonLegionB");
				Assert.Contains("rightButton [UIButton: " + TermDefinition.Instance.FullMember + "] (disabled)", EngineHost.Screen());
				Step("tap leftButton");
				// a failed answer of the castle's locations is asked again when the legion is confirmed again
				ServerFixture.WithData("startup/direction_info.json", answer => answer["rpcoderError"] = LitJson.JsonMapper.ToObject("{\"errorType\": \"RETENTION\", \"message\": \"Refused\"}"), () =>
				{
					Step("tap buttonLegionA");
					Step("tap rightButton");
					Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("\"[#24162A]Refused\""), 30), EngineHost.Screen());
					Step("tap centerButton");
				});
				Step("tap buttonLegionA");
				Step("tap rightButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/startup/direction_info.php") && EngineHost.Screen().Contains("SelectedLegion Sun"), 30), EngineHost.Screen());
				Assert.Equal(2, server.Requests.Count(r => r.Contains("/startup/direction_info.php")));
				Step("tap tapButton");
				Step("tap locationInnerNorthWest/button");
				Step("tap rightButton");
				Assert.True(ServerFixture.Wait(() => server.Requests.Exists(r => r.Contains("/startup/regist.php") && r.Contains("\"world_id\":2,\"legion_id\":1")), 60));
			}));
		}

		/// <summary>The new world has legions but legion_info names none: the registration says it can't go on and leads back to Title.</summary>
		[Fact]
		public void RegisterInALegionWorldWithNoLegionsLeadsBackToTitle()
		{
			ServerFixture.WithData("startup/game_world.json", list => { NewWorld(list, false); list["game_world"][1]["uses_legion"] = true; }, () =>
			ServerFixture.WithData("startup/legion_info.json", info => info["legion_info"] = null, () =>
			{
				TitleToWorldSelection();
				Step("tap registButton");
				WaitScene("UserRegistration");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains(TermDefinition.Instance.FailedRegisterContinuationMessage), 30), EngineHost.Screen());
				Step("tap rightButton");
				WaitScene("Title");
			}));
		}

		[Fact]
		public void AgreementAtFirstLoginLeadsThroughTheOpeningToWorldSelection()
		{
			ServerFixture.WithData("startup/game_login.json", login => login["agreement_flg"] = false, () =>
			{
				AgreeToOpening();
				Step("tap nextBtn");
				WaitScene("WorldSelection");
			});
		}

		/// <summary>The opening plays its clips (each sentence stepped in between its start and end) and then goes on by itself.</summary>
		[Fact]
		public void OpeningPlaysItsSentencesAndEndsAtWorldSelection()
		{
			ServerFixture.WithData("startup/game_login.json", login => login["agreement_flg"] = false, () =>
			{
				AgreeToOpening();
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("firstSentence \"OpeningFirstSentence\""), 10), EngineHost.Screen());
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("\"OpeningThirdSentence\""), 30), EngineHost.Screen());
				WaitScene("WorldSelection");
			});
		}

		/// <summary>A first login: the title's new game, the agreement page and its hook, the Opening scene.</summary>
		void AgreeToOpening()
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
		}

		/// <summary>The user searched for at ForceLogin and picked from the list (the second of two) is the one that logs in.</summary>
		[Fact]
		public void ForceLoginLogsInAsTheUserPickedFromTheSearch()
		{
			server.Boot();
			Step("tap searchButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("3:Second Player"), 20), EngineHost.Screen());
			Step("tap ListItemPrefab(Clone)/radioButton#2");
			Assert.Contains("3 Login", EngineHost.Screen());
			Step("tap loginButton");
			Assert.True(ServerFixture.Wait(() => server.Requests.Exists(r => r.Contains("/admin_tools/force_login.php") && r.Contains("\"user_id\":3")), 30));
		}

		/// <summary>
		/// A login bonus of thirty days: its first day is received (the dialog tells it and the next one); closed, the
		/// second tab shows the last two days and the empty cells of its row.
		/// </summary>
		[Fact]
		public void LoginBonusShowsTheReceivedDayAndItsTabs()
		{
			ServerFixture.WithData("login_bonus/get_login_bonus_list.json", answer =>
			{
				var bonus = LitJson.JsonMapper.ToObject("{\"title\": \"Daily Bonus\", \"banner_image_id\": null, \"bonus_type\": 1, \"logged_in_days\": 1, \"term\": null, \"items\": []}");
				for (int day = 1; day <= 30; day++)
					bonus["items"].Add(LitJson.JsonMapper.ToObject("{\"item_name\": \"Gold\", \"image_id\": 1, \"item_state\": " + (day == 1 ? 2 : 3) + ", \"goal_days\": " + day + ", \"card_number\": null, \"skills\": null, \"quantity\": " + day * 100 + "}"));
				answer["login_bonus_list"].Add(bonus);
			}, () =>
			{
				server.LoginToCity();
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("dialogTitleLabel \"LoginBonusDialogTitle\""), 30), EngineHost.Screen());
				Assert.Contains("quantityLabel \"100\"", EngineHost.Screen());
				// City's base capture view is out behind it
				Assert.DoesNotContain("registerValue", EngineHost.Screen());
				Step("tap okButton");
				Step("tap tabButtons1");
				string screen = EngineHost.Screen();
				Assert.Contains("quantityLabel \"3000\"", screen);
				Assert.DoesNotContain("quantityLabel \"100\"", screen);
				Step("tap LoginBonusPanel(Clone)/closeButton");
				Assert.DoesNotContain("Daily Bonus", EngineHost.Screen());
			});
		}

		/// <summary>The login's TRANSITION error names StopAccountExplanation: after the error dialog, its form; the form's close link goes to Title.</summary>
		[Fact]
		public void StoppedAccountIsShownTheExplanationFormThenTheTitle()
		{
			ServerFixture.WithData("admin_tools/force_login.json", answer => answer["rpcoderError"] = LitJson.JsonMapper.ToObject("{\"errorType\": \"TRANSITION\", \"message\": \"Stopped\", \"targetScene\": \"StopAccountExplanation\"}"), () =>
			{
				server.Boot();
				Step("tap loginButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("\"[#24162A]Stopped\""), 30), EngineHost.Screen());
				Step("tap centerButton");
				WaitScene("StopAccountExplanation");
				Assert.True(ServerFixture.Wait(() => server.Requests.Exists(r => r.StartsWith("GET /form/explanation_form.php")), 30));
				Step("open http://127.0.0.1:" + server.Port + "/form/explanation_form.php?close=true");
				WaitScene("Title");
			});
		}

		/// <summary>A login that the server refuses with a message ends its wait: after the error dialog the button reads as before and logs in on the next tap.</summary>
		[Fact]
		public void RefusedForceLoginCanBeTriedAgain()
		{
			ServerFixture.WithData("admin_tools/force_login.json", answer => answer["rpcoderError"] = LitJson.JsonMapper.ToObject("{\"errorType\": \"RETENTION\", \"message\": \"Refused\"}"), () =>
			{
				server.Boot();
				Step("tap loginButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("\"[#24162A]Refused\""), 30), EngineHost.Screen());
				Step("tap centerButton");
			});
			Assert.Contains("loginButton [UIButton: Select User]", EngineHost.Screen());
			Step("tap loginButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "City" || EngineHost.CurrentScene == "Campaign", 60), "scene " + EngineHost.CurrentScene);
		}

		[Fact]
		public void FooterTitleButtonSwitchesWorldsAmongTheRegisteredOnes()
		{
			TitleToWorldSelection();
			Step("tap startButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "City" || (EngineHost.CurrentScene == "Campaign" && EngineHost.Find("closeButton") != null), 60), "scene " + EngineHost.CurrentScene);
			if (EngineHost.CurrentScene == "Campaign") Step("tap closeButton");
			WaitScene("City");
			// the world's war is under way (its login says so): the guide to it is closed before the footer takes a tap
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("GuideAcceptAfterWarStart"), 30), EngineHost.Screen());
			Step("tap CommonDialog (Prefab)/leftButton");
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
			ServerFixture.WithData("startup/game_world.json", list =>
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
		/// to take over: its confirmation opens at once), then the confirmation of what is taken, the castle's location (the
		/// outer south-west; its Back asks before going back), the registration.
		/// </summary>
		[Fact]
		public void TakeOverWorldRegistersWithTheTakenOverWorld()
		{
			ServerFixture.WithData("startup/game_world.json", list => NewWorld(list, true), () =>
			{
				TitleToWorldSelection();
				Step("tap registButton");
				WaitScene("TakeOverWorld");
				Assert.True(ServerFixture.Wait(() => server.Asked("/startup/taking_over_world.php") && EngineHost.Screen().Contains("NumberOfCardsColon3"), 30), EngineHost.Screen());
				// the only world to take over is confirmed at once: the notice of the list is not brought in
				Assert.DoesNotContain(TermDefinition.Instance.TakeOverNoticeTitle, EngineHost.Screen());
				Step("tap rightButton");
				WaitScene("TakeOverConfirmation");
				Assert.Contains("worldName \"TakeOverAfterWorldColonWorld 2\"", EngineHost.Screen());
				Step("tap decisionButton");
				Step("tap rightButton");
				WaitScene("TakeOverUserRegistration");
				Assert.True(ServerFixture.Wait(() => server.Asked("/startup/direction_info.php") && EngineHost.Find("locationRandom/button") != null, 30), EngineHost.Screen());
				// Back asks before leaving for the confirmation (declined here)
				Step("tap backButton");
				Assert.Contains("BackToTakeOverConfirmation", EngineHost.Screen());
				Step("tap leftButton");
				Step("tap locationOuterSouthWest/button");
				Step("tap rightButton");
				Step("tap rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("dialogText \"DialogRegisterNewGameEnd\""), 60), EngineHost.Screen());
				Assert.True(server.Requests.Exists(r => r.Contains("/startup/take_over_regist.php") && r.Contains("\"world_id\":2,\"select_world_id\":1,\"direction_id\":8")));
				Step("tap tapButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Campaign" || EngineHost.CurrentScene == "City", 60), "scene " + EngineHost.CurrentScene);
			});
		}

		/// <summary>
		/// Two advanced worlds open to registration: registering in one (taking World 1 over) offers the other one that the
		/// registration's answer names, with the worlds it would take over; the offer leads to that world's take-over.
		/// </summary>
		[Fact]
		public void AdvancedWorldRegistrationOffersTheOtherWorldOfTheAnswer()
		{
			ServerFixture.WithData("startup/game_world.json", list =>
			{
				list["game_world"][0]["current_flg"] = false;
				foreach (int id in new[] { 2, 3 })
				{
					var world = LitJson.JsonMapper.ToObject(list["game_world"][0].ToJson());
					world["world_id"] = id;
					world["world_name"] = "Upper " + id;
					world["regist_flg"] = false;
					world["current_flg"] = id == 2;
					world["is_advanced_world"] = true;
					world["can_regist_advanced_world_flg"] = true;
					list["game_world"].Add(world);
				}
			}, () => ServerFixture.WithData("startup/take_over_regist.json", answer =>
			{
				answer["another_advanced_world_id"] = 3;
				answer["another_taking_over_world"] = LitJson.JsonMapper.ToObject("[{\"world_id\":1,\"world_name\":\"World 1\",\"user_name\":\"Player\",\"regist_flg\":true,\"card_count\":3,\"cp\":0,\"taking_over_items\":[]}]");
			}, () =>
			{
				TitleToWorldSelection();
				Step("tap registButton");
				WaitScene("TakeOverAdvancedWorld");
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("rightButton") != null, 30), EngineHost.Screen());
				Step("tap rightButton");
				WaitScene("TakeOverConfirmation");
				Step("tap decisionButton");
				Step("tap rightButton");
				WaitScene("TakeOverUserRegistration");
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("locationRandom/button") != null, 30), EngineHost.Screen());
				Step("tap locationRandom/button");
				Step("tap rightButton");
				Step("tap rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("centerButton"), 60), EngineHost.Screen());
				Assert.True(server.Requests.Exists(r => r.Contains("/startup/take_over_regist.php") && r.Contains("\"world_id\":2,")));
				Step("tap centerButton");
				Assert.Contains("AdvancedWorldTakeOverConfirmDialogText20 Upper 3World 1", EngineHost.Screen());
				Step("tap rightButton");
				WaitScene("TakeOverAdvancedWorld");
				Assert.True(ServerFixture.Wait(() => server.Requests.Exists(r => r.Contains("/startup/taking_over_world.php") && r.Contains("\"world_id\":3")), 30));
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("rightButton") != null, 30), EngineHost.Screen());
				Assert.DoesNotContain("Object reference", EngineHost.Screen());
			}));
		}

		/// <summary>A mistake that throws before login (a user id that is no number) is logged to analytics with the empty user (id 0).</summary>
		[Fact]
		public void AnExceptionBeforeLoginIsLoggedWithNoUser()
		{
			server.Boot();
			Step("type userIdInput abc");
			Step("tap searchButton");
			var hits = GoogleAnalyticsV4.getInstance().hits;
			Assert.Contains(hits, h => h.StartsWith("exception: ") && h.Contains("FormatException") && h.Contains("UserID: 0\n"));
		}

		/// <summary>
		/// Runs the body at TakeOverCards, reached from World 2's registration by a player of Worlds 1 and 3 who takes World 1
		/// (the list's first) over; World 3's cards are picked there, as many as the number given.
		/// </summary>
		void AtTakeOverCards(int cardNum, Action body)
		{
			ServerFixture.WithData("startup/game_world.json", list => NewWorld(list, true), () =>
			ServerFixture.WithData("startup/taking_over_world.json", worlds =>
			{
				var third = LitJson.JsonMapper.ToObject(worlds["taking_over_world"][0].ToJson());
				third["world_id"] = 3;
				third["world_name"] = "World 3";
				worlds["taking_over_world"].Add(third);
				worlds["taking_over_card_num"] = cardNum;
			}, () =>
			{
				TitleToWorldSelection();
				Step("tap registButton");
				WaitScene("TakeOverWorld");
				Assert.True(ServerFixture.Wait(() => server.Asked("/startup/taking_over_world.php") && EngineHost.Find("selectionButton") != null, 30), EngineHost.Screen());
				Step("tap closeButton");
				Step("tap selectionButton");
				Step("tap rightButton");
				WaitScene("TakeOverCards");
				body();
			}));
		}

		/// <summary>
		/// A player of two worlds (1 and 3) takes World 1 over to World 2: the cards of World 3 (all three, as many as may be
		/// taken) are picked at once and confirmed, each with its ability and skill, then the whole take-over is confirmed.
		/// </summary>
		[Fact]
		public void TakeOverCardsOfTheOtherPlayedWorldAreConfirmedWithTheirAbilities()
		{
			AtTakeOverCards(3, () =>
			{
				Assert.True(ServerFixture.Wait(() => server.Asked("/startup/sub_world_card_character.php") && EngineHost.Screen().Contains("cardCountNum \"3/3\""), 30), EngineHost.Screen());
				Assert.True(server.Requests.Exists(r => r.Contains("/startup/sub_world_card_character.php") && r.Contains("\"sub_world_id\":3")));
				Step("tap centerButton");
				Step("tap finishButton");
				string screen = EngineHost.Screen();
				Assert.Contains("cardNameButton [UIButton: Mage]", screen);
				Assert.Equal(3, screen.Split('\n').Count(l => l.Contains("ability \"[#24162A]Vigor\"")));
				Step("tap nextButton");
				WaitScene("TakeOverConfirmation");
				Assert.Contains("worldName \"TakeOverAfterWorldColonWorld 2\"", EngineHost.Screen());
			});
		}

		/// <summary>
		/// World 3 holds more cards (three) than may be taken (two): the two are dragged into the slots, the first onto the
		/// balloon that points at them, the second onto the second slot (-90, -108); Confirm with one set warns of the lack.
		/// </summary>
		[Fact]
		public void TakeOverCardsDraggedIntoTheSlotsAreRegistered()
		{
			AtTakeOverCards(2, () =>
			{
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("cardCountNum \"0/2\""), 30), EngineHost.Screen());
				Step("tap centerButton");
				Step("drag thumbnailButton#2 balloonText");
				Assert.Contains("cardCountNum \"1/2\"", EngineHost.Screen());
				Assert.DoesNotContain("balloonText", EngineHost.Screen());
				Step("tap finishButton");
				Assert.Contains("TakeOverLackCardMessage 2", EngineHost.Screen());
				Step("tap centerButton");
				Step("drag thumbnailButton#3 388,104");
				Assert.Contains("cardCountNum \"2/2\"", EngineHost.Screen());
				Step("tap finishButton");
				Step("tap nextButton");
				WaitScene("TakeOverConfirmation");
				Step("tap decisionButton");
				Step("tap rightButton");
				WaitScene("TakeOverUserRegistration");
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("locationRandom/button") != null, 30), EngineHost.Screen());
				Step("tap locationRandom/button");
				Step("tap rightButton");
				Step("tap rightButton");
				Assert.True(ServerFixture.Wait(() => server.Requests.Exists(r => r.Contains("/startup/take_over_regist.php")
					&& r.Contains("\"sub_world_cards\":[\"{\\\"world_id\\\":3,\\\"card_id\\\":[2,3]}\"]")), 60));
			});
		}

		/// <summary>
		/// A world of players moved from another platform: the registration asks their transfer code in four fields (Confirm
		/// only when all sixteen characters are in), checks it, names the old player, then registers with it.
		/// </summary>
		[Fact]
		public void TransferWorldRegistersWithTheCheckedCode()
		{
			ServerFixture.WithData("startup/game_world.json", list => { NewWorld(list, false); list["game_world"][1]["is_yabage_transfer_world"] = true; }, () =>
			ServerFixture.WithData("startup/check_yabage_transfer_code.json", answer => answer["yabage_user_name"] = "OldPlayer", () =>
			{
				TitleToWorldSelection();
				Step("tap registButton");
				WaitScene("UserRegistration");
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("transferCode4") != null, 30), EngineHost.Screen());
				Step("type transferCode1 ABCD");
				Step("type transferCode2 EFGH");
				Step("type transferCode3 IJKL");
				Assert.EndsWith("(disabled)", EngineHost.Screen().Split('\n').First(l => l.Contains("decideButton")));
				Step("type transferCode4 MNOP");
				Step("tap decideButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("OldPlayer"), 30), EngineHost.Screen());
				Assert.True(server.Requests.Exists(r => r.Contains("/startup/check_yabage_transfer_code.php") && r.Contains("\"yabage_transfer_code\":\"ABCDEFGHIJKLMNOP\"")));
				Step("tap rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("locationRandom/button") != null, 30), EngineHost.Screen());
				Step("tap locationRandom/button");
				Step("tap rightButton");
				Step("tap rightButton");
				Assert.True(ServerFixture.Wait(() => server.Requests.Exists(r => r.Contains("/startup/regist.php")
					&& r.Contains("\"world_id\":2,") && r.Contains("\"first_owner_id\":\"2\",\"yabage_transfer_code\":\"ABCDEFGHIJKLMNOP\"")), 60));
			}));
		}

		/// <summary>
		/// A world split from World 1, new to the player: registering shows its description a page at a time (the text, the
		/// worlds to play, the reward); World 1, where the player is registered, can't be picked, World 2 (the recommended
		/// one) can, and the last page's register leads to World 2's registration.
		/// </summary>
		[Fact]
		public void SplitWorldDescriptionLeadsToTheRegistrationOfThePickedWorld()
		{
			ServerFixture.WithData("startup/game_world.json", list => { NewWorld(list, false); list["game_world"][1]["split_union_world_ids"] = LitJson.JsonMapper.ToObject("[1,2]"); }, () =>
			ServerFixture.WithData("startup/get_split_union_description_info.json", answer => answer["split_union_description_info"] = LitJson.JsonMapper.ToObject(
				"{\"description_text\":\"World 1 is split.\",\"world_simple_info\":[{\"world_id\":1,\"world_name\":\"World 1\",\"description\":\"The old world\"},"
				+ "{\"world_id\":2,\"world_name\":\"World 2\",\"description\":\"The new world\"}],\"recommended_world_id\":2}"), () =>
			{
				TitleToWorldSelection();
				Step("tap registButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("World 1 is split."), 30), EngineHost.Screen());
				Assert.DoesNotContain("The new world", EngineHost.Screen());
				Step("tap nextButton");
				string screen = EngineHost.Screen();
				Assert.DoesNotContain("World 1 is split.", screen);
				Assert.Single(screen.Split('\n'), l => l.Contains(TermDefinition.Instance.RecommendedBalloonText));
				Step("tap selectionButton#1");
				Assert.EndsWith("(disabled)", EngineHost.Screen().Split('\n').First(l => l.Contains("nextButton")));
				Step("tap selectionButton#2");
				Step("tap nextButton");
				Step("tap registerButton");
				WaitScene("UserRegistration");
				Assert.Equal(2, Solleren.TSS.Models.GameModel.Current.World.WorldId);
			}));
		}

		/// <summary>
		/// Worlds that can't be entered as usual: one in maintenance (entry and details off), one whose failed transfer
		/// offers a mail to the inquiry address, one the player was deleted from (whose dialog offers a new registration).
		/// </summary>
		[Fact]
		public void WorldsInMaintenanceFailedTransferOrDeletedAreNotEntered()
		{
			ServerFixture.WithData("startup/game_world.json", list =>
			{
				foreach (int id in new[] { 2, 3 })
				{
					var world = LitJson.JsonMapper.ToObject(list["game_world"][0].ToJson());
					world["world_id"] = id;
					world["world_name"] = "World " + id;
					world["current_flg"] = false;
					list["game_world"].Add(world);
				}
				list["game_world"][0]["maintenance_comment"] = "In maintenance";
				list["game_world"][1]["reason_for_deletion"] = "You were removed";
				list["game_world"][2]["regist_flg"] = false;
				list["game_world"][2]["is_yabage_transfer_world"] = true;
				list["game_world"][2]["yabage_transfer_error_message"] = "Transfer failed";
			}, () =>
			{
				TitleToWorldSelection();
				string[] lines = EngineHost.Screen().Split('\n');
				Assert.Contains("worldComment \"In maintenance\"", EngineHost.Screen());
				Assert.EndsWith("(disabled)", lines.First(l => l.Contains("startButton")));
				Assert.EndsWith("(disabled)", lines.First(l => l.Contains("worldDetailButton")));

				Step("drag worldListItemPrefab(Clone)#3 worldListItemPrefab(Clone)#1");
				Step("tap registButton");
				Assert.Contains("Transfer failed", EngineHost.Screen());
				Step("tap rightButton");
				Assert.Contains("mailto:" + TermDefinition.Instance.InquiryMailAddress, EngineHost.OpenedUrls);
				Assert.DoesNotContain("Transfer failed", EngineHost.Screen());

				Step("drag worldListItemPrefab(Clone)#2 worldListItemPrefab(Clone)#3");
				Step("tap startButton");
				Assert.Contains("You were removed", EngineHost.Screen());
				Step("tap rightButton");
				WaitScene("UserRegistration");
				Assert.False(server.Asked("/startup/world_login.php"));
			});
		}

		/// <summary>A log of twelve purchases: the first page shows ten, Next the other two (from the one answer), Prev the ten again.</summary>
		[Fact]
		public void CpLogPagesThroughThePurchases()
		{
			ServerFixture.WithData("startup/get_cp_log.json", log =>
			{
				log["all_count"] = 12;
				for (int i = 12; i >= 1; i--)
					log["cp_log"].Add(LitJson.JsonMapper.ToObject("{\"cp_log_id\":" + (100 + i) + ",\"name\":\"Item " + i + "\",\"world\":\"World 1\",\"cp_paid\":10,\"cp_free\":0,\"time\":\"2017-04-" + (10 + i) + " 12:00:00\"}"));
			}, () =>
			{
				TitleToWorldSelection();
				Step("tap cpLogButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("currentPage \"1-10/12\""), 30), EngineHost.Screen());
				Assert.Contains("Item 3[-]", EngineHost.Screen());
				Assert.DoesNotContain("Item 2[-]", EngineHost.Screen());
				Assert.DoesNotContain("logName \"\"", EngineHost.Screen());
				Step("tap nextButton");
				Assert.Contains("currentPage \"11-12/12\"", EngineHost.Screen());
				Assert.Contains("Item 1[-]", EngineHost.Screen());
				Assert.DoesNotContain("Item 3[-]", EngineHost.Screen());
				Step("tap prevButton");
				Assert.Contains("currentPage \"1-10/12\"", EngineHost.Screen());
				Assert.Single(server.Requests, r => r.Contains("/startup/get_cp_log.php"));
			});
		}

		/// <summary>The shop's activation: the platform page's link with is_activation marks the account activated.</summary>
		[Fact]
		public void ShopActivationTakesTheActivationThatThePlatformPageHandsOn()
		{
			server.LoginToCity();
			Step("tap ShopButton");
			WaitScene("Shop");
			Step("tap ActivateButton");
			WaitScene("Activation");
			Step("tap activateButton");
			Step("tap twitterButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("/world/activation_tw.php?TSSID="), 10), EngineHost.Screen());
			Step("open /world/activation_tw.php?is_activation=true");
			Assert.True(Solleren.TSS.Models.GameModel.Current.LoginInfo.IsActivated);
			Assert.EndsWith("(disabled)", EngineHost.Screen().Split('\n').First(l => l.Contains("activateButton")));
			Assert.Contains(TermDefinition.Instance.ActivationSuccess, EngineHost.Screen());
			Step("tap centerButton");
			Step("tap closeButton");
			Step("tap backButton");
			WaitScene("Shop");
		}

		/// <summary>The option's user log clear forgets the login token: the title's start asks for a new game again and logs in with none.</summary>
		[Fact]
		public void ClearUserLogForgetsTheLoginToken()
		{
			TitleToWorldSelection();
			Step("tap backButton");
			WaitScene("Title");
			Step("tap optionButton");
			WaitScene("Option");
			Step("tap clearUserLogButton");
			WaitScene("ClearUserLog");
			Step("tap clearLogButton");
			Assert.Contains(TermDefinition.Instance.ClearUserLogFinished, EngineHost.Screen());
			Assert.DoesNotContain("clearLogButton", EngineHost.Screen());
			Step("tap backButton");
			WaitScene("Title");
			lock (server.Requests) server.Requests.Clear();
			Step("tap startButton");
			Step("tap rightButton");
			Assert.True(ServerFixture.Wait(() => server.Asked("/startup/game_login.php"), 30));
			Assert.DoesNotContain(server.Requests, r => r.Contains("/startup/game_login.php") && r.Contains("login_token"));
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
	}
}
