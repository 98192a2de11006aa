using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using Solleren.TSS.Models;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// アシストアビリティマスター
    /// One assist ability with its experience table by level.
    /// </summary>
    public partial class CardAssistAbilityMaster : IJsonLoadable<CardAssistAbilityMaster>
    {
        public CardAssistAbilityMaster()
        {
        }

        public CardAssistAbilityMaster(int assistAbilityId, int groupId, List<int> assistAbilityFilterTypeId, string abilityName, string abilityComment, int abilityType, int abilityRank, List<int> exp, List<int> materialExp, List<Expression> expression)
        {
            this.AssistAbilityId = assistAbilityId;
            this.GroupId = groupId;
            this.AssistAbilityFilterTypeId = assistAbilityFilterTypeId;
            this.AbilityName = abilityName;
            this.AbilityComment = abilityComment;
            this.AbilityType = abilityType;
            this.AbilityRank = abilityRank;
            this.Exp = exp;
            this.MaterialExp = materialExp;
            this.Expression = expression;
        }

        #region Json属性

        /// <summary>assist_ability_id</summary>
        public int AssistAbilityId { get; set; }
        /// <summary>group_id</summary>
        public int GroupId { get; set; }
        /// <summary>assist_ability_filter_type_id</summary>
        public List<int> AssistAbilityFilterTypeId { get; set; }
        /// <summary>ability_name</summary>
        public string AbilityName { get; set; }
        /// <summary>ability_comment</summary>
        public string AbilityComment { get; set; }
        /// <summary>ability_type</summary>
        public int AbilityType { get; set; }
        /// <summary>ability_rank</summary>
        public int AbilityRank { get; set; }
        /// <summary>exp</summary>
        public List<int> Exp { get; set; }
        /// <summary>material_exp</summary>
        public List<int> MaterialExp { get; set; }
        /// <summary>expression (null when the key is absent)</summary>
        public List<Expression> Expression { get; set; }

        #endregion

        /// <summary>
        /// Exp[n] is the experience that takes the ability from level n + 1 to level n + 2, so the
        /// highest level is Exp.Count + 1.
        /// </summary>
        public bool IsMaxLevel(int level)
        {
            return Exp == null || level > Exp.Count;
        }

        /// <summary>
        /// アビリティ名とレベル
        /// </summary>
        public string GetAssistAbilityNameWithLevel(int level)
        {
            return AbilityName + " " + string.Format(TermDefinition.Instance.Lv, level);
        }

        /// <summary>
        /// The comment with the expression coefficients of the level filled in, as skill comments
        /// are written.
        /// </summary>
        public string GetAssistDetailText(int level)
        {
            if (Expression == null)
                return AbilityComment;
            return string.Format(AbilityComment, Expression.Select(e => (object)e.ParametersByLevel[level - 1].Coefficients[0]).ToArray());
        }

        /// <summary>
        /// 次のレベルまでの経験値 from the experience held now; the max level text at the top.
        /// </summary>
        public string GetNextLevelExpText(int level, int exp)
        {
            if (IsMaxLevel(level))
                return TermDefinition.Instance.IsLevelMax;
            return TermDefinition.Instance.ToNextLevel + " " + (Exp[level - 1] - exp);
        }

        public string GetNextLevelExpText(AssistAbility assistAbility)
        {
            return GetNextLevelExpText(assistAbility.AssistAbilityLevel, assistAbility.AssistAbilityExp);
        }

        public string GetNextLevelExpTextForNGUI(int level, int exp)
        {
            return GetNextLevelExpText(level, exp);
        }

        public string GetNextLevelExpTextForNGUI(AssistAbility assistAbility)
        {
            return GetNextLevelExpText(assistAbility);
        }

        /// <summary>
        /// Writes the instance as a JSON object with the same snake_case keys that the loader in
        /// JsonExtensions reads, so ToJson and ToJsonData round-trip through it.
        /// </summary>
        public override string ToString()
        {
            var dictionary = new[] {
                "\"assist_ability_id\":" + JsonExtensions.ToJson(AssistAbilityId),
                "\"group_id\":" + JsonExtensions.ToJson(GroupId),
                "\"assist_ability_filter_type_id\":" + (AssistAbilityFilterTypeId == null ? "null" : "[" + string.Join(",", AssistAbilityFilterTypeId.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"ability_name\":" + JsonExtensions.ToJson(AbilityName),
                "\"ability_comment\":" + JsonExtensions.ToJson(AbilityComment),
                "\"ability_type\":" + JsonExtensions.ToJson(AbilityType),
                "\"ability_rank\":" + JsonExtensions.ToJson(AbilityRank),
                "\"exp\":" + (Exp == null ? "null" : "[" + string.Join(",", Exp.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"material_exp\":" + (MaterialExp == null ? "null" : "[" + string.Join(",", MaterialExp.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"expression\":" + (Expression == null ? "null" : "[" + string.Join(",", Expression.Select(x => x.ToJson()).ToArray()) + "]"),
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        public CardAssistAbilityMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static CardAssistAbilityMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static CardAssistAbilityMaster Parse(JsonData jsonData)
        {
            return jsonData.Create((CardAssistAbilityMaster)null);
        }

        public static List<CardAssistAbilityMaster> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<CardAssistAbilityMaster>)null);
        }
    }
}
