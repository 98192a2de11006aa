/*
 * A reply type with no properties: Parse reads it from JSON text or a parsed JsonData tree,
 * LoadJson forwards to Parse, and ToString writes it back as JSON.
 */
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class AcquireRewardResponse : IJsonLoadable<AcquireRewardResponse>
  {

    public AcquireRewardResponse()
    {
    }

    public override string ToString()
    {
      var values = new string[]
      {
      };
      // With no fields the array is empty, so string.Join yields an empty string and the result is
      // always "{}".
      return "{" + string.Join(",", values) + "}";
    }

    public AcquireRewardResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static AcquireRewardResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static AcquireRewardResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((AcquireRewardResponse)null);
    }
  }
}
