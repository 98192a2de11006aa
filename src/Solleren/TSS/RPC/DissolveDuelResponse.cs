/*
 * Models a reply that carries no data. JSON text is parsed by JsonMapper.ToObject and handed to
 * Parse(JsonData), which is the same path LoadJson takes.
 */
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class DissolveDuelResponse : IJsonLoadable<DissolveDuelResponse>
  {

    public DissolveDuelResponse()
    {
    }

    public override string ToString()
    {
      // The array is empty, so string.Join returns an empty string and the result is "{}".
      var values = new string[]
      {
      };
      return "{" + string.Join(",", values) + "}";
    }

    public DissolveDuelResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static DissolveDuelResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static DissolveDuelResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((DissolveDuelResponse)null);
    }
  }
}
