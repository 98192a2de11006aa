/*
 * Wraps the NPC card character master list from the server. Text enters via Parse(string), is read
 * into JsonData, and Parse(JsonData) builds the object with JsonExtensions.Create. LoadJson
 * forwards to Parse, and ToString serializes the list back under a single array key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// GetNPCCardCharacterMasterをリクエストしたときのレスポンス
    /// </summary>
    public class GetNPCCardCharacterMasterResponse : IJsonLoadable<GetNPCCardCharacterMasterResponse> {
        public GetNPCCardCharacterMasterResponse() {}
        /// <summary>
        /// NPCカードキャラクタマスタ
        /// </summary>
        public List<NPCCardCharacterMaster> NpcCardCharacterMst { get; set; }

        public override String ToString() {
            // NpcCardCharacterMst must be non-null, since Select on a null list throws. Two
            // entries give "npc_card_character_mst":[a,b], where a and b are the ToJson outputs,
            // and an empty list gives [].
            string[] objs = {
                "\"npc_card_character_mst\":["+string.Join(",", NpcCardCharacterMst.Select(i => JsonExtensions.ToJson(i))
	        .ToArray()) + "]",
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Does not populate the instance it is invoked on; only the return value holds data.
        /// </summary>
        public GetNPCCardCharacterMasterResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static GetNPCCardCharacterMasterResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetNPCCardCharacterMasterResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<GetNPCCardCharacterMasterResponse>(jsonData, null); 
        }
    }
}
