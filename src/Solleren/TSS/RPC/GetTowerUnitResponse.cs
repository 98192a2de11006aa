/*
 * Wraps a single unit read from a JSON reply. Both Parse overloads end in Parse(JsonData), which
 * LoadJson also calls, and ToString writes the unit under the key unit.
 */
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class GetTowerUnitResponse : IJsonLoadable<GetTowerUnitResponse>
  {

    public GetTowerUnitResponse()
    {
    }

    // 選択ユニット情報
    public Unit Unit { get; set; }

    public override string ToString()
    {
      var values = new string[]
      {
        "\"unit\":" + Unit.ToJson(),
      };
      return "{" + string.Join(",", values) + "}";
    }

    /// <summary>
    /// Returns a new instance; this object's Unit is not changed.
    /// </summary>
    public GetTowerUnitResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static GetTowerUnitResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static GetTowerUnitResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((GetTowerUnitResponse)null);
    }
  }
}
