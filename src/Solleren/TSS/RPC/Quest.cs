/*
 * Describes one quest (its id, a completion flag, an asset URL string, a scene name to navigate to
 * and an optional KeyQuest object) and converts it to and from JSON. In ToString the three
 * reference-typed properties are null-tested and written as null when missing, while QuestId and
 * IsComplete are written directly. Loading goes through Parse and the Create extension on
 * JsonData.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// Quest
    /// </summary>
    public class Quest : IJsonLoadable<Quest>
    {



        /// <summary>
        /// Starts with QuestId 0, IsComplete false and the three references null.
        /// </summary>
        public Quest() {
        }

        /// <param name="questId">クエストに対応するID</param>
        /// <param name="isComplete">クリアしたかどうか</param>
        /// <param name="asset">クエストの説明などが含まれるHTMLリソースのURL</param>
        /// <param name="navigateSceneName">遷移先のシーン名</param>
        /// <param name="keyQuest">一定条件を満たしたときに、自動的に達成になるクエストの情報</param>
        public Quest(int questId, bool isComplete, string asset, string navigateSceneName, KeyQuest keyQuest) {
            // Stores the arguments, with keyQuest kept as the same object reference.
            this.QuestId = questId;
            this.IsComplete = isComplete;
            this.Asset = asset;
            this.NavigateSceneName = navigateSceneName;
            this.KeyQuest = keyQuest;
        }

        #region プロパティ

        /// <summary>
        /// クエストに対応するID
        /// </summary>
        public int QuestId {
            get; set;
        }
        /// <summary>
        /// クリアしたかどうか
        /// </summary>
        public bool IsComplete {
            get; set;
        }
        /// <summary>
        /// クエストの説明などが含まれるHTMLリソースのURL
        /// </summary>
        public string Asset {
            get; set;
        }
        /// <summary>
        /// 遷移先のシーン名
        /// </summary>
        public string NavigateSceneName {
            get; set;
        }
        /// <summary>
        /// 一定条件を満たしたときに、自動的に達成になるクエストの情報
        /// </summary>
        public KeyQuest KeyQuest {
            // May be null. ToString then writes "key_quest":null instead of calling
            // KeyQuest.ToJson.
            get; set;
        }
        #endregion プロパティ

        #region ToJson

        public override string ToString()
        {
            // For example, a quest with only QuestId and IsComplete set yields null for asset,
            // navigate_scene_name and key_quest.
            var serializationPairs = new []
            {
                "\"quest_id\":" + QuestId.ToJson(),
                "\"is_complete\":" + IsComplete.ToJson(),
                "\"asset\":" + (Asset == null ? "null" : Asset.ToJson()),
                "\"navigate_scene_name\":" + (NavigateSceneName == null ? "null" : NavigateSceneName.ToJson()),
                "\"key_quest\":" + (KeyQuest == null ? "null" : KeyQuest.ToJson())
            };
            // Joins the five pairs with commas inside braces.
            return "{" + string.Join(",", serializationPairs) + "}";
        }

        #endregion ToJson

        #region LoadJson

        /// <summary>
        /// jsonDataからQuestのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">jsonデータ</param>
        /// <returns>作成したインスタンス</returns>
        public Quest LoadJson(LitJson.Solleren.JsonData json) {
            // Forwards to Parse for IJsonLoadable<Quest>. The receiver's own values are unused.
            return Parse(json);
        }

        /// <summary>
        /// jsonデータからQuestのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static Quest Parse(string json) {
            // Text becomes a JsonData tree first, then takes the tree overload.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// jsonオブジェクトからQuestのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="jsonData">jsonオブジェクト</param>
        /// <returns>作成したインスタンス</returns>
        public static Quest Parse(LitJson.Solleren.JsonData jsonData) {
            // The typed null tells Create to build a Quest.
            return jsonData.Create((Quest) null);
        }
        
        /// <summary>
        /// jsonデータからList&lt;Quest&gt;のインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static List<Quest> ParseList(string json) {
            // Parses the text and asks Create for a List<Quest>.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<Quest>) null);
        }
        #endregion LoadJson
    }
}
