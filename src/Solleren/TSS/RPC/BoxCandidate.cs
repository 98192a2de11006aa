using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// Box candidates.
    /// </summary>
    public class BoxCandidate : IJsonLoadable<BoxCandidate>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// constructor.
        /// </summary>
        public BoxCandidate()
        {
        }

        /// <summary>
        /// Builds a candidate directly from its two fields, without JSON.
        /// </summary>
        public BoxCandidate(int lotType, bool remove)
        {
            LotType = lotType;
            Remove = remove;
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// lot type.
        /// </summary>
        public int LotType
        {
            // Written back under the key "lot_type".
            get; set;
        }

        /// <summary>
        /// remove box flag.
        /// </summary>
        public bool Remove
        {
            // Written back under the key "remove". It always writes true or false.
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // Two pairs in the order lot_type, remove. There is no trailing comma, so the array
            // holds exactly two entries.
            string[] list = new string[] {
                "\"lot_type\":" + LotType.ToJson(),
                "\"remove\":" + Remove.ToJson()
            };
            // The braces wrap the joined pairs as one JSON object.
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public BoxCandidate LoadJson(JsonData json)
        {
            // Returns a new instance from Parse. This object is left unchanged.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static BoxCandidate Parse(string json)
        {
            // Reads the text into a JsonData tree, then hands it to the other overload.
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static BoxCandidate Parse(JsonData jsonData)
        {
            // The library's Create helper builds the object from the JsonData tree.
            return jsonData.Create<BoxCandidate>(null);
        }

        /// <summary>
        /// parse json to list
        /// </summary>
        public static List<BoxCandidate> ParseList(string json)
        {
            // Expects the text to be a JSON array. The whole array is built into a list in one
            // call.
            return JsonMapper.ToObject(json).Create<List<BoxCandidate>>(null);
        }

        #endregion
    }
}
