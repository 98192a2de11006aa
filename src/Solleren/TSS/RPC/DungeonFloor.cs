using System.Collections.Generic;
using LitJson.Solleren;
using System.Linq;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// 階層情報（ダンジョン概要取得）
	/// Floor Information (to obtain dungeon overview) 
	/// </summary>
	public class DungeonFloor : IJsonLoadable<DungeonFloor>
	{
        /// <summary>
        /// Parameterless constructor, for code that builds the object before filling its
        /// properties.
        /// </summary>
        public DungeonFloor() { }
		/// <summary>
		/// Stores the lists passed in as they are; nothing here copies them or checks them for
		/// null.
		/// </summary>
		public DungeonFloor(int floorNumber, string name, int sizeX, int sizeY, Position lastPosition, Position startArea, Position goalArea, List<DungeonAreaOutline> areaOutlines, int huntTime, int skillAffectedHuntTime, List<int?> areaCountListNecessaryToReward) {
			this.FloorNumber = floorNumber;
			this.Name = name;
			this.SizeX = sizeX;
			this.SizeY = sizeY;
			this.LastPosition = lastPosition;
			this.StartArea = startArea;
			this.GoalArea = goalArea;
			this.AreaOutlines = areaOutlines;
			this.HuntTime = huntTime;
			this.SkillAffectedHuntTime = skillAffectedHuntTime;
			this.AreaCountListNecessaryToReward = areaCountListNecessaryToReward;
		}

        /// <summary>
        /// 階層番号
        /// The floor number
        /// </summary>
		public int FloorNumber { get; set; }
        /// <summary>
        /// 階層名
        /// Hierarchy name
        /// </summary>
		public string Name { get; set; }
		public int SizeX { get; set; }
		public int SizeY { get; set; }
        /// <summary>
        /// 最終座標
        /// The final coordinates
        /// </summary>
		public Position LastPosition { get; set; }
        /// <summary>
        /// スタート地点
        /// Starting point
        /// </summary>
		public Position StartArea { get; set; }
        /// <summary>
        /// ゴール地点
        /// Goal
        /// </summary>
		public Position GoalArea { get; set; }
        /// <summary>
        /// エリア外見情報
        /// Area Appearance information
        /// </summary>
		public List<DungeonAreaOutline> AreaOutlines { get; set; }
        /// <summary>
        /// 探索回数
        /// The number of exploring
        /// </summary>
		public int HuntTime { get; set; }
        /// <summary>
        /// スキル影響後の探索回数
        /// The number of after the skill effect of exploring
        /// </summary>
		public int SkillAffectedHuntTime { get; set; }
        /// <summary>
        /// 報酬が出現するのに必要なエリア数
        /// The number of the area required for the reward to appear
        /// </summary>
		public List<int?> AreaCountListNecessaryToReward { get; set; }
		
		/// <summary>
		/// Only LastPosition, GoalArea and AreaCountListNecessaryToReward are checked for null.
		/// AreaOutlines must be non-null, because LINQ Select throws on a null source. An empty
		/// AreaOutlines list is written as [].
		/// </summary>
		public override string ToString() {
			var memberList = new string[] {
"\"floor_number\":" + FloorNumber.ToJson(),
"\"name\":" + Name.ToJson(),
"\"size_x\":" + SizeX.ToJson(),
"\"size_y\":" + SizeY.ToJson(),
"\"last_position\":" + (LastPosition == null ? "null" : LastPosition.ToJson()),
"\"start_area\":" + StartArea.ToJson(),
"\"goal_area\":" + (GoalArea == null ? "null" : GoalArea.ToJson()),
"\"area_outlines\":[" + string.Join(",", AreaOutlines.Select(i => i.ToJson()).ToArray()) + "]",
"\"hunt_time\":" + HuntTime.ToJson(),
"\"skill_affected_hunt_time\":" + SkillAffectedHuntTime.ToJson(),
"\"area_count_list_necessary_to_reward\":" + (AreaCountListNecessaryToReward == null ? "null" : "[" + string.Join(",", AreaCountListNecessaryToReward.Select(i => i.ToJson()).ToArray()) + "]")
			};
			// Members are joined in a fixed order, so key order in the output follows the array
			// above.
			return "{" + string.Join(",", memberList) + "}";
		}
		
		/// <summary>
		/// JsonData を DungeonFloor に変換
		/// </summary>
		public DungeonFloor LoadJson(JsonData json)
		{
			// Ignores this instance and returns a newly parsed floor, so the return value must be
			// used.
			return( Parse ( json) );
		}

		/// <summary>
		/// jsonからDungeonFloor(このクラス) のインスタンスにして返します
		/// </summary>
		public static DungeonFloor Parse(string json)
		{
			// LitJson's JsonMapper.ToObject turns the text into a JsonData tree first; malformed
			// text fails here, before any mapping.
			return( Parse( JsonMapper.ToObject(json) ) );
		}

        /// <summary>
        /// JsonDataからDungeonFloor(このクラス) のデータを作ってくるよ
        /// </summary>
        public static DungeonFloor Parse(JsonData jsonData)
        {
			// The typed null only picks the overload of Create that yields a DungeonFloor.
			return JsonExtensions.Create(jsonData, (DungeonFloor)null);
        }

        /// <summary>
        /// jsonからDungeonFloor(このクラス)のリストを生成して返します
        /// </summary>
        public static List<DungeonFloor> ParseList(string json)
        {
			// The root of the text must be a JSON array for this to produce a list of floors.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<DungeonFloor>)null);
        }
	}
}
