using System;
using System.Linq;
using System.Text.Json.Nodes;
using Solleren.TSS.Models;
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

		/// <summary>The union's sort dialog names each of its 18 kinds once.</summary>
		[Fact]
		public void UnionSortDialogNamesEachKindOnce()
		{
			Open("Union");
			server.Run("tap sortButton");
			var labels = UnityEngine.Object.FindObjectsOfType<EZGUI.UIListItemContainer>().Where(i => i.name.StartsWith("listItemPrefab"))
				.Select(i => i.GetComponentInChildren<EZGUI.UIButton>().Text).ToList();
			Assert.Equal(18, labels.Distinct().Count());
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
			// card 2 (the list's second) dragged onto the unit's second slot, at (-28, -108) of the 568 x 320 layout
			server.Run("drag thumbnailButton#2 512,104");
			Assert.Contains("Value \"[#675B6B]3[#675B6B]/10\"", EngineHost.Screen());

			server.Run("tap exitButton");

			Assert.True(ServerFixture.Wait(() => server.Asked("/unit/set.php"), 10));
			lock (server.Requests) Assert.Contains(server.Requests, r => r.StartsWith("POST /unit/set.php") && r.Contains("\"card_id\":[1,2,null]"));
			Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "City", 30), "scene " + EngineHost.CurrentScene);
		}

		/// <summary>
		/// The village card deck, entered from a link of the quest page, shows the castle's village card (card 1, the login's)
		/// and its skill.
		/// </summary>
		[Fact]
		public void VillageDeckShowsTheVillageCardsSkill()
		{
			var login = ServerFixture.Data("admin_tools/force_login.json");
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
			}, ("admin_tools/force_login.json", login), ("startup/synchronize.json", sync));
		}

		[Fact]
		public void CardDetailShowsTheTappedCardsParametersFromTheServer()
		{
			Open("Deck");
			server.Run("tap thumbnailButton#3");

			Assert.NotNull(EngineHost.Find("CardDetailPanel"));
			string screen = EngineHost.Screen();
			// card 3's status: combat power 150, attack 80; its skill from the skill master
			Assert.Contains("AlphamericText \"[#E495FF]150\"", screen);
			Assert.Contains("AlphamericText \"[#E495FF]80\"", screen);
			Assert.Contains("skillName \"Slash Lv1\"", screen);
		}

		/// <summary>Opens the detail of the list's card (a tap on its thumbnail; the list holds the cards by acquisition).</summary>
		void OpenCardDetail(int cardId)
		{
			server.Run("tap thumbnailButton#" + cardId);
			Assert.NotNull(EngineHost.Find("CardDetailPanel"));
		}

		[Fact]
		public void TroopProductionOffersTheRoomLeftAndSendsTheTypedCount()
		{
			ServerFixture.WithData(() =>
			{
				Open("Deck");
				OpenCardDetail(1);
				server.Run("tap troopButton");
				// 60 servants of 100: room for 40 (more than the troops held); each costs twice the card's cost (1) in mana
				Assert.Contains("maxProductionText \"/40\"", EngineHost.Screen());
				server.Run("type productionInputField 10");
				Assert.Contains("requiredManaText \"20\"", EngineHost.Screen());

				server.Run("tap productionButton");
				server.Run("tap rightButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/card/train_troop.php"), 10));
				lock (server.Requests) Assert.Contains(server.Requests, r => r.StartsWith("POST /card/train_troop.php") && r.Contains("{\"card_id\":1,\"train_count\":10}"));
			}, PlayerCards(cards => cards[0]["troop_count"] = 60));
		}

		/// <summary>A card's troops in production are cancelled after the confirmation, which tells the mana coming back.</summary>
		[Fact]
		public void TroopProductionIsCancelled()
		{
			Open("Deck");
			OpenCardDetail(1);
			server.Run("tap troopButton");
			server.Run("type productionInputField 10");
			server.Run("tap productionButton");
			server.Run("tap rightButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("troopButton [UIButton: CancelProduction]"), 10), EngineHost.Screen());
			Assert.Contains("10InProductionAmount", EngineHost.Screen());
			server.Run("tap troopButton");
			Assert.Contains("TroopProductCancel", EngineHost.Screen());
			server.Run("tap rightButton");
			Assert.True(ServerFixture.Wait(() => server.Asked("/card/cancel_train_troop.php") && EngineHost.Screen().Contains("troopButton [UIButton: ProduceServant]"), 10), EngineHost.Screen());
			Assert.DoesNotContain("InProductionAmount", EngineHost.Screen());
		}

		[Fact]
		public void ResistanceGraphShowsTheCardsSixElements()
		{
			Open("Deck");
			OpenCardDetail(2);
			server.Run("tap elementChartButton");
			// card 2 resists fire by 10, the other five elements not at all
			var values = EngineHost.Screen().Split('\n').Where(l => l.Contains("elementValuePrefab(Clone)")).ToList();
			Assert.Equal(6, values.Count);
			Assert.Single(values, l => l.Contains("\"[#AA14D0]10\""));
		}

		/// <summary>The deck's sort option picked in its dialog orders the deck; the element picked in the filter dialog (fire) leaves its card only.</summary>
		[Fact]
		public void DeckSortAndFilterApplyTheOptionsPicked()
		{
			Open("Deck");
			server.Run("tap sortButton");
			server.Run("tap listItemPrefab(Clone)/button#3");
			server.Run("tap sortDialogPanel/sortButton");
			Assert.Contains("sortButtonOrder \"[#24162A]SortOrderAssistAbilityText\"", EngineHost.Screen());

			Assert.DoesNotContain("elementButtonList0", EngineHost.Screen());
			server.Run("tap filterButton");
			server.Run("tap elementButtonList0");
			server.Run("tap filterDialogPanel/acceptButton");
			Assert.Equal("1", ListOrder());
			Assert.Contains("FilterButtonTextAtSetting", EngineHost.Screen());
		}

		/// <summary>The filter's skill type picked in its list: the players' cards all have an attack skill, so the defence type leaves none.</summary>
		[Fact]
		public void DeckFilterTakesTheSkillTypePickedInItsList()
		{
			Open("Deck");
			server.Run("tap filterButton");
			server.Run("tap typeButtonList0");
			Assert.Contains("button [UIButton: [#24162A]Attack]", EngineHost.Screen());
			server.Run("tap listItemPrefab(Clone)/button#2");
			server.Run("tap selectTypeDialogPanel/acceptButton");
			Assert.Contains("selectTypeNameText \"[#24162A]Defense\"", EngineHost.Screen());
			server.Run("tap filterDialogPanel/acceptButton");
			Assert.Equal("", ListOrder());
			Assert.Contains("noHitBalloonText \"FilterNoHitBalloonText\"", EngineHost.Screen());
		}

		/// <summary>The deck's village button opens the picker of the villages and their units (a locked one disabled); its confirmation closes it.</summary>
		[Fact]
		public void DeckVillagePickerListsTheUnitsAndClosesOnConfirm()
		{
			Open("Deck");
			Assert.DoesNotContain("AssignedTroops", EngineHost.Screen());
			server.Run("tap selectVillageButton");
			string screen = EngineHost.Screen();
			Assert.Contains("[CommonUIRadioBtn: Castle]", screen);
			Assert.Contains("[CommonUIRadioBtn: Unit1]", screen);
			Assert.Contains("[CommonUIRadioBtn: Unit2 : Unit 2 unlocks at castle level 3] (disabled)", screen);
			server.Run("tap radioButtonPrefab(Clone)#2");
			server.Run("tap unitSelectPanel/acceptButton");
			Assert.DoesNotContain("AssignedTroops", EngineHost.Screen());
			Assert.Contains("unitText \"Unit1", EngineHost.Screen());
		}

		/// <summary>A card with a supporting card: the detail's assist view leads to the assist deck of that card, which opens without a fault.</summary>
		[Fact]
		public void AssistViewOfAMainCardOpensTheAssistDeck()
		{
			WithData(new[] { "admin_tools/force_login.json", "startup/synchronize.json" }, login =>
			{
				var answer = LitJson.JsonMapper.ToObject(login);
				answer["login_user_info"]["card"][2]["assist_target_card_id"] = 1;
				return answer.ToJson();
			}, () =>
			{
				Open("Deck");
				OpenCardDetail(1);
				server.Run("tap assistCardButton");
				server.Run("tap commonButton");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("AssistDeck"), 30), "scene " + EngineHost.CurrentScene);
				server.Run("wait 30");
				string screen = EngineHost.Screen();
				Assert.Contains("mainCardLabel \"Main\"", screen);
				Assert.DoesNotContain("CommonDialog", screen);
			});
		}

		/// <summary>Runs the body while the server stand-in's files (their test copies) are changed, put back after.</summary>
		static void WithData(string[] paths, Func<string, string> change, Action body)
		{
			string[] files = paths.Select(p => System.IO.Path.Combine(AppContext.BaseDirectory, "ServerData", p)).ToArray();
			string[] originals = files.Select(System.IO.File.ReadAllText).ToArray();
			for (int i = 0; i < files.Length; i++) System.IO.File.WriteAllText(files[i], change(originals[i]));
			try { body(); }
			finally { for (int i = 0; i < files.Length; i++) System.IO.File.WriteAllText(files[i], originals[i]); }
		}

		/// <summary>Card 1's skill at level 12 with enchantment 1: its deletion from the skill's enchant column answers the skill without it.</summary>
		[Fact]
		public void SkillEnchantIsDeletedAfterTheConfirmationIsTicked()
		{
			const string enchant = "{\"skill_enchant_mst\": [{\"enchant_id\": 1, \"enchant_name\": \"Sharp\", \"enchant_comment\": \"Attack +{0}%\", "
				+ "\"expression\": [{\"expression_id\": 1, \"parameters_by_level\": [{\"coefficients\": [0]}, {\"coefficients\": [5]}]}]}]}";
			Func<string, string> level12 = json => json.Replace("\"skill_level\": 1,", "\"skill_level\": 12,").Replace("\"skill_max_level\": 3,", "\"skill_max_level\": 20,");
			// the player's cards, as the login and the card list answer them
			WithData(new[] { "admin_tools/force_login.json", "startup/synchronize.json", "card/card_character.json" }, json => level12(json).Replace("\"enchant_id\": null", "\"enchant_id\": 1"), () =>
			WithData(new[] { "master/skill_enchant_master.json" }, json => enchant, () =>
			WithData(new[] { "card/delete_skill_enchant.json" }, level12, () =>
			{
				Open("Deck");
				OpenCardDetail(1);
				server.Run("tap skillDetailButton");
				server.Run("tap button");
				server.Run("tap cardSkillEnchantDetailColumnPrefab(Clone)/button");
				server.Run("tap enchantDetail/button");
				// the deletion waits for the tick of its confirmation
				Assert.Contains("rightButton [UIButton: Accept] (disabled)", EngineHost.Screen());
				server.Run("tap ConfirmationCheckBox (Prefab)/checkBox");
				server.Run("tap CommonDialog (Prefab)/rightButton");

				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("EnchantDeletionHasCompleted"), 10), EngineHost.Screen());
				lock (server.Requests) Assert.Contains(server.Requests, r => r.StartsWith("POST /card/delete_skill_enchant.php") && r.Contains("{\"skill_id\":1,\"card_id\":1}"));
				Assert.Null(GameModel.Current.Card.Cards.GetById(1).Skill[0].EnchantId);
			})));
		}

		[Fact]
		public void SellAsksWithThePriceOfTheCardsRarityAndSendsTheCard()
		{
			Open("Deck");
			server.Run("tap thumbnailButton#3");
			server.Run("tap sellCardButton");
			server.Run("wait 10");
			// card 3 is of rarity 3: the rarity master's price, 300 SP, on the player's 1000
			Assert.Contains("PossessionSP : 1000 RightArrow [#FF3C3C]1300\"", EngineHost.Screen());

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
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("DuelDeck"), 30), "scene " + EngineHost.CurrentScene);
			server.Run("wait 30");

			// the duel deck's list is the deck view's own: every card of the player's (by acquisition)
			Assert.Equal("1,2,3", ListOrder());
		}

		[Fact]
		public void UnionFusesTheDraggedMaterialIntoTheBaseCard()
		{
			Open("Union");
			// card 1 dragged onto the base slot (-110, -108), card 2 onto the material slot (2, -108)
			server.Run("drag thumbnailButton#1 348,104");
			server.Run("drag thumbnailButton#2 572,104");
			Assert.Contains("materialCardNumText \"Material 1/10\"", EngineHost.Screen());
			server.Run("tap unionButton");
			// the cost master's SP for a card not yet fused, of the player's
			Assert.Contains("spDetail \"NecessaryPoint 100 1000\"", EngineHost.Screen());
			// the confirm window's own union button
			server.Run("tap unionButton#2");
			// the warning that the material's troops are lost: accept
			Assert.Contains("UnionInPossessionTroopsWarningMessage", EngineHost.Screen());
			server.Run("tap acceptButton");
			server.Run("wait 30");

			lock (server.Requests) Assert.Contains(server.Requests, r => r.StartsWith("POST /union/levelup.php") && r.Contains("\"base_card_id\":1,\"material_card_id\":[2]"));
		}

		/// <summary>Card 1, partnered by card 3: its detail's partner panel opens the assist deck (the button acts on release), whose list shows the cards.</summary>
		[Fact]
		public void PartnerButtonOpensTheAssistDeckWithItsCardList()
		{
			var login = ServerFixture.Data("admin_tools/force_login.json");
			var sync = ServerFixture.Data("startup/synchronize.json");
			login["login_user_info"]["card"][2]["assist_target_card_id"] = 1;
			sync["login_user_info"]["card"][2]["assist_target_card_id"] = 1;
			ServerFixture.WithData(() =>
			{
				Open("Deck");
				server.Run("tap thumbnailButton#3");
				server.Run("tap assistCardButton");
				Assert.Contains("cardType \"MainCard\"", EngineHost.Screen());
				server.Run("tap commonButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.CurrentScene == "AssistDeck", 30), "scene " + EngineHost.CurrentScene);
				server.Run("wait 30");
				Assert.Contains("CardCountText \"NumberOfCards  3/100\"", EngineHost.Screen());
			}, ("admin_tools/force_login.json", login), ("startup/synchronize.json", sync));
		}
			/// <summary>The player's cards as the login, the synchronize and the card list answer them, each changed alike.</summary>
		static (string, JsonNode)[] PlayerCards(Action<JsonArray> change)
		{
			return new[] { "admin_tools/force_login.json", "startup/synchronize.json", "card/card_character.json" }.Select(path =>
			{
				var data = ServerFixture.Data(path);
				change((data["login_user_info"] ?? data)["card"].AsArray());
				return (path, data);
			}).ToArray();
		}

		/// <summary>The card master with card number 2 (Knight) of the given card type.</summary>
		static (string, JsonNode) KnightOfType(int cardType)
		{
			var master = ServerFixture.Data("master/card_master.json");
			master["card_character_mst"][1]["card_type"] = cardType;
			return ("master/card_master.json", master);
		}

		/// <summary>
		/// A stocked skill taken into card 1 from its detail's empty skill row: the stock is sent, and after the result the
		/// row shows the skill with its own text.
		/// </summary>
		[Fact]
		public void StockedSkillJoinsTheCardFromItsEmptySkillRow()
		{
			var skill = JsonNode.Parse("{\"skill_id\": 2, \"skill_level\": 2, \"skill_exp\": 0, \"skill_max_level\": 3, \"enchant_id\": null}");
			var joined = ServerFixture.Data("card/card_character.json")["card"][0].DeepClone();
			joined["skill"].AsArray().Add(skill.DeepClone());
			ServerFixture.WithData(() =>
			{
				Open("Deck");
				OpenCardDetail(1);
				server.Run("tap button#2");
				Assert.Contains("skillName \"Guard Lv2\"", EngineHost.Screen());
				server.Run("tap skillDetailItemPrefab (Prefab)/button");
				server.Run("tap okButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/union/add_stock_skill.php"), 10));
				lock (server.Requests) Assert.Contains(server.Requests, r => r.StartsWith("POST /union/add_stock_skill.php {\"card_id\":1,\"stock_id\":1}"));
				server.Run("tap centerButton");

				string screen = EngineHost.Screen();
				Assert.DoesNotContain("SkillStockConfirmFeedback", screen);
				Assert.Contains("comment \"Defence up\" (comment#2)", screen);
			}, ("union/get_stock_skill.json", new JsonObject { ["skill_stock"] = new JsonArray(new JsonObject { ["stock_id"] = 1, ["skill"] = skill }) }),
				("union/add_stock_skill.json", new JsonObject { ["cards"] = new JsonArray(joined) }));
		}

		/// <summary>
		/// The Knight's skill (Slash) teaches Guard (the skill learn master) to card 1, paid with SP; the card's new skill can be
		/// stocked (the skill-stock item).
		/// </summary>
		[Fact]
		public void UnionTeachesTheSkillOfTheMaterialAndItCanBeStocked()
		{
			Open("Union");
			server.Run("tap addSkillDeckButton");
			server.Run("drag thumbnailButton#1 348,104");
			server.Run("drag thumbnailButton#2 572,104");
			server.Run("tap unionButton");
			Assert.Contains("successRateValue \"50%\"", EngineHost.Screen());
			server.Run("tap selectButton");
			server.Run("tap spButton");
			server.Run("tap rightButton");
			server.Run("tap acceptButton");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("[Guard] UnionAddSkillSuccessMessage"), 20), EngineHost.Screen());
			server.Run("tap centerButton");
			server.Run("tap deckButton");
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("Deck"), 30), "scene " + EngineHost.CurrentScene);
			OpenCardDetail(1);
			server.Run("tap button#2");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("stockButton [UIButton: SkillStock]"), 20), EngineHost.Screen());
		}

		/// <summary>Card 1 (its skill at the given level of its maximum) joined by the Knight as a material of the type; the skill picked is fused.</summary>
		void UnionOnTheMaterial(int cardType, int level, int maxLevel, string path)
		{
			ServerFixture.WithData(() =>
			{
				Open("Union");
				server.Run("drag thumbnailButton#1 348,104");
				server.Run("drag thumbnailButton#2 572,104");
				server.Run("tap unionButton");
				// the picker of the card's skills: its first
				server.Run("tap button#1");
				server.Run("tap acceptButton");
				// the fusion's animation, then its next button
				server.Run("wait 200");
				server.Run("tap nextButton");
				lock (server.Requests) Assert.Contains(server.Requests, r => r.StartsWith("POST " + path + " {\"skill_id\":1,\"base_card_id\":1,\"material_card_id\":2}"));
			}, PlayerCards(cards => { cards[0]["skill"][0]["skill_level"] = level; cards[0]["skill"][0]["skill_max_level"] = maxLevel; }).Append(KnightOfType(cardType)).ToArray());
		}

		[Fact]
		public void UnionEnchantsTheSkillPickedWithAnEnchantMaterial()
		{
			UnionOnTheMaterial(7, 12, 20, "/union/skill_enchant.php");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("SkillEnchantTipsMessage Slash"), 10), EngineHost.Screen());
		}

		[Fact]
		public void UnionBreaksTheLimitOfTheSkillPickedWithALimitBreakMaterial()
		{
			UnionOnTheMaterial(5, 3, 3, "/union/skill_limit_break.php");
			Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("SkillLimitBreakTipsMessage Slash"), 10), EngineHost.Screen());
		}

		/// <summary>The skill enchant refused by the server: once its error dialog is closed, the union's animation is taken down.</summary>
		[Fact]
		public void RefusedSkillEnchantTakesTheUnionAnimationDown()
		{
			var refused = JsonNode.Parse("{\"rpcoderError\": {\"errorType\": \"ALERT\", \"message\": \"Refused\"}}");
			ServerFixture.WithData(() =>
			{
				Open("Union");
				server.Run("drag thumbnailButton#1 348,104");
				server.Run("drag thumbnailButton#2 572,104");
				server.Run("tap unionButton");
				server.Run("tap button#1");
				server.Run("tap acceptButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("\"[#24162A]Refused\""), 30), EngineHost.Screen());
				server.Run("tap centerButton");
				server.Run("wait 60");
				// the animation panel, its skip button with it, is down
				Assert.DoesNotContain("skipButton [UIButton: ", EngineHost.Screen());
			}, PlayerCards(cards => { cards[0]["skill"][0]["skill_level"] = 12; cards[0]["skill"][0]["skill_max_level"] = 20; }).Append(KnightOfType(7)).Append(("union/skill_enchant.json", refused)).ToArray());
		}

		/// <summary>The castle's village card: the village deck lists the player's village card, which dragged into its place is saved.</summary>
		[Fact]
		public void VillageDeckSetsTheVillageCardDraggedIntoItsPlace()
		{
			var master = KnightOfType(10);
			ServerFixture.WithData(() =>
			{
				server.LoginToCity();
				server.Run("tap facilityButton#1");
				server.Run("tap cardSetButton");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("VillageDeck"), 30), "scene " + EngineHost.CurrentScene);
				server.Run("wait 30");
				Assert.Contains("CardCountText \"NumberOfVillageCards 1\"", EngineHost.Screen());
				Assert.DoesNotContain("CommonDialog", EngineHost.Screen());
				// the card's place at (16, 30) of the 568 x 320 layout
				server.Run("drag thumbnailButton#1 600,380");
				server.Run("tap confirmButton");
				server.Run("tap acceptButton");
				Assert.True(ServerFixture.Wait(() => server.Asked("/village/card_set.php"), 10));
				lock (server.Requests) Assert.Contains(server.Requests, r => r.StartsWith("POST /village/card_set.php {\"village_id\":1,\"card_id\":2}"));
			}, master);
		}

		/// <summary>Card 1, with no partner: its detail's partner panel opens the assist deck, where the Knight dragged to the assist place is set.</summary>
		[Fact]
		public void AssistDeckSetsTheCardDraggedToTheAssistPlace()
		{
			Open("Deck");
			OpenCardDetail(1);
			server.Run("tap assistCardButton");
			server.Run("tap commonButton");
			Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("AssistDeck"), 30), "scene " + EngineHost.CurrentScene);
			server.Run("wait 30");
			// the assist place at (100, 50) of the layout
			server.Run("drag thumbnailButton#2 768,420");
			server.Run("tap confirmButton");
			Assert.True(ServerFixture.Wait(() => server.Asked("/assist/set_assist.php"), 10), EngineHost.Screen());
			lock (server.Requests) Assert.Contains(server.Requests, r => r.StartsWith("POST /assist/set_assist.php {\"main_card_id\":1,\"assist_card_ids\":[2]}"));
		}

		/// <summary>The picture box counts the player's cards and hands over each completion reward in turn.</summary>
		[Fact]
		public void PictureBoxCountsThePlayersCardsAndHandsOverEachReward()
		{
			var box = ServerFixture.Data("picturebox/get_number.json");
			foreach (string message in new[] { "Three cards", "Three elements" })
				box["rewards"].AsArray().Add(new JsonObject { ["dialog_message"] = message, ["card_holder_reward_id"] = null, ["card_holder_after_num"] = null, ["reward_item"] = null });
			ServerFixture.WithData(() =>
			{
				server.LoginToCity();
				server.Run("tap facilityButton#1");
				server.Run("tap cardSetButton");
				Assert.True(ServerFixture.Wait(() => ServerFixture.Shown("VillageDeck"), 30), "scene " + EngineHost.CurrentScene);
				server.Run("tap pictureBoxButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("Three cards"), 30), EngineHost.Screen());
				Assert.Contains("registeredCardNumber \"3 / 3\"", EngineHost.Screen());
				server.Run("tap centerButton");
				Assert.True(ServerFixture.Wait(() => EngineHost.Screen().Contains("Three elements"), 10), EngineHost.Screen());
				server.Run("tap centerButton");
				lock (server.Requests) Assert.Equal(2, server.Requests.Count(r => r.StartsWith("POST /picturebox/acquire_reward.php")));
			}, ("picturebox/get_number.json", box));
		}
	}
}
