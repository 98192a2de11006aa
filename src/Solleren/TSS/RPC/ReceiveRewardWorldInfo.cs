/*
 * Names one world by id and name, and converts the pair to and from JSON. ToString writes world_id
 * and world_name, and loading runs through Parse and the Create extension on JsonData.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// 累積報酬で、「特定のワールドで」になっているものの情報です。
    /// </summary>
    public class ReceiveRewardWorldInfo : IJsonLoadable<ReceiveRewardWorldInfo>
    {



        /// <summary>
        /// Starts with WorldId 0 and WorldName null.
        /// </summary>
        public ReceiveRewardWorldInfo() {
        }

        /// <param name="worldId">ワールドＩＤ</param>
        /// <param name="worldName">ワールド名</param>
        public ReceiveRewardWorldInfo(int worldId, string worldName) {
            // Copies the id and the name into their properties.
            this.WorldId = worldId;
            this.WorldName = worldName;
        }

        #region プロパティ

        /// <summary>
        /// ワールドＩＤ
        /// </summary>
        public int WorldId {
            get; set;
        }
        /// <summary>
        /// ワールド名
        /// </summary>
        public string WorldName {
            get; set;
        }
        #endregion プロパティ

        #region ToJson

        public override string ToString()
        {
            // Two pairs, id first. Neither is null-tested before ToJson.
            var serializationPairs = new []
            {
                "\"world_id\":" + WorldId.ToJson(),
                "\"world_name\":" + WorldName.ToJson()
            };
            // Wraps the comma-joined pairs in braces.
            return "{" + string.Join(",", serializationPairs) + "}";
        }

        #endregion ToJson

        #region LoadJson

        /// <summary>
        /// jsonDataからReceiveRewardWorldInfoのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">jsonデータ</param>
        /// <returns>作成したインスタンス</returns>
        public ReceiveRewardWorldInfo LoadJson(LitJson.Solleren.JsonData json) {
            // Forwards to Parse to meet IJsonLoadable<ReceiveRewardWorldInfo>. The receiver's own
            // values are not used.
            return Parse(json);
        }

        /// <summary>
        /// jsonデータからReceiveRewardWorldInfoのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static ReceiveRewardWorldInfo Parse(string json) {
            // Turns the text into a JsonData tree, then reuses the tree overload.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// jsonオブジェクトからReceiveRewardWorldInfoのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="jsonData">jsonオブジェクト</param>
        /// <returns>作成したインスタンス</returns>
        public static ReceiveRewardWorldInfo Parse(LitJson.Solleren.JsonData jsonData) {
            // The typed null tells Create the target type.
            return jsonData.Create((ReceiveRewardWorldInfo) null);
        }
        
        /// <summary>
        /// jsonデータからList&lt;ReceiveRewardWorldInfo&gt;のインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static List<ReceiveRewardWorldInfo> ParseList(string json) {
            // Parses the text and requests a List<ReceiveRewardWorldInfo>.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<ReceiveRewardWorldInfo>) null);
        }
        #endregion LoadJson
    }
}
