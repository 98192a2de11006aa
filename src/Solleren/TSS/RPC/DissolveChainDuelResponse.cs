/*
 * An empty reply type: both Parse overloads and LoadJson build an instance through JsonData, and
 * ToString returns "{}" because there are no properties to list.
 */
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class DissolveChainDuelResponse : IJsonLoadable<DissolveChainDuelResponse>
  {

    public DissolveChainDuelResponse()
    {
    }

    public override string ToString()
    {
      var values = new string[]
      {
      };
      return "{" + string.Join(",", values) + "}";
    }

    /// <summary>
    /// The result of Parse is returned; this instance is not changed.
    /// </summary>
    public DissolveChainDuelResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static DissolveChainDuelResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static DissolveChainDuelResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((DissolveChainDuelResponse)null);
    }
  }
}
