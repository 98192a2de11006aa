/*
 * Describes a selectable legion by id, name, symbol, description and location description.
 * WholeName joins the symbol and the name for display. ToString writes the six stored properties
 * as a JSON object. The Parse methods and LoadJson build instances from LitJson data through the
 * Create extension.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
public class Legion : IJsonLoadable<Legion>
{
		public Legion() {
		}

		public Legion(
			int id, 
			string name, 
			string symbol, 
			string description, 
			string locationDescription, 
			bool isSelectable) {
				Id = id;
				Name = name;
				Symbol = symbol;
				Description = description;
				LocationDescription = locationDescription;
				IsSelectable = isSelectable;
		}

        /// <summary>
        /// The symbol comes first, then the name; for example, Symbol "A" and Name "B" give "AB". A
        /// null part adds nothing, because C# string concatenation treats null as an empty string.
        /// </summary>
        public string WholeName { get { return Symbol + Name; } }

		public int Id { get; set; }


		public string Name { get; set; }


		public string Symbol { get; set; }


		public string Description { get; set; }


		public string LocationDescription { get; set; }


		public bool IsSelectable { get; set; }


	    /// <summary>
	    /// Represents this object by json format.
	    /// </summary>
	    override public String ToString() {
    	    // Each property is written under its snake_case key in a fixed order. IsSelectable is
    	    // written as a JSON boolean.
    	    string[] member = {
                    "\"id\":" + Id.ToJson(),
                    "\"name\":" + Name.ToJson(),
                    "\"symbol\":" + Symbol.ToJson(),
                    "\"description\":" + Description.ToJson(),
                    "\"location_description\":" + LocationDescription.ToJson(),
                    "\"is_selectable\":" + IsSelectable.ToJson()
	    	};
    		return "{" + string.Join(",", member) + "}";
	    }

	    /// <summary>
        /// JSON デシリアライズ
	    /// </summary>
        public Legion LoadJson(JsonData json) {
            // Returns a new object from Parse and leaves this instance unchanged.
            return Parse(json);
        }

        public static Legion Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }

        public static Legion Parse(JsonData jsonData) {
            return jsonData.Create((Legion)null);
        }

        /// <summary>
        /// JSON デシリアライズ配列
        /// </summary>
        public static List<Legion> ParseList(string json) {
            return JsonMapper.ToObject(json).Create((List<Legion>)null);
        }
}
}
