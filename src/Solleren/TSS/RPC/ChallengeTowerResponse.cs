/*
 * Holds a report id and a display mode read from a JSON reply. Text goes through
 * JsonMapper.ToObject into Parse(JsonData), which LoadJson also calls, and ToString writes both
 * values back under the snake_case keys report_id and ret_mode.
 */
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class ChallengeTowerResponse : IJsonLoadable<ChallengeTowerResponse>
  {

    public ChallengeTowerResponse()
    {
    }

    // バトル結果が保存されたレポート ID
    public int ReportId { get; set; }

    // バトルレポートを表示するモード
    public string RetMode { get; set; }

    public override string ToString()
    {
      var values = new string[]
      {
        "\"report_id\":" + this.ReportId.ToJson(),
        "\"ret_mode\":" + this.RetMode.ToJson(),
      };
      return "{" + string.Join(",", values) + "}";
    }

    /// <summary>
    /// Returns a new object from Parse and leaves this instance's properties untouched, so callers
    /// must use the return value.
    /// </summary>
    public ChallengeTowerResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static ChallengeTowerResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    public static ChallengeTowerResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((ChallengeTowerResponse)null);
    }
  }
}
