/*
 * Holds one response with many scalar, optional and list values, read from a JsonData tree and
 * written back as JSON text. Parsing runs from Parse(string) to Parse(JsonData), which calls
 * JsonExtensions.Create. LoadJson reuses that static Parse and leaves the instance it is called on
 * untouched. ToString emits the properties in declaration order as one JSON object.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;

using Solleren.TSS;
using Solleren.TSS.RPC;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    public class GetDuelResponse : IJsonLoadable<GetDuelResponse> {

        public Int32 Grade { get; set; }
        public Int32 Point { get; set; }
        public Int32 Rank { get; set; }
        /// <summary>
        /// This is Nullable, so ToString can write null here instead of a number; an unset grade
        /// and a grade of 0 print differently.
        /// </summary>
        public Nullable<Int32> RewardGrade { get; set; }
        public List<RewardItem> Reward { get; set; }
        public string Message { get; set; }
        public Int32 RecordWin { get; set; }
        public Int32 RecordLose { get; set; }
        public string NextDuelTime { get; set; }
        public DuelDeck DuelDeck { get; set; }
        public Boolean CanEntry { get; set; }
        public Boolean LeagueDuelVisible { get; set; }
        public LeagueDuel LeagueDuel { get; set; }
        public ChainDuel ChainDuel { get; set; }
        public string PermitDissolveTime { get; set; }
        public string LimitDissolveTime { get; set; }
        public Int32 MaxCost { get; set; }
        /// <summary>
        /// This works like RewardGrade: with no value the key is written as null, and otherwise the
        /// Rarity value goes through ToJson.
        /// </summary>
        public Nullable<Rarity> MaxRarity { get; set; }
        public List<string> NotificationMessage { get; set; }
        public List<DuelReport> DuelReport { get; set; }
        public Boolean IsLimitedtimeDuelNoticePageConfirmed { get; set; }
        public List<CardRarityCollaboPointBonus> CardRarityCollaboPointBonusList { get; set; }

        public override string ToString() {
            // Int32 and Boolean fields always have a value and are written directly. The fields
            // wrapped in a null or HasValue test print the literal null when unset, so an unset
            // Message gives "message":null. Lists print as bracketed, comma-joined item JSON.
            var elements = new []{
                "\"grade\":" + Grade.ToJson(),
                "\"point\":" + Point.ToJson(),
                "\"rank\":" + Rank.ToJson(),
                "\"reward_grade\":" + (RewardGrade.HasValue ? RewardGrade.ToJson() : "null"),
                "\"reward\":" + (Reward == null ? "null" : "[" + string.Join(",", Reward.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"message\":" + (Message == null ? "null" : Message.ToJson()),
                "\"record_win\":" + RecordWin.ToJson(),
                "\"record_lose\":" + RecordLose.ToJson(),
                "\"next_duel_time\":" + NextDuelTime.ToJson(),
                "\"duel_deck\":" + DuelDeck.ToJson(),
                "\"can_entry\":" + CanEntry.ToJson(),
                "\"league_duel_visible\":" + LeagueDuelVisible.ToJson(),
                "\"league_duel\":" + (LeagueDuel == null ? "null" : LeagueDuel.ToJson()),
                "\"chain_duel\":" + (ChainDuel == null ? "null" : ChainDuel.ToJson()),
                "\"permit_dissolve_time\":" + PermitDissolveTime.ToJson(),
                "\"limit_dissolve_time\":" + LimitDissolveTime.ToJson(),
                "\"max_cost\":" + MaxCost.ToJson(),
                "\"max_rarity\":" + (MaxRarity.HasValue ? MaxRarity.ToJson() : "null"),
                "\"notification_message\":" + (NotificationMessage == null ? "null" : "[" + string.Join(",", NotificationMessage.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"duel_report\":" + (DuelReport == null ? "null" : "[" + string.Join(",", DuelReport.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"is_limitedtime_duel_notice_page_confirmed\":" + IsLimitedtimeDuelNoticePageConfirmed.ToJson(),
                "\"card_rarity_collabo_point_bonus_list\":" + (CardRarityCollaboPointBonusList == null ? "null" : "[" + string.Join(",", CardRarityCollaboPointBonusList.Select(i => i.ToJson()).ToArray()) + "]")
            };
            
            // The 22 fragments are joined by 21 commas into a single line, with no whitespace
            // added.
            return "{" + string.Join(",", elements) + "}";
        }

        public GetDuelResponse LoadJson(JsonData json) {
            return GetDuelResponse.Parse(json);
        }

        public static GetDuelResponse Parse(string json) {
            return GetDuelResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// Create receives the tree and a null typed as GetDuelResponse, and the method returns
        /// whatever Create builds from them.
        /// </summary>
        public static GetDuelResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (GetDuelResponse)null);
        }

    }

}
