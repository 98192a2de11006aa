/*
 * Pairs a Skill with a warning message string and two int counts, and moves them between JSON and
 * objects. Parsing goes through JsonMapper.ToObject, then Parse(JsonData), then Create. LoadJson
 * forwards to the same Parse for IJsonLoadable users. ToString writes all four properties as one
 * JSON object in the order skill, warning_message, stock_quantity, item_stock_keep_enchant_num.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class CheckSkillStockResponse : IJsonLoadable<CheckSkillStockResponse>
    {
        public CheckSkillStockResponse()
        {
        }
        
        /// <summary>
        /// skill
        /// </summary>
        public Skill Skill { get; set; }
        
        /// <summary>
        /// warning_message
        /// </summary>
        public string WarningMessage { get; set; }
        
        /// <summary>
        /// stock_quantity
        /// </summary>
        public int StockQuantity { get; set; }
        
        /// <summary>
        /// item_stock_keep_enchant_num
        /// </summary>
        public int ItemStockKeepEnchantNum { get; set; }
        
        ///<summary>
        ///文字列
        ///</summary>
        public override string ToString()
        {
            // Neither Skill nor WarningMessage is null-tested here, so null values are written
            // however ToJson handles null, while the two ints always have a value.
            var elements = new string[] {
                "\"skill\":" + this.Skill.ToJson(),
                "\"warning_message\":" + this.WarningMessage.ToJson(),
                "\"stock_quantity\":" + this.StockQuantity.ToJson(),
                "\"item_stock_keep_enchant_num\":" + this.ItemStockKeepEnchantNum.ToJson()
            };
            // Join places three commas between the four pairs inside the braces.
            return "{" + string.Join(",", elements) + "}";
        }

        //################################################################
        // LoadJson
        //################################################################
        public CheckSkillStockResponse LoadJson(JsonData json)
        {
            return CheckSkillStockResponse.Parse(json);
        }

        //################################################################
        // Parse
        //################################################################
        /// <summary>
        ///JSON文字列をパースし、インスタンスを生成する
        ///</summary>
        public static CheckSkillStockResponse Parse(string json)
        {
            return CheckSkillStockResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        ///JSONオブジェクトをパースし、インスタンスを生成する
        ///</summary>
        public static CheckSkillStockResponse Parse(JsonData jsonData)
        {
            // The typed null only fixes the type that Create produces.
            return jsonData.Create((CheckSkillStockResponse)null);
        }
    }
}
