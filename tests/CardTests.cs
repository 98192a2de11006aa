using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class CardTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public CardTests(ServerFixture server)
		{
			this.server = server;
		}

		/// <summary>Logs in and goes to the scene with the footer's button.</summary>
		void Open(string scene, Action before = null)
		{
			server.LoginToCity();
			if (before != null) before();
			server.Run("tap " + scene + "Button");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == scene, 30), "scene " + EngineHost.CurrentScene);
			server.Run("wait 30");
		}

		static CardThumbnailView ListCard(int cardId)
		{
			return UnityEngine.Object.FindObjectsOfType<CardThumbnailView>().First(v => (object)v.transform.parent != null && v.transform.parent.GetComponent<CardPanel>() != null && v.CardId == cardId);
		}

		/// <summary>The combat power texts of the card list, in the list's order.</summary>
		static string ListOrder()
		{
			return string.Join(",", UnityEngine.Object.FindObjectsOfType<CardThumbnailView>().Where(v => (object)v.transform.parent != null && v.transform.parent.GetComponent<CardPanel>() != null && v.gameObject.activeInHierarchy)
				.Select(v => v.CardId));
		}

		[Fact]
		public void DeckSortDialogOffersALabelForEveryKind()
		{
			Open("Deck");
			server.Run("tap sortButton");
			var labels = UnityEngine.Object.FindObjectsOfType<EZGUI.UIListItemContainer>().Where(i => i.name.StartsWith("listItemPrefab"))
				.Select(i => i.GetComponentInChildren<EZGUI.UIButton>().Text).ToList();

			// the deck's 17 kinds, each with its own label (Attack, Move, Destroy, AbilityRank, ElementResistance, AssistAbility...)
			Assert.Equal(17, labels.Count);
			Assert.Equal(labels.Count, labels.Distinct().Count());
			Assert.Contains("SortOrderAttackTextUp", labels);
			Assert.Contains("SortOrderAssistAbilityText", labels);
		}

		[Fact]
		public void DeckListFollowsTheSortKeptFromTheLastVisit()
		{
			// combat power, ascending: card 1 (100), card 3 (150), card 2 (200); by acquisition they are 1, 2, 3
			Open("Deck", () => { PlayerPrefs.SetInt("SortDeckType", 6); PlayerPrefs.SetInt("SortDeckDesc", 0); });

			Assert.Equal("1,3,2", ListOrder());
			Assert.Contains("sortButtonOrder \"[#24162A]SortOrderCombatPowerTextUp\"", EngineHost.Screen());
		}

		[Fact]
		public void DeckTakesADraggedCardIntoTheUnitAndSavesItOnDone()
		{
			Open("Deck");
			var deckView = UnityEngine.Object.FindObjectOfType<DeckView>();
			var unitView = UnityEngine.Object.FindObjectOfType<DeckUnitView>();
			// the player's drag: card 2 from the list, let go over the unit's second slot
			deckView.CardListDragStart(ListCard(2).gameObject);
			deckView.GetCardListDragCard().transform.position = unitView.GetDeckPos(1);
			server.Run("wait 10");
			Assert.Contains("Value \"[#675B6B]3[#675B6B]/10\"", EngineHost.Screen());

			server.Run("tap exitButton");

			Assert.True(ServerFixture.Wait(() => server.Asked("/unit/set.php"), 10));
			lock (server.Requests) Assert.Contains(server.Requests, r => r.StartsWith("POST /unit/set.php") && r.Contains("\"card_id\":[1,2,null]"));
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "City", 30), "scene " + EngineHost.CurrentScene);
		}

		/// <summary>
		/// The village card deck, entered from a link of the quest page, shows the castle's village card (card 1) and its
		/// skill; the synchronisation that the scene's start asks raises no error before the deck is set up.
		/// </summary>
		[Fact]
		public void VillageDeckShowsTheVillageCardsSkill()
		{
			var login = ServerFixture.Data("startup/world_login.json");
			var sync = ServerFixture.Data("startup/synchronize.json");
			login["login_user_info"]["village"][0]["village_card_id"] = 1;
			sync["login_user_info"]["village"][0]["village_card_id"] = 1;
			ServerFixture.WithData(() =>
			{
				Open("Quest");
				server.Run("open http://127.0.0.1:" + server.Port + "/quest/index.php?hook=1&change_scene=VillageDeck");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "VillageDeck" && EngineHost.Screen().Contains("skillNameText \"[#008DE6]Slash Lv.1\""), 30), "scene " + EngineHost.CurrentScene);
				server.Run("wait 30");
				Assert.Contains("skillDescriptionText \"[#24162A]Slash\"", EngineHost.Screen());
				Assert.Null(EngineHost.Find("CommonDialog (Prefab)"));
			}, ("startup/world_login.json", login), ("startup/synchronize.json", sync));
		}

		[Fact]
		public void CardDetailShowsTheTappedCardsParametersFromTheServer()
		{
			Open("Deck");
			EngineHost.Tap(ListCard(3).GetComponentsInChildren<EZGUI.UIButton>().First(b => b.name == "thumbnailButton").gameObject);
			server.Run("wait 10");

			Assert.NotNull(EngineHost.Find("CardDetailPanel"));
			string screen = EngineHost.Screen();
			// card 3's status: combat power 150, attack 80; its skill from the skill master
			Assert.Contains("AlphamericText \"[#E495FF]150\"", screen);
			Assert.Contains("AlphamericText \"[#E495FF]80\"", screen);
			Assert.Contains("skillName \"Slash Lv1\"", screen);
		}

		[Fact]
		public void SellAsksWithThePriceOfTheCardsRarityAndSendsTheCard()
		{
			Open("Deck");
			EngineHost.Tap(ListCard(3).GetComponentsInChildren<EZGUI.UIButton>().First(b => b.name == "thumbnailButton").gameObject);
			server.Run("wait 10");
			server.Run("tap sellCardButton");
			server.Run("wait 10");
			// card 3 is of rarity 3: the rarity master's price, 300 SP
			Assert.Contains("RightArrow [#FF3C3C]300\"", EngineHost.Screen());

			server.Run("tap rightButton");

			Assert.True(ServerFixture.Wait(() => server.Asked("/card/remove.php"), 10));
			lock (server.Requests) Assert.Contains(server.Requests, r => r.StartsWith("POST /card/remove.php") && r.Contains("[3]"));
			server.Run("wait 10");
			Assert.Contains("SellCardCompletedMessage", EngineHost.Screen());
		}

		[Fact]
		public void DuelDeckListsThePlayersCards()
		{
			Open("Duel");
			server.Run("tap deckButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "DuelDeck" && !EZGUI.UIManager.InputLocked(), 30), "scene " + EngineHost.CurrentScene);
			server.Run("wait 30");

			// the duel deck's list is the deck view's own: every card of the player's (by acquisition)
			Assert.Equal("1,2,3", ListOrder());
		}

		[Fact]
		public void UnionFusesTheDraggedMaterialIntoTheBaseCard()
		{
			Open("Union");
			var deckView = UnityEngine.Object.FindObjectOfType<DeckView>();
			// the player's drags: card 1 onto the base slot, card 2 onto the material slot
			deckView.CardListDragStart(ListCard(1).gameObject);
			deckView.GetCardListDragCard().transform.position = new Vector3(-110, -108, -20);
			server.Run("wait 10");
			deckView.CardListDragStart(ListCard(2).gameObject);
			deckView.GetCardListDragCard().transform.position = new Vector3(2, -108, -20);
			server.Run("wait 10");
			Assert.Contains("materialCardNumText \"Material 1/10\"", EngineHost.Screen());
			server.Run("tap unionButton");
			server.Run("wait 10");
			// the confirm window's own union button
			EngineHost.Tap(EngineHost.Find("calcButton").transform.parent.Find("unionButton").gameObject);
			server.Run("wait 10");
			// the warning that the material's troops are lost: accept
			Assert.Contains("UnionInPossessionTroopsWarningMessage", EngineHost.Screen());
			EngineHost.Tap(EngineHost.Find("columnMessage").transform.parent.Find("acceptButton").gameObject);
			server.Run("wait 30");

			lock (server.Requests) Assert.Contains(server.Requests, r => r.StartsWith("POST /union/levelup.php") && r.Contains("\"base_card_id\":1,\"material_card_id\":[2]"));
		}

	}
}
