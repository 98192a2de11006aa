using System;
using System.Linq;
using Solleren.TSS.Models;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The world map and the war screens (jobs.md §2.D, §2.J), walked from the footer.</summary>
	public class MapTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public MapTests(ServerFixture server)
		{
			this.server = server;
		}

		/// <summary>Logs in, closes the campaign page and taps a footer menu button; waits for the scene.</summary>
		void FromFooter(string button, string scene)
		{
			server.Boot();
			server.Run("wait 30");
			server.Run("tap loginButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Campaign", 60), "scene " + EngineHost.CurrentScene);
			server.Run("open uniwebview://webview?close=true");
			Assert.True(ServerFixture.Wait(() => EngineHost.Find(button) != null, 60), "scene " + EngineHost.CurrentScene);
			server.Run("tap " + button);
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == scene, 60), "scene " + EngineHost.CurrentScene);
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
		public void DeclinedLevelUpAsksNothingAndAnAcceptedOneSpendsFame()
		{
			TapTile(new Point(11, 10));
			server.Run("tap detailButton");
			double fame = GameModel.Current.City.ResourceStatus.Fame.Current;
			server.Run("tap levelUpButton/_button");
			// the confirmation names the fame it costs
			Assert.Contains("LevelUpConfirmation 10", EngineHost.Screen());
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
			server.Run("type inputTextY 9");
			server.Run("tap moveAxisButton");
			Assert.Equal(new Point(12, 9), GameModel.Current.WorldMap.CurrentTilePoint);
			Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/map/map.php") && r.Contains("\"map_x\":12,\"map_y\":9")), 30));
		}

		[Fact]
		public void DraggingTheMiniMapPinPicksTheTileToMoveTo()
		{
			FromFooter("MapButton", "Map");
			server.Run("tap positionButtonPrefab(Clone)");
			// the pin (on tile 10, 10) dragged 32 pixels right and 10 up: its head goes to tile 36, -14
			server.Run("drag mapPin 600,330");
			Assert.Contains("inputTextX [UITextField: 36]", EngineHost.Screen());
			server.Run("tap moveAxisButton");
			Assert.True(ServerFixture.Wait(() => server.Requests.Any(r => r.Contains("/map/map.php") && r.Contains("\"map_x\":36,\"map_y\":-14")), 30));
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

		[Fact]
		public void WarMapFromALinkShowsTheTacticsPointsOfItsWarSync()
		{
			FromFooter("WarInformationButton", "WarInformation");
			server.Run("tap bestRecordButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "WarRecord" && server.Requests.Any(r => r.StartsWith("GET /war/best_record?")), 60), "scene " + EngineHost.CurrentScene);
			server.Run("open http://127.0.0.1:" + server.Port + "/war/best_record?war_show_tile_detail=%7B%22x%22%3A0%2C%22y%22%3A0%7D");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "WarMap" && EngineHost.Find("centerButton") != null, 60), "scene " + EngineHost.CurrentScene);
			Assert.Contains(TermDefinition.Instance.WarTacticsPoint + " : 0", EngineHost.Screen());
			// the war has begun: its dialog's Accept synchronises the war, and the tactics panel shows the points it gave
			server.Run("tap centerButton");
			Assert.True(ServerFixture.Wait(() => server.Asked("/war/synchronize.php"), 30));
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains(TermDefinition.Instance.WarTacticsPoint + " : 30"), 30), EngineHost.Screen());
		}
	}
}
