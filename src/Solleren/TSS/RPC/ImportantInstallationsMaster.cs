/*
 * Carries the list of mini-map icon entries and moves it between JSON and objects, with every
 * Parse and LoadJson path ending in JsonExtensions.Create and ToString writing the list back out.
 */
using System.Collections.Generic;
using LitJson.Solleren;
using System.Linq;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// 主要施設マスター
	/// Main facilities Master
	/// </summary>
	public class ImportantInstallationsMaster : IJsonLoadable<ImportantInstallationsMaster>
	{
        public ImportantInstallationsMaster() { }
		public ImportantInstallationsMaster(List<MiniMapIconInfo> miniMapIconInfo) {
			this.MiniMapIconInfo = miniMapIconInfo;
		}

        /// <summary>
        /// ミニマップ上のアイコン情報
        /// Icon information of the mini-map
        /// </summary>
		public List<MiniMapIconInfo> MiniMapIconInfo { get; set; }
		
		public override string ToString() {
			// A null list is written as the literal null, while an empty list becomes []; for
			// example two entries give {"mini_map_icon_info":[a,b]}, where a and b are each
			// entry's ToJson text.
			var memberList = new string[] {
"\"mini_map_icon_info\":" + (this.MiniMapIconInfo == null ? "null" : "[" + string.Join(",", this.MiniMapIconInfo.Select(i => i.ToJson()).ToArray()) + "]")
			};
			return "{" + string.Join(",", memberList) + "}";
		}
		
		/// <summary>
		/// JsonData を ImportantInstallationsMaster に変換
		/// </summary>
		public ImportantInstallationsMaster LoadJson(JsonData json)
		{
			return( Parse ( json) );
		}

		/// <summary>
		/// jsonからImportantInstallationsMaster(このクラス) のインスタンスにして返します
		/// </summary>
		public static ImportantInstallationsMaster Parse(string json)
		{
			return( Parse( JsonMapper.ToObject(json) ) );
		}

        /// <summary>
        /// JsonDataからImportantInstallationsMaster(このクラス) のデータを作ってくるよ
        /// </summary>
        public static ImportantInstallationsMaster Parse(JsonData jsonData)
        {
			// The cast null carries no data; its static type only tells Create which type to
			// build.
			return JsonExtensions.Create(jsonData, (ImportantInstallationsMaster)null);
        }

        /// <summary>
        /// jsonからImportantInstallationsMaster(このクラス)のリストを生成して返します
        /// </summary>
        public static List<ImportantInstallationsMaster> ParseList(string json)
        {
			// Expects the text to be a JSON array of these objects.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<ImportantInstallationsMaster>)null);
        }
	}
}
