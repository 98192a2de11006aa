/*
 * Wraps the selected card list from a JSON reply. Both Parse overloads lead to Parse(JsonData),
 * LoadJson forwards there, and ToString writes the list under the key card.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class SetTowerUnitCardCharacterResponse : IJsonLoadable<SetTowerUnitCardCharacterResponse>
  {

    public SetTowerUnitCardCharacterResponse()
    {
    }

    // 選択カード情報
    public List<CardCharacter> Card { get; set; }

    public override string ToString()
    {
      // A null list prints the literal null. Otherwise each card's ToJson output is joined with
      // commas inside brackets, so two cards give [a,b].
      var values = new string[]
      {
        "\"card\":" + ((Card == null) ? "null" : ("[" + string.Join(",", Card.Select(i => i.ToJson()).ToArray()) + "]")),
      };
      return "{" + string.Join(",", values) + "}";
    }

    public SetTowerUnitCardCharacterResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static SetTowerUnitCardCharacterResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static SetTowerUnitCardCharacterResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((SetTowerUnitCardCharacterResponse)null);
    }
  }
}
