using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// ダンジョンエリア外見情報（ダンジョン概要取得）
	/// The dungeon area appearance information (get a dungeon overview)
	/// </summary>
	public class DungeonAreaOutline : IJsonLoadable<DungeonAreaOutline>
	{
        /// <summary>
        /// Parameterless constructor, for code that builds the object before filling its
        /// properties.
        /// </summary>
        public DungeonAreaOutline() { }
		public DungeonAreaOutline(int outlineId, string rewardName, int? rewardCardId, int tileImageId) {
			this.OutlineId = outlineId;
			this.RewardName = rewardName;
			this.RewardCardId = rewardCardId;
			this.TileImageId = tileImageId;
		}

        /// <summary>
        /// 外見ID
        /// Appearance ID
        /// </summary>
		public int OutlineId { get; set; }
        /// <summary>
        /// 報酬名
        /// The name of the reward
        /// </summary>
		public string RewardName { get; set; }
        /// <summary>
        /// 宝箱報酬カードID
        /// Chest reward card ID
        /// </summary>
		public int? RewardCardId { get; set; }
        /// <summary>
        /// 床画像ID
        /// The floor image ID
        /// </summary>
		public int TileImageId { get; set; }
		
		/// <summary>
		/// Builds the JSON text by hand, with keys in snake_case to match the wire names. Only
		/// RewardCardId is checked for null here and written as a literal null.
		/// </summary>
		public override string ToString() {
			var memberList = new string[] {
"\"outline_id\":" + OutlineId.ToJson(),
"\"reward_name\":" + RewardName.ToJson(),
"\"reward_card_id\":" + (RewardCardId == null ? "null" : RewardCardId.ToJson()),
"\"tile_image_id\":" + TileImageId.ToJson()
			};
			// With every member present, the output has the shape
			// {"outline_id":..,"reward_name":..,"reward_card_id":..,"tile_image_id":..}.
			return "{" + string.Join(",", memberList) + "}";
		}
		
		/// <summary>
		/// JsonData を DungeonAreaOutline に変換
		/// </summary>
		public DungeonAreaOutline LoadJson(JsonData json)
		{
			// Ignores this instance and returns a newly parsed object, so the return value must be
			// used.
			return( Parse ( json) );
		}

		/// <summary>
		/// jsonからDungeonAreaOutline(このクラス) のインスタンスにして返します
		/// </summary>
		public static DungeonAreaOutline Parse(string json)
		{
			// LitJson's JsonMapper.ToObject turns the text into a JsonData tree first; malformed
			// text fails here, before any mapping.
			return( Parse( JsonMapper.ToObject(json) ) );
		}

        /// <summary>
        /// JsonDataからDungeonAreaOutline(このクラス) のデータを作ってくるよ
        /// </summary>
        public static DungeonAreaOutline Parse(JsonData jsonData)
        {
			// The typed null only picks the overload of Create that yields a DungeonAreaOutline.
			return JsonExtensions.Create(jsonData, (DungeonAreaOutline)null);
        }

        /// <summary>
        /// jsonからDungeonAreaOutline(このクラス)のリストを生成して返します
        /// </summary>
        public static List<DungeonAreaOutline> ParseList(string json)
        {
			// The root of the text must be a JSON array for this to produce a list.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<DungeonAreaOutline>)null);
        }
	}
}
