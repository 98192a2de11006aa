using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// チャンスガチャ情報
    /// The chance lot: its gauge, the lot groups it boosts and the card drawn last.
    /// </summary>
    public class ChanceLotInfo : IJsonLoadable<ChanceLotInfo>
    {
        public ChanceLotInfo()
        {
        }

        public ChanceLotInfo(int lotGroupId, List<int> targetLotGroupId, int chanceGauge, ChanceGaugeIncrease? chanceGaugeIncrease, DrawnLotCard drawnCard, Lot lot)
        {
            this.LotGroupId = lotGroupId;
            this.TargetLotGroupId = targetLotGroupId;
            this.ChanceGauge = chanceGauge;
            this.ChanceGaugeIncrease = chanceGaugeIncrease;
            this.DrawnCard = drawnCard;
            this.Lot = lot;
        }

        #region Json属性

        /// <summary>lot_group_id</summary>
        public int LotGroupId { get; set; }
        /// <summary>target_lot_group_id</summary>
        public List<int> TargetLotGroupId { get; set; }
        /// <summary>chance_gauge</summary>
        public int ChanceGauge { get; set; }
        /// <summary>chance_gauge_increase (null when the key is absent)</summary>
        public ChanceGaugeIncrease? ChanceGaugeIncrease { get; set; }
        /// <summary>drawn_card (null when the key is absent)</summary>
        public DrawnLotCard DrawnCard { get; set; }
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
                "\"target_lot_group_id\":" + (TargetLotGroupId == null ? "null" : "[" + string.Join(",", TargetLotGroupId.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"chance_gauge\":" + JsonExtensions.ToJson(ChanceGauge),
                "\"chance_gauge_increase\":" + JsonExtensions.ToJson(ChanceGaugeIncrease),
                "\"drawn_card\":" + JsonExtensions.ToJson(DrawnCard),
                "\"lot\":" + JsonExtensions.ToJson(Lot),
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        public ChanceLotInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static ChanceLotInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static ChanceLotInfo Parse(JsonData jsonData)
        {
            return jsonData.Create((ChanceLotInfo)null);
        }

        public static List<ChanceLotInfo> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<ChanceLotInfo>)null);
        }
    }
}
