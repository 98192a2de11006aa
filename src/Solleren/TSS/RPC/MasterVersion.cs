/*
 * Holds one version string for each master data set: cards, abilities, lots, facilities, map
 * tiles, skills, charge items, unit unlocks, tactics, small masters, skill sets, tile
 * descriptions, panel quests, filters and towers. All values are plain strings, and nothing here
 * parses, orders or compares them. Instances come from the constructor or from Parse and ParseList
 * through JsonExtensions.Create, and LoadJson forwards to Parse. ToString writes the versions back
 * as a JSON object with snake_case keys, in declaration order.
 */
using Solleren.TSS.RPC;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Each version property pairs with one constructor parameter and one ToString key, such as
	/// SmallMastersVersion with small_masters_version. Adding a master means touching all three
	/// places.
	/// </summary>
	public class MasterVersion : IJsonLoadable<MasterVersion>
	{
		/// <summary>
		/// カードマスタのバージョン
		/// </summary>
		public string CardVersion { get; set; }

		/// <summary>
		/// カードアビリティマスタのバージョン
		/// </summary>
		public string CardAbilityVersion { get; set; }

		/// <summary>
		/// アシストアビリティマスタのバージョン
		/// </summary>
		public string AssistAbilityVersion { get; set; }

		/// <summary>
		/// 福袋マスタのバージョン
		/// </summary>
		public string LotVersion { get; set; }

		/// <summary>
		/// 施設マスタのバージョン
		/// </summary>
		public string FacilityVersion { get; set; }

		/// <summary>
		/// Map区画マスタのバージョン
		/// </summary>
		public string MapTileVersion { get; set; }

		/// <summary>
		/// スキルマスタのバージョン
		/// </summary>
		public string SkillVersion { get; set; }

		/// <summary>
		/// スキル習得情報マスタのバージョン
		/// </summary>
		public string SkillLearnVersion { get; set; }

		/// <summary>
		/// スキル属性相性マスタのバージョン
		/// </summary>
		public string SkillElementRestrictionVersion { get; set; }

		/// <summary>
		/// スキル排出条件情報マスタのバージョン
		/// </summary>
		public string SkillExclusionVersion { get; set; }

		/// <summary>
		/// Unionスキル排出条件情報マスタのバージョン
		/// </summary>
		public string SkillUnionCpVersion { get; set; }

		/// <summary>
		/// スキル合成素材指定情報マスタのバージョン
		/// </summary>
		public string SkillEnchantVersion { get; set; }

		/// <summary>
		/// 課金アイテムマスタのバージョン
		/// </summary>
		public string ChargeItemVersion { get; set; }

		/// <summary>
		/// ユニット解禁影響力マスタのバージョン
		/// </summary>
		public string UnitUnlockVersion { get; set; }

		/// <summary>
		/// 戦闘戦術マスタのバージョン
		/// </summary>
		public string WarTacticsVersion { get; set; }

		/// <summary>
		/// 戦闘抗戦戦術マスタのバージョン
		/// </summary>
		public string StrifeTacticsVersion { get; set; }

		/// <summary>
		/// 小マスタのバージョン
		/// </summary>
		public string SmallMastersVersion { get; set; }

		/// <summary>
		/// スキルセットデータのバージョン
		/// </summary>
		public string SkillSetVersion { get; set; }

		/// <summary>
		/// 戦闘Map区画説明文の仕様データのバージョン
		/// </summary>
		public string WarTileDescriptionVersion { get; set; }

		/// <summary>
		/// パネルクエストマスタのバージョン
		/// </summary>
		public string PanelQuestVersion { get; set; }

		/// <summary>
		/// フィルターマスタのバージョン
		/// </summary>
		public string FilterMastersVersion { get; set; }

		/// <summary>
		/// 塔マスタのバージョン
		/// </summary>
		public string TowerMastersVersion { get; set; }

		/// <summary>
		/// Leaves every version null until assigned or filled by parsing.
		/// </summary>
		public MasterVersion()
		{ }

		/// <summary>
		/// The parameters follow the property declaration order exactly. Because all of them are
		/// strings, swapping two arguments compiles without error and silently stores versions
		/// under the wrong master.
		/// </summary>
		public MasterVersion(
			string cardVersion,
			string cardAbilityVersion,
			string assistAbilityVersion,
			string lotVersion,
			string facilityVersion,
			string mapTileVersion,
			string skillVersion,
			string skillLearnVersion,
			string skillElementRestrictionVersion,
			string skillExclusionVersion,
			string skillUnionCpVersion,
			string skillEnchantVersion,
			string chargeItemVersion,
			string unitUnlockVersion,
			string warTacticsVersion,
			string strifeTacticsVersion,
			string smallMastersVersion,
			string skillSetVersion,
			string warTileDescriptionVersion,
			string panelQuestVersion,
			string filterMastersVersion,
			string towerMastersVersion
		)
		{
			this.CardVersion = cardVersion;
			this.CardAbilityVersion = cardAbilityVersion;
			this.AssistAbilityVersion = assistAbilityVersion;
			this.LotVersion = lotVersion;
			this.FacilityVersion = facilityVersion;
			this.MapTileVersion = mapTileVersion;
			this.SkillVersion = skillVersion;
			this.SkillLearnVersion = skillLearnVersion;
			this.SkillElementRestrictionVersion = skillElementRestrictionVersion;
			this.SkillExclusionVersion = skillExclusionVersion;
			this.SkillUnionCpVersion = skillUnionCpVersion;
			this.SkillEnchantVersion = skillEnchantVersion;
			this.ChargeItemVersion = chargeItemVersion;
			this.UnitUnlockVersion = unitUnlockVersion;
			this.WarTacticsVersion = warTacticsVersion;
			this.StrifeTacticsVersion = strifeTacticsVersion;
			this.SmallMastersVersion = smallMastersVersion;
			this.SkillSetVersion = skillSetVersion;
			this.WarTileDescriptionVersion = warTileDescriptionVersion;
			this.PanelQuestVersion = panelQuestVersion;
			this.FilterMastersVersion = filterMastersVersion;
			this.TowerMastersVersion = towerMastersVersion;
		}

		/// <summary>
		/// Produces one "key":value element per version, joined with commas and wrapped in braces.
		/// </summary>
		public override string ToString()
		{
			// No version here gets the explicit null test that LoginUserInfo applies to some of
			// its strings. Each value goes straight to JsonExtensions.ToJson, so what a null
			// version looks like in the output is decided there.
			string[] elements = new string[] {
				"\"card_version\":" + JsonExtensions.ToJson(this.CardVersion),
				"\"card_ability_version\":" + JsonExtensions.ToJson(this.CardAbilityVersion),
				"\"assist_ability_version\":" + JsonExtensions.ToJson(this.AssistAbilityVersion),
				"\"lot_version\":" + JsonExtensions.ToJson(this.LotVersion),
				"\"facility_version\":" + JsonExtensions.ToJson(this.FacilityVersion),
				"\"map_tile_version\":" + JsonExtensions.ToJson(this.MapTileVersion),
				"\"skill_version\":" + JsonExtensions.ToJson(this.SkillVersion),
				"\"skill_learn_version\":" + JsonExtensions.ToJson(this.SkillLearnVersion),
				"\"skill_element_restriction_version\":" + JsonExtensions.ToJson(this.SkillElementRestrictionVersion),
				"\"skill_exclusion_version\":" + JsonExtensions.ToJson(this.SkillExclusionVersion),
				"\"skill_union_cp_version\":" + JsonExtensions.ToJson(this.SkillUnionCpVersion),
				"\"skill_enchant_version\":" + JsonExtensions.ToJson(this.SkillEnchantVersion),
				"\"charge_item_version\":" + JsonExtensions.ToJson(this.ChargeItemVersion),
				"\"unit_unlock_version\":" + JsonExtensions.ToJson(this.UnitUnlockVersion),
				"\"war_tactics_version\":" + JsonExtensions.ToJson(this.WarTacticsVersion),
				"\"strife_tactics_version\":" + JsonExtensions.ToJson(this.StrifeTacticsVersion),
				"\"small_masters_version\":" + JsonExtensions.ToJson(this.SmallMastersVersion),
				"\"skill_set_version\":" + JsonExtensions.ToJson(this.SkillSetVersion),
				"\"war_tile_description_version\":" + JsonExtensions.ToJson(this.WarTileDescriptionVersion),
				"\"panel_quest_version\":" + JsonExtensions.ToJson(this.PanelQuestVersion),
				"\"filter_masters_version\":" + JsonExtensions.ToJson(this.FilterMastersVersion),
				"\"tower_masters_version\":" + JsonExtensions.ToJson(this.TowerMastersVersion)
			};
			return "{" + string.Join(",", elements) + "}";
		}

		/// <summary>
		/// Reads nothing from this instance and returns the object the static Parse builds, so
		/// callers must use the return value.
		/// </summary>
		public MasterVersion LoadJson(JsonData json)
		{
			return MasterVersion.Parse(json);
		}

		/// <summary>
		/// Parses the text into a JsonData tree first, then shares the JsonData overload's mapping.
		/// </summary>
		public static MasterVersion Parse(string json)
		{
			JsonData jsonData = JsonMapper.ToObject(json);
			return MasterVersion.Parse(jsonData);
		}

		public static MasterVersion Parse(JsonData jsonData)
		{
			return JsonExtensions.Create<MasterVersion>(jsonData, null);
		}

		/// <summary>
		/// Requests the whole List&lt;MasterVersion&gt; from Create in one call instead of parsing
		/// each element separately.
		/// </summary>
		public static List<MasterVersion> ParseList(string json)
		{
			JsonData jsonData = JsonMapper.ToObject(json);
			return JsonExtensions.Create<List<MasterVersion>>(jsonData, null);
		}
	}
}
