/*
 * Carries one card's hit points in a chain duel report: its card number and its maximum, starting
 * and ending hp, converted to and from JSON with snake_case keys.
 */
using System.Collections.Generic;

namespace Solleren.TSS.RPC
{
        public class ChainDuelReportCard : IDuelReportCard, IJsonLoadable<ChainDuelReportCard>
        {
                public ChainDuelReportCard() {
                }

                /// <summary>
                /// Stores the four values as given, with no check on how they relate to one
                /// another.
                /// </summary>
                public ChainDuelReportCard(int cardNumber, int maxHp, int startHp, int endHp) {
                        CardNumber = cardNumber;
                        MaxHp = maxHp;
                        StartHp = startHp;
                        EndHp = endHp;
                }

                public int CardNumber{ get; set; }

                public int MaxHp{ get; set; }

                public int StartHp{ get; set; }

                public int EndHp{ get; set; }

                public override string ToString()
                {
                        var attrs = new[] {
                                string.Format("\"card_number\":{0}", CardNumber.ToJson()),
                                string.Format("\"max_hp\":{0}", MaxHp.ToJson()),
                                string.Format("\"start_hp\":{0}", StartHp.ToJson()),
                                string.Format("\"end_hp\":{0}", EndHp.ToJson()),
                        };
                        // All four keys are always written, since every field is a plain int.
                        return "{" + string.Join(",", attrs) + "}";
                }

                /// <summary>
                /// Returns a new object from json and leaves this instance unchanged.
                /// </summary>
                public ChainDuelReportCard LoadJson(LitJson.Solleren.JsonData json)
                {
                        return Parse(json);
                }

                public static ChainDuelReportCard Parse(string json)
                {
                        return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
                }

                public static ChainDuelReportCard Parse(LitJson.Solleren.JsonData jsonData)
                {
                        return jsonData.Create<ChainDuelReportCard>();
                }

                public static System.Collections.Generic.List<ChainDuelReportCard> ParseList(string json)
                {
                        // Expects a JSON array of report card objects.
                        return LitJson.Solleren.JsonMapper.ToObject(json).Create<System.Collections.Generic.List<ChainDuelReportCard>>();
                }
        }
}
