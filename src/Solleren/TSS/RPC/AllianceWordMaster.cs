/*
 * Maps an integer id to a word string and converts the pair to and from JSON. Parsing goes through
 * JsonMapper.ToObject and JsonExtensions.Create, and ToString writes the id and word keys.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class AllianceWordMaster : IJsonLoadable<AllianceWordMaster>
    {
        public AllianceWordMaster()
        {
        }

        public AllianceWordMaster(int id, string word)
        {
            Id = id;
            Word = word;
        }

        public int Id { get; set; }

        public string Word { get; set; }

        public override string ToString()
        {
            // Word gets no null check before ToJson, so how a null word is written depends on
            // JsonExtensions.ToJson alone.
            string[] fields = new string[]
            {
                "\"id\":" + JsonExtensions.ToJson(Id),
                "\"word\":" + JsonExtensions.ToJson(Word)
            };
            return "{" + string.Join(",", fields) + "}";
        }

        /// <summary>
        /// Returns the object Parse creates; the instance it is called on is not modified.
        /// </summary>
        public AllianceWordMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static AllianceWordMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static AllianceWordMaster Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (AllianceWordMaster)null);
        }

        public static List<AllianceWordMaster> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<AllianceWordMaster>)null);
        }
    }
}
