/*
 * Carries three counts, InviteCnt, AlreadyCnt and PresentCnt, and converts them between JSON and
 * object form. Text becomes a JsonData tree via JsonMapper.ToObject, then Parse(JsonData) builds
 * the object through Create, and LoadJson follows the same path. ToString writes the three counts
 * back as one JSON object.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// send invite mobage native response.
    /// </summary>
    public class SendInviteMobageNativeResponse : IJsonLoadable<SendInviteMobageNativeResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public SendInviteMobageNativeResponse()
        {
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// The three counts are plain ints, so each is 0 on a new instance and is never written as
        /// null.
        /// </summary>
        public int InviteCnt
        {
            get; set;
        }

        public int AlreadyCnt
        {
            get; set;
        }

        public int PresentCnt
        {
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // The keys come out in declaration order, joined by commas. For example, counts 3, 1
            // and 2 give {"invite_cnt":,"already_cnt":,"present_cnt":}, each key followed by the
            // ToJson text of its number. The trailing comma adds no fourth element.
            string[] list = new string[]
            {
                "\"invite_cnt\":" + this.InviteCnt.ToJson()
                , "\"already_cnt\":" + this.AlreadyCnt.ToJson()
                , "\"present_cnt\":" + this.PresentCnt.ToJson()
                , 

            };
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public SendInviteMobageNativeResponse LoadJson(JsonData json)
        {
            // Returns a new object from Parse; this instance's counts stay unchanged.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static SendInviteMobageNativeResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static SendInviteMobageNativeResponse Parse(JsonData jsonData)
        {
            return jsonData.Create<SendInviteMobageNativeResponse>(null);
        }

        #endregion
    }
}
