/*
 * Carries a message, a flag for whether registration succeeded and the selected cards from a JSON
 * reply. Parse and LoadJson produce it from JSON, and ToString writes it back as a JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class RegisterDuelResponse : IJsonLoadable<RegisterDuelResponse>
  {

    public RegisterDuelResponse()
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
      var values = new string[]
      {
        "\"message\":" + this.Message.ToJson(),
        "\"registered\":" + this.Registered.ToJson(),
        "\"card\":" + ((Card == null) ? "null" : ("[" + string.Join(",", Card.Select(i => i.ToJson()).ToArray()) + "]")),
      };
      return "{" + string.Join(",", values) + "}";
    }

    /// <summary>
    /// Returns the object that Parse builds and does not fill in the caller's instance, so callers
    /// must use the return value.
    /// </summary>
    public RegisterDuelResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static RegisterDuelResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static RegisterDuelResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((RegisterDuelResponse)null);
    }
  }
}
