/*
 * Records one assist ability by id, level and experience points and converts it to and from JSON.
 * Parse and ParseList run JsonMapper.ToObject and then JsonExtensions.Create. ToString writes
 * assist_ability_id, assist_ability_level and assist_ability_exp in that order.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class AssistAbility : IJsonLoadable<AssistAbility>
    {
        public AssistAbility()
        {
        }

        public AssistAbility(int assistAbilityId, int assistAbilityLevel, int assistAbilityExp)
        {
            AssistAbilityId = assistAbilityId;
            AssistAbilityLevel = assistAbilityLevel;
            AssistAbilityExp = assistAbilityExp;
        }

        public int AssistAbilityId { get; set; }

        public int AssistAbilityLevel { get; set; }

        /// <summary>
        /// Stored as a plain int. Nothing here ties it to AssistAbilityLevel or checks its range.
        /// </summary>
        public int AssistAbilityExp { get; set; }

        public override string ToString()
        {
            string[] fields = new string[]
            {
                "\"assist_ability_id\":" + JsonExtensions.ToJson(AssistAbilityId),
                "\"assist_ability_level\":" + JsonExtensions.ToJson(AssistAbilityLevel),
                "\"assist_ability_exp\":" + JsonExtensions.ToJson(AssistAbilityExp)
            };
            return "{" + string.Join(",", fields) + "}";
        }

        /// <summary>
        /// Returns the object Parse creates. The instance it is called on is not modified, so the
        /// result must be kept.
        /// </summary>
        public AssistAbility LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static AssistAbility Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static AssistAbility Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (AssistAbility)null);
        }

        public static List<AssistAbility> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<AssistAbility>)null);
        }
    }
}
