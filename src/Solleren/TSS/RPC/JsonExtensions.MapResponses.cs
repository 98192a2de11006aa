/*
 * Turns map, bookmark and base-capture RPC payloads into typed responses and renders those
 * responses back to text. Create overloads reject null or non-object input with null and otherwise
 * fill a new response key by key. Lists and nested objects go through the matching Create overload
 * chosen by a default argument, and identifier strings use JsonData's explicit string conversion.
 * The notification list in the base-capture list response takes a separate path: it is
 * re-serialized and parsed by JsonMapper.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        public static string ToJson(this GetMapResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Tiles and territory queues are two independent lists; one can be null while the other is
        /// filled.
        /// </summary>
        public static GetMapResponse Create(this JsonData jsonData, GetMapResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetMapResponse data = new GetMapResponse();
            data.MapTile = Create(jsonData.GetValueOrDefault("map_tile"), default(System.Collections.Generic.List<MapTile>));
            data.QueueTerritory = Create(jsonData.GetValueOrDefault("queue_territory"), default(System.Collections.Generic.List<QueueTerritory>));
            return data;
        }



        public static string ToJson(this GetWarMapResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// War maps use WarMapTile rather than MapTile for map_tile, so the same key maps to a
        /// different element type than in GetMapResponse.
        /// </summary>
        public static GetWarMapResponse Create(this JsonData jsonData, GetWarMapResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetWarMapResponse data = new GetWarMapResponse();
            data.MapTile = Create(jsonData.GetValueOrDefault("map_tile"), default(System.Collections.Generic.List<WarMapTile>));
            data.AllianceWarScoreList = Create(jsonData.GetValueOrDefault("alliance_war_score_list"), default(System.Collections.Generic.List<AllianceWarScore>));
            return data;
        }



        public static string ToJson(this GetStrifeMapResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Shares the WarMapTile list with the war map but pairs it with team strife scores instead
        /// of alliance war scores.
        /// </summary>
        public static GetStrifeMapResponse Create(this JsonData jsonData, GetStrifeMapResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetStrifeMapResponse data = new GetStrifeMapResponse();
            data.MapTile = Create(jsonData.GetValueOrDefault("map_tile"), default(System.Collections.Generic.List<WarMapTile>));
            data.TeamStrifeScoreList = Create(jsonData.GetValueOrDefault("team_strife_score_list"), default(System.Collections.Generic.List<TeamStrifeScore>));
            return data;
        }



        public static string ToJson(this GetMapOutlineResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static GetMapOutlineResponse Create(this JsonData jsonData, GetMapOutlineResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetMapOutlineResponse data = new GetMapOutlineResponse();
            // The explicit string conversion of JsonData gives the tile info id as text.
            data.MapTileInfoId = (string)jsonData.GetValueOrDefault("map_tile_info_id");
            return data;
        }



        public static string ToJson(this GetWarMapOutlineResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static GetWarMapOutlineResponse Create(this JsonData jsonData, GetWarMapOutlineResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetWarMapOutlineResponse data = new GetWarMapOutlineResponse();
            data.WarMapTileInfoId = (string)jsonData.GetValueOrDefault("war_map_tile_info_id");
            return data;
        }



        public static string ToJson(this GetStrifeMapOutlineResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static GetStrifeMapOutlineResponse Create(this JsonData jsonData, GetStrifeMapOutlineResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetStrifeMapOutlineResponse data = new GetStrifeMapOutlineResponse();
            data.StrifeMapTileInfoId = (string)jsonData.GetValueOrDefault("strife_map_tile_info_id");
            return data;
        }
        
        
        public static string ToJson(this GetBaseCaptureListResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Of the methods shown, only this one reads one field through the shared Create path and
        /// another through JsonMapper.
        /// </summary>
        public static GetBaseCaptureListResponse Create(this JsonData jsonData, GetBaseCaptureListResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetBaseCaptureListResponse data = new GetBaseCaptureListResponse();
            data.InfoList = Create(jsonData.GetValueOrDefault("info_list"), default(System.Collections.Generic.List<BaseCaptureInfo>));
            // An absent key gives null. A present value is turned back into JSON text by
            // JsonData's own ToJson instance method, which takes precedence over the extensions
            // here, and is then mapped by JsonMapper into a list of strings.
            data.BaseCaptureNotification = !jsonData.ContainsKey("base_capture_notification") ? null : JsonMapper.ToObject<System.Collections.Generic.List<string>>(jsonData["base_capture_notification"].ToJson());
            return data;
        }



        public static string ToJson(this GetBaseCaptureDetailResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static GetBaseCaptureDetailResponse Create(this JsonData jsonData, GetBaseCaptureDetailResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetBaseCaptureDetailResponse data = new GetBaseCaptureDetailResponse();
            data.Detail = Create(jsonData.GetValueOrDefault("detail"), default(BaseCaptureDetail));
            return data;
        }



        public static string ToJson(this RegisterBaseCaptureResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// The info list and the error message are read independently, so a response can carry
        /// both.
        /// </summary>
        public static RegisterBaseCaptureResponse Create(this JsonData jsonData, RegisterBaseCaptureResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            RegisterBaseCaptureResponse data = new RegisterBaseCaptureResponse();
            data.InfoList = Create(jsonData.GetValueOrDefault("info_list"), default(System.Collections.Generic.List<BaseCaptureInfo>));
            data.RegisterErrorMessage = (string)jsonData.GetValueOrDefault("register_error_message");
            return data;
        }



        public static string ToJson(this DeleteBaseCaptureResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Only info_list is read, through the same BaseCaptureInfo list overload as the register
        /// and list responses.
        /// </summary>
        public static DeleteBaseCaptureResponse Create(this JsonData jsonData, DeleteBaseCaptureResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            DeleteBaseCaptureResponse data = new DeleteBaseCaptureResponse();
            data.InfoList = Create(jsonData.GetValueOrDefault("info_list"), default(System.Collections.Generic.List<BaseCaptureInfo>));
            return data;
        }



        public static string ToJson(this SetBookmarkMapResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// bookmark_map is built by the BookmarkMap overload; a non-object value leaves the field
        /// null.
        /// </summary>
        public static SetBookmarkMapResponse Create(this JsonData jsonData, SetBookmarkMapResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            SetBookmarkMapResponse data = new SetBookmarkMapResponse();
            data.BookmarkMap = Create(jsonData.GetValueOrDefault("bookmark_map"), default(BookmarkMap));
            return data;
        }



        /// <summary>
        /// Renders the response through its ToString, giving the text null for a null response.
        /// </summary>
        public static string ToJson(this GetBookmarkMapResponse item)
        {
            return item != null ? item.ToString() : "null";
        }
    }
}
