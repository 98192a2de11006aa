/*
 * Holds the result of one duel: the outcome, both sides, rank points before and after, rewards and
 * messages, read from and written to JSON with snake_case keys. The first constructor fills the
 * full set of duel fields. The second builds a lighter report from a chain duel's rating change
 * and leaves Own, Opponent, Reward and the other messages null. IsLastReport, chainDuelReport and
 * SharedMessage live only in memory, because ToString does not write them.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
        public class DuelReport : IJsonLoadable<DuelReport>
        {
                public DuelReport() {
                }

                /// <summary>
                /// Assigns every JSON-backed property from its argument as given.
                /// </summary>
                public DuelReport(int duelId, string date, bool isVictory, string title, DuelUser own, DuelUser opponent, int beforeRankPoint,
                                  int afterRankPoint, string presentMessage, bool? isRankUpOrDown, System.Collections.Generic.List<RewardItem> reward, string adviceMessage, string goddessMessage, LeagueDuelReport leagueDuelReport) {
                        DuelId = duelId;
                        Date = date;
                        IsVictory = isVictory;
                        Title = title;
                        Own = own;
                        Opponent = opponent;
                        BeforeRankPoint = beforeRankPoint;
                        AfterRankPoint = afterRankPoint;
                        PresentMessage = presentMessage;
                        IsRankUpOrDown = isRankUpOrDown;
                        Reward = reward;
                        AdviceMessage = adviceMessage;
                        GoddessMessage = goddessMessage;
                        LeagueDuelReport = leagueDuelReport;
                }

                /// <summary>
                /// A chain duel's report as a duel report: the ratings before and after stand as the
                /// rank points.
                /// </summary>
                public DuelReport(int duelId, string date, bool isVictory, string title, string presentMessage, string sharedMessage, int ratingFrom, int ratingTo) {
                        DuelId = duelId;
                        Date = date;
                        IsVictory = isVictory;
                        Title = title;
                        PresentMessage = presentMessage;
                        SharedMessage = sharedMessage;
                        BeforeRankPoint = ratingFrom;
                        AfterRankPoint = ratingTo;
                }

                /// <summary>
                /// Set by callers after construction; none of these three is written by ToString.
                /// </summary>
                public bool IsLastReport { get; set; }
                public ChainDuelReport chainDuelReport { get; set; }
                public string SharedMessage { get; set; }

                public int DuelId{ get; set; }

                public string Date{ get; set; }

                public bool IsVictory{ get; set; }

                public string Title{ get; set; }

                public DuelUser Own{ get; set; }

                public DuelUser Opponent{ get; set; }

                /// <summary>
                /// Rank points around this duel; a report from the chain duel constructor stores
                /// the rating before and after here.
                /// </summary>
                public int BeforeRankPoint{ get; set; }

                public int AfterRankPoint{ get; set; }

                public string PresentMessage{ get; set; }

                /// <summary>
                /// Nullable, with no default from either constructor; null is written as JSON null.
                /// </summary>
                public bool? IsRankUpOrDown{ get; set; }

                public System.Collections.Generic.List<RewardItem> Reward{ get; set; }

                public string AdviceMessage{ get; set; }

                public string GoddessMessage{ get; set; }

                public LeagueDuelReport LeagueDuelReport { get; set; }

                public override string ToString()
                {
                        // Date, Title, Own and Opponent go straight through ToJson, while the
                        // later optional fields have explicit branches that write JSON null.
                        var attrs = new[] {
                                string.Format("\"duel_id\":{0}", DuelId.ToJson()),
                                string.Format("\"date\":{0}", Date.ToJson()),
                                string.Format("\"is_victory\":{0}", IsVictory.ToJson()),
                                string.Format("\"title\":{0}", Title.ToJson()),
                                string.Format("\"own\":{0}", Own.ToJson()),
                                string.Format("\"opponent\":{0}", Opponent.ToJson()),
                                string.Format("\"before_rank_point\":{0}", BeforeRankPoint.ToJson()),
                                string.Format("\"after_rank_point\":{0}", AfterRankPoint.ToJson()),
                                string.Format("\"present_message\":{0}", PresentMessage == null ? "null" : PresentMessage.ToJson()),
                                string.Format("\"is_rank_up_or_down\":{0}", IsRankUpOrDown == null ? "null" : IsRankUpOrDown.ToJson()),
                                string.Format("\"reward\":{0}", Reward == null ? "null" : "[" + string.Join(",",(from i in Reward select i.ToJson()).ToArray()) + "]"),
                                string.Format("\"advice_message\":{0}", AdviceMessage == null ? "null" : AdviceMessage.ToJson()),
                                string.Format("\"goddess_message\":{0}", GoddessMessage == null ? "null" : GoddessMessage.ToJson()),
                                string.Format("\"league_duel_report\":{0}", LeagueDuelReport == null ? "null" : LeagueDuelReport.ToJson()),
                        };
                        return "{" + string.Join(",", attrs) + "}";
                }

                public DuelReport LoadJson(LitJson.Solleren.JsonData json)
                {
                        // Returns a new report from json and leaves this instance as it is.
                        return Parse(json);
                }

                public static DuelReport Parse(string json)
                {
                        return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
                }

                public static DuelReport Parse(LitJson.Solleren.JsonData jsonData)
                {
                        return jsonData.Create<DuelReport>();
                }

                public static System.Collections.Generic.List<DuelReport> ParseList(string json)
                {
                        // Expects a JSON array of report objects.
                        return LitJson.Solleren.JsonMapper.ToObject(json).Create<System.Collections.Generic.List<DuelReport>>();
                }
        }
}
