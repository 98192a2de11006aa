/*
 * Describes one side of a duel: grade, battle type, formation, name, combat power and the cards
 * with their hp. It is used within a duel report and converted to and from JSON with snake_case
 * keys.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
        public class DuelUser : IJsonLoadable<DuelUser>
        {
                public DuelUser() {
                }

                /// <summary>
                /// Stores every argument as given; the card list is kept by reference.
                /// </summary>
                public DuelUser(int grade, int? battleType, int formationId, string name, int combatPower, System.Collections.Generic.List<CardAndHp> card) {
                        Grade = grade;
                        BattleType = battleType;
                        FormationId = formationId;
                        Name = name;
                        CombatPower = combatPower;
                        Card = card;
                }

                /// <summary>
                /// Gives names to the values 1 and 2. BattleType is kept as a plain nullable int,
                /// so comparing it against these needs a cast.
                /// </summary>
                public enum BattleTypeId {
                        RankUp = 1,
                        RankDown = 2,
                }

                public int Grade{ get; set; }

                /// <summary>
                /// Null when absent, and written as JSON null in that case.
                /// </summary>
                public int? BattleType{ get; set; }

                public int FormationId{ get; set; }

                public string Name{ get; set; }

                public int CombatPower{ get; set; }

                public System.Collections.Generic.List<CardAndHp> Card{ get; set; }

                public override string ToString()
                {
                        // Card is written as an array with no null branch, so it must be non-null
                        // when this runs; an empty list gives [].
                        var attrs = new[] {
                                string.Format("\"grade\":{0}", Grade.ToJson()),
                                string.Format("\"battle_type\":{0}", BattleType == null ? "null" : BattleType.ToJson()),
                                string.Format("\"formation_id\":{0}", FormationId.ToJson()),
                                string.Format("\"name\":{0}", Name.ToJson()),
                                string.Format("\"combat_power\":{0}", CombatPower.ToJson()),
                                string.Format("\"card\":[{0}]", string.Join(",",(from i in Card select i.ToJson()).ToArray())),
                        };
                        return "{" + string.Join(",", attrs) + "}";
                }

                /// <summary>
                /// Returns a new object from json rather than filling this one.
                /// </summary>
                public DuelUser LoadJson(LitJson.Solleren.JsonData json)
                {
                        return Parse(json);
                }

                public static DuelUser Parse(string json)
                {
                        return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
                }

                public static DuelUser Parse(LitJson.Solleren.JsonData jsonData)
                {
                        return jsonData.Create<DuelUser>();
                }

                public static System.Collections.Generic.List<DuelUser> ParseList(string json)
                {
                        return LitJson.Solleren.JsonMapper.ToObject(json).Create<System.Collections.Generic.List<DuelUser>>();
                }
        }
}
