/*
 * Holds a message, a registration flag and the chosen cards from a JSON reply. JSON text becomes
 * JsonData through JsonMapper.ToObject and is built by Parse(JsonData), which LoadJson reuses, and
 * ToString writes the values back under snake_case keys.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class RegisterChainDuelResponse : IJsonLoadable<RegisterChainDuelResponse>
  {

    public RegisterChainDuelResponse()
    {
    }

    // メッセージ
    public string Message { get; set; }

    // 登録成功フラグ
    public bool Registered { get; set; }

    // 選択カード情報
    public List<CardCharacter> Card { get; set; }

    public override string ToString()
    {
      // A null card list is written as null. An empty list is written as [], since joining no
      // items yields an empty string.
      var values = new string[]
      {
        "\"message\":" + this.Message.ToJson(),
        "\"registered\":" + this.Registered.ToJson(),
        "\"card\":" + ((Card == null) ? "null" : ("[" + string.Join(",", Card.Select(i => i.ToJson()).ToArray()) + "]")),
      };
      return "{" + string.Join(",", values) + "}";
    }

    public RegisterChainDuelResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static RegisterChainDuelResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static RegisterChainDuelResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((RegisterChainDuelResponse)null);
    }
  }
}
