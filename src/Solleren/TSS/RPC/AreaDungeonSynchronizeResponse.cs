/*
 * Carries the area dungeon synchronize info returned by the server and converts it to and from
 * JSON. Parse(string) reads text into a JsonData tree. Parse(JsonData) then builds the object
 * through JsonExtensions.Create. LoadJson forwards to Parse, and ToString writes the single
 * property back as a JSON object.
 */
using System;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// AreaDungeonSynchronizeをリクエストしたときのレスポンス
    /// </summary>
    public class AreaDungeonSynchronizeResponse : IJsonLoadable<AreaDungeonSynchronizeResponse> {
        public AreaDungeonSynchronizeResponse() {}
        /// <summary>
        /// エリアダンジョンシンクロ情報
        /// </summary>
        public AreaDungeonSynchronizeInfo AreaDungeonSynchronizeInfo { get; set; }

        public override String ToString() {
            // Each entry is one "key":value fragment, and ToString joins the fragments with commas
            // inside braces; the trailing comma is legal in a C# array initializer and adds no
            // element.
            string[] objs = {
                "\"area_dungeon_synchronize_info\":" + JsonExtensions.ToJson(AreaDungeonSynchronizeInfo),
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Reads no state from the instance it is called on, so callers must use the returned
        /// object.
        /// </summary>
        public AreaDungeonSynchronizeResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static AreaDungeonSynchronizeResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static AreaDungeonSynchronizeResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<AreaDungeonSynchronizeResponse>(jsonData, null); 
        }
    }
}
