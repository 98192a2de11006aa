/*
 * Holds a full battle report read from JSON: outcome flags, ally and enemy card lists, four lists
 * of action info and the per-turn list. Parse(string) runs the text through JsonMapper.ToObject
 * and passes the tree to Parse(JsonData), which LoadJson also uses. ToString rebuilds a JSON
 * object from every property, in declaration order, with snake_case keys.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public class GetBattleReportResponse : IJsonLoadable<GetBattleReportResponse>
  {

    public GetBattleReportResponse()
    {
    }

    // バトルレポートのタイトル
    public string Title { get; set; }

    // 勝敗（true: 勝利/false: 没落）
    public bool IsWin { get; set; }

    // 殲滅したかどうか
    public bool HasAnnihilated { get; set; }

    // 味方がNPC防衛隊かどうか
    public bool IsNpcAlly { get; set; }

    // 敵がNPC防衛隊かどうか
    public bool IsNpcEnemy { get; set; }

    // 味方情報
    public List<BattleReportCardInfo> AllyCardInfo { get; set; }

    // 敵情報
    public List<BattleReportCardInfo> EnemyCardInfo { get; set; }

    // 村スキル情報
    public List<BattleActionInfo> VillageSkillInfo { get; set; }

    // プロパティ情報
    public List<BattleActionInfo> PropertyInfo { get; set; }

    // エンチャント情報
    public List<BattleActionInfo> EnchantInfo { get; set; }

    // 常時スキル情報
    public List<BattleActionInfo> UsuallySkillInfo { get; set; }

    // ターン情報
    public List<BattleTurnInfo> TurnInfo { get; set; }

    public override string ToString()
    {
      // The four action-info lists may be null, and then the literal null is written. The ally,
      // enemy and turn lists are enumerated directly and must be non-null, since Select throws on
      // a null source. An empty list gives "[]" because joining no items yields an empty string.
      var values = new string[]
      {
        "\"title\":" + this.Title.ToJson(),
        "\"is_win\":" + this.IsWin.ToJson(),
        "\"has_annihilated\":" + this.HasAnnihilated.ToJson(),
        "\"is_npc_ally\":" + this.IsNpcAlly.ToJson(),
        "\"is_npc_enemy\":" + this.IsNpcEnemy.ToJson(),
        "\"ally_card_info\":[" + string.Join(",", AllyCardInfo.Select(i => i.ToJson()).ToArray()) + "]",
        "\"enemy_card_info\":[" + string.Join(",", EnemyCardInfo.Select(i => i.ToJson()).ToArray()) + "]",
        "\"village_skill_info\":" + ((VillageSkillInfo == null) ? "null" : ("[" + string.Join(",", VillageSkillInfo.Select(i => i.ToJson()).ToArray()) + "]")),
        "\"property_info\":" + ((PropertyInfo == null) ? "null" : ("[" + string.Join(",", PropertyInfo.Select(i => i.ToJson()).ToArray()) + "]")),
        "\"enchant_info\":" + ((EnchantInfo == null) ? "null" : ("[" + string.Join(",", EnchantInfo.Select(i => i.ToJson()).ToArray()) + "]")),
        "\"usually_skill_info\":" + ((UsuallySkillInfo == null) ? "null" : ("[" + string.Join(",", UsuallySkillInfo.Select(i => i.ToJson()).ToArray()) + "]")),
        "\"turn_info\":[" + string.Join(",", TurnInfo.Select(i => i.ToJson()).ToArray()) + "]",
      };
      return "{" + string.Join(",", values) + "}";
    }

    /// <summary>
    /// Builds a new report from the JSON, so callers must use the returned object rather than this
    /// one.
    /// </summary>
    public GetBattleReportResponse LoadJson(JsonData json)
    {
      return Parse(json);
    }

    public static GetBattleReportResponse Parse(string json)
    {
      return Parse(JsonMapper.ToObject(json));
    }

    /// <summary>
    /// Passes a null of this type so that Create has its target type.
    /// </summary>
    public static GetBattleReportResponse Parse(JsonData jsonData)
    {
      return jsonData.Create((GetBattleReportResponse)null);
    }
  }
}
