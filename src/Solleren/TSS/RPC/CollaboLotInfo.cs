using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// collaboLotInfo.
    /// </summary>
    public class CollaboLotInfo : IJsonLoadable<CollaboLotInfo>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// constructor.
        /// </summary>
        public CollaboLotInfo() { }

        /// <summary>
        /// constructor.
        /// </summary>
        /// <param name="collaboLot">cp collabolot.</param>
        /// <param name="reamCollaboLot">ream collabolot.</param>
        /// <param name="pointCollaboLot">point collabolot.</param>
        /// <param name="imageUrlCp">imageurlcp</param>
        /// <param name="imageUrlPoint">imageurlpoint</param>
        /// <param name="pointCollaboLotPrice">pointcollabolotprice</param>
        public CollaboLotInfo(CollaboLot collaboLot, CollaboLot reamCollaboLot, CollaboLot pointCollaboLot, string imageUrlCp, string imageUrlPoint, int pointCollaboLotPrice)
        {
            // "this." is needed here because the property has the same name as its type,
            // CollaboLot.
            this.CollaboLot = collaboLot;
            // Stores the reference as given, not a copy.
            ReamCollaboLot = reamCollaboLot;
            // Stores the reference as given, not a copy.
            PointCollaboLot = pointCollaboLot;
            // Stores the string as given.
            ImageUrlCp = imageUrlCp;
            // Stores the string as given.
            ImageUrlPoint = imageUrlPoint;
            // Stores the price as given.
            PointCollaboLotPrice = pointCollaboLotPrice;
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// cp collabolot.
        /// </summary>
        public CollaboLot CollaboLot
        {
            // Written back under the key "collabo_lot" as a nested object.
            get; set;
        }

        /// <summary>
        /// ream collabolot.
        /// </summary>
        public CollaboLot ReamCollaboLot
        {
            // Written back under the key "ream_collabo_lot".
            get; set;
        }
        /// <summary>
        /// point collabolot.
        /// </summary>
        public CollaboLot PointCollaboLot
        {
            // Written back under the key "point_collabo_lot".
            get; set;
        }

        /// <summary>
        /// imageurlcp.
        /// </summary>
        public string ImageUrlCp
        {
            // Written back under the key "image_url_cp".
            get; set;
        }

        /// <summary>
        /// imageurlpoint.
        /// </summary>
        public string ImageUrlPoint
        {
            // Written back under the key "image_url_point".
            get; set;
        }

        /// <summary>
        /// pointcollabolotprice.
        /// </summary>
        public int PointCollaboLotPrice
        {
            // Written back under the key "point_collabo_lot_price". It is always a number.
            get; set;
        }
        #endregion
        #region METHODS

        public override string ToString()
        {
            // The six pairs are written in a fixed order. The three nested lots get no null check.
            // The comma after the last entry adds no element.
            string[] list = new string[] {
                "\"collabo_lot\":" + CollaboLot.ToJson(),
                "\"ream_collabo_lot\":" + ReamCollaboLot.ToJson(),
                "\"point_collabo_lot\":" + PointCollaboLot.ToJson(),
                "\"image_url_cp\":" + ImageUrlCp.ToJson(),
                "\"image_url_point\":" + ImageUrlPoint.ToJson(),
                "\"point_collabo_lot_price\":" + PointCollaboLotPrice.ToJson(),
            };
            // The braces wrap the joined pairs as one JSON object.
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public CollaboLotInfo LoadJson(JsonData json)
        {
            // Returns a new instance from Parse. This object is left unchanged.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static CollaboLotInfo Parse(string json)
        {
            // Reads the text into a JsonData tree, then hands it to the other overload.
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static CollaboLotInfo Parse(JsonData jsonData)
        {
            // The library's Create helper builds the object from the JsonData tree.
            return jsonData.Create<CollaboLotInfo>(null);
        }

        /// <summary>
        /// parse json to list
        /// </summary>
        public static List<CollaboLotInfo> ParseList(string json)
        {
            // Expects the text to be a JSON array. The whole array is built into a list in one
            // call.
            return JsonMapper.ToObject(json).Create<List<CollaboLotInfo>>(null);
        }
        #endregion
    }
}
