/*
 * Carries a list of item id strings and a UserPoint, read from JSON and written back as JSON text.
 * Text goes through JsonMapper.ToObject into a JsonData tree, then Parse(JsonData) creates the
 * object via Create. LoadJson reuses that path, and ToString serializes both fields with a null
 * guard on each.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// ChargeCpTstoreFromUnsolvedResponse.
    /// </summary>
    public class ChargeCpTStoreFromUnsolvedResponse : IJsonLoadable<ChargeCpTStoreFromUnsolvedResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public ChargeCpTStoreFromUnsolvedResponse()
        {
        }

        #endregion

        #region PROPERTIES

        public List<string> ItemIdLst
        {
            get; set;
        }

        /// <summary>
        /// user point.
        /// </summary>
        public UserPoint UserPoint
        {
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // A null ItemIdLst or UserPoint is written as the literal null. Otherwise the list
            // becomes "[" plus each id's ToJson text joined by commas plus "]". For example, ids
            // "a" and "b" give [ToJson("a"),ToJson("b")], and an empty list gives [].
            string[] list = new string[]
            {
                "\"item_id_lst\":" + ((object)this.ItemIdLst == null ? "null" : "[" + string.Join(",", (from i in this.ItemIdLst select i.ToJson()).ToArray()) + "]")
                , "\"user_point\":" + ((object)this.UserPoint == null ? "null" : this.UserPoint.ToJson())
                , 

            };
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public ChargeCpTStoreFromUnsolvedResponse LoadJson(JsonData json)
        {
            // Hands json to the static Parse and returns its result; this instance is not filled
            // in.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static ChargeCpTStoreFromUnsolvedResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static ChargeCpTStoreFromUnsolvedResponse Parse(JsonData jsonData)
        {
            return jsonData.Create<ChargeCpTStoreFromUnsolvedResponse>(null);
        }

        #endregion
    }
}
