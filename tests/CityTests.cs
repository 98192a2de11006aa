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
		/// Logs in and reaches City (LOGIN-READY.md), or, when a login of an earlier test is still on (the game model
		/// outlives a boot in this process), goes back to City with the footer's City button; waits for the facilities.
		/// </summary>
		void ToCity()
		{
			server.LoginToCity();
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "City" && !EZGUI.UIManager.InputLocked()
				&& UnityEngine.Object.FindObjectsOfType<FacilityView>().Length > 0, 30), "scene " + EngineHost.CurrentScene);
			server.Run("wait 30");
			lock (server.Requests) server.Requests.Clear();
		}

		/// <summary>The active object of that name under the given scene root.</summary>
		static GameObject Under(string root, string name)
		{
			return EngineHost.AllObjects.FirstOrDefault(go => go.name == name && go.activeInHierarchy && go.transform.root.name == root);
		}

		static void Tap(GameObject go)
		{
			Assert.NotNull(go);
			EngineHost.Tap(go);
			Player.Program.Frames(30);
		}

		static GameObject FacilityButton(int panelId)
		{
			FacilityView view = UnityEngine.Object.FindObjectsOfType<FacilityView>().First(v => v.PanelId == panelId);
			return view.transform.Find("facilityButton").gameObject;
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
			}, ("admin_tools/force_login_world.json", worlds));
		}

		[Fact]
		public void ExtendingAFacilitySendsTheBuildAndQueuesIt()
		{
			ToCity();

			Tap(FacilityButton(2));
			Tap(Under("CityController", "extensionButton"));
			// the confirmation's first button (Accept) is the right one
			Tap(EngineHost.Find("rightButton"));
			ServerFixture.Wait(() => server.Asked("/facility/build.php"), 10);

			string request = Asked("/facility/build.php");
			Assert.Contains("\"village_id\":1", request);
			Assert.Contains("\"panel_id\":2", request);
			Assert.DoesNotContain("\"facility_id\"", request);
			// the server's queue item (build.json) is kept and its resources replace the local estimate
			Assert.True(ServerFixture.Wait(() => GameModel.Current.City.FacilityQueue.Any(q => q.QueueId == 1 && q.PanelId == 2), 5));
			Assert.Equal(800, GameModel.Current.City.ResourceStatus.CurrentResource.Money);
		}

		[Fact]
		public void QuestPageLinkOpensThePanelQuestBoardFromTheServersList()
		{
			ToCity();
			server.Run("tap QuestButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Quest" && !EZGUI.UIManager.InputLocked(), 20), "scene " + EngineHost.CurrentScene);

			server.Run("open " + Page("change_scene=PanelQuest"));
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "PanelQuest" && server.Asked("/panel_quest/get_panel_quest_list.php"), 20),
				"scene " + EngineHost.CurrentScene);
			ServerFixture.Wait(() => UnityEngine.Object.FindObjectsOfType<PanelQuestItemView>().Length > 0, 10);
			// panel set 1 of panel_quest_master.json: the goddess's line (number 0) and nine missions
			Assert.Equal(9, UnityEngine.Object.FindObjectsOfType<PanelQuestItemView>().Length);
			Assert.Contains("\"Clear the missions to fill the panel.\"", EngineHost.Screen());
		}

		[Fact]
		public void DestroyingAFacilityFromItsDetailSendsTheRemoval()
		{
			ToCity();

			// panel 6: the mana spring (world_login.json)
			Tap(FacilityButton(6));
			Tap(Under("CityController", CityController.UI_NAME_FACILITY_DETAIL_BUTTON));
			Tap(Under("CityController", "destructionButton"));
			Tap(EngineHost.Find("rightButton"));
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
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Quest" && !EZGUI.UIManager.InputLocked(), 20), "scene " + EngineHost.CurrentScene);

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
			Tap(FacilityButton(3));
			GameObject[] items = EngineHost.AllObjects.Where(go => go.name == CityController.UI_NAME_FACILITY_CONSTRUCTION_BUTTON
				&& go.activeInHierarchy && go.transform.parent.name.EndsWith("(Clone)")).ToArray();
			Tap(items[0]);
			int facilityId = UnityEngine.Object.FindObjectOfType<CityController>().MasterFacilityId;
			Assert.NotEqual(0, facilityId);
			Tap(Under("CityController", "constructionButton"));
			Tap(EngineHost.Find("rightButton"));
			ServerFixture.Wait(() => server.Asked("/facility/build.php"), 10);

			string request = Asked("/facility/build.php");
			Assert.Contains("\"panel_id\":3", request);
			Assert.Contains("\"facility_id\":" + facilityId, request);
		}

		[Fact]
		public void QuestCompleteLinkMovesTheFootersFrameOntoTheQuestButton()
		{
			ToCity();
			server.Run("tap QuestButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Quest" && !EZGUI.UIManager.InputLocked(), 20), "scene " + EngineHost.CurrentScene);
			server.Run("open " + Page("quest_data=%7B%22quest_id%22%3A1%2C%22is_complete%22%3Afalse%2C%22asset%22%3Anull%2C%22navigate_scene_name%22%3A%22Deck%22%2C%22key_quest%22%3Anull%7D"));

			server.Run("open " + Page("is_quest_complete=1"));
			Assert.True(GameModel.Current.User.Quest.IsComplete);
			GameObject frame = EngineHost.AllObjects.First(go => go.name == "navigationFrame");
			Assert.Equal("QuestButton", frame.transform.parent.name);
		}

		[Fact]
		public void ExtendedHomeVillageBringsItsAdviceToCity()
		{
			ToCity();
			var sync = ServerFixture.Data("startup/synchronize.json");
			sync["login_user_info"]["village"][0]["extension_flg"] = true;
			ServerFixture.WithData(() =>
			{
				// City's synchronize brings the extended home village; the advice shows when City takes the news again
				for (int i = 0; i < 2; i++)
				{
					server.Run("tap CityButton");
					Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "City" && !EZGUI.UIManager.InputLocked(), 30));
					server.Run("wait 30");
				}
				Assert.Contains("adviceText \"UNLOCKED_VILLAGE_EXTENSION\"", EngineHost.Screen());
				server.Run("tap adviceView/button");
				Assert.DoesNotContain("adviceText", EngineHost.Screen());
			}, ("startup/synchronize.json", sync));
		}
	}
}
