/*
 * Wraps the list of cards from a JSON reply. Parse builds it from text or a JsonData tree,
 * LoadJson forwards to Parse, and ToString writes the list under the key cards.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class GetTowerCardCharacterResponse : IJsonLoadable<GetTowerCardCharacterResponse>
  {

    public GetTowerCardCharacterResponse()
    {
    }

    // 搭乗可能なカード情報
    public List<CardCharacter> Cards { get; set; }

    public override string ToString()
    {
      // Cards is enumerated without a null check, so it must be set before ToString is called.
      var values = new string[]
      {
        "\"cards\":[" + string.Join(",", Cards.Select(i => i.ToJson()).ToArray()) + "]",
      };
      return "{" + string.Join(",", values) + "}";
    }

    public GetTowerCardCharacterResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static GetTowerCardCharacterResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static GetTowerCardCharacterResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((GetTowerCardCharacterResponse)null);
    }
  }
}
