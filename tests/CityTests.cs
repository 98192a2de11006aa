using System;
using System.Linq;
using Solleren.TSS.Models;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class CityTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public CityTests(ServerFixture server)
		{
			this.server = server;
		}

		/// <summary>
		/// Logs in and reaches City, or, when a login of an earlier test is still on (the game model
		/// outlives a boot in this process), goes back to City with the footer's City button; waits for the facilities.
		/// </summary>
		void ToCity()
		{
			server.LoginToCity();
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("City")
				&& UnityEngine.Object.FindObjectsOfType<FacilityView>().Length > 0, 30), "scene " + EngineHost.CurrentScene);
			server.Run("wait 30");
			lock (server.Requests) server.Requests.Clear();
		}

		/// <summary>A link of the quest page (quest/index.php): the game's own origin carries the hooks in its query.</summary>
		string Page(string query)
		{
			return "http://127.0.0.1:" + server.Port + "/quest/index.php?" + query;
		}

		string Asked(string path)
		{
			lock (server.Requests) return server.Requests.LastOrDefault(r => r.StartsWith("POST " + path));
		}

		/// <summary>Runs the body while the login's and the synchronize's user info carry the change.</summary>
		static void WithUserInfo(Action<LitJson.JsonData> change, Action body)
		{
			Action<LitJson.JsonData> info = answer => change(answer["login_user_info"]);
			ServerFixture.WithData("admin_tools/force_login.json", info, () => ServerFixture.WithData("startup/synchronize.json", info, body));
		}

		/// <summary>Runs frames until the screen shows the text.</summary>
		static void Shows(string text)
		{
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains(text), 10), EngineHost.Screen());
		}

		/// <summary>Taps and waits for the scene to be shown.</summary>
		void TapTo(string name, string scene)
		{
			server.Run("tap " + name);
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown(scene), 30), "scene " + EngineHost.CurrentScene);
		}

		/// <summary>A dungeon that can be explored is offered by the guide at the first City visit; its button leads there.</summary>
		[Fact]
		public void DungeonGuideShowsAtTheFirstCityVisitAndLeadsToTheDungeon()
		{
			Action<LitJson.JsonData> explorable = answer => answer["login_user_info"]["notification"]["can_explore_dungeon"] = true;
			ServerFixture.WithData("admin_tools/force_login.json", explorable, () => ServerFixture.WithData("startup/synchronize.json", explorable, () =>
			{
				server.LoginToCity();
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("GuideAcceptDungeon"), 30), EngineHost.Screen());
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Dungeon", 30), "scene " + EngineHost.CurrentScene);
			}));
		}

		/// <summary>
		/// The alliances the server recommends are listed in City; a request with none ticked is refused, and the
		/// request for all of them sends the typed greeting to each.
		/// </summary>
		[Fact]
		public void RecommendedAlliancesAreListedAndAJoinRequestGoesToEachTicked()
		{
			server.LoginToCity();
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("[UIButton: Dawn Guard]") && EngineHost.Screen().Contains("[UIButton: Night Owls]"), 30), EngineHost.Screen());
			server.Run("tap requestCheckedButton");
			Assert.Contains("RecommendedAllianceNotChecked", EngineHost.Screen());
			server.Run("tap CommonDialog (Prefab)/centerButton");
			server.Run("tap checkAllButton");
			server.Run("tap requestCheckedButton");
			server.Run("type RecommendedAllianceJoinRequestDialogPanel(Clone)/input Hello");
			server.Run("tap excuteButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("SentJoinRequest"), 30), EngineHost.Screen());
			Assert.NotNull(Asked("/alliance/join.php {\"alliance_id\":11,\"greeting\":\"Hello\"}"));
			Assert.NotNull(Asked("/alliance/join.php {\"alliance_id\":12,\"greeting\":\"Hello\"}"));
		}

		/// <summary>
		/// A queued build brings the queue's side button; its panel lists the build with a cancel button (cancelled after the
		/// confirmation) and offers finishing the village's builds now for CP (the player's 200, after the confirmation).
		/// </summary>
		[Fact]
		public void FacilityQueueCancelsABuildAndFinishesTheBuildsNow()
		{
			// the player's 200 CP in the answers that carry the user's points (the login's, the news', the build's)
			Action<LitJson.JsonData> login = answer => answer["login_user_info"]["user_point"]["free_cp_this_world"] = 200;
			Action<LitJson.JsonData> top = answer => answer["user_point"]["free_cp_this_world"] = 200;
			ServerFixture.WithData("admin_tools/force_login.json", login, () => ServerFixture.WithData("startup/synchronize.json", login,
				() => ServerFixture.WithData("info/check_new.json", top, () => ServerFixture.WithData("facility/build.json", top, () =>
			{
				ToCity();
				Assert.Null(EngineHost.Find("actionButtonPrefab(Clone)"));
				for (int i = 0; i < 2; i++)
				{
					server.Run("tap facilityButton#1");
					server.Run("tap extensionButton");
					server.Run("tap rightButton");
					Assert.True(ServerFixture.Wait(() => EngineHost.Find("actionButtonPrefab(Clone)") != null, 10), EngineHost.Screen());
					server.Run("tap actionButtonPrefab(Clone)");
					Assert.Contains("MessageText \"LevelUpFacility Castle(Lv2)\"", EngineHost.Screen());
					if (i == 0)
					{
						server.Run("tap cancelButton");
						server.Run("tap rightButton");
						Assert.True(ServerFixture.Wait(() => Asked("/facility/cancel.php {\"queue_id\":1}") != null, 10));
					}
				}
				server.Run("tap finishConstructionNowButton");
				server.Run("tap rightButton");
				Assert.True(ServerFixture.Wait(() => Asked("/facility/charge.php {\"village_id\":1}") != null, 10), EngineHost.Screen());
			}))));
		}

		/// <summary>City's header shows the gold (held and its cap) and the population of the server's data.</summary>
		[Fact]
		public void CityHeaderShowsTheResourcesHeld()
		{
			ToCity();
			Shows("goldAmount \"1000 / 10000\"");
			Assert.Contains("populationAmount \"100\"", EngineHost.Screen());
		}

		/// <summary>The village's queue of turning into territory shows its bar in City; the bar's cancel (confirmed) asks the server to cancel it, and the header shows the resources of its answer.</summary>
		[Fact]
		public void VillageTurningIntoTerritoryShowsItsBarWhichCancelsIt()
		{
			Action<LitJson.JsonData> queue = answer => answer["login_user_info"]["queue_territory"] = LitJson.JsonMapper.ToObject("[{\"queue_id\": 5, \"user_id\": 2, "
				+ "\"create_date\": \"2017-04-01 12:00:00\", \"reserve_date\": \"2099-01-01 00:00:00\", \"operation_kind_id\": 205, \"village_id\": 1, "
				+ "\"map_tile_x\": 0, \"map_tile_y\": 0, \"return_fame\": null, \"reload_time\": null}]");
			ServerFixture.WithData("admin_tools/force_login.json", queue, () => ServerFixture.WithData("startup/synchronize.json", queue, () =>
			{
				ToCity();
				// the bar comes with the queue's update (City's synchronize)
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("textLabel \"DuringVillageToTerritory\""), 10), EngineHost.Screen());
				server.Run("tap VillageToTerritoryView/cancelButton");
				server.Run("tap rightButton");
				Assert.True(ServerFixture.Wait(() => Asked("/village/cancel_territory.php {\"village_id\":1}") != null, 10));
				Assert.DoesNotContain("DuringVillageToTerritory", EngineHost.Screen());
				// the cancel's answer carries the player's resources, which the header shows
				Assert.Contains("goldAmount \"1000 / 10000\"", EngineHost.Screen());
			}));
		}

		/// <summary>A world whose end is shown: City's bar tells the end date and opens the world's detail (its setting master).</summary>
		[Fact]
		public void WorldEndBarShowsTheEndDateAndOpensTheWorldsDetail()
		{
			Action<LitJson.JsonData> visible = list => list["game_world"][0]["is_world_end_date_visible"] = true;
			ServerFixture.WithData("admin_tools/force_login_world.json", visible, () =>
			{
				ToCity();
				Assert.Contains("timeText \"2030/01/01 00:00:00\"", EngineHost.Screen());
				server.Run("tap openRewardInfomationOfGameEndButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("\"[000000]The world ends on 2030-01-01.\""), 10), EngineHost.Screen());
				// the rewards' table, a cell a parameter
				Assert.Contains("label \"[000000]100 CP\"", EngineHost.Screen());
			});
		}

		/// <summary>A key quest of City (the castle to level 2): the goddess's balloon tells it, the tutorial asks for the castle, whose outline shows the tutorial's guide; its level-up confirmed, she tells the wait.</summary>
		[Fact]
		public void CityKeyQuestShowsTheGoddessBalloonAndTheGuide()
		{
			Action<LitJson.JsonData> quest = answer => answer["login_user_info"]["key_quest"] = LitJson.JsonMapper.ToObject("{\"quest_id\": 20, \"is_complete\": false, "
				+ "\"asset\": null, \"navigate_scene_name\": \"City\", \"key_quest\": {\"balloon_text\": [\"Level up your castle.\"], \"quest_name\": \"Castle\", "
				+ "\"quest_conditions\": \"Castle Lv2\", \"quest_reward\": []}}");
			ServerFixture.WithData("admin_tools/force_login.json", quest, () => ServerFixture.WithData("startup/synchronize.json", quest, () =>
			{
				ToCity();
				Assert.Contains("balloonText \"Level up your castle.\"", EngineHost.Screen());
				// the tutorial's first step at City's start: the goddess asks for the castle's panel; the outline's guide follows
				Assert.Contains("balloonText \"CastleLevelUpTo2SelectPanelMessage\"", EngineHost.Screen());
				server.Run("tap facilityButton#1");
				Assert.DoesNotContain("CastleLevelUpTo2SelectPanelMessage", EngineHost.Screen());
				Assert.NotNull(EngineHost.Find("TutorialGuide"));
				// the level-up confirmed: the goddess tells the wait for the queue (not the select-panel message again)
				server.Run("tap extensionButton");
				server.Run("tap rightButton");
				Assert.NotNull(Asked("/facility/build.php"));
				Assert.Contains("balloonText \"CastleLevelUpTo2WaitingQueueMessage 600\"", EngineHost.Screen());
			}));
		}

		/// <summary>
		/// The recommended alliances' search with a mood picked in its popup (a tap centres it): the 23 alliances found come
		/// in pages of ten, and the third page's button shows the last three.
		/// </summary>
		[Fact]
		public void RecommendedAllianceSearchPagesTheAlliancesFound()
		{
			ServerFixture.WithData("alliance/search_recommendation_alliance.json", answer =>
			{
				answer["recommended_alliance"] = LitJson.JsonMapper.ToObject("[]");
				for (int i = 1; i <= 23; i++)
					answer["recommended_alliance"].Add(LitJson.JsonMapper.ToObject("{\"alliance\": {\"alliance_id\": " + (100 + i) + ", \"alliance_name\": \"Alliance " + i + "\"}, "
						+ "\"description\": \"\", \"experience_id\": 1, \"leader_name\": \"Leader " + i + "\", \"max_member\": 30, \"member\": 10, \"mood_id\": 1}"));
			}, () =>
			{
				server.LoginToCity();
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("header \"RecommendedAlliance\""), 30), EngineHost.Screen());
				Assert.DoesNotContain("pagerButtons", EngineHost.Screen());
				server.Run("tap searchButton");
				server.Run("tap moodSelectButton");
				server.Run("tap itemSelectionListItemPrefab(Clone)#2");
				server.Run("tap acceptButton");
				Assert.Contains("selectedMoodNameLabel \"Friendly\"", EngineHost.Screen());
				server.Run("tap excuteButton");
				Assert.True(ServerFixture.Wait(() => Asked("/alliance/search_recommendation_alliance.php {\"mood_id\":1,\"experience_id\":0}") != null && EngineHost.Screen().Contains("pagerButtons2"), 10), EngineHost.Screen());
				Assert.DoesNotContain("pagerButtons3", EngineHost.Screen());
				Assert.Contains("[UIButton: Alliance 10]", EngineHost.Screen());
				server.Run("tap pagerButtons2");
				Assert.Contains("[UIButton: Alliance 23]", EngineHost.Screen());
				Assert.DoesNotContain("[UIButton: Alliance 10]", EngineHost.Screen());
			});
		}

		[Fact]
		public void FooterCityButtonReentersCityWhichAsksTheLoginBonusAndShowsTheVillage()
		{
			ToCity();

			server.Run("tap CityButton");
			Assert.True(ServerFixture.Wait(() => server.Asked("/login_bonus/get_login_bonus_list.php")
				&& UnityEngine.Object.FindObjectsOfType<FacilityView>().Length > 0, 30));
			// the village of world_login.json: panel 1 the castle, panel 2 the gold mine at level 1, the rest empty
			FacilityView[] views = UnityEngine.Object.FindObjectsOfType<FacilityView>();
			Assert.Equal(26, views.Length);
			Assert.Equal(200, FacilityViewModel.GetFacilityId(1));
			Assert.Equal("1", FacilityViewModel.GetFacilityLevel(2));
			Assert.Equal(0, FacilityViewModel.GetFacilityId(3));
		}

		/// <summary>The castle's panel, at the left of the landscape screen, opens the castle's outline.</summary>
		[Fact]
		public void TappingTheCastleOpensItsOutline()
		{
			ToCity();
			server.Run("tap facilityButton#1");
			Assert.Contains("title \"Castle - Lv.1\"", EngineHost.Screen());
		}

		/// <summary>A world in its pre-open days disables the footer's Duel, Dungeon, Quest, WarInformation and Tower: a tap on Duel stays in City.</summary>
		[Fact]
		public void PreOpenWorldsFooterIgnoresATapOnDuel()
		{
			var worlds = ServerFixture.Data("admin_tools/force_login_world.json");
			worlds["game_world"][0]["is_pre_open_limited_mode"] = true;
			ServerFixture.WithData(() =>
			{
				ToCity();
				Assert.Contains("DuelButton [UIListItem: Duel] (disabled)", EngineHost.Screen());
				server.Run("tap DuelButton");
				server.Run("wait 30");
				Assert.Equal("City", EngineHost.CurrentScene);
				// nor can it build: the build menu says so
				server.Run("tap facilityButton#3");
				Assert.Contains("preOpenMessage \"PreOpenUnableBuildMessage\"", EngineHost.Screen());
			}, ("admin_tools/force_login_world.json", worlds));
		}

		[Fact]
		public void ExtendingAFacilitySendsTheBuildAndQueuesIt()
		{
			ToCity();

			server.Run("tap facilityButton#1");
			server.Run("tap extensionButton");
			// the confirmation's first button (Accept) is the right one
			server.Run("tap rightButton");
			ServerFixture.Wait(() => server.Asked("/facility/build.php"), 10);

			string request = Asked("/facility/build.php");
			Assert.Contains("\"village_id\":1", request);
			Assert.Contains("\"panel_id\":1", request);
			Assert.DoesNotContain("\"facility_id\"", request);
			// the server's queue item (build.json) is kept and its resources replace the local estimate
			Assert.True(ServerFixture.Wait(() => GameModel.Current.City.FacilityQueue.Any(q => q.QueueId == 1 && q.PanelId == 1), 5));
			Assert.Equal(800, GameModel.Current.City.ResourceStatus.CurrentResource.Money);
		}

		[Fact]
		public void QuestPageLinkOpensThePanelQuestBoardFromTheServersList()
		{
			ToCity();
			server.Run("tap QuestButton");
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("Quest"), 20), "scene " + EngineHost.CurrentScene);

			server.Run("open " + Page("change_scene=PanelQuest"));
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "PanelQuest" && server.Asked("/panel_quest/get_panel_quest_list.php"), 20),
				"scene " + EngineHost.CurrentScene);
			ServerFixture.Wait(() => UnityEngine.Object.FindObjectsOfType<PanelQuestItemView>().Length > 0, 10);
			// panel set 1 of panel_quest_master.json: the goddess's line (number 0) and nine missions
			Assert.Equal(9, UnityEngine.Object.FindObjectsOfType<PanelQuestItemView>().Length);
			Assert.Contains("\"Clear the missions to fill the panel.\"", EngineHost.Screen());

			// mission 1's clear shown and its reward dialog closed, a clear the server tells then refetches the board and leaves no indicator on
			Shows("clearMessageLabel \"PanelQuestClearMessage\"");
			server.Run("tap closeButton#3");
			var board = UnityEngine.Object.FindObjectOfType<PanelQuestView>();
			Assert.True(ServerFixture.Wait(() => board.IsClearEffectFinished, 10));
			int indicators = Assets.Scripts.Common.UnityModalManager.Count;
			ServerFixture.WithData("info/check_new.json", answer => answer["notification"]["panel_quest_cleared"] = true, () =>
			{
				GameModel.Current.CheckNewInfo();
				Assert.True(ServerFixture.Wait(() => !board.IsClearEffectFinished, 10));
			});
			Assert.Equal(indicators, Assets.Scripts.Common.UnityModalManager.Count);
		}

		[Fact]
		public void DestroyingAFacilityFromItsDetailSendsTheRemoval()
		{
			ToCity();

			// panel 6: the mana spring (world_login.json)
			server.Run("tap facilityButton#6");
			server.Run("tap " + CityController.UI_NAME_FACILITY_DETAIL_BUTTON);
			server.Run("tap destructionButton");
			server.Run("tap rightButton");
			ServerFixture.Wait(() => server.Asked("/facility/remove.php"), 10);

			string request = Asked("/facility/remove.php");
			Assert.Contains("\"village_id\":1", request);
			Assert.Contains("\"panel_id\":6", request);
			Assert.True(ServerFixture.Wait(() => GameModel.Current.City.FacilityQueue.Any(q => q.QueueId == 2 && q.OperationKindId == 203), 5));
		}

		[Fact]
		public void FooterQuestButtonOpensTheQuestPageWhoseQuestNavigatesTheFooter()
		{
			ToCity();

			server.Run("tap QuestButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Quest", 20), "scene " + EngineHost.CurrentScene);
			Assert.True(ServerFixture.Wait(() => { lock (server.Requests) return server.Requests.Any(r => r.StartsWith("GET /quest/index.php?TSSID=")); }, 10));

			// the page's quest (quest/index.php) points at the Deck scene: the footer's frame moves onto the Deck button
			server.Run("open " + Page("quest_data=%7B%22quest_id%22%3A1%2C%22is_complete%22%3Afalse%2C%22asset%22%3Anull%2C%22navigate_scene_name%22%3A%22Deck%22%2C%22key_quest%22%3Anull%7D"));
			Assert.Equal("Deck", GameModel.Current.User.Quest.NavigateSceneName);
			GameObject frame = EngineHost.AllObjects.First(go => go.name == "navigationFrame");
			Assert.True(frame.activeInHierarchy);
			Assert.Equal("DeckButton", frame.transform.parent.name);
		}

		[Fact]
		public void QuestNavigationPagesThroughItsPictures()
		{
			ToCity();
			server.Run("tap QuestButton");
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("Quest"), 20), "scene " + EngineHost.CurrentScene);

			// the page starts the navigation of quest_navi_1: a page for each of its pictures, with its text
			server.Run("open " + Page("start_quest_navi=" + Uri.EscapeDataString("{\"asset_name\":\"quest_navi_1\"}")));
			Assert.Contains("explanation \"[#24162A]quest_navi_1 page 1\"", EngineHost.Screen());
			server.Run("tap panelNextButton");
			Assert.Contains("explanation \"[#24162A]quest_navi_1 page 2\"", EngineHost.Screen());
			// the last page: Next is disabled (the dismissed first page still counts)
			Assert.Contains("panelNextButton [UIButton: ] (disabled)", EngineHost.Screen());
			server.Run("tap panelPrevButton");
			Assert.Contains("explanation \"[#24162A]quest_navi_1 page 1\"", EngineHost.Screen());
			Assert.Contains("panelNextButton [UIButton: ]\n", EngineHost.Screen());
		}

		[Fact]
		public void BuildingOnAnEmptyPanelSendsTheBuild()
		{
			ToCity();

			// panel 3 is empty (world_login.json): the construction list opens; its first item's button opens the detail
			server.Run("tap facilityButton#3");
			Assert.DoesNotContain("PreOpenUnableBuildMessage", EngineHost.Screen());
			server.Run("tap ConstructionListItem(Clone)/" + CityController.UI_NAME_FACILITY_CONSTRUCTION_BUTTON);
			int facilityId = UnityEngine.Object.FindObjectOfType<CityController>().MasterFacilityId;
			Assert.NotEqual(0, facilityId);
			server.Run("tap constructionButton");
			server.Run("tap rightButton");
			ServerFixture.Wait(() => server.Asked("/facility/build.php"), 10);

			string request = Asked("/facility/build.php");
			Assert.Contains("\"panel_id\":3", request);
			Assert.Contains("\"facility_id\":" + facilityId, request);
		}

		/// <summary>A new player's base capture list: no targets, and the thread's notifications (all empty) open no dialog and throw nothing.</summary>
		[Fact]
		public void BaseCaptureOfANewPlayerListsNoTargets()
		{
			ToCity();
			server.Run("tap baseCaptureButtonPrefab(Clone)");
			Assert.True(ServerFixture.Wait(() => server.Asked("/base_capture/get_base_capture_list.php") && EngineHost.Screen().Contains("registerValue \"0/10\""), 10), EngineHost.Screen());
			Assert.DoesNotContain("BaseCaptureNotification", EngineHost.Screen());
			Assert.DoesNotContain(GoogleAnalyticsV4.getInstance().hits, h => h.StartsWith("exception: "));
		}

		/// <summary>
		/// The base capture button: the player's two registered targets, after the thread's notifications (the NPC left the Fort,
		/// Fort 2 fell: two dialogs, the empty one between them skipped); the Fort's detail shows its NPC card from the master.
		/// </summary>
		[Fact]
		public void BaseCaptureListsTheTargetsAfterTheNotificationsAndOpensTheFortsNpc()
		{
			string file = System.IO.Path.Combine(AppContext.BaseDirectory, "ServerData", "base_capture", "get_base_capture_list.json");
			string original = System.IO.File.ReadAllText(file);
			string target = "{\"base_capture_id\": 1, \"state\": 1, \"name\": \"Fort\", \"pos\": {\"x\": 12, \"y\": 8}, \"dispatch_num\": 0, \"arrival_num\": 0, \"date_modified\": \"2017-04-01 12:00:00\", \"is_dispatched\": false}";
			System.IO.File.WriteAllText(file, "{\"info_list\": [" + target + ", " + target.Replace("\"Fort\"", "\"Fort 2\"").Replace("\"x\": 12", "\"x\": 14") + "], "
				+ "\"base_capture_notification\": [\"The NPC left Fort\", \"\", \"Fort 2 fell\"]}");
			try
			{
				ToCity();
				server.Run("tap baseCaptureButtonPrefab(Clone)");
				Assert.True(ServerFixture.Wait(() => server.Asked("/base_capture/get_base_capture_list.php") && EngineHost.Screen().Contains("registerValue \"2/10\""), 10), EngineHost.Screen());
				Assert.Contains("BaseCaptureNotificationNpcExclusion", EngineHost.Screen());
				server.Run("tap CommonDialog (Prefab)/centerButton");
				Assert.Contains("BaseCaptureNotificationDestroyed", EngineHost.Screen());
				server.Run("tap CommonDialog (Prefab)/centerButton");
				Assert.Contains("targetButton [CommonUIButton: Fort 2 (14,8)]", EngineHost.Screen());

				server.Run("tap targetButton");
				Assert.True(ServerFixture.Wait(() => Asked("/base_capture/get_base_capture_detail.php") != null && EngineHost.Screen().Contains("npcName \"Bandit\""), 10), EngineHost.Screen());
				Assert.Contains("{\"map_pos\":{\"x\":12,\"y\":8}}", Asked("/base_capture/get_base_capture_detail.php"));
				Assert.Contains("rankValue \"3\"", EngineHost.Screen());
			}
			finally
			{
				System.IO.File.WriteAllText(file, original);
			}
		}

		[Fact]
		public void QuestCompleteLinkMovesTheFootersFrameOntoTheQuestButton()
		{
			ToCity();
			server.Run("tap QuestButton");
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("Quest"), 20), "scene " + EngineHost.CurrentScene);
			server.Run("open " + Page("quest_data=%7B%22quest_id%22%3A1%2C%22is_complete%22%3Afalse%2C%22asset%22%3Anull%2C%22navigate_scene_name%22%3A%22Deck%22%2C%22key_quest%22%3Anull%7D"));

			server.Run("open " + Page("is_quest_complete=1"));
			Assert.True(GameModel.Current.User.Quest.IsComplete);
			GameObject frame = EngineHost.AllObjects.First(go => go.name == "navigationFrame");
			Assert.Equal("QuestButton", frame.transform.parent.name);
		}

		[Fact]
		public void ExtendedHomeVillageBringsItsAdviceToCity()
		{
			var login = ServerFixture.Data("admin_tools/force_login.json");
			login["login_user_info"]["village"][0]["extension_flg"] = true;
			ServerFixture.WithData(() =>
			{
				// the login brings the extended home village; the advice shows when City takes the news again
				ToCity();
				for (int i = 0; i < 2; i++)
				{
					server.Run("tap CityButton");
					Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("City"), 30));
					server.Run("wait 30");
				}
				Assert.Contains("adviceText \"UNLOCKED_VILLAGE_EXTENSION\"", EngineHost.Screen());
				server.Run("tap adviceView/button");
				Assert.DoesNotContain("adviceText", EngineHost.Screen());
			}, ("admin_tools/force_login.json", login));
		}

		/// <summary>A drag across the extended village scrolls the city with the finger, to its right edge (only the edge's left scroll button shows).</summary>
		[Fact]
		public void DraggingTheExtendedVillageScrollsTheCity()
		{
			var login = ServerFixture.Data("admin_tools/force_login.json");
			login["login_user_info"]["village"][0]["extension_flg"] = true;
			ServerFixture.WithData(() =>
			{
				ToCity();
				Assert.DoesNotContain("scrollLeftButton", EngineHost.Screen());
				server.Run("drag facilityButton#13 20,254");
				Shows("scrollLeftButtonOnEdge [UIButton: ]");
				Assert.DoesNotContain("scrollRightButton", EngineHost.Screen());
			}, ("admin_tools/force_login.json", login));
		}

		/// <summary>The castle's detail renames the village with the typed name; the village list keeps the one village (the answer is that village).</summary>
		[Fact]
		public void CastleDetailRenamesTheVillage()
		{
			ToCity();
			server.Run("tap facilityButton#1");
			server.Run("tap FacilityDetailButton");
			server.Run("tap changeVillageNameButton");
			Assert.Contains("inputText [UITextField: Castle]", EngineHost.Screen());
			server.Run("type inputText New Home");
			server.Run("tap acceptButton");
			Assert.True(ServerFixture.Wait(() => Asked("/facility/set_village_name.php {\"village_id\":1,\"village_name\":\"New Home\"}") != null, 10));
			Shows("SetBookmarkSuccess");
			server.Run("tap centerButton");
			server.Run("tap areaButtonPrefab (Prefab)");
			Assert.Contains("cityText \"Castle(10,10)\"", EngineHost.Screen());
			Assert.DoesNotContain("cityText \"(0,0)\"", EngineHost.Screen());
		}

		/// <summary>
		/// The village list moves City to the second village; its castle's detail turns it into territory after the confirmation
		/// (an hour, the small masters'), and the village's bar shows.
		/// </summary>
		[Fact]
		public void SecondVillagePickedInTheListTurnsIntoTerritoryFromItsCastle()
		{
			WithUserInfo(info =>
			{
				var village = LitJson.JsonMapper.ToObject(info["village"][0].ToJson());
				village["village_id"] = 2;
				village["village_name"] = "Outpost";
				village["village_x"] = 11;
				for (int i = 0; i < village["facility"].Count; i++) village["facility"][i]["village_id"] = 2;
				info["village"].Add(village);
			}, () =>
			{
				ToCity();
				server.Run("tap areaButtonPrefab (Prefab)");
				Assert.Contains("cityText \"Outpost(11,10)\"", EngineHost.Screen());
				server.Run("tap moveButton#2");
				Assert.True(ServerFixture.Wait(() => GameModel.Current.WorldMap.Village.CurrentVillageId == 2 && !EZGUI.UIManager.InputLocked(), 10));
				server.Run("wait 30");
				server.Run("tap facilityButton#1");
				server.Run("tap FacilityDetailButton");
				server.Run("tap destructionButton");
				Assert.Contains("DestroyVillageConfirmation\\n\\n" + TermDefinition.Instance.RequiredTime + " 01:00:00", EngineHost.Screen());
				server.Run("tap rightButton");
				Assert.True(ServerFixture.Wait(() => Asked("/village/village_to_territory.php {\"village_id\":2}") != null, 10));
				Shows("textLabel \"DuringVillageToTerritory\"");
			});
		}

		/// <summary>A gold mine at its top level is rebuilt into its successor (the master's rebuild facility) after the confirmation.</summary>
		[Fact]
		public void TopLevelFacilityIsRebuiltIntoItsSuccessor()
		{
			WithUserInfo(info => info["village"][0]["facility"][1]["facility_level"] = 3, () =>
			{
				ToCity();
				server.Run("tap facilityButton#2");
				Assert.Contains("extensionButton [UIButton: RebuildFacility]", EngineHost.Screen());
				server.Run("tap extensionButton");
				Assert.Contains("RebuildFacilityConfirmation Gold Mine Gold Mine II", EngineHost.Screen());
				server.Run("tap rightButton");
				Assert.True(ServerFixture.Wait(() => Asked("/facility/build.php {\"village_id\":1,\"panel_id\":2,\"facility_id\":101,\"use_cp\":false}") != null, 10));
			});
		}

		/// <summary>With two builds queued, a third is added for CP: the outline offers it at the item's price and the build is sent with use_cp.</summary>
		[Fact]
		public void ThirdBuildIsQueuedForCp()
		{
			WithUserInfo(info =>
			{
				info["queue_facility"] = LitJson.JsonMapper.ToObject("[{\"queue_id\": 11, \"create_date\": \"2017-04-01 12:00:00\", \"reserve_date\": \"2030-01-01 00:00:00\", "
					+ "\"operation_kind_id\": 202, \"village_id\": 1, \"panel_id\": 2}, {\"queue_id\": 12, \"create_date\": \"2017-04-01 12:00:00\", "
					+ "\"reserve_date\": \"2030-01-01 01:00:00\", \"operation_kind_id\": 202, \"village_id\": 1, \"panel_id\": 6}]");
				info["user_point"]["free_cp_this_world"] = 200;
			}, () =>
			{
				ToCity();
				server.Run("tap facilityButton#1");
				Assert.Contains("chargeExtensionButton [UIButton: PrepareExtensionFacility\\n100CP]", EngineHost.Screen());
				server.Run("tap chargeExtensionButton");
				Assert.Contains("ChargeExtendFacilityConfirmation Castle 100", EngineHost.Screen());
				server.Run("tap rightButton");
				Assert.True(ServerFixture.Wait(() => Asked("/facility/build.php {\"village_id\":1,\"panel_id\":1,\"use_cp\":true}") != null, 10));
			});
		}

		/// <summary>The key quest's button opens its panel: the info button opens the quest's page, the go-to button its scene.</summary>
		[Fact]
		public void KeyQuestPanelOpensTheQuestsPageAndItsScene()
		{
			WithUserInfo(info => info["key_quest"] = LitJson.JsonMapper.ToObject("{\"quest_id\": 4, \"is_complete\": false, \"asset\": null, \"navigate_scene_name\": \"Deck\", "
				+ "\"key_quest\": {\"balloon_text\": [], \"quest_name\": \"Unit\", \"quest_conditions\": \"Set a card in a unit\", \"quest_reward\": []}}"), () =>
			{
				ToCity();
				server.Run("tap questButtonPrefab(Clone)");
				Assert.Contains("requirement \"Set a card in a unit\"", EngineHost.Screen());
				TapTo("infoButton", "Quest");
				Assert.True(ServerFixture.Wait(() => { lock (server.Requests) return server.Requests.Any(r => r.StartsWith("GET /quest/tutorial.php?id=4")); }, 10));
				TapTo("CityButton", "City");
				server.Run("tap questButtonPrefab(Clone)");
				TapTo("navigationButton", "Deck");
			});
		}

		/// <summary>A key quest done: its panel opens in City by itself, and its button leads to the quest page.</summary>
		[Fact]
		public void FinishedKeyQuestOpensItsPanelWhichLeadsToTheQuests()
		{
			WithUserInfo(info => info["key_quest"] = LitJson.JsonMapper.ToObject("{\"quest_id\": 4, \"is_complete\": true, \"asset\": null, \"navigate_scene_name\": \"Deck\", "
				+ "\"key_quest\": {\"balloon_text\": [], \"quest_name\": \"Unit\", \"quest_conditions\": \"\", \"quest_reward\": []}}"), () =>
			{
				ToCity();
				Shows("header \"[#24162A]UnitKeyQuestAchievement\"");
				TapTo("navigationButton", "Quest");
			});
		}

		/// <summary>A tip the server offers pops up in City with its name; closed, the server is told.</summary>
		[Fact]
		public void TipPopsUpAndIsClosed()
		{
			WithUserInfo(info => info["notification"]["can_show_tips"] = true, () => ServerFixture.WithData("tips/get_tips_item.json",
				answer => answer["tips_master"].Add(LitJson.JsonMapper.ToObject("{\"tips_id\": 7, \"name\": \"Build your village\"}")), () =>
			{
				server.LoginToCity();
				Shows("tipsNameLabel \"Build your village\"");
				server.Run("tap declineButton");
				Assert.True(ServerFixture.Wait(() => Asked("/tips/close_tips_item.php {\"tips_id\":7}") != null, 10));
				Assert.DoesNotContain("tipsNameLabel", EngineHost.Screen());
			}));
		}

		/// <summary>A limited item set on sale pops up in City (the advice waits); declined and confirmed, the server is told and it closes.</summary>
		[Fact]
		public void LimitedItemSetOnSalePopsUp()
		{
			WithUserInfo(info => info["notification"]["can_buy_limited_item_set"] = true, () => ServerFixture.WithData("limited/get_limited_item.json",
				answer => answer["limited_item_set_id"].Add(1), () => ServerFixture.WithData("master/small_masters.json",
				masters => masters["small_masters"]["limited_item_set_master"].Add(LitJson.JsonMapper.ToObject("{\"limited_item_set_id\": 1, \"name\": \"Starter Set\", "
					+ "\"limited_item_list\": [], \"required_cp\": 100, \"sale_term_minutes\": 1440}")), () =>
			{
				server.LoginToCity();
				Shows("limitedItemLabel \"Starter Set\"");
				Assert.DoesNotContain("adviceText", EngineHost.Screen());
				server.Run("tap declineButton");
				Assert.Contains("LimitedItemCloseConfirmResident 24", EngineHost.Screen());
				server.Run("tap rightButton");
				Assert.True(ServerFixture.Wait(() => Asked("/limited/decline_limited_item.php {\"user_id\":2,\"limited_item_set_id\":1}") != null, 10));
				Assert.DoesNotContain("limitedItemLabel", EngineHost.Screen());
			})));
		}

		/// <summary>Territories that the alliance's officers removed are told in a dialog listing them, which offers the mail.</summary>
		[Fact]
		public void TerritoriesRemovedByTheAllianceAreTold()
		{
			WithUserInfo(info => info["notification"]["has_removed_territory_by_alliance_post"] = true, () =>
			{
				server.LoginToCity();
				Shows("AlliancePostNotificationRemovedTerritory");
				Assert.Contains("\\nTerritory", EngineHost.Screen());
				Assert.Contains("rightButton [UIButton: GoTo MailScene]", EngineHost.Screen());
			});
		}

		/// <summary>A strife in battle: City's guide offers it, and its button leads to the strife's information.</summary>
		[Fact]
		public void StrifeInBattleIsOfferedByTheGuide()
		{
			ServerFixture.WithData("strife/get_current_match_info.json", answer => answer["strife_match_info"]["war_state"] = 3, () =>
			{
				server.LoginToCity();
				Shows("GuideAcceptAfterStrifeStart");
				TapTo("CommonDialog (Prefab)/rightButton", "StrifeInformation");
			});
		}

		/// <summary>News newer than the last look brings City's news button, which opens the notice page.</summary>
		[Fact]
		public void NewsButtonOpensTheNoticePage()
		{
			WithUserInfo(info => info["notification"]["news_express_dt"] = "2017-04-01 12:00:00", () =>
			{
				server.LoginToCity();
				Shows("newsButtonPrefab(Clone)");
				server.Run("tap newsButtonPrefab(Clone)");
				Assert.True(ServerFixture.Wait(() => { lock (server.Requests) return server.Requests.Any(r => r.StartsWith("GET /notice/index.php?time_stamp=")); }, 10));
				Assert.DoesNotContain("newsButtonPrefab(Clone)", EngineHost.Screen());
			});
		}

		/// <summary>A panel quest cleared: City tells it first, then the other news (the advice of the fame enough for a new village) follow.</summary>
		[Fact]
		public void ClearedPanelQuestIsToldBeforeTheAdvice()
		{
			WithUserInfo(info => info["resource_status"]["fame"]["total"] = 200, () => ServerFixture.WithData("admin_tools/force_login.json",
				answer => answer["login_user_info"]["notification"]["panel_quest_cleared"] = true, () =>
			{
				server.LoginToCity();
				Shows("PanelQuestClearMessage");
				Assert.DoesNotContain("adviceText", EngineHost.Screen());
				server.Run("tap CommonDialog (Prefab)/centerButton");
				Shows("adviceText \"UNLOCKED_NEW_VILLAGE_1\"");
			}));
		}

		/// <summary>A mission of the panel board shows its detail, whose button leads to the mission's scene.</summary>
		[Fact]
		public void PanelMissionsDetailLeadsToItsScene()
		{
			ToCity();
			TapTo("QuestButton", "Quest");
			server.Run("open " + Page("change_scene=PanelQuest"));
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "PanelQuest" && EngineHost.Screen().Contains("\"[4B1601]Mission 2\""), 20), "scene " + EngineHost.CurrentScene);
			server.Run("tap itemButton#2");
			Assert.Contains("conditionLabel \"Visit Deck\"", EngineHost.Screen());
			TapTo("transitionButton", "Deck");
		}

		/// <summary>The login's new-info reload time has the footer ask for new info when it is up; the answer's mail shows its button.</summary>
		[Fact]
		public void NewInfoIsAskedAgainWhenItsReloadTimeIsUp()
		{
			WithUserInfo(info => info["notification"]["reload_time"] = 3, () => ServerFixture.WithData("info/check_new.json",
				answer => answer["notification"]["mail"] = 1, () =>
			{
				ToCity();
				Assert.DoesNotContain("mailButtonPrefab(Clone) [UIButton: ] \"1\"", EngineHost.Screen());
				Assert.True(ServerFixture.Wait(() => server.Asked("/info/check_new.php"), 20));
				Shows("mailButtonPrefab(Clone) [UIButton: ] \"1\"");
			}));
		}

		/// <summary>Fame enough for a new village brings its advice, which leads to the map.</summary>
		[Fact]
		public void NewVillageAdviceLeadsToTheMap()
		{
			WithUserInfo(info => info["resource_status"]["fame"]["total"] = 200, () =>
			{
				// City's start queues the advice; it shows when City takes the news again
				ToCity();
				TapTo("CityButton", "City");
				Shows("adviceText \"UNLOCKED_NEW_VILLAGE_1\"");
				TapTo("adviceView/jumpButton", "Map");
			});
		}

		/// <summary>
		/// A player in the tutorial starts at the quest page; the footer keeps the tower closed (a message), and the page's
		/// navigation ends at its scene, the deck, where the goddess guides the unit's setup (the key quest's tutorial).
		/// </summary>
		[Fact]
		public void TutorialStartsAtTheQuestsWhoseNavigationLeadsToTheDecksGuide()
		{
			WithUserInfo(info =>
			{
				info["is_tutorial"] = true;
				info["key_quest"] = LitJson.JsonMapper.ToObject("{\"quest_id\": 4, \"is_complete\": false, \"asset\": null, \"navigate_scene_name\": \"Deck\", "
					+ "\"key_quest\": {\"balloon_text\": [], \"quest_name\": \"Unit\", \"quest_conditions\": \"\", \"quest_reward\": []}}");
			}, () =>
			{
				server.Boot();
				Assert.True(ServerFixture.Wait(() => !EZGUI.UIManager.InputLocked() && GameModel.Current.World != null, 30));
				TapTo("loginButton", "Quest");
				server.Run("tap TowerButton");
				Assert.Contains("TowerInTutorialMessage", EngineHost.Screen());
				server.Run("tap centerButton");
				Assert.Equal("Quest", EngineHost.CurrentScene);
				Assert.DoesNotContain("panelNextButton", EngineHost.Screen());
				server.Run("open " + Page("start_quest_navi=" + Uri.EscapeDataString("{\"asset_name\":\"quest_navi_1\",\"next_scene_name\":\"Deck\"}")));
				server.Run("tap panelNextButton");
				TapTo("changeSceneButton", "Deck");
				Shows("balloonText \"SetupUnitMessage\"");
			});
		}

		/// <summary>
		/// In the tutorial each scene start reads its end from the server; once it has ended, the next scene change handles
		/// the end with one more synchronisation, and scene starts read nothing more.
		/// </summary>
		[Fact]
		public void TutorialsEndIsReadAtTheSceneStartsAndHandledOnce()
		{
			ServerFixture.WithData("admin_tools/force_login.json", answer =>
			{
				answer["login_user_info"]["is_tutorial"] = true;
				answer["login_user_info"]["key_quest"] = LitJson.JsonMapper.ToObject("{\"quest_id\": 4, \"is_complete\": false, \"asset\": null, "
					+ "\"navigate_scene_name\": \"Deck\", \"key_quest\": {\"balloon_text\": [], \"quest_name\": \"Unit\", \"quest_conditions\": \"\", \"quest_reward\": []}}");
			}, () =>
			{
				server.Boot();
				Assert.True(ServerFixture.Wait(() => !EZGUI.UIManager.InputLocked() && GameModel.Current.World != null, 30));
				TapTo("loginButton", "Quest");
				Func<int> synchronisations = () => { lock (server.Requests) return server.Requests.Count(r => r.StartsWith("POST /startup/synchronize.php")); };
				Assert.True(ServerFixture.Wait(() => synchronisations() == 1 && !GameModel.Current.User.IsTutorial, 10));
				// the end's synchronisation brings the campaign's news first
				TapTo("CityButton", "Campaign");
				Assert.Equal(2, synchronisations());
				TapTo("closeButton", "City");
				TapTo("MapButton", "Map");
				TapTo("CityButton", "City");
				server.Run("wait 60");
				Assert.Equal(2, synchronisations());
			});
		}

		/// <summary>A build speed-up coupon held: the queue's finish-now button offers the coupon, and the builds are finished with it.</summary>
		[Fact]
		public void BuildsAreFinishedWithACouponHeld()
		{
			WithUserInfo(info => info["queue_facility"] = LitJson.JsonMapper.ToObject("[{\"queue_id\": 11, \"create_date\": \"2017-04-01 12:00:00\", "
				+ "\"reserve_date\": \"2030-01-01 00:00:00\", \"operation_kind_id\": 202, \"village_id\": 1, \"panel_id\": 2}]"), () =>
				ServerFixture.WithData("item/get_user_coupon.json", answer => answer["user_coupon"]["coupon_speed_build"] = 1, () =>
			{
				ToCity();
				// the queue's panel is out until its side button brings it in
				Assert.DoesNotContain("Header_ConstructionInformation", EngineHost.Screen());
				server.Run("tap actionButtonPrefab(Clone)");
				Assert.Contains("finishConstructionNowButton [UIButton: FacilityQueueAllExecutionConfirmationTicket 1]", EngineHost.Screen());
				server.Run("tap finishConstructionNowButton");
				Assert.Contains("ChargeItemSpeedBuildFormat Build Speed-up Coupon", EngineHost.Screen());
				server.Run("tap rightButton");
				Assert.True(ServerFixture.Wait(() => Asked("/facility/charge.php {\"village_id\":1}") != null, 10));
			}));
		}
	}
}
