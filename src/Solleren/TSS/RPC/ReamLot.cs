/*
 * Holds one lot's figures and converts them to and from JSON: the lot type, an optional ticket
 * count, the cards drawn, an optional draw limit, a UserPoint cost and the tickets needed. Ticket
 * and DrawableLimitCount are nullable and become null in the output when unset. The cost is
 * written through its own ToJson as a nested value. Loading uses Parse and the Create extension on
 * JsonData.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// ReamLot
    /// </summary>
    public class ReamLot : IJsonLoadable<ReamLot>
    {



        /// <summary>
        /// Ints start at 0, both nullables start empty and Cost starts null.
        /// </summary>
        public ReamLot() {
        }

        /// <param name="lotType">ガチャの種別ID</param>
        /// <param name="ticket">保持をしているチケットの数</param>
        /// <param name="drawingCardCount">カード排出数</param>
        /// <param name="drawableLimitCount">排出可能権利の上限</param>
        /// <param name="cost">支払い額</param>
        /// <param name="needTicket">排出に必要なチケットの数</param>
        public ReamLot(int lotType, int? ticket, int drawingCardCount, int? drawableLimitCount, UserPoint cost, int needTicket) {
            // Assigns every argument. The cost object is kept by reference, not copied.
            this.LotType = lotType;
            this.Ticket = ticket;
            this.DrawingCardCount = drawingCardCount;
            this.DrawableLimitCount = drawableLimitCount;
            this.Cost = cost;
            this.NeedTicket = needTicket;
        }

        #region プロパティ

        /// <summary>
        /// ガチャの種別ID
        /// </summary>
        public int LotType {
            get; set;
        }
        /// <summary>
        /// 保持をしているチケットの数
        /// </summary>
        public int? Ticket {
            // A missing count stays distinct from holding 0 tickets, and ToString writes the first
            // as null.
            get; set;
        }
        /// <summary>
        /// カード排出数
        /// </summary>
        public int DrawingCardCount {
            get; set;
        }
        /// <summary>
        /// 排出可能権利の上限
        /// </summary>
        public int? DrawableLimitCount {
            // Written as null when unset, in the same way as Ticket.
            get; set;
        }
        /// <summary>
        /// 支払い額
        /// </summary>
        public UserPoint Cost {
            get; set;
        }
        /// <summary>
        /// 排出に必要なチケットの数
        /// </summary>
        public int NeedTicket {
            get; set;
        }
        #endregion プロパティ

        #region ToJson

        public override string ToString()
        {
            // For example, with Ticket unset and DrawableLimitCount set to 5, the pairs include
            // "ticket":null and drawable_limit_count followed by ToJson of 5.
            var serializationPairs = new []
            {
                "\"lot_type\":" + LotType.ToJson(),
                "\"ticket\":" + (Ticket.HasValue ? Ticket.ToJson() : "null"),
                "\"drawing_card_count\":" + DrawingCardCount.ToJson(),
                "\"drawable_limit_count\":" + (DrawableLimitCount.HasValue ? DrawableLimitCount.ToJson() : "null"),
                "\"cost\":" + Cost.ToJson(),
                "\"need_ticket\":" + NeedTicket.ToJson()
            };
            // Joins the six pairs in declaration order inside braces.
            return "{" + string.Join(",", serializationPairs) + "}";
        }

        #endregion ToJson

        #region LoadJson

        /// <summary>
        /// jsonDataからReamLotのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">jsonデータ</param>
        /// <returns>作成したインスタンス</returns>
        public ReamLot LoadJson(LitJson.Solleren.JsonData json) {
            // Returns Parse(json) for IJsonLoadable<ReamLot>. The receiver is neither read nor
            // changed.
            return Parse(json);
        }

        /// <summary>
        /// jsonデータからReamLotのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static ReamLot Parse(string json) {
            // Parses text to a JsonData tree, then defers to the tree overload.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// jsonオブジェクトからReamLotのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="jsonData">jsonオブジェクト</param>
        /// <returns>作成したインスタンス</returns>
        public static ReamLot Parse(LitJson.Solleren.JsonData jsonData) {
            // The cast null only tells Create to build a ReamLot.
            return jsonData.Create((ReamLot) null);
        }
        
        /// <summary>
        /// jsonデータからList&lt;ReamLot&gt;のインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static List<ReamLot> ParseList(string json) {
            // Asks Create for a List<ReamLot> from the parsed text.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<ReamLot>) null);
        }
        #endregion LoadJson
    }
}
