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
	}
}
