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
	/// that its Awake looks for beside it, is in every scene.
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
			{ "Option", new string[0] },
			{ "ClearUserLog", new[] { "ClearUserLogController" } },
			{ "Opening", new[] { "OpeningController" } },
			{ "WorldSelection", new[] { "WorldSelectionController" } },
			{ "WorldSwitching", new[] { "WorldSwitchingController" } },
			{ "UserRegistration", new[] { "RegisterNewWorldController" } },
			{ "TakeOverWorld", new[] { "TakeOverWorldController" } },
			{ "TakeOverAdvancedWorld", new[] { "TakeOverAdvancedWorldController" } },
			{ "TakeOverCards", new[] { "TakeOverCardsController" } },
			{ "TakeOverConfirmation", new[] { "TakeOverConfirmationController" } },
			{ "TakeOverUserRegistration", new[] { "TakeOverUserRegistrationController" } },
			{ "Activation", new[] { "ActivationController" } },
			{ "Campaign", new[] { "CampaignController" } },
			{ "City", new[] { "CityController", "CityTutorialController", "NewInfoController", "CameraController" } },
			{ "Map", new[] { "WorldMapController" } },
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
			{ "WarMap", new[] { "WarMapController" } },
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
			{ "PresentBox", new string[0] },
			{ "PictureBox", new[] { "PictureBoxController" } },
			{ "PanelQuest", new[] { "PanelQuestController" } },
			{ "PushNotificationSetting", new[] { "PushNotificationSettingController" } },
			{ "LoginBonusReport", new[] { "LoginBonusReportController" } },
			{ "RewardSettings", new[] { "RewardSettingsController" } },
			{ "RewardCards", new[] { "RewardCardsController" } },
			{ "ManageTerritory", new[] { "ManageTerritoryController" } },
		};

		/// <summary>Builds the engine's scene table.</summary>
		public static Dictionary<string, SceneSetup> Build()
		{
			Assembly game = typeof(InitializeController).Assembly;
			var scenes = new Dictionary<string, SceneSetup>();
			scenes[BootScene] = new SceneSetup
			{
				Roots = new[] { typeof(InitializeController), typeof(ConfigReader), typeof(CommonObject) },
				Setup = objects =>
				{
					Setup(objects);
					ConfigReader config = objects[1].GetComponent<ConfigReader>();
					config.settingData = Resources.Load(SettingData) as TextAsset;
					config.versionData = Resources.Load(VersionData) as TextAsset;
					config.partyTrackSetting = Resources.Load(PartyTrackSetting) as TextAsset;
					config.googleAnalyticsSetting = Resources.Load(GoogleAnalyticsSetting) as TextAsset;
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
		/// Wires the roots, gives CommonObject its companions and makes the one that holds the CameraController the
		/// main camera.
		/// </summary>
		static void Setup(GameObject[] objects)
		{
			Wire(objects);
			foreach (GameObject go in objects)
			{
				if (go.GetComponent<CommonObject>() != null)
				{
					go.AddComponent<TermDefinition>();
					go.AddComponent<WebHookController>();
				}
				if (!go.GetComponents<MonoBehaviour>().Any(c => c.GetType().Name == "CameraController")) continue;
				go.AddComponent<Camera>();
				go.tag = "MainCamera";
			}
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
