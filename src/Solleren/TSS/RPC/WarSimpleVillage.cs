/*
 * Holds the war variant of a village summary: it has an NPC HP percent but no stored population.
 * It implements ISimpleVillage like SimpleVillage, but the roles are swapped. Here NpcHpPercent is
 * a real property, and Population always reads null and discards any value assigned to it.
 * ToString writes the stored fields as JSON. The Parse methods and LoadJson build instances from
 * LitJson data through the Create extension.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    public class WarSimpleVillage : ISimpleVillage, IJsonLoadable<WarSimpleVillage>
    {
            public WarSimpleVillage() {
            }

            /// <summary>
            /// The parameter order puts user before the coordinates, which differs from
            /// SimpleVillage, so callers must not swap the positional arguments.
            /// </summary>
            public WarSimpleVillage(
                int villageId, 
                int villageType, 
                string villageName, 
                SimpleUser user, 
                int villageX, 
                int villageY, 
                Alliance alliance, 
                int? npcPower, 
                int? enemyCardNumber, 
                double? npcHpPercent) {
                    VillageId = villageId;
                    VillageType = villageType;
                    VillageName = villageName;
                    User = user;
                    VillageX = villageX;
                    VillageY = villageY;
                    Alliance = alliance;
                    NpcPower = npcPower;
                    EnemyCardNumber = enemyCardNumber;
                    // Population is never set here, and assigning it elsewhere has no effect, so
                    // reading it after an assignment of 500 still gives null.
                    NpcHpPercent = npcHpPercent;
            }

            /// <summary>
            /// UNI-1495 villageDetail では population を返却しない様にする。port内部で利用しているので
            /// setter のみここで復活させておき、resource_list には使わないで欲しい
            /// </summary>
            public int? Population { get { return null; } set { } }

            public int VillageId { get; set; }


            public int VillageType { get; set; }


            public string VillageName { get; set; }


            public SimpleUser User { get; set; }


            public int VillageX { get; set; }


            public int VillageY { get; set; }


            public Alliance Alliance { get; set; }


            public int? NpcPower { get; set; }


            public int? EnemyCardNumber { get; set; }


            /// <summary>
            /// This nullable double is the only HP percent source between the two village types; it
            /// is written as null when it has no value.
            /// </summary>
            public double? NpcHpPercent { get; set; }


            /// <summary>
            /// Represents this object by json format.
            /// </summary>
            override public String ToString() {
                // Population is left out of the JSON, so this text cannot carry a population value
                // back.
                string[] member = {
                        "\"village_id\":" + VillageId.ToJson(),
                        "\"village_type\":" + VillageType.ToJson(),
                        "\"village_name\":" + VillageName.ToJson(),
                        "\"user\":" + User.ToJson(),
                        "\"village_x\":" + VillageX.ToJson(),
                        "\"village_y\":" + VillageY.ToJson(),
                        "\"alliance\":" + Alliance.ToJson(),
                        "\"npc_power\":" + (NpcPower == null ? "null" : NpcPower.ToJson()),
                        "\"enemy_card_number\":" + (EnemyCardNumber == null ? "null" : EnemyCardNumber.ToJson()),
                        "\"npc_hp_percent\":" + (NpcHpPercent == null ? "null" : NpcHpPercent.ToJson())
                };
                return "{" + string.Join(",", member) + "}";
            }

            /// <summary>
            /// JSON デシリアライズ
            /// </summary>
            public WarSimpleVillage LoadJson(JsonData json) {
                // Returns a new object from Parse and does not modify this instance.
                return Parse(json);
            }

            public static WarSimpleVillage Parse(string json) {
                return Parse(JsonMapper.ToObject(json));
            }

            public static WarSimpleVillage Parse(JsonData jsonData) {
                // The typed null only tells Create which type to build.
                return jsonData.Create((WarSimpleVillage)null);
            }

            /// <summary>
            /// JSON デシリアライズ配列
            /// </summary>
            public static List<WarSimpleVillage> ParseList(string json) {
                // Parses the text once and asks Create for a List<WarSimpleVillage>.
                return JsonMapper.ToObject(json).Create((List<WarSimpleVillage>)null);
            }
    }
}
