/*
 * Wraps a list of card characters from a JSON reply. Parse and LoadJson build it from JsonData,
 * and ToString writes the list back under the key card.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class GetDuelCardCharacterResponse : IJsonLoadable<GetDuelCardCharacterResponse>
  {

    public GetDuelCardCharacterResponse()
    {
    }

    // 搭乗可能なカード情報
    public List<CardCharacter> Card { get; set; }

    public override string ToString()
    {
      // A null list becomes the JSON literal null, which is distinct from an empty list, since an
      // empty list yields "[]".
      var values = new string[]
      {
        "\"card\":" + ((Card == null) ? "null" : ("[" + string.Join(",", Card.Select(i => i.ToJson()).ToArray()) + "]")),
      };
      return "{" + string.Join(",", values) + "}";
    }

    public GetDuelCardCharacterResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static GetDuelCardCharacterResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static GetDuelCardCharacterResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((GetDuelCardCharacterResponse)null);
    }
  }
}
