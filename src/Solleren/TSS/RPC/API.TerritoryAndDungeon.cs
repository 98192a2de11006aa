/*
 * Wraps server endpoints for territory and dungeon actions as lazy enumerators that a coroutine
 * runner advances step by step. A full overload puts its parameters into a JsonData object and
 * posts it with PostTextFromWww to BaseUrl plus a fixed path. It passes on every step the post
 * yields, so the caller's runner waits on the network. Two callbacks write into captured locals,
 * and after the post ends a non-null error text sends a TIMEOUT report to the error handler;
 * otherwise the text goes to ParseResponse with a typed Parse delegate and the caller's success
 * action. The short overloads forward null error, cancellation and progress arguments, so failures
 * fall to the shared ErrorHandler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public partial class API : APIInterface, IResponseRaiser
    {
        /// <summary>
        /// Posts village_id to the war territory-to-village endpoint and hands the parsed
        /// WarTerritoryToVillageResponse to success. Because the body contains yield, calling the
        /// method only builds the enumerator: nothing is sent until the caller advances it.
        /// </summary>
        public IEnumerator WarTerritoryToVillage(int villageId,
            Action<WarTerritoryToVillageResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // The path is joined to BaseUrl by plain concatenation with no separator, so BaseUrl
            // has to be given without a trailing slash to avoid a doubled slash in the URL.
            var path = "/war/territory_to_village.php";
            // The argument object becomes the JSON body. With villageId 7 it holds
            // {"village_id":7}, and that same text appears in the debug error message below.
            var args = new JsonData();
            args["village_id"] = villageId;

            // Both start null and are only ever set by the two callbacks below. Any non-null
            // errorText, even an empty one, selects the failure branch. Otherwise responseText
            // goes to the parser as it stands, even if it is still null.
            string responseText = null;
            string errorText = null;
            // The anonymous delegates capture these locals. Values that PostTextFromWww writes
            // during any of its steps are therefore still there when the code after the loop runs.
            var request = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x)
                {
                    responseText = x;
                },
                delegate(string x)
                {
                    errorText = x;
                });
            // Each step of the inner request is yielded outward unchanged, so whatever the post
            // waits on becomes what the caller's runner waits on. The captured locals are read
            // only after this loop has run to the end.
            foreach (var step in request)
            {
                yield return step;
            }

            // The null check runs after the request finishes, so ErrorHandler is read when the
            // response is handled, not when the method was called. A change to ErrorHandler while
            // the post is in flight is therefore picked up.
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                // Every transport failure is reported with the TIMEOUT code, whatever its cause.
                // Debug builds append the full URL, the JSON arguments and the raw error text on
                // their own lines; release builds get only DefaultErrorMessage. The third argument
                // is null.
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" +
                    BaseUrl + path + " " + args.ToJson() + "\n" +
                    errorText) : string.Empty), null);
            }
            else
            {
                // This method never calls success directly. It passes the raw text, a delegate
                // that builds the typed response, a wrapper around success and the resolved error
                // handler to ParseResponse, which decides which of them runs.
                ParseResponse<WarTerritoryToVillageResponse>("WarTerritoryToVillage", responseText, false,
                    delegate(JsonData jsonData)
                    {
                        return WarTerritoryToVillageResponse.Parse(jsonData);
                    }, delegate(WarTerritoryToVillageResponse x)
                    {
                        // Success is invoked with no null check, so callers must supply it. A null
                        // action would fail only here, after the network round trip.
                        success(x);
                    }, error);
            }
        }

        /// <summary>
        /// The short form forwards null for error, cancellation and progress. The null error is
        /// later replaced with ErrorHandler.
        /// </summary>
        public IEnumerator LevelUpTerritory(int villageId, Action<LevelUpTerritoryResponse> success)
        {
            return LevelUpTerritory(villageId,
                success,
                null,
                null,
                null);
        }

        /// <summary>
        /// Posts village_id to the village level-up-territory endpoint and delivers a
        /// LevelUpTerritoryResponse. The flow is the same as the other calls in this class: build
        /// arguments, post, pass the steps on, then report the error or parse the text.
        /// </summary>
        public IEnumerator LevelUpTerritory(int villageId,
            Action<LevelUpTerritoryResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // With BaseUrl B and villageId 7, the request goes to B +
            // "/village/levelup_territory.php" with the body {"village_id":7}.
            var path = "/village/levelup_territory.php";
            var args = new JsonData();
            args["village_id"] = villageId;

            string responseText = null;
            string errorText = null;
            var request = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x)
                {
                    responseText = x;
                },
                delegate(string x)
                {
                    errorText = x;
                });
            // Passing the steps on, rather than running the request inline, keeps the post spread
            // across frames under the caller's runner.
            foreach (var step in request)
            {
                yield return step;
            }

            // Reassigning the error parameter only changes this iterator's copy; the caller's
            // variable is left alone.
            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                // In a debug build with villageId 7 the message is DefaultErrorMessage, then a
                // newline, then B + "/village/levelup_territory.php {\"village_id\":7}", then a
                // newline and the raw error text.
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" +
                    BaseUrl + path + " " + args.ToJson() + "\n" +
                    errorText) : string.Empty), null);
            }
            else
            {
                // The type argument ties the Parse delegate's return type to the success action's
                // parameter type, so a mismatched response type fails at compile time.
                ParseResponse<LevelUpTerritoryResponse>("LevelUpTerritory", responseText, false,
                    delegate(JsonData jsonData)
                    {
                        return LevelUpTerritoryResponse.Parse(jsonData);
                    }, delegate(LevelUpTerritoryResponse x)
                    {
                        success(x);
                    }, error);
            }
        }

        /// <summary>
        /// Short form of RemoveTerritory; it passes null error, cancellation and progress
        /// arguments.
        /// </summary>
        public IEnumerator RemoveTerritory(int villageId, Action<RemoveTerritoryResponse> success)
        {
            return RemoveTerritory(villageId,
                success,
                null,
                null,
                null);
        }

        /// <summary>
        /// Posts village_id to the village remove-territory endpoint and delivers a
        /// RemoveTerritoryResponse through ParseResponse.
        /// </summary>
        public IEnumerator RemoveTerritory(int villageId,
            Action<RemoveTerritoryResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            var path = "/village/remove_territory.php";
            var args = new JsonData();
            args["village_id"] = villageId;

            string responseText = null;
            string errorText = null;
            // The third argument to PostTextFromWww is the same false literal used by every call
            // in this class, so all these endpoints are posted the same way.
            var request = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x)
                {
                    responseText = x;
                },
                delegate(string x)
                {
                    errorText = x;
                });
            foreach (var step in request)
            {
                yield return step;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            // Only errorText is checked here. A response that arrives without any error text
            // always goes to parsing, even if the server reported a failure inside that text.
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" +
                    BaseUrl + path + " " + args.ToJson() + "\n" +
                    errorText) : string.Empty), null);
            }
            else
            {
                // The label string passed first matches this method's name, as it does in the
                // other methods.
                ParseResponse<RemoveTerritoryResponse>("RemoveTerritory", responseText, false,
                    delegate(JsonData jsonData)
                    {
                        return RemoveTerritoryResponse.Parse(jsonData);
                    }, delegate(RemoveTerritoryResponse x)
                    {
                        success(x);
                    }, error);
            }
        }

        /// <summary>
        /// Short form of VillageToTerritory, forwarding nulls for the optional arguments.
        /// </summary>
        public IEnumerator VillageToTerritory(int villageId, Action<VillageToTerritoryResponse> success)
        {
            return VillageToTerritory(villageId,
                success,
                null,
                null,
                null);
        }

        /// <summary>
        /// Posts village_id to the village village-to-territory endpoint. It is the reverse of
        /// WarTerritoryToVillage in direction, but it sits under the village path rather than the
        /// war path.
        /// </summary>
        public IEnumerator VillageToTerritory(int villageId,
            Action<VillageToTerritoryResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // This path and the one in WarVillageToTerritory share the file name and differ only
            // in the "/village" or "/war" folder, so the two must not be swapped when editing.
            var path = "/village/village_to_territory.php";
            var args = new JsonData();
            args["village_id"] = villageId;

            string responseText = null;
            string errorText = null;
            var request = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x)
                {
                    responseText = x;
                },
                delegate(string x)
                {
                    errorText = x;
                });
            // The enumerator can be dropped part way; if the caller stops advancing it, neither
            // error nor success runs.
            foreach (var step in request)
            {
                yield return step;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                // The message text depends on Debug.isDebugBuild, which is read at the time of
                // failure; the error code stays TIMEOUT either way.
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" +
                    BaseUrl + path + " " + args.ToJson() + "\n" +
                    errorText) : string.Empty), null);
            }
            else
            {
                // The JsonData passed to the Parse delegate comes from ParseResponse's handling of
                // responseText; this method never touches the raw text itself.
                ParseResponse<VillageToTerritoryResponse>("VillageToTerritory", responseText, false,
                    delegate(JsonData jsonData)
                    {
                        return VillageToTerritoryResponse.Parse(jsonData);
                    }, delegate(VillageToTerritoryResponse x)
                    {
                        success(x);
                    }, error);
            }
        }

        /// <summary>
        /// Short form of WarVillageToTerritory, forwarding nulls for the optional arguments.
        /// </summary>
        public IEnumerator WarVillageToTerritory(int villageId, Action<WarVillageToTerritoryResponse> success)
        {
            return WarVillageToTerritory(villageId,
                success,
                null,
                null,
                null);
        }

        /// <summary>
        /// Posts village_id to the war village-to-territory endpoint and delivers a
        /// WarVillageToTerritoryResponse. Apart from the path and the response type, its body is
        /// the same as VillageToTerritory.
        /// </summary>
        public IEnumerator WarVillageToTerritory(int villageId,
            Action<WarVillageToTerritoryResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            var path = "/war/village_to_territory.php";
            var args = new JsonData();
            args["village_id"] = villageId;

            string responseText = null;
            string errorText = null;
            // The cancellation and progress delegates are passed straight through; this method
            // neither calls nor checks them itself.
            var request = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x)
                {
                    responseText = x;
                },
                delegate(string x)
                {
                    errorText = x;
                });
            foreach (var step in request)
            {
                yield return step;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            // If the request failed, ParseResponse is skipped completely, so success cannot run on
            // that path.
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" +
                    BaseUrl + path + " " + args.ToJson() + "\n" +
                    errorText) : string.Empty), null);
            }
            else
            {
                ParseResponse<WarVillageToTerritoryResponse>("WarVillageToTerritory", responseText, false,
                    delegate(JsonData jsonData)
                    {
                        return WarVillageToTerritoryResponse.Parse(jsonData);
                    }, delegate(WarVillageToTerritoryResponse x)
                    {
                        success(x);
                    }, error);
            }
        }

        /// <summary>
        /// Short form of CancelQueueTerritory, forwarding nulls for the optional arguments.
        /// </summary>
        public IEnumerator CancelQueueTerritory(int villageId, Action<CancelQueueTerritoryResponse> success)
        {
            return CancelQueueTerritory(villageId,
                success,
                null,
                null,
                null);
        }

        /// <summary>
        /// Posts village_id to the village cancel-territory endpoint and delivers a
        /// CancelQueueTerritoryResponse.
        /// </summary>
        public IEnumerator CancelQueueTerritory(int villageId,
            Action<CancelQueueTerritoryResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // The village-side cancel uses "/village/cancel_territory.php", while
            // CancelWarQueueTerritory uses the same file name under "/war".
            var path = "/village/cancel_territory.php";
            var args = new JsonData();
            args["village_id"] = villageId;

            string responseText = null;
            string errorText = null;
            var request = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x)
                {
                    responseText = x;
                },
                delegate(string x)
                {
                    errorText = x;
                });
            foreach (var step in request)
            {
                yield return step;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                // As elsewhere, the third argument of the error call is null, so handlers get only
                // the code and the message text.
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" +
                    BaseUrl + path + " " + args.ToJson() + "\n" +
                    errorText) : string.Empty), null);
            }
            else
            {
                ParseResponse<CancelQueueTerritoryResponse>("CancelQueueTerritory", responseText, false,
                    delegate(JsonData jsonData)
                    {
                        return CancelQueueTerritoryResponse.Parse(jsonData);
                    }, delegate(CancelQueueTerritoryResponse x)
                    {
                        success(x);
                    }, error);
            }
        }

        /// <summary>
        /// Short form of CancelWarQueueTerritory, forwarding nulls for the optional arguments.
        /// </summary>
        public IEnumerator CancelWarQueueTerritory(int villageId, Action<CancelWarQueueTerritoryResponse> success)
        {
            return CancelWarQueueTerritory(villageId,
                success,
                null,
                null,
                null);
        }

        /// <summary>
        /// Posts village_id to the war cancel-territory endpoint and delivers a
        /// CancelWarQueueTerritoryResponse.
        /// </summary>
        public IEnumerator CancelWarQueueTerritory(int villageId,
            Action<CancelWarQueueTerritoryResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            var path = "/war/cancel_territory.php";
            var args = new JsonData();
            args["village_id"] = villageId;

            string responseText = null;
            string errorText = null;
            var request = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x)
                {
                    responseText = x;
                },
                delegate(string x)
                {
                    errorText = x;
                });
            foreach (var step in request)
            {
                yield return step;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" +
                    BaseUrl + path + " " + args.ToJson() + "\n" +
                    errorText) : string.Empty), null);
            }
            else
            {
                // The parsed response goes to success inside the wrapper delegate; the same error
                // handler also goes to ParseResponse.
                ParseResponse<CancelWarQueueTerritoryResponse>("CancelWarQueueTerritory", responseText, false,
                    delegate(JsonData jsonData)
                    {
                        return CancelWarQueueTerritoryResponse.Parse(jsonData);
                    }, delegate(CancelWarQueueTerritoryResponse x)
                    {
                        success(x);
                    }, error);
            }
        }

        /// <summary>
        /// Short form of GetDungeon. It takes no identifiers, so only success and the three nulls
        /// are forwarded.
        /// </summary>
        public IEnumerator GetDungeon(Action<GetDungeonResponse> success)
        {
            return GetDungeon(success,
                null,
                null,
                null);
        }

        /// <summary>
        /// Fetches dungeon data from the get_dungeon endpoint. It posts an argument object with no
        /// keys added, and delivers a GetDungeonResponse.
        /// </summary>
        public IEnumerator GetDungeon(Action<GetDungeonResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            var path = "/dungeon/get_dungeon.php";
            // No entries are assigned, so the request body carries no parameters. The debug error
            // text still includes whatever args.ToJson() gives for this empty object.
            var args = new JsonData();

            string responseText = null;
            string errorText = null;
            var request = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x)
                {
                    responseText = x;
                },
                delegate(string x)
                {
                    errorText = x;
                });
            foreach (var step in request)
            {
                yield return step;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" +
                    BaseUrl + path + " " + args.ToJson() + "\n" +
                    errorText) : string.Empty), null);
            }
            else
            {
                ParseResponse<GetDungeonResponse>("GetDungeon", responseText, false,
                    delegate(JsonData jsonData)
                    {
                        return GetDungeonResponse.Parse(jsonData);
                    }, delegate(GetDungeonResponse x)
                    {
                        success(x);
                    }, error);
            }
        }

        /// <summary>
        /// Short form of GetDungeonSkillInfo, forwarding dungeonId and success with nulls for the
        /// rest.
        /// </summary>
        public IEnumerator GetDungeonSkillInfo(int dungeonId, Action<GetDungeonSkillInfoResponse> success)
        {
            return GetDungeonSkillInfo(dungeonId,
                success,
                null,
                null,
                null);
        }

        /// <summary>
        /// Posts dungeon_id to the dungeon skill-info endpoint and delivers a
        /// GetDungeonSkillInfoResponse.
        /// </summary>
        public IEnumerator GetDungeonSkillInfo(int dungeonId,
            Action<GetDungeonSkillInfoResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            var path = "/dungeon/get_dungeon_skill_info.php";
            var args = new JsonData();
            // The key is dungeon_id rather than village_id, which the territory calls use. With
            // dungeonId 3 the body is {"dungeon_id":3}.
            args["dungeon_id"] = dungeonId;

            string responseText = null;
            string errorText = null;
            var request = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x)
                {
                    responseText = x;
                },
                delegate(string x)
                {
                    errorText = x;
                });
            foreach (var step in request)
            {
                yield return step;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" +
                    BaseUrl + path + " " + args.ToJson() + "\n" +
                    errorText) : string.Empty), null);
            }
            else
            {
                ParseResponse<GetDungeonSkillInfoResponse>("GetDungeonSkillInfo", responseText, false,
                    delegate(JsonData jsonData)
                    {
                        return GetDungeonSkillInfoResponse.Parse(jsonData);
                    }, delegate(GetDungeonSkillInfoResponse x)
                    {
                        success(x);
                    }, error);
            }
        }

        /// <summary>
        /// Short form of GetDungeonFloorOutlines, forwarding dungeonId and success with nulls for
        /// the rest.
        /// </summary>
        public IEnumerator GetDungeonFloorOutlines(int dungeonId, Action<GetDungeonFloorOutlinesResponse> success)
        {
            return GetDungeonFloorOutlines(dungeonId,
                success,
                null,
                null,
                null);
        }

        /// <summary>
        /// Posts dungeon_id to the floor-outlines endpoint and delivers a
        /// GetDungeonFloorOutlinesResponse. Unlike GetDungeonFloor, it sends no floor number.
        /// </summary>
        public IEnumerator GetDungeonFloorOutlines(int dungeonId,
            Action<GetDungeonFloorOutlinesResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            var path = "/dungeon/get_dungeon_floor_outlines.php";
            var args = new JsonData();
            args["dungeon_id"] = dungeonId;

            string responseText = null;
            string errorText = null;
            var request = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x)
                {
                    responseText = x;
                },
                delegate(string x)
                {
                    errorText = x;
                });
            foreach (var step in request)
            {
                yield return step;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" +
                    BaseUrl + path + " " + args.ToJson() + "\n" +
                    errorText) : string.Empty), null);
            }
            else
            {
                ParseResponse<GetDungeonFloorOutlinesResponse>("GetDungeonFloorOutlines", responseText, false,
                    delegate(JsonData jsonData)
                    {
                        return GetDungeonFloorOutlinesResponse.Parse(jsonData);
                    }, delegate(GetDungeonFloorOutlinesResponse x)
                    {
                        success(x);
                    }, error);
            }
        }

        /// <summary>
        /// Short form of GetDungeonFloor, forwarding both identifiers and success with nulls for
        /// the rest.
        /// </summary>
        public IEnumerator GetDungeonFloor(int dungeonId, int floorNumber, Action<GetDungeonFloorResponse> success)
        {
            return GetDungeonFloor(dungeonId, floorNumber,
                success,
                null,
                null,
                null);
        }

        /// <summary>
        /// Posts dungeon_id and floor_number to the get-dungeon-floor endpoint and delivers a
        /// GetDungeonFloorResponse.
        /// </summary>
        public IEnumerator GetDungeonFloor(int dungeonId, int floorNumber,
            Action<GetDungeonFloorResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            var path = "/dungeon/get_dungeon_floor.php";
            var args = new JsonData();
            // With dungeonId 3 and floorNumber 2, the object gets both keys,
            // {"dungeon_id":3,"floor_number":2}. No range check is made here, so any int is sent
            // as it is.
            args["dungeon_id"] = dungeonId;
            args["floor_number"] = floorNumber;

            string responseText = null;
            string errorText = null;
            var request = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x)
                {
                    responseText = x;
                },
                delegate(string x)
                {
                    errorText = x;
                });
            foreach (var step in request)
            {
                yield return step;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" +
                    BaseUrl + path + " " + args.ToJson() + "\n" +
                    errorText) : string.Empty), null);
            }
            else
            {
                ParseResponse<GetDungeonFloorResponse>("GetDungeonFloor", responseText, false,
                    delegate(JsonData jsonData)
                    {
                        return GetDungeonFloorResponse.Parse(jsonData);
                    }, delegate(GetDungeonFloorResponse x)
                    {
                        success(x);
                    }, error);
            }
        }

        /// <summary>
        /// Short form of GetDungeonAreas, forwarding both identifiers and success with nulls for
        /// the rest.
        /// </summary>
        public IEnumerator GetDungeonAreas(int dungeonId, int floorNumber, Action<GetDungeonAreasResponse> success)
        {
            return GetDungeonAreas(dungeonId, floorNumber,
                success,
                null,
                null,
                null);
        }

        /// <summary>
        /// Takes the same two arguments as GetDungeonFloor but posts them to the get_dungeon_area
        /// endpoint, and delivers a GetDungeonAreasResponse.
        /// </summary>
        public IEnumerator GetDungeonAreas(int dungeonId, int floorNumber,
            Action<GetDungeonAreasResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // The file name is singular ("area") even though the method and response type are
            // plural.
            var path = "/dungeon/get_dungeon_area.php";
            var args = new JsonData();
            args["dungeon_id"] = dungeonId;
            args["floor_number"] = floorNumber;

            string responseText = null;
            string errorText = null;
            var request = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x)
                {
                    responseText = x;
                },
                delegate(string x)
                {
                    errorText = x;
                });
            foreach (var step in request)
            {
                yield return step;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" +
                    BaseUrl + path + " " + args.ToJson() + "\n" +
                    errorText) : string.Empty), null);
            }
            else
            {
                ParseResponse<GetDungeonAreasResponse>("GetDungeonAreas", responseText, false,
                    delegate(JsonData jsonData)
                    {
                        return GetDungeonAreasResponse.Parse(jsonData);
                    }, delegate(GetDungeonAreasResponse x)
                    {
                        success(x);
                    }, error);
            }
        }

        /// <summary>
        /// Short form of GetDungeonCardCharacter, forwarding success and three nulls.
        /// </summary>
        public IEnumerator GetDungeonCardCharacter(Action<GetDungeonCardCharacterResponse> success)
        {
            return GetDungeonCardCharacter(success,
                null,
                null,
                null);
        }

        /// <summary>
        /// Fetches dungeon card character data from its endpoint without adding any arguments, and
        /// delivers a GetDungeonCardCharacterResponse.
        /// </summary>
        public IEnumerator GetDungeonCardCharacter(Action<GetDungeonCardCharacterResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            var path = "/dungeon/get_dungeon_card_character.php";
            var args = new JsonData();

            string responseText = null;
            string errorText = null;
            var request = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x)
                {
                    responseText = x;
                },
                delegate(string x)
                {
                    errorText = x;
                });
            foreach (var step in request)
            {
                yield return step;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" +
                    BaseUrl + path + " " + args.ToJson() + "\n" +
                    errorText) : string.Empty), null);
            }
            else
            {
                ParseResponse<GetDungeonCardCharacterResponse>("GetDungeonCardCharacter", responseText, false,
                    delegate(JsonData jsonData)
                    {
                        return GetDungeonCardCharacterResponse.Parse(jsonData);
                    }, delegate(GetDungeonCardCharacterResponse x)
                    {
                        success(x);
                    }, error);
            }
        }
        /// <summary>
        /// Short form of SeeDungeonReport, forwarding dungeonReportId and success with nulls for
        /// the rest.
        /// </summary>
        public IEnumerator SeeDungeonReport(int dungeonReportId, Action<SeeDungeonReportResponse> success)
        {
            return SeeDungeonReport(dungeonReportId,
                success,
                null,
                null,
                null);
        }

        /// <summary>
        /// Posts dungeon_report_id to the endpoint below and delivers a SeeDungeonReportResponse.
        /// </summary>
        public IEnumerator SeeDungeonReport(int dungeonReportId,
            Action<SeeDungeonReportResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            // The request goes to "/dungeon/delete_dungeon_report.php"; the response is still
            // parsed as a SeeDungeonReportResponse.
            var path = "/dungeon/delete_dungeon_report.php";
            var args = new JsonData();
            args["dungeon_report_id"] = dungeonReportId;

            string responseText = null;
            string errorText = null;
            var request = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x)
                {
                    responseText = x;
                },
                delegate(string x)
                {
                    errorText = x;
                });
            foreach (var step in request)
            {
                yield return step;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" +
                    BaseUrl + path + " " + args.ToJson() + "\n" +
                    errorText) : string.Empty), null);
            }
            else
            {
                ParseResponse<SeeDungeonReportResponse>("SeeDungeonReport", responseText, false,
                    delegate(JsonData jsonData)
                    {
                        return SeeDungeonReportResponse.Parse(jsonData);
                    }, delegate(SeeDungeonReportResponse x)
                    {
                        success(x);
                    }, error);
            }
        }

        /// <summary>
        /// Short form of SetDungeonUnitCardCharacter, forwarding unitId, cardId and success with
        /// nulls for the rest.
        /// </summary>
        public IEnumerator SetDungeonUnitCardCharacter(int unitId,
            IEnumerable<int?> cardId,
            Action<SetDungeonUnitCardCharacterResponse> success)
        {
            return SetDungeonUnitCardCharacter(unitId, cardId,
                success,
                null,
                null,
                null);
        }

        /// <summary>
        /// Posts unit_id and an optional card_id list to the dungeon unit-set endpoint and delivers
        /// a SetDungeonUnitCardCharacterResponse.
        /// </summary>
        public IEnumerator SetDungeonUnitCardCharacter(int unitId,
            IEnumerable<int?> cardId,
            Action<SetDungeonUnitCardCharacterResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            var path = "/dungeon/unit_set.php";
            var args = new JsonData();
            args["unit_id"] = unitId;
            // A null cardId leaves the card_id key out of the body entirely. An empty sequence is
            // still converted and sent. The sequence's elements are nullable, and the ToJsonData
            // extension decides how null entries are written.
            if (cardId != null) args["card_id"] = cardId.ToJsonData(null);

            string responseText = null;
            string errorText = null;
            var request = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x)
                {
                    responseText = x;
                },
                delegate(string x)
                {
                    errorText = x;
                });
            foreach (var step in request)
            {
                yield return step;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                // In debug builds the message shows the converted card_id list, because
                // args.ToJson() runs after the key has been set.
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" +
                    BaseUrl + path + " " + args.ToJson() + "\n" +
                    errorText) : string.Empty), null);
            }
            else
            {
                ParseResponse<SetDungeonUnitCardCharacterResponse>("SetDungeonUnitCardCharacter", responseText, false,
                    delegate(JsonData jsonData)
                    {
                        return SetDungeonUnitCardCharacterResponse.Parse(jsonData);
                    }, delegate(SetDungeonUnitCardCharacterResponse x)
                    {
                        success(x);
                    }, error);
            }
        }

        /// <summary>
        /// Short form of HuntDungeon, forwarding the three identifiers and success with nulls for
        /// the rest.
        /// </summary>
        public IEnumerator HuntDungeon(int dungeonId, int unitId, int huntTimeId, Action<HuntDungeonResponse> success)
        {
            return HuntDungeon(dungeonId, unitId, huntTimeId,
                success,
                null,
                null,
                null);
        }

        /// <summary>
        /// Posts dungeon_id, unit_id and hunt_time_id to the dungeon hunt endpoint and delivers a
        /// HuntDungeonResponse.
        /// </summary>
        public IEnumerator HuntDungeon(int dungeonId, int unitId, int huntTimeId,
            Action<HuntDungeonResponse> success,
            RpcoderErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress)
        {
            var path = "/dungeon/hunt.php";
            var args = new JsonData();
            // All three values are sent without checks. With 3, 5 and 1 the body holds dungeon_id
            // 3, unit_id 5 and hunt_time_id 1.
            args["dungeon_id"] = dungeonId;
            args["unit_id"] = unitId;
            args["hunt_time_id"] = huntTimeId;

            string responseText = null;
            string errorText = null;
            var request = PostTextFromWww(BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, delegate(string x)
                {
                    responseText = x;
                },
                delegate(string x)
                {
                    errorText = x;
                });
            foreach (var step in request)
            {
                yield return step;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" +
                    BaseUrl + path + " " + args.ToJson() + "\n" +
                    errorText) : string.Empty), null);
            }
            else
            {
                ParseResponse<HuntDungeonResponse>("HuntDungeon", responseText, false,
                    delegate(JsonData jsonData)
                    {
                        return HuntDungeonResponse.Parse(jsonData);
                    }, delegate(HuntDungeonResponse x)
                    {
                        success(x);
                    }, error);
            }
        }

        /// <summary>
        /// Forwards queueId and success to the five-argument CancelQueueDungeon with null error,
        /// cancellation and progress, and returns its enumerator.
        /// </summary>
        public IEnumerator  CancelQueueDungeon(int queueId, Action<CancelQueueDungeonResponse> success)
        {
            return CancelQueueDungeon(queueId, success, null, null, null);
        }
    }
}
