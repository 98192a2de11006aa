using LitJson.Solleren;
using System.Linq;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// decide box lot response.
	/// </summary>
	public class DecideBoxLotResponse : IJsonLoadable<DecideBoxLotResponse>
	{
		#region PROPERTIES

		/// <summary>
		/// box lot info.
		/// </summary>
		public BoxLotInfo BoxLotInfo
		{
			// Written back under the key "box_lot_info".
			get; set;
		}

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// constructor.
		/// </summary>
		public DecideBoxLotResponse()
		{
		}

		#endregion

		#region METHODS

		public override string ToString()
		{
			// BoxLotInfo is passed to ToJson with no null check.
			string[] list = new string[] {
				"\"box_lot_info\":" + this.BoxLotInfo.ToJson(),
			};
			// The braces wrap the joined pairs as one JSON object.
			return "{" + string.Join(",", list) + "}";
		}

		/// <summary>
		/// load json data.
		/// </summary>
		/// <param name="json">json data.</param>
		/// <returns>if json != null, duplicated instance; otherwise, null.</returns>
		public DecideBoxLotResponse LoadJson(JsonData json)
		{
			// Returns a new instance from Parse. This object is left unchanged.
			return Parse(json);
		}

		/// <summary>
		/// parse json.
		/// </summary>
		public static DecideBoxLotResponse Parse(string json)
		{
			// Reads the text into a JsonData tree, then hands it to the other overload.
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary>
		/// parse json.
		/// </summary>
		public static DecideBoxLotResponse Parse(JsonData jsonData)
		{
			// The library's Create helper builds the object from the JsonData tree.
			return jsonData.Create<DecideBoxLotResponse>(null);
		}

		#endregion
	}
}
