/*
 * Tracks destruction progress on a capture target: a total destroy count, an optional contribution
 * threshold and durability, and an NPC revival date string. JSON text becomes an object through
 * JsonMapper.ToObject and JsonExtensions.Create. ToString writes the four fields back in
 * declaration order.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class BaseCaptureDestroyInfo : IJsonLoadable<BaseCaptureDestroyInfo>
    {
        public BaseCaptureDestroyInfo()
        {
        }

        public BaseCaptureDestroyInfo(int totalDestroy, int? contributionNeedDestroy, int? durability, string npcRevivalDate)
        {
            TotalDestroy = totalDestroy;
            ContributionNeedDestroy = contributionNeedDestroy;
            Durability = durability;
            NpcRevivalDate = npcRevivalDate;
        }

        public int TotalDestroy { get; set; }

        public int? ContributionNeedDestroy { get; set; }

        public int? Durability { get; set; }

        public string NpcRevivalDate { get; set; }

        public override string ToString()
        {
            // Only the two nullable ints are checked. With Durability unset and TotalDestroy 12,
            // the output holds total_destroy with the ToJson text of 12 and "durability":null.
            // NpcRevivalDate is passed to ToJson without a null check.
            string[] fields = new string[]
            {
                "\"total_destroy\":" + JsonExtensions.ToJson(TotalDestroy),
                "\"contribution_need_destroy\":" + (!ContributionNeedDestroy.HasValue ? "null" : JsonExtensions.ToJson(ContributionNeedDestroy)),
                "\"durability\":" + (!Durability.HasValue ? "null" : JsonExtensions.ToJson(Durability)),
                "\"npc_revival_date\":" + JsonExtensions.ToJson(NpcRevivalDate)
            };
            return "{" + string.Join(",", fields) + "}";
        }

        /// <summary>
        /// Gives back a new instance from Parse rather than filling this one.
        /// </summary>
        public BaseCaptureDestroyInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static BaseCaptureDestroyInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static BaseCaptureDestroyInfo Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (BaseCaptureDestroyInfo)null);
        }

        public static List<BaseCaptureDestroyInfo> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<BaseCaptureDestroyInfo>)null);
        }
    }
}
