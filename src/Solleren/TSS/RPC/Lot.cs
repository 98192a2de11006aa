/*
 * A data record for one draw slot: its id, price, price type, how many draws remain, and the
 * reasons a draw is blocked. Text is read with JsonMapper.ToObject, and the resulting JsonData is
 * handed to Create<Lot>. ToString writes the same fields back as a JSON object with snake_case
 * keys. IsRemain is derived from two of the fields.
 */
using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Solleren.TSS.RPC
{
    public class Lot : IJsonLoadable<Lot>
    {
        public Lot() { }

        public Lot(int lotId, int price, LotPriceType lotPriceType, int continueDrawableMaxCount, List<CanNotDrawReason?> canNotDrawReason)
        {
            LotId = lotId;
            Price = price;
            LotPriceType = lotPriceType;
            ContinueDrawableMaxCount = continueDrawableMaxCount;
            CanNotDrawReason = canNotDrawReason;
        }

        /// <summary>
        /// ガチャ枠に対して残りの引ける回数が1以上か、引けない理由が存在している場合に、trueを返す。
        /// </summary>
        public bool IsRemain { get { return ContinueDrawableMaxCount > 0 || CanNotDrawReason != null; } }

        public int LotId { get; set; }
        public int Price { get; set; }
        public LotPriceType LotPriceType { get; set; }
        public int ContinueDrawableMaxCount { get; set; }
        public List<CanNotDrawReason?> CanNotDrawReason { get; set; }

        public override string ToString()
        {
            // CanNotDrawReason becomes the literal null when it is unset; otherwise each nullable
            // element is passed to ToJson and the results are joined into an array.
            String[] formattedValues =
            {
                "\"lot_id\":" + JsonExtensions.ToJson(LotId),
                "\"price\":" + JsonExtensions.ToJson(Price),
                "\"lot_price_type\":" + JsonExtensions.ToJson(LotPriceType),
                "\"continue_drawable_max_count\":" + JsonExtensions.ToJson(ContinueDrawableMaxCount),
                "\"can_not_draw_reason\":" + (CanNotDrawReason == null ? "null" : "[" + string.Join(",", CanNotDrawReason.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]")
            };
            return "{" + string.Join(",", formattedValues) + "}";
        }

        /// <summary>
        /// Does not fill this instance; it returns whatever Parse builds from the given data, which
        /// is how the IJsonLoadable contract is met.
        /// </summary>
        public Lot LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static Lot Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static Lot Parse(JsonData jsonData)
        {
            return jsonData.Create<Lot>();
        }

        /// <summary>
        /// Expects the top-level JSON value to be an array of lot objects.
        /// </summary>
        public static List<Lot> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<List<Lot>>();
        }

    }
}
