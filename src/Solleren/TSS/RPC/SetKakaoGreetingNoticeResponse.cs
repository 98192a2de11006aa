/*
 * Carries a list of RewardItem entries and moves it between JSON text and object form.
 * Parse(string) builds a JsonData tree with JsonMapper.ToObject, Parse(JsonData) creates the
 * object via Create, and LoadJson forwards to that path. ToString writes the list back with a null
 * guard.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// SetKakaoGreetingNoticeResponse.
    /// </summary>
    public class SetKakaoGreetingNoticeResponse : IJsonLoadable<SetKakaoGreetingNoticeResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public SetKakaoGreetingNoticeResponse()
        {
        }

        #endregion

        #region PROPERTIES

        public List<RewardItem> GreetingReward
        {
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // A null GreetingReward is written as the literal null. Otherwise each item's ToJson
            // text is joined with commas inside brackets, so two rewards give [r1,r2] and an empty
            // list gives [].
            string[] list = new string[]
            {
                "\"greeting_reward\":" + ((object)this.GreetingReward == null ? "null" : "[" + string.Join(",", (from i in this.GreetingReward select i.ToJson()).ToArray()) + "]")
                , 

            };
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public SetKakaoGreetingNoticeResponse LoadJson(JsonData json)
        {
            // Returns the freshly parsed object; the receiver's list is not replaced.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static SetKakaoGreetingNoticeResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static SetKakaoGreetingNoticeResponse Parse(JsonData jsonData)
        {
            return jsonData.Create<SetKakaoGreetingNoticeResponse>(null);
        }

        #endregion
    }
}
