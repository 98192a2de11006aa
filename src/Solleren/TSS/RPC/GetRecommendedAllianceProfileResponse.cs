/*
 * Holds an alliance profile: a name, a level, an update interval in minutes, a visibility flag,
 * two lookup ids and a description. Parse builds it from JSON through the Create extension.
 * ToString writes the seven fields back in a fixed key order, so output from two instances can be
 * compared as text.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetRecommendedAllianceProfileResponse : IJsonLoadable<GetRecommendedAllianceProfileResponse>
	{
		public GetRecommendedAllianceProfileResponse()
		{
		}

		public string AllianceName { get; set; }

		public int AllianceLevel { get; set; }

		public int UpdateMinute { get; set; }

		public bool IsShow { get; set; }

		public int MoodId { get; set; }

		public int ExperienceId { get; set; }

		public string Description { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			props.Add("\"alliance_name\":" + AllianceName.ToJson());
			props.Add("\"alliance_level\":" + AllianceLevel.ToJson());
			// The minute count is written as a plain number, so a stored value of 30 comes out as
			// "update_minute":30 with no unit attached.
			props.Add("\"update_minute\":" + UpdateMinute.ToJson());
			props.Add("\"is_show\":" + IsShow.ToJson());
			props.Add("\"mood_id\":" + MoodId.ToJson());
			props.Add("\"experience_id\":" + ExperienceId.ToJson());
			// Only the description has a null branch here. An unset description therefore becomes
			// the JSON literal null, while the other fields are passed straight to ToJson.
			props.Add("\"description\":" + (Description == null ? "null" : Description.ToJson()));
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public GetRecommendedAllianceProfileResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static GetRecommendedAllianceProfileResponse Parse(string json)
		{
			return GetRecommendedAllianceProfileResponse.Parse(JsonMapper.ToObject(json));
		}

		public static GetRecommendedAllianceProfileResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((GetRecommendedAllianceProfileResponse)null);
		}
	}
}
