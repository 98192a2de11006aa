/*
 * Builds the new-info check and user preference RPC responses from LitJson JsonData and renders
 * them back to text. Create returns null for null or non-object input and otherwise fills fields
 * from named keys. Nested parts go through other Create overloads, and the preference data uses
 * JsonData's explicit string conversion.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {


        public static string ToJson(this CheckNewInfoResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static CheckNewInfoResponse Create(this JsonData jsonData, CheckNewInfoResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            CheckNewInfoResponse data = new CheckNewInfoResponse();
            // Notification, resource status and user point are parsed independently, so any of
            // them may be null on its own.
            data.Notification = Create(jsonData.GetValueOrDefault("notification"), default(NewInfoNotification));
            data.ResourceStatus = Create(jsonData.GetValueOrDefault("resource_status"), default(ResourceStatus));
            data.UserPoint = Create(jsonData.GetValueOrDefault("user_point"), default(UserPoint));
            return data;
        }



        public static string ToJson(this GetUserPrefsResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static GetUserPrefsResponse Create(this JsonData jsonData, GetUserPrefsResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetUserPrefsResponse data = new GetUserPrefsResponse();
            // The data key is kept as a string; nothing here parses its contents further.
            data.Data = (string)jsonData.GetValueOrDefault("data");
            return data;
        }



        public static string ToJson(this SetUserPrefsResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static SetUserPrefsResponse Create(this JsonData jsonData, SetUserPrefsResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            // No keys are read, so any JSON object yields an empty instance.
            SetUserPrefsResponse data = new SetUserPrefsResponse();
            return data;
        }
    }
}
