using System;
using System.IO;
using System.Linq;
using Solleren.TSS.Models;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Duel (PvP) and the tower of trials, walked from City with the footer's buttons.</summary>
	public class DuelTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public DuelTests(ServerFixture server)
		{
			this.server = server;
		}

		/// <summary>Logs in and taps the footer's button of the scene; waits until its screen takes taps.</summary>
		void Open(string footerButton, string scene)
		{
			server.LoginToCity();
			server.Run("tap " + footerButton);
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == scene && !EZGUI.UIManager.InputLocked(), 30), "scene " + EngineHost.CurrentScene);
			server.Run("wait 30");
		}

		/// <summary>Runs the body while the server stand-in answers path (under its data folder) with json.</summary>
		static void WithData(string path, string json, Action body)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "ServerData", path);
			string original = File.ReadAllText(file);
			File.WriteAllText(file, json);
			try { body(); }
			finally { File.WriteAllText(file, original); }
		}

		string Line(string name)
		{
			return EngineHost.Screen().Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(name + " "));
		}

		[Fact]
		public void DuelShowsStandingAndOpensTheDeckForEntry()
		{
			Open("DuelButton", "Duel");

			Assert.True(server.Asked("/pvp/duel_info.php") && server.Asked("/pvp/pvpcard_character.php"));
			Assert.Contains("CP x1", Line("rewardText"));
			Assert.Contains("2017-04-02 00:00:00", Line("nextDuelTimeText"));
			// not entered: the play table stays shut
			Assert.Contains("(disabled)", Line("playTableButton"));

			server.Run("tap deckButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "DuelDeck" && !EZGUI.UIManager.InputLocked(), 30), "scene " + EngineHost.CurrentScene);
			server.Run("wait 30");
			// the duel's cost limit (max_cost) bounds the unit
			Assert.Contains(EngineHost.Screen().Split('\n'), l => l.Contains("\"[#675B6B]0[#675B6B]/10\""));
			Assert.Contains("(disabled)", Line("duelCancelButton"));

			server.Run("tap exitButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Duel", 30), "scene " + EngineHost.CurrentScene);
		}

		[Fact]
		public void ViewedDuelReportIsClaimedOnLeaving()
		{
			string info = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", "pvp", "duel_info.json"));
			string report = "[{\"duel_id\": 7, \"date\": \"2017-04-01 12:00:00\", \"is_victory\": true, \"title\": \"Duel\", "
				+ "\"own\": {\"grade\": 1, \"formation_id\": 1, \"name\": \"Player\", \"combat_power\": 10, \"card\": []}, "
				+ "\"opponent\": {\"grade\": 1, \"formation_id\": 1, \"name\": \"Rival\", \"combat_power\": 10, \"card\": []}, "
				+ "\"before_rank_point\": 0, \"after_rank_point\": 10}]";
			WithData("pvp/duel_info.json", info.Replace("\"duel_report\": []", "\"duel_report\": " + report), () =>
			{
				Open("DuelButton", "Duel");
				Assert.False(server.Asked("/pvp/acquire_reward_duel.php"));

				server.Run("tap CityButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/pvp/acquire_reward_duel.php"), 30));
				lock (server.Requests)
					Assert.Contains(server.Requests, r => r.StartsWith("POST /pvp/acquire_reward_duel.php") && r.Contains("7"));
			});
		}

		[Fact]
		public void TowerListsFloorsAndOpensTheChallengeUnit()
		{
			Open("TowerButton", "Tower");

			Assert.True(server.Asked("/tower/get_tower_info.php") && server.Asked("/master/tower_master.php"));
			Assert.Contains("\"5/10\"", Line("staminaLabel"));
			Assert.Contains("\"0/2\"", Line("statusLabel"));

			server.Run("tap huntButton");
			string screen = EngineHost.Screen();
			Assert.Contains("\"Floor 1\"", screen);
			Assert.Contains("\"Floor 2\"", screen);
			Assert.Contains("\"1\"", Line("needKeyText"));

			server.Run("tap challengeButton");
			Assert.True(ServerFixture.Wait(() => server.Asked("/tower/get_tower_unit.php"), 30));
			lock (server.Requests)
				Assert.Contains(server.Requests, r => r.StartsWith("POST /tower/get_tower_card_character.php") && r.Contains("\"floor_id\":1"));
			var unitView = UnityEngine.Object.FindObjectOfType<TowerUnitView>();
			Assert.NotNull(unitView);
			// back from the unit: the view goes, as it must before the footer leaves the tower
			EngineHost.Tap(unitView.GetComponentsInChildren<Transform>().First(t => t.name == "backButton").gameObject);
			Assert.True(ServerFixture.Wait(() => UnityEngine.Object.FindObjectOfType<TowerUnitView>() == null, 10));
			server.Run("tap CityButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "City", 30), "scene " + EngineHost.CurrentScene);
		}
	}
}
