/*
 * Carries a numeric Status, Detail and Message strings and a UserPoint, and converts them between
 * JSON and object form. Parse(string) turns text into a JsonData tree with JsonMapper.ToObject and
 * passes it to Parse(JsonData), which builds the object through Create with a null argument.
 * LoadJson goes the same way, and ToString writes the four fields back out as one JSON object.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// charge cp response.
    /// </summary>
    public class ChargeCpTStoreResponse : IJsonLoadable<ChargeCpTStoreResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public ChargeCpTStoreResponse()
        {
        }

        #endregion

        #region PROPERTIES

        public int Status
        {
            get; set;
        }

        public string Detail
        {
            get; set;
        }

        public string Message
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
            // C# allows the trailing comma after the last entry, and it adds no element. The array
            // therefore holds exactly four key/value pieces, and the joined text has no stray
            // comma before the closing brace.
            string[] list = new string[]
            {
                "\"status\":" + this.Status.ToJson()
                , "\"detail\":" + this.Detail.ToJson()
                , "\"message\":" + this.Message.ToJson()
                , "\"user_point\":" + this.UserPoint.ToJson()
                , 

            };
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public ChargeCpTStoreResponse LoadJson(JsonData json)
        {
            // Returns a new object built from json; the instance it is called on keeps its own
            // values.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static ChargeCpTStoreResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static ChargeCpTStoreResponse Parse(JsonData jsonData)
        {
            return jsonData.Create<ChargeCpTStoreResponse>(null);
        }

        #endregion
    }
}
