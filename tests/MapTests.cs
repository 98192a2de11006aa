using System;
using System.Linq;
using System.Text.Json.Nodes;
using Solleren.TSS.Models;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The world map and the war screens, walked from the footer.</summary>
	public class MapTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public MapTests(ServerFixture server)
		{
			this.server = server;
		}

		/// <summary>Logs in (to City) and taps a footer menu button; waits for the scene.</summary>
		void FromFooter(string button, string scene)
		{
			server.LoginToCity();
			server.Run("tap " + button);
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown(scene), 60), "scene " + EngineHost.CurrentScene);
			server.Run("wait 60");
		}

		/// <summary>The name a tap takes for the shown tile at p (the tile views are pooled copies of one prefab: the n-th of them).</summary>
		static string Tile(Point p)
		{
			var map = UnityEngine.Object.FindObjectOfType<MapControllerBase>();
			var tiles = EngineHost.AllObjects.Where(o => o.activeInHierarchy && o.name == "mapTile(Clone)").ToList();
			int index = tiles.FindIndex(t => map.Coordinate.ConvertBack(t.transform.localPosition.x, t.transform.localPosition.y) == p);
			Assert.True(index >= 0, "tile " + p.X + "," + p.Y + " is not shown");
			// the screen names each tile as the tap takes it
			Assert.Contains("mapTile(Clone) (mapTile(Clone)#" + (index + 1) + ")\n", EngineHost.Screen());
			return "mapTile(Clone)#" + (index + 1);
		}

		/// <summary>The world map from the footer, with its tiles shown; then a tap on the tile at p.</summary>
		void TapTile(Point p)
		{
			FromFooter("MapButton", "Map");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("\"Castle\""), 30), EngineHost.Screen());
			server.Run("tap " + Tile(p));
		}

		[Fact]
		public void TappedTileOpensItsOutlineBesideItAndDispatches()
		{
			TapTile(new Point(11, 11));
			var outline = UnityEngine.Object.FindObjectOfType<WorldMapTileOutlineView>();
			Assert.True(outline.gameObject.activeInHierarchy);
			Assert.Equal(new Point(11, 11), outline.ViewModel.TilePos);
			// the tile is right of the screen's centre: the outline opens on its left
			Assert.Equal(-130f, outline.transform.localPosition.x);
			server.Run("tap dispatchButton");
			Assert.True(ServerFixture.Wait(() => server.Asked("/battle/unit_troop_status.php") && EngineHost.Screen().Contains("sortieButton [UIButton: Dispatch]\n"), 30), EngineHost.Screen());
			// the panel opened for the first time shows the unit's data with their labels
			Assert.Contains("Label \"" + TermDefinition.Instance.UnitTotalCombatpower + ":\"", EngineHost.Screen());
			// the locked second unit's tab tells when it unlocks; back on the first unit the message is gone
			server.Run("tap tabList1");
			Assert.Contains("emptyMessage \"Unit 2 unlocks at castle level 3\"", EngineHost.Screen());
			server.Run("tap tabList0");
			Assert.DoesNotContain("emptyMessage", EngineHost.Screen());
			server.Run("tap sortieButton");
			server.Run("tap rightButton");
			Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/battle/dispatch_unit.php") && r.Contains("\"target_x\":11,\"target_y\":11")), 30));
			// its answer is taken (no error dialog): the player's state is synchronised after it
			Assert.True(ServerFixture.Wait(() => { lock (server.Requests) return server.Requests.SkipWhile(r => !r.Contains("/battle/dispatch_unit.php")).Any(r => r.Contains("/startup/synchronize.php")); }, 30));
			Assert.DoesNotContain("dialogText", EngineHost.Screen());
		}

		[Fact]
		public void OpenMapLinkCentresTheMapOnTheBlinkingTile()
		{
			server.LoginToCity();
			server.Run("tap HelpButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Help", 60), "scene " + EngineHost.CurrentScene);
			server.Run("open http://127.0.0.1:" + server.Port + "/help/?open_map=%7B%22x%22%3A11%2C%22y%22%3A10%7D");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Map" && server.Asked("/map/map.php"), 60), "scene " + EngineHost.CurrentScene);
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("\"Castle\""), 30), EngineHost.Screen());
			Assert.Equal(new Point(11, 10), GameModel.Current.WorldMap.CurrentTilePoint);
			// the tile blinks (so does the player's castle beside it, of the same alliance); an empty tile doesn't
			Assert.True(EngineHost.Find(Tile(new Point(11, 10))).GetComponent<Animation>().isPlaying);
			Assert.False(EngineHost.Find(Tile(new Point(11, 11))).GetComponent<Animation>().isPlaying);
		}

		[Fact]
		public void OwnTerritoryBecomesAVillageAfterConfirmation()
		{
			TapTile(new Point(11, 10));
			server.Run("tap detailButton");
			server.Run("tap territoryToVillageButton/_button");
			server.Run("tap rightButton");
			Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/village/territory_to_village.php") && r.Contains("\"village_id\":2")), 30));
			// the map is fetched again; the territory's queue is shown and its actions wait for it
			Assert.True(ServerFixture.Wait(() => server.Requests.Count(r => r.Contains("/map/map.php")) >= 2, 30));
			Assert.Contains("TerritoryToVillageRemainingTime", EngineHost.Screen());
			Assert.DoesNotContain("[CommonUIButton: " + TermDefinition.Instance.LevelUp + "]", EngineHost.Screen());
		}

		[Fact]
		public void OwnTerritoryIsAbandonedAfterConfirmation()
		{
			TapTile(new Point(11, 10));
			server.Run("tap detailButton");
			server.Run("tap removeTerritoryButton/_button");
			server.Run("tap rightButton");
			Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/village/remove_territory.php") && r.Contains("\"village_id\":2")), 30));
			Assert.True(ServerFixture.Wait(() => server.Requests.Count(r => r.Contains("/map/map.php")) >= 2 && EngineHost.Screen().Contains("VillageDestructionRemainingTime"), 30), EngineHost.Screen());
		}

		[Fact]
		public void SortieViewReloadsTheUnitStatusWhenTheCastleFallOfTheLoginEnds()
		{
			string end = DateTime.Now.AddSeconds(60).ToString("yyyy-MM-dd HH:mm:ss");
			ServerFixture.WithData(() =>
			{
				TapTile(new Point(11, 11));
				server.Run("tap dispatchButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/battle/unit_troop_status.php"), 30));
				// the castle stays fallen for a minute (of 30 frames a second): the status is asked again once it ends
				server.Run("wait 300");
				Assert.Equal(1, server.Requests.Count(r => r.Contains("/battle/unit_troop_status.php")));
				server.Run("wait 2000");
				Assert.True(server.Requests.Count(r => r.Contains("/battle/unit_troop_status.php")) >= 2);
			}, Login(info => info["castle_fall_end_date"] = end));
		}

		[Fact]
		public void DeclinedLevelUpAsksNothingAndAnAcceptedOneSpendsFame()
		{
			TapTile(new Point(11, 10));
			server.Run("tap detailButton");
			double fame = GameModel.Current.City.ResourceStatus.Fame.Current;
			server.Run("tap levelUpButton/_button");
			// the confirmation names the fame it costs; it is modal: the footer behind it takes no tap (the map stays)
			Assert.Contains("LevelUpConfirmation 10", EngineHost.Screen());
			server.Run("tap CityButton");
			Assert.False(ServerFixture.Wait(() => EngineHost.CurrentScene != "Map", 3));
			server.Run("tap leftButton");
			Assert.False(server.Asked("/village/levelup_territory.php"));
			Assert.DoesNotContain("LevelUpConfirmation", EngineHost.Screen());
			server.Run("tap levelUpButton/_button");
			server.Run("tap rightButton");
			Assert.True(ServerFixture.Wait(() => server.Asked("/village/levelup_territory.php"), 30));
			// level 2 of the territory level master costs 10 fame
			Assert.Equal(fame - 10, GameModel.Current.City.ResourceStatus.Fame.Current);
		}

		[Fact]
		public void NpcFortIsRegisteredForBaseCaptureAfterConfirmationThenOpensItsInformation()
		{
			TapTile(new Point(12, 8));
			server.Run("tap detailButton");
			server.Run("tap baseCaptureButton/_button");
			server.Run("tap leftButton");
			Assert.False(server.Asked("/base_capture/register_base_capture.php"));
			server.Run("tap baseCaptureButton/_button");
			server.Run("tap rightButton");
			Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/base_capture/register_base_capture.php") && r.Contains("\"map_pos\":{\"x\":12,\"y\":8}")), 30));
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains(TermDefinition.Instance.BaseCaptureRegistrationFinishedDialogMessage), 30), EngineHost.Screen());
			server.Run("tap centerButton");
			// registered: the same button now opens the target's detail over the map
			Assert.Contains("[CommonUIButton: " + TermDefinition.Instance.BaseCaptureInformationButtonLabel + "]", EngineHost.Screen());
			server.Run("tap baseCaptureButton/_button");
			Assert.True(ServerFixture.Wait(() => server.Asked("/base_capture/get_base_capture_detail.php") && EngineHost.Screen().Contains("positionButton [CommonUIButton: Fort (12,8)]"), 30), EngineHost.Screen());
		}

		[Fact]
		public void DraggedMapFetchesTheTilesAroundItsNewCentre()
		{
			FromFooter("MapButton", "Map");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("\"Castle\""), 30), EngineHost.Screen());
			// the fort's tile dragged to the screen's centre: a drag, not a tap on it
			server.Run("drag " + Tile(new Point(12, 8)) + " 568,320");
			Assert.Equal(new Point(12, 8), GameModel.Current.WorldMap.CurrentTilePoint);
			Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<WorldMapTileOutlineView>(), v => v.gameObject.activeInHierarchy);
			Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/map/map.php") && r.Contains("\"map_x\":12,\"map_y\":8")), 30));
		}

		[Fact]
		public void WorldMapShowsTilesFromMapData()
		{
			FromFooter("MapButton", "Map");
			Assert.True(ServerFixture.Wait(() => server.Asked("/map/map.php") && server.Asked("/map/tile_outline.php"), 30));
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("\"Castle\""), 30), EngineHost.Screen());
			// the centre is the player's own village, as the footer sets it
			Assert.Equal(new Point(10, 10), GameModel.Current.WorldMap.CurrentTilePoint);
		}

		[Fact]
		public void ShowMapFromAnotherSceneOpensTheTilesOutline()
		{
			server.LoginToCity();
			// as the deck's dispatch information, chat and profile do
			WorldMapController.ShowMap(12, 8);
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Map" && server.Asked("/map/map.php"), 60), "scene " + EngineHost.CurrentScene);
			Assert.True(ServerFixture.Wait(() => UnityEngine.Object.FindObjectsOfType<WorldMapTileOutlineView>().Any(v => v.gameObject.activeInHierarchy), 30), EngineHost.Screen());
			Assert.Equal(new Point(12, 8), GameModel.Current.WorldMap.CurrentTilePoint);
		}

		[Fact]
		public void CoordinateSearchMovesTheMapToTheTypedTile()
		{
			FromFooter("MapButton", "Map");
			// the side panel's position button opens the coordinate search (out until then) on the tile in view
			Assert.DoesNotContain("Header_InputAxis", EngineHost.Screen());
			server.Run("tap positionButtonPrefab(Clone)");
			Assert.Contains("Header_InputAxis", EngineHost.Screen());
			server.Run("type inputTextX 12");
			// past the map's edge: its last row
			server.Run("type inputTextY 999");
			server.Run("tap moveAxisButton");
			Assert.Equal(new Point(12, 50), GameModel.Current.WorldMap.CurrentTilePoint);
			Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/map/map.php") && r.Contains("\"map_x\":12,\"map_y\":50")), 30));
			// the fetched tiles are loaded, up to the edge: the tile blinks
			Assert.True(ServerFixture.Wait(() => EngineHost.Find(Tile(new Point(12, 50))).GetComponent<Animation>().isPlaying, 30));
		}

		[Fact]
		public void DraggingTheMiniMapPinPicksTheTileToMoveTo()
		{
			FromFooter("MapButton", "Map");
			server.Run("tap positionButtonPrefab(Clone)");
			// the pin (on tile 10, 10) dragged 32 pixels right and 10 up: its head goes to tile 37, -14
			server.Run("drag mapPin 600,330");
			Assert.Contains("inputTextX [UITextField: 37]", EngineHost.Screen());
			server.Run("tap moveAxisButton");
			Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/map/map.php") && r.Contains("\"map_x\":37,\"map_y\":-14")), 30));
		}

		[Fact]
		public void WarCardSelectorListsTheWarCardsAndSavesTheDeck()
		{
			FromFooter("WarInformationButton", "WarInformation");
			server.Run("tap warDeckButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "WarCardSelector", 60), "scene " + EngineHost.CurrentScene);
			Assert.True(ServerFixture.Wait(() => server.Asked("/war/get_deck_building_cards.php") && server.Asked("/war/get_deck.php"), 30));
			server.Run("wait 30");
			// the three cards that the server offers for the war deck are listed
			Assert.Equal(3, EngineHost.Screen().Split('\n').Count(l => l.Contains("thumbnailButton")));
			server.Run("tap finishButton");
			Assert.True(ServerFixture.Wait(() => server.Asked("/war/set_deck.php"), 30));
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "WarInformation", 60), "scene " + EngineHost.CurrentScene);
		}

		/// <summary>
		/// A war under way, whose synchronisation gives the player's unit: the war map's deck button opens the war deck with
		/// the unit's cards (its unit has no formation), whose Done goes back to the war map.
		/// </summary>
		[Fact]
		public void WarDeckOpensOnTheWarsUnitAndGoesBack()
		{
			var login = ServerFixture.Data("startup/synchronize.json")["login_user_info"];
			ServerFixture.WithData("war/war_info.json", info => info["war_state"] = 3, () => ServerFixture.WithData("war/synchronize.json", sync =>
			{
				sync["war_synchronize_info"]["card"] = LitJson.JsonMapper.ToObject(login["card"].ToJsonString());
				sync["war_synchronize_info"]["unit"] = LitJson.JsonMapper.ToObject(login["unit"].ToJsonString());
			}, () =>
			{
				FromFooter("WarInformationButton", "WarInformation");
				server.Run("tap warMapButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "WarMap" && EngineHost.Find("deckButtonPrefab(Clone)") != null, 60), "scene " + EngineHost.CurrentScene);
				server.Run("tap deckButtonPrefab(Clone)");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "WarDeck" && EngineHost.Screen().Contains("unitText \"Unit1"), 60), "scene " + EngineHost.CurrentScene);
				Assert.Contains("CardsSelected  3/5", EngineHost.Screen());
				Assert.DoesNotContain("CommonDialog", EngineHost.Screen());
				server.Run("tap exitButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "WarMap", 60), "scene " + EngineHost.CurrentScene);
			}));
		}

		[Fact]
		public void BestRecordOpensTheWarRecordPage()
		{
			FromFooter("WarInformationButton", "WarInformation");
			server.Run("tap bestRecordButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "WarRecord", 60), "scene " + EngineHost.CurrentScene);
			// the result panel's best record button opens the personal record page
			Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.StartsWith("GET /war/best_record?")), 30));
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("war/best_record"), 30), EngineHost.Screen());
		}

		[Fact]
		public void StrifeButtonOpensStrifeInformation()
		{
			FromFooter("WarInformationButton", "WarInformation");
			server.Run("tap strifeButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "StrifeInformation", 60), "scene " + EngineHost.CurrentScene);
			Assert.True(ServerFixture.Wait(() => server.Asked("/strife/strife_info.php"), 30));
			server.Run("wait 30");
			// the strife in entry: its match state comes from strife_info's current match
			Assert.Equal(StrifeModel.StrifeStates.InEntry, GameModel.Current.Strife.StrifeState);
			Assert.NotNull(EngineHost.Find("strifeMapButton"));
		}

		[Fact]
		public void WarInformationLeadsToTheWarMapOnTheWarVillage()
		{
			FromFooter("WarInformationButton", "WarInformation");
			Assert.True(server.Asked("/war/war_info.php"));
			server.Run("tap warMapButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "WarMap", 60), "scene " + EngineHost.CurrentScene);
			Assert.True(ServerFixture.Wait(() => server.Asked("/war/map.php") && server.Asked("/war/tile_outline.php"), 30));
			// the war map opens on the village that the war synchronisation gave
			Assert.Equal(new Point(0, 0), GameModel.Current.War.MapModel.CurrentTilePoint);
		}

		/// <summary>The war's preparation ended and its start time has come: closing the preparation end dialog brings the war start dialog.</summary>
		[Fact]
		public void WarInformationShowsTheWarStartAfterThePreparationEndIsClosed()
		{
			ServerFixture.WithData("war/war_info.json", info =>
			{
				info["war_preparation_end_time"] = "now";
				info["war_start_time"] = "now";
			}, () =>
			{
				FromFooter("WarInformationButton", "WarInformation");
				string end = string.Format(TermDefinition.Instance.WarPreparationEnd, 0);
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains(end), 30), EngineHost.Screen());
				server.Run("tap centerButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains(TermDefinition.Instance.WarStart), 30), EngineHost.Screen());
			});
		}

		[Fact]
		public void WarMapFromALinkShowsTheTacticsPointsOfItsWarSync()
		{
			FromFooter("WarInformationButton", "WarInformation");
			server.Run("tap bestRecordButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "WarRecord" && server.Requests.Any(r => r.StartsWith("GET /war/best_record?")), 60), "scene " + EngineHost.CurrentScene);
			server.Run("open http://127.0.0.1:" + server.Port + "/war/best_record?war_show_tile_detail=%7B%22x%22%3A0%2C%22y%22%3A0%7D");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "WarMap" && EngineHost.Find("centerButton") != null, 60), "scene " + EngineHost.CurrentScene);
			// no tactics before the war's synchronisation: their side button is hidden
			Assert.DoesNotContain("tacticsButtonPrefab(Clone)", EngineHost.Screen());
			// the war has begun (the server's war is under way now): its dialog's Accept synchronises the war and reads it again,
			// and the map, the dialog closed, shows in the tactics panel the points that the synchronisation gave
			var info = ServerFixture.Data("war/war_info.json");
			info["war_state"] = 3;
			ServerFixture.WithData(() =>
			{
				server.Run("tap centerButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/war/synchronize.php") && EngineHost.Find("CommonDialog (Prefab)") == null && EngineHost.Screen().Contains("tacticsButtonPrefab(Clone)") && !EZGUI.UIManager.InputLocked(), 30), EngineHost.Screen());
				server.Run("tap tacticsButtonPrefab(Clone)");
				Assert.Contains(TermDefinition.Instance.WarTacticsPoint + " : 30", EngineHost.Screen());
			}, ("war/war_info.json", info));
		}

		/// <summary>The war map's header: its chat shows the remarks that the map info gives, its update asks again, its chat button opens the war's chat page.</summary>
		[Fact]
		public void WarMapHeaderShowsTheWarChatAndOpensTheChatPage()
		{
			var info = ServerFixture.Data("war/mapinfo.json");
			info["server_latest_chat_id"] = 7;
			info["chat_messages"] = JsonNode.Parse("[{\"time\":\"2017-04-01 12:05:00\",\"name\":\"Aldo\",\"text\":\"Hold the east fort\"}]");
			WarUnderWay(() =>
			{
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("Text \"Hold the east fort\""), 30), EngineHost.Screen());
				Func<int> asked = () => server.Requests.Count(r => r.StartsWith("POST /war/mapinfo.php"));
				int before = asked();
				server.Run("tap updateButton");
				Assert.True(ServerFixture.Wait(() => asked() > before, 5));
				Assert.Contains("updateButton [UIButton: ] (disabled)", EngineHost.Screen());
				server.Run("tap WarMapHeaderController/chatButton");
				Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.StartsWith("GET /alliance/chat.php?war_flg=true")), 30));
			}, ("war/mapinfo.json", info));
		}

		/// <summary>The login's answers (force login and synchronisation) with the player's data changed.</summary>
		static (string, JsonNode)[] Login(Action<JsonNode> change)
		{
			return new[] { "admin_tools/force_login.json", "startup/synchronize.json" }.Select(path =>
			{
				var answer = ServerFixture.Data(path);
				change(answer["login_user_info"]);
				return (path, answer);
			}).ToArray();
		}

		/// <summary>A battle queue of the player's unit 1, from its castle, arriving long after now (the later, the higher its id).</summary>
		static JsonNode Queue(int id, int kind, int x, int y)
		{
			return JsonNode.Parse("{\"queue_id\":" + id + ",\"create_date\":\"2017-04-01 12:00:00\",\"reserve_date\":\"2099-04-01 12:" + id + ":00\",\"operation_kind_id\":" + kind
				+ ",\"village_id\":1,\"from_x\":10,\"from_y\":10,\"target_x\":" + x + ",\"target_y\":" + y + ",\"unit_id\":1,\"dispatch_state\":1}");
		}

		/// <summary>The war under way (its synchronisation giving the player's cards and unit, the unit free to go) on the war map.</summary>
		void WarUnderWay(Action body, params (string, JsonNode)[] more)
		{
			var info = ServerFixture.Data("war/war_info.json");
			info["war_state"] = 3;
			var sync = ServerFixture.Data("war/synchronize.json");
			var login = ServerFixture.Data("startup/synchronize.json")["login_user_info"];
			sync["war_synchronize_info"]["card"] = login["card"].DeepClone();
			sync["war_synchronize_info"]["unit"] = login["unit"].DeepClone();
			var status = ServerFixture.Data("battle/unit_troop_status.json");
			ServerFixture.WithData(() =>
			{
				FromFooter("WarInformationButton", "WarInformation");
				server.Run("tap warMapButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "WarMap" && EngineHost.Find("tacticsButtonPrefab(Clone)") != null, 60), "scene " + EngineHost.CurrentScene);
				body();
			}, new[] { ("war/war_info.json", info), ("war/synchronize.json", sync), ("war/unit_troop_status.json", status) }.Concat(more).ToArray());
		}

		/// <summary>The strife information before the player's entry: two matches open to it, and its alliance big enough for a team.</summary>
		void StrifeBeforeEntry(Action body)
		{
			var info = ServerFixture.Data("strife/strife_info.json");
			info["current_war_match"] = null;
			info["war_matches"] = JsonNode.Parse("[{\"matching_time\":\"2030-01-01 00:00:00\",\"start_time\":\"2030-01-03 00:00:00\",\"schedule_id\":1,\"is_entry\":false,\"created_team_num\":1},"
				+ "{\"matching_time\":\"2030-01-08 00:00:00\",\"start_time\":\"2030-01-10 00:00:00\",\"schedule_id\":2,\"is_entry\":false,\"created_team_num\":0}]");
			info["alliance_member_num"] = 4;
			ServerFixture.WithData(() =>
			{
				FromFooter("WarInformationButton", "WarInformation");
				server.Run("tap strifeButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "StrifeInformation" && EngineHost.Find("entryButtonPrefab (Prefab)") != null, 60), "scene " + EngineHost.CurrentScene);
				body();
			}, ("strife/strife_info.json", info));
		}

		[Fact]
		public void VillageListOfTheSideButtonMovesTheMapToTheVillage()
		{
			FromFooter("MapButton", "Map");
			// the side panels are out until their side buttons bring them in
			Assert.DoesNotContain(TermDefinition.Instance.Header_MoveTerritoryBase, EngineHost.Screen());
			server.Run("tap positionButtonPrefab(Clone)");
			server.Run("type inputTextX 12");
			server.Run("tap moveAxisButton");
			server.Run("tap areaButtonPrefab (Prefab)");
			Assert.Contains("cityText \"Castle(10,10)\"", EngineHost.Screen());
			server.Run("tap moveButton");
			Assert.Equal(new Point(10, 10), GameModel.Current.WorldMap.CurrentTilePoint);
			Assert.DoesNotContain(TermDefinition.Instance.Header_MoveTerritoryBase, EngineHost.Screen());
		}

		[Fact]
		public void DispatchInformationFiltersTheQueuesAndCancelsOneAfterConfirmation()
		{
			ServerFixture.WithData(() =>
			{
				FromFooter("MapButton", "Map");
				server.Run("tap attackButtonPrefab(Clone)");
				Assert.Equal(2, EngineHost.Screen().Split('\n').Count(l => l.Contains("battleQueueItemPrefab(Clone)")));
				// the filter, opened on its button, keeps the player's own queues
				server.Run("tap switchQueueButton");
				server.Run("tap listItemPrefab (Prefab)#2");
				Assert.Contains("(" + TermDefinition.Instance.SelfQueue, EngineHost.Screen());
				server.Run("tap cancelButton#1");
				server.Run("tap rightButton");
				Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/battle/cancel.php") && r.Contains("\"queue_id\":11")), 30));
			}, Login(info => info["queue_battle"] = new JsonArray(Queue(11, 302, 12, 8), Queue(12, 301, 11, 10))));
		}

		[Fact]
		public void InstantReturnWithoutTheCpOffersToBuyIt()
		{
			ServerFixture.WithData(() =>
			{
				FromFooter("MapButton", "Map");
				server.Run("tap attackButtonPrefab(Clone)");
				// the returning unit's row offers the instant return once the item master is in
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("returnTroopsNowButtonPrefab(Clone)") != null, 30), EngineHost.Screen());
				server.Run("tap returnTroopsNowButtonPrefab(Clone)");
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("ShopNotEnoughCPPopupWindow (Prefab)") != null, 30), EngineHost.Screen());
				Assert.False(server.Asked("/battle/immediate_return.php"));
			}, Login(info => info["queue_battle"] = new JsonArray(Queue(13, 304, 10, 10))));
		}

		/// <summary>A march cancelled comes back (the cancel's answer, ending after now); a return coupon held brings it home now.</summary>
		[Fact]
		public void CancelledMarchIsBroughtHomeNowWithAReturnCoupon()
		{
			var coupon = ServerFixture.Data("item/get_user_coupon.json");
			coupon["user_coupon"]["coupon_speed_return"] = 1;
			ServerFixture.WithData(() =>
			{
				FromFooter("MapButton", "Map");
				server.Run("tap attackButtonPrefab(Clone)");
				server.Run("tap cancelButton");
				server.Run("tap rightButton");
				// the return ends 10 minutes after now
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("returnTroopsNowButtonPrefab(Clone)") != null && EngineHost.Screen().Contains("timeText \"RemainingTime 00:"), 30), EngineHost.Screen());
				server.Run("tap returnTroopsNowButtonPrefab(Clone)");
				Assert.Contains("ChargeItemSpeedReturnFormat Immediate Return", EngineHost.Screen());
				server.Run("tap rightButton");
				Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/battle/immediate_return.php {\"queue_id\":11}")), 30));
			}, Login(info => info["queue_battle"] = new JsonArray(Queue(10, 302, 11, 11))).Append(("item/get_user_coupon.json", coupon)).ToArray());
		}

		[Fact]
		public void UnitManagerOfTheDispatchInformationOpensTheUnitStatusPage()
		{
			FromFooter("MapButton", "Map");
			server.Run("tap attackButtonPrefab(Clone)");
			server.Run("tap moreButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "WebView" && server.Requests.Any(r => r.StartsWith("GET /manage/unit_status.php?")), 60), "scene " + EngineHost.CurrentScene);
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("manage/unit_status"), 30), EngineHost.Screen());
		}

		[Fact]
		public void TileBookmarkFlagsTheTileAndItsListMovesTheMapThereAndDeletesIt()
		{
			TapTile(new Point(12, 8));
			server.Run("tap bookmarkButton");
			server.Run("type inputText Fort");
			server.Run("tap acceptButton");
			Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/map/set_bookmark.php") && r.Contains("\"bookmark_map_name\":\"Fort\"")), 30));
			server.Run("tap centerButton");
			// the server's bookmark flags its tile
			Assert.Contains("labelText \"Bookmark\"", EngineHost.Screen());
			server.Run("tap positionButtonPrefab(Clone)");
			server.Run("tap openBookmarkButton");
			server.Run("tap moveButton");
			Assert.Equal(new Point(12, 8), GameModel.Current.WorldMap.CurrentTilePoint);
			server.Run("tap positionButtonPrefab(Clone)");
			server.Run("tap openBookmarkButton");
			server.Run("tap deleteButton");
			Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/map/delete_bookmark.php") && r.Contains("\"bookmark_map_id\":1")), 30));
		}

		[Fact]
		public void TileReportOpensTheAllianceReportOfTheTile()
		{
			TapTile(new Point(12, 8));
			server.Run("tap tileReportButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Report" && server.Requests.Any(r => r.StartsWith("GET /alliance/report?") && r.Contains("&x=12&y=8")), 60), "scene " + EngineHost.CurrentScene);
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("alliance/report"), 30), EngineHost.Screen());
		}

		[Fact]
		public void BaseCaptureListFiltersItsTargetsAndTheAllianceLeaderDeletesOne()
		{
			var list = ServerFixture.Data("base_capture/get_base_capture_list.json");
			list["info_list"] = JsonNode.Parse("[{\"base_capture_id\":1,\"state\":1,\"name\":\"Fort\",\"pos\":{\"x\":12,\"y\":8},\"dispatch_num\":1,\"arrival_num\":0,\"date_modified\":\"2017-04-01 12:00:00\",\"is_dispatched\":true},"
				+ "{\"base_capture_id\":2,\"state\":1,\"name\":\"Keep\",\"pos\":{\"x\":5,\"y\":14},\"dispatch_num\":0,\"arrival_num\":0,\"date_modified\":\"2017-04-01 12:30:00\",\"is_dispatched\":false}]");
			ServerFixture.WithData(() =>
			{
				server.LoginToCity();
				server.Run("tap baseCaptureButtonPrefab(Clone)");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("targetButton [CommonUIButton: Fort (12,8)]"), 30), EngineHost.Screen());
				// the targets no unit was dispatched to
				server.Run("tap filterNoDispatchButton");
				Assert.DoesNotContain("Fort (12,8)", EngineHost.Screen());
				server.Run("tap filterShowAllButton");
				server.Run("tap targetButton#2");
				Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/base_capture/get_base_capture_detail.php") && r.Contains("\"x\":12,\"y\":8")) && EngineHost.Find("deleteButton") != null, 30), EngineHost.Screen());
				server.Run("tap deleteButton");
				// the delete's answer closes the detail in the City, where no map's tile detail is there to refresh
				var thrown = new System.Collections.Generic.List<string>();
				Application.LogCallback log = (condition, stackTrace, type) => { if (type == LogType.Exception) thrown.Add(condition); };
				Application.logMessageReceived += log;
				try
				{
					server.Run("tap rightButton");
					Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/base_capture/delete_base_capture.php") && r.Contains("\"base_capture_id\":1")), 30));
					server.Run("wait 30");
				}
				finally
				{
					Application.logMessageReceived -= log;
				}
				Assert.Empty(thrown);
				Assert.Null(EngineHost.Find("deleteButton"));
			}, new[] { ("base_capture/get_base_capture_list.json", list) }.Concat(Login(info => { info["alliance"] = JsonNode.Parse("{\"alliance_id\":1,\"alliance_name\":\"Order\"}"); info["alliance_post_type"] = 1; })).ToArray());
		}

		[Fact]
		public void WarTacticsInvokedAfterConfirmationPlayAndSynchroniseTheWar()
		{
			WarUnderWay(() =>
			{
				int synchronized = server.Requests.Count(r => r.Contains("/war/synchronize.php"));
				// the server dates the use to its second (war/tactics.json: now): the use comes a second after the arrival
				Assert.True(ServerFixture.Wait(() => DateTime.Now.AddSeconds(-1) > GameModel.Current.War.MapModel.UserArrivalTime, 5));
				server.Run("tap tacticsButtonPrefab(Clone)");
				server.Run("tap invokeButton");
				server.Run("tap rightButton");
				Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/war/tactics.php") && r.Contains("\"tactics_id\":1")), 30));
				// the tactics used after the player came in play their effect, and the war is synchronised
				Assert.True(ServerFixture.Wait(() => server.Requests.Count(r => r.Contains("/war/synchronize.php")) > synchronized, 30));
			});
		}

		[Fact]
		public void WarDispatchSendsTheUnitToTheTappedTile()
		{
			WarUnderWay(() =>
			{
				server.Run("tap " + Tile(new Point(1, 0)));
				server.Run("tap dispatchButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/war/unit_troop_status.php") && EngineHost.Screen().Contains("sortieButton [UIButton: " + TermDefinition.Instance.Dispatch + "]\n"), 30), EngineHost.Screen());
				server.Run("tap sortieButton");
				server.Run("tap rightButton");
				Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/war/dispatch_unit.php") && r.Contains("\"move_type\":1504,\"target_x\":1,\"target_y\":0")), 30));
			});
		}

		[Fact]
		public void WarRankingSwitchesToTheDefenceRanking()
		{
			var members = ServerFixture.Data("war/member_info.json");
			foreach (var ranking in new[] { ("point_ranking", 50), ("defence_ranking", 51) })
				members[ranking.Item1]["top_player"] = JsonNode.Parse("{\"entry\":{\"rank\":1,\"point\":" + ranking.Item2 + "},\"alliance_name\":\"Chaos\",\"user_name\":\"Foe\"}");
			WarUnderWay(() =>
			{
				server.Run("tap rankingButtonPrefab(Clone)");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("pointText \"50\""), 30), EngineHost.Screen());
				server.Run("tap defenceRankingButton");
				Assert.Contains("pointText \"51\"", EngineHost.Screen());
				Assert.Contains("defenceRankingButton [UIButton: " + TermDefinition.Instance.WarDefenceRanking + "] (disabled)", EngineHost.Screen());
			}, ("war/member_info.json", members));
		}

		[Fact]
		public void StrifeSoloEntryRegistersForTheChosenMatch()
		{
			StrifeBeforeEntry(() =>
			{
				server.Run("tap entryButtonPrefab (Prefab)");
				server.Run("tap aloneEntryButton");
				server.Run("tap entryAppointmentButton#2");
				server.Run("tap rightButton");
				Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/strife/strife_register.php") && r.Contains("\"war_match_id\":2")), 30));
				Assert.True(ServerFixture.Wait(() => GameModel.Current.Strife.StrifeState == StrifeModel.StrifeStates.InEntry, 30));
			});
		}

		[Fact]
		public void StrifeTeamNeedsANameThenIsCreatedAndShowsItsMembers()
		{
			StrifeBeforeEntry(() =>
			{
				server.Run("tap entryButtonPrefab (Prefab)");
				server.Run("tap createTeamEntryButton");
				server.Run("tap entryAppointmentButton#1");
				// no name: the team can't be created
				server.Run("type inputTeamNameTextField ");
				Assert.Contains("acceptButton [CommonUIButton: " + TermDefinition.Instance.Accept + "] (disabled)", EngineHost.Screen());
				server.Run("type inputTeamNameTextField Wolves");
				server.Run("tap acceptButton");
				Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/strife/create_strife_team.php") && r.Contains("\"schedule_id\":1,\"team_name\":\"Wolves\"")), 30));
				server.Run("tap centerButton");
				server.Run("tap changeLayoutButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/strife/get_entry_team_info.php") && EngineHost.Screen().Contains("memberNameButton [CommonUIButton: Player]"), 30), EngineHost.Screen());
			});
		}

		[Fact]
		public void StrifeTeamIsJoinedFromItsSortedList()
		{
			var teams = ServerFixture.Data("strife/get_entry_team_info_list.json");
			teams["entry_team_infos"].AsArray().Add(JsonNode.Parse("{\"team_id\":5,\"team_name\":\"Bears\",\"team_rate\":1600,\"member_infos\":[{\"user_id\":8,\"name\":\"Ally\",\"rate\":1600,\"is_creator\":true}]}"));
			ServerFixture.WithData(() => StrifeBeforeEntry(() =>
			{
				server.Run("tap entryButtonPrefab (Prefab)");
				server.Run("tap selectTeamEntryButton");
				server.Run("tap entryAppointmentButton#1");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("teamNameButton [CommonUIButton: Bears]"), 30), EngineHost.Screen());
				// twice on the average rate: the higher first
				server.Run("tap averageRateHeaderSortButton");
				server.Run("tap averageRateHeaderSortButton");
				Assert.Contains("teamNameButton [CommonUIButton: Bears] (teamNameButton#1)", EngineHost.Screen());
				server.Run("tap teamNameButton#1");
				server.Run("tap rightButton");
				Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/strife/register_strife_team.php") && r.Contains("\"team_id\":5")), 30));
			}), ("strife/get_entry_team_info_list.json", teams));
		}

		[Fact]
		public void StrifeEntryIsDissolvedAfterConfirmation()
		{
			StrifeBeforeEntry(() =>
			{
				server.Run("tap removeEntryButtonPrefab (Prefab)");
				server.Run("tap rightButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/strife/dissolve_strife.php"), 30));
			});
		}

		[Fact]
		public void StrifeDeckKeepsTheCardsDraggedIntoItsSlots()
		{
			FromFooter("WarInformationButton", "WarInformation");
			server.Run("tap strifeButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "StrifeInformation" && EngineHost.Find("strifeDeckButton") != null, 60), "scene " + EngineHost.CurrentScene);
			server.Run("tap strifeDeckButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "WarCardSelector" && EngineHost.Find("thumbnailButton#2") != null, 60), "scene " + EngineHost.CurrentScene);
			// the first two cards onto the first two slots (-180, -108) and (-90, -108)
			server.Run("drag thumbnailButton#1 208,104");
			server.Run("drag thumbnailButton#2 388,104");
			Assert.Contains("cardCountNum \"2/5\"", EngineHost.Screen());
			server.Run("tap finishButton");
			Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/strife/set_deck.php") && r.Contains("\"card_ids\":[1,2]")), 30));
		}

		[Fact]
		public void StrifeMapDispatchesTheStrifeUnit()
		{
			var info = ServerFixture.Data("strife/strife_info.json");
			info["current_war_match"]["war_state"] = 3;
			info["current_war_match"]["war_start_time"] = "2017-04-01 12:00:00";
			// the player's team against another, its own the entry's
			info["current_war_match"]["team_strife_list"] = JsonNode.Parse("[{\"team_id\":1,\"team_name\":\"Wolves\",\"team_rate\":1500,\"is_own\":true,\"team_score\":10,\"member_num\":3},"
				+ "{\"team_id\":2,\"team_name\":\"Bears\",\"team_rate\":1600,\"is_own\":false,\"team_score\":20,\"member_num\":3}]");
			info["entry_team_id"] = 1;
			var sync = ServerFixture.Data("strife/synchronize.json");
			var login = ServerFixture.Data("startup/synchronize.json")["login_user_info"];
			sync["war_synchronize_info"]["card"] = login["card"].DeepClone();
			sync["war_synchronize_info"]["unit"] = login["unit"].DeepClone();
			ServerFixture.WithData(() =>
			{
				FromFooter("WarInformationButton", "WarInformation");
				server.Run("tap strifeButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "StrifeInformation" && GameModel.Current.Strife.StrifeState == StrifeModel.StrifeStates.InStrife && !EZGUI.UIManager.InputLocked(), 60), "scene " + EngineHost.CurrentScene);
				server.Run("tap strifeMapButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "WarMap" && server.Asked("/strife/tile_outline.php") && EngineHost.Screen().Contains("warAllianceNameOwn \"Wolves\""), 60), "scene " + EngineHost.CurrentScene);
				server.Run("wait 60");
				server.Run("tap " + Tile(new Point(1, 0)));
				server.Run("tap dispatchButton");
				// the strife's own unit (the strife's cards), free to go
				Assert.True(ServerFixture.Wait(() => server.Asked("/strife/unit_troop_status.php") && EngineHost.Screen().Contains("sortieButton [UIButton: " + TermDefinition.Instance.Dispatch + "]\n"), 30), EngineHost.Screen());
				server.Run("tap sortieButton");
				server.Run("tap rightButton");
				Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/strife/dispatch_unit.php") && r.Contains("\"unit_id\":1")), 30));
			}, ("strife/strife_info.json", info), ("strife/synchronize.json", sync), ("strife/unit_troop_status.json", ServerFixture.Data("battle/unit_troop_status.json")));
		}
	}
}
