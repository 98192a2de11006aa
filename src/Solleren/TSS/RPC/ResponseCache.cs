/*
 * Defines the response objects that RPC calls return, each a plain holder of public get/set
 * properties with three conversions. Parse(string) turns raw text into a LitJson JsonData tree
 * with JsonMapper.ToObject, and Parse(JsonData) hands that tree to the Create extension to build
 * the typed object. LoadJson exposes the same path through IJsonLoadable, so generic code can load
 * any of these types through the interface. ToString goes the other way, building a JSON object by
 * hand from snake_case key fragments. No state is shared between classes or instances, and no call
 * order is needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// Carries a list of card ids under the key "card_ids"; its shape and ToString output match
    /// GetStrifeCardsResponse exactly, so only the class name tells the two apart.
    /// </summary>
    public class GetWarCardsResponse : IJsonLoadable<GetWarCardsResponse>
    {
        public GetWarCardsResponse() { }

        /// <summary>
        /// Elements are nullable ints, so a single entry may be null while the list itself is
        /// present; each element, null or not, is passed to ToJson when serialising.
        /// </summary>
        public System.Collections.Generic.List<int?> CardIds { get; set; }

        public override string ToString()
        {
            // Each array entry is one complete "key":value pair, and their order here is the order
            // of keys in the output. The trailing comma after the last entry is legal in a C#
            // array initializer and adds no element, so no stray comma reaches the JSON.
            var jsonData = new[] {
                "\"card_ids\":" + (CardIds == null ? "null" : "[" + String.Join(",", CardIds.Select(i => i.ToJson()).ToArray()) + "]"),
                
            };
            // Joining the pairs with commas and wrapping them in braces gives the object text. A
            // null CardIds gives {"card_ids":null}, and an empty list gives {"card_ids":[]}
            // because String.Join over no items yields an empty string. If the elements' ToJson
            // yield 3 and 7, the output is {"card_ids":[3,7]}.
            return "{" + String.Join(",", jsonData) + "}";
        }

        /// <summary>
        /// Returns whatever Parse builds from json and does not read or change the instance it is
        /// called on, so the caller must use the returned object.
        /// </summary>
        public GetWarCardsResponse LoadJson(JsonData json) { return Parse(json); }

		/// <summary>
		/// Text goes through JsonMapper.ToObject first, so malformed JSON fails there before any
		/// typed construction happens.
		/// </summary>
		public static GetWarCardsResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		/// <summary>
		/// default(GetWarCardsResponse) is null, because this is a class, so Create receives null
		/// as its second argument; the typed object comes from what Create returns.
		/// </summary>
		public static GetWarCardsResponse Parse(JsonData jsonData) { return jsonData.Create<GetWarCardsResponse>(default(GetWarCardsResponse)); }
    }

    /// <summary>
    /// Same members and same "card_ids" key as GetWarCardsResponse; a change to one is usually
    /// mirrored in the other to keep their JSON identical.
    /// </summary>
    public class GetStrifeCardsResponse : IJsonLoadable<GetStrifeCardsResponse>
    {
        public GetStrifeCardsResponse() { }

        public System.Collections.Generic.List<int?> CardIds { get; set; }

        public override string ToString()
        {
            var jsonData = new[] {
                "\"card_ids\":" + (CardIds == null ? "null" : "[" + String.Join(",", CardIds.Select(i => i.ToJson()).ToArray()) + "]"),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public GetStrifeCardsResponse LoadJson(JsonData json) { return Parse(json); }

		public static GetStrifeCardsResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static GetStrifeCardsResponse Parse(JsonData jsonData) { return jsonData.Create<GetStrifeCardsResponse>(default(GetStrifeCardsResponse)); }
    }

    /// <summary>
    /// Holds full CardCharacter objects rather than bare ids, written under the key "cards".
    /// </summary>
    public class GetCardsForWarDeckBuildingResponse : IJsonLoadable<GetCardsForWarDeckBuildingResponse>
    {
        public GetCardsForWarDeckBuildingResponse() { }

        public System.Collections.Generic.List<CardCharacter> Cards { get; set; }

        public override string ToString()
        {
            // Cards is wrapped in brackets directly with no null branch, unlike CardIds above, so
            // the array text is built from whatever the list holds; an empty list gives
            // "cards":[].
            var jsonData = new[] {
                "\"cards\":[" + String.Join(",", Cards.Select(i => i.ToJson()).ToArray()) + "]",
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public GetCardsForWarDeckBuildingResponse LoadJson(JsonData json) { return Parse(json); }

		public static GetCardsForWarDeckBuildingResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static GetCardsForWarDeckBuildingResponse Parse(JsonData jsonData) { return jsonData.Create<GetCardsForWarDeckBuildingResponse>(default(GetCardsForWarDeckBuildingResponse)); }
    }

    /// <summary>
    /// Same shape and "cards" key as GetCardsForWarDeckBuildingResponse.
    /// </summary>
    public class GetCardsForStrifeDeckBuildingResponse : IJsonLoadable<GetCardsForStrifeDeckBuildingResponse>
    {
        public GetCardsForStrifeDeckBuildingResponse() { }

        public System.Collections.Generic.List<CardCharacter> Cards { get; set; }

        public override string ToString()
        {
            var jsonData = new[] {
                "\"cards\":[" + String.Join(",", Cards.Select(i => i.ToJson()).ToArray()) + "]",
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public GetCardsForStrifeDeckBuildingResponse LoadJson(JsonData json) { return Parse(json); }

		public static GetCardsForStrifeDeckBuildingResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static GetCardsForStrifeDeckBuildingResponse Parse(JsonData jsonData) { return jsonData.Create<GetCardsForStrifeDeckBuildingResponse>(default(GetCardsForStrifeDeckBuildingResponse)); }
    }

    public class GetTransitionFromWarFooterResponse : IJsonLoadable<GetTransitionFromWarFooterResponse>
    {
        public GetTransitionFromWarFooterResponse() { }

        /// <summary>
        /// A bool always has a value, so "is_transition_strife" is always written as a boolean and
        /// never as null.
        /// </summary>
        public bool IsTransitionStrife { get; set; }

        public override string ToString()
        {
            var jsonData = new[] {
                "\"is_transition_strife\":" + IsTransitionStrife.ToJson(),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public GetTransitionFromWarFooterResponse LoadJson(JsonData json) { return Parse(json); }

		public static GetTransitionFromWarFooterResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static GetTransitionFromWarFooterResponse Parse(JsonData jsonData) { return jsonData.Create<GetTransitionFromWarFooterResponse>(default(GetTransitionFromWarFooterResponse)); }
    }

    /// <summary>
    /// Groups what a facility build returns: an action code, the queue entry, resource totals, and
    /// optional point and coupon objects.
    /// </summary>
    public class BuildFacilityResponse : IJsonLoadable<BuildFacilityResponse>
    {
        public BuildFacilityResponse() { }

        /// <summary>
        /// ActionType is a plain int whose meaning is not defined here; it is copied to
        /// "action_type" unchanged.
        /// </summary>
        public int ActionType { get; set; }

        public QueueFacility Queue { get; set; }

        public ResourceStatus ResourceStatus { get; set; }

        public UserPoint UserPoint { get; set; }

        public UserCoupon UserCoupon { get; set; }

        public override string ToString()
        {
            // Five pairs in fixed order. Only user_point and user_coupon get the null branch, so
            // when both are null the tail of the output reads
            // "user_point":null,"user_coupon":null.
            var jsonData = new[] {
                "\"action_type\":" + ActionType.ToJson(),
                "\"queue\":" + Queue.ToJson(),
                "\"resource_status\":" + ResourceStatus.ToJson(),
                "\"user_point\":" + (UserPoint == null ? "null" : UserPoint.ToJson()),
                "\"user_coupon\":" + (UserCoupon == null ? "null" : UserCoupon.ToJson()),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public BuildFacilityResponse LoadJson(JsonData json) { return Parse(json); }

		public static BuildFacilityResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static BuildFacilityResponse Parse(JsonData jsonData) { return jsonData.Create<BuildFacilityResponse>(default(BuildFacilityResponse)); }
    }

    /// <summary>
    /// A trimmed form of BuildFacilityResponse that carries only the action code and the queue
    /// entry.
    /// </summary>
    public class RemoveFacilityResponse : IJsonLoadable<RemoveFacilityResponse>
    {
        public RemoveFacilityResponse() { }

        public int ActionType { get; set; }

        public QueueFacility Queue { get; set; }

        public override string ToString()
        {
            var jsonData = new[] {
                "\"action_type\":" + ActionType.ToJson(),
                "\"queue\":" + Queue.ToJson(),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public RemoveFacilityResponse LoadJson(JsonData json) { return Parse(json); }

		public static RemoveFacilityResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static RemoveFacilityResponse Parse(JsonData jsonData) { return jsonData.Create<RemoveFacilityResponse>(default(RemoveFacilityResponse)); }
    }

    /// <summary>
    /// Carries the action code and the resource status, with no queue entry.
    /// </summary>
    public class CancelQueueFacilityResponse : IJsonLoadable<CancelQueueFacilityResponse>
    {
        public CancelQueueFacilityResponse() { }

        public int ActionType { get; set; }

        public ResourceStatus ResourceStatus { get; set; }

        public override string ToString()
        {
            var jsonData = new[] {
                "\"action_type\":" + ActionType.ToJson(),
                "\"resource_status\":" + ResourceStatus.ToJson(),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public CancelQueueFacilityResponse LoadJson(JsonData json) { return Parse(json); }

		public static CancelQueueFacilityResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static CancelQueueFacilityResponse Parse(JsonData jsonData) { return jsonData.Create<CancelQueueFacilityResponse>(default(CancelQueueFacilityResponse)); }
    }

    /// <summary>
    /// Returns the unit together with the point and coupon objects.
    /// </summary>
    public class ReturnTroopsNowResponse : IJsonLoadable<ReturnTroopsNowResponse>
    {
        public ReturnTroopsNowResponse() { }

        public Unit Unit { get; set; }

        public UserPoint UserPoint { get; set; }

        public UserCoupon UserCoupon { get; set; }

        public override string ToString()
        {
            // Only user_coupon has the null branch here; unit and user_point go to ToJson
            // directly, which differs from BuildFacilityResponse, where user_point is also
            // guarded.
            var jsonData = new[] {
                "\"unit\":" + Unit.ToJson(),
                "\"user_point\":" + UserPoint.ToJson(),
                "\"user_coupon\":" + (UserCoupon == null ? "null" : UserCoupon.ToJson()),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public ReturnTroopsNowResponse LoadJson(JsonData json) { return Parse(json); }

		public static ReturnTroopsNowResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static ReturnTroopsNowResponse Parse(JsonData jsonData) { return jsonData.Create<ReturnTroopsNowResponse>(default(ReturnTroopsNowResponse)); }
    }

    /// <summary>
    /// Identical members and ToString to ReturnTroopsNowResponse, including which fields get the
    /// null branch.
    /// </summary>
    public class ReturnWarTroopsNowResponse : IJsonLoadable<ReturnWarTroopsNowResponse>
    {
        public ReturnWarTroopsNowResponse() { }

        public Unit Unit { get; set; }

        public UserPoint UserPoint { get; set; }

        public UserCoupon UserCoupon { get; set; }

        public override string ToString()
        {
            var jsonData = new[] {
                "\"unit\":" + Unit.ToJson(),
                "\"user_point\":" + UserPoint.ToJson(),
                "\"user_coupon\":" + (UserCoupon == null ? "null" : UserCoupon.ToJson()),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public ReturnWarTroopsNowResponse LoadJson(JsonData json) { return Parse(json); }

		public static ReturnWarTroopsNowResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static ReturnWarTroopsNowResponse Parse(JsonData jsonData) { return jsonData.Create<ReturnWarTroopsNowResponse>(default(ReturnWarTroopsNowResponse)); }
    }

    /// <summary>
    /// Pairs the unit with the QueueBattle entry written under the key "return_queue".
    /// </summary>
    public class ReturnReinforceTroopsWaitingResponse : IJsonLoadable<ReturnReinforceTroopsWaitingResponse>
    {
        public ReturnReinforceTroopsWaitingResponse() { }

        public Unit Unit { get; set; }

        public QueueBattle ReturnQueue { get; set; }

        public override string ToString()
        {
            var jsonData = new[] {
                "\"unit\":" + Unit.ToJson(),
                "\"return_queue\":" + ReturnQueue.ToJson(),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public ReturnReinforceTroopsWaitingResponse LoadJson(JsonData json) { return Parse(json); }

		public static ReturnReinforceTroopsWaitingResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static ReturnReinforceTroopsWaitingResponse Parse(JsonData jsonData) { return jsonData.Create<ReturnReinforceTroopsWaitingResponse>(default(ReturnReinforceTroopsWaitingResponse)); }
    }

    /// <summary>
    /// Same shape as ReturnReinforceTroopsWaitingResponse; both write unit, then return_queue.
    /// </summary>
    public class ReturnWarReinforceTroopsWaitingResponse : IJsonLoadable<ReturnWarReinforceTroopsWaitingResponse>
    {
        public ReturnWarReinforceTroopsWaitingResponse() { }

        public Unit Unit { get; set; }

        public QueueBattle ReturnQueue { get; set; }

        public override string ToString()
        {
            var jsonData = new[] {
                "\"unit\":" + Unit.ToJson(),
                "\"return_queue\":" + ReturnQueue.ToJson(),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public ReturnWarReinforceTroopsWaitingResponse LoadJson(JsonData json) { return Parse(json); }

		public static ReturnWarReinforceTroopsWaitingResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static ReturnWarReinforceTroopsWaitingResponse Parse(JsonData jsonData) { return jsonData.Create<ReturnWarReinforceTroopsWaitingResponse>(default(ReturnWarReinforceTroopsWaitingResponse)); }
    }

    /// <summary>
    /// Third class with this unit plus return_queue shape; all three emit the same keys in the same
    /// order.
    /// </summary>
    public class ReturnStrifeReinforceTroopsWaitingResponse : IJsonLoadable<ReturnStrifeReinforceTroopsWaitingResponse>
    {
        public ReturnStrifeReinforceTroopsWaitingResponse() { }

        public Unit Unit { get; set; }

        public QueueBattle ReturnQueue { get; set; }

        public override string ToString()
        {
            var jsonData = new[] {
                "\"unit\":" + Unit.ToJson(),
                "\"return_queue\":" + ReturnQueue.ToJson(),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public ReturnStrifeReinforceTroopsWaitingResponse LoadJson(JsonData json) { return Parse(json); }

		public static ReturnStrifeReinforceTroopsWaitingResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static ReturnStrifeReinforceTroopsWaitingResponse Parse(JsonData jsonData) { return jsonData.Create<ReturnStrifeReinforceTroopsWaitingResponse>(default(ReturnStrifeReinforceTroopsWaitingResponse)); }
    }

    /// <summary>
    /// Returns the whole LoginUserInfo under "login_user_info" rather than single fields, with an
    /// optional coupon.
    /// </summary>
    public class FinishConstructionNowResponse : IJsonLoadable<FinishConstructionNowResponse>
    {
        public FinishConstructionNowResponse() { }

        public LoginUserInfo LoginUserInfo { get; set; }

        public UserCoupon UserCoupon { get; set; }

        public override string ToString()
        {
            // login_user_info is written with no null branch; only user_coupon falls back to the
            // literal null.
            var jsonData = new[] {
                "\"login_user_info\":" + LoginUserInfo.ToJson(),
                "\"user_coupon\":" + (UserCoupon == null ? "null" : UserCoupon.ToJson()),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public FinishConstructionNowResponse LoadJson(JsonData json) { return Parse(json); }

		public static FinishConstructionNowResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static FinishConstructionNowResponse Parse(JsonData jsonData) { return jsonData.Create<FinishConstructionNowResponse>(default(FinishConstructionNowResponse)); }
    }

    public class SetVillageNameResponse : IJsonLoadable<SetVillageNameResponse>
    {
        public SetVillageNameResponse() { }

        /// <summary>
        /// The single property is written under "village" with no null branch.
        /// </summary>
        public Village Village { get; set; }

        public override string ToString()
        {
            var jsonData = new[] {
                "\"village\":" + Village.ToJson(),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public SetVillageNameResponse LoadJson(JsonData json) { return Parse(json); }

		public static SetVillageNameResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static SetVillageNameResponse Parse(JsonData jsonData) { return jsonData.Create<SetVillageNameResponse>(default(SetVillageNameResponse)); }
    }

    /// <summary>
    /// Bundles notification, resource status and points; none of the three has a null branch in
    /// ToString.
    /// </summary>
    public class CheckNewInfoResponse : IJsonLoadable<CheckNewInfoResponse>
    {
        public CheckNewInfoResponse() { }

        public NewInfoNotification Notification { get; set; }

        public ResourceStatus ResourceStatus { get; set; }

        public UserPoint UserPoint { get; set; }

        public override string ToString()
        {
            var jsonData = new[] {
                "\"notification\":" + Notification.ToJson(),
                "\"resource_status\":" + ResourceStatus.ToJson(),
                "\"user_point\":" + UserPoint.ToJson(),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public CheckNewInfoResponse LoadJson(JsonData json) { return Parse(json); }

		public static CheckNewInfoResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static CheckNewInfoResponse Parse(JsonData jsonData) { return jsonData.Create<CheckNewInfoResponse>(default(CheckNewInfoResponse)); }
    }

    public class GetUserPrefsResponse : IJsonLoadable<GetUserPrefsResponse>
    {
        public GetUserPrefsResponse() { }

        /// <summary>
        /// Data is typed as string and goes through the string ToJson, so whatever structure it
        /// carries stays a single value in the output rather than being expanded into nested keys.
        /// </summary>
        public string Data { get; set; }

        public override string ToString()
        {
            var jsonData = new[] {
                "\"data\":" + Data.ToJson(),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public GetUserPrefsResponse LoadJson(JsonData json) { return Parse(json); }

		public static GetUserPrefsResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static GetUserPrefsResponse Parse(JsonData jsonData) { return jsonData.Create<GetUserPrefsResponse>(default(GetUserPrefsResponse)); }
    }

    /// <summary>
    /// Has no properties; it exists so the call still has a typed IJsonLoadable result.
    /// </summary>
    public class SetUserPrefsResponse : IJsonLoadable<SetUserPrefsResponse>
    {
        public SetUserPrefsResponse() { }

        public override string ToString()
        {
            // The explicit string[] is needed because an empty implicitly typed array has no
            // element type to infer.
            var jsonData = new string[] {
                
            };
            // With no pairs, String.Join returns an empty string, so the result is always exactly
            // {}.
            return "{" + String.Join(",", jsonData) + "}";
        }

        public SetUserPrefsResponse LoadJson(JsonData json) { return Parse(json); }

		public static SetUserPrefsResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static SetUserPrefsResponse Parse(JsonData jsonData) { return jsonData.Create<SetUserPrefsResponse>(default(SetUserPrefsResponse)); }
    }

    /// <summary>
    /// Holds two independent lists, tiles and territory queue entries, and both may be null.
    /// </summary>
    public class GetMapResponse : IJsonLoadable<GetMapResponse>
    {
        public GetMapResponse() { }

        public System.Collections.Generic.List<MapTile> MapTile { get; set; }

        public System.Collections.Generic.List<QueueTerritory> QueueTerritory { get; set; }

        public override string ToString()
        {
            // Both lists take the null branch, so a response with neither list set serialises as
            // {"map_tile":null,"queue_territory":null}; a set list becomes a bracketed array of
            // its elements' ToJson text.
            var jsonData = new[] {
                "\"map_tile\":" + (MapTile == null ? "null" : "[" + String.Join(",", MapTile.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"queue_territory\":" + (QueueTerritory == null ? "null" : "[" + String.Join(",", QueueTerritory.Select(i => i.ToJson()).ToArray()) + "]"),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public GetMapResponse LoadJson(JsonData json) { return Parse(json); }

		public static GetMapResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static GetMapResponse Parse(JsonData jsonData) { return jsonData.Create<GetMapResponse>(default(GetMapResponse)); }
    }

    public class GetWarMapResponse : IJsonLoadable<GetWarMapResponse>
    {
        public GetWarMapResponse() { }

        /// <summary>
        /// Uses WarMapTile rather than MapTile elements, though the key is still "map_tile".
        /// </summary>
        public System.Collections.Generic.List<WarMapTile> MapTile { get; set; }

        public System.Collections.Generic.List<AllianceWarScore> AllianceWarScoreList { get; set; }

        public override string ToString()
        {
            // map_tile has the null branch, while alliance_war_score_list is always bracketed from
            // the list directly.
            var jsonData = new[] {
                "\"map_tile\":" + (MapTile == null ? "null" : "[" + String.Join(",", MapTile.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"alliance_war_score_list\":[" + String.Join(",", AllianceWarScoreList.Select(i => i.ToJson()).ToArray()) + "]",
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public GetWarMapResponse LoadJson(JsonData json) { return Parse(json); }

		public static GetWarMapResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static GetWarMapResponse Parse(JsonData jsonData) { return jsonData.Create<GetWarMapResponse>(default(GetWarMapResponse)); }
    }

    public class GetStrifeMapResponse : IJsonLoadable<GetStrifeMapResponse>
    {
        public GetStrifeMapResponse() { }

        /// <summary>
        /// Shares the WarMapTile element type with GetWarMapResponse, but pairs it with team scores
        /// instead of alliance scores.
        /// </summary>
        public System.Collections.Generic.List<WarMapTile> MapTile { get; set; }

        public System.Collections.Generic.List<TeamStrifeScore> TeamStrifeScoreList { get; set; }

        public override string ToString()
        {
            // Same pattern as GetWarMapResponse: map_tile may be written as null, while the score
            // list is always bracketed.
            var jsonData = new[] {
                "\"map_tile\":" + (MapTile == null ? "null" : "[" + String.Join(",", MapTile.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"team_strife_score_list\":[" + String.Join(",", TeamStrifeScoreList.Select(i => i.ToJson()).ToArray()) + "]",
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        /// <summary>
        /// Same delegation as in every other class: the instance method forwards to the static
        /// Parse(JsonData).
        /// </summary>
        public GetStrifeMapResponse LoadJson(JsonData json) { return Parse(json); }
		public static GetStrifeMapResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }
		public static GetStrifeMapResponse Parse(JsonData jsonData) { return jsonData.Create<GetStrifeMapResponse>(default(GetStrifeMapResponse)); }
    }

    public class GetMapOutlineResponse : IJsonLoadable<GetMapOutlineResponse>
    {
        public GetMapOutlineResponse() { }

        /// <summary>
        /// The id is kept as a string and written through string ToJson under "map_tile_info_id".
        /// </summary>
        public string MapTileInfoId { get; set; }

        public override string ToString()
        {
            var jsonData = new[] {
                "\"map_tile_info_id\":" + MapTileInfoId.ToJson(),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public GetMapOutlineResponse LoadJson(JsonData json) { return Parse(json); }

		public static GetMapOutlineResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static GetMapOutlineResponse Parse(JsonData jsonData) { return jsonData.Create<GetMapOutlineResponse>(default(GetMapOutlineResponse)); }
    }

    public class GetWarMapOutlineResponse : IJsonLoadable<GetWarMapOutlineResponse>
    {
        public GetWarMapOutlineResponse() { }

        /// <summary>
        /// Same single-string shape as GetMapOutlineResponse, under "war_map_tile_info_id".
        /// </summary>
        public string WarMapTileInfoId { get; set; }

        public override string ToString()
        {
            var jsonData = new[] {
                "\"war_map_tile_info_id\":" + WarMapTileInfoId.ToJson(),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public GetWarMapOutlineResponse LoadJson(JsonData json) { return Parse(json); }

		public static GetWarMapOutlineResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static GetWarMapOutlineResponse Parse(JsonData jsonData) { return jsonData.Create<GetWarMapOutlineResponse>(default(GetWarMapOutlineResponse)); }
    }

    public class GetStrifeMapOutlineResponse : IJsonLoadable<GetStrifeMapOutlineResponse>
    {
        public GetStrifeMapOutlineResponse() { }

        /// <summary>
        /// Same single-string shape, under "strife_map_tile_info_id".
        /// </summary>
        public string StrifeMapTileInfoId { get; set; }

        public override string ToString()
        {
            var jsonData = new[] {
                "\"strife_map_tile_info_id\":" + StrifeMapTileInfoId.ToJson(),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public GetStrifeMapOutlineResponse LoadJson(JsonData json) { return Parse(json); }

		public static GetStrifeMapOutlineResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static GetStrifeMapOutlineResponse Parse(JsonData jsonData) { return jsonData.Create<GetStrifeMapOutlineResponse>(default(GetStrifeMapOutlineResponse)); }
    }

    public class GetBaseCaptureListResponse : IJsonLoadable<GetBaseCaptureListResponse>
    {
        public GetBaseCaptureListResponse() { }

        /// <summary>
        /// A list of BaseCaptureInfo entries that may be null as a whole.
        /// </summary>
        public System.Collections.Generic.List<BaseCaptureInfo> InfoList { get; set; }

        /// <summary>
        /// Plain strings, each written through string ToJson, so the array holds JSON string values
        /// rather than objects.
        /// </summary>
        public System.Collections.Generic.List<string> BaseCaptureNotification { get; set; }

        public override string ToString()
        {
            // Both lists take the null branch independently, so one may be written as null while
            // the other is an array; for example, a null InfoList with notifications present gives
            // "info_list":null followed by the bracketed strings.
            var jsonData = new[] {
                "\"info_list\":" + (InfoList == null ? "null" : "[" + String.Join(",", InfoList.Select(i => i.ToJson()).ToArray()) + "]"),
                "\"base_capture_notification\":" + (BaseCaptureNotification == null ? "null" : "[" + String.Join(",", BaseCaptureNotification.Select(i => i.ToJson()).ToArray()) + "]"),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public GetBaseCaptureListResponse LoadJson(JsonData json) { return Parse(json); }

		public static GetBaseCaptureListResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static GetBaseCaptureListResponse Parse(JsonData jsonData) { return jsonData.Create<GetBaseCaptureListResponse>(default(GetBaseCaptureListResponse)); }
    }

    public class GetBaseCaptureDetailResponse : IJsonLoadable<GetBaseCaptureDetailResponse>
    {
        public GetBaseCaptureDetailResponse() { }

        /// <summary>
        /// A single detail object that may be absent.
        /// </summary>
        public BaseCaptureDetail Detail { get; set; }

        public override string ToString()
        {
            // A missing Detail is written as {"detail":null} instead of being passed to ToJson.
            var jsonData = new[] {
                "\"detail\":" + (Detail == null ? "null" : Detail.ToJson()),
                
            };
            return "{" + String.Join(",", jsonData) + "}";
        }

        public GetBaseCaptureDetailResponse LoadJson(JsonData json) { return Parse(json); }

		public static GetBaseCaptureDetailResponse Parse(string json) { return Parse(JsonMapper.ToObject(json)); }

		public static GetBaseCaptureDetailResponse Parse(JsonData jsonData) { return jsonData.Create<GetBaseCaptureDetailResponse>(default(GetBaseCaptureDetailResponse)); }
    }

    
}
