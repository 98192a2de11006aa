/*
 * Represents one push notification setting (an id, a name, a description and a receive flag) and
 * serializes it to JSON or rebuilds it from JSON. Notify is a plain bool, so this type holds no
 * third, unknown state for a setting. ToString writes four pairs, and loading passes through Parse
 * and the Create extension.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// プッシュ通知設定
    /// </summary>
    public class PushNotification : IJsonLoadable<PushNotification>
    {



        /// <summary>
        /// New instances start with Id 0, both strings null and Notify false.
        /// </summary>
        public PushNotification() {
        }

        /// <param name="id">設定ID</param>
        /// <param name="name">名称</param>
        /// <param name="description">説明</param>
        /// <param name="notify">受信する</param>
        public PushNotification(int id, string name, string description, bool notify) {
            // Assigns the four arguments to the properties of the same name.
            this.Id = id;
            this.Name = name;
            this.Description = description;
            this.Notify = notify;
        }

        #region プロパティ

        /// <summary>
        /// 設定ID
        /// </summary>
        public int Id {
            get; set;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name {
            get; set;
        }
        /// <summary>
        /// 説明
        /// </summary>
        public string Description {
            get; set;
        }
        /// <summary>
        /// 受信する
        /// </summary>
        public bool Notify {
            // Non-nullable, so a default instance reads as "do not receive".
            get; set;
        }
        #endregion プロパティ

        #region ToJson

        public override string ToString()
        {
            // Pairs for id, name, description and notify, in that order. None of them is
            // null-tested before ToJson.
            var serializationPairs = new []
            {
                "\"id\":" + Id.ToJson(),
                "\"name\":" + Name.ToJson(),
                "\"description\":" + Description.ToJson(),
                "\"notify\":" + Notify.ToJson()
            };
            // Comma-joins the pairs inside braces.
            return "{" + string.Join(",", serializationPairs) + "}";
        }

        #endregion ToJson

        #region LoadJson

        /// <summary>
        /// jsonDataからPushNotificationのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">jsonデータ</param>
        /// <returns>作成したインスタンス</returns>
        public PushNotification LoadJson(LitJson.Solleren.JsonData json) {
            // Satisfies IJsonLoadable<PushNotification> by returning Parse(json). It does not fill
            // the receiver.
            return Parse(json);
        }

        /// <summary>
        /// jsonデータからPushNotificationのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static PushNotification Parse(string json) {
            // Parses the text to a JsonData tree, then defers to the tree overload.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// jsonオブジェクトからPushNotificationのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="jsonData">jsonオブジェクト</param>
        /// <returns>作成したインスタンス</returns>
        public static PushNotification Parse(LitJson.Solleren.JsonData jsonData) {
            // The null carries only the PushNotification type for Create.
            return jsonData.Create((PushNotification) null);
        }
        
        /// <summary>
        /// jsonデータからList&lt;PushNotification&gt;のインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static List<PushNotification> ParseList(string json) {
            // Parses the text and asks Create for a List<PushNotification>.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<PushNotification>) null);
        }
        #endregion LoadJson
    }
}
