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
