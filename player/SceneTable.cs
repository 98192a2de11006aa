using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// The scenes the code changes to, each with the controller and companion components that the code says run
	/// there (the scene files are not in the repository). CommonObject, with the TermDefinition and WebHookController
	/// that its Awake looks for beside it, is in every scene. The boot scene also holds the SoundManager, which keeps
	/// itself across scenes (nothing else creates it).
	/// </summary>
	public static class SceneTable
	{
		/// <summary>The boot scene: its name does not appear in the code; the scene master is primed with this key.</summary>
		public const string BootScene = "_Initialize";

		/// <summary>Resources paths of the config TextAssets that the boot scene's ConfigReader is given.</summary>
		public const string SettingData = "Config/Setting";
		public const string VersionData = "Config/Version";
		public const string PartyTrackSetting = "Config/io_sss_partytrack_setting";
		public const string GoogleAnalyticsSetting = "Config/GoogleAnalyticsSetting";

		/// <summary>Scene name -> root components (game class names; a class the build doesn't hold is left out).</summary>
		static readonly Dictionary<string, string[]> roots = new Dictionary<string, string[]>
		{
			{ "ForceLogin", new[] { "ForceLoginController" } },
			{ "Title", new[] { "TitleController" } },
			{ "Option", new[] { "OptionController" } },
			{ "ClearUserLog", new[] { "ClearUserLogController" } },
			{ "Opening", new[] { "OpeningController", "OpeningAnimation" } },
			{ "WorldSelection", new[] { "WorldSelectionController" } },
			{ "WorldSwitching", new[] { "WorldSwitchingController" } },
			{ "UserRegistration", new[] { "RegisterNewWorldController" } },
			{ "TakeOverWorld", new[] { "TakeOverWorldController" } },
			{ "TakeOverAdvancedWorld", new[] { "TakeOverAdvancedWorldController" } },
			{ "TakeOverCards", new[] { "TakeOverCardsController" } },
			{ "TakeOverConfirmation", new[] { "TakeOverConfirmationController" } },
			{ "TakeOverUserRegistration", new[] { "TakeOverUserRegistrationController" } },
			{ "Activation", new[] { "ActivationController" } },
			{ "StopAccountExplanation", new[] { "StopAccountExplanationController" } },
			{ "Campaign", new[] { "CampaignController" } },
			{ "City", new[] { "CityTutorialController", "VillageToTerritoryView", "CityController", "NewInfoController", "CameraController", "GameEndInformationView", "HeaderView" } },
			{ "Map", new[] { "WorldMapController", "MapSidePanelController" } },
			{ "Deck", new[] { "DeckController", "DeckTutorialController" } },
			{ "VillageDeck", new[] { "VillageDeckController" } },
			{ "AssistDeck", new[] { "AssistDeckController" } },
			{ "Union", new[] { "UnionController" } },
			{ "UnionHistory", new string[0] },
			{ "Lot", new[] { "LotController" } },
			{ "Quest", new[] { "QuestController" } },
			{ "Duel", new[] { "DuelController", "DuelTutorialController" } },
			{ "DuelDeck", new[] { "DuelDeckController" } },
			{ "DuelPlayTable", new[] { "DuelPlayTableController" } },
			{ "LeagueDuel", new[] { "LeagueDuelController" } },
			{ "LeagueDuelChangeOrder", new[] { "LeagueDuelChangeOrderController" } },
			{ "ChainDuel", new[] { "ChainDuelController" } },
			{ "ChainDuelDeck", new[] { "ChainDuelDeckController" } },
			{ "Dungeon", new[] { "DungeonController" } },
			{ "DungeonDeck", new[] { "DungeonDeckController" } },
			{ "DungeonRewards", new[] { "DungeonRewardsController" } },
			{ "DungeonAllianceInfo", new[] { "DungeonAllianceInfoController" } },
			{ "AreaDungeon", new[] { "AreaDungeonController" } },
			{ "Tower", new[] { "TowerController" } },
			{ "TowerDeck", new[] { "TowerDeckController" } },
			{ "WarInformation", new[] { "WarInformationController" } },
			{ "StrifeInformation", new[] { "StrifeInformationController" } },
			{ "WarMap", new[] { "WarMapController", "WarSidePanelController", "WarMapHeaderController" } },
			{ "WarDeck", new[] { "WarDeckController" } },
			{ "WarCardSelector", new[] { "WarCardSelectorController" } },
			{ "WarRecord", new[] { "WarRecordController" } },
			{ "Report", new[] { "ReportController" } },
			{ "Mail", new[] { "MailController" } },
			{ "Alliance", new[] { "AllianceController" } },
			{ "RecommendedAllianceProfile", new[] { "RecommendedAllianceProfileController" } },
			{ "Ranking", new[] { "RankingController" } },
			{ "Profile", new[] { "ProfileController" } },
			{ "ProfileForMap", new[] { "ProfileController" } },
			{ "BlackList", new[] { "BlackListController" } },
			{ "Help", new[] { "HelpController" } },
			{ "InGameNews", new[] { "InGameNewsController" } },
			{ "WebView", new[] { "WebViewController" } },
			{ "Shop", new[] { "ShopController" } },
			{ "ChargeCP", new[] { "ChargeCPController" } },
			{ "Offer", new[] { "OfferController" } },
			{ "MedalShop", new[] { "MedalShopController" } },
			{ "MedalShopHistory", new[] { "MedalShopHistoryController" } },
			{ "ResidentLimitedItem", new[] { "ResidentLimitedItemController" } },
			{ "PossessionItem", new[] { "PossessionItemController" } },
			{ "PresentBox", new[] { "PresentBoxController" } },
			{ "PictureBox", new[] { "PictureBoxController" } },
			{ "PanelQuest", new[] { "PanelQuestController" } },
			{ "PushNotificationSetting", new[] { "PushNotificationSettingController" } },
			{ "LoginBonusReport", new[] { "LoginBonusReportController" } },
			{ "RewardSettings", new[] { "RewardSettingsController" } },
			{ "RewardCards", new[] { "RewardCardsController" } },
			{ "ManageTerritory", new[] { "ManageTerritoryController" } },
		};

		/// <summary>Scenes before a world is entered: their CommonObject has no footer (its FooterPrefab is left empty).</summary>
		static readonly HashSet<string> noFooter = new HashSet<string>
		{
			BootScene, "ForceLogin", "Title", "Option", "ClearUserLog", "Opening", "WorldSelection", "WorldSwitching", "UserRegistration",
			"TakeOverWorld", "TakeOverAdvancedWorld", "TakeOverCards", "TakeOverConfirmation", "TakeOverUserRegistration", "StopAccountExplanation",
		};

		/// <summary>Builds the engine's scene table.</summary>
		public static Dictionary<string, SceneSetup> Build()
		{
			Assembly game = typeof(InitializeController).Assembly;
			EngineHost.Filled = Layout;
			var scenes = new Dictionary<string, SceneSetup>();
			scenes[BootScene] = new SceneSetup
			{
				Roots = new[] { typeof(InitializeController), typeof(ConfigReader), typeof(CommonObject), typeof(SoundManager) },
				Setup = objects =>
				{
					Setup(objects);
					ConfigReader config = objects[1].GetComponent<ConfigReader>();
					config.settingData = Resources.Load(SettingData) as TextAsset;
					config.versionData = Resources.Load(VersionData) as TextAsset;
					config.partyTrackSetting = Resources.Load(PartyTrackSetting) as TextAsset;
					config.googleAnalyticsSetting = Resources.Load(GoogleAnalyticsSetting) as TextAsset;
					// The SoundManager's channel template: a child "SoundComponent" with an AudioSource.
					GameObject channel = new GameObject("SoundComponent");
					channel.transform.parent = objects[3].transform;
					channel.AddComponent<AudioSource>();
				}
			};
			foreach (var scene in roots)
			{
				var types = new List<Type> { typeof(CommonObject) };
				foreach (string name in scene.Value)
				{
					Type type = game.GetType(name);
					if (type == null) Console.WriteLine("(scene " + scene.Key + ": " + name + " is not in the build)");
					else types.Add(type);
				}
				scenes[scene.Key] = new SceneSetup { Roots = types.ToArray(), Setup = Setup };
			}
			return scenes;
		}

		/// <summary>
		/// Wires the roots, gives CommonObject its companions (and its footer only in a scene that has one), adds the
		/// scene's camera (MainCamera, EZGUI's orthographic one) and EZGUI's manager (UIManager), and makes the one that holds the CameraController the main camera.
		/// </summary>
		static void Setup(GameObject[] objects)
		{
			Wire(objects);
			GameObject sceneCamera = new GameObject("MainCamera");
			// EZGUI's camera: orthographic, the 320 points of the screen's height across (a point a world unit)
			Camera uiCamera = sceneCamera.AddComponent<Camera>();
			uiCamera.orthographic = true;
			uiCamera.orthographicSize = 160f;
			sceneCamera.tag = "MainCamera";
			new GameObject("UIManager").AddComponent<EZGUI.UIManager>();
			foreach (GameObject go in objects)
			{
				if (go.GetComponent<CommonObject>() != null)
				{
					go.AddComponent<TermDefinition>();
					go.AddComponent<WebHookController>();
					FieldInfo footer = typeof(CommonObject).GetField("FooterPrefab", BindingFlags.Instance | BindingFlags.NonPublic);
					if (noFooter.Contains(EngineHost.CurrentScene) && footer.GetValue(go.GetComponent<CommonObject>()) is GameObject prefab)
					{
						footer.SetValue(go.GetComponent<CommonObject>(), null);
						UnityEngine.Object.DestroyImmediate(prefab);
					}
					// the footer prefab's asset name: NewInfoController finds its clone as "Footer(Clone)"
					else if (footer.GetValue(go.GetComponent<CommonObject>()) is GameObject footerPrefab) footerPrefab.name = "Footer";
				}
				// the lot screen (prefab NGUI/Lot/Lot): each lot card prefab holds its view (whose icon is a sprite of its own)
				if (go.GetComponent<LotController>() != null)
				{
					Transform lots = ((GameObject)Resources.Load("NGUI/Lot/Lot")).GetComponent<LotView>().GetComponentInChildren<LotListView>(true).transform;
					foreach (Type view in new[] { typeof(LuckyBagLotListItemView), typeof(SpecialLotListItemView), typeof(BoxLotListItemView), typeof(GoldLotListItemView), typeof(TicketLotListItemView), typeof(LiteLotListItemView) })
						Prefab(lots.Find(char.ToLower(view.Name[0]) + view.Name.Substring(1).Replace("View", "Prefab")).gameObject).GetComponent(view);
					// the page dots' prefab is not one of the dots that their row clears
					lots.Find("lotPageListView/lotPageListItemPrefab").parent = lots;
				}
				// a deck view shares its object with the unit view (or the union's deck view) that it asks its own object
				// for (and its card drag view), an object of the scene (not a blank one); the card deck views' deckViewGameObject is that object
				foreach (MonoBehaviour owner in go.GetComponents<MonoBehaviour>())
					foreach (string name in new[] { "deckUnitView", "unionDeckView" })
						if (owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) is FieldInfo field && field.GetValue(owner) is MonoBehaviour unit)
						{
							var holder = new GameObject(name);
							holder.transform.parent = go.transform;
							holder.AddComponent<CardDragView>();
							DeckView shared = holder.AddComponent<DeckView>();
							Set(owner, name, holder.AddComponent(unit.GetType()));
							if (owner.GetType().GetField("deckView", BindingFlags.Instance | BindingFlags.NonPublic) != null) Set(owner, "deckView", shared);
							foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true))
								if (b.GetType().GetField("deckViewGameObject", BindingFlags.Instance | BindingFlags.NonPublic) != null) Set(b, "deckViewGameObject", holder);
						}
				// the deck's village and unit picker is a panel of the view's panel manager, a root of the scene that it finds by the
				// name "UIPanelManager", out until brought in
				foreach (var picker in new[] { (typeof(DeckUnitView), "unitSelectPanel", typeof(DeckVillageListView)), (typeof(VillageDeckView), "villageSelectPanel", typeof(VillageDeckVillageListView)) })
					foreach (Component view in go.GetComponentsInChildren(picker.Item1, true))
					{
						var manager = (Component)Get(view, "panelManager");
						manager.name = "UIPanelManager";
						manager.transform.parent = null;
						var panel = (Component)Get(view, picker.Item2);
						panel.transform.SetParent(manager.transform, false);
						panel.gameObject.AddComponent(picker.Item3);
						panel.gameObject.SetActive(false);
					}
				// DeckTutorialController finds the deck view by the name the scene file gave it
				foreach (CardDeckView view in go.GetComponentsInChildren<CardDeckView>(true)) view.name = "CardDeckView";
				// a card detail popup that the scene holds is a panel out until it pops up (its Popup brings it in)
				foreach (CardDetailPopupView popup in go.GetComponentsInChildren<CardDetailPopupView>(true)) popup.gameObject.SetActive(false);
				// the deck screen's sort and filter act on the controller's deck view; the village units' deck has no
				// formation (a duel deck's thing): its scene leaves those buttons empty
				if (go.GetComponent<DeckController>() is DeckController deck)
				{
					Set(deck.cardDeckView, "deckViewGameObject", ((Component)Get(deck, "deckView")).gameObject);
					Set((Component)Get(deck, "deckUnitView"), "formationChangeButton", null);
					Set((Component)Get(deck, "deckUnitView"), "formationEffectDetailButton", null);
				}
				// the union's skill enchant and limit break pickers are panels of its panel manager (each view on its picker's
				// object), out until brought in, as are their confirmations; the CP picker is out until opened
				if (go.GetComponent<UnionController>() is UnionController union)
				{
					var unionDeck = (Component)Get(union, "unionDeckView");
					foreach (Component picker in new[] { (Component)Get(unionDeck, "enchantSkillSelectionPanel"), ((GameObject)Get(unionDeck, "selectLimitBreakSkillPanel")).GetComponent(typeof(UnionController).Assembly.GetType("LimitBreakSkillSelectionPanelController")) })
					{
						var view = picker.gameObject.AddComponent(typeof(UnionController).Assembly.GetType("OperateSkillSelectionPanelView"));
						Set(view, "panelManager", Get(unionDeck, "uiPanelManager"));
						Set(picker, "view", view);
						picker.gameObject.SetActive(false);
						((Component)Get(Get(picker, "confirmPanel"), "view")).gameObject.SetActive(false);
					}
					((Component)Get(unionDeck, "cpSelectPanel")).gameObject.SetActive(false);
				}
				// nor has the tower's unit, nor a cost or servant limit (its controller sets none)
				if (go.GetComponent<TowerDeckController>() is TowerDeckController tower)
				{
					Set((Component)Get(tower, "deckUnitView"), "formationChangeButton", null);
					Set((Component)Get(tower, "deckUnitView"), "formationEffectDetailButton", null);
					Set((Component)Get(tower, "deckUnitView"), "CostField", null);
					Set((Component)Get(tower, "deckUnitView"), "TroopField", null);
				}
				// nor has the dungeon units' deck
				if (go.GetComponent<DungeonDeckController>() is DungeonDeckController dungeonDeck)
				{
					Set((Component)Get(dungeonDeck, "deckUnitView"), "formationChangeButton", null);
					Set((Component)Get(dungeonDeck, "deckUnitView"), "formationEffectDetailButton", null);
					Set((Component)Get(dungeonDeck, "deckUnitView"), "CostField", null);
					Set((Component)Get(dungeonDeck, "deckUnitView"), "TroopField", null);
				}
				// nor has the war's unit
				if (go.GetComponent<WarDeckController>() is WarDeckController warDeck)
				{
					Set((Component)Get(warDeck, "deckUnitView"), "formationChangeButton", null);
					Set((Component)Get(warDeck, "deckUnitView"), "formationEffectDetailButton", null);
				}
				// a deck view's filter dialog filters that view's card list
				foreach (DeckView view in go.GetComponentsInChildren<DeckView>(true))
				{
					CardListView list = ((GameObject)Get(view, "cardListViewGameObject")).GetComponent<CardListView>();
					Set(((Component)Get(view, "filterDialogPanel")).GetComponent<FilterDialogWindow>(), "cardListView", list);
				}
				// a card list's no-hit text sits in the balloon it hides (the deck's, the village deck's, the assist deck's)
				foreach (CardListView list in go.GetComponentsInChildren<CardListView>(true))
				{
					var text = (Component)Get(list, "noHitBalloonText");
					if (text != null && text.transform.parent == list.transform) text.transform.parent = new GameObject("noHitBalloon") { transform = { parent = list.transform } }.transform;
				}
				// CityController tells the outline's detail button by its name in the scene file
				if (go.GetComponent<CityController>() is CityController city)
				{
					var panel = (Component)typeof(CityController).GetField("facilityOutlinePanel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(city);
					var outline = panel.GetComponent<FacilityOutlineView>();
					((EZGUI.UIButton)typeof(FacilityOutlineView).GetField("detailButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(outline)).name = CityController.UI_NAME_FACILITY_DETAIL_BUTTON;
					// the village card's part of the outline sits on the castle's background
					((Component)Get(outline, "villageSkillInfoView")).transform.SetParent(((Component)Get(outline, "villageBackground")).transform, false);
					// the construction list's item prefab: a list item holding the construction button that CityController tells by its name
					var menu = ((Component)Get(city, "constructionPanel")).GetComponent<ConstructionMenuView>();
					var listItem = (Component)Get(menu, "ConstructionListItem");
					listItem.gameObject.AddComponent<EZGUI.UIListItemContainer>();
					var button = new GameObject(CityController.UI_NAME_FACILITY_CONSTRUCTION_BUTTON);
					button.transform.SetParent(listItem.transform, false);
					button.AddComponent<UIButton>();
					Prefab(listItem.gameObject);
					// the construction list, which the tutorial finds by its name
					((Component)Get(menu, "scrollList")).name = "FacilityMasterList";
					// the pre-open modal holds its message
					((Component)Get(menu, "preOpenMessage")).transform.SetParent(((GameObject)Get(menu, "preOpenModalObj")).transform, false);
					// the scene's GUI camera, which CityTutorialController finds by its name
					var gui = (GameObject)Get(city, "guiCamera");
					gui.name = "GUICamera";
					gui.AddComponent<Camera>();
					// each panel holds its view from the start; the side buttons of the panels sit on one bar of the scene; the
					// panels start dismissed (the queue's once its view has started: it makes its side button)
					var sideButtons = new GameObject("sidePanelButtons");
					sideButtons.transform.SetParent(city.transform, false);
					foreach (var panelView in new[] { ("facilityQueuePanel", typeof(FacilityQueueView)), ("villageListPanel", typeof(VillageListView)), ("battleQueuePanel", typeof(BattleQueueView)), ("facilityDetailPanel", typeof(FacilityDetailView)), ("facilityOutlinePanel", typeof(FacilityOutlineView)) })
					{
						var cityPanel = (Component)Get(city, panelView.Item1);
						Component view = cityPanel.GetComponent(panelView.Item2);
						if (view.GetType().GetField("sidePanelButtons", BindingFlags.Instance | BindingFlags.NonPublic) != null) Set(view, "sidePanelButtons", sideButtons);
						if (view is FacilityQueueView == false) cityPanel.gameObject.SetActive(false);
						else ((EZGUI.UIBistateInteractivePanel)cityPanel).Dismiss();
					}
					// a queue row holds its cancel button
					var cancel = new GameObject("cancelButton");
					cancel.transform.SetParent(Prefab((GameObject)Get(((Component)Get(city, "facilityQueuePanel")).GetComponent<FacilityQueueView>(), "facilityQueueListItemPrefab")), false);
					cancel.AddComponent<CommonUIButton>();
					// the tutorial's and the new info's panels are the city's own
					foreach (MonoBehaviour other in objects.SelectMany(o => o.GetComponents<MonoBehaviour>()))
					{
						if (other.GetType().Name == "CityTutorialController")
						{
							Set(other, "panelManager", Get(city, "panelManager"));
							Set(other, "facilityOutlineView", ((Component)Get(city, "facilityOutlinePanel")).GetComponent<FacilityOutlineView>());
						}
						if (other is NewInfoController)
						{
							Set(other, "battleQueueView", ((Component)Get(city, "battleQueuePanel")).GetComponent<BattleQueueView>());
							// the advice is out until one is shown, the base capture view until opened
							((Component)Get(Get(other, "adviceController"), "adviceView")).gameObject.SetActive(false);
							((Component)Get(other, "baseCaptureView")).gameObject.SetActive(false);
						}
					}
				}
				// the opening's animation clips: the first sentence, the four sentences that it steps through between their start
				// and end, the title; each clip's events call the animation's methods
				if (go.GetComponent<OpeningAnimation>() != null)
				{
					string[] sentences = { "Second", "Third", "Fourth", "Fifth" };
					Clip(go, "OPAnimation01", ("FirstSentenceEnd", 2f));
					for (int i = 0; i < sentences.Length; i++) Clip(go, "OPAnimation0" + (i + 2), (sentences[i] + "SentenceStart", 0.5f), (sentences[i] + "SentenceEnd", 4f));
					Clip(go, "OPAnimation06", ("AnimationEnd", 2f));
				}
				// the quest's navigation is out until the page starts one
				if (go.GetComponent<QuestController>() is QuestController quest) ((Component)Get(quest, "navigationController")).gameObject.SetActive(false);
				// the city's bars of the village turning into territory and of the world's end are panels
				if (go.GetComponent<VillageToTerritoryView>() != null || go.GetComponent<GameEndInformationView>() != null) go.AddComponent<UIPanel>();
				// a world or user row of the force login lists holds its radio button
				if (go.GetComponent<ForceLoginController>() is ForceLoginController forceLogin)
					foreach (string name in new[] { "worldListItemPrefab", "ListItemPrefab" })
					{
						var radio = new GameObject("radioButton");
						radio.transform.SetParent(Prefab(((Transform)Get(forceLogin, name)).gameObject), false);
						radio.AddComponent<EZGUI.UIRadioBtn>();
					}
				// the registration's views are the panels of its panel manager (each with its UIPanel, out until brought in);
				// the location and legion views share the scene's panel manager and goddess speech
				if (go.GetComponent<RegisterNewWorldController>() is RegisterNewWorldController register)
					Panels((Component)Get(register, "panelManager"), (Component)Get(register, "goddessSpeech"),
						new[] { "goddessSpeech", "locationSelectView", "transferCodeView", "legionSelectView" }.Select(name => (Component)Get(register, name)).ToArray());
				// the recommended world's window is shown only to a new player (the scene holds it hidden)
				if (go.GetComponent<WorldSelectionController>() is WorldSelectionController selection)
					((Component)Get(selection, "recommendedWorldView")).gameObject.SetActive(false);
				// the take-over's registration finds its panel manager by its name in the scene
				if (go.GetComponent<TakeOverUserRegistrationController>() is TakeOverUserRegistrationController takeOver)
				{
					var location = (Component)Get(takeOver, "locationSelectView");
					var goddess = (Component)Get(location, "goddessSpeechView");
					Panels(new GameObject("UIPanelManager").AddComponent<EZGUI.UIPanelManager>(), goddess, location, goddess);
					// the location panel is the manager's second (index 1), the step its Back leaves the scene from
					location.GetComponent<EZGUI.UIPanel>().index = 1;
				}
				// DuelTutorialController finds the duel view by its scene name
				foreach (DuelView view in go.GetComponentsInChildren<DuelView>(true)) view.name = "DuelView";
				foreach (DeckUnitView view in go.GetComponentsInChildren<DeckUnitView>(true))
				{
					// the deck unit view takes itself for the chain duel's when its unit label is set: only that scene sets it
					FieldInfo label = typeof(DeckUnitView).GetField("currentUnitChangeLabel", BindingFlags.Instance | BindingFlags.NonPublic);
					if (EngineHost.CurrentScene != "ChainDuelDeck" && label.GetValue(view) is Component made && made.transform.parent == view.transform)
					{
						label.SetValue(view, null);
						UnityEngine.Object.DestroyImmediate(made.gameObject);
					}
				}
				// the map tile prefab's sprite is 64 pixels high (MapWholeView.TileCenterY is 19/64 of it); the map is laid out from it;
				// MapSearchAxisPanel finds the tile view by its scene name
				// and blinks with its clip "MapTileBlinker" (MapTileView.SetBlinkFrame)
				foreach (MapWholeView view in go.GetComponentsInChildren<MapWholeView>(true))
				{
					var tile = (GameObject)typeof(MapWholeView).GetField("mapTile", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
					tile.AddComponent<EZGUI.SimpleSprite>().height = 64f;
					tile.AddComponent<Animation>().clip = new AnimationClip { name = "MapTileBlinker", length = 1f, wrapMode = WrapMode.Loop };
				}
				foreach (MapWholeView view in go.GetComponentsInChildren<MapWholeView>(true)) view.name = "MapWholeView";
				// the map's camera looks straight at the tiles (orthographic, the controller's camera size), so a point
				// of the screen is a point of the map; the world map's outline finds its controllers by their scene names,
				// and the outline's sortie controller is the map's
				if (go.GetComponent<MapControllerBase>() is MapControllerBase mapCamera)
				{
					sceneCamera.GetComponent<Camera>().orthographic = true;
					sceneCamera.GetComponent<Camera>().orthographicSize = (float)Get(mapCamera, "cameraSize");
					// the destination flags mark tiles of the controller's tile view, each a copy of its sign prefab
					foreach (string name in new[] { "allianceDestinationView", "personalDestinationView" })
						if (mapCamera.GetType().GetField(name) is FieldInfo flagsField && flagsField.GetValue(mapCamera) is Component flags)
						{
							Set(flags, "mapWholeView", Get(mapCamera, "map"));
							Prefab(flags.GetComponentInChildren<PersonalDestinationSignView>(true).gameObject);
						}
				}
				if (go.GetComponent<WorldMapController>() is WorldMapController worldMap)
				{
					var outlineController = (Component)Get(worldMap, "tileOutlineController");
					Set(outlineController, "sortieController", Get(worldMap, "sortieController"));
					outlineController.name = "TileOutlineAndDetailController";
					((Component)Get(worldMap, "sortieController")).name = "SortieController";
				}
				// the side panels' mapWholeView is the map controller's tile view (a plain object reference in the scene file)
				if (go.GetComponent<MapSidePanelController>() is MapSidePanelController side && objects.Select(o => o.GetComponent<MapControllerBase>()).FirstOrDefault(m => m != null) is MapControllerBase mapController)
				{
					Set(side, "mapWholeView", ((Component)Get(mapController, "map")).gameObject);
					SidePanels(side, (Component)Get(side, "uiPanelManager"), ("villageListPanel", typeof(VillageListView)), ("inputAxisPanel", typeof(MapSearchAxisPanel)), ("battleQueuePanel", typeof(BattleQueueView)));
				}
				if (go.GetComponent<WarSidePanelController>() is WarSidePanelController warSide && objects.Select(o => o.GetComponent<MapControllerBase>()).FirstOrDefault(m => m != null) is MapControllerBase warMapController)
				{
					Set(warSide, "mapWholeView", Get(warMapController, "map"));
					// the war side panel's panels are brought in by the panel manager beside it; its score panel opens on its button
					SidePanels(warSide, warSide.gameObject.AddComponent<EZGUI.UIPanelManager>(), ("villageListPanel", typeof(WarVillageListPanelView)), ("inputAxisPanel", typeof(MapSearchAxisPanel)),
						("battleQueuePanel", typeof(BattleQueueView)), ("warRankingPanel", typeof(WarRankingView)), ("warTacticsPanel", typeof(WarTacticsView)));
					((Component)Get(warSide, "warScorePanelView")).gameObject.SetActive(false);
				}
				if (!go.GetComponents<MonoBehaviour>().Any(c => c.GetType().Name == "CameraController")) continue;
				// the camera the controller moves is its own, the 2D city's: orthographic, as EZGUI's
				Camera cityCamera = go.AddComponent<Camera>();
				cityCamera.orthographic = true;
				cityCamera.orthographicSize = 160f;
				Set(go.GetComponents<MonoBehaviour>().First(c => c.GetType().Name == "CameraController"), "targetCamera", cityCamera);
				go.tag = "MainCamera";
				sceneCamera.tag = "Untagged";
			}
			// the game's touch reader, which card drags and deck views find with InputProxy.GetInstance() (City's camera holds its own)
			if (UnityEngine.Object.FindObjectOfType<InputProxy>() == null)
				new GameObject("InputProxy").AddComponent<InputProxy>();
		}

		/// <summary>
		/// What the scene or prefab data lays out in lists: the slots of arrays that the code sizes, one formation belt
		/// per formation position (advanced, middle, rear guard), one button, picture and background per tower boss card (three),
		/// the hunt time buttons; and the parts of the profile prefab that its views find by name.
		/// </summary>
		static void Layout(Component c)
		{
			// a serialized array of objects that the code sizes: the scene fills each of its slots
			for (Type t = c.GetType(); t != null && t.Assembly == c.GetType().Assembly; t = t.BaseType)
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && field.FieldType.IsArray && (field.FieldType.GetElementType() == typeof(GameObject) || typeof(Component).IsAssignableFrom(field.FieldType.GetElementType()))
						&& field.GetValue(c) is Array slots && slots.Length > 0)
						SceneList(c, field.Name, slots.Length);
			// the placeholder that PrefabPlaceholder adds to its prefab's instance is added by code: it refers to no prefab
			if (c is PrefabPlaceholder && c.GetComponents<Prefab>().Length > 0)
			{
				if (Get(c, "prefab") is Component made && made.gameObject != c.gameObject) UnityEngine.Object.DestroyImmediate(made.gameObject);
				typeof(PrefabPlaceholder).GetField("prefab", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, null);
			}
			// the coordinate search's fields take numbers only
			if (c is MapSearchAxisPanel)
				foreach (string name in new[] { "inputTextX", "inputTextY" }) typeof(CommonUITextField).GetField("numberOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Get(c, name), true);
			// the lineup's card prefabs, out of the scene: the pickup one holds a card's view, the normal one a row of two small cards
			if (c is LineupView && ((Component)Get(c, "pickupCardPrefab")).transform.parent == c.transform)
				foreach (var card in new[] { ("pickupCardPrefab", typeof(LineupCardListItemView)), ("normalCardPrefab", typeof(LineupCardSmallListItemView)) })
				{
					var prefab = new GameObject(card.Item1);
					prefab.transform.SetParent(c.transform, false);
					prefab.AddComponent(card.Item2);
					Set(c, card.Item1, prefab.AddComponent<Prefab>());
					Prefab(prefab);
				}
			// the lot categories' grid stacks them downwards (the code gives its cells a height and no width)
			if (c is LotCategoryListView) ((UIGrid)Get(c, "grid")).arrangement = UIGrid.Arrangement.Vertical;
			// the mini map's GUI camera is EZGUI's (orthographic, as the scene's); its frame is twice its pin's limits across
			if (c is MiniMapView)
			{
				((Camera)Get(c, "GUICamera")).orthographic = true;
				((Camera)Get(c, "GUICamera")).orthographicSize = 160f;
				((GameObject)Get(c, "frameObject")).GetComponent<EZGUI.SimpleSprite>().SetSize(140f, 100f);
			}
			// the option's volume sliders lie one under another, each 200 wide
			if (c is OptionController)
				foreach (var (name, y) in new[] { ("masterSlider", 60f), ("bgmSlider", 20f), ("seSlider", -20f) })
				{
					((EZGUI.UISlider)Get(c, name)).SetSize(200f, 20f);
					((Component)Get(c, name)).transform.localPosition = new Vector3(0f, y, 0f);
				}
			// a card's troop view: the amount and time in production are parts of its production view
			if (c is CardTroopView) foreach (string name in new[] { "productionAmount", "productionTime" }) ((Component)Get(c, name)).transform.SetParent(((GameObject)Get(c, "productionView")).transform, false);
			// the formation belts lie in a row of their own, which the view shows whole
			foreach (var belts in new[] { (typeof(DuelView), "formationBelts"), (typeof(DeckUnitView), "formationGuardBelts") })
				if (belts.Item1.IsInstanceOfType(c))
				{
					SceneList(c, belts.Item2, 3);
					var row = new GameObject(belts.Item2 + "Row");
					row.transform.SetParent(c.transform, false);
					foreach (Component belt in (System.Collections.IList)Get(c, belts.Item2)) belt.transform.SetParent(row.transform, false);
				}
			// a chain duel's entry: one row per deck of the chain (three), each with its deck's cards and formation positions
			if (c is ChainDuelEntryUnitView) SceneList(c, "entryUnitList", 3);
			if (c is ChainDuelEntryUnitItem) { SceneList(c, "cardImageList", 3); SceneList(c, "formationLabelViews", 3); }
			// the arousal effect's legend texts: one is the plainest the effect can fade
			if (c is CardArousalEffectView)
			{
				SceneList(c, "awakeningTextsForLegend", 1);
				foreach (GameObject text in (List<GameObject>)Get(c, "awakeningTextsForLegend")) { if (text.GetComponents<Renderer>().Length == 0) text.AddComponent<MeshRenderer>(); if (text.GetComponents<EZGUI.SimpleSprite>().Length == 0) text.AddComponent<EZGUI.SimpleSprite>(); }
			}
			// the shout button's disabled icon is a button of its own (ShoutButton tints it), tapped while shouting is barred
			if (c is ShoutButton) ((Component)Get(c, "disabledButtonIcon")).gameObject.AddComponent<UIButton>();
			// the hunt time dialog's buttons, one per hunt length a dungeon offers (the count is not in the code: four)
			if (c is HuntTimeSelectionView) SceneList(c, "selectButtons", 4);
			// the union's enchant lightning: its two slanted lines, eight more and the four upright ones (indexes 10 to 13) that it places
			if (c is SkillEnchantLightningEffectView)
			{
				SceneList(c, "ParticleNodes", 14);
				// and the text's lighting up
				DefaultClip((Animation)Get(c, "skillEnchantTextEffect"), "SkillEnchantTextEffect");
			}
			// the union animation's skill limit break, which it rewinds after playing
			if (c is UnionAnimationView) DefaultClip((Animation)Get(c, "skillLimitBreakAnimation"), "SkillLimitBreak");
			// the base URL popup starts closed
			if (c is BaseURLSelectionPopupView) c.gameObject.SetActive(false);
			// the world description's pages are out until its pager shows one
			if (c is WorldDescriptionPanelView)
				foreach (string page in new[] { "textPage", "worldSelectionPage", "worldRewardPage", "advancedWorldInfoPageView", "advancedWorldTextPage" }) ((Component)Get(c, page)).gameObject.SetActive(false);
			// a world of its selection page: the recommended balloon holds its text
			if (c is WorldSelectionPageItem) ((Component)Get(c, "balloonLabel")).transform.SetParent(((GameObject)Get(c, "balloon")).transform, false);
			// the CP log's row is a prefab that its table copies
			if (c is CPLogPanelView) Prefab(((Component)Get(c, "logRecordViewPrefab")).gameObject);
			// the take-over's notice panel is out until brought in
			if (c is TakeOverWorldController || c is TakeOverAdvancedWorldController) ((Component)Get(c, "takeOverNoticePanelView")).gameObject.SetActive(false);
			// the legion screen: a legion's full mark holds its text; the pre-open modal and its terms dialog are out until brought in
			if (c is LegionSelectView)
			{
				foreach (string x in new[] { "A", "B", "C", "D" }) ((Component)Get(c, "fullMemberText" + x)).transform.SetParent(((Component)Get(c, "fullMemberSprite" + x)).transform, false);
				((Component)Get(c, "preOpenMessage")).transform.SetParent(((GameObject)Get(c, "preOpenModalObj")).transform, false);
				((GameObject)Get(c, "preOpenModalObj")).SetActive(false);
				((Component)Get(c, "preOpenConfirmDialogView")).gameObject.SetActive(false);
			}
			// the profile prefab's parts that its contents find by name: the castle and alliance boxes, the ranking
			// boxes, the bottom contents, the scroll view's and the comment text's backgrounds
			if (c is ProfileView)
			{
				var contents = (Component)Get(c, "contentsView");
				Area(contents, "CastleAndAlliance", "castleView", "allianceView");
				Area(contents, "RankingArea", "rankingView", "rankView");
				((Component)Get(c, "bottomContentsView")).name = "BottomContentsView";
				((Component)Get(c, "scrollViewBackground")).name = "ScrollBackground";
				((Component)Get(Get(contents, "commentView"), "commentTextAreaBg")).name = "CommentTextBackground";
			}
			// a selection popup's centring sits on the grid it centres, the grid in the popup's scroll view (one of the prefab's, with
			// its panel, where the popup names none); an item tapped is centred
			if (c.GetType().GetField("uiCenterOnChild", BindingFlags.Instance | BindingFlags.NonPublic) != null && Get(c, "grid") is UIGrid grid && ((Component)Get(c, "uiCenterOnChild")).gameObject != grid.gameObject)
			{
				var scrollView = c.GetType().GetField("scrollView", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(c) as UIScrollView;
				if (scrollView == null)
				{
					scrollView = new GameObject("scrollView", typeof(UIPanel)).AddComponent<UIScrollView>();
					scrollView.transform.SetParent(grid.transform.parent, false);
				}
				grid.transform.SetParent(scrollView.transform, false);
				Set(c, "uiCenterOnChild", grid.gameObject.AddComponent<UICenterOnChild>());
			}
			if (c is RewardSettingsWorldSelectionPopupListItem || c is RecommendedAllianceSelectionPopupListItem || c is PrivateGroupChatSelectionPopupListItem || c is BaseURLSelectionPopupListItem)
				c.gameObject.AddComponent<UICenterOnClick>();
			// a sort or type dialog's list item holds its button; the filter dialog's option buttons: six elements, seven rarities,
			// eight costs, the two skill type pickers, three card types; the deck's dialogs are hidden until revealed
			if (c is SortDialogWindow || c is SelectTypeDialogWindow)
				new GameObject("button") { transform = { parent = Prefab((GameObject)Get(c, "listItemPrefab")) } }.AddComponent<UIButton>();
			if (c is FilterDialogWindow)
				foreach (var options in new[] { ("elementButtonList", 6), ("rarityButtonList", 7), ("costButtonList", 8), ("typeButtonList", 2), ("cardTypeButtonList", 3) })
					SceneList(c, options.Item1, options.Item2);
			if (c is DeckView || c is AssistDeckController)
				foreach (string name in new[] { "sortDialogPanel", "filterDialogPanel", "selectTypeDialogPanel" })
					((Component)Get(c, name)).gameObject.SetActive(false);
			// the card selector's balloon (hidden once a card is set) holds its text and points at the slots: it sits on the first one
			if (c is CardSelectorDeckView)
			{
				((Component)Get(c, "balloonText")).transform.SetParent(((GameObject)Get(c, "balloon")).transform, false);
				((GameObject)Get(c, "balloon")).transform.position = (Vector3)Get(c, "slotOrigin");
			}
			// the assist deck's card detail is brought in when a card is tapped
			if (c is AssistDeckController) ((Component)Get(c, "cardDetailView")).gameObject.SetActive(false);
			// the village deck's dialogs likewise, its card detail too; its filter dialog filters its card list
			if (c is VillageDeckController)
			{
				foreach (string name in new[] { "sortDialogPanel", "filterDialogPanel", "cardDetailView" }) ((Component)Get(c, name)).gameObject.SetActive(false);
				Set((Component)Get(c, "filterDialogPanel"), "cardListView", Get(c, "cardListView"));
			}
			// the assist deck's main card slot sits left of its assist card slot
			if (c is AssistDeckView)
			{
				((GameObject)Get(c, "mainCardSetArea")).transform.localPosition = new Vector3(-100f, 50f, 0f);
				((GameObject)Get(c, "assistCardSetArea")).transform.localPosition = new Vector3(100f, 50f, 0f);
			}
			// a dialog button's click calls its view's handler
			if (c is DialogButtonView) ((UIButton)Get(c, "button")).onClick.Add(new EventDelegate((MonoBehaviour)c, "OnClick"));
			// a drawn card's new and indemnity icons hold their texts
			if (c is DrawResultCardInfoListItem)
				foreach (string icon in new[] { "newIcon", "indemnityIcon" }) ((Component)Get(c, icon + "Text")).transform.SetParent(((Component)Get(c, icon)).transform, false);
			// a select scroll list (the age confirmation's years and months) snaps to the item a drag leaves at its point
			if (c is CommonSelectScrollList) ((EZGUI.UIScrollList)Get(c, "scrollList")).snap = true;
			// the card detail's skill view, which the skill stock's union finds by its prefab name; the union panel prefab holds
			// its panels' views (their Awake runs as the copy is made)
			if (c is CardDetailPopupView) ((Component)Get(c, "skillView")).name = "CardSkillView";
			if (c is CardSkillView)
			{
				var union = Prefab((GameObject)Get(c, "skillUnionAddPanelPrefab")).gameObject.AddComponent<CardSkillUnionAddPanelView>();
				((GameObject)Get(union, "cardSkillUnionAddPanel")).AddComponent<CardSkillUnionAddView>();
				((GameObject)Get(union, "cardSkillConfirmUnionAddPanel")).AddComponent<CardSkillConfirmUnionAddView>();
			}
			// the duel result's win or lose picture plays its clip (the duel animation's handler on it ends it)
			if (c is WinLosePanelView)
			{
				var sprite = ((Component)Get(c, "winLoseSprite")).gameObject;
				sprite.AddComponent<DuelAnimation>();
				Clip(sprite, "DuelWin", ("DuelWinOrLoseAnimationEnd", 1.5f));
				Clip(sprite, "DuelLose", ("DuelWinOrLoseAnimationEnd", 1.5f));
			}
			// the duel report's versus and rank battle cut-in play their clips, whose ends start the hit points and the versus;
			// a chain duel's start effect and each battle's win or lose picture end with theirs
			if (c is DuelReportPanelView)
				foreach (var played in new[] { ("versusAnimation", "DuelVersus", "DuelVersusAnimationEnd"), ("rankBattleCutInAnimation", "DuelRankBattleCutIn", "DuelRankBattleCutInEnd") })
				{
					var animation = (Animation)Get(c, played.Item1);
					animation.gameObject.AddComponent<DuelAnimation>();
					Clip(animation.gameObject, played.Item2, (played.Item3, 1f));
					animation.clip = animation.GetClip(played.Item2);
				}
			// a report's card column: its name and hit points sit in its status, its picture and the picture's loading icon in its
			// thumbnail (the two parts it hides)
			if (c is DuelCardColumn)
			{
				foreach (string name in new[] { "cardName", "cardHP", "cardHPGauge" }) ((Component)Get(c, name)).transform.SetParent(((GameObject)Get(c, "cardStatusObject")).transform, false);
				((Component)Get(c, "thumbnailIllust")).transform.SetParent(((GameObject)Get(c, "cardThumbObject")).transform, false);
				new GameObject("loadingIcon") { transform = { parent = ((GameObject)Get(c, "cardThumbObject")).transform } }.AddComponent<EZGUI.PackedSprite>();
			}
			if (c is ChainDuelStartEffectView) Clip(c.gameObject, "StartEffect", ("OnAnimationEnd", 1f));
			// the chain duel's order icons and win or lose pictures are cut from their atlas (blank art, 1024 square)
			if (c is ChainDuelEffectOrderIconView || c is ChainDuelEffectWinOrLoseView)
				(c.GetComponents<Renderer>().FirstOrDefault() ?? c.gameObject.AddComponent<MeshRenderer>()).material.mainTexture = new Texture2D(1024, 1024);
			if (c is ChainDuelEffectWinOrLoseView)
			{
				Clip(c.gameObject, "WinOrLose", ("OnAnimationEnd", 1f));
				c.GetComponent<Animation>().clip = c.GetComponent<Animation>().GetClip("WinOrLose");
			}
			// a league round's result: a row per member of the team (three) and the team's row, each with its texts in "Texts";
			// the victory or defeat picture (its "Text" drawn) ends with its clip, which lets Next be tapped
			if (c is LeagueTeamResultView)
			{
				var texts = new GameObject("Texts");
				texts.transform.SetParent(c.transform, false);
				foreach (string name in new[] { "ally", "foe", "result" }) ((Component)Get(c, name)).transform.SetParent(texts.transform, false);
			}
			if (c is LeagueDuelResultView)
			{
				SceneList(c, "memberResults", 3);
				foreach (GameObject row in (List<GameObject>)Get(c, "memberResults")) { row.AddComponent<LeagueTeamResultView>(); row.AddComponent<Animation>(); }
				foreach (string name in new[] { "victoryAnimation", "defeatedAnimation" })
				{
					var animation = (Animation)Get(c, name);
					new GameObject("Text") { transform = { parent = animation.transform } }.AddComponent<MeshRenderer>();
					animation.gameObject.AddComponent<LeagueDuelResultAnimation>();
					Clip(animation.gameObject, name, ("ResultAnimationFinished", 1f));
					animation.clip = animation.GetClip(name);
				}
			}
			// the league's final result: a line per round (the count is not in the code: seven, a week's), the reward's place;
			// its clip ends by showing the result
			if (c is LeagueDuelFinalResultView)
			{
				SceneList(c, "rounds", 7);
				new GameObject("Reward") { transform = { parent = c.transform } };
				c.gameObject.AddComponent<LeagueDuelResultAnimation>();
				Clip(c.gameObject, "FinalResult", ("FinalResultAnimationFinished", 1f));
				c.GetComponent<Animation>().clip = c.GetComponent<Animation>().GetClip("FinalResult");
			}
			// the league duel: the other members' rows of the team (two), each member's row with its deck's three cards (the
			// user's row too)
			if (c is LeagueDuelController) SceneList(c, "leagueDuelMembers", 2);
			if (c is LeagueDuelMemberItem)
			{
				// a finished match's mask is out until the match is
				((Component)typeof(LeagueDuelMemberItem).GetField("finishedMatchMask", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c)).gameObject.SetActive(false);
				SceneList(c, "cards", 3);
				// each card's picture (a drawn sprite) shows a loading icon until its thumbnail comes
				foreach (Component card in (List<EZGUI.SimpleSprite>)Get(c, "cards"))
					if (card.GetComponentInChildren<EZGUI.PackedSprite>(true) == null)
					{
						card.gameObject.AddComponent<MeshRenderer>();
						new GameObject("loadingIcon") { transform = { parent = card.transform } }.AddComponent<EZGUI.PackedSprite>();
					}
			}
			// a row that a drag reorders (league members, chain decks): its box is a trigger, on a (kinematic) rigidbody, that
			// touches the row it is dragged over (rows are 50 or 60 apart)
			if (c is OrderChangeItemView && c.gameObject.GetComponents<Rigidbody>().Length == 0)
			{
				BoxCollider box = c.gameObject.GetComponents<BoxCollider>().FirstOrDefault() ?? c.gameObject.AddComponent<BoxCollider>();
				box.size = new Vector3(200f, 40f, 10f);
				box.isTrigger = true;
				c.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			}
			// the chain duel's order: its panel opens on the order button; a label and a row's place per deck of the chain (three),
			// own rows left, the opponent's right
			if (c is ChainDuelOrderChangePanel) c.gameObject.SetActive(false);
			if (c is ChainDuelOrderView && ((List<Vector2>)Get(c, "ownOrderItemPosList")).Count == 0)
			{
				SceneList(c, "orderLabelList", 3);
				for (int i = 0; i < 3; i++)
				{
					((List<Vector2>)Get(c, "ownOrderItemPosList")).Add(new Vector2(-120f, 60f - 60f * i));
					((List<Vector2>)Get(c, "opponentOrderItemPosList")).Add(new Vector2(120f, 60f - 60f * i));
				}
			}
			// parts that the code's own state brings in: the age confirmation of the CP purchase, the shop's limited items
			// button (shown when the server lists some), the limited items' empty-list caution
			if (c is ChargeCPController)
			{
				((Component)Get(c, "ageConfirmationPanel")).gameObject.SetActive(false);
				// and its unsupported devices' notice, a panel holding its view
				var caution = ((Component)Get(c, "cautionPanel")).gameObject;
				caution.SetActive(false);
				caution.AddComponent<ChargeCPCautionView>();
			}
			// the purchase overlay's notice likewise: its panel holds its frame and message
			if (c is PurchaseAnywhereCautionView)
			{
				var panel = ((Component)Get(c, "cautionPanel")).transform;
				foreach (string name in new[] { "background", "cautionMessage" }) ((Component)Get(c, name)).transform.SetParent(panel, false);
				panel.gameObject.SetActive(false);
			}
			if (c is ShopController) ((Component)Get(c, "limitedItemAcceptButton")).gameObject.SetActive(false);
			if (c is ResidentLimitedItemView) ((Component)Get(c, "cautionMessage")).gameObject.SetActive(false);
			// the profile's name and comment input dialog opens on its buttons; its countdown rows hold their labels
			if (c is InputDialogPanelView) c.gameObject.SetActive(false);
			if (c is ProfileTopInfoView)
				foreach (string row in new[] { "protectedTerm", "joinRequestDisabled", "loseInfo" })
					((Component)Get(c, row + "Label")).transform.SetParent(((Component)Get(c, row)).transform, false);
			// a dungeon's banner holds its limited term's label on the term's background
			if (c is DungeonListItemView) ((Component)Get(c, "termLabel")).transform.SetParent(((GameObject)Get(c, "termBackground")).transform, false);
			// a check box's button turns its check over before its other click handlers read it
			if (c is Checkbox) ((UIButton)c).onClick.Add(new EventDelegate((MonoBehaviour)c, "ToggleSprite"));
			// the chat: a remark's delete button calls the remark's handler; a tab button of the tab prefab takes the tap
			if (c is ChatMessageView) ((UIButton)Get(c, "deleteButton")).onClick.Add(new EventDelegate((MonoBehaviour)c, "OnDeleteButtonClick"));
			// the chat's remarks lie in its scroll view, a panel that clips them to the board (its top at the first remark's,
			// whose widgets are centred on it); its pager at their end
			if (c is ChatPanelView)
			{
				var scroll = (UIScrollView)Get(c, "messageScrollView");
				scroll.movement = UIScrollView.Movement.Vertical;
				var board = scroll.gameObject.AddComponent<UIPanel>();
				board.clipping = UIDrawCall.Clipping.SoftClip;
				board.baseClipRegion = new Vector4(0f, -50f, 400f, 200f);
				var table = (Component)Get(c, "messageTable");
				table.transform.SetParent(scroll.transform, false);
				((Component)Get(c, "chatPagerView")).transform.SetParent(table.transform, false);
			}
			// the chat pager's arrow turns over while the list is pulled past its end
			if (c is ChatPagerView)
			{
				var arrow = ((Component)Get(c, "arrow")).gameObject;
				var turn = arrow.AddComponent<TweenRotation>();
				turn.to = new Vector3(0f, 0f, 180f);
				Set(c, "arrowRotationTween", turn);
			}
			if (c is ChatTabButton && c.GetComponents<UIButton>().Length == 0) c.gameObject.AddComponent<UIButton>();
			// the profile's trophy counts (first, second and third rank); the recommended alliances' search pages (five, shown
			// for a search's result)
			if (c is ProfileTrophyView) SceneList(c, "trophyLabels", 3);
			if (c is RecommendedAllianceView)
			{
				SceneList(c, "pagerButtons", 5);
				foreach (Component pager in (List<UIButton>)Get(c, "pagerButtons")) pager.gameObject.SetActive(false);
			}
			// the battle playback is out until a report plays
			if (c is BattlePlaybackView) c.gameObject.SetActive(false);
			// the battle playback's invocation and status effects play their clip (the default one), which ends them
			if (c is BattlePlaybackInvocationEffect || c is BattlePlaybackStatusEffect)
			{
				Clip(c.gameObject, c.GetType().Name, ("OnAnimationEnd", 1f));
				c.GetComponent<Animation>().clip = c.GetComponent<Animation>().GetClip(c.GetType().Name);
			}
			// the login bonus panel: a tab button and a content per tab (four), the limited bonus's one content, each content in
			// its item container
			if (c is LoginBonusTabView) SceneList(c, "tabButtons", 4);
			// its dialog shows the item received and the next one
			if (c is LoginBonusPanelDialogView) SceneList(c, "itemViews", 2);
			if (c is LoginBonusPanelView)
			{
				foreach (var contents in new[] { ("defaultTabContentList", "defaultItemContainer", 4), ("LimitedTabContentList", "limitedItemContainer", 1) })
				{
					SceneList(c, contents.Item1, contents.Item3);
					foreach (Component content in (Array)Get(c, contents.Item1)) content.transform.SetParent(((Component)Get(c, contents.Item2)).transform, false);
				}
			}
			// each location button of the registration's map holds the direction its field names
			if (c is LocationSelectView)
				foreach (UserRegistrationModel.DirectionID id in Enum.GetValues(typeof(UserRegistrationModel.DirectionID)))
					typeof(LocationView).GetField("id", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Get(c, "location" + id), id);
			// the footer prefab's menu: a button per scene in the order of the footer's scene list (labelled with the scene's
			// title), each calling the footer's handler for it, as do the scroll and chat buttons
			if (c is Footer)
			{
				var menu = ((Component)Get(c, "menuList")).GetComponent<EZGUI.UIScrollList>();
				string[] scenes = { "City", "Map", "Deck", "Quest", "Lot", "Union", "Duel", "Dungeon", "Tower", "WarInformation", "Alliance", "Ranking", "Profile", "Help", "Shop", "InGameNews", "Title" };
				menu.sceneItems = scenes.Select(scene =>
				{
					var item = new GameObject(scene + "Button").AddComponent<EZGUI.UIListItem>();
					item.transform.SetParent(menu.transform, false);
					item.Text = Solleren.TSS.Constant.ReadOnlyMemory.SceneTitleTable[scene].Title;
					Invokes(item, c, "On" + (scene == "WarInformation" ? "War" : scene) + "Button");
					return item.gameObject;
				}).ToArray();
				Invokes((EZGUI.AutoSpriteControlBase)Get(c, "scrollPrevButton"), c, "OnScrollPrevButton");
				Invokes((EZGUI.AutoSpriteControlBase)Get(c, "scrollNextButton"), c, "OnScrollNextButton");
				Invokes((EZGUI.AutoSpriteControlBase)Get(c, "chatButton"), c, "OnChatButton");
			}
			// the dispatch information's filter opens on its switch button; a row's instant return button is a prefab it copies
			if (c is BattleQueueSortView) c.gameObject.SetActive(false);
			if (c is BattleQueueListItem) Prefab(((Component)Get(c, "returnTroopsNowButtonPrefab")).gameObject);
			// the sortie panel's unit tabs (the count is not in the code: three)
			if (c is SortieTabController) SceneList(c, "tabList", 3);
			// a unit's empty or locked message sits in the message area that the unit view shows and hides
			if ((c is SortieSimpleUnitView || c is DungeonSimpleUnitView) && Get(c, "messageArea") is GameObject messageArea)
				((Component)Get(c, "emptyMessage")).transform.SetParent(messageArea.transform, false);
			// the tile detail's buttons are its action buttons, each shown on an own territory
			if (c is MapTileDetailView)
				foreach (string name in new[] { "territoryToVillageButton", "levelUpButton", "removeTerritoryButton" })
				{
					var button = (MapTileDetailButton)Get(c, name);
					((List<MapDetailViewState>)Get(button, "buttonEnableStateList")).Add(MapDetailViewState.OwnTerritory);
					((List<MapTileDetailButton>)Get(c, "detailButtons")).Add(button);
				}
			if (c is TowerFloorDetailView)
				foreach (string name in new[] { "npcCardCharacterTexture", "buttons", "grayBackGround", "imageLoadingIcon" }) SceneList(c, name, 3);
			// the area dungeon's queue synchronizer sits beside its controller, which asks its own object for it
			if (c is AreaDungeonController && c.GetComponent<DungeonQueueSynchronizer>() == null) c.gameObject.AddComponent<DungeonQueueSynchronizer>();
			// the area dungeon's hint panel: the frame's background and frame (sprites) and arrow that it sizes, its close
			// button, and the route hint's pages (each fading in and out) with their texts
			if (c is AreaDungeonTutorialPanelView)
			{
				SceneList(c, "adjustableGameObjects", 3);
				foreach (GameObject part in ((GameObject[])Get(c, "adjustableGameObjects")).Take(2)) if (part.GetComponent<UISprite>() == null) part.AddComponent<UISprite>();
				SceneList(c, "closeButton", 1);
				SceneList(c, "panelsForRouteTutorial", 5);
				foreach (UIWidget page in (UIWidget[])Get(c, "panelsForRouteTutorial")) if (page.GetComponent<TweenAlpha>() == null) page.gameObject.AddComponent<TweenAlpha>();
				SceneList(c, "tutorialTextWithImage", 5);
			}
			// the floor's tiled background texture (missing art: a blank one)
			if (c.GetType().Name == "DungeonDraggableTilesView" && ((UITexture)Get(c, "background")).mainTexture == null) ((UITexture)Get(c, "background")).mainTexture = new Texture2D(256, 256);
		}

		/// <summary>
		/// Each panel of a map's side panel holds its view, whose side button sits on the side panel's bar; the panels start
		/// dismissed. The coordinate search's bookmark list is another panel of the same manager, whose close brings the search back.
		/// </summary>
		static void SidePanels(Component side, Component manager, params (string panel, Type view)[] panels)
		{
			foreach (var panelView in panels)
			{
				var panel = (Component)Get(side, panelView.panel);
				Component view = panel.GetComponent(panelView.view);
				if (view.GetType().GetField("sidePanelButtons", BindingFlags.Instance | BindingFlags.NonPublic) != null) Set(view, "sidePanelButtons", Get(side, "sidePanelButtons"));
				panel.gameObject.SetActive(false);
				if (view is MapSearchAxisPanel search)
				{
					var list = new GameObject("bookmarkListPanel");
					list.transform.SetParent(side.transform, false);
					Set(search, "bookmarkListPanel", list.AddComponent<EZGUI.UIBistateInteractivePanel>());
					var bookmarks = list.AddComponent<BookmarkListView>();
					Set(bookmarks, "mapAxisPanel", panel);
					Set(search, "uiPanelManager", manager);
					Set(bookmarks, "uiPanelManager", manager);
					list.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Fills a list or array field of objects that the scene file lays out (count of them) with new children, each
		/// holding the element type (a sprite map with its sprite), where the field is still empty.
		/// </summary>
		static void SceneList(Component owner, string name, int count)
		{
			FieldInfo field = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType.GetGenericArguments()[0];
			var list = field.GetValue(owner) as System.Collections.IList;
			Array array = field.FieldType.IsArray && (list == null || list.Count < count) ? Array.CreateInstance(type, count) : null;
			if (array != null) { if (list != null) list.CopyTo(array, 0); field.SetValue(owner, array); list = array; }
			for (int i = 0; i < count; i++)
			{
				if (i < list.Count && list[i] != null) continue;
				var child = new GameObject(name + i);
				child.transform.SetParent(owner.transform, false);
				object item = type == typeof(GameObject) ? (object)child : child.AddComponent(type);
				if (item is CommonSpriteMapBase) child.AddComponent<EZGUI.SimpleSprite>();
				if (i < list.Count) list[i] = item; else list.Add(item);
			}
		}

		/// <summary>Makes the views panels of the manager (each with its UIPanel, out until brought in); a location or legion view's manager and goddess speech are the scene's.</summary>
		static void Panels(Component manager, Component goddess, params Component[] views)
		{
			foreach (Component view in views)
			{
				if (view.GetComponent<EZGUI.UIPanel>() == null) view.gameObject.AddComponent<EZGUI.UIPanel>();
				view.transform.SetParent(manager.transform, false);
				view.gameObject.SetActive(false);
				if (view is LocationSelectView || view is LegionSelectView)
				{
					Set(view, "panelManager", manager);
					if (Get(view, "goddessSpeechView") != goddess) Set(view, "goddessSpeechView", goddess);
				}
			}
		}

		/// <summary>Puts the views in the named fields of owner under one new child of it, the area the prefab gives them.</summary>
		static void Area(Component owner, string name, params string[] fields)
		{
			var area = new GameObject(name);
			area.transform.SetParent(owner.transform, false);
			foreach (string field in fields) ((Component)Get(owner, field)).transform.SetParent(area.transform, false);
		}

		/// <summary>A clip of the object's Animation whose events call the methods at the times given.</summary>
		static void Clip(GameObject owner, string name, params (string function, float time)[] events)
		{
			Animation animation = owner.GetComponents<Animation>().FirstOrDefault() ?? owner.AddComponent<Animation>();
			var clip = new AnimationClip { name = name };
			foreach (var called in events) clip.AddEvent(new AnimationEvent { functionName = called.function, time = called.time });
			animation.AddClip(clip, name);
		}

		/// <summary>The animation's default clip (its clip in the scene or prefab file).</summary>
		static void DefaultClip(Animation animation, string name)
		{
			Clip(animation.gameObject, name);
			animation.clip = animation.GetClip(name);
		}

		/// <summary>A prefab that the code copies, out of the scene (under an inactive holder beside it): its parts are laid out on it.</summary>
		static Transform Prefab(GameObject prefab)
		{
			var holder = new GameObject("prefabs");
			holder.transform.SetParent(prefab.transform.parent, false);
			holder.SetActive(false);
			prefab.transform.SetParent(holder.transform, false);
			return prefab.transform;
		}

		/// <summary>The control calls the script's method when tapped (its methodToInvoke in the scene or prefab file).</summary>
		static void Invokes(EZGUI.AutoSpriteControlBase control, Component script, string method)
		{
			control.scriptWithMethodToInvoke = (MonoBehaviour)script;
			control.methodToInvoke = method;
		}

		static object Get(object owner, string name)
		{
			return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
		}

		/// <summary>Sets a field as the scene file does (another object, or empty), dropping the child object the engine made for it.</summary>
		static void Set(Component owner, string name, object value)
		{
			object old = Get(owner, name);
			// (not an object that the new value lies on, nor the owner's own object or one of its parents, that the engine gave it)
			GameObject made = old is Component c ? c.gameObject : old as GameObject;
			if (made != null && made != (value is Component v ? v.gameObject : value as GameObject) && !owner.transform.IsChildOf(made.transform)) UnityEngine.Object.DestroyImmediate(made);
			owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(owner, value);
		}

		/// <summary>
		/// Points each field of a root component whose game type is another root's component at that root (as the
		/// scene file would), dropping the child object the engine made for it.
		/// </summary>
		static void Wire(GameObject[] objects)
		{
			var components = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour owner in components)
			{
				for (Type t = owner.GetType(); t != null && t.Assembly == owner.GetType().Assembly; t = t.BaseType)
				{
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (field.FieldType.Assembly != owner.GetType().Assembly) continue;
						MonoBehaviour root = components.FirstOrDefault(c => c != owner && field.FieldType.IsInstanceOfType(c));
						Component old = field.GetValue(owner) as Component;
						if (root == null || old == root) continue;
						field.SetValue(owner, root);
						if (old != null) UnityEngine.Object.DestroyImmediate(old.gameObject);
					}
				}
			}
		}
	}
}
