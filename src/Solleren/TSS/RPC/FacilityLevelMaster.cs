using System.Collections.Generic;
using LitJson.Solleren;
using System.Linq;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// レベルごとの施設マスター
	/// Facility master for each level
	/// </summary>
	public class FacilityLevelMaster : IJsonLoadable<FacilityLevelMaster>
	{
        /// <summary>
        /// Parameterless constructor, for code that builds the object before filling its
        /// properties.
        /// </summary>
        public FacilityLevelMaster() { }
		/// <summary>
		/// Takes the values as given, with no range checks. TimeRequired is in seconds, per its
		/// documentation.
		/// </summary>
		public FacilityLevelMaster(int facilityId, int level, ResourceSet buildCost, int population, int timeRequired, string bonus, double value) {
			this.FacilityId = facilityId;
			this.Level = level;
			this.BuildCost = buildCost;
			this.Population = population;
			this.TimeRequired = timeRequired;
			this.Bonus = bonus;
			this.Value = value;
		}

        /// <summary>
        /// 施設ID
        /// Facility ID
        /// </summary>
		public int FacilityId { get; set; }
        /// <summary>
        /// 施設レベル
        /// Facility level
        /// </summary>
		public int Level { get; set; }
        /// <summary>
        /// 建設に必要なリソースセット
        /// Resource set needed for the construction
        /// </summary>
		public ResourceSet BuildCost { get; set; }
        /// <summary>
        /// 駐在可能人数
        /// Permanent number of people to station
        /// </summary>
		public int Population { get; set; }
        /// <summary>
        /// 建設に必要な時間（単位：秒）
        /// Time required for construction (in seconds) 
        /// </summary>
		public int TimeRequired { get; set; }
        /// <summary>
        /// ボーナス効果
        /// Bonus effect
        /// </summary>
		public string Bonus { get; set; }
        /// <summary>
        /// 効果値
        /// Effect value
        /// </summary>
		public double Value { get; set; }
		
		/// <summary>
		/// None of the members is checked for null here. BuildCost and Bonus are passed straight to
		/// ToJson, so whatever that does with null decides the output.
		/// </summary>
		public override string ToString() {
			var memberList = new string[] {
"\"facility_id\":" + FacilityId.ToJson(),
"\"level\":" + Level.ToJson(),
"\"build_cost\":" + BuildCost.ToJson(),
"\"population\":" + Population.ToJson(),
"\"time_required\":" + TimeRequired.ToJson(),
"\"bonus\":" + Bonus.ToJson(),
"\"value\":" + Value.ToJson()
			};
			// Keys are written in the fixed order facility_id, level, build_cost, population,
			// time_required, bonus, value.
			return "{" + string.Join(",", memberList) + "}";
		}
		
		/// <summary>
		/// JsonData を FacilityLevelMaster に変換
		/// </summary>
		public FacilityLevelMaster LoadJson(JsonData json)
		{
			// Ignores this instance and returns a newly parsed object, so the return value must be
			// used.
			return( Parse ( json) );
		}

		/// <summary>
		/// jsonからFacilityLevelMaster(このクラス) のインスタンスにして返します
		/// </summary>
		public static FacilityLevelMaster Parse(string json)
		{
			// Parses the text into a JsonData tree, then maps that tree.
			return( Parse( JsonMapper.ToObject(json) ) );
		}

        /// <summary>
        /// JsonDataからFacilityLevelMaster(このクラス) のデータを作ってくるよ
        /// </summary>
        public static FacilityLevelMaster Parse(JsonData jsonData)
        {
			// The typed null only picks the overload of Create that yields a FacilityLevelMaster.
			return JsonExtensions.Create(jsonData, (FacilityLevelMaster)null);
        }

        /// <summary>
        /// jsonからFacilityLevelMaster(このクラス)のリストを生成して返します
        /// </summary>
        public static List<FacilityLevelMaster> ParseList(string json)
        {
			// The root of the text must be a JSON array for this to produce a list.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<FacilityLevelMaster>)null);
        }
	}
}
