/*
 * Holds the id, name and integer X/Y coordinates of a profile's city, and converts them to and
 * from JSON. No property is nullable, and ToString tests none of them for null, so each key is
 * written from the current value. JSON input reaches an instance through Parse and the Create
 * extension on JsonData.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// プロフィール情報の都市情報です。
    /// </summary>
    public class ProfileVillageInfo : IJsonLoadable<ProfileVillageInfo>
    {



        /// <summary>
        /// Starts with the id and both coordinates at 0 and the name null.
        /// </summary>
        public ProfileVillageInfo() {
        }

        /// <param name="villageId">中心都市ID</param>
        /// <param name="villageName">中心都市名</param>
        /// <param name="villageX">都市座標のX（経度）</param>
        /// <param name="villageY">都市座標のY（緯度）</param>
        public ProfileVillageInfo(int villageId, string villageName, int villageX, int villageY) {
            // Copies the four arguments into the properties in the order id, name, X, Y.
            this.VillageId = villageId;
            this.VillageName = villageName;
            this.VillageX = villageX;
            this.VillageY = villageY;
        }

        #region プロパティ

        /// <summary>
        /// 中心都市ID
        /// </summary>
        public int VillageId {
            get; set;
        }
        /// <summary>
        /// 中心都市名
        /// </summary>
        public string VillageName {
            get; set;
        }
        /// <summary>
        /// 都市座標のX（経度）
        /// </summary>
        public int VillageX {
            // Stored as an int, so only whole-number coordinates can be held.
            get; set;
        }
        /// <summary>
        /// 都市座標のY（緯度）
        /// </summary>
        public int VillageY {
            get; set;
        }
        #endregion プロパティ

        #region ToJson

        public override string ToString()
        {
            // The keys are fixed literals in the order village_id, village_name, village_x,
            // village_y. They do not change if a property is renamed.
            var serializationPairs = new []
            {
                "\"village_id\":" + VillageId.ToJson(),
                "\"village_name\":" + VillageName.ToJson(),
                "\"village_x\":" + VillageX.ToJson(),
                "\"village_y\":" + VillageY.ToJson()
            };
            // Joins the four pairs with commas inside braces to form one JSON object.
            return "{" + string.Join(",", serializationPairs) + "}";
        }

        #endregion ToJson

        #region LoadJson

        /// <summary>
        /// jsonDataからProfileVillageInfoのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">jsonデータ</param>
        /// <returns>作成したインスタンス</returns>
        public ProfileVillageInfo LoadJson(LitJson.Solleren.JsonData json) {
            // Forwards to Parse for IJsonLoadable<ProfileVillageInfo> and ignores the receiver's
            // properties.
            return Parse(json);
        }

        /// <summary>
        /// jsonデータからProfileVillageInfoのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static ProfileVillageInfo Parse(string json) {
            // Turns the text into a JsonData tree, then reuses the tree overload.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// jsonオブジェクトからProfileVillageInfoのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="jsonData">jsonオブジェクト</param>
        /// <returns>作成したインスタンス</returns>
        public static ProfileVillageInfo Parse(LitJson.Solleren.JsonData jsonData) {
            // The typed null tells Create which type to produce.
            return jsonData.Create((ProfileVillageInfo) null);
        }
        
        /// <summary>
        /// jsonデータからList&lt;ProfileVillageInfo&gt;のインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static List<ProfileVillageInfo> ParseList(string json) {
            // Parses the text and requests a List<ProfileVillageInfo> from Create.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<ProfileVillageInfo>) null);
        }
        #endregion LoadJson
    }
}
