/*
 * A village record from the server. It implements the entity and village interfaces, with EntityId
 * mirroring VillageId. It keeps a list of facilities keyed by PanelId, with lookup, replace and
 * remove helpers. It checks whether a unit's cost and troop count fit the village limits. ToString
 * writes it back as a hand-built JSON object, and the static Parse methods and LoadJson build
 * instances through LitJson.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class Village : IEntityItem, IVillage, IJsonLoadable<Village>
    {
        /// <summary>
        /// Only Castle is read, by IsCastle; VillageType stays a plain int, so any other value
        /// simply isn't a castle.
        /// </summary>
        private enum Type
        {
            Castle = 0,
            Fort = 2,
            Territory = 3,
        }

        public Village()
        {
        }

        public Village(int villageId, SimpleUser user, string villageName, int villageX, int villageY, int villageType, int villageTroopMax, double cardCostLimit, int population, bool extensionFlg, int stayingPowerCurrent, int stayingPowerMax, List<Facility> facility, string protectDate, int backgroundId, int backgroundLevel, int? villageCardId)
        {
            this.VillageId = villageId;
            this.User = user;
            this.VillageName = villageName;
            this.VillageX = villageX;
            this.VillageY = villageY;
            this.VillageType = villageType;
            this.VillageTroopMax = villageTroopMax;
            this.CardCostLimit = cardCostLimit;
            this.Population = population;
            this.ExtensionFlg = extensionFlg;
            this.StayingPowerCurrent = stayingPowerCurrent;
            this.StayingPowerMax = stayingPowerMax;
            this.Facility = facility;
            this.ProtectDate = protectDate;
            this.BackgroundId = backgroundId;
            this.BackgroundLevel = backgroundLevel;
            this.VillageCardId = villageCardId;
        }

        public int VillageId { get; set; }
        public SimpleUser User { get; set; }
        public string VillageName { get; set; }
        public int VillageX { get; set; }
        public int VillageY { get; set; }
        public int VillageType { get; set; }
        public int VillageTroopMax { get; set; }
        public double CardCostLimit { get; set; }
        public int Population { get; set; }
        public bool ExtensionFlg { get; set; }
        public int StayingPowerCurrent { get; set; }
        public int StayingPowerMax { get; set; }
        public List<Facility> Facility { get; set; }
        public string ProtectDate { get; set; }
        public int BackgroundId { get; set; }
        public int BackgroundLevel { get; set; }
        public int? VillageCardId { get; set; }

        public bool IsCastle
        {
            get { return VillageType == (int)Type.Castle; }
        }

        public int EntityId
        {
            get { return VillageId; }
        }

        #region 施設
        /// <summary>
        /// 施設の取得
        /// </summary>
        public Facility GetFacility(int? panelId)
        {
            // Returns the first facility whose PanelId matches. A null panelId never matches, even
            // when a facility's PanelId is null.
            foreach (var i in Facility)
            {
                if (i.PanelId == panelId && panelId != null)
                {
                    return i;
                }
            }

            return null;
        }
        /// <summary>
        /// 施設の更新
        /// </summary>
        public void UpdateFacility(Facility facility)
        {
            // Passing the same instance already stored does nothing. Otherwise the old entry is
            // removed and the new one is appended at the end, which changes its position in the
            // list.
            var oldFacility = GetFacility(facility.PanelId);
            if (!object.ReferenceEquals(oldFacility, facility))
            {
                // A facility with a null PanelId finds no old entry, so it is only appended and
                // can sit beside other null-panel entries.
                if (oldFacility != null)
                {
                    Facility.Remove(oldFacility);
                }
                Facility.Add(facility);
            }
        }
        /// <summary>
        /// 施設の削除
        /// </summary>
        public void RemoveFacility(int? panelId)
        {
            // Removes every facility on that panel, and a null panelId removes none.
            Facility.RemoveAll(x => x.PanelId == panelId && panelId != null);
        }
        #endregion

        public bool ValidateCost(double cost, int troopCount)
        {
            var _cost = this.CardCostLimit;
            var _tc = this.VillageTroopMax;

            // Both limits are inclusive. Example: with CardCostLimit 10.5 and VillageTroopMax 3,
            // cost 10.5 with 3 troops passes, while 4 troops fails.
            if (cost <= _cost && troopCount <= _tc)
                return true;
            return false;
        }

        public override string ToString()
        {
            // ProtectDate and VillageCardId become a literal null when unset, and the facility
            // list is written as a JSON array of each facility's ToJson.
            var _data = new string[]
            {
                "\"village_id\":"+ VillageId.ToJson(),
                "\"user\":"+ User.ToJson(),
                "\"village_name\":"+ VillageName.ToJson(),
                "\"village_x\":"+ VillageX.ToJson(),
                "\"village_y\":"+ VillageY.ToJson(),
                "\"village_type\":"+ VillageType.ToJson(),
                "\"village_troop_max\":"+ VillageTroopMax.ToJson(),
                "\"card_cost_limit\":"+ CardCostLimit.ToJson(),
                "\"population\":"+ Population.ToJson(),
                "\"extension_flg\":"+ ExtensionFlg.ToJson(),
                "\"staying_power_current\":"+ StayingPowerCurrent.ToJson(),
                "\"staying_power_max\":"+ StayingPowerMax.ToJson(),
                "\"facility\":["+string.Join(",", this.Facility.Select(i => i.ToJson()).ToArray())+"]",
                "\"protect_date\":"+ (ProtectDate == null ? "null" : ProtectDate.ToJson()),
                "\"background_id\":"+ BackgroundId.ToJson(),
                "\"background_level\":"+ BackgroundLevel.ToJson(),
                "\"village_card_id\":"+ (VillageCardId == null ? "null" : VillageCardId.ToJson()),
            };
            return "{"+string.Join(",", _data)+"}";
        }


        #region IJsonLoadable<Village> メンバー
        /// <summary>
        /// Returns a freshly parsed village rather than filling this one.
        /// </summary>
        public Village LoadJson(JsonData json)
        {
            return Parse(json);
        }

        #endregion
        public static Village Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static Village Parse(JsonData jsonData)
        {
            return jsonData.Create<Village>();
        }
        public static List<Village> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<List<Village>>();
        }
    }
}
