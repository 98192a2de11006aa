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
			// the side panel's position button opens the coordinate search on the tile in view
			server.Run("tap positionButtonPrefab(Clone)");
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
	}
}
