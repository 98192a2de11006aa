/*
 * Describes one capture target on the map: id, state, name, Position, NPC fort rank, an optional
 * NPC card count, the dispatches heading to it and its BaseCaptureDestroyInfo. Parsing hands
 * JsonMapper.ToObject output to JsonExtensions.Create. ToString writes one JSON object that nests
 * the dispatch entries and the destroy info through their own ToJson output. This record groups
 * BaseCaptureDispatchInfo and BaseCaptureDestroyInfo under one id.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class BaseCaptureDetail : IJsonLoadable<BaseCaptureDetail>
    {
        public BaseCaptureDetail()
        {
        }

        public BaseCaptureDetail(int baseCaptureId, BaseCaptureState state, string name, Position pos, int npcFortRank, int? npcCardNumber, List<BaseCaptureDispatchInfo> dispatchInfo, BaseCaptureDestroyInfo destroyInfo)
        {
            BaseCaptureId = baseCaptureId;
            State = state;
            Name = name;
            Pos = pos;
            NpcFortRank = npcFortRank;
            NpcCardNumber = npcCardNumber;
            DispatchInfo = dispatchInfo;
            DestroyInfo = destroyInfo;
        }

        public int BaseCaptureId { get; set; }

        public BaseCaptureState State { get; set; }

        public string Name { get; set; }

        public Position Pos { get; set; }

        public int NpcFortRank { get; set; }

        public int? NpcCardNumber { get; set; }

        /// <summary>
        /// May be null, and ToString then writes null. An empty list writes [].
        /// </summary>
        public List<BaseCaptureDispatchInfo> DispatchInfo { get; set; }

        public BaseCaptureDestroyInfo DestroyInfo { get; set; }

        public override string ToString()
        {
            // State and Pos go to ToJson with no null check, so their output depends on ToJson
            // alone. NpcCardNumber, DispatchInfo and DestroyInfo each fall back to JSON null when
            // unset.
            string[] fields = new string[]
            {
                "\"base_capture_id\":" + JsonExtensions.ToJson(BaseCaptureId),
                "\"state\":" + JsonExtensions.ToJson(State),
                "\"name\":" + JsonExtensions.ToJson(Name),
                "\"pos\":" + JsonExtensions.ToJson(Pos),
                "\"npc_fort_rank\":" + JsonExtensions.ToJson(NpcFortRank),
                "\"npc_card_number\":" + (!NpcCardNumber.HasValue ? "null" : JsonExtensions.ToJson(NpcCardNumber)),
                "\"dispatch_info\":" + (DispatchInfo == null ? "null" : "[" + string.Join(",", DispatchInfo.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
                "\"destroy_info\":" + (DestroyInfo == null ? "null" : JsonExtensions.ToJson(DestroyInfo))
            };
            return "{" + string.Join(",", fields) + "}";
        }

        /// <summary>
        /// Returns a fresh detail from Parse; this object keeps its old values.
        /// </summary>
        public BaseCaptureDetail LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static BaseCaptureDetail Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static BaseCaptureDetail Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (BaseCaptureDetail)null);
        }

        public static List<BaseCaptureDetail> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<BaseCaptureDetail>)null);
        }
    }
}
