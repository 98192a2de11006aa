/*
 * Holds a list of card characters from a response. Parse converts JSON text or a tree through the
 * Create extension, and ToString serializes the list back.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class GetSubWorldCardCharacterResponse : IJsonLoadable<GetSubWorldCardCharacterResponse>
	{
		public GetSubWorldCardCharacterResponse()
		{
		}

		public List<CardCharacter> Card { get; set; }

		public override string ToString()
		{
			var props = new List<string>();
			// A missing list is written as null rather than []. Otherwise each card is serialized
			// and the pieces are joined inside brackets.
			props.Add("\"card\":" + (
                Card == null ?
                "null" :
                "[" + string.Join(",", Card.Select(i => i.ToJson()).ToArray()) + "]"
			));
			return "{" + string.Join(",", props.ToArray()) + "}";
		}

		public GetSubWorldCardCharacterResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static GetSubWorldCardCharacterResponse Parse(string json)
		{
			return GetSubWorldCardCharacterResponse.Parse(JsonMapper.ToObject(json));
		}

		public static GetSubWorldCardCharacterResponse Parse(JsonData jsonData)
		{
			return jsonData.Create((GetSubWorldCardCharacterResponse)null);
		}
	}
}
