/*
 * Wraps the card character master list from the server and moves it between JSON and objects.
 * Parse(string) reads text into JsonData, and Parse(JsonData) builds the object using
 * JsonExtensions.Create. LoadJson is a forwarding wrapper, and ToString writes the list back under
 * a single array key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// GetCardCharacterMasterをリクエストしたときのレスポンス
    /// </summary>
    public class GetCardCharacterMasterResponse : IJsonLoadable<GetCardCharacterMasterResponse> {
        public GetCardCharacterMasterResponse() {}
        /// <summary>
        /// カードキャラクタマスタ
        /// </summary>
        public List<CardCharacterMaster> CardCharacterMst { get; set; }

        public override String ToString() {
            // CardCharacterMst must be assigned before this runs because Select on null throws. An
            // empty list yields "card_character_mst":[].
            string[] objs = {
                "\"card_character_mst\":["+string.Join(",", CardCharacterMst.Select(i => JsonExtensions.ToJson(i))
	        .ToArray()) + "]",
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// The instance it is called on is left untouched; callers must use the returned value.
        /// </summary>
        public GetCardCharacterMasterResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static GetCardCharacterMasterResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetCardCharacterMasterResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<GetCardCharacterMasterResponse>(jsonData, null); 
        }
    }
}
