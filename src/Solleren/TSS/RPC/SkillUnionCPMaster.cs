/*
 * Holds the skill-merge point settings (the enhancement rank needed before merging, and the item
 * ids consumed as a charge effect) and moves them between LitJson data, JSON text and objects.
 * Text is read by JsonMapper.ToObject and passed to Parse(JsonData), which hands off to Create.
 * ToString writes the two fields back out by hand.
 */
using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{

    /// <summary>
    /// スキル合体のポイント設定データ
    /// </summary>
    public partial class SkillUnionCPMaster : IJsonLoadable<SkillUnionCPMaster>
    {
        public SkillUnionCPMaster()
        {
        }

        public SkillUnionCPMaster(int skillRank, List<int?> chargeItemIds)
        {
            this.SkillRank = skillRank;
            this.ChargeItemIds = chargeItemIds;
        }

        /// <summary>
        /// スキルの強化回数がこの値に達すると、合体できるようになる
        /// </summary>
        public int SkillRank { get; set; }
        /// <summary>
        /// チャージ効果として、指定のアイテムが消費される
        /// </summary>
        public List<int?> ChargeItemIds { get; set; }

        public override string ToString()
        {
            // Keys are written in a fixed order. A null ChargeItemIds becomes the literal null. An
            // empty list becomes [] because joining zero items gives an empty string, and two ids
            // give [a,b].
            var values = new[]{
				"\"skill_rank\":" + this.SkillRank.ToJson(),
				"\"charge_item_ids\":" + (this.ChargeItemIds == null ? "null" : "[" + string.Join(",", this.ChargeItemIds.Select(i => i.ToJson()).ToArray()) + "]"),
			};

            return "{" + string.Join(",", values) + "}";
        }

        /// <summary>
        /// Ignores the values already on this instance and returns a fresh object built by Parse.
        /// </summary>
        public SkillUnionCPMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static SkillUnionCPMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static SkillUnionCPMaster Parse(JsonData jsonData)
        {
            return jsonData.Create<SkillUnionCPMaster>();
        }

        public static List<SkillUnionCPMaster> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<List<SkillUnionCPMaster>>();
        }
    }
}
