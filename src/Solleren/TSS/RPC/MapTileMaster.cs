/*
 * Describes one map tile master entry: tile info id, panel pattern id, starting and expandable
 * panel counts, optional production values, an optional enemy card and its material panels.
 * Instances come from the constructor or from Parse and ParseList through JsonExtensions.Create.
 * LoadJson forwards to Parse, and ToString writes the fields back as a JSON object with snake_case
 * keys.
 */
using Solleren.TSS.RPC;
using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class MapTileMaster : IJsonLoadable<MapTileMaster>
	{
		/// <summary>
		/// Map区画情報マスタID
		/// </summary>
		public int MapTileInfoId { get; set; }

		/// <summary>
		/// 区画パネルパターンマスタID
		/// </summary>
		public int PanelPatternId { get; set; }

		/// <summary>
		/// 初期配置してあるパネル数
		/// </summary>
		public int PanelCount { get; set; }

		/// <summary>
		/// 拡張可能パネル数
		/// </summary>
		public int ExpandPanelCount { get; set; }

		/// <summary>
		/// 初期生産（金）/ 毎時 / 参照：map_tile_info_masterテーブル
		/// </summary>
		public int? HourMoney { get; set; }

		/// <summary>
		/// 初期生産（魔力）/ 毎時 / 参照：map_tile_info_masterテーブル
		/// </summary>
		public int? HourMana { get; set; }

		/// <summary>
		/// 初動生産（クリスタル）/ 日 / 参照：map_tile_info_masterテーブル
		/// </summary>
		public int? DayCrystal { get; set; }

		/// <summary>
		/// 敵カードのカードID
		/// </summary>
		public int? EnemyCardNumber { get; set; }

		/// <summary>
		/// Declared after EnemyCardNumber but taken and written before it. Both the constructor
		/// parameters and the ToString keys put material_panel ahead of enemy_card_number, so
		/// positional callers must follow the constructor, not this listing.
		/// </summary>
		public List<MaterialPanel> MaterialPanel { get; set; }

		public MapTileMaster()
		{ }

		/// <summary>
		/// Stores the MaterialPanel list by reference, so later changes made through the caller's
		/// list show up here.
		/// </summary>
		public MapTileMaster(
			int mapTileInfoId,
			int panelPatternId,
			int panelCount,
			int expandPanelCount,
			int? hourMoney,
			int? hourMana,
			int? dayCrystal,
			List<MaterialPanel> materialPanel,
			int? enemyCardNumber
		)
		{
			this.MapTileInfoId = mapTileInfoId;
			this.PanelPatternId = panelPatternId;
			this.PanelCount = panelCount;
			this.ExpandPanelCount = expandPanelCount;
			this.HourMoney = hourMoney;
			this.HourMana = hourMana;
			this.DayCrystal = dayCrystal;
			this.MaterialPanel = materialPanel;
			this.EnemyCardNumber = enemyCardNumber;
		}

		public override string ToString()
		{
			// HourMoney, HourMana, DayCrystal and EnemyCardNumber write null when they have no
			// value. A null MaterialPanel also writes null, while an empty one writes [].
			string[] elements = new string[] {
				"\"map_tile_info_id\":" + JsonExtensions.ToJson(this.MapTileInfoId),
				"\"panel_pattern_id\":" + JsonExtensions.ToJson(this.PanelPatternId),
				"\"panel_count\":" + JsonExtensions.ToJson(this.PanelCount),
				"\"expand_panel_count\":" + JsonExtensions.ToJson(this.ExpandPanelCount),
				"\"hour_money\":" + (!this.HourMoney.HasValue ? "null" : JsonExtensions.ToJson(this.HourMoney)),
				"\"hour_mana\":" + (!this.HourMana.HasValue ? "null" : JsonExtensions.ToJson(this.HourMana)),
				"\"day_crystal\":" + (!this.DayCrystal.HasValue ? "null" : JsonExtensions.ToJson(this.DayCrystal)),
				"\"material_panel\":" + (this.MaterialPanel == null ? "null" : "[" + string.Join(",", this.MaterialPanel.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
				"\"enemy_card_number\":" + (!this.EnemyCardNumber.HasValue ? "null" : JsonExtensions.ToJson(this.EnemyCardNumber))
			};
			return "{" + string.Join(",", elements) + "}";
		}

		/// <summary>
		/// Returns a fresh result from the static Parse and leaves this instance unchanged.
		/// </summary>
		public MapTileMaster LoadJson(JsonData json)
		{
			return MapTileMaster.Parse(json);
		}

		public static MapTileMaster Parse(string json)
		{
			JsonData jsonData = JsonMapper.ToObject(json);
			return MapTileMaster.Parse(jsonData);
		}

		/// <summary>
		/// Field mapping from JSON keys to properties happens inside JsonExtensions.Create, not in
		/// this class.
		/// </summary>
		public static MapTileMaster Parse(JsonData jsonData)
		{
			return JsonExtensions.Create<MapTileMaster>(jsonData, null);
		}

		public static List<MapTileMaster> ParseList(string json)
		{
			JsonData jsonData = JsonMapper.ToObject(json);
			return JsonExtensions.Create<List<MapTileMaster>>(jsonData, null);
		}
	}
}
