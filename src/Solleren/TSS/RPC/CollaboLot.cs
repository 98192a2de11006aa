using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// collaboLot.
    /// </summary>
    public class CollaboLot : IJsonLoadable<CollaboLot>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// constructor.
        /// </summary>
        public CollaboLot() { }

        /// <summary>
        /// constructor.
        /// </summary>
        /// <param name="lotType">lot type</param>
        /// <param name="drawingCardCount">drawing card count</param>
        /// <param name="cost">cost</param>
        public CollaboLot(int lotType, int drawingCardCount, UserPoint cost)
        {
            // Copies the lot type as given.
            LotType = lotType;
            // Copies the card count as given.
            DrawingCardCount = drawingCardCount;
            // Stores the cost object as given, not a copy of it.
            Cost = cost;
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
        /// drawing card count.
        /// </summary>
        public int DrawingCardCount
        {
            // Written back under the key "drawing_card_count".
            get; set;
        }

        /// <summary>
        /// cost.
        /// </summary>
        public UserPoint Cost
        {
            // Written back under the key "cost" as a nested value, with no null check.
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // Three pairs in the order lot_type, drawing_card_count, cost.
            string[] list = new string[] {
                "\"lot_type\":" + LotType.ToJson(),
                "\"drawing_card_count\":" + DrawingCardCount.ToJson(),
                "\"cost\":" + Cost.ToJson()
            };
            // The braces wrap the joined pairs as one JSON object.
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public CollaboLot LoadJson(JsonData json)
        {
            // Returns a new instance from Parse. This object is left unchanged.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static CollaboLot Parse(string json)
        {
            // Reads the text into a JsonData tree, then hands it to the other overload.
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static CollaboLot Parse(JsonData jsonData)
        {
            // The library's Create helper builds the object from the JsonData tree.
            return jsonData.Create<CollaboLot>(null);
        }

        /// <summary>
        /// parse json to list
        /// </summary>
        public static List<CollaboLot> ParseList(string json)
        {
            // Expects the text to be a JSON array. The whole array is built into a list in one
            // call.
            return JsonMapper.ToObject(json).Create<List<CollaboLot>>(null);
        }
        #endregion
    }
}
