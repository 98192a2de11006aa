/*
 * Four response classes that move data between JSON text and typed properties. Reading has three
 * entry points that end in one place: Parse(string) builds a JsonData tree with
 * JsonMapper.ToObject, Parse(JsonData) passes that tree to JsonExtensions.Create, and the instance
 * method LoadJson forwards to the same static Parse. Writing goes through ToString, which turns
 * each property into a "key":value fragment, joins the fragments with commas and wraps them in
 * braces. The classes share no state, and each object holds only its own properties.
 */
using System.Linq;
using System.Collections.Generic;
using System.IO;

using Solleren.TSS;
using Solleren.TSS.RPC;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    public class HuntAreaDungeonResponse : IJsonLoadable<HuntAreaDungeonResponse> {

        public QueueDungeon DungeonQueue { get; set; }
        public string SearchEndDate { get; set; }

        public override string ToString() {
            // The array order sets the key order in the output, so this response prints as
            // {"dungeon_queue":...,"search_end_date":...}.
            var elements = new []{
                "\"dungeon_queue\":" + DungeonQueue.ToJson(),
                "\"search_end_date\":" + SearchEndDate.ToJson()
            };
            
            return "{" + string.Join(",", elements) + "}";
        }

        /// <summary>
        /// The object this is called on is never passed to Parse, so its properties are not filled
        /// in; callers must use the returned object.
        /// </summary>
        public HuntAreaDungeonResponse LoadJson(JsonData json) {
            return HuntAreaDungeonResponse.Parse(json);
        }

        public static HuntAreaDungeonResponse Parse(string json) {
            return HuntAreaDungeonResponse.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// The null is cast to the response type so that Create gets an argument with a static
        /// type; only the type is supplied here, not a value.
        /// </summary>
        public static HuntAreaDungeonResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (HuntAreaDungeonResponse)null);
        }

    }

    public class CancelQueueAreaDungeonResponse : IJsonLoadable<CancelQueueAreaDungeonResponse> {

        public QueueDungeon Queue { get; set; }

        public override string ToString() {
            var elements = new []{
                "\"queue\":" + Queue.ToJson()
            };
            
            return "{" + string.Join(",", elements) + "}";
        }

        public CancelQueueAreaDungeonResponse LoadJson(JsonData json) {
            return CancelQueueAreaDungeonResponse.Parse(json);
        }

        public static CancelQueueAreaDungeonResponse Parse(string json) {
            return CancelQueueAreaDungeonResponse.Parse(JsonMapper.ToObject(json));
        }

        public static CancelQueueAreaDungeonResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (CancelQueueAreaDungeonResponse)null);
        }

    }

    public class GetAreaDungeonReportsResponse : IJsonLoadable<GetAreaDungeonReportsResponse> {

        public List<AreaDungeonReport> Results { get; set; }

        public override string ToString() {
            // A null Results list is written as the literal null. An empty list becomes [] because
            // string.Join over no items gives an empty string.
            var elements = new []{
                "\"results\":" + (Results == null ? "null" : "[" + string.Join(",", Results.Select(i => i.ToJson()).ToArray()) + "]")
            };
            
            return "{" + string.Join(",", elements) + "}";
        }

        public GetAreaDungeonReportsResponse LoadJson(JsonData json) {
            return GetAreaDungeonReportsResponse.Parse(json);
        }

        public static GetAreaDungeonReportsResponse Parse(string json) {
            return GetAreaDungeonReportsResponse.Parse(JsonMapper.ToObject(json));
        }

        public static GetAreaDungeonReportsResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (GetAreaDungeonReportsResponse)null);
        }

    }

    public class ReduceTimeAreaDungeonHuntResponse : IJsonLoadable<ReduceTimeAreaDungeonHuntResponse> {

        public List<QueueDungeon> DungeonQueues { get; set; }
        public string SearchEndDate { get; set; }
        public UserPoint UserPoint { get; set; }
        public UserCoupon UserCoupon { get; set; }

        public override string ToString() {
            // Each list is mapped item by item through ToJson and wrapped in brackets, so two
            // queued entries give "dungeon_queues":[q1,q2], where q1 and q2 are the items' own
            // JSON.
            var elements = new []{
                "\"dungeon_queues\":" + (DungeonQueues == null ? "null" : "[" + string.Join(",", DungeonQueues.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"search_end_date\":" + (SearchEndDate == null ? "null" : SearchEndDate.ToJson()),
                "\"user_point\":" + UserPoint.ToJson(),
                "\"user_coupon\":" + (UserCoupon == null ? "null" : UserCoupon.ToJson())
            };
            
            return "{" + string.Join(",", elements) + "}";
        }

        public ReduceTimeAreaDungeonHuntResponse LoadJson(JsonData json) {
            return ReduceTimeAreaDungeonHuntResponse.Parse(json);
        }

        public static ReduceTimeAreaDungeonHuntResponse Parse(string json) {
            return ReduceTimeAreaDungeonHuntResponse.Parse(JsonMapper.ToObject(json));
        }

        public static ReduceTimeAreaDungeonHuntResponse Parse(JsonData jsonData) {
            return JsonExtensions.Create(jsonData, (ReduceTimeAreaDungeonHuntResponse)null);
        }

    }

}
