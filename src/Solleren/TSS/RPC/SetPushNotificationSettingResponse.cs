/*
 * Represents the reply to a push notification setting update, which has no properties. It still
 * offers the same Parse, LoadJson and ToString path as the other responses, with Parse(string)
 * going through JsonData into JsonExtensions.Create.
 */
using System;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// SetPushNotificationSettingをリクエストしたときのレスポンス
    /// </summary>
    public class SetPushNotificationSettingResponse : IJsonLoadable<SetPushNotificationSettingResponse> {
        public SetPushNotificationSettingResponse() {}

        public override String ToString() {
            // The array is empty, so String.Join returns an empty string and ToString always
            // yields {}.
            string[] objs = {
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Returns Parse's result and reads nothing from the receiving instance.
        /// </summary>
        public SetPushNotificationSettingResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static SetPushNotificationSettingResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static SetPushNotificationSettingResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<SetPushNotificationSettingResponse>(jsonData, null); 
        }
    }
}
