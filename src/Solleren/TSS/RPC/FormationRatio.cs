using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// 配置位置ごとのパラメータ毎の影響度比率
	/// Influence ratio for each parameter of each layout position
	/// </summary>
	public class FormationRatio : IJsonLoadable<FormationRatio>
	{
        /// <summary>
        /// Parameterless constructor, for code that builds the object before filling its
        /// properties.
        /// </summary>
        public FormationRatio() { }
		/// <summary>
		/// Influence is an int while Status is a double; the two are separate values and are not
		/// derived from each other here.
		/// </summary>
		public FormationRatio(string parameterName, int influence, double status) {
			this.ParameterName = parameterName;
			this.Influence = influence;
			this.Status = status;
		}

        /// <summary>
        /// パラメータ名
        /// Parameter name
        /// </summary>
		public string ParameterName { get; set; }
        /// <summary>
        /// 影響度
        /// Influence level
        /// </summary>
		public int Influence { get; set; }
        /// <summary>
        /// ステータス補正率
        /// State of the correction factor
        /// </summary>
		public double Status { get; set; }
		
		/// <summary>
		/// ParameterName is not checked for null here and is passed straight to ToJson.
		/// </summary>
		public override string ToString() {
			var memberList = new string[] {
"\"parameter_name\":" + ParameterName.ToJson(),
"\"influence\":" + Influence.ToJson(),
"\"status\":" + Status.ToJson()
			};
			// The output has the shape {"parameter_name":..,"influence":..,"status":..}.
			return "{" + string.Join(",", memberList) + "}";
		}
		
		/// <summary>
		/// JsonData を FormationRatio に変換
		/// </summary>
		public FormationRatio LoadJson(JsonData json)
		{
			// Ignores this instance and returns a newly parsed object, so the return value must be
			// used.
			return( Parse ( json) );
		}

		/// <summary>
		/// jsonからFormationRatio(このクラス) のインスタンスにして返します
		/// </summary>
		public static FormationRatio Parse(string json)
		{
			// Parses the text into a JsonData tree, then maps that tree.
			return( Parse( JsonMapper.ToObject(json) ) );
		}

        /// <summary>
        /// JsonDataからFormationRatio(このクラス) のデータを作ってくるよ
        /// </summary>
        public static FormationRatio Parse(JsonData jsonData)
        {
			// The typed null only picks the overload of Create that yields a FormationRatio.
			return JsonExtensions.Create(jsonData, (FormationRatio)null);
        }

        /// <summary>
        /// jsonからFormationRatio(このクラス)のリストを生成して返します
        /// </summary>
        public static List<FormationRatio> ParseList(string json)
        {
			// The root of the text must be a JSON array for this to produce a list.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<FormationRatio>)null);
        }
	}
}
