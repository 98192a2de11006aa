/*
 * Holds the time string at which war tactics were used and converts it to and from JSON through
 * ToString and the Parse overloads.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class UseWarTacticsResponse : IJsonLoadable<UseWarTacticsResponse>
	{
		public string UseTime { get; set; }
		public override string ToString()
		{
			var s = new string[] {
				"\"use_time\":" + UseTime.ToJson(),
			};
			return "{" + string.Join(",", s) + "}";
		}
		/// <summary>
		/// Returns a new object from Parse rather than filling this one.
		/// </summary>
		public UseWarTacticsResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static UseWarTacticsResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static UseWarTacticsResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<UseWarTacticsResponse>();
		}
	}
}
