/*
 * Holds one lot group's data as sent by the server: ticket-return settings and lot lists, with one
 * set of properties for a single draw and a parallel set for the continuous draw. GetLot and
 * GetContinueLot each pick one Lot from those lists, either by price type or as the first lot
 * whose IsRemain is true. Parse and ParseList build instances from JSON text or JsonData through
 * JsonExtensions.Create. ToString writes the properties back out as snake_case JSON-style text.
 */
using Solleren.TSS.Models;
using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    public class GoldLotInfo : IJsonLoadable<GoldLotInfo>
    {
        /// <summary>
        /// Leaves every property at its default, with both lot lists null, so GetLot and
        /// GetContinueLot return null until the lists are set.
        /// </summary>
        public GoldLotInfo()
        {
        }

        public GoldLotInfo(
        int lotGroupId
        , string imageUrl
        , int goldTicket
        , TicketLotType ticketLotType
        , int lowCostLimitCount
        , List<Lot> lot
        , int continueGoldTicket
        , TicketLotType continueTicketLotType
        , int continueLowCostLimitCount
        , List<Lot> continueLot
        )
        {
            LotGroupId = lotGroupId;
            ImageUrl = imageUrl;
            GoldTicket = goldTicket;
            TicketLotType = ticketLotType;
            LowCostLimitCount = lowCostLimitCount;
            Lot = lot;
            ContinueGoldTicket = continueGoldTicket;
            ContinueTicketLotType = continueTicketLotType;
            ContinueLowCostLimitCount = continueLowCostLimitCount;
            ContinueLot = continueLot;
        }

        /// <summary>
        /// Scans Lot in order and returns the first match, so list order decides ties. With a price
        /// type, a lot matches on LotPriceType alone and IsRemain is ignored; without one, the
        /// first lot whose IsRemain is true wins. Null entries are skipped, and a null list or no
        /// match gives null. Example: for [null, A(type X, not remaining), B(type Y, remaining)],
        /// GetLot() returns B and GetLot(X) returns A.
        /// </summary>
        public Lot GetLot(LotPriceType? lotPriceType = null)
        {
            if (this.Lot != null)
            {
                for (int i = 0; i < Lot.Count; ++i)
                {
                    if (Lot[i] != null)
                    {
                        if (lotPriceType != null)
                        {
                            if (Lot[i].LotPriceType == lotPriceType.Value)
                            {
                                return Lot[i];
                            }
                        }
                        else if (Lot[i].IsRemain)
                        {
                            return Lot[i];
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the same search as GetLot over ContinueLot instead, so the two lists are looked up
        /// independently under identical rules.
        /// </summary>
        public Lot GetContinueLot(LotPriceType? lotPriceType = null)
        {
            if (this.ContinueLot != null)
            {
                for (int i = 0; i < ContinueLot.Count; ++i)
                {
                    if (ContinueLot[i] != null)
                    {
                        if (lotPriceType != null)
                        {
                            if (ContinueLot[i].LotPriceType == lotPriceType.Value)
                            {
                                return ContinueLot[i];
                            }
                        }
                        else if (ContinueLot[i].IsRemain)
                        {
                            return ContinueLot[i];
                        }
                    }
                }
            }
            return null;
        }

        
        ///抽選グループID(一週間毎に巡回)
        public int LotGroupId { get; set; }
        
        
        ///抽選UIアイコン画像URL(動的読込用)
        public string ImageUrl { get; set; }
        
        
        ///抽選チケットで返される課金通貨数
        public int GoldTicket { get; set; }
        
        
        ///課金通貨数返却を伴う抽選種別
        public TicketLotType TicketLotType { get; set; }
        
        
        ///課金通貨を伴う抽選(特効を除く)の開封上限枚数(14日に1回リセット)
        public int LowCostLimitCount { get; set; }
        
        
        ///抽選情報
        public List<Lot> Lot { get; set; }
        
        
        ///連続抽選時、抽選結果がハズレの場合に返却されるチケット枚数
        public int ContinueGoldTicket { get; set; }
        
        
        ///課金通貨数返却を伴う抽選種別(連続時)
        public TicketLotType ContinueTicketLotType { get; set; }
        
        
        ///課金通貨未消費時の開封上限枚数(14日に1回リセット)(連続時)
        public int ContinueLowCostLimitCount { get; set; }
        
        
        ///抽選情報(連続時)
        public List<Lot> ContinueLot { get; set; }
        
        public override string ToString()
        {
            // Each entry pairs one key with its JSON value. Each lot list is written as an array
            // by serializing every element and joining them with commas, so an empty list becomes
            // [].
            string[] members = new string[]
            {
                "\"lot_group_id\":" + JsonExtensions.ToJson(LotGroupId),
                "\"image_url\":" + JsonExtensions.ToJson(ImageUrl),
                "\"gold_ticket\":" + JsonExtensions.ToJson(GoldTicket),
                "\"ticket_lot_type\":" + JsonExtensions.ToJson(TicketLotType),
                "\"low_cost_limit_count\":" + JsonExtensions.ToJson(LowCostLimitCount),
                "\"lot\":[" + string.Join(",", Lot.Select((i) => { return JsonExtensions.ToJson(i); }).ToArray()) + "]",
                "\"continue_gold_ticket\":" + JsonExtensions.ToJson(ContinueGoldTicket),
                "\"continue_ticket_lot_type\":" + JsonExtensions.ToJson(ContinueTicketLotType),
                "\"continue_low_cost_limit_count\":" + JsonExtensions.ToJson(ContinueLowCostLimitCount),
                "\"continue_lot\":[" + string.Join(",", ContinueLot.Select((i) => { return JsonExtensions.ToJson(i); }).ToArray()) + "]",
            };
            return "{" + string.Join(",", members) + "}";
        }

        /// <summary>
        /// Does not fill this instance; it returns a new object built by the static Parse.
        /// </summary>
        public GoldLotInfo LoadJson(JsonData json)
        {
            return GoldLotInfo.Parse(json);
        }

        public static GoldLotInfo Parse(string json)
        {
            // The text is first parsed into a JsonData tree and then handed to the JsonData
            // overload.
            return GoldLotInfo.Parse(JsonMapper.ToObject(json));
        }

        public static GoldLotInfo Parse(JsonData jsonData)
        {
            // The typed null tells JsonExtensions.Create which type to build from the data.
            return JsonExtensions.Create(jsonData, (GoldLotInfo)null);
        }

        public static List<GoldLotInfo> ParseList(string json)
        {
            // Expects the text to describe a list; the typed null selects List<GoldLotInfo> as the
            // result type.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<GoldLotInfo>)null);
        }
    }
}
