/*
 * Holds one lot group's image URL and its list of lots. GetLot picks a lot either by price type or
 * by whether it still has a remaining draw. ToString writes these fields as JSON, and the Parse
 * methods and LoadJson build instances from LitJson data through the Create extension.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using LitJson.Solleren;
using System.Linq;

namespace Solleren.TSS.RPC {
public class LiteLotInfo : IJsonLoadable<LiteLotInfo>
{
		public LiteLotInfo() {
		}

		public LiteLotInfo(
			int lotGroupId, 
			string imageUrl, 
			List<Lot> lot) {
				LotGroupId = lotGroupId;
				ImageUrl = imageUrl;
				Lot = lot;
		}

        /// <summary>
        /// The list is scanned in order, skipping null entries, and the first match is returned;
        /// null comes back when Lot is null or nothing matches. With a price type given, only the
        /// type is compared and IsRemain is ignored. With no price type, the first lot with
        /// IsRemain set is returned. For example, with [A(type1, not remaining), B(type2,
        /// remaining)], GetLot() returns B and GetLot(type1) returns A.
        /// </summary>
        public Lot GetLot(LotPriceType? lotPriceType = null) {
            if(Lot != null) {
                for(int i = 0; i < Lot.Count; i++) {
                    if(Lot[i] != null) {
                        if(lotPriceType != null) {
                            // The cast unwraps the nullable parameter; the check above guarantees
                            // it has a value.
                            if(Lot[i].LotPriceType == (LotPriceType)lotPriceType) {
                                return Lot[i];
                            }
                        } else {
                            if(Lot[i].IsRemain) {
                                return Lot[i];
                            }
                        }
                    }
                }
            }
            return null;
        }

		public int LotGroupId { get; set; }


		public string ImageUrl { get; set; }


		public List<Lot> Lot { get; set; }


	    /// <summary>
	    /// Represents this object by json format.
	    /// </summary>
	    override public String ToString() {
            // Lot must be non-null here, because it is enumerated directly.
            string[] member = new string[] {
                    "\"lot_group_id\":" + LotGroupId.ToJson(),
                    "\"image_url\":" + ImageUrl.ToJson(),
                    "\"lot\":[" + string.Join(",", Lot.Select(i => i.ToJson()).ToArray()) + "]"
            };
            return "{" + string.Join(",", member) + "}";
	    }

	    /// <summary>
        /// JSON デシリアライズ
	    /// </summary>
        public LiteLotInfo LoadJson(JsonData json) {
            return Parse(json);
        }

        public static LiteLotInfo Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }

        public static LiteLotInfo Parse(JsonData jsonData) {
            return jsonData.Create((LiteLotInfo)null);
        }

        /// <summary>
        /// JSON デシリアライズ配列
        /// </summary>
        public static List<LiteLotInfo> ParseList(string json) {
            return JsonMapper.ToObject(json).Create((List<LiteLotInfo>)null);
        }
}
}
