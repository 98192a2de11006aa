using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// ダンジョン情報（ダンジョン概要取得）
	/// The dungeon information (to get a dungeon overview) 
	/// </summary>
	public class DungeonInfo : IJsonLoadable<DungeonInfo>
	{
        /// <summary>
        /// Parameterless constructor, for code that builds the object before filling its
        /// properties.
        /// </summary>
        public DungeonInfo() { }
		public DungeonInfo(int dungeonId, string dungeonName, bool isAreaDungeon, string limitedDungeonTerm) {
			this.DungeonId = dungeonId;
			this.DungeonName = dungeonName;
			this.IsAreaDungeon = isAreaDungeon;
			this.LimitedDungeonTerm = limitedDungeonTerm;
		}

        /// <summary>
        /// ダンジョンID
        /// The dungeon ID
        /// </summary>
		public int DungeonId { get; set; }
        /// <summary>
        /// ダンジョン名
        /// The name of the dungeon
        /// </summary>
		public string DungeonName { get; set; }
        /// <summary>
        /// ダンジョン内マップ表示フラグ
        /// Map display flag of within the dungeon
        /// </summary>
		public bool IsAreaDungeon { get; set; }
        /// <summary>
        /// 期間限定ダンジョン有効期限
        /// Time-limited dungeon expiration
        /// </summary>
		public string LimitedDungeonTerm { get; set; }
		
		/// <summary>
		/// Builds the JSON text by hand with snake_case keys. Only LimitedDungeonTerm is checked
		/// for null and written as a literal null; the other members are always written through
		/// ToJson.
		/// </summary>
		public override string ToString() {
			var memberList = new string[] {
"\"dungeon_id\":" + DungeonId.ToJson(),
"\"dungeon_name\":" + DungeonName.ToJson(),
"\"is_area_dungeon\":" + IsAreaDungeon.ToJson(),
"\"limited_dungeon_term\":" + (LimitedDungeonTerm == null ? "null" : LimitedDungeonTerm.ToJson())
			};
			// With every member present, the output has the shape
			// {"dungeon_id":..,"dungeon_name":..,"is_area_dungeon":..,"limited_dungeon_term":..}.
			return "{" + string.Join(",", memberList) + "}";
		}
		
		/// <summary>
		/// JsonData を DungeonInfo に変換
		/// </summary>
		public DungeonInfo LoadJson(JsonData json)
		{
			// Ignores this instance and returns a newly parsed object, so the return value must be
			// used.
			return( Parse ( json) );
		}

		/// <summary>
		/// jsonからDungeonInfo(このクラス) のインスタンスにして返します
		/// </summary>
		public static DungeonInfo Parse(string json)
		{
			// JsonMapper.ToObject parses the whole text before any mapping happens.
			return( Parse( JsonMapper.ToObject(json) ) );
		}

        /// <summary>
        /// JsonDataからDungeonInfo(このクラス) のデータを作ってくるよ
        /// </summary>
        public static DungeonInfo Parse(JsonData jsonData)
        {
			// The typed null only picks the overload of Create that yields a DungeonInfo.
			return JsonExtensions.Create(jsonData, (DungeonInfo)null);
        }

        /// <summary>
        /// jsonからDungeonInfo(このクラス)のリストを生成して返します
        /// </summary>
        public static List<DungeonInfo> ParseList(string json)
        {
			// The root of the text must be a JSON array for this to produce a list.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<DungeonInfo>)null);
        }
	}
}
