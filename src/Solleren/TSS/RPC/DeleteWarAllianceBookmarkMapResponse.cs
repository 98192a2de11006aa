/*
 * Wraps the id of a deleted war alliance bookmark map. ToString writes it as a one-key JSON
 * object, and Parse reads it back, turning text into JsonData first.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class DeleteWarAllianceBookmarkMapResponse : IJsonLoadable<DeleteWarAllianceBookmarkMapResponse>
	{
		public int BookmarkMapId { get; set; }
		public override string ToString()
		{
			var s = new string[] {
				"\"bookmark_map_id\":" + BookmarkMapId.ToJson(),
			};
			return "{" + string.Join(",", s) + "}";
		}
		public DeleteWarAllianceBookmarkMapResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		/// <summary>
		/// JsonMapper.ToObject parses the text into a JsonData tree, and the JsonData overload then
		/// maps that tree onto a new instance.
		/// </summary>
		public static DeleteWarAllianceBookmarkMapResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static DeleteWarAllianceBookmarkMapResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<DeleteWarAllianceBookmarkMapResponse>();
		}
	}
}
