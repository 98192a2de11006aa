/*
 * Holds assist settings: a card-count limit, bounds on random ability rarity, an optional cap on
 * settable rarity and a list of AssistAbilityCoefficient entries. Parsing runs text through
 * JsonMapper.ToObject into JsonExtensions.Create. ToString writes the settings back as one JSON
 * object, whose coefficients field nests each entry's ToJson output.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class AssistSettingMaster : IJsonLoadable<AssistSettingMaster>
    {
        public AssistSettingMaster()
        {
        }

        public AssistSettingMaster(int maxAssistCardNum, Rarity maxRandomAbilityRarity, Rarity minRandomAbilityRarity, Rarity? maxSettableRarity, List<AssistAbilityCoefficient> coefficients)
        {
            MaxAssistCardNum = maxAssistCardNum;
            MaxRandomAbilityRarity = maxRandomAbilityRarity;
            MinRandomAbilityRarity = minRandomAbilityRarity;
            MaxSettableRarity = maxSettableRarity;
            Coefficients = coefficients;
        }

        public int MaxAssistCardNum { get; set; }

        /// <summary>
        /// Nothing here checks that this is at least MinRandomAbilityRarity; the two bounds are
        /// stored independently.
        /// </summary>
        public Rarity MaxRandomAbilityRarity { get; set; }

        public Rarity MinRandomAbilityRarity { get; set; }

        public Rarity? MaxSettableRarity { get; set; }

        public List<AssistAbilityCoefficient> Coefficients { get; set; }

        public override string ToString()
        {
            // MaxSettableRarity becomes JSON null when empty, but Coefficients has no guard and
            // must be non-null, or Select throws. An empty list gives "coefficients":[], and two
            // entries give a bracketed pair of their ToJson outputs.
            string[] fields = new string[]
            {
                "\"max_assist_card_num\":" + JsonExtensions.ToJson(MaxAssistCardNum),
                "\"max_random_ability_rarity\":" + JsonExtensions.ToJson(MaxRandomAbilityRarity),
                "\"min_random_ability_rarity\":" + JsonExtensions.ToJson(MinRandomAbilityRarity),
                "\"max_settable_rarity\":" + (!MaxSettableRarity.HasValue ? "null" : JsonExtensions.ToJson(MaxSettableRarity)),
                "\"coefficients\":[" + string.Join(",", Coefficients.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"
            };
            return "{" + string.Join(",", fields) + "}";
        }

        /// <summary>
        /// Returns a fresh instance from Parse and leaves this one unchanged.
        /// </summary>
        public AssistSettingMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static AssistSettingMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static AssistSettingMaster Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (AssistSettingMaster)null);
        }

        public static List<AssistSettingMaster> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<AssistSettingMaster>)null);
        }
    }
}
