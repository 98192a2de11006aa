using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// 名声
	/// Fame 
	/// </summary>
	public class Fame : IJsonLoadable<Fame>
	{
        /// <summary>
        /// Parameterless constructor, for code that builds the object before filling its
        /// properties.
        /// </summary>
        public Fame() { }
		/// <summary>
		/// LatestUpdateTime is kept as a string exactly as received; it is not parsed into a time
		/// value.
		/// </summary>
		public Fame(double current, double total, string latestUpdateTime) {
			this.Current = current;
			this.Total = total;
			this.LatestUpdateTime = latestUpdateTime;
		}

        /// <summary>
        /// 現在値
        /// The current value
        /// </summary>
		public double Current { get; set; }
        /// <summary>
        /// 総合値
        /// General value
        /// </summary>
		public double Total { get; set; }
        /// <summary>
        /// 最終更新時間
        /// Last update time
        /// </summary>
		public string LatestUpdateTime { get; set; }
		
		/// <summary>
		/// Current and Total are doubles, written through ToJson. LatestUpdateTime is not checked
		/// for null here.
		/// </summary>
		public override string ToString() {
			var memberList = new string[] {
"\"current\":" + Current.ToJson(),
"\"total\":" + Total.ToJson(),
"\"latest_update_time\":" + LatestUpdateTime.ToJson()
			};
			// The output has the shape {"current":..,"total":..,"latest_update_time":..}.
			return "{" + string.Join(",", memberList) + "}";
		}
		
		/// <summary>
		/// JsonData を Fame に変換
		/// </summary>
		public Fame LoadJson(JsonData json)
		{
			// Ignores this instance and returns a newly parsed object, so the return value must be
			// used.
			return( Parse ( json) );
		}

		/// <summary>
		/// jsonからFame(このクラス) のインスタンスにして返します
		/// </summary>
		public static Fame Parse(string json)
		{
			// Parses the text into a JsonData tree, then maps that tree.
			return( Parse( JsonMapper.ToObject(json) ) );
		}

        /// <summary>
        /// JsonDataからFame(このクラス) のデータを作ってくるよ
        /// </summary>
        public static Fame Parse(JsonData jsonData)
        {
			// The typed null only picks the overload of Create that yields a Fame.
			return JsonExtensions.Create(jsonData, (Fame)null);
        }

        /// <summary>
        /// jsonからFame(このクラス)のリストを生成して返します
        /// </summary>
        public static List<Fame> ParseList(string json)
        {
			// The root of the text must be a JSON array for this to produce a list.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<Fame>)null);
        }
	}
}
