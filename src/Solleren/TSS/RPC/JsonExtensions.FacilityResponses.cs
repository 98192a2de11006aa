/*
 * Builds facility, construction and troop-return RPC responses from LitJson JsonData and renders
 * them back to text. Every Create overload first rejects null or non-object input by returning
 * null, then creates a fresh response and fills each field from one key. Nested objects go through
 * the Create overload chosen by the static type of the default argument. Scalar keys are converted
 * with JsonData's explicit casts. The ToJson overloads are independent of Create: they only call
 * the response's ToString, with null mapped to the text null.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        /// <summary>
        /// ToString decides the output; a null response gives the text null rather than an
        /// exception.
        /// </summary>
        public static string ToJson(this BuildFacilityResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// The result is null for a null or non-object payload, so callers must check it before
        /// reading fields. Fields are filled in a fixed key order, but each read is independent of
        /// the others.
        /// </summary>
        public static BuildFacilityResponse Create(this JsonData jsonData, BuildFacilityResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            BuildFacilityResponse data = new BuildFacilityResponse();
            // The explicit int conversion of JsonData reads action_type as a plain int, not a
            // nullable one as with the int? reads in the troop status responses.
            data.ActionType = (int)jsonData.GetValueOrDefault("action_type");
            // default(QueueFacility) is always null; only its static type matters, steering the
            // call to the QueueFacility overload of Create.
            data.Queue = Create(jsonData.GetValueOrDefault("queue"), default(QueueFacility));
            data.ResourceStatus = Create(jsonData.GetValueOrDefault("resource_status"), default(ResourceStatus));
            data.UserPoint = Create(jsonData.GetValueOrDefault("user_point"), default(UserPoint));
            data.UserCoupon = Create(jsonData.GetValueOrDefault("user_coupon"), default(UserCoupon));
            return data;
        }



        public static string ToJson(this RemoveFacilityResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Removing reads the same action_type and queue keys as building, but leaves the other
        /// build fields unset on the new instance.
        /// </summary>
        public static RemoveFacilityResponse Create(this JsonData jsonData, RemoveFacilityResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            RemoveFacilityResponse data = new RemoveFacilityResponse();
            data.ActionType = (int)jsonData.GetValueOrDefault("action_type");
            data.Queue = Create(jsonData.GetValueOrDefault("queue"), default(QueueFacility));
            return data;
        }



        public static string ToJson(this CancelQueueFacilityResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Only action_type and resource_status are read; other fields keep their constructor
        /// defaults.
        /// </summary>
        public static CancelQueueFacilityResponse Create(this JsonData jsonData, CancelQueueFacilityResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            CancelQueueFacilityResponse data = new CancelQueueFacilityResponse();
            data.ActionType = (int)jsonData.GetValueOrDefault("action_type");
            data.ResourceStatus = Create(jsonData.GetValueOrDefault("resource_status"), default(ResourceStatus));
            return data;
        }



        public static string ToJson(this ReturnTroopsNowResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Unit, user point and coupon are each built by their own Create overload, so each is null
        /// when its value is not a JSON object.
        /// </summary>
        public static ReturnTroopsNowResponse Create(this JsonData jsonData, ReturnTroopsNowResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            ReturnTroopsNowResponse data = new ReturnTroopsNowResponse();
            data.Unit = Create(jsonData.GetValueOrDefault("unit"), default(Unit));
            data.UserPoint = Create(jsonData.GetValueOrDefault("user_point"), default(UserPoint));
            data.UserCoupon = Create(jsonData.GetValueOrDefault("user_coupon"), default(UserCoupon));
            return data;
        }



        public static string ToJson(this ReturnWarTroopsNowResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Reads exactly the same three keys as ReturnTroopsNowResponse; the two methods differ
        /// only in the response type they produce.
        /// </summary>
        public static ReturnWarTroopsNowResponse Create(this JsonData jsonData, ReturnWarTroopsNowResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            ReturnWarTroopsNowResponse data = new ReturnWarTroopsNowResponse();
            data.Unit = Create(jsonData.GetValueOrDefault("unit"), default(Unit));
            data.UserPoint = Create(jsonData.GetValueOrDefault("user_point"), default(UserPoint));
            data.UserCoupon = Create(jsonData.GetValueOrDefault("user_coupon"), default(UserCoupon));
            return data;
        }



        public static string ToJson(this ReturnReinforceTroopsWaitingResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// return_queue is parsed as a QueueBattle, not a QueueFacility, because the default
        /// argument's type picks the overload.
        /// </summary>
        public static ReturnReinforceTroopsWaitingResponse Create(this JsonData jsonData, ReturnReinforceTroopsWaitingResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            ReturnReinforceTroopsWaitingResponse data = new ReturnReinforceTroopsWaitingResponse();
            data.Unit = Create(jsonData.GetValueOrDefault("unit"), default(Unit));
            data.ReturnQueue = Create(jsonData.GetValueOrDefault("return_queue"), default(QueueBattle));
            return data;
        }



        public static string ToJson(this ReturnWarReinforceTroopsWaitingResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Same two keys and types as the plain reinforce-return response, producing the war
        /// variant.
        /// </summary>
        public static ReturnWarReinforceTroopsWaitingResponse Create(this JsonData jsonData, ReturnWarReinforceTroopsWaitingResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            ReturnWarReinforceTroopsWaitingResponse data = new ReturnWarReinforceTroopsWaitingResponse();
            data.Unit = Create(jsonData.GetValueOrDefault("unit"), default(Unit));
            data.ReturnQueue = Create(jsonData.GetValueOrDefault("return_queue"), default(QueueBattle));
            return data;
        }



        public static string ToJson(this ReturnStrifeReinforceTroopsWaitingResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Same two keys and types again, producing the strife variant of the reinforce-return
        /// response.
        /// </summary>
        public static ReturnStrifeReinforceTroopsWaitingResponse Create(this JsonData jsonData, ReturnStrifeReinforceTroopsWaitingResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            ReturnStrifeReinforceTroopsWaitingResponse data = new ReturnStrifeReinforceTroopsWaitingResponse();
            data.Unit = Create(jsonData.GetValueOrDefault("unit"), default(Unit));
            data.ReturnQueue = Create(jsonData.GetValueOrDefault("return_queue"), default(QueueBattle));
            return data;
        }



        public static string ToJson(this FinishConstructionNowResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// login_user_info is built through its own overload, so a non-object value leaves
        /// LoginUserInfo null while UserCoupon can still be set.
        /// </summary>
        public static FinishConstructionNowResponse Create(this JsonData jsonData, FinishConstructionNowResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            FinishConstructionNowResponse data = new FinishConstructionNowResponse();
            data.LoginUserInfo = Create(jsonData.GetValueOrDefault("login_user_info"), default(LoginUserInfo));
            data.UserCoupon = Create(jsonData.GetValueOrDefault("user_coupon"), default(UserCoupon));
            return data;
        }



        public static string ToJson(this SetVillageNameResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Only the village key is read, through the Village overload of Create.
        /// </summary>
        public static SetVillageNameResponse Create(this JsonData jsonData, SetVillageNameResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            SetVillageNameResponse data = new SetVillageNameResponse();
            data.Village = Create(jsonData.GetValueOrDefault("village"), default(Village));
            return data;
        }
    }
}
