using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Settings, help and the rest: help, news, web pages, push notification settings, options, the present box, the back key, web hooks.</summary>
	public class MiscTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public MiscTests(ServerFixture server)
		{
			this.server = server;
		}

		int Count(string method, string path)
		{
			lock (server.Requests) return server.Requests.Count(r => r.StartsWith(method + " ") && r.Split(' ')[1] == path);
		}

		string LastRequest(string start)
		{
			lock (server.Requests) return server.Requests.LastOrDefault(r => r.StartsWith(start));
		}

		void Tap(string name, string scene)
		{
			server.Run("tap " + name);
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown(scene), 30), "scene " + EngineHost.CurrentScene);
			server.Run("wait 10");
		}

		/// <summary>A link tapped in the web view: a page of the game's own server, with the hook's query.</summary>
		void OpenLink(string pathAndQuery)
		{
			server.Run("open " + GameModel.Current.HtmlBaseURL + pathAndQuery);
		}

		/// <summary>The footer's scene buttons carry their titles; its scroll button moves the menu on (the back one comes on) and its chat button opens the chat.</summary>
		[Fact]
		public void FooterScrollsItsMenuAndOpensTheChat()
		{
			server.LoginToCity();
			Assert.Contains("WarInformationButton [UIListItem: WarInformation]", EngineHost.Screen());
			Assert.Contains("scrollPrevButton [UIButton: ] (disabled)", EngineHost.Screen());
			server.Run("tap scrollNextButton");
			Assert.DoesNotContain("scrollPrevButton [UIButton: ] (disabled)", EngineHost.Screen());
			server.Run("tap chatButton");
			Assert.True(ServerFixture.Wait(() => server.Requests.Exists(r => r.Contains("/chat/get_new_chat_info.php {\"acquisition_num\":20}")), 10));
			Assert.Contains("speakButton", EngineHost.Screen());
		}

		/// <summary>The reward settings' world list centres the world dragged to its centre; confirmed, that world is registered and shown.</summary>
		[Fact]
		public void RewardSettingsRegisterTheWorldPickedInTheList()
		{
			ServerFixture.WithData("profile/get_user_profile.json", profile => profile["show_reward_settings_button"] = true, () =>
			ServerFixture.WithData("legion/get_receive_reward_world_info.json", info =>
			{
				info["selected_world_id"] = 1;
				foreach (int id in new[] { 1, 2, 3 }) info["world_info"].Add(LitJson.JsonMapper.ToObject("{\"world_id\": " + id + ", \"world_name\": \"World " + id + "\"}"));
			}, () =>
			{
				server.LoginToCity();
				Tap("ProfileButton", "Profile");
				Tap("rewardSettingsButton", "RewardSettings");
				Assert.Contains("selectedWorldNameLabel \"World 1\"", EngineHost.Screen());
				server.Run("tap worldSelectButton");
				server.Run("drag listItemPrefab(Clone)#2 listItemPrefab(Clone)#1");
				server.Run("tap acceptButton");
				server.Run("tap CommonDialog (Prefab)/centerButton");
				Assert.True(ServerFixture.Wait(() => LastRequest("POST /legion/register_receive_reward_world.php") == "POST /legion/register_receive_reward_world.php {\"select_world_id\":2}", 10));
				Assert.Contains("selectedWorldNameLabel \"World 2\"", EngineHost.Screen());
			}));
		}

		/// <summary>
		/// The profile's reward settings lead to the cards carried into the event world: at the first visit a player with
		/// fewer cards than the slots gets all of them set, and confirming registers them all.
		/// </summary>
		[Fact]
		public void RewardCardsAtTheFirstVisitSetAndRegisterAllCards()
		{
			ServerFixture.WithData("profile/get_user_profile.json", profile => profile["show_reward_settings_button"] = true, () =>
			{
				server.LoginToCity();
				Tap("ProfileButton", "Profile");
				Tap("rewardSettingsButton", "RewardSettings");
				Tap("takeOverCardsButton", "RewardCards");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("TakeOverWelcomeMessage2"), 30), EngineHost.Screen());
				server.Run("tap CommonDialog (Prefab)/centerButton");
				server.Run("tap finishButton");
				Tap("CommonDialog (Prefab)/rightButton", "RewardSettings");
				Assert.Equal("POST /legion/register_takeover_cards.php {\"card_ids\":[1,2,3]}", LastRequest("POST /legion/register_takeover_cards.php"));
			});
		}

		[Fact]
		public void HelpAndNewsOpenTheirPages()
		{
			server.LoginToCity();
			Tap("HelpButton", "Help");
			Assert.Equal(1, Count("GET", "/help/?TSSID=" + GameModel.Current.User.TssID));
			Assert.Contains("web " + GameModel.Current.HtmlBaseURL + "/help/?TSSID=", EngineHost.Screen());

			// a help link of another screen opens that page instead, once
			Tap("CityButton", "City");
			GameModel.Current.TargetHelpURL = GameModel.Current.HtmlBaseURL + "/help/detail.php?id=3";
			Tap("HelpButton", "Help");
			Assert.Equal(1, Count("GET", "/help/detail.php?id=3"));
			Assert.Contains("help/detail", EngineHost.Screen());
			Assert.Null(GameModel.Current.TargetHelpURL);

			Tap("InGameNewsButton", "InGameNews");
			Assert.Equal(1, Count("GET", "/tips/index?TSSID=" + GameModel.Current.User.TssID));
		}

		[Fact]
		public void PagesOwnCloseLinkClosesIt()
		{
			server.LoginToCity();
			Tap("InGameNewsButton", "InGameNews");
			// the link as the page writes it (to its own origin, with the hook's query), tapped
			string page = EngineHost.Screen().Split('\n').First(l => l.Contains("web " + GameModel.Current.HtmlBaseURL + "/tips/index"));
			string link = page.Substring(page.IndexOf(" links: ") + " links: ".Length).TrimEnd('"');
			Assert.Equal("/tips/index?close=true", link);
			// the close's bare value (true) is read as JSON with no error: the link's next hook is done too
			int syncs = Count("POST", "/startup/synchronize.php");
			server.Run("open " + link + "&synchronize_flag=1");
			Assert.DoesNotContain("web ", EngineHost.Screen());
			Assert.True(ServerFixture.Wait(() => Count("POST", "/startup/synchronize.php") > syncs, 20));
		}

		[Fact]
		public void WebViewPageWithCloseButtonGoesBack()
		{
			server.LoginToCity();
			GameModel.Current.WebView.OpenWebViewWithCloseButton("/help/detail.php", new Dictionary<string, string> { { "id", "4" } });
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("WebView"), 30));
			server.Run("wait 10");
			Assert.Equal(1, Count("GET", "/help/detail.php?id=4&TSSID=" + GameModel.Current.User.TssID));
			Assert.Contains("help/detail", EngineHost.Screen());

			// a scene opened over the page and left again brings the page back with its close button
			GameModel.Current.SceneChanger.Change("Profile");
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("Profile"), 30), "scene " + EngineHost.CurrentScene);
			GameModel.Current.SceneChanger.Back();
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("WebView"), 30), "scene " + EngineHost.CurrentScene);
			server.Run("wait 10");
			Assert.Contains("help/detail", EngineHost.Screen());

			Tap("closeButton", "City");
		}

		[Fact]
		public void PushNotificationSettingsSaveTheToggledCategory()
		{
			server.LoginToCity();
			// the device has a push registration id: one's own profile offers the settings
			Tap("ProfileButton", "Profile");
			Tap("notificationSettingButton", "PushNotificationSetting");
			Assert.True(server.Asked("/notification/get_push_notification.php"));
			string screen = EngineHost.Screen();
			Assert.Contains("\"Construction\"", screen);
			Assert.Contains("\"Attack\"", screen);

			// the second category's toggle (the first row is the switch for all)
			Assert.Contains("(toggleButton#3)", screen);
			Assert.DoesNotContain("(toggleButton#4)", screen);
			server.Run("tap toggleButton#3");
			server.Run("tap saveButton");
			server.Run("tap rightButton");
			Assert.True(server.Asked("/notification/set_push_notification.php"));
			string body = LastRequest("POST /notification/set_push_notification.php");
			Assert.Contains("{\"id\":1,\"name\":\"Construction\",\"description\":\"When a building is finished\",\"notify\":true}", body);
			Assert.Contains("\"id\":2,", body);
			Assert.Contains("\"notify\":false", body);
			Assert.Contains("PushNotificationSettingSavedDialogDescription", EngineHost.Screen());
		}

		[Fact]
		public void OptionKeepsTheVolumeSwitchesTheBaseUrlAndLeadsToClearUserLog()
		{
			server.Boot();
			Assert.True(ServerFixture.Wait(() => !EZGUI.UIManager.InputLocked(), 30));
			Tap("backButton", "Title");
			Assert.True(ServerFixture.Wait(() => EngineHost.Find("closeButton") != null, 30));
			server.Run("tap closeButton");
			Tap("optionButton", "Option");
			// the finger dragged along the bar (400 pixels wide, from 368 across) to 40% of its way
			server.Run("drag bgmSlider 528,360");
			Tap("backButton", "Title");
			Tap("optionButton", "Option");
			Assert.Contains("bgmLabel \"BGM 40\"", EngineHost.Screen());
			Assert.Contains("masterLabel \"MasterSound 100\"", EngineHost.Screen());

			// the popup lists the config's base URLs; the second one dragged to the centre and confirmed is used from then on
			server.Run("tap baseURLButton");
			server.Run("drag baseURLSelectionListItemPrefab(Clone)#2 baseURLSelectionListItemPrefab(Clone)#1");
			server.Run("tap acceptButton");
			Assert.Contains("baseURLButton [UIButton: http://localhost:" + server.Port + "]", EngineHost.Screen());
			Assert.Equal("http://localhost:" + server.Port, GameModel.Current.HtmlBaseURL);

			Tap("clearUserLogButton", "ClearUserLog");
			Tap("backButton", "Title");
		}

		[Fact]
		public void PresentBoxReceivesOneThenTheRestAndShowsTheHistory()
		{
			server.LoginToCity();
			Tap("QuestButton", "Quest");
			OpenLink("/quest/index.php?change_scene=PanelQuest");
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("PanelQuest"), 30), "scene " + EngineHost.CurrentScene);
			Tap("presentButton", "PresentBox");
			Assert.Contains("presentName \"KP x100\"", EngineHost.Screen());
			Assert.Contains("presentName \"Build Speed-up Coupon x1\"", EngineHost.Screen());

			// the first row's button, confirmed: that present leaves the list, the points and coupons come back
			server.Run("tap receiveButton");
			server.Run("tap rightButton");
			Assert.Contains("\"present_ids\":[1],\"is_excess_resource_receive\":false", LastRequest("POST /present/receive_present.php"));
			Assert.DoesNotContain("KP x100", EngineHost.Screen());
			Assert.Equal(100, GameModel.Current.User.UserPoint.Kp);
			Assert.Equal(1, GameModel.Current.User.UserCoupon.CouponSpeedBuild);
			server.Run("tap centerButton");

			server.Run("tap receiveAllButton");
			server.Run("tap rightButton");
			Assert.Contains("\"present_ids\":[2]", LastRequest("POST /present/receive_present.php"));
			Assert.Contains("messageLabel \"NoPresentMessage\"", EngineHost.Screen());
			server.Run("tap centerButton");

			// nothing left to receive: the player is told so, the server is not asked
			server.Run("tap receiveAllButton");
			Assert.Contains("NotSelectPresent", EngineHost.Screen());
			Assert.Equal(2, Count("POST", "/present/receive_present.php"));
			server.Run("tap centerButton");

			Tap("historyButton", "Mail");
			Assert.Equal(1, Count("GET", "/present/history.php?TSSID=" + GameModel.Current.User.TssID));
			// the history page's own Close link (as the page writes it) closes it
			string page = EngineHost.Screen().Split('\n').First(l => l.Contains("web " + GameModel.Current.HtmlBaseURL + "/present/history.php"));
			server.Run("open " + page.Substring(page.IndexOf(" links: ") + " links: ".Length).TrimEnd('"'));
			Assert.DoesNotContain("web ", EngineHost.Screen());
		}

		[Fact]
		public void BackKeyGoesBackInTheWebViewOrToThePreviousScene()
		{
			server.LoginToCity();
			Tap("MapButton", "Map");
			server.Run("back");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "City", 30), "scene " + EngineHost.CurrentScene);

			// in a web page the key goes back a page, and stays on the scene
			Tap("HelpButton", "Help");
			OpenLink("/help/detail.php?id=5");
			Assert.Contains("help/detail", EngineHost.Screen());
			server.Run("back");
			Assert.Equal(2, Count("GET", "/help/?TSSID=" + GameModel.Current.User.TssID));
			Assert.Equal("Help", EngineHost.CurrentScene);

			// on the first page the key closes the web view; then it goes back a scene, and with none to go back to,
			// the device asks whether to return to the title, and a yes goes there
			server.Run("back");
			Assert.DoesNotContain("web ", EngineHost.Screen());
			server.Run("back");
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("City"), 30), "scene " + EngineHost.CurrentScene);
			server.Run("back");
			Assert.Contains("NativeDialog \"ConfirmationDialogTitle: ReturnTitleDialogMessage\"", EngineHost.Screen());
			server.Run("tap positiveButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Title", 30), "scene " + EngineHost.CurrentScene);
			Assert.DoesNotContain("NativeDialog", EngineHost.Screen());
		}

		[Fact]
		public void WebHooksReachTheGame()
		{
			server.LoginToCity();
			Tap("HelpButton", "Help");

			// synchronize_flag: one synchronize (and the coupons after it)
			int synchronized = Count("POST", "/startup/synchronize.php");
			int coupons = Count("POST", "/item/get_user_coupon.php");
			OpenLink("/help/?synchronize_flag=1");
			server.Run("wait 10");
			Assert.Equal(synchronized + 1, Count("POST", "/startup/synchronize.php"));
			Assert.Equal(coupons + 1, Count("POST", "/item/get_user_coupon.php"));

			// user_point: the user's points from the page's JSON
			OpenLink("/help/?user_point=" + Uri.EscapeDataString("{\"sp\":7,\"purchase_cp\":12}"));
			Assert.Equal(7, GameModel.Current.User.UserPoint.Sp);
			Assert.Equal(12, GameModel.Current.User.UserPoint.PurchaseCp);

			// HOOK_TYPE=CardListUpdate: the card list is loaded again when next used
			Assert.True(GameModel.Current.Card.Cards.IsValid);
			OpenLink("/help/?HOOK_TYPE=CardListUpdate");
			Assert.False(GameModel.Current.Card.Cards.IsValid);

			// close: the web view closes
			OpenLink("/help/?close=true");
			Assert.DoesNotContain("web ", EngineHost.Screen());

			// change_scene, back: scene changes
			Tap("HelpButton", "Help");
			OpenLink("/help/?change_scene=Map");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Map", 30), "scene " + EngineHost.CurrentScene);
			Tap("HelpButton", "Help");
			OpenLink("/help/?back=true");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Map", 30), "scene " + EngineHost.CurrentScene);

			// a profile link opens that user's profile over the page
			Tap("HelpButton", "Help");
			OpenLink("/profile/user.php?id=5");
			Assert.Contains("{\"user_id\":5}", LastRequest("POST /profile/get_user_profile.php"));
			Assert.Equal("Help", EngineHost.CurrentScene);
		}

		/// <summary>
		/// More links of a page: the city's resources from the page's JSON, the war synchronized, one's own profile over the
		/// page, and a server error that the page hands on (its dialog, then the scene it names).
		/// </summary>
		[Fact]
		public void WebHooksUpdateResourcesSynchronizeTheWarOpenOwnProfileAndShowErrors()
		{
			server.LoginToCity();
			Tap("HelpButton", "Help");

			OpenLink("/help/?update_resource=" + Uri.EscapeDataString("{\"fame\":{\"current\":5,\"total\":9,\"latest_update_time\":\"2017-04-01 12:00:00\"},"
				+ "\"current_resource\":{\"money\":4321,\"mana\":1234,\"crystal\":77},\"max_resource\":{\"money\":10000,\"mana\":10000,\"crystal\":1000},"
				+ "\"hour_money\":10,\"hour_mana\":20,\"bonus_hour_money\":0,\"bonus_hour_mana\":0,\"charge_bonus_hour_money\":0,\"charge_bonus_hour_mana\":0}"));
			Assert.Equal(4321, GameModel.Current.City.ResourceStatus.CurrentResource.Money);

			int wars = Count("POST", "/war/synchronize.php");
			OpenLink("/help/?war_synchronize_flag=1");
			server.Run("wait 10");
			Assert.Equal(wars + 1, Count("POST", "/war/synchronize.php"));

			OpenLink("/profile/index.php");
			Assert.Contains("{\"user_id\":" + GameModel.Current.User.SimpleUser.UserId + "}", LastRequest("POST /profile/get_user_profile.php"));
			Assert.Equal("Help", EngineHost.CurrentScene);

			OpenLink("/help/?rpcodererror=" + Uri.EscapeDataString("{\"rpcoderError\":{\"errorType\":\"TRANSITION\",\"message\":\"Go to the map\",\"targetScene\":\"Map\"}}"));
			Assert.DoesNotContain("web ", EngineHost.Screen());
			Assert.Contains("Go to the map", EngineHost.Screen());
			Tap("centerButton", "Map");
		}

		/// <summary>A page's close=chat closes the chat opened over it and leaves the page.</summary>
		[Fact]
		public void PagesCloseChatLinkClosesTheChat()
		{
			server.LoginToCity();
			Tap("AllianceButton", "Alliance");
			server.Run("tap chatButton");
			Assert.Contains("speakButton", EngineHost.Screen());
			OpenLink("/alliance/index.php?close=chat");
			Assert.DoesNotContain("speakButton", EngineHost.Screen());
			Assert.Contains("web " + GameModel.Current.HtmlBaseURL + "/alliance/index.php", EngineHost.Screen());
		}

		/// <summary>The tower's report list keeps the ret_mode its page hands on for the detail of the tower report it plays.</summary>
		[Fact]
		public void TowerReportPageKeepsItsRetModeForTheReportItPlays()
		{
			server.LoginToCity();
			Tap("TowerButton", "Tower");
			server.Run("tap towerReportButton#2");
			OpenLink("/pve_report/list?ret_mode=1");
			OpenLink("/pve_report/list?open_pve_report_id=4");
			Assert.True(ServerFixture.Wait(() => EngineHost.Find("battlePlaybackResultPanelPrefab (Prefab)/closeButton") != null, 60), EngineHost.Screen());
			Assert.Equal("POST /tower/get_tower_report.php {\"report_id\":4}", LastRequest("POST /tower/get_tower_report.php"));
			server.Run("tap battlePlaybackResultPanelPrefab (Prefab)/closeButton");
			Assert.True(ServerFixture.Wait(() => Count("GET", "/pve_report/detail?TSSID=" + GameModel.Current.User.TssID + "&report_id=4&ret_mode=1") == 1, 30));
		}

		/// <summary>A dungeon reward page's link shows the lineup of its lot group; the lineup closed, the page it names opens.</summary>
		[Fact]
		public void DungeonRewardLinkShowsTheLineupThenItsPage()
		{
			server.LoginToCity();
			Tap("DungeonButton", "Dungeon");
			Tap("rewardListButton", "DungeonRewards");
			OpenLink("/dungeon/floor_reward?open_lineup=" + Uri.EscapeDataString("{\"lot_group_id\":1,\"back_url\":\"/dungeon/floor_reward?id=9\"}"));
			Assert.Contains("Lite Lot", EngineHost.Screen());
			Assert.DoesNotContain("web ", EngineHost.Screen());
			server.Run("tap closeButton");
			Assert.Equal(1, Count("GET", "/dungeon/floor_reward?id=9&TSSID=" + GameModel.Current.User.TssID));
		}

		/// <summary>The footer's war button leads to the strife's information while a strife is on.</summary>
		[Fact]
		public void FooterWarButtonLeadsToTheStrifeWhileOneIsOn()
		{
			ServerFixture.WithData("war/get_transion.json", answer => answer["is_transition_strife"] = true, () =>
			{
				server.LoginToCity();
				Tap("WarInformationButton", "StrifeInformation");
			});
		}

		/// <summary>The profile's login bonus history lists each bonus with its term and days; its back button returns to the profile.</summary>
		[Fact]
		public void LoginBonusHistoryListsTheBonusesReceived()
		{
			ServerFixture.WithData("login_bonus/get_login_bonus_report_list.json", answer =>
			{
				answer["login_bonus_report_list"].Add(LitJson.JsonMapper.ToObject("{\"title\": \"Daily Bonus\", \"term\": \"2017-04-01 - 2017-04-30\", \"reports\": [\"Day 1: Gold x100\", \"Day 2: Gold x200\"]}"));
				answer["login_bonus_report_list"].Add(LitJson.JsonMapper.ToObject("{\"title\": \"Spring Bonus\", \"term\": \"2017-03-01 - 2017-03-31\", \"reports\": [\"Day 1: KP x10\"]}"));
			}, () =>
			{
				server.LoginToCity();
				Tap("ProfileButton", "Profile");
				Tap("loginBonusReportButton", "LoginBonusReport");
				Assert.Contains("contentLabel \"Day 1: Gold x100\\nDay 2: Gold x200\"", EngineHost.Screen());
				Assert.Contains("dateLabel \"2017-03-01 - 2017-03-31\"", EngineHost.Screen());
				Tap("backButton", "Profile");
			});
		}

		/// <summary>The news page's collaboration links: the start is reported to the KPI service, the install opens the partner's page.</summary>
		[Fact]
		public void NewsPageCollaborationLinksReachTheKpiAndThePartnersPage()
		{
			server.LoginToCity();
			Tap("InGameNewsButton", "InGameNews");
			OpenLink("/tips/index?collabo_start=" + Uri.EscapeDataString("{\"event_type\":\"install\",\"event_value\":\"partner\",\"event_id\":\"3\"}"));
			Assert.Contains("setCustomEventParameter install=partner", Partytrack.Calls);
			Assert.Contains("sendEvent 3", Partytrack.Calls);
			string store = GameModel.Current.HtmlBaseURL + "/store/index.php";
			OpenLink("/tips/index?collabo_install=" + Uri.EscapeDataString("{\"cropro_url\":\"" + store + "\"}"));
			Assert.Contains(store, EngineHost.OpenedUrls);
		}
	}
}
