/*
 * Carries a numeric SaveState and two name strings, and converts them between JSON and object
 * form. Parse(string) turns text into JsonData with JsonMapper.ToObject and passes it to
 * Parse(JsonData), which builds the object through Create. LoadJson reuses that route, and
 * ToString writes the three fields back with null guards on the names.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// SaveReceiptResponse.
    /// </summary>
    public class SaveReceiptResponse : IJsonLoadable<SaveReceiptResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public SaveReceiptResponse()
        {
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// A plain int, so it always has a value; 0 on a new instance.
        /// </summary>
        public int SaveState
        {
            get; set;
        }

        public string CompletedUserName
        {
            get; set;
        }

        public string CompletedWorldName
        {
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // Only the two name strings are null-checked, and each becomes the literal null when
            // unset. For example, SaveState 1 with both names unset gives {"save_state":} followed
            // by the ToJson text of 1, then
            // ,"completed_user_name":null,"completed_world_name":null}.
            string[] list = new string[]
            {
                "\"save_state\":" + this.SaveState.ToJson()
                , "\"completed_user_name\":" + ((object)this.CompletedUserName == null ? "null" : this.CompletedUserName.ToJson())
                , "\"completed_world_name\":" + ((object)this.CompletedWorldName == null ? "null" : this.CompletedWorldName.ToJson())
                , 

            };
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public SaveReceiptResponse LoadJson(JsonData json)
        {
            // Delegates to Parse and returns its new object rather than filling this one.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static SaveReceiptResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static SaveReceiptResponse Parse(JsonData jsonData)
        {
            return jsonData.Create<SaveReceiptResponse>(null);
        }

        #endregion
    }
}
