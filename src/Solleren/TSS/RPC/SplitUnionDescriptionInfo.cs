/*
 * Carries the description text and world list shown after a merged item is split, plus an optional
 * recommended world id, and converts this between JSON text, LitJson data and objects. Every parse
 * route ends in Parse(JsonData), which relies on Create to fill the three properties.
 */
using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{

    /// <summary>
	/// 統合して分割した時に表示する説明用のデータ
	/// </summary>
	public class SplitUnionDescriptionInfo : IJsonLoadable<SplitUnionDescriptionInfo>
	{

        public SplitUnionDescriptionInfo() { }
		public SplitUnionDescriptionInfo(string descriptionText, List<WorldSimpleInfo> worldSimpleInfo, int? recommendedWorldId) { 
			this.DescriptionText = descriptionText;
			this.WorldSimpleInfo = worldSimpleInfo;
			this.RecommendedWorldId = recommendedWorldId;
		}

		/// <summary>
		/// 説明文
		/// </summary>
		public string DescriptionText { get; set; }
		/// <summary>
		/// ワールド一覧
		/// </summary>
		public List<WorldSimpleInfo> WorldSimpleInfo { get; set; }
		/// <summary>
		/// 推奨のワールドID
		/// </summary>
		public int? RecommendedWorldId { get; set; }

		public override string ToString() {
			// Each world entry is converted with ToJson and joined by commas inside brackets. A
			// null RecommendedWorldId is written as the literal null instead of going through
			// ToJson.
			var values = new[]{
				"\"description_text\":" + this.DescriptionText.ToJson(),
				"\"world_simple_info\":[" + string.Join(",", this.WorldSimpleInfo.Select(i => i.ToJson()).ToArray()) + "]",
				"\"recommended_world_id\":" + (this.RecommendedWorldId == null ? "null" : this.RecommendedWorldId.ToJson()),
			};

			return "{" + string.Join(",", values) + "}";
		}

		/// <summary>
		/// Meets IJsonLoadable by building a new object from the data. The receiver itself is left
		/// unchanged.
		/// </summary>
		public SplitUnionDescriptionInfo LoadJson(JsonData json) {
			return Parse(json);
		}

		public static SplitUnionDescriptionInfo Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static SplitUnionDescriptionInfo Parse(JsonData jsonData) {
			return jsonData.Create<SplitUnionDescriptionInfo>();
		}

		public static List<SplitUnionDescriptionInfo> ParseList(string json) {
			return JsonMapper.ToObject(json).Create<List<SplitUnionDescriptionInfo>>();
		}
	}
}
