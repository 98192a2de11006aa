/*
 * Carries one flag, IsSendGreeting, and moves it between JSON text and object form. Text is read
 * into JsonData via JsonMapper.ToObject, and Parse(JsonData) then creates the object through
 * Create; LoadJson forwards to the same path. ToString writes the flag back as a one-key JSON
 * object.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// IsSendKakaoGreetingResponse.
    /// </summary>
    public class IsSendKakaoGreetingResponse : IJsonLoadable<IsSendKakaoGreetingResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public IsSendKakaoGreetingResponse()
        {
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// A plain bool, so it is false on a new instance and never written as null.
        /// </summary>
        public bool IsSendGreeting
        {
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // There is one entry only, because the trailing comma adds no array element.
            string[] list = new string[]
            {
                "\"is_send_greeting\":" + this.IsSendGreeting.ToJson()
                , 

            };
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public IsSendKakaoGreetingResponse LoadJson(JsonData json)
        {
            // Returns a new parsed object; the receiver is left as it was.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static IsSendKakaoGreetingResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static IsSendKakaoGreetingResponse Parse(JsonData jsonData)
        {
            return jsonData.Create<IsSendKakaoGreetingResponse>(null);
        }

        #endregion
    }
}
