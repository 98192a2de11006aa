/*
 * Pairs an item set id with its sales end date and converts both to and from JSON. The date stays
 * a string, and nothing here parses it or checks it against the yyyy/MM/dd form, so callers must
 * parse it before comparing dates. Loading passes through Parse and the Create extension.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// 常設ガチャ限定商品の情報です。
    /// </summary>
    public class ResidentLimitedItem : IJsonLoadable<ResidentLimitedItem>
    {



        /// <summary>
        /// Starts with ItemSetId 0 and EndSaleDate null.
        /// </summary>
        public ResidentLimitedItem() {
        }

        /// <param name="itemSetId">アイテムセットID</param>
        /// <param name="endSaleDate">販売終了日（「yyyy/MM/dd」形式）</param>
        public ResidentLimitedItem(int itemSetId, string endSaleDate) {
            // Stores the date text as given, with no format check.
            this.ItemSetId = itemSetId;
            this.EndSaleDate = endSaleDate;
        }

        #region プロパティ

        /// <summary>
        /// アイテムセットID
        /// </summary>
        public int ItemSetId {
            get; set;
        }
        /// <summary>
        /// 販売終了日（「yyyy/MM/dd」形式）
        /// </summary>
        public string EndSaleDate {
            // As a string it sorts by characters, not by calendar value.
            get; set;
        }
        #endregion プロパティ

        #region ToJson

        public override string ToString()
        {
            // Two pairs, and the date is written through ToJson as text.
            var serializationPairs = new []
            {
                "\"item_set_id\":" + ItemSetId.ToJson(),
                "\"end_sale_date\":" + EndSaleDate.ToJson()
            };
            // Wraps the comma-joined pairs in braces.
            return "{" + string.Join(",", serializationPairs) + "}";
        }

        #endregion ToJson

        #region LoadJson

        /// <summary>
        /// jsonDataからResidentLimitedItemのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">jsonデータ</param>
        /// <returns>作成したインスタンス</returns>
        public ResidentLimitedItem LoadJson(LitJson.Solleren.JsonData json) {
            // Forwards to Parse for IJsonLoadable<ResidentLimitedItem>. The receiver is unchanged.
            return Parse(json);
        }

        /// <summary>
        /// jsonデータからResidentLimitedItemのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static ResidentLimitedItem Parse(string json) {
            // Turns the text into a JsonData tree, then reuses the tree overload.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// jsonオブジェクトからResidentLimitedItemのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="jsonData">jsonオブジェクト</param>
        /// <returns>作成したインスタンス</returns>
        public static ResidentLimitedItem Parse(LitJson.Solleren.JsonData jsonData) {
            // The typed null tells Create what to build.
            return jsonData.Create((ResidentLimitedItem) null);
        }
        
        /// <summary>
        /// jsonデータからList&lt;ResidentLimitedItem&gt;のインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static List<ResidentLimitedItem> ParseList(string json) {
            // Asks Create for a List<ResidentLimitedItem>.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<ResidentLimitedItem>) null);
        }
        #endregion LoadJson
    }
}
