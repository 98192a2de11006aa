/*
 * Carries the list of resource info entries from the server. Parse(string) converts text to
 * JsonData, and Parse(JsonData) builds the object with JsonExtensions.Create. LoadJson forwards to
 * Parse, and ToString writes the list back under one key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// GetResourceInfoをリクエストしたときのレスポンス
    /// </summary>
    public class GetResourceInfoResponse : IJsonLoadable<GetResourceInfoResponse> {
        public GetResourceInfoResponse() {}
        /// <summary>
        /// リソース情報
        /// </summary>
        public List<ResourceInfo> ResourceInfo { get; set; }

        public override String ToString() {
            // An unset list is written as the literal null rather than failing, so
            // "resource_info":null is emitted. An empty list gives [], and two entries give [a,b]
            // from their ToJson outputs.
            string[] objs = {
                "\"resource_info\":" + (ResourceInfo == null ? "null" : "["+string.Join(",", ResourceInfo.Select(i => JsonExtensions.ToJson(i))
		        .ToArray()) + "]"),
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Does not read or fill the instance it is called on; use the returned object.
        /// </summary>
        public GetResourceInfoResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static GetResourceInfoResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetResourceInfoResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<GetResourceInfoResponse>(jsonData, null); 
        }
    }
}
