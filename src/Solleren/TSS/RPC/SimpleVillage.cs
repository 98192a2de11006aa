/*
 * Holds a compact view of one village: its id, type, name, map coordinates, owner, alliance,
 * optional population, level and NPC figures, background, and a nullable capture button flag. It
 * implements ISimpleVillage alongside WarSimpleVillage. This type has no NPC HP percent, so that
 * member is fixed at null. ToString writes the stored properties as JSON, and the Parse methods
 * and LoadJson build instances from LitJson data through the Create extension.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
public class SimpleVillage : ISimpleVillage, IJsonLoadable<SimpleVillage>
{
		public SimpleVillage() {
		}

		public SimpleVillage(
			int villageId, 
			int villageType, 
			string villageName, 
			int villageX, 
			int villageY, 
			SimpleUser user, 
			Alliance alliance, 
			int? population, 
			int? villageLevel, 
			int? npcPower, 
			int? enemyCardNumber, 
			int backgroundId, 
			int backgroundLevel, 
			int? npcStayingPowerCurrent, 
			int? npcStayingPowerMax,
            bool? baseCaptureRegisterButtonFlg) {
				// Every argument is stored as given; the constructor has no parameter for
				// NpcHpPercent.
				VillageId = villageId;
				VillageType = villageType;
				VillageName = villageName;
				VillageX = villageX;
				VillageY = villageY;
				User = user;
				Alliance = alliance;
				Population = population;
				VillageLevel = villageLevel;
				NpcPower = npcPower;
				EnemyCardNumber = enemyCardNumber;
				BackgroundId = backgroundId;
				BackgroundLevel = backgroundLevel;
				NpcStayingPowerCurrent = npcStayingPowerCurrent;
				NpcStayingPowerMax = npcStayingPowerMax;
                BaseCaptureRegisterButtonFlg = baseCaptureRegisterButtonFlg;
		}

        /// <summary>
        /// This property has no setter or backing field, so it reads null whatever data was loaded,
        /// and ToString never writes it.
        /// </summary>
        public double? NpcHpPercent { get { return null; } }

		public int VillageId { get; set; }


		public int VillageType { get; set; }


		public string VillageName { get; set; }


		public int VillageX { get; set; }


		public int VillageY { get; set; }


		/// <summary>
		/// User and Alliance are written by ToString through their own ToJson, without the null
		/// guard the nullable number fields get.
		/// </summary>
		public SimpleUser User { get; set; }


		public Alliance Alliance { get; set; }


		/// <summary>
		/// The nullable numbers, from here through NpcStayingPowerMax, are each written as a
		/// literal null when they have no value.
		/// </summary>
		public int? Population { get; set; }


		public int? VillageLevel { get; set; }


		public int? NpcPower { get; set; }


		public int? EnemyCardNumber { get; set; }


		public int BackgroundId { get; set; }


		public int BackgroundLevel { get; set; }


		public int? NpcStayingPowerCurrent { get; set; }


		public int? NpcStayingPowerMax { get; set; }


        public bool? BaseCaptureRegisterButtonFlg { get; set; }


	    /// <summary>
	    /// Represents this object by json format.
	    /// </summary>
	    override public String ToString() {
    	    // The keys follow the declaration order of the properties. The nullable fields,
    	    // including the flag, are checked for null first, so a missing value yields null
    	    // instead of calling ToJson on an empty nullable.
    	    string[] member = {
                    "\"village_id\":" + VillageId.ToJson(),
                    "\"village_type\":" + VillageType.ToJson(),
                    "\"village_name\":" + VillageName.ToJson(),
                    "\"village_x\":" + VillageX.ToJson(),
                    "\"village_y\":" + VillageY.ToJson(),
                    "\"user\":" + User.ToJson(),
                    "\"alliance\":" + Alliance.ToJson(),
                    "\"population\":" + (Population == null ? "null" : Population.ToJson()),
                    "\"village_level\":" + (VillageLevel == null ? "null" : VillageLevel.ToJson()),
                    "\"npc_power\":" + (NpcPower == null ? "null" : NpcPower.ToJson()),
                    "\"enemy_card_number\":" + (EnemyCardNumber == null ? "null" : EnemyCardNumber.ToJson()),
                    "\"background_id\":" + BackgroundId.ToJson(),
                    "\"background_level\":" + BackgroundLevel.ToJson(),
                    "\"npc_staying_power_current\":" + (NpcStayingPowerCurrent == null ? "null" : NpcStayingPowerCurrent.ToJson()),
                    "\"npc_staying_power_max\":" + (NpcStayingPowerMax == null ? "null" : NpcStayingPowerMax.ToJson()),
                    "\"base_capture_register_button_flg\":" + (BaseCaptureRegisterButtonFlg == null ? "null" : BaseCaptureRegisterButtonFlg.ToJson())
	    	};
    		return "{" + string.Join(",", member) + "}";
	    }

	    /// <summary>
        /// JSON デシリアライズ
	    /// </summary>
        public SimpleVillage LoadJson(JsonData json) {
            // Returns a new object from Parse and leaves this instance untouched.
            return Parse(json);
        }

        public static SimpleVillage Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }

        public static SimpleVillage Parse(JsonData jsonData) {
            // The typed null only tells Create which type to build.
            return jsonData.Create((SimpleVillage)null);
        }

        /// <summary>
        /// JSON デシリアライズ配列
        /// </summary>
        public static List<SimpleVillage> ParseList(string json) {
            // Parses the text once and asks Create for a List<SimpleVillage>.
            return JsonMapper.ToObject(json).Create((List<SimpleVillage>)null);
        }
}
}
