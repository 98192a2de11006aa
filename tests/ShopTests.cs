using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The shop area: lot (gacha), shop, CP purchase, not-enough-CP window, medal shop.</summary>
	public class ShopTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public ShopTests(ServerFixture server)
		{
			this.server = server;
		}

		/// <summary>Taps an object and waits for the screen to take input again.</summary>
		void Tap(string name)
		{
			Assert.NotNull(EngineHost.Find(name));
			server.Run("tap " + name);
			ServerFixture.Wait(() => !EZGUI.UIManager.InputLocked(), 20);
		}

		/// <summary>Logs in and opens a footer scene.</summary>
		void Open(string button, string scene)
		{
			server.LoginToCity();
			Tap(button);
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown(scene), 30), "scene " + EngineHost.CurrentScene);
		}

		string Request(string path)
		{
			lock (server.Requests) return server.Requests.LastOrDefault(r => r.StartsWith("POST " + path));
		}

		/// <summary>Runs body while the server's answers give the player cp CP, or as many of the points named (the login, synchronize, new-info and lot answers).</summary>
		static void WithCp(int cp, Action body, string points = "free_cp_this_world")
		{
			Action<LitJson.JsonData> login = answer => answer["login_user_info"]["user_point"][points] = cp;
			Action<LitJson.JsonData> top = answer => answer["user_point"][points] = cp;
			ServerFixture.WithData("admin_tools/force_login.json", login, () => ServerFixture.WithData("startup/synchronize.json", login,
				() => ServerFixture.WithData("info/check_new.json", top, () => ServerFixture.WithData("lot/lot_info.json", top, body))));
		}

		/// <summary>
		/// The shop's deck cost-up with CP: the 30-day item dearer than the CP held opens the not-enough-CP window, the
		/// 2-day one is bought after its confirmation and the server's result is shown, with the CP left; the deck has the
		/// new limit (the village's 20: 10 and the bonus 10).
		/// </summary>
		[Fact]
		public void DeckCostUpWithCpChecksTheCpHeldAndShowsTheResult()
		{
			Action<LitJson.JsonData> costUpOnly = master =>
			{
				var items = new LitJson.JsonData();
				items.SetJsonType(LitJson.JsonType.Array);
				foreach (LitJson.JsonData item in master["charge_item_mst"])
					if ((int)item["group_id"] == 18) items.Add(item);
				master["charge_item_mst"] = items;
			};
			WithCp(100, () => ServerFixture.WithData("master/item_master.json", costUpOnly, () =>
			ServerFixture.WithData("charge/up_deck_cost.json", answer => answer["login_user_info"]["user_point"]["free_cp_this_world"] = 70, () =>
			{
				Open("ShopButton", "Shop");
				Tap("purchaseButton(Clone)");
				Tap("longCostUpButton");
				Assert.NotNull(EngineHost.Find("ShopNotEnoughCPPopupWindow (Prefab)"));
				Tap("ShopNotEnoughCPPopupWindow (Prefab)/closeButton");
				Tap("shortCostUpButton");
				Assert.Contains("CostUpMessage", EngineHost.Screen());
				Assert.Null(Request("/charge/up_deck_cost.php"));
				Tap("CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("The deck cost limit was raised."), 20), EngineHost.Screen());
				Assert.Equal("POST /charge/up_deck_cost.php {\"up_deck_cost_index\":0,\"charge_item_id\":18}", Request("/charge/up_deck_cost.php"));
				Assert.Contains("cpText \"TotalCurrentCPAndFreeCP 70 0 70\"", EngineHost.Screen());
				Tap("CommonDialog (Prefab)/centerButton");
				Tap("DeckButton");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("Deck") && EngineHost.Screen().Contains("/10[#009999](+10)"), 30), EngineHost.Screen());
			})));
		}

		/// <summary>
		/// The shop's button of the limited items shows only while the server lists some: with a set on sale it opens their
		/// screen, which lists the set (and no caution of an empty list); the set's purchase opens the CP overlay, whose
		/// unsupported-device notice comes on its button.
		/// </summary>
		[Fact]
		public void ShopLimitedItemsButtonOpensTheListedSets()
		{
			Open("ShopButton", "Shop");
			Assert.Null(EngineHost.Find("limitedItemAcceptButton"));
			ServerFixture.WithData("master/small_masters.json", masters =>
			{
				var sets = masters.Keys.Contains("small_masters") ? masters["small_masters"]["limited_item_set_master"] : masters["limited_item_set_master"];
				sets.Add(LitJson.JsonMapper.ToObject("{\"limited_item_set_id\": 1, \"name\": \"Starter Set\", \"limited_item_list\": [], \"required_cp\": 100, \"sale_term_minutes\": 1440}"));
			}, () => ServerFixture.WithData("limited/get_resident_limited_item.json",
				answer => answer["resident_limited_item_list"].Add(LitJson.JsonMapper.ToObject("{\"item_set_id\": 1, \"end_sale_date\": \"2099-01-01 00:00:00\"}")), () =>
			{
				Open("ShopButton", "Shop");
				Tap("limitedItemAcceptButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "ResidentLimitedItem" && EngineHost.Screen().Contains("titleLabel \"Starter Set\""), 30), EngineHost.Screen());
				Assert.DoesNotContain("ResidentLimitedItemCautionMessage", EngineHost.Screen());
				Tap("listButton");
				Tap("purchaseButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("cautionButton") != null, 20), EngineHost.Screen());
				Assert.DoesNotContain("NonSupportModelsNotificationMessage", EngineHost.Screen());
				Tap("cautionButton");
				Assert.Contains("cautionMessage \"NonSupportModelsNotificationMessage\"", EngineHost.Screen());
			}));
		}

		/// <summary>
		/// The deck cost-up used from the items held: only the item the player holds a coupon for can be used; using it
		/// shows the server's result.
		/// </summary>
		[Fact]
		public void DeckCostUpFromTheItemsHeldUsesOnlyTheCouponHeld()
		{
			ServerFixture.WithData("master/small_masters.json", masters =>
			{
				var coupons = masters.Keys.Contains("small_masters") ? masters["small_masters"]["coupon_master"] : masters["coupon_master"];
				foreach (int id in new[] { 18, 19 })
					coupons.Add(LitJson.JsonMapper.ToObject("{\"item_id\":" + id + ",\"need_coupon\":1,\"coupon_scene\":\"Deck\",\"coupon_list_use_flg\":true,\"coupon_list_title\":\"Deck Cost Up\",\"coupon_list_text\":\"\",\"coupon_image_id\":" + id + "}"));
			}, () => ServerFixture.WithData("item/get_possesion_item.json", held => held["coupon_item_id_list"] = LitJson.JsonMapper.ToObject("[18]"),
			() => ServerFixture.WithData("item/get_user_coupon.json", coupon => coupon["user_coupon"]["coupon_add_cost_two_days"] = 1, () =>
			{
				Open("ProfileButton", "Profile");
				Tap("showPossessionsButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "PossessionItem" && EngineHost.Find("useItemButton") != null, 30), EngineHost.Screen());
				Tap("useItemButton");
				Assert.Contains("longCostUpButton [UIButton: Deck Cost Up (30 days)] (disabled)", EngineHost.Screen());
				Tap("shortCostUpButton");
				Tap("CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("The deck cost limit was raised."), 20), EngineHost.Screen());
				Assert.Equal("POST /charge/up_deck_cost.php {\"up_deck_cost_index\":0,\"charge_item_id\":18}", Request("/charge/up_deck_cost.php"));
			})));
		}

		/// <summary>After buying a card holder expansion on the lot screen, its header shows the new maximum.</summary>
		[Fact]
		public void LotHeaderShowsTheNewMaximumAfterTheCardHolderExpansion()
		{
			WithCp(500, () =>
			{
				Open("LotButton", "Lot");
				Assert.Contains("cardHoldersCount \"3/100\"", EngineHost.Screen());
				Tap("plusButton");
				Tap("CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("cardHoldersCount \"3/105\""), 20), EngineHost.Screen());
				Assert.NotNull(Request("/charge/up_max_card_num.php"));
			});
		}

		/// <summary>The not-enough-CP window opened over the lot screen (on the overlay camera) is gone in the next scene.</summary>
		[Fact]
		public void NotEnoughCpWindowOverTheLotScreenIsGoneInTheNextScene()
		{
			Open("LotButton", "Lot");
			Tap("plusButton");
			Assert.NotNull(EngineHost.Find("ShopNotEnoughCPPopupWindow (Prefab)"));
			Tap("CityButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "City", 30), "scene " + EngineHost.CurrentScene);
			Assert.Null(EngineHost.Find("ShopNotEnoughCPPopupWindow (Prefab)"));
		}

		[Fact]
		public void LotShowsTheServersLotAndAFreeDrawShowsTheDrawnCard()
		{
			Open("LotButton", "Lot");
			Assert.True(ServerFixture.Wait(() => EngineHost.Find("1_liteLotListItemPrefab(Clone)/drawLotButton") != null, 10), EngineHost.Screen());
			Assert.Contains("title \"Lite Lot\"", EngineHost.Screen());

			Tap("1_liteLotListItemPrefab(Clone)/drawLotButton");

			Assert.True(ServerFixture.Wait(() => server.Asked("/lot/draw.php"), 10));
			Assert.Contains("\"lot_id\":1", Request("/lot/draw.php"));
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("cardName \"Soldier\""), 10), EngineHost.Screen());
		}

		/// <summary>A tap on a drawn card that the Lite lot offers no sale for marks nothing: selling then asks for a card first.</summary>
		[Fact]
		public void LiteLotCardWithNoSellCheckBoxIsNotMarkedByATap()
		{
			Open("LotButton", "Lot");
			Assert.True(ServerFixture.Wait(() => EngineHost.Find("1_liteLotListItemPrefab(Clone)/drawLotButton") != null, 10), EngineHost.Screen());
			Tap("1_liteLotListItemPrefab(Clone)/drawLotButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("cardName \"Soldier\""), 10), EngineHost.Screen());

			Tap("cardButton");
			Tap("sellAndExitButton");
			Assert.Contains("WillSellCardsCheck", EngineHost.Screen());
		}

		/// <summary>The lot categories centre on the one a drag leaves in the middle: the gold lot's, whose lots show.</summary>
		[Fact]
		public void DraggingTheLotCategoriesToTheGoldLotShowsItsLots()
		{
			var info = ServerFixture.Data("lot/lot_info.json");
			info["lot_info"]["lot_category"].AsArray().Add(4);
			info["lot_info"]["gold_lot_info"] = JsonNode.Parse("[{\"lot_group_id\": 2, \"image_url\": \"lot_gold_1\", \"gold_ticket\": 0, \"lot\": [{\"lot_id\": 3, \"price\": 300, \"lot_price_type\": 2, \"continue_drawable_max_count\": 1}]}]");
			var lineup = ServerFixture.Data("master/lineup_master.json");
			var gold = lineup["lineup_mst"][0].DeepClone();
			gold["lot_group_id"] = 2;
			gold["name"] = "Gold Lot";
			lineup["lineup_mst"].AsArray().Add(gold);
			ServerFixture.WithData(() =>
			{
				Open("LotButton", "Lot");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("title \"Lite Lot\""), 10), EngineHost.Screen());
				Assert.Contains("2_lotCategoryListItemPrefab(Clone)\n", EngineHost.Screen());
				server.Run("drag 2_lotCategoryListItemPrefab(Clone) 1_lotCategoryListItemPrefab(Clone)");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("title \"Gold Lot\""), 10), EngineHost.Screen());
			}, ("lot/lot_info.json", info), ("master/lineup_master.json", lineup));
		}

		[Fact]
		public void ShopItemDearerThanTheCpHeldOpensTheNotEnoughCpWindowWhichLeadsToChargeCp()
		{
			Open("ShopButton", "Shop");
			Assert.Contains("itemName \"Gold Bonus (30 days)\"", EngineHost.Screen());

			Tap("purchaseButton(Clone)");
			Assert.Contains("lPrice \"50CP\"", EngineHost.Screen());
			Tap("lButton");

			Assert.NotNull(EngineHost.Find("ShopNotEnoughCPPopupWindow (Prefab)"));
			// the message in the body's colour (its colour tag, not the colour's value)
			Assert.Contains("dialogText \"[#24162A]" + TermDefinition.Instance.NotEnoughCPWannaBuyCP, EngineHost.Screen());
			Assert.False(server.Asked("/charge/buy_item.php"));
			Tap("ShopNotEnoughCPPopupWindow (Prefab)/purchaseButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "ChargeCP", 20), "scene " + EngineHost.CurrentScene);
		}

		[Fact]
		public void OfferFromTheNotEnoughCpWindowNeedsTheFirstOwnerIdWhichAForceLoginLacks()
		{
			Open("ShopButton", "Shop");
			Tap("purchaseButton(Clone)");
			Tap("lButton");
			Tap("ShopNotEnoughCPPopupWindow (Prefab)/offerButton");
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("Offer"), 20), "scene " + EngineHost.CurrentScene);

			Tap("RewardBtn");

			Assert.Contains(TermDefinition.Instance.RackOfInformationAndGoToTitle, EngineHost.Screen());
			Assert.False(server.Asked("/charge/transfer_offer_reward.php"));
		}

		[Fact]
		public void ChargeCpAsksTheStoreWhichAnswersUnpaidSoNoCpIsCharged()
		{
			Open("ShopButton", "Shop");
			Tap("purchaseCPButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "ChargeCP" && EngineHost.Find("purchaseButtonPrefab(Clone)") != null, 30), EngineHost.Screen());
			Assert.Contains("chargePoint \"[#FFBE00]100CP\"", EngineHost.Screen());
			lock (AndroidJavaObject.Calls) AndroidJavaObject.Calls.Clear();

			Tap("purchaseButtonPrefab(Clone)");
			Tap("CommonDialog (Prefab)/rightButton");
			ServerFixture.Wait(() => false, 2);

			lock (AndroidJavaObject.Calls) Assert.Contains(AndroidJavaObject.Calls, c => c.Contains("requestBilling(cp_100)"));
			Assert.False(server.Asked("/charge/charge_cp_for_googleplay.php"));
			Assert.Equal(0, Solleren.TSS.Models.GameModel.Current.User.UserPoint.Cp);
		}

		[Fact]
		public void MedalShopListsPrizesAndRefusesAnExchangeBeyondTheMedalsHeld()
		{
			Open("ShopButton", "Shop");
			Tap("medalShopButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "MedalShop" && server.Asked("/medal/get_medalprize_list.php"), 30), "scene " + EngineHost.CurrentScene);
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("prizeName \"Gold Lot Ticket\""), 10), EngineHost.Screen());

			Tap("exchangeButton");

			Assert.Contains("ShortageMedalExchangeMessage", EngineHost.Screen());
			Assert.False(server.Asked("/medal/exchange_medalprize.php"));
		}

		/// <summary>The medal shop's second page (its pager) shows only the prizes past the first page's fifteen.</summary>
		[Fact]
		public void MedalShopSecondPageShowsItsOwnPrizesOnly()
		{
			ServerFixture.WithData("medal/get_medalprize_list.json", answer =>
			{
				for (int i = 2; i <= 17; i++)
				{
					var prize = LitJson.JsonMapper.ToObject(answer["medal_prizes"][0].ToJson());
					prize["prize_id"] = i;
					prize["prize_name"] = "Prize " + i;
					answer["medal_prizes"].Add(prize);
				}
			}, () =>
			{
				Open("ShopButton", "Shop");
				Tap("medalShopButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("prizeName \"Prize 15\""), 30), EngineHost.Screen());
				Tap("pageButtonPrefab(Clone)#2");
				string screen = EngineHost.Screen();
				Assert.Contains("prizeName \"Prize 17\" (prizeName#2)", screen);
				Assert.DoesNotContain("Gold Lot Ticket", screen);
				Assert.DoesNotContain("(prizeName#3)", screen);
			});
		}

		/// <summary>The medal shop's sort dialog: the dearest-first order picked reorders the prizes and is kept when the shop is opened again.</summary>
		[Fact]
		public void MedalShopSortOrderReordersThePrizesAndIsKept()
		{
			ServerFixture.WithData("medal/get_medalprize_list.json", answer =>
			{
				foreach (int cost in new[] { 50, 5 })
				{
					var prize = LitJson.JsonMapper.ToObject(answer["medal_prizes"][0].ToJson());
					prize["prize_id"] = cost;
					prize["prize_name"] = "Prize " + cost;
					prize["prize_cost"] = cost;
					answer["medal_prizes"].Add(prize);
				}
			}, () =>
			{
				Open("ShopButton", "Shop");
				Tap("medalShopButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("prizeName \"Prize 5\" (prizeName#1)"), 30), EngineHost.Screen());
				Tap("sortButton");
				Tap("button#2");
				Tap("sortButton#2");
				Assert.Contains("prizeName \"Prize 50\" (prizeName#1)", EngineHost.Screen());
				Tap("exitButton");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("Shop"), 30), "scene " + EngineHost.CurrentScene);
				Tap("medalShopButton");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("MedalShop") && EngineHost.Screen().Contains("prizeName \"Prize 50\" (prizeName#1)"), 30), EngineHost.Screen());
			});
		}

		/// <summary>A sort from the second page shows the first; an exchange there keeps the first page shown.</summary>
		[Fact]
		public void MedalExchangeAfterASortKeepsThePageShown()
		{
			WithCp(30, () => ServerFixture.WithData("medal/get_medalprize_list.json", answer =>
			{
				for (int i = 2; i <= 17; i++)
				{
					var prize = LitJson.JsonMapper.ToObject(answer["medal_prizes"][0].ToJson());
					prize["prize_id"] = i;
					prize["prize_name"] = "Prize " + i;
					answer["medal_prizes"].Add(prize);
				}
			}, () =>
			{
				Open("ShopButton", "Shop");
				Tap("medalShopButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("prizeName \"Prize 15\""), 30), EngineHost.Screen());
				Tap("pageButtonPrefab(Clone)#2");
				Assert.DoesNotContain("(prizeName#3)", EngineHost.Screen());
				Tap("sortButton");
				Tap("button#2");
				Tap("sortButton#2");
				Assert.Contains("(prizeName#15)", EngineHost.Screen());
				Tap("exchangeButton");
				Tap("CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("MedalExchangeSummary"), 10), EngineHost.Screen());
				Tap("CommonDialog (Prefab)/leftButton");
				Assert.Contains("(prizeName#15)", EngineHost.Screen());
			}), "goddess_medal");
		}

		/// <summary>Restore, submitted, asks the store, which holds nothing unconsumed: the indicator ends with the code's message.</summary>
		[Fact]
		public void ChargeCpRestoreEndsWithNothingToRestore()
		{
			Open("ShopButton", "Shop");
			Tap("purchaseCPButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "ChargeCP" && EngineHost.Find("restoreButton") != null, 30), EngineHost.Screen());
			Tap("restoreButton");
			Tap("CommonDialog (Prefab)/rightButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains(TermDefinition.Instance.NoRestoreItem), 10), EngineHost.Screen());
			lock (AndroidJavaObject.Calls) Assert.EndsWith("CloseIndicator()", AndroidJavaObject.Calls.Last(c => c.Contains("Indicator(")));
		}

		[Fact]
		public void CpLogShowsThePurchasedTotalAndEachLog()
		{
			var log = ServerFixture.Data("startup/get_cp_log.json");
			log["purchase_cp"] = 1000;
			log["all_count"] = 2;
			log["cp_log"] = JsonNode.Parse("[{\"cp_log_id\":1,\"name\":\"CP 1200\",\"world\":\"World 1\",\"cp_paid\":1000,\"cp_free\":200,\"time\":\"2017-04-01 10:00:00\"},"
				+ "{\"cp_log_id\":2,\"name\":\"Deck cost\",\"world\":\"World 1\",\"cp_paid\":-300,\"cp_free\":0,\"time\":\"2017-04-02 11:00:00\"}]");
			ServerFixture.WithData(() =>
			{
				Open("ShopButton", "Shop");
				Tap("cpLogButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("2017-04-02 11:00:00"), 20), EngineHost.Screen());
				string screen = EngineHost.Screen();
				Assert.Contains(" 1000\"", screen.Split('\n').First(l => l.Trim().StartsWith("totalPurchaseCP ")));
				// the purchase that came with free CP gets a line of its parts: 200 free, 1000 paid
				Assert.Contains(" 200 1000", screen);
				Assert.Contains("currentPage \"1-2/2\"", screen);
			}, ("startup/get_cp_log.json", log));
		}
			[Fact]
		public void ShopItemBoughtWithTheCpHeldShowsTheServersMessage()
		{
			WithCp(100, () =>
			{
				Open("ShopButton", "Shop");
				Tap("purchaseButton(Clone)");
				// the 2-day item, 50 CP
				Tap("lButton");
				Tap("CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("The item was bought."), 20), EngineHost.Screen());
				Assert.Equal("POST /charge/buy_item.php {\"charge_item_id\":3}", Request("/charge/buy_item.php"));
			});
		}

		/// <summary>A bonus sold for one duration only: its row names it, and its button offers that item alone, which is bought.</summary>
		[Fact]
		public void ShopBonusSoldForOneDurationOnlyIsListedAndBought()
		{
			Action<LitJson.JsonData> shortGoldOnly = master =>
			{
				var items = new LitJson.JsonData();
				items.SetJsonType(LitJson.JsonType.Array);
				foreach (LitJson.JsonData item in master["charge_item_mst"])
					if ((int)item["charge_item_id"] != 4) items.Add(item);
				master["charge_item_mst"] = items;
			};
			WithCp(100, () => ServerFixture.WithData("master/item_master.json", shortGoldOnly, () =>
			{
				Open("ShopButton", "Shop");
				Assert.Contains("itemName \"Gold Bonus (2 days)\"", EngineHost.Screen());
				Tap("purchaseButton(Clone)");
				Assert.DoesNotContain(" rButton [", EngineHost.Screen());
				Tap("lButton");
				Tap("CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("The item was bought."), 20), EngineHost.Screen());
				Assert.Equal("POST /charge/buy_item.php {\"charge_item_id\":3}", Request("/charge/buy_item.php"));
			}));
		}

		/// <summary>The screen's name of the list item text that shows value (text#n).</summary>
		static string ListText(string value)
		{
			string line = EngineHost.Screen().Split('\n').First(l => l.Trim().StartsWith("text \"" + value + "\" (text#"));
			return line.Substring(line.LastIndexOf('(') + 1).TrimEnd(')');
		}

		/// <summary>A player with no birthdate is asked for it first: the year and month dragged into place are registered.</summary>
		[Fact]
		public void ChargeCpRegistersTheBirthdatePickedInItsLists()
		{
			Open("ShopButton", "Shop");
			Tap("purchaseCPButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "ChargeCP" && EngineHost.Find("ageText") != null, 30), EngineHost.Screen());
			Assert.Contains("acceptButton [UIButton: Confirm] (disabled)", EngineHost.Screen());
			server.Run("drag " + ListText("1999") + " " + ListText(TermDefinition.Instance.Hyphen4));
			server.Run("drag " + ListText("6") + " " + ListText(TermDefinition.Instance.Hyphen2));
			Tap("acceptButton");
			Tap("CommonDialog (Prefab)/rightButton");
			Assert.True(ServerFixture.Wait(() => server.Asked("/charge/set_birthdate.php"), 10));
			Assert.Equal("POST /charge/set_birthdate.php {\"birthdate\":\"1999-06\"}", Request("/charge/set_birthdate.php"));
		}

		/// <summary>A lot drawn for CP asks first; its confirmation's draw button draws it.</summary>
		[Fact]
		public void CpLotDrawsAfterItsConfirmation()
		{
			var info = ServerFixture.Data("lot/lot_info.json");
			info["lot_info"]["lot_category"] = new JsonArray(4);
			info["lot_info"]["gold_lot_info"] = JsonNode.Parse("[{\"lot_group_id\": 1, \"image_url\": \"lot_gold_1\", \"gold_ticket\": 0, \"ticket_lot_type\": 0, \"lot\": [{\"lot_id\": 3, \"price\": 300, \"lot_price_type\": 3, \"continue_drawable_max_count\": 1}]}]");
			var draw = ServerFixture.Data("lot/draw.json");
			draw["lot_info"] = info["lot_info"].DeepClone();
			ServerFixture.WithData(() =>
			{
				Open("LotButton", "Lot");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("drawLotPrice \"[FFFFFF]LotPrice 300\""), 10), EngineHost.Screen());
				Tap("drawLotButton");
				Assert.Contains("DrawLotConfirmCp 300", EngineHost.Screen());
				Tap("buttonPrefab(Clone)/button#2");
				Assert.True(ServerFixture.Wait(() => server.Asked("/lot/draw.php"), 10));
				Assert.Contains("\"lot_id\":3", Request("/lot/draw.php"));
			}, ("lot/lot_info.json", info), ("lot/draw.json", draw));
		}

		/// <summary>A lot's lineup lists its cards (the lineup master's): a card's button opens its detail.</summary>
		[Fact]
		public void LotLineupListsItsCardsWhoseButtonOpensTheDetail()
		{
			Open("LotButton", "Lot");
			Tap("lineupButton");
			Assert.Contains("lineupName \"LotLineup：Lite Lot\"", EngineHost.Screen());
			Tap("button");
			// card 1's total combat power (the card master's)
			Assert.Matches("TotalCombatPower\"[^\n]*\n *value \"100\"", EngineHost.Screen());
		}

		/// <summary>A lot the server can't draw for a full card holder offers the union, which its button opens.</summary>
		[Fact]
		public void FullCardHolderLeadsFromTheLotToTheUnion()
		{
			var info = ServerFixture.Data("lot/lot_info.json");
			info["lot_info"]["lite_lot_info"][0]["lot"][0]["can_not_draw_reason"] = new JsonArray(1);
			ServerFixture.WithData(() =>
			{
				Open("LotButton", "Lot");
				Assert.True(ServerFixture.Wait(() => EngineHost.Find("drawLotButton") != null, 10), EngineHost.Screen());
				Tap("drawLotButton");
				Assert.Contains("CanNotDrawReasonConfirmFullCard 100", EngineHost.Screen());
				Tap("buttonPrefab(Clone)/button#3");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Union", 20), "scene " + EngineHost.CurrentScene);
				Assert.False(server.Asked("/lot/draw.php"));
			}, ("lot/lot_info.json", info));
		}

		[Fact]
		public void MedalExchangeLeadsToThePresentBox()
		{
			WithCp(30, () =>
			{
				Open("ShopButton", "Shop");
				Tap("medalShopButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("prizeName \"Gold Lot Ticket\""), 30), EngineHost.Screen());
				Tap("exchangeButton");
				Tap("CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("MedalExchangeSummary"), 10), EngineHost.Screen());
				Assert.Equal("POST /medal/exchange_medalprize.php {\"prize_id\":1}", Request("/medal/exchange_medalprize.php"));
				Tap("CommonDialog (Prefab)/rightButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "PresentBox", 20), "scene " + EngineHost.CurrentScene);
			}, "goddess_medal");
		}
	}
}
