/*
 * Carries an optional message id and a reload time, and converts them between JSON and object
 * form. Parse(string) builds a JsonData tree first, then Parse(JsonData) creates the object
 * through Create. LoadJson is an instance-level entry into the same path, and ToString writes both
 * values back as a JSON object.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// CheckOneLineMessageResponse.
    /// </summary>
    public class CheckOneLineMessageResponse : IJsonLoadable<CheckOneLineMessageResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public CheckOneLineMessageResponse()
        {
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Nullable, so ToString can write null for it instead of a number.
        /// </summary>
        public int? MessageIdS
        {
            get; set;
        }

        public int ReloadTime
        {
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // Only MessageIdS needs the HasValue check, since ReloadTime is a plain int and always
            // has a value. For example, an unset id with ReloadTime 30 gives
            // {"message_id_s":null,"reload_time":} followed by the ToJson text of 30.
            string[] list = new string[]
            {
                "\"message_id_s\":" + (!this.MessageIdS.HasValue ? "null" : this.MessageIdS.ToJson())
                , "\"reload_time\":" + this.ReloadTime.ToJson()
                , 

            };
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public CheckOneLineMessageResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static CheckOneLineMessageResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static CheckOneLineMessageResponse Parse(JsonData jsonData)
        {
            return jsonData.Create<CheckOneLineMessageResponse>(null);
        }

        #endregion
    }
}
