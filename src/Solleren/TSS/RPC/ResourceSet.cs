/*
 * Holds Money, Mana and Crystal amounts as ints and converts them to and from JSON. ToString
 * writes money, mana and crystal in that order, and loading goes through Parse and the Create
 * extension on JsonData.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// 資源
    /// </summary>
    public class ResourceSet : IJsonLoadable<ResourceSet>
    {



        /// <summary>
        /// All three amounts start at 0.
        /// </summary>
        public ResourceSet() {
        }

        /// <param name="money">Money量</param>
        /// <param name="mana">Mana量</param>
        /// <param name="crystal">Crystal量</param>
        public ResourceSet(int money, int mana, int crystal) {
            // No sign or range check, so negative amounts are stored as given.
            this.Money = money;
            this.Mana = mana;
            this.Crystal = crystal;
        }

        #region プロパティ

        /// <summary>
        /// Money量
        /// </summary>
        public int Money {
            get; set;
        }
        /// <summary>
        /// Mana量
        /// </summary>
        public int Mana {
            get; set;
        }
        /// <summary>
        /// Crystal量
        /// </summary>
        public int Crystal {
            get; set;
        }
        #endregion プロパティ

        #region ToJson

        public override string ToString()
        {
            // Three pairs, none nullable, each sent straight to ToJson.
            var serializationPairs = new []
            {
                "\"money\":" + Money.ToJson(),
                "\"mana\":" + Mana.ToJson(),
                "\"crystal\":" + Crystal.ToJson()
            };
            // Joins the pairs into a single JSON object.
            return "{" + string.Join(",", serializationPairs) + "}";
        }

        #endregion ToJson

        #region LoadJson

        /// <summary>
        /// jsonDataからResourceSetのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">jsonデータ</param>
        /// <returns>作成したインスタンス</returns>
        public ResourceSet LoadJson(LitJson.Solleren.JsonData json) {
            // Returns Parse(json) to satisfy IJsonLoadable<ResourceSet>. The receiver's amounts
            // are ignored.
            return Parse(json);
        }

        /// <summary>
        /// jsonデータからResourceSetのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static ResourceSet Parse(string json) {
            // Parses the text to JsonData, then uses the tree overload.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// jsonオブジェクトからResourceSetのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="jsonData">jsonオブジェクト</param>
        /// <returns>作成したインスタンス</returns>
        public static ResourceSet Parse(LitJson.Solleren.JsonData jsonData) {
            // The cast null carries only the ResourceSet type for Create.
            return jsonData.Create((ResourceSet) null);
        }
        
        /// <summary>
        /// jsonデータからList&lt;ResourceSet&gt;のインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static List<ResourceSet> ParseList(string json) {
            // Parses the text and requests a List<ResourceSet>.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<ResourceSet>) null);
        }
        #endregion LoadJson
    }
}
