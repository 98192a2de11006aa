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
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == scene && !EZGUI.UIManager.InputLocked(), 30), "scene " + EngineHost.CurrentScene);
		}

		string Request(string path)
		{
			lock (server.Requests) return server.Requests.LastOrDefault(r => r.StartsWith("POST " + path));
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
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "Offer" && !EZGUI.UIManager.InputLocked(), 20), "scene " + EngineHost.CurrentScene);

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
	}
}
