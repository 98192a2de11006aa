/*
 * Holds the list of push notification settings the server returns. Parse(string) reads text into
 * JsonData, and Parse(JsonData) builds the object through JsonExtensions.Create. LoadJson forwards
 * to Parse, and ToString writes the list back as a JSON array under one key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// GetPushNotificationSettingをリクエストしたときのレスポンス
    /// </summary>
    public class GetPushNotificationSettingResponse : IJsonLoadable<GetPushNotificationSettingResponse> {
        public GetPushNotificationSettingResponse() {}
        /// <summary>
        /// プッシュ通知情報
        /// </summary>
        public List<PushNotification> PushNotification { get; set; }

        public override String ToString() {
            // The property shares its name with its element type, and `this.` names the property
            // explicitly. It must be non-null, since Select on null throws, and an empty list
            // serializes as [].
            string[] objs = {
                "\"push_notification\":["+string.Join(",", this.PushNotification.Select(i => JsonExtensions.ToJson(i))
	        .ToArray()) + "]",
            };
            return "{" + String.Join(",", objs) + "}";
        }
        /// <summary>
        /// Uses no state of the receiving instance; callers keep the returned object.
        /// </summary>
        public GetPushNotificationSettingResponse LoadJson(JsonData json) {
            return Parse(json);
        }
        public static GetPushNotificationSettingResponse Parse(string json) {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetPushNotificationSettingResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create<GetPushNotificationSettingResponse>(jsonData, null); 
        }
    }
}
