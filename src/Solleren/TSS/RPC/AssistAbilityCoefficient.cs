/*
 * Holds two double multipliers, a base coefficient and an element bonus coefficient. It moves them
 * between JSON and objects through JsonMapper.ToObject, JsonExtensions.Create and a hand-built
 * ToString.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class AssistAbilityCoefficient : IJsonLoadable<AssistAbilityCoefficient>
    {
        public AssistAbilityCoefficient()
        {
        }

        public AssistAbilityCoefficient(double baseCoefficient, double elementBonusCoefficient)
        {
            BaseCoefficient = baseCoefficient;
            ElementBonusCoefficient = elementBonusCoefficient;
        }

        /// <summary>
        /// No range is enforced. Any double, including zero or a negative value, is kept and
        /// written as given.
        /// </summary>
        public double BaseCoefficient { get; set; }

        public double ElementBonusCoefficient { get; set; }

        public override string ToString()
        {
            // Both doubles go to ToJson without null checks because neither can be null. The
            // output has the shape {"base_coefficient":…,"element_bonus_coefficient":…}.
            string[] fields = new string[]
            {
                "\"base_coefficient\":" + JsonExtensions.ToJson(BaseCoefficient),
                "\"element_bonus_coefficient\":" + JsonExtensions.ToJson(ElementBonusCoefficient)
            };
            return "{" + string.Join(",", fields) + "}";
        }

        /// <summary>
        /// Hands back a new object from Parse; the receiver is not filled.
        /// </summary>
        public AssistAbilityCoefficient LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static AssistAbilityCoefficient Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static AssistAbilityCoefficient Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (AssistAbilityCoefficient)null);
        }

        public static List<AssistAbilityCoefficient> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<AssistAbilityCoefficient>)null);
        }
    }
}
