/*
 * An empty reply type: Parse turns JSON text or a JsonData tree into an instance, LoadJson
 * forwards to Parse, and ToString writes it out.
 */
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class RegisterLeagueDuelMemberInfoResponse : IJsonLoadable<RegisterLeagueDuelMemberInfoResponse>
  {

    public RegisterLeagueDuelMemberInfoResponse()
    {
    }

    public override string ToString()
    {
      // There is nothing to list, so joining the empty array gives "" and ToString returns "{}".
      var values = new string[]
      {
      };
      return "{" + string.Join(",", values) + "}";
    }

    public RegisterLeagueDuelMemberInfoResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static RegisterLeagueDuelMemberInfoResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static RegisterLeagueDuelMemberInfoResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((RegisterLeagueDuelMemberInfoResponse)null);
    }
  }
}
