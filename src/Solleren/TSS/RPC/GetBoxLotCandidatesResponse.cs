using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Get box lot candidates response.
	/// </summary>
	public class GetBoxLotCandidatesResponse : IJsonLoadable<GetBoxLotCandidatesResponse>
	{
		#region PROPERTIES

		/// <summary>
		/// box candidates.
		/// </summary>
		public List<BoxCandidate> BoxCandidates
		{
			// Candidates, written as a JSON array under the key "box_candidates".
			get; set;
		}

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// constructor.
		/// </summary>
		public GetBoxLotCandidatesResponse()
		{
		}

		#endregion

		#region METHODS

		public override string ToString()
		{
			// The list is enumerated with no null check. An empty list writes [].
			string[] list = new string[] {
				"\"box_candidates\":" + "[" + string.Join(",", (from i in this.BoxCandidates select i.ToJson()).ToArray()) + "]",
			};
			// The braces wrap the joined pairs as one JSON object.
			return "{" + string.Join(",", list) + "}";
		}

		/// <summary>
		/// load json data.
		/// </summary>
		/// <param name="json">json data.</param>
		/// <returns>if json != null, duplicated instance; otherwise, null.</returns>
		public GetBoxLotCandidatesResponse LoadJson(JsonData json)
		{
			// Returns a new instance from Parse. This object is left unchanged.
			return Parse(json);
		}

		/// <summary>
		/// parse json.
		/// </summary>
		public static GetBoxLotCandidatesResponse Parse(string json)
		{
			// Reads the text into a JsonData tree, then hands it to the other overload.
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary>
		/// parse json.
		/// </summary>
		public static GetBoxLotCandidatesResponse Parse(JsonData jsonData)
		{
			// The library's Create helper builds the object from the JsonData tree.
			return jsonData.Create<GetBoxLotCandidatesResponse>(null);
		}

		#endregion
	}
}
