using System.Collections.Generic;
using LitJson.Solleren;
using System.Linq;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// フォーメーションの配置位置ごとの影響度設定
	/// Influence settings for each layout position of the formation
	/// </summary>
	public class FormationPosition : IJsonLoadable<FormationPosition>
	{
        /// <summary>
        /// Parameterless constructor, for code that builds the object before filling its
        /// properties.
        /// </summary>
        public FormationPosition() { }
		public FormationPosition(int positionId, List<FormationRatio> positionRatio) {
			this.PositionId = positionId;
			this.PositionRatio = positionRatio;
		}

        /// <summary>
        /// 配置位置ID
        /// Placement position ID
        /// </summary>
		public int PositionId { get; set; }
        /// <summary>
        /// 配置位置によって変わる条件
        /// Conditions vary by placement position
        /// </summary>
		public List<FormationRatio> PositionRatio { get; set; }
		
		/// <summary>
		/// PositionRatio must be non-null, because Select throws on a null source. Ratios are
		/// written in list order.
		/// </summary>
		public override string ToString() {
			var memberList = new string[] {
"\"position_id\":" + PositionId.ToJson(),
"\"position_ratio\":[" + string.Join(",", PositionRatio.Select(i => i.ToJson()).ToArray()) + "]"
			};
			// One ratio gives {"position_id":..,"position_ratio":[{...}]}.
			return "{" + string.Join(",", memberList) + "}";
		}
		
		/// <summary>
		/// JsonData を FormationPosition に変換
		/// </summary>
		public FormationPosition LoadJson(JsonData json)
		{
			// Ignores this instance and returns a newly parsed object, so the return value must be
			// used.
			return( Parse ( json) );
		}

		/// <summary>
		/// jsonからFormationPosition(このクラス) のインスタンスにして返します
		/// </summary>
		public static FormationPosition Parse(string json)
		{
			// Parses the text into a JsonData tree, then maps that tree.
			return( Parse( JsonMapper.ToObject(json) ) );
		}

        /// <summary>
        /// JsonDataからFormationPosition(このクラス) のデータを作ってくるよ
        /// </summary>
        public static FormationPosition Parse(JsonData jsonData)
        {
			// The typed null only picks the overload of Create that yields a FormationPosition.
			return JsonExtensions.Create(jsonData, (FormationPosition)null);
        }

        /// <summary>
        /// jsonからFormationPosition(このクラス)のリストを生成して返します
        /// </summary>
        public static List<FormationPosition> ParseList(string json)
        {
			// The root of the text must be a JSON array for this to produce a list.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<FormationPosition>)null);
        }
	}
}
