/*
 * End-to-end tests of the duel, league duel, chain duel and tower screens: each test logs the
 * client in to City, taps a footer button, issues tap, drag and back commands through the fixture,
 * and asserts on the text dump from EngineHost.Screen and on the request log in server.Requests.
 * Server answers come from JSON files under ServerData beside the test binaries, and a test edits
 * them beforehand with the local WithData (text replacement) or ServerFixture.WithData (JSON
 * callbacks). Data must be swapped before Open runs, because the client fetches a screen's data on
 * entering it. xUnit shares one ServerFixture across the class, so each swap is undone afterwards.
 */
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
		/// <summary>
		/// The one fixture xUnit builds for this class; its request log and data folder carry over
		/// from test to test.
		/// </summary>
		readonly ServerFixture server;

		/// <summary>
		/// xUnit passes every test instance the same fixture, so nothing here resets state.
		/// </summary>
		public DuelTests(ServerFixture server)
		{
			this.server = server;
		}

		/// <summary>Logs in and taps the footer's button of the scene; waits until its screen takes taps.</summary>
		void Open(string footerButton, string scene)
		{
			// Login comes first because every footer button tested here is tapped from City.
			server.LoginToCity();
			server.Run("tap " + footerButton);
			// The failure message names the scene the client actually reached when the wait ran
			// out.
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown(scene), 30), "scene " + EngineHost.CurrentScene);
			// The fixed wait runs after Shown reports the scene; tests that tap straight after
			// Open depend on it.
			server.Run("wait 30");
		}

		/// <summary>Runs the body while the server stand-in answers path (under its data folder) with json.</summary>
		static void WithData(string path, string json, Action body)
		{
			// Paths are relative to ServerData in the test output folder; the file must already
			// exist or ReadAllText throws before anything is written.
			string file = Path.Combine(AppContext.BaseDirectory, "ServerData", path);
			// The prior text is read before the write so that the finally block can put it back.
			string original = File.ReadAllText(file);
			File.WriteAllText(file, json);
			// Restoring in finally keeps a failed assertion from leaving edited data for later
			// tests, which share the fixture. Nested calls on different files unwind innermost
			// first.
			try { body(); }
			finally { File.WriteAllText(file, original); }
		}

		/// <summary>
		/// Returns the first trimmed screen line that begins with the name followed by a space, or
		/// null. For example, "nextButton" matches "nextButton (disabled) …" but not
		/// "nextButtonLabel …".
		/// </summary>
		string Line(string name)
		{
			return EngineHost.Screen().Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(name + " "));
		}

		/// <summary>
		/// Runs on unedited data, in which the player has not entered the duel.
		/// </summary>
		[Fact]
		public void DuelShowsStandingAndOpensTheDeckForEntry()
		{
			Open("DuelButton", "Duel");

			// Both requests are made on entering the duel screen, before any tap.
			Assert.True(server.Asked("/pvp/duel_info.php") && server.Asked("/pvp/pvpcard_character.php"));
			// The reward and next-time texts are whatever the default duel_info.json holds.
			Assert.Contains("CP x1", Line("rewardText"));
			Assert.Contains("2017-04-02 00:00:00", Line("nextDuelTimeText"));
			// not entered: the play table stays shut, and a tap on it does nothing
			Assert.Contains("(disabled)", Line("playTableButton"));
			server.Run("tap playTableButton");
			Assert.Equal("Duel", EngineHost.CurrentScene);

			// The deck opens even without an entry; the same settle wait as Open follows.
			server.Run("tap deckButton");
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("DuelDeck"), 30), "scene " + EngineHost.CurrentScene);
			server.Run("wait 30");
			// the duel's cost limit (max_cost) bounds the unit
			Assert.Contains(EngineHost.Screen().Split('\n'), l => l.Contains("\"[#675B6B]0[#675B6B]/10\""));
			// Withdrawal is offered only for an entry, so with none its button is disabled.
			Assert.Contains("(disabled)", Line("duelCancelButton"));

			// Exit from the deck returns to the duel screen and not to City.
			server.Run("tap exitButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Duel", 30), "scene " + EngineHost.CurrentScene);
		}

		/// <summary>The login's limited-time duel status (in season) shows the duel screen's limited-time button.</summary>
		[Fact]
		public void LimitedTimeDuelInSeasonShowsItsButton()
		{
			// The same edit is applied to both the forced login answer and the synchronize answer,
			// and both are nested around Open so that the status is set whichever answer the
			// client reads.
			Action<LitJson.JsonData> inSeason = answer => answer["login_user_info"]["limitedtime_duel_status"] = 1;
			ServerFixture.WithData("admin_tools/force_login.json", inSeason, () => ServerFixture.WithData("startup/synchronize.json", inSeason, () =>
			{
				Open("DuelButton", "Duel");
				Assert.NotNull(EngineHost.Find("limitedTimeDuelButton"));
				// the button opens the limited-time duel's notice page
				server.Run("tap limitedTimeDuelButton");
				// The notice is fetched as a GET carrying TSSID in its query; the log is locked
				// because it is read directly.
				Assert.True(ServerFixture.Wait(() => { lock (server.Requests) return server.Requests.Any(r => r.StartsWith("GET /pvp/limited_info?TSSID=")); }, 10));
			}));
		}

		/// <summary>The duel top's history, ranking and reward help open their pages (the history and the ranking in their scenes).</summary>
		[Fact]
		public void DuelTopOpensItsHistoryRankingAndHelpPages()
		{
			Open("DuelButton", "Duel");
			// Each tuple is (button, scene expected after the tap, URL path expected in the web
			// view). The help page opens without leaving the Duel scene.
			foreach (var page in new[] { ("reportButton", "WebView", "/pvp/list.php"), ("rankingButton", "Ranking", "/ranking/pvp"), ("helpButton", "Duel", "/pvp/reward") })
			{
				server.Run("tap " + page.Item1);
				// The URL must carry the fixture's port and the path, then "?TSSID=", so a page
				// served from elsewhere fails the wait.
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == page.Item2 && Line("UniWebviewObject") != null
					&& Line("UniWebviewObject").Contains(":" + server.Port + page.Item3 + "?TSSID="), 30), EngineHost.CurrentScene + " " + Line("UniWebviewObject"));
				// back: the ranking's page closes first, then the scene goes back
				if (page.Item2 != "Duel") server.Run("back");
				if (EngineHost.CurrentScene != "Duel") server.Run("back");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("Duel"), 30), "scene " + EngineHost.CurrentScene);
			}
		}

		[Fact]
		public void DuelTopShowsTheRecordAndTheRank()
		{
			// Data returns the parsed default answer, and these fields are overwritten before it
			// is handed to WithData with its path.
			var info = ServerFixture.Data("pvp/duel_info.json");
			info["record_win"] = 3;
			info["record_lose"] = 1;
			info["rank"] = 12;
			ServerFixture.WithData(() =>
			{
				Open("DuelButton", "Duel");
				// duels, wins and losses; the winning rate in percent; the rank
				Assert.Contains(" 4 3 1", Line("winLossText"));
				// Winning rate is 3 wins out of 4 duels, 3 / 4 × 100 = 75.
				Assert.Contains(" 75", Line("winingRateText"));
				Assert.Contains(" 12", Line("rankingText"));
			}, ("pvp/duel_info.json", info));
		}

		[Fact]
		public void ViewedDuelReportIsClaimedOnLeaving()
		{
			// Read as raw text so that the empty duel_report array can be replaced by string
			// substitution.
			string info = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", "pvp", "duel_info.json"));
			string report = "[{\"duel_id\": 7, \"date\": \"2017-04-01 12:00:00\", \"is_victory\": true, \"title\": \"Duel\", "
				+ "\"own\": {\"grade\": 1, \"formation_id\": 1, \"name\": \"Player\", \"combat_power\": 10, \"card\": []}, "
				+ "\"opponent\": {\"grade\": 1, \"formation_id\": 1, \"name\": \"Rival\", \"combat_power\": 10, \"card\": []}, "
				+ "\"before_rank_point\": 0, \"after_rank_point\": 10}]";
			// the duel top visited twice before the visit that shows the report: the report is claimed once
			Open("DuelButton", "Duel");
			// Ends on City after the Duel screen has been shown twice, both times with no report.
			foreach (string scene in new[] { "City", "Duel", "City" })
			{
				server.Run("tap " + scene + "Button");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown(scene), 30), "scene " + EngineHost.CurrentScene);
			}
			// The swap comes only after those visits, so only the next entry to the duel screen
			// receives report 7.
			WithData("pvp/duel_info.json", info.Replace("\"duel_report\": []", "\"duel_report\": " + report), () =>
			{
				server.Run("tap DuelButton");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("Duel"), 30), "scene " + EngineHost.CurrentScene);
				// Showing the report must not claim it; the claim is expected only when the player
				// leaves.
				Assert.False(server.Asked("/pvp/acquire_reward_duel.php"));

				server.Run("tap CityButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/pvp/acquire_reward_duel.php") && ServerFixture.Shown("City"), 30));
				// Exactly one claim POST mentioning 7 is allowed in the log.
				lock (server.Requests)
					Assert.Single(server.Requests, r => r.StartsWith("POST /pvp/acquire_reward_duel.php") && r.Contains("7"));
			});
		}

		/// <summary>A won duel's report: the win's picture plays; only at its end do the result's message and the Next (Close) button come, which closes the report.</summary>
		[Fact]
		public void DuelResultEnablesItsNextButtonWhenTheWinHasPlayed()
		{
			// One card per side; the own card ends at 80 of 100.
			string own = "{\"grade\": 1, \"formation_id\": 1, \"name\": \"Player\", \"combat_power\": 100, \"card\": [{\"card_number\": 1, \"max_hp\": 100, \"start_hp\": 100, \"end_hp\": 80}, null, null]}";
			// The opponent copy renames the side and turns the "80" into "0", so its card ends at
			// 0 and the own side wins.
			string report = "[{\"duel_id\": 7, \"date\": \"2017-04-01 12:00:00\", \"is_victory\": true, \"title\": \"Duel\", \"own\": " + own
				+ ", \"opponent\": " + own.Replace("Player", "Rival").Replace("80", "0") + ", \"before_rank_point\": 0, \"after_rank_point\": 10}]";
			string info = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", "pvp", "duel_info.json"));
			WithData("pvp/duel_info.json", info.Replace("\"duel_report\": []", "\"duel_report\": " + report), () =>
			{
				Open("DuelButton", "Duel");
				// the versus plays into the hit points; once they have run, a tap shows the result
				Assert.True(ServerFixture.Wait(() => Line("screenTapButton") != null && Line("screenTapButton").Contains("TapTheScreenToSeeNext"), 10), EngineHost.Screen());
				server.Run("tap screenTapButton");
				// Straight after the tap, Next is disabled; the following wait shows it being
				// enabled once the win has played.
				Assert.Contains("(disabled)", Line("nextButton"));
				Assert.True(ServerFixture.Wait(() => !Line("nextButton").Contains("(disabled)"), 10), Line("nextButton"));
				// The message carries the rank points before and after, 0 and 10.
				Assert.Contains("\"DuelPointChangeResult DuelRankPoint 0 10\"", Line("winLoseMessage"));
				server.Run("tap nextButton");
				// Next closes the report, so its button line is gone from the screen.
				Assert.Null(Line("nextButton"));
			});
		}

		/// <summary>
		/// A won rank-up battle: its cut-in plays into the versus and the hit points, the result's Next brings the rank-up with
		/// its reward, whose button opens the present box.
		/// </summary>
		[Fact]
		public void RankUpBattleShowsTheRankUpAndOpensThePresentBox()
		{
			// battle_type is set on the side, and a single hp value replaces the start and end
			// pair used above.
			string own = "{\"grade\": 1, \"battle_type\": 1, \"formation_id\": 1, \"name\": \"Player\", \"combat_power\": 100, \"card\": [{\"card_number\": 1, \"max_hp\": 100, \"hp\": 80}, null, null]}";
			// The opponent's hp becomes 0, the rank points go from 90 to 100, and
			// is_rank_up_or_down turns on the rank-up step carrying the reward and the advice.
			string report = "[{\"duel_id\": 7, \"date\": \"2017-04-01 12:00:00\", \"is_victory\": true, \"title\": \"Duel\", \"own\": " + own
				+ ", \"opponent\": " + own.Replace("Player", "Rival").Replace("\"hp\": 80", "\"hp\": 0") + ", \"before_rank_point\": 90, \"after_rank_point\": 100, "
				+ "\"is_rank_up_or_down\": true, \"reward\": [{\"reward_id\": 1, \"reward_type\": 1, \"count\": 5, \"name\": \"CP x5\"}], \"advice_message\": \"Well done\"}]";
			string info = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", "pvp", "duel_info.json"));
			WithData("pvp/duel_info.json", info.Replace("\"duel_report\": []", "\"duel_report\": " + report), () =>
			{
				Open("DuelButton", "Duel");
				Assert.True(ServerFixture.Wait(() => Line("screenTapButton") != null && Line("screenTapButton").Contains("TapTheScreenToSeeNext"), 10), EngineHost.Screen());
				// The own card's hp of 80 out of max 100 is checked at the tap prompt.
				Assert.Contains("\"[#FFFFFF]HP 80/100\"", Line("cardHP"));
				server.Run("tap screenTapButton");
				Assert.True(ServerFixture.Wait(() => !Line("nextButton").Contains("(disabled)"), 10), Line("nextButton"));
				server.Run("tap nextButton");
				// After Next, the rank-up panel lists the reward by its name and shows the advice
				// text.
				Assert.Contains("CP x5", Line("rankUpRewards"));
				Assert.Contains("\"Well done\"", Line("rankUpDownAdvice"));
				server.Run("tap presentButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "PresentBox", 30), "scene " + EngineHost.CurrentScene);
			});
		}

		/// <summary>Two reports in turn: the second, with one card a side, no longer shows the first's second cards.</summary>
		[Fact]
		public void DuelReportOfOneCardHidesThePreviousReportsSecondCard()
		{
			// Both sides of a report are given the same cards, so each name shows on both sides.
			Func<string, string> side = cards => "{\"grade\": 1, \"formation_id\": 1, \"name\": \"Player\", \"combat_power\": 100, \"card\": [" + cards + "]}";
			Func<int, string, string> report = (id, cards) => "{\"duel_id\": " + id + ", \"date\": \"2017-04-01 12:00:00\", \"is_victory\": true, \"title\": \"Duel\", \"own\": "
				+ side(cards) + ", \"opponent\": " + side(cards) + ", \"before_rank_point\": 0, \"after_rank_point\": 10}";
			string info = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", "pvp", "duel_info.json"));
			// Report 7 carries cards 1 and 2 on each side, and report 8 only card 3; they are
			// shown in that order.
			WithData("pvp/duel_info.json", info.Replace("\"duel_report\": []", "\"duel_report\": [" + report(7, "{\"card_number\": 1, \"max_hp\": 100, \"hp\": 50}, {\"card_number\": 2, \"max_hp\": 100, \"hp\": 50}, null")
				+ ", " + report(8, "{\"card_number\": 3, \"max_hp\": 100, \"hp\": 50}, null, null") + "]"), () =>
			{
				Open("DuelButton", "Duel");
				Assert.True(ServerFixture.Wait(() => Line("screenTapButton") != null && Line("screenTapButton").Contains("TapTheScreenToSeeNext"), 10), EngineHost.Screen());
				// The names checked here and below come from the card master data for these
				// numbers.
				Assert.Contains("cardName \"Knight\"", EngineHost.Screen());
				server.Run("tap screenTapButton");
				Assert.True(ServerFixture.Wait(() => !Line("nextButton").Contains("(disabled)"), 10), Line("nextButton"));
				server.Run("tap nextButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("cardName \"Mage\""), 10), EngineHost.Screen());
				// After moving to report 8, no line may still show the first report's name, which
				// covers slots left over from report 7.
				Assert.DoesNotContain("\"Knight\"", EngineHost.Screen());
			});
		}

		/// <summary>The chain duel's order change: the panel opens on its button with each order's label, own decks and the next opponent's; a drag reorders the decks.</summary>
		[Fact]
		public void ChainDuelOrderChangeShowsTheOrdersAndBothSidesDecks()
		{
			// Own decks hold cards 1, 2 and 3, each in the first slot. The opponent's three decks
			// have combat powers 300, 150 and 200.
			string chain = "{\"banner_image_name\": \"\", \"next_duel_time\": \"2017-04-02 00:00:00\", \"next_match_time\": \"2017-04-02 00:00:00\", "
				+ "\"record_win\": 0, \"record_lose\": 0, \"remain_match_count\": 3, \"rating\": 1000, \"rank\": 0, \"decks\": ["
				+ string.Join(", ", new[] { 1, 2, 3 }.Select(id => "{\"card_id\": [" + id + ", null, null], \"formation_id\": 1}")) + "], "
				+ "\"next_opponent\": {\"name\": \"Rival\", \"decks\": ["
				+ string.Join(", ", new[] { 300, 150, 200 }.Select(power => "{\"card_number\": [1, null, null], \"formation_id\": 1, \"combat_power\": " + power + "}")) + "]}, "
				+ "\"card_was_lost\": false, \"order_names\": [\"First\", \"Second\", \"Third\"], \"chain_duel_report\": [], "
				+ "\"card_rarity_collabo_point_bonus_list\": [], \"collabo_bonus_unit_flags\": [null, null, null]}";
			// DuelInfo puts this object where the data holds "chain_duel": null.
			WithData("pvp/duel_info.json", DuelInfo("chain_duel", chain), () =>
			{
				Open("DuelButton", "Duel");
				server.Run("tap specialDuelButton");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("ChainDuel"), 30), "scene " + EngineHost.CurrentScene);
				// The submit button exists only once the order panel is open.
				Assert.Null(Line("submitButton"));
				server.Run("tap orderButton");
				string screen = EngineHost.Screen();
				Assert.Contains("orderLabelList0 [UISlicedSprite: First]", screen);
				Assert.Contains("orderLabelList2 [UISlicedSprite: Third]", screen);
				Assert.Contains("\"ChainDuelOrderChangeOpponentName Rival\"", Line("opponentName"));
				// Three own decks and three opponent decks each show one combat power line: 3 + 3
				// = 6.
				Assert.Equal(6, screen.Split('\n').Count(l => l.Contains("combatPowerValue ")));
				Assert.Contains("combatPowerValue \"300\"", screen);

				// the first deck dragged onto the third: the confirmed order is sent
				server.Run("drag ownOrderListItemPrefab (Prefab)#1 ownOrderListItemPrefab (Prefab)#3");
				server.Run("tap submitButton");
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/pvp/register_chain_duel.php"), 10));
				lock (server.Requests)
					Assert.Contains(server.Requests, r => r.StartsWith("POST /pvp/register_chain_duel.php") && r.Contains("[{\"card_id\":[3,null,null],\"formation_id\":1},{\"card_id\":[2,null,null],\"formation_id\":1},{\"card_id\":[1,null,null],\"formation_id\":1}]"));
			});
		}

		[Fact]
		public void TowerListsFloorsAndOpensTheChallengeUnit()
		{
			// Runs on the default tower data.
			Open("TowerButton", "Tower");

			// Both the tower state and its master are requested on entering.
			Assert.True(server.Asked("/tower/get_tower_info.php") && server.Asked("/master/tower_master.php"));
			// Keys are 5 of 10 in the default data; the recovery tests rely on this.
			Assert.Contains("\"5/10\"", Line("staminaLabel"));
			Assert.Contains("\"0/2\"", Line("statusLabel"));

			server.Run("tap huntButton");
			string screen = EngineHost.Screen();
			Assert.Contains("\"Floor 1\"", screen);
			Assert.Contains("\"Floor 2\"", screen);
			// Floor 1 of the default data needs one key.
			Assert.Contains("\"1\"", Line("needKeyText"));

			// Challenge requests the floor's unit and that floor's card list, with floor_id 1.
			server.Run("tap challengeButton");
			Assert.True(ServerFixture.Wait(() => server.Asked("/tower/get_tower_unit.php"), 30));
			lock (server.Requests)
				Assert.Contains(server.Requests, r => r.StartsWith("POST /tower/get_tower_card_character.php") && r.Contains("\"floor_id\":1"));
			// The unit view is looked up as a Unity component, not through the screen dump.
			var unitView = UnityEngine.Object.FindObjectOfType<TowerUnitView>();
			Assert.NotNull(unitView);
			// back from the unit (its view is listed first): the view goes, as it must before the footer leaves the tower
			server.Run("tap backButton");
			Assert.True(ServerFixture.Wait(() => UnityEngine.Object.FindObjectOfType<TowerUnitView>() == null, 10));
			// Leaving for City is tried only after the unit view is gone.
			server.Run("tap CityButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "City", 30), "scene " + EngineHost.CurrentScene);
		}

		[Fact]
		public void TowerChallengePlaysTheBattleAndOpensItsReport()
		{
			// Setting front_card_id to 1 gives the challenge unit a card, which the battle needs.
			WithData("tower/get_tower_unit.json", File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", "tower", "get_tower_unit.json"))
				.Replace("\"front_card_id\": null", "\"front_card_id\": 1"), () =>
			{
				Open("TowerButton", "Tower");
				server.Run("tap huntButton");
				server.Run("tap challengeButton");
				// The second challengeButton tap must wait for the unit view, since the floor
				// list's button of that name is still on screen.
				Assert.True(ServerFixture.Wait(() => UnityEngine.Object.FindObjectOfType<TowerUnitView>() != null, 30));
				// the challenge unit's own challenge button (the unit view is listed first)
				server.Run("tap challengeButton");
				server.Run("wait 10");
				server.Run("tap CommonDialog (Prefab)/rightButton");

				// The report request is the sign that the challenge went through; the screen dump
				// is attached if it never comes.
				Assert.True(ServerFixture.Wait(() => server.Asked("/tower/get_tower_report.php"), 30), EngineHost.Screen());
				lock (server.Requests)
					Assert.Contains(server.Requests, r => r.StartsWith("POST /tower/challenge_tower.php") && r.Contains("\"floor_id\":1"));
				Assert.True(ServerFixture.Wait(() => Line("title") != null && Line("title").Contains("\"Floor 1\""), 30), EngineHost.Screen());
				// the playback ends (skipped with its close button): the report's detail page opens and the tower is read again
				server.Run("tap effectSkipButton");
				server.Run("tap CommonDialog (Prefab)/rightButton");
				// The first get_tower_info came from Open, so a count above 1 means the tower was
				// read again after the playback.
				Assert.True(ServerFixture.Wait(() => { lock (server.Requests) return server.Requests.Count(r => r.StartsWith("POST /tower/get_tower_info.php")) > 1; }, 60), EngineHost.Screen());
				lock (server.Requests)
					Assert.Contains(server.Requests, r => r.Contains("/pve_report/detail") && r.Contains("report_id=1"));
			});
		}

		/// <summary>
		/// A battle of one turn (card 1 slashes the floor's card for 30): the playback shows the turn, the action's invocation
		/// and its damage, then the result; the result's close opens the report's detail page.
		/// </summary>
		[Fact]
		public void TowerBattlePlaysItsTurnToTheResult()
		{
			// One turn with one action by card 1 on card 1001, dealing "30" with a hit and no
			// kill.
			string turn = "[{\"action_info\": [{\"action_card_id\": 1, \"action_name\": \"Slash\", \"is_assist\": false, \"target_info\": "
				+ "[{\"accept_card_id\": 1001, \"effect\": \"30\", \"effect_type\": 1, \"hit_status\": 1, \"is_kill\": false}]}]}]";
			string unit = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", "tower", "get_tower_unit.json"));
			string report = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", "tower", "get_tower_report.json"));
			// Two files are swapped together; the report's empty turn_info is replaced by the turn
			// above.
			WithData("tower/get_tower_unit.json", unit.Replace("\"front_card_id\": null", "\"front_card_id\": 1"), () =>
			WithData("tower/get_tower_report.json", report.Replace("\"turn_info\": []", "\"turn_info\": " + turn), () =>
			{
				Open("TowerButton", "Tower");
				server.Run("tap huntButton");
				server.Run("tap challengeButton");
				// the challenge unit's own challenge button (the unit view is listed first)
				server.Run("tap challengeButton");
				server.Run("tap CommonDialog (Prefab)/rightButton");
				// The turn banner, then the action name, then the result panel's close button are
				// awaited in order, tracking the playback's steps.
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("\"BattlePlaybackTurnStart 1\""), 30), EngineHost.Screen());
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("label \"Slash\""), 10), EngineHost.Screen());
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("battlePlaybackResultPanelPrefab (Prefab)/closeButton") != null, 30), EngineHost.Screen());
				server.Run("tap battlePlaybackResultPanelPrefab (Prefab)/closeButton");
				// Closing the result opens report 1's detail page, seen in the request log.
				Assert.True(ServerFixture.Wait(() => { lock (server.Requests) return server.Requests.Any(r => r.Contains("/pve_report/detail") && r.Contains("report_id=1")); }, 30));
			}));
		}

		/// <summary>The duel info of the server's data with a special duel held (league or chain).</summary>
		static string DuelInfo(string key, string json)
		{
			// Read fresh from disk on each call, so edits from earlier calls are not carried over.
			string info = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", "pvp", "duel_info.json"));
			// Only the league needs its visibility flag raised as well as its object.
			if (key == "league_duel") info = info.Replace("\"league_duel_visible\": false", "\"league_duel_visible\": true");
			// If the file lacks the exact text "key": null, Replace changes nothing and the
			// default info is returned.
			return info.Replace("\"" + key + "\": null", "\"" + key + "\": " + json);
		}

		/// <summary>A league of three: the player (user 2) leads Ally One and Ally Two.</summary>
		const string League = "{\"league_id\": 1, \"league_title\": \"League\", \"league_period\": \"04/01-04/07\", \"team_name\": \"Team A\", "
			+ "\"next_duel_time\": \"2017-04-02 00:00:00\", \"record_win\": 0, \"record_lose\": 0, \"remain_match_count\": 3, \"team_rank\": 1, "
			+ "\"team_members\": [{\"user_id\": 2, \"grade\": 1, \"name\": \"Player\", \"combat_power\": 10, \"card_numbers\": [1, 2, 3], \"is_leader\": true}, "
			+ "{\"user_id\": 5, \"grade\": 2, \"name\": \"Ally One\", \"combat_power\": 20, \"card_numbers\": [2, 3], \"is_leader\": false}, "
			+ "{\"user_id\": 6, \"grade\": 3, \"name\": \"Ally Two\", \"combat_power\": 30, \"card_numbers\": [1], \"is_leader\": false}]}";

		[Fact]
		public void LeagueDuelShowsTheTeamAndOpensTheOrderChange()
		{
			WithData("pvp/duel_info.json", DuelInfo("league_duel", League), () =>
			{
				Open("DuelButton", "Duel");
				// With a league present, the special duel button is labelled for it.
				Assert.Contains("LeagueDuel", Line("specialDuelButton"));
				server.Run("tap specialDuelButton");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("LeagueDuel"), 30), "scene " + EngineHost.CurrentScene);
				// Opening the league fetches its member info.
				Assert.True(server.Asked("/pvp/league_duel_member_info.php"));
				Assert.Contains("\"Team A\"", Line("teamName"));
				Assert.Contains("\"League\"", Line("leagueTitle"));
				// the other members' rows, each with its deck's cards
				Assert.Contains("memberName \"Ally One\"", EngineHost.Screen());
				Assert.Contains("memberName \"Ally Two\"", EngineHost.Screen());

				// the leader is told that the order can change; the order screen shows the team
				server.Run("tap CommonDialog (Prefab)/centerButton");
				// The order screen is reached from the league screen once its dialog is closed.
				server.Run("tap duelOrderButton");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("LeagueDuelChangeOrder"), 30), "scene " + EngineHost.CurrentScene);
				Assert.Contains("\"Team A\"", Line("viewHeaderText"));
			});
		}

		[Fact]
		public void ChainDuelListsItsDecksAndOpensTheChainDeck()
		{
			// Three empty decks, with no next opponent, so the player has no chain duel entry.
			string deck = "{\"card_id\": [null, null, null], \"formation_id\": 1}";
			string chain = "{\"banner_image_name\": \"\", \"next_duel_time\": \"2017-04-02 00:00:00\", \"next_match_time\": \"2017-04-02 00:00:00\", "
				+ "\"record_win\": 0, \"record_lose\": 0, \"remain_match_count\": 3, \"rating\": 1000, \"rank\": 0, \"decks\": [" + deck + ", " + deck + ", " + deck + "], "
				+ "\"next_opponent\": null, \"card_was_lost\": false, \"order_names\": [\"First\", \"Second\", \"Third\"], \"chain_duel_report\": [], "
				+ "\"card_rarity_collabo_point_bonus_list\": [], \"collabo_bonus_unit_flags\": [null, null, null]}";
			WithData("pvp/duel_info.json", DuelInfo("chain_duel", chain), () =>
			{
				Open("DuelButton", "Duel");
				server.Run("tap specialDuelButton");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("ChainDuel"), 30), "scene " + EngineHost.CurrentScene);
				string screen = EngineHost.Screen();
				Assert.Contains("\"First\"", screen);
				Assert.Contains("\"Third\"", screen);
				// With no cards in any deck, the entry state reads not entered.
				Assert.Contains("\"NonDuelEntry\"", Line("entryStateLabel"));

				server.Run("tap deckButton");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("ChainDuelDeck"), 30), "scene " + EngineHost.CurrentScene);
				lock (server.Requests)
					Assert.Contains(server.Requests, r => r.StartsWith("POST /pvp/pvpcard_character.php") && r.Contains("\"is_chain_duel\":true"));
				Assert.Contains("3/3", Line("CardCountText"));
				server.Run("tap exitButton");
				// Exit returns to the chain duel, not to the duel top.
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "ChainDuel", 30), "scene " + EngineHost.CurrentScene);
			});
		}

		[Fact]
		public void EnteredDuelOpensThePlayTablePage()
		{
			string info = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", "pvp", "duel_info.json"));
			// Replace changes every empty card_id array in the file; putting card 1 in the deck
			// marks the duel as entered.
			WithData("pvp/duel_info.json", info.Replace("\"card_id\": [null, null, null]", "\"card_id\": [1, null, null]"), () =>
			{
				Open("DuelButton", "Duel");
				// With an entry, the play table is enabled, the opposite of the first test.
				Assert.DoesNotContain("(disabled)", Line("playTableButton"));
				server.Run("tap playTableButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "DuelPlayTable", 30), "scene " + EngineHost.CurrentScene);
				// The play table's page is fetched as a GET with TSSID in the query.
				Assert.True(ServerFixture.Wait(() => { lock (server.Requests) return server.Requests.Any(r => r.StartsWith("GET /pvp/tournament.php?TSSID=")); }, 30));
			});
		}

		[Fact]
		public void DuelEntrySendsTheUnitAndGoesBackToTheDuel()
		{
			string info = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", "pvp", "duel_info.json"));
			WithData("pvp/duel_info.json", info.Replace("\"card_id\": [null, null, null]", "\"card_id\": [1, null, null]"), () =>
			{
				Open("DuelButton", "Duel");
				server.Run("tap deckButton");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("DuelDeck"), 30), "scene " + EngineHost.CurrentScene);
				server.Run("wait 30");
				// The entry button is tapped only after the settle wait, as in Open.
				server.Run("tap duelEntryButton");
				// one card of three: the entry is confirmed with the warning that the unit is not full
				Assert.Contains("DuelCardNotFullMessage", EngineHost.Screen());
				server.Run("tap CommonDialog (Prefab)/rightButton");

				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Duel", 30), "scene " + EngineHost.CurrentScene);
				lock (server.Requests)
					Assert.Contains(server.Requests, r => r.StartsWith("POST /pvp/register_duel.php") && r.Contains("{\"deck\":{\"card_id\":[1,null,null],\"formation_id\":1}}"));
			});
		}

		[Fact]
		public void TowerKeysAreRecoveredForCp()
		{
			// a player with 100 CP (the login's and the synchronisations' points)
			Func<string, string> rich = path => File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", path)).Replace("\"purchase_cp\": 0", "\"purchase_cp\": 100");
			// The three answers are nested so that all of them hold 100 CP for the whole test.
			WithData("admin_tools/force_login.json", rich("admin_tools/force_login.json"), () =>
			WithData("startup/synchronize.json", rich("startup/synchronize.json"), () =>
			WithData("info/check_new.json", rich("info/check_new.json"), () =>
			{
				Open("TowerButton", "Tower");
				Assert.Contains("\"5/10\"", Line("staminaLabel"));
				server.Run("tap plusButton");
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/tower/recovery_tower_stamina.php"), 10));
				// The recovery is asked to spend CP, because this player holds no coupon.
				lock (server.Requests) Assert.Contains(server.Requests, r => r.StartsWith("POST /tower/recovery_tower_stamina.php") && r.Contains("{\"use_cp\":true}"));
				// Keys go from 5/10 to full, 10/10, after the recovery.
				Assert.True(ServerFixture.Wait(() => Line("staminaLabel").Contains("\"10/10\""), 10), Line("staminaLabel"));
			})));
		}

		/// <summary>A player holding key coupons recovers the keys with one; once full, the keys can't be recovered more.</summary>
		[Fact]
		public void TowerKeysAreRecoveredWithACouponUntilFull()
		{
			// Two tower recovery coupons are put in the coupon answer, so the coupon path is
			// offered instead of CP.
			Action<LitJson.JsonData> coupons = answer => answer["user_coupon"]["coupon_tower_stamina_recovery"] = 2;
			ServerFixture.WithData("item/get_user_coupon.json", coupons, () =>
			{
				Open("TowerButton", "Tower");
				server.Run("tap plusButton");
				Assert.Contains("Tower Key Recovery", Line("dialogText"));
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/tower/recovery_tower_stamina.php"), 10));
				// use_cp false marks a recovery paid with a coupon.
				lock (server.Requests) Assert.Contains(server.Requests, r => r.StartsWith("POST /tower/recovery_tower_stamina.php") && r.Contains("{\"use_cp\":false}"));
				Assert.True(ServerFixture.Wait(() => Line("staminaLabel").Contains("\"10/10\""), 10), Line("staminaLabel"));
				// With keys full, the plus button brings the over-limit dialog even though a
				// coupon is left.
				server.Run("tap plusButton");
				Assert.Contains("TowerKeyOverLimit", Line("dialogText"));
			});
		}

		/// <summary>The tower unit's sort dialog names each of its 15 kinds, once.</summary>
		[Fact]
		public void TowerDeckSortDialogNamesEachKindOnce()
		{
			Open("TowerButton", "Tower");
			server.Run("tap huntButton");
			server.Run("tap challengeButton");
			// The deck button is awaited as text on screen, as the challenge unit loads after the
			// tap.
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("deckButton"), 30));
			server.Run("tap deckButton");
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("TowerDeck"), 30), "scene " + EngineHost.CurrentScene);
			server.Run("tap sortButton");
			// Sort labels are the texts of the buttons inside list items whose names start with
			// listItemPrefab; empty texts are dropped.
			var labels = UnityEngine.Object.FindObjectsOfType<EZGUI.UIListItemContainer>().Where(i => i.name.StartsWith("listItemPrefab"))
				.Select(i => i.GetComponentInChildren<EZGUI.UIButton>().Text).Where(t => !string.IsNullOrEmpty(t)).ToList();
			// 15 distinct labels are required.
			Assert.Equal(15, labels.Distinct().Count());
		}

		[Fact]
		public void TowerDeckEditsTheChallengeUnitAndComesBack()
		{
			Open("TowerButton", "Tower");
			server.Run("tap huntButton");
			server.Run("tap challengeButton");
			Assert.True(ServerFixture.Wait(() => UnityEngine.Object.FindObjectOfType<TowerUnitView>() != null, 30));
			server.Run("tap deckButton");
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("TowerDeck"), 30), "scene " + EngineHost.CurrentScene);
			// The tower unit holds up to three cards, shown as the count 3/3.
			Assert.True(ServerFixture.Wait(() => Line("CardCountText").Contains("3/3"), 10), Line("CardCountText"));
			// the tower sets no cost or servant limit: the unit shows its combat power alone
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("Header \"TotalCombatPower\""), 10), EngineHost.Screen());
			// The cost header is absent because the tower sets no cost limit.
			Assert.DoesNotContain("Header \"Cost\"", EngineHost.Screen());

			server.Run("wait 30");
			// The log is cleared here so that the final assertion sees only the save made by this
			// edit.
			lock (server.Requests) server.Requests.Clear();
			// the list's second card dragged onto the unit's first slot is saved with Done
			server.Run("drag thumbnailButton#2 348,104");
			server.Run("tap exitButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Tower" && UnityEngine.Object.FindObjectOfType<TowerUnitView>() != null, 30), "scene " + EngineHost.CurrentScene);
			// The save posts floor 1 with card 2 in the first slot and the other two empty.
			lock (server.Requests) Assert.Contains(server.Requests, r => r.StartsWith("POST /tower/unit_set.php {\"floor_id\":1,\"card_id\":[2,null,null]}"));
		}

		/// <summary>Opens the league duel (its leader's notice closed); waits until it takes taps.</summary>
		void OpenLeague()
		{
			Open("DuelButton", "Duel");
			server.Run("tap specialDuelButton");
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("LeagueDuel"), 30), "scene " + EngineHost.CurrentScene);
			// The league opens with a leader's notice, closed by its center button before anything
			// else is tapped.
			server.Run("tap CommonDialog (Prefab)/centerButton");
		}

		/// <summary>
		/// Only user 2 is marked leader, matching the player in League; the opponents built with
		/// ids 12, 15 and 16 are never leaders.
		/// </summary>
		static string Member(int id, string name)
		{
			return "{\"user_id\": " + id + ", \"grade\": 1, \"name\": \"" + name + "\", \"combat_power\": 10, \"card_numbers\": [1], \"is_leader\": " + (id == 2 ? "true" : "false") + "}";
		}

		/// <summary>The league's history page; the leader drags the second member onto the third, and the confirmed order is sent.</summary>
		[Fact]
		public void LeagueOrderChangeSendsTheDraggedOrder()
		{
			// Three pairings in team order 2, 5, 6, none played yet (is_member_win null).
			string matches = "{\"league_duel_match_Info\": [" + string.Join(", ", new[] { (2, "Player"), (5, "Ally One"), (6, "Ally Two") }
				.Select(m => "{\"member\": " + Member(m.Item1, m.Item2) + ", \"opponent\": " + Member(m.Item1 + 10, "Foe") + ", \"is_member_win\": null}"))
				+ "], \"opponent_team_name\": \"Team B\", \"finished_match_count\": 0}";
			WithData("pvp/duel_info.json", DuelInfo("league_duel", League), () => WithData("pvp/league_duel_member_info.json", matches, () =>
			{
				OpenLeague();
				server.Run("tap reportButton");
				// The history page is loaded in the web view from the fixture's own host and port.
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("web http://127.0.0.1:" + server.Port + "/pvp_league/list.php?"), 30), EngineHost.Screen());
				Assert.Contains("\"web", Line("UniWebviewObject"));
				// The web view line must show the page itself and not an error page.
				Assert.DoesNotContain("error_page", Line("UniWebviewObject"));
				server.Run("back");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("LeagueDuel"), 30), "scene " + EngineHost.CurrentScene);

				server.Run("tap duelOrderButton");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("LeagueDuelChangeOrder"), 30), "scene " + EngineHost.CurrentScene);
				// Dragging member 2 onto member 3 swaps users 5 and 6, so the order sent is 2, 6,
				// 5.
				server.Run("drag leagueDuelMemberPrefab (Prefab)#2 leagueDuelMemberPrefab (Prefab)#3");
				server.Run("tap confirmButton");
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "LeagueDuel", 30), "scene " + EngineHost.CurrentScene);
				lock (server.Requests)
					Assert.Contains(server.Requests, r => r.StartsWith("POST /pvp/register_league_duel_member_info.php") && r.Contains("{\"user_ids\":[2,6,5]}"));
			}));
		}

		/// <summary>A league round's report: after the duel, the round's matches (Next once the victory has played), then the league's final result with its reward.</summary>
		[Fact]
		public void LeagueRoundReportShowsItsMatchesThenTheFinalResult()
		{
			// The same one-card sides as the won-duel test; the opponent's copy below gets hp 0.
			string own = "{\"grade\": 1, \"formation_id\": 1, \"name\": \"Player\", \"combat_power\": 100, \"card\": [{\"card_number\": 1, \"max_hp\": 100, \"hp\": 80}, null, null]}";
			string match = "{\"own_team_member\": \"Ally One\", \"opponent_team_member\": \"Foe Two\", \"is_win\": false}";
			// The three matches are won by the player against Foe One, lost by Ally One against
			// Foe Two, and won by Ally Two against Foe Three. The league results give one win and
			// one loss.
			string round = "{\"league_title\": \"League\", \"round_number\": 3, \"own_team_name\": \"Team A\", \"opponent_team_name\": \"Team B\", \"win_count\": 2, \"lose_count\": 1, "
				+ "\"match_results\": [" + match.Replace("false", "true").Replace("Ally One", "Player").Replace("Two", "One") + ", " + match + ", " + match.Replace("false", "true").Replace("One", "Two").Replace("Foe Two", "Foe Three") + "], "
				+ "\"league_results\": [{\"opponent_team_name\": \"Team C\", \"is_win\": true}, {\"opponent_team_name\": \"Team B\", \"is_win\": false}], "
				+ "\"league_reward\": {\"reward_id\": 1, \"reward_type\": 1, \"count\": 10, \"name\": \"CP x10\"}}";
			// The round rides inside an ordinary won report as league_duel_report, with rank
			// points unchanged.
			string report = "[{\"duel_id\": 9, \"date\": \"2017-04-03 12:00:00\", \"is_victory\": true, \"title\": \"League\", \"own\": " + own + ", \"opponent\": "
				+ own.Replace("Player", "Foe One").Replace("80", "0") + ", \"before_rank_point\": 0, \"after_rank_point\": 0, \"league_duel_report\": " + round + "}]";
			WithData("pvp/duel_info.json", DuelInfo("league_duel", League).Replace("\"duel_report\": []", "\"duel_report\": " + report), () =>
			{
				OpenLeague();
				Assert.True(ServerFixture.Wait(() => Line("screenTapButton") != null && Line("screenTapButton").Contains("TapTheScreenToSeeNext"), 10), EngineHost.Screen());
				server.Run("tap screenTapButton");
				Assert.True(ServerFixture.Wait(() => !Line("nextButton").Contains("(disabled)"), 10), Line("nextButton"));
				server.Run("tap nextButton");
				// After the duel's Next, the round's matches screen shows the title and round
				// number 3.
				Assert.Contains("\"League  DuelRoundFormat 3\"", EngineHost.Screen());
				Assert.Contains("ally \"Ally One\"", EngineHost.Screen());
				Assert.Contains("result \"Cross - Nought\"", EngineHost.Screen());
				// The matches screen disables Next again until its own victory has played.
				Assert.True(ServerFixture.Wait(() => !Line("nextButton").Contains("(disabled)"), 10), Line("nextButton"));
				server.Run("tap nextButton");
				// One league win and one loss give the counts 1 and 1.
				Assert.Contains("\"WinLoseFormat 1 1\"", Line("result"));
				Assert.Contains("\"Cross  Team B\"", Line("rounds1"));
				// The final result offers the league reward, and its present button is enabled.
				Assert.Contains("CP x10", Line("rewardText"));
				Assert.DoesNotContain("(disabled)", Line("presentButton"));
			});
		}

		/// <summary>A chain duel's report: its battles play one after another (each side's next deck in), then the result gives the rate's change.</summary>
		[Fact]
		public void ChainDuelReportPlaysItsBattlesToTheRate()
		{
			// Builds a deck of one card; start and end hp let consecutive battles carry damage
			// over.
			Func<string, int, int, int, string> deck = (order, card, start, end) => "{\"combat_power\": 100, \"formation_id\": 1, \"order_name\": \"" + order + "\", \"card\": [{\"card_number\": "
				+ card + ", \"max_hp\": 100, \"start_hp\": " + start + ", \"end_hp\": " + end + "}, null, null]}";
			// Battle 1: own card 1 falls from 100 to 0 while the opponent's card 2 ends on 40.
			// Battle 2: the own Second deck beats that card, which starts at 40, and ends on 60.
			string battles = "[{\"is_victory\": false, \"own\": " + deck("First", 1, 100, 0) + ", \"opponent\": " + deck("First", 2, 100, 40) + "}, "
				+ "{\"is_victory\": true, \"own\": " + deck("Second", 2, 100, 60) + ", \"opponent\": " + deck("First", 2, 40, 0) + "}]";
			// The report gives the rating before and after, 1000 and 1020.
			string report = "{\"duel_id\": 21, \"date\": \"2017-04-02 00:00:00\", \"is_victory\": true, \"title\": \"Chain\", \"own\": {\"grade\": 1, \"name\": \"Player\"}, "
				+ "\"opponent\": {\"grade\": 1, \"name\": \"Rival\"}, \"rating_from\": 1000, \"rating_to\": 1020, \"battles\": " + battles + "}";
			string chain = "{\"next_duel_time\": \"2017-04-02 00:00:00\", \"rating\": 1020, \"rank\": 5, \"decks\": [], \"order_names\": [\"First\", \"Second\", \"Third\"], "
				+ "\"chain_duel_report\": [" + report + "], \"collabo_bonus_unit_flags\": [null, null, null]}";
			WithData("pvp/duel_info.json", DuelInfo("chain_duel", chain), () =>
			{
				Open("DuelButton", "Duel");
				Assert.True(ServerFixture.Wait(() => Line("screenTapButton") != null && Line("screenTapButton").Contains("TapTheScreenToSeeNext"), 20), EngineHost.Screen());
				// the second battle's decks and hit points
				Assert.Contains("\"[#FFFFFF]HP 60/100\"", Line("cardHP"));
				server.Run("tap screenTapButton");
				Assert.True(ServerFixture.Wait(() => Line("winLoseMessage") != null, 10), EngineHost.Screen());
				// The result message shows the rating change, 1000 to 1020.
				Assert.Contains("\"DuelPointChangeResult ChainDuelRateLabel 1000 1020\"", Line("winLoseMessage"));
			});
		}

		/// <summary>The duel deck: its filter dialog is shut until asked for (fire leaves its one card); the formation picked goes with the entry.</summary>
		[Fact]
		public void DuelDeckFiltersItsCardsAndEntersWithThePickedFormation()
		{
			// A second formation, id 2, is added to the formation master so that the formation
			// dialog has a choice to make.
			Action<LitJson.JsonData> twoFormations = data => data["small_masters"]["formation_master"].Add(LitJson.JsonMapper.ToObject("{\"formation_id\": 2, \"formation_name\": \"Offensive\", "
				+ "\"formation_positions\": [{\"position_id\": 0, \"position_ratio\": []}, {\"position_id\": 0, \"position_ratio\": []}, {\"position_id\": 1, \"position_ratio\": []}]}"));
			ServerFixture.WithData("master/small_masters.json", twoFormations, () =>
			{
				Open("DuelButton", "Duel");
				server.Run("tap deckButton");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("DuelDeck"), 30), "scene " + EngineHost.CurrentScene);
				// Before the filter button is tapped, no element buttons are on screen.
				Assert.DoesNotContain("elementButtonList0", EngineHost.Screen());
				server.Run("tap filterButton");
				server.Run("tap elementButtonList0");
				server.Run("tap filterDialogPanel/acceptButton");
				// The filter leaves one thumbnail, which the drag below puts in the unit.
				Assert.Single(EngineHost.Screen().Split('\n'), l => l.Contains("thumbnailButton"));

				server.Run("drag thumbnailButton 348,104");
				server.Run("tap formationChangeButton");
				// The second radio button is taken to be formation 2, which the label and the
				// entry then confirm.
				server.Run("tap radioButton#2");
				server.Run("tap confirmButton");
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.Contains("Offensive", Line("formationChangeButton"));
				server.Run("tap duelEntryButton");
				server.Run("tap CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/pvp/register_duel.php"), 10));
				lock (server.Requests)
					Assert.Contains(server.Requests, r => r.StartsWith("POST /pvp/register_duel.php") && r.Contains("{\"deck\":{\"card_id\":[1,null,null],\"formation_id\":2}}"));
			});
		}

		/// <summary>The chain duel's play table, ranking, history and reward banner open their pages; back comes to the chain duel.</summary>
		[Fact]
		public void ChainDuelOpensItsPages()
		{
			string chain = "{\"banner_image_name\": \"\", \"next_duel_time\": \"2017-04-02 00:00:00\", \"record_win\": 0, \"record_lose\": 0, \"rank\": 5, \"decks\": ["
				+ string.Join(", ", Enumerable.Repeat("{\"card_id\": [null, null, null], \"formation_id\": 1}", 3)) + "], "
				+ "\"order_names\": [\"First\", \"Second\", \"Third\"], \"chain_duel_report\": [], \"collabo_bonus_unit_flags\": [null, null, null]}";
			WithData("pvp/duel_info.json", DuelInfo("chain_duel", chain), () =>
			{
				Open("DuelButton", "Duel");
				server.Run("tap specialDuelButton");
				// Each tuple is (element tapped, page name in /chainduel/<name>.php); the banner
				// is tapped through its image sprite.
				foreach (var page in new[] { ("playTableButton", "tournament"), ("rankingButton", "ranking"), ("reportButton", "list"), ("imageSprite", "reward") })
				{
					// Waiting for ChainDuel at the top of each pass also checks that the previous
					// back returned there.
					Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("ChainDuel"), 30), "scene " + EngineHost.CurrentScene);
					server.Run("tap " + page.Item1);
					Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "WebView" && Line("UniWebviewObject") != null
						&& Line("UniWebviewObject").Contains("/chainduel/" + page.Item2 + ".php?TSSID="), 30), EngineHost.CurrentScene + " " + Line("UniWebviewObject"));
					server.Run("back");
				}
			});
		}

		/// <summary>An entered duel is withdrawn from its deck: confirmed, sent, and the duel screen shows again.</summary>
		[Fact]
		public void DuelEntryIsWithdrawnFromTheDeck()
		{
			string info = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", "pvp", "duel_info.json"));
			// Cards 1 and 2 make the duel entered, so withdrawal is offered.
			WithData("pvp/duel_info.json", info.Replace("\"card_id\": [null, null, null]", "\"card_id\": [1, 2, null]"), () =>
			{
				Open("DuelButton", "Duel");
				server.Run("tap deckButton");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("DuelDeck"), 30), "scene " + EngineHost.CurrentScene);
				server.Run("tap duelCancelButton");
				Assert.Contains("DuelCancelDialogMessage", Line("dialogText"));
				server.Run("tap CommonDialog (Prefab)/rightButton");
				// After the withdrawal is confirmed, it is sent as dissolve_duel, and a further
				// dialog is closed with its center button.
				Assert.True(ServerFixture.Wait(() => server.Asked("/pvp/dissolve_duel.php"), 10));
				server.Run("tap CommonDialog (Prefab)/centerButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Duel", 30), "scene " + EngineHost.CurrentScene);
			});
		}

		/// <summary>The floors of a tower whose first floor is cleared: the check box hides the cleared one; a floor's enemy card opens its detail.</summary>
		[Fact]
		public void TowerFloorsHideTheClearedOnesAndShowTheirEnemy()
		{
			string info = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", "tower", "get_tower_info.json"));
			// cleared_level 1 marks floor 1 as cleared.
			WithData("tower/get_tower_info.json", info.Replace("\"cleared_level\": 0", "\"cleared_level\": 1"), () =>
			{
				Open("TowerButton", "Tower");
				server.Run("tap huntButton");
				Assert.Contains("nameLabel \"Floor 1\"", EngineHost.Screen());
				// The check box hides cleared floors, so floor 1 goes while floor 2 stays.
				server.Run("tap checkBox");
				Assert.DoesNotContain("nameLabel \"Floor 1\"", EngineHost.Screen());
				Assert.Contains("nameLabel \"Floor 2\"", EngineHost.Screen());

				// The first floor row still shown is now floor 2; its enemy's detail shows the
				// skill name with its level.
				server.Run("tap buttons0");
				Assert.True(ServerFixture.Wait(() => Line("skillName") != null, 10), EngineHost.Screen());
				Assert.Contains("\"Slash Lv1\"", Line("skillName"));
			});
		}
	}
}
