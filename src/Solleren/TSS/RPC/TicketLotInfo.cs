/*
 * Describes one lot entry: a group id, an image URL, a TicketLotType, a ticket value and a nested
 * Lot. Reading goes Parse(string), then JsonMapper.ToObject, then Parse(JsonData), then
 * JsonData.Create. ToString does the reverse and embeds the enum and the Lot through their own
 * ToJson calls.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TicketLotInfo : IJsonLoadable<TicketLotInfo>
    {
        public TicketLotInfo(){}
        
        public TicketLotInfo(int lotGroupId, string imageUrl, TicketLotType ticketLotType, int ticket, Lot lot)
        {
            LotGroupId = lotGroupId;
            ImageUrl = imageUrl;
            TicketLotType = ticketLotType;
            Ticket = ticket;
            Lot = lot;
        }

        /// <summary>
        /// タイプ: int
        /// </summary>
        public int LotGroupId { get; set; }
        /// <summary>
        /// タイプ: string
        /// </summary>
        public string ImageUrl { get; set; }
        /// <summary>
        /// タイプ: TicketLotType
        /// </summary>
        public TicketLotType TicketLotType { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int Ticket { get; set; }
        /// <summary>
        /// タイプ: Lot
        /// </summary>
        public Lot Lot { get; set; }

        public override string ToString()
        {
            // No field here is null-guarded. ImageUrl, TicketLotType and Lot go straight to
            // ToJson, so their form in the output when missing is whatever ToJson returns.
            var strs = new string[]
            {
                "\"lot_group_id\":" + LotGroupId.ToJson(),
                "\"image_url\":" + ImageUrl.ToJson(),
                "\"ticket_lot_type\":" + TicketLotType.ToJson(),
                "\"ticket\":" + Ticket.ToJson(),
                "\"lot\":" + Lot.ToJson()
            };
            return "{" + string.Join(",", strs) + "}";
        }

        /// <summary>
        /// Returns a new TicketLotInfo from Parse; the receiver keeps its own values.
        /// </summary>
        public TicketLotInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TicketLotInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TicketLotInfo Parse(JsonData jsonData)
        {
            return jsonData.Create<TicketLotInfo>();
        }

        public static System.Collections.Generic.List<TicketLotInfo> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<TicketLotInfo>>();
        }
    }
}
