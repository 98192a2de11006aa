/*
 * Holds one skill id paired with a double probability and converts it between JSON and objects.
 * Parsing takes text through JsonMapper.ToObject into a JsonData tree, which JsonExtensions.Create
 * turns into one object or a list. ToString works the other way, joining snake_case key/value
 * pairs into a single JSON object.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class AddableSkillInfo : IJsonLoadable<AddableSkillInfo>
    {
        public AddableSkillInfo()
        {
        }

        public AddableSkillInfo(int skillId, double probability)
        {
            SkillId = skillId;
            Probability = probability;
        }

        public int SkillId { get; set; }

        public double Probability { get; set; }

        public override string ToString()
        {
            string[] fields = new string[]
            {
                "\"skill_id\":" + JsonExtensions.ToJson(SkillId),
                "\"probability\":" + JsonExtensions.ToJson(Probability)
            };
            return "{" + string.Join(",", fields) + "}";
        }

        /// <summary>
        /// LoadJson does not fill this instance. It returns the new object built by Parse, so
        /// callers must use the return value.
        /// </summary>
        public AddableSkillInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static AddableSkillInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static AddableSkillInfo Parse(JsonData jsonData)
        {
            // The typed null only selects which Create overload and target type apply. It carries
            // no data.
            return JsonExtensions.Create(jsonData, (AddableSkillInfo)null);
        }

        public static List<AddableSkillInfo> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<AddableSkillInfo>)null);
        }
    }
}
