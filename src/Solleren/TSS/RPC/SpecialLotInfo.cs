using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// 特別ガチャ情報
    /// One special lot of the lot list, with its remaining draw counts and the lot to draw.
    /// </summary>
    public class SpecialLotInfo : IJsonLoadable<SpecialLotInfo>
    {
        public SpecialLotInfo()
        {
        }

        public SpecialLotInfo(int lotGroupId, string imageUrl, int drawingCardCount, int? drawableLimitCount, int? drawableMaxCount, Lot lot)
        {
            this.LotGroupId = lotGroupId;
            this.ImageUrl = imageUrl;
            this.DrawingCardCount = drawingCardCount;
            this.DrawableLimitCount = drawableLimitCount;
            this.DrawableMaxCount = drawableMaxCount;
            this.Lot = lot;
        }

        #region Json属性

        /// <summary>lot_group_id</summary>
        public int LotGroupId { get; set; }
        /// <summary>image_url</summary>
        public string ImageUrl { get; set; }
        /// <summary>drawing_card_count</summary>
        public int DrawingCardCount { get; set; }
        /// <summary>drawable_limit_count (null when the key is absent)</summary>
        public int? DrawableLimitCount { get; set; }
        /// <summary>drawable_max_count (null when the key is absent)</summary>
        public int? DrawableMaxCount { get; set; }
        /// <summary>lot</summary>
        public Lot Lot { get; set; }

        #endregion

        /// <summary>
        /// Writes the instance as a JSON object with the same snake_case keys that the loader in
        /// JsonExtensions reads, so ToJson and ToJsonData round-trip through it.
        /// </summary>
        public override string ToString()
        {
            var dictionary = new[] {
                "\"lot_group_id\":" + JsonExtensions.ToJson(LotGroupId),
                "\"image_url\":" + JsonExtensions.ToJson(ImageUrl),
                "\"drawing_card_count\":" + JsonExtensions.ToJson(DrawingCardCount),
                "\"drawable_limit_count\":" + JsonExtensions.ToJson(DrawableLimitCount),
                "\"drawable_max_count\":" + JsonExtensions.ToJson(DrawableMaxCount),
                "\"lot\":" + JsonExtensions.ToJson(Lot),
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        public SpecialLotInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static SpecialLotInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static SpecialLotInfo Parse(JsonData jsonData)
        {
            return jsonData.Create((SpecialLotInfo)null);
        }

        public static List<SpecialLotInfo> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<SpecialLotInfo>)null);
        }
    }
}
