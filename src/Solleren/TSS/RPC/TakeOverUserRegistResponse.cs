/*
 * Collects a LoginUserInfo, a birthdate string, a purchase amount string, an optional int id and a
 * list of TakingOverWorldInfo, and converts them between JSON and objects. Parse(string) turns
 * text into JsonData via JsonMapper, and Parse(JsonData) builds through Create. LoadJson forwards
 * there for IJsonLoadable. ToString writes all five values in declaration order.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TakeOverUserRegistResponse : IJsonLoadable<TakeOverUserRegistResponse>
    {
        public TakeOverUserRegistResponse()
        {
        }
        
        /// <summary>
        /// login_user_info
        /// </summary>
        public LoginUserInfo LoginUserInfo { get; set; }
        
        /// <summary>
        /// birthdate
        /// </summary>
        public string Birthdate { get; set; }
        
        /// <summary>
        /// total_purchase_amount
        /// </summary>
        public string TotalPurchaseAmount { get; set; }
        
        /// <summary>
        /// another_advanced_world_id
        /// </summary>
        public int? AnotherAdvancedWorldId { get; set; }
        
        /// <summary>
        /// another_taking_over_world
        /// </summary>
        public List<TakingOverWorldInfo> AnotherTakingOverWorld { get; set; }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // Birthdate, AnotherAdvancedWorldId and AnotherTakingOverWorld print null when
            // missing, while LoginUserInfo and TotalPurchaseAmount go to ToJson unchecked. For
            // example, a null Birthdate, an unset id and an empty list give "birthdate":null,
            // "another_advanced_world_id":null and "another_taking_over_world":[].
            var elements = new string[] {
                "\"login_user_info\":" + this.LoginUserInfo.ToJson(),
                "\"birthdate\":" + ((Birthdate == null) ? "null" : Birthdate.ToJson()),
                "\"total_purchase_amount\":" + TotalPurchaseAmount.ToJson(),
                "\"another_advanced_world_id\":" + ((AnotherAdvancedWorldId == null) ? "null" : AnotherAdvancedWorldId.ToJson()),
                "\"another_taking_over_world\":" + ((AnotherTakingOverWorld == null) ? "null" : "[" + string.Join(",", AnotherTakingOverWorld.Select(i => i.ToJson()).ToArray()) + "]")
            };
            // Join places four commas between the five pairs inside the braces.
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public TakeOverUserRegistResponse LoadJson(JsonData json)
        {
            // Returns the parsed object and ignores this instance's fields.
            return TakeOverUserRegistResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static TakeOverUserRegistResponse Parse(string json)
        {
            return TakeOverUserRegistResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static TakeOverUserRegistResponse Parse(JsonData jsonData)
        {
            // The cast null only fixes the type Create returns.
            return jsonData.Create((TakeOverUserRegistResponse)null);
        }
    }
}
