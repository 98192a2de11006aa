/*
 * Sends one server request per game action (map tiles, villages, user preferences, base capture,
 * bookmarks) and turns the reply into a typed response object. Each full overload builds a
 * JsonData body and runs PostTextFromWww against BaseUrl plus a fixed path. It then either reports
 * a transport failure through the error callback or passes the raw text to ParseResponse with a
 * typed Parse delegate. The short overloads only forward to the full ones with null error,
 * cancellation and progress arguments. No state is shared between calls: each iterator keeps its
 * response and error text in its own captured locals and reads them only after the request
 * iteration finishes.
 */
using System.Collections;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public partial class API : APIInterface, IResponseRaiser
    {
        /// <summary>
        /// 補給退却
        /// </summary>
        /// <param name="unitId">部隊ID</param>
        /// <param name="success">成功時の戻り値</param>
        /// <param name="error">エラー時のコールバック関数(nullの場合はErrorHandler)</param>
        public IEnumerator ReturnStrifeReinforceTroopsWaiting(
            int unitId, System.Action<ReturnStrifeReinforceTroopsWaitingResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The path is appended to BaseUrl when the request is made, so the same path string
            // also appears in the debug error text below. Changing it changes both the endpoint
            // and what is logged.
            var path = "/strife/reinforce_return.php";
            // The request body starts empty, and each argument becomes one key, so the body here
            // is {"unit_id":N}. For example, unitId 42 gives {"unit_id":42}, which args.ToJson()
            // shows in debug error messages.
            var args = new JsonData();
            args["unit_id"] = unitId;
            // The two locals stay null until the matching callback passed to PostTextFromWww
            // assigns them. After the loop, a non-null errorText marks a transport failure, and in
            // every other case responseText goes to ParseResponse.
            string responseText = null;
            string errorText = null;
            // Re-yielding each item lets whoever drives this enumerator step through every wait
            // inside PostTextFromWww. If iteration stops early and the enumerator is disposed, the
            // code after the loop never runs, so neither callback is invoked.
            foreach (var item in PostTextFromWww(
                    BaseUrl + path, args, false,
                    throwIfCancelRequested, reportProgress,
                    x => responseText = x, x => errorText = x)) yield return item;
            // The default handler is chosen only after the request finishes, so ErrorHandler is
            // read at that point, not when the method is called. It must be set before both the
            // transport-error branch and ParseResponse, because both call error.
            if (error == null)
            {
                error = ErrorHandler;
            }
            // A non-null errorText is treated as a transport failure even if responseText was also
            // set. The method returns without parsing, so success is not called on this path.
            if (errorText != null)
            {
                // Every transport failure is reported with the API.TIMEOUT code, so callers cannot
                // tell causes apart by code alone. In debug builds, the message gets the full URL,
                // the JSON body and the raw error text appended; in release builds it is
                // DefaultErrorMessage only.
                error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }
            // The string names the call for ParseResponse. The Parse lambda turns the JsonData
            // into the typed response, and success is wrapped in a lambda, so a null success is
            // not dereferenced until that wrapper runs.
            ParseResponse<ReturnStrifeReinforceTroopsWaitingResponse>(
                "ReturnStrifeReinforceTroopsWaiting",
                responseText,
                false,
                jsonData => ReturnStrifeReinforceTroopsWaitingResponse.Parse(jsonData),
                x => success(x),
                error);
        }

        /// <param name="villageId">村ID</param>
        /// <param name="success">成功時の戻り値</param>
        public IEnumerator FinishConstructionNow(int villageId, System.Action<FinishConstructionNowResponse> success)
        {
            // Calling this overload does not start the request. It only returns the enumerator
            // from the full overload, with a null error (so ErrorHandler applies), no cancellation
            // check and no progress reporting.
            return FinishConstructionNow(villageId, success, null, null, null);
        }

        /// <param name="villageId">村ID</param>
        /// <param name="success">成功時の戻り値</param>
        /// <param name="error">エラー時のコールバック関数(nullの場合はErrorHandler)</param>
        public IEnumerator FinishConstructionNow(
            int villageId, System.Action<FinishConstructionNowResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The endpoint differs from the method name, so code that searches by path and by
            // method name will find different strings for the same call.
            var path = "/facility/charge.php";
            var args = new JsonData();
            // villageId is the only argument. For villageId 3, the body is {"village_id":3} and
            // the request goes to BaseUrl followed by "/facility/charge.php".
            args["village_id"] = villageId;
            string responseText = null;
            string errorText = null;
            foreach (var item in PostTextFromWww(
                    BaseUrl + path, args, false,
                    throwIfCancelRequested, reportProgress,
                    x => responseText = x, x => errorText = x)) yield return item;
            // The same fallback applies whether the caller passed null explicitly or came through
            // the short overload, which always passes null.
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                // Because the body holds only village_id, the debug message for a failed call
                // shows just that key after the URL.
                error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }
            // FinishConstructionNowResponse.Parse receives the JsonData that ParseResponse builds
            // from the text. Success runs only on the path where errorText stayed null.
            ParseResponse<FinishConstructionNowResponse>(
                "FinishConstructionNow",
                responseText,
                false,
                jsonData => FinishConstructionNowResponse.Parse(jsonData),
                x => success(x),
                error);
        }

        /// <summary>
        /// 村の名前を設定する
        /// </summary>
        /// <param name="villageId">村ID</param>
        /// <param name="villageName">村の名称</param>
        /// <param name="success">成功時の戻り値</param>
        public IEnumerator SetVillageName(int villageId, string villageName, System.Action<SetVillageNameResponse> success)
        {
            // The village name is forwarded unchanged. Any validation of length or content is left
            // to the server and to ParseResponse's error path.
            return SetVillageName(villageId, villageName, success, null, null, null);
        }

        /// <summary>
        /// 村の名前を設定する
        /// </summary>
        /// <param name="villageId">村ID</param>
        /// <param name="villageName">村の名称</param>
        /// <param name="success">成功時の戻り値</param>
        /// <param name="error">エラー時のコールバック関数(nullの場合はErrorHandler)</param>
        public IEnumerator SetVillageName(
            int villageId, string villageName, System.Action<SetVillageNameResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            var path = "/facility/set_village_name.php";
            var args = new JsonData();
            args["village_id"] = villageId;
            // The name is stored as a JSON string value, so quotes or other special characters are
            // escaped by the serializer. For village 5 named A, the body is
            // {"village_id":5,"village_name":"A"}.
            args["village_name"] = villageName;
            string responseText = null;
            string errorText = null;
            // Both the ID and the name are in args before the request starts. Changing args after
            // this point would not affect what was sent, but it would change the debug message
            // text.
            foreach (var item in PostTextFromWww(
                    BaseUrl + path, args, false,
                    throwIfCancelRequested, reportProgress,
                    x => responseText = x, x => errorText = x)) yield return item;
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                // In debug builds, the village name the user typed appears in this message,
                // because it is part of args.ToJson().
                error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }
            // The response type is parsed only when the transport step produced no error text.
            ParseResponse<SetVillageNameResponse>(
                "SetVillageName",
                responseText,
                false,
                jsonData => SetVillageNameResponse.Parse(jsonData),
                x => success(x),
                error);
        }

        /// <summary>
        /// 新着のチェック
        /// </summary>
        /// <param name="success">成功時の戻り値</param>
        public IEnumerator CheckNewInfo(System.Action<CheckNewInfoResponse> success)
        {
            // There are no request arguments, so this wrapper only supplies the null error,
            // cancellation and progress values.
            return CheckNewInfo(success, null, null, null);
        }

        /// <summary>
        /// 新着のチェック
        /// </summary>
        /// <param name="success">成功時の戻り値</param>
        /// <param name="error">エラー時のコールバック関数(nullの場合はErrorHandler)</param>
        public IEnumerator CheckNewInfo(
            System.Action<CheckNewInfoResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            var path = "/info/check_new.php";
            // The body stays empty because this endpoint takes no parameters. It is still created,
            // because PostTextFromWww and the debug message both use args.
            var args = new JsonData();
            string responseText = null;
            string errorText = null;
            // The flow is the same as for calls with arguments: the empty body is posted, and the
            // reply text is handed to CheckNewInfoResponse.Parse through ParseResponse.
            foreach (var item in PostTextFromWww(
                    BaseUrl + path, args, false,
                    throwIfCancelRequested, reportProgress,
                    x => responseText = x, x => errorText = x)) yield return item;
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }
            ParseResponse<CheckNewInfoResponse>(
                "CheckNewInfo",
                responseText,
                false,
                jsonData => CheckNewInfoResponse.Parse(jsonData),
                x => success(x),
                error);
        }

        /// <summary>
        /// UI設定情報をを取得する
        /// </summary>
        /// <param name="success">成功時の戻り値</param>
        public IEnumerator GetUserPrefs(System.Action<GetUserPrefsResponse> success)
        {
            // Like CheckNewInfo, this sends no arguments. The wrapper exists only so callers need
            // not pass null three times.
            return GetUserPrefs(success, null, null, null);
        }

        /// <summary>
        /// UI設定情報をを取得する
        /// </summary>
        /// <param name="success">成功時の戻り値</param>
        /// <param name="error">エラー時のコールバック関数(nullの場合はErrorHandler)</param>
        public IEnumerator GetUserPrefs(
            System.Action<GetUserPrefsResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            var path = "/client/get_user_prefs.php";
            // The preferences request carries an empty body, so the server has no client-side
            // input to go on.
            var args = new JsonData();
            string responseText = null;
            string errorText = null;
            foreach (var item in PostTextFromWww(
                    BaseUrl + path, args, false,
                    throwIfCancelRequested, reportProgress,
                    x => responseText = x, x => errorText = x)) yield return item;
            // When the caller passed no handler, failures here go to the shared ErrorHandler, like
            // every other call in this class.
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }
            ParseResponse<GetUserPrefsResponse>(
                "GetUserPrefs",
                responseText,
                false,
                jsonData => GetUserPrefsResponse.Parse(jsonData),
                x => success(x),
                error);
        }

        /// <summary>
        /// UI設定情報をを設定する
        /// </summary>
        /// <param name="data">UI設定情報(任意のJSON)</param>
        /// <param name="success">成功時の戻り値</param>
        public IEnumerator SetUserPrefs(string data, bool? partialUpdate, System.Action<SetUserPrefsResponse> success)
        {
            // partialUpdate may be null, and the full overload then leaves the partial_update key
            // out of the body.
            return SetUserPrefs(data, partialUpdate, success, null, null, null);
        }

        /// <summary>
        /// UI設定情報をを設定する
        /// </summary>
        /// <param name="data">UI設定情報(任意のJSON)</param>
        /// <param name="success">成功時の戻り値</param>
        /// <param name="error">エラー時のコールバック関数(nullの場合はErrorHandler)</param>
        public IEnumerator SetUserPrefs(
            string data, bool? partialUpdate, System.Action<SetUserPrefsResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            var path = "/client/set_user_prefs.php";
            var args = new JsonData();
            // data is sent as a JSON string value, not as a nested object. For data {"a":1}, the
            // body holds "data":"{\"a\":1}", so the caller must serialize the preferences to text
            // before calling.
            args["data"] = data;
            // A null partialUpdate adds no key at all, rather than a JSON null. With true, the
            // body is {"data":"...","partial_update":true}; with null it is {"data":"..."}.
            if (partialUpdate != null)
            {
                args["partial_update"] = partialUpdate.Value;
            }
            string responseText = null;
            string errorText = null;
            foreach (var item in PostTextFromWww(
                    BaseUrl + path, args, false,
                    throwIfCancelRequested, reportProgress,
                    x => responseText = x, x => errorText = x)) yield return item;
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                // The debug message includes the whole preferences string, so large preference
                // payloads make this message long.
                error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }
            // The parsed SetUserPrefsResponse reaches success only after both the transport and
            // the parse step succeed.
            ParseResponse<SetUserPrefsResponse>(
                "SetUserPrefs",
                responseText,
                false,
                jsonData => SetUserPrefsResponse.Parse(jsonData),
                x => success(x),
                error);
        }

        /// <summary>
        /// マップデータ取得
        /// </summary>
        /// <param name="mapX">マップの左上のタイルのマップX座標</param>
        /// <param name="mapY">マップの左上のタイルのマップY座標</param>
        /// <param name="sideLength">取得するタイルの数（マップの一辺の長さ）</param>
        /// <param name="success">成功時の戻り値</param>
        public IEnumerator GetMap(int mapX, int mapY, int? sideLength, System.Action<GetMapResponse> success)
        {
            // sideLength is forwarded as given, so null here also means the side_length key is
            // omitted.
            return GetMap(mapX, mapY, sideLength, success, null, null, null);
        }

        /// <summary>
        /// マップデータ取得
        /// </summary>
        /// <param name="mapX">マップの左上のタイルのマップX座標</param>
        /// <param name="mapY">マップの左上のタイルのマップY座標</param>
        /// <param name="sideLength">取得するタイルの数（マップの一辺の長さ）</param>
        /// <param name="success">成功時の戻り値</param>
        /// <param name="error">エラー時のコールバック関数(nullの場合はErrorHandler)</param>
        public IEnumerator GetMap(
            int mapX, int mapY, int? sideLength, System.Action<GetMapResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // GetMap, GetWarMap and GetStrifeMap build identical bodies and differ only in this
            // path and in the response type they parse.
            var path = "/map/map.php";
            var args = new JsonData();
            args["map_x"] = mapX;
            args["map_y"] = mapY;
            // The side length is optional. For example, GetMap(10, 20, null) sends
            // {"map_x":10,"map_y":20}, and GetMap(10, 20, 5) sends
            // {"map_x":10,"map_y":20,"side_length":5}.
            if (sideLength != null)
            {
                args["side_length"] = sideLength.Value;
            }
            // The reply text can be large for big side lengths, but it is held in this local only
            // until ParseResponse has consumed it.
            string responseText = null;
            string errorText = null;
            foreach (var item in PostTextFromWww(
                    BaseUrl + path, args, false,
                    throwIfCancelRequested, reportProgress,
                    x => responseText = x, x => errorText = x)) yield return item;
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                // The coordinates and any side length in the debug text let a failed tile request
                // be matched to the exact area asked for.
                error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }
            ParseResponse<GetMapResponse>(
                "GetMap",
                responseText,
                false,
                jsonData => GetMapResponse.Parse(jsonData),
                x => success(x),
                error);
        }

        /// <summary>
        /// マップデータ取得 (部隊の戦闘情報を含む)
        /// </summary>
        /// <param name="mapX">マップの左上のタイルのマップX座標</param>
        /// <param name="mapY">マップの左上のタイルのマップY座標</param>
        /// <param name="sideLength">取得するタイルの数（マップの一辺の長さ）</param>
        /// <param name="success">成功時の戻り値</param>
        public IEnumerator GetWarMap(int mapX, int mapY, int? sideLength, System.Action<GetWarMapResponse> success)
        {
            // Same argument handling as GetMap, but the result is typed as GetWarMapResponse.
            return GetWarMap(mapX, mapY, sideLength, success, null, null, null);
        }

        /// <summary>
        /// マップデータ取得 (部隊の戦闘情報を含む)
        /// </summary>
        /// <param name="mapX">マップの左上のタイルのマップX座標</param>
        /// <param name="mapY">マップの左上のタイルのマップY座標</param>
        /// <param name="sideLength">取得するタイルの数（マップの一辺の長さ）</param>
        /// <param name="success">成功時の戻り値</param>
        /// <param name="error">エラー時のコールバック関数(nullの場合はErrorHandler)</param>
        public IEnumerator GetWarMap(
            int mapX, int mapY, int? sideLength, System.Action<GetWarMapResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // Only the path segment changes from the plain map call. Pointing this at the plain
            // map path would still send valid arguments, but the reply would be parsed as
            // GetWarMapResponse.
            var path = "/war/map.php";
            var args = new JsonData();
            args["map_x"] = mapX;
            args["map_y"] = mapY;
            // The same omission rule as GetMap applies: a null sideLength sends only map_x and
            // map_y.
            if (sideLength != null)
            {
                args["side_length"] = sideLength.Value;
            }
            string responseText = null;
            string errorText = null;
            foreach (var item in PostTextFromWww(
                    BaseUrl + path, args, false,
                    throwIfCancelRequested, reportProgress,
                    x => responseText = x, x => errorText = x)) yield return item;
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                // The error code is API.TIMEOUT here too, regardless of whether the failure came
                // from the war map endpoint or from the network.
                error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }
            ParseResponse<GetWarMapResponse>(
                "GetWarMap",
                responseText,
                false,
                jsonData => GetWarMapResponse.Parse(jsonData),
                x => success(x),
                error);
        }

        /// <summary>
        /// マップデータ取得 (戦場情報)
        /// </summary>
        /// <param name="mapX">マップの左上のタイルのマップX座標</param>
        /// <param name="mapY">マップの左上のタイルのマップY座標</param>
        /// <param name="sideLength">取得するタイルの数（マップの一辺の長さ）</param>
        /// <param name="success">成功時の戻り値</param>
        public IEnumerator GetStrifeMap(int mapX, int mapY, int? sideLength, System.Action<GetStrifeMapResponse> success)
        {
            // This forwards to the strife variant with no handler, so failures go to ErrorHandler.
            return GetStrifeMap(mapX, mapY, sideLength, success, null, null, null);
        }

        /// <summary>
        /// マップデータ取得 (戦場情報)
        /// </summary>
        /// <param name="mapX">マップの左上のタイルのマップX座標</param>
        /// <param name="mapY">マップの左上のタイルのマップY座標</param>
        /// <param name="sideLength">取得するタイルの数（マップの一辺の長さ）</param>
        /// <param name="success">成功時の戻り値</param>
        /// <param name="error">エラー時のコールバック関数(nullの場合はErrorHandler)</param>
        public IEnumerator GetStrifeMap(
            int mapX, int mapY, int? sideLength, System.Action<GetStrifeMapResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // This is the third path sharing the map_x, map_y and side_length body. Only the
            // response type and this path distinguish it.
            var path = "/strife/map.php";
            var args = new JsonData();
            args["map_x"] = mapX;
            args["map_y"] = mapY;
            // A side length of 0 is still sent as "side_length":0, because only null is left out.
            if (sideLength != null)
            {
                args["side_length"] = sideLength.Value;
            }
            string responseText = null;
            string errorText = null;
            foreach (var item in PostTextFromWww(
                    BaseUrl + path, args, false,
                    throwIfCancelRequested, reportProgress,
                    x => responseText = x, x => errorText = x)) yield return item;
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }
            // The reply is typed as GetStrifeMapResponse. The string passed first is the name
            // ParseResponse receives for this call.
            ParseResponse<GetStrifeMapResponse>(
                "GetStrifeMap",
                responseText,
                false,
                jsonData => GetStrifeMapResponse.Parse(jsonData),
                x => success(x),
                error);
        }

        /// <summary>
        /// マップ情報 取得(1画面)
        /// </summary>
        /// <param name="ix">マップ画面のX座標</param>
        /// <param name="iy">マップ画面のY座標</param>
        /// <param name="success">成功時の戻り値</param>
        public IEnumerator GetMapOutline(int ix, int iy, System.Action<GetMapOutlineResponse> success)
        {
            // ix and iy are forwarded unchanged. These calls have no optional argument, so the
            // body always has both keys.
            return GetMapOutline(ix, iy, success, null, null, null);
        }

        /// <summary>
        /// マップ情報 取得(1画面)
        /// </summary>
        /// <param name="ix">マップ画面のX座標</param>
        /// <param name="iy">マップ画面のY座標</param>
        /// <param name="success">成功時の戻り値</param>
        /// <param name="error">エラー時のコールバック関数(nullの場合はErrorHandler)</param>
        public IEnumerator GetMapOutline(
            int ix, int iy, System.Action<GetMapOutlineResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            var path = "/map/tile_outline.php";
            var args = new JsonData();
            // The body uses the keys ix and iy as they stand. For ix 2 and iy 4, it is
            // {"ix":2,"iy":4}.
            args["ix"] = ix;
            args["iy"] = iy;
            string responseText = null;
            string errorText = null;
            // As in the other calls, the outline request completes inside this loop before any
            // error or response handling runs.
            foreach (var item in PostTextFromWww(
                    BaseUrl + path, args, false,
                    throwIfCancelRequested, reportProgress,
                    x => responseText = x, x => errorText = x)) yield return item;
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }
            ParseResponse<GetMapOutlineResponse>(
                "GetMapOutline",
                responseText,
                false,
                jsonData => GetMapOutlineResponse.Parse(jsonData),
                x => success(x),
                error);
        }

        /// <summary>
        /// マップ情報 取得(1画面) (部隊の戦闘情報を含む)
        /// </summary>
        /// <param name="ix">マップ画面のX座標</param>
        /// <param name="iy">マップ画面のY座標</param>
        /// <param name="success">成功時の戻り値</param>
        public IEnumerator GetWarMapOutline(int ix, int iy, System.Action<GetWarMapOutlineResponse> success)
        {
            // This is the war-map counterpart of GetMapOutline and takes the same two screen
            // coordinates.
            return GetWarMapOutline(ix, iy, success, null, null, null);
        }

        /// <summary>
        /// マップ情報 取得(1画面) (部隊の戦闘情報を含む)
        /// </summary>
        /// <param name="ix">マップ画面のX座標</param>
        /// <param name="iy">マップ画面のY座標</param>
        /// <param name="success">成功時の戻り値</param>
        /// <param name="error">エラー時のコールバック関数(nullの場合はErrorHandler)</param>
        public IEnumerator GetWarMapOutline(
            int ix, int iy, System.Action<GetWarMapOutlineResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The body is the same as GetMapOutline, under the war path, and the result is parsed
            // as GetWarMapOutlineResponse.
            var path = "/war/tile_outline.php";
            var args = new JsonData();
            args["ix"] = ix;
            args["iy"] = iy;
            string responseText = null;
            string errorText = null;
            foreach (var item in PostTextFromWww(
                    BaseUrl + path, args, false,
                    throwIfCancelRequested, reportProgress,
                    x => responseText = x, x => errorText = x)) yield return item;
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                // In debug builds, this message carries the ix and iy values along with the war
                // outline URL.
                error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }
            ParseResponse<GetWarMapOutlineResponse>(
                "GetWarMapOutline",
                responseText,
                false,
                jsonData => GetWarMapOutlineResponse.Parse(jsonData),
                x => success(x),
                error);
        }

        /// <summary>
        /// マップ情報 取得 (戦場情報)
        /// </summary>
        /// <param name="ix">マップ画面のX座標</param>
        /// <param name="iy">マップ画面のY座標</param>
        /// <param name="success">成功時の戻り値</param>
        public IEnumerator GetStrifeMapOutline(int ix, int iy, System.Action<GetStrifeMapOutlineResponse> success)
        {
            // Like the other outline wrappers, this passes null for error, cancellation and
            // progress.
            return GetStrifeMapOutline(ix, iy, success, null, null, null);
        }

        /// <summary>
        /// マップ情報 取得 (戦場情報)
        /// </summary>
        /// <param name="ix">マップ画面のX座標</param>
        /// <param name="iy">マップ画面のY座標</param>
        /// <param name="success">成功時の戻り値</param>
        /// <param name="error">エラー時のコールバック関数(nullの場合はErrorHandler)</param>
        public IEnumerator GetStrifeMapOutline(
            int ix, int iy, System.Action<GetStrifeMapOutlineResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // This is the strife outline path. Its body matches the other two outline calls
            // exactly.
            var path = "/strife/tile_outline.php";
            var args = new JsonData();
            args["ix"] = ix;
            args["iy"] = iy;
            string responseText = null;
            string errorText = null;
            foreach (var item in PostTextFromWww(
                    BaseUrl + path, args, false,
                    throwIfCancelRequested, reportProgress,
                    x => responseText = x, x => errorText = x)) yield return item;
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }
            // GetStrifeMapOutlineResponse.Parse runs only if errorText stayed null.
            ParseResponse<GetStrifeMapOutlineResponse>(
                "GetStrifeMapOutline",
                responseText,
                false,
                jsonData => GetStrifeMapOutlineResponse.Parse(jsonData),
                x => success(x),
                error);
        }

        /// <summary>
        /// 拠点制圧可能な拠点の一覧を取得する
        /// </summary>
        /// <param name="requireNotification">拠点情報の不足をサーバへリクエストするフラグ</param>
        /// <param name="success">成功時の戻り値</param>
        public IEnumerator GetBaseCaptureList(bool requireNotification, System.Action<GetBaseCaptureListResponse> success)
        {
            // requireNotification is a plain bool, so unlike the nullable arguments it is always
            // sent.
            return GetBaseCaptureList(requireNotification, success, null, null, null);
        }

        /// <summary>
        /// 拠点制圧可能な拠点の一覧を取得する
        /// </summary>
        /// <param name="requireNotification">拠点情報の不足をサーバへリクエストするフラグ</param>
        /// <param name="success">成功時の戻り値</param>
        /// <param name="error">エラー時のコールバック関数(nullの場合はErrorHandler)</param>
        public IEnumerator GetBaseCaptureList(
            bool requireNotification, System.Action<GetBaseCaptureListResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            var path = "/base_capture/get_base_capture_list.php";
            var args = new JsonData();
            // The flag is always written, as true or false. For false, the body is
            // {"require_notification":false}.
            args["require_notification"] = requireNotification;
            string responseText = null;
            string errorText = null;
            foreach (var item in PostTextFromWww(
                    BaseUrl + path, args, false,
                    throwIfCancelRequested, reportProgress,
                    x => responseText = x, x => errorText = x)) yield return item;
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }
            // The capture list reply is parsed into GetBaseCaptureListResponse and delivered to
            // success.
            ParseResponse<GetBaseCaptureListResponse>(
                "GetBaseCaptureList",
                responseText,
                false,
                jsonData => GetBaseCaptureListResponse.Parse(jsonData),
                x => success(x),
                error);
        }

        /// <summary>
        /// 拠点制圧情報取得
        /// </summary>
        /// <param name="mapPos">拠点が存在するマップ座標</param>
        /// <param name="success">成功時の戻り値</param>
        public IEnumerator GetBaseCaptureDetail(Position mapPos, System.Action<GetBaseCaptureDetailResponse> success)
        {
            // The Position is passed through unchanged. It is converted to JSON only in the full
            // overload.
            return GetBaseCaptureDetail(mapPos, success, null, null, null);
        }

        /// <summary>
        /// 拠点制圧情報取得
        /// </summary>
        /// <param name="mapPos">拠点が存在するマップ座標</param>
        /// <param name="success">成功時の戻り値</param>
        /// <param name="error">エラー時のコールバック関数(nullの場合はErrorHandler)</param>
        public IEnumerator GetBaseCaptureDetail(
            Position mapPos, System.Action<GetBaseCaptureDetailResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            var path = "/base_capture/get_base_capture_detail.php";
            var args = new JsonData();
            // JsonExtensions.ToJsonData turns the Position into a JsonData value stored under
            // map_pos, so the coordinates travel as a nested value inside the body rather than as
            // separate top-level keys.
            args["map_pos"] = JsonExtensions.ToJsonData(mapPos);
            string responseText = null;
            string errorText = null;
            foreach (var item in PostTextFromWww(
                    BaseUrl + path, args, false,
                    throwIfCancelRequested, reportProgress,
                    x => responseText = x, x => errorText = x)) yield return item;
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                // Because map_pos is nested, args.ToJson() in the debug message shows the
                // position's own fields inside the map_pos entry.
                error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }
            ParseResponse<GetBaseCaptureDetailResponse>(
                "GetBaseCaptureDetail",
                responseText,
                false,
                jsonData => GetBaseCaptureDetailResponse.Parse(jsonData),
                x => success(x),
                error);
        }

        /// <summary>
        /// 拠点制圧の登録
        /// </summary>
        /// <param name="mapPos">マップ座標</param>
        /// <param name="success">成功時の戻り値</param>
        public IEnumerator RegisterBaseCapture(Position mapPos, System.Action<RegisterBaseCaptureResponse> success)
        {
            // This uses the same Position-based argument as GetBaseCaptureDetail but posts to the
            // register endpoint.
            return RegisterBaseCapture(mapPos, success, null, null, null);
        }

        /// <summary>
        /// 拠点制圧の登録
        /// </summary>
        /// <param name="mapPos">マップ座標</param>
        /// <param name="success">成功時の戻り値</param>
        /// <param name="error">エラー時のコールバック関数(nullの場合はErrorHandler)</param>
        public IEnumerator RegisterBaseCapture(
            Position mapPos, System.Action<RegisterBaseCaptureResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            var path = "/base_capture/register_base_capture.php";
            var args = new JsonData();
            // The conversion matches GetBaseCaptureDetail, so register and detail requests for the
            // same position send the same map_pos value.
            args["map_pos"] = JsonExtensions.ToJsonData(mapPos);
            string responseText = null;
            string errorText = null;
            foreach (var item in PostTextFromWww(
                    BaseUrl + path, args, false,
                    throwIfCancelRequested, reportProgress,
                    x => responseText = x, x => errorText = x)) yield return item;
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }
            // Registration results come back as RegisterBaseCaptureResponse, and only on the path
            // without transport error text.
            ParseResponse<RegisterBaseCaptureResponse>(
                "RegisterBaseCapture",
                responseText,
                false,
                jsonData => RegisterBaseCaptureResponse.Parse(jsonData),
                x => success(x),
                error);
        }

        /// <summary>
        /// 拠点制圧の登録情報削除
        /// </summary>
        /// <param name="baseCaptureId">拠点制圧テーブルID</param>
        /// <param name="success">成功時の戻り値</param>
        public IEnumerator DeleteBaseCapture(int baseCaptureId, System.Action<DeleteBaseCaptureResponse> success)
        {
            // The delete call identifies the entry by its numeric ID, not by map position as
            // register and detail do.
            return DeleteBaseCapture(baseCaptureId, success, null, null, null);
        }

        /// <summary>
        /// 拠点制圧の登録情報削除
        /// </summary>
        /// <param name="baseCaptureId">拠点制圧テーブルID</param>
        /// <param name="success">成功時の戻り値</param>
        /// <param name="error">エラー時のコールバック関数(nullの場合はErrorHandler)</param>
        public IEnumerator DeleteBaseCapture(
            int baseCaptureId, System.Action<DeleteBaseCaptureResponse> success,
            RpcoderErrorHandler error,
            System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            var path = "/base_capture/delete_base_capture.php";
            var args = new JsonData();
            // For baseCaptureId 9, the body is {"base_capture_id":9}.
            args["base_capture_id"] = baseCaptureId;
            string responseText = null;
            string errorText = null;
            foreach (var item in PostTextFromWww(
                    BaseUrl + path, args, false,
                    throwIfCancelRequested, reportProgress,
                    x => responseText = x, x => errorText = x)) yield return item;
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                // A failed delete reports API.TIMEOUT and returns early, so the caller's success
                // callback never runs on that path.
                error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
                yield break;
            }
            ParseResponse<DeleteBaseCaptureResponse>(
                "DeleteBaseCapture",
                responseText,
                false,
                jsonData => DeleteBaseCaptureResponse.Parse(jsonData),
                x => success(x),
                error);
        }

        /// <summary>
        /// ブックマークの登録
        /// </summary>
        /// <param name="mapX">目線中心のマップX座標</param>
        /// <param name="mapY">目線中心のマップY座標</param>
        /// <param name="bookmarkMapName">ブックマーク名</param>
        /// <param name="bookmarkMapId">ブックマークのマップ座標ID</param>
        /// <param name="success">成功時の戻り値</param>
        public IEnumerator SetBookmarkMap(
            int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, System.Action<SetBookmarkMapResponse> success)
        {
            // bookmarkMapId may be null and is forwarded unchanged, together with the view-centre
            // coordinates and the name, to the full overload, with null error, cancellation and
            // progress.
            return SetBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null);
        }
    }
}
