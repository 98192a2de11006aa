/*
 * Carries greeting counters, their maximums and reset times, optional monthly counterparts, a
 * friend update count and a present flag. Parsing and serializing follow the same path as the
 * other responses: Parse(string) builds JsonData with JsonMapper.ToObject, Parse(JsonData) creates
 * the object through Create, and LoadJson forwards to Parse. ToString writes all eight fields as
 * one JSON object and handles the optional ones specially.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// GetKakaoGreetingCountResponse.
    /// </summary>
    public class GetKakaoGreetingCountResponse : IJsonLoadable<GetKakaoGreetingCountResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary> 
        public GetKakaoGreetingCountResponse()
        {
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// A plain int, so it always has a value; 0 on a new instance.
        /// </summary>
        public int GreetingCount
        {
            get; set;
        }

        public int GreetingMaxCount
        {
            get; set;
        }

        public string GreetingResetTime
        {
            get; set;
        }

        /// <summary>
        /// The monthly counts are nullable ints, so ToString can write null for them instead of a
        /// number.
        /// </summary>
        public int? MonthlyGreetingCount
        {
            get; set;
        }

        public int? MonthlyGreetingMaxCount
        {
            get; set;
        }

        public string MonthlyGreetingResetTime
        {
            get; set;
        }

        public int? FriendUpdateCount
        {
            get; set;
        }

        /// <summary>
        /// Nullable, so it has three states: true, false, or no value, which is written as null.
        /// </summary>
        public bool? HasPresent
        {
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // The four nullable fields use a HasValue check, and MonthlyGreetingResetTime uses a
            // reference null check. GreetingResetTime has no check, and the two plain ints always
            // have values. For example, on a new instance the four nullable keys and
            // monthly_greeting_reset_time all come out as null, while greeting_count and
            // greeting_max_count come out as the ToJson text of 0.
            string[] list = new string[]
            {
                "\"greeting_count\":" + this.GreetingCount.ToJson()
                , "\"greeting_max_count\":" + this.GreetingMaxCount.ToJson()
                , "\"greeting_reset_time\":" + this.GreetingResetTime.ToJson()
                , "\"monthly_greeting_count\":" + (!this.MonthlyGreetingCount.HasValue ? "null" : this.MonthlyGreetingCount.ToJson())
                , "\"monthly_greeting_max_count\":" + (!this.MonthlyGreetingMaxCount.HasValue ? "null" : this.MonthlyGreetingMaxCount.ToJson())
                , "\"monthly_greeting_reset_time\":" + ((object)this.MonthlyGreetingResetTime == null ? "null" : this.MonthlyGreetingResetTime.ToJson())
                , "\"friend_update_count\":" + (!this.FriendUpdateCount.HasValue ? "null" : this.FriendUpdateCount.ToJson())
                , "\"has_present\":" + (!this.HasPresent.HasValue ? "null" : this.HasPresent.ToJson())
                , 

            };
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public GetKakaoGreetingCountResponse LoadJson(JsonData json)
        {
            // Returns a new object from Parse; this instance keeps its own values.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static GetKakaoGreetingCountResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static GetKakaoGreetingCountResponse Parse(JsonData jsonData)
        {
            return jsonData.Create<GetKakaoGreetingCountResponse>(null);
        }

        #endregion
    }
}
