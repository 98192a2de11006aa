/*
 * A reduced village record used where only position, type, cost limit and protection date matter.
 * It implements the same entity and village interfaces as Village, with EntityId mirroring
 * VillageId. Its cost check ignores troop count. ToString writes a JSON object without
 * village_troop_max, and parsing goes through LitJson's Create.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class WarVillage : IEntityItem, IVillage, IJsonLoadable<WarVillage>
    {
        public WarVillage()
        {
        }

        /// <summary>
        /// VillageTroopMax is not a constructor parameter, so it stays 0 on objects built here.
        /// </summary>
        public WarVillage(int villageId, string villageName, int villageX, int villageY, int villageType, double cardCostLimit, string protectDate)
        {
            this.VillageId = villageId;
            this.VillageName = villageName;
            this.VillageX = villageX;
            this.VillageY = villageY;
            this.VillageType = villageType;
            this.CardCostLimit = cardCostLimit;
            this.ProtectDate = protectDate;
        }

        public int VillageId { get; set; }
        public string VillageName { get; set; }
        public int VillageX { get; set; }
        public int VillageY { get; set; }
        public int VillageType { get; set; }
        public int VillageTroopMax { get; set; }
        public double CardCostLimit { get; set; }
        public string ProtectDate { get; set; }
        public int EntityId
        {
            get { return VillageId; }
        }
        public bool ValidateCost(double cost, int troopCount)
        {
            // Only the card cost is checked, inclusively; troopCount is accepted for the interface
            // signature but never read.
            return cost <= this.CardCostLimit;
        }

        public override string ToString()
        {
            var _data = new string[]
                {
                    "\"village_id\":"+ VillageId.ToJson(),
                    "\"village_name\":"+ VillageName.ToJson(),
                    "\"village_x\":"+ VillageX.ToJson(),
                    "\"village_y\":"+ VillageY.ToJson(),
                    "\"village_type\":"+ VillageType.ToJson(),
                    "\"card_cost_limit\":"+ CardCostLimit.ToJson(),
                    "\"protect_date\":"+ (ProtectDate == null ? "null" : ProtectDate.ToJson()),
                };

            // VillageTroopMax is omitted from this output even though it is a settable property.
            return "{" + string.Join(",", _data) + "}";
        }


        #region IJsonLoadable<WarVillage> メンバー
        /// <summary>
        /// Returns a freshly parsed instance rather than filling this one.
        /// </summary>
        public WarVillage LoadJson(JsonData json)
        {
            return Parse(json);
        }
        #endregion


        public static WarVillage Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static WarVillage Parse(JsonData jsonData)
        {
            return jsonData.Create<WarVillage>();
        }
        public static List<WarVillage> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<List<WarVillage>>();
        }
    }
}
