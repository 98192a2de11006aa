/*
 * Wraps dungeon, duel and tower server endpoints as enumerator-based requests on the API class.
 * Each full overload builds a JSON argument object and steps through PostTextFromWww, handing
 * every item it produces back to the caller. Two callbacks capture either the response body or an
 * error text. Once the request ends, a missing error handler is replaced by ErrorHandler, a
 * captured error text is reported under the TIMEOUT code, and otherwise the body goes to
 * ParseResponse with the endpoint name and the matching response type's Parse method. Short
 * overloads forward to the full ones with a null error handler, cancellation check and progress
 * reporter.
 */
using System;
using System.Collections.Generic;

namespace Solleren.TSS.RPC
{
	public partial class API : APIInterface, IResponseRaiser
	{
		/// <summary>
		/// Because the body contains yield return, nothing is sent when the method is called; the
		/// work starts on the caller's first MoveNext. For queueId 42 the posted arguments are
		/// {"queue_id":42}, sent to BaseUrl plus /dungeon/cancel.php.
		/// </summary>
		public System.Collections.IEnumerator CancelQueueDungeon(int queueId, System.Action<CancelQueueDungeonResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var apiPath = "/dungeon/cancel.php";
			// A new argument object is built on every call, so keys set for one request cannot
			// appear in another.
			var args = new LitJson.Solleren.JsonData();
			args["queue_id"] = queueId;
			// Both locals start null and are filled only by the callbacks below. Because errorText
			// is checked first after the loop, a non-null error text selects the failure branch
			// even if a body was also captured.
			string receivedText = null;
			string errorText = null;
			// Each item from PostTextFromWww is yielded straight back, so whatever drives this
			// enumerator also paces the request. The lambdas write into the captured locals, which
			// are read only after the loop has finished.
			foreach (var x in PostTextFromWww(BaseUrl + apiPath, args, false, throwIfCancelRequested, reportProgress, x => { receivedText = x; }, x => { errorText = x; })) yield return x;
			// The fallback is resolved after the wait. A null error argument therefore uses
			// whatever ErrorHandler holds when the request ends, not when the method was called.
			if (error == null) { error = ErrorHandler; }
			// Any captured error text is reported as API.TIMEOUT, whatever caused it, with null as
			// the third argument. In a debug build the message also carries the URL, the argument
			// JSON and the raw error text. For example, DefaultErrorMessage, a newline, BaseUrl +
			// "/dungeon/cancel.php {"queue_id":42}", another newline, then errorText. Other builds
			// get DefaultErrorMessage alone. With no error text, the body goes to ParseResponse.
			if (errorText != null)
				error(API.TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + apiPath + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else
				ParseResponse("CancelQueueDungeon", receivedText, false, jsonData => CancelQueueDungeonResponse.Parse(jsonData), x => success(x), error);
		}
		/// <summary>
		/// Has no yield of its own. It returns the full overload's enumerator untouched, so the
		/// request still waits for the caller to iterate. ErrorHandler acts as the error handler.
		/// </summary>
		public System.Collections.IEnumerator ReduceTimeDungeonHunt(System.Action<ReduceTimeDungeonHuntResponse> success)
		{
			return ReduceTimeDungeonHunt(success, null, null, null);
		}
		public System.Collections.IEnumerator ReduceTimeDungeonHunt(System.Action<ReduceTimeDungeonHuntResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var apiPath = "/dungeon/reduce_time.php";
			// No keys are added, so this endpoint receives an empty argument object.
			var args = new LitJson.Solleren.JsonData();
			string receivedText = null;
			string errorText = null;
			// Same stepping pattern as the other requests. The shared false argument to
			// PostTextFromWww and ParseResponse is passed unchanged by every method here.
			foreach (var x in PostTextFromWww(BaseUrl + apiPath, args, false, throwIfCancelRequested, reportProgress, x => { receivedText = x; }, x => { errorText = x; })) yield return x;
			if (error == null) { error = ErrorHandler; }
			if (errorText != null)
				error(API.TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + apiPath + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else
				ParseResponse("ReduceTimeDungeonHunt", receivedText, false, jsonData => ReduceTimeDungeonHuntResponse.Parse(jsonData), x => success(x), error);
		}
		/// <summary>
		/// Passes all four identifiers through unchanged, with no error handler, cancellation check
		/// or progress reporter.
		/// </summary>
		public System.Collections.IEnumerator HuntAreaDungeon(int dungeonId, int floorNumber, System.Collections.Generic.IEnumerable<int> routeAreaIdList, int unitId, System.Action<HuntAreaDungeonResponse> success)
		{
			return HuntAreaDungeon(dungeonId, floorNumber, routeAreaIdList, unitId, success, null, null, null);
		}
		/// <summary>
		/// Sends four keys. For dungeonId 3, floorNumber 2 and unitId 9 the object holds dungeon_id
		/// 3, floor_number 2, the converted route list and unit_id 9.
		/// </summary>
		public System.Collections.IEnumerator HuntAreaDungeon(int dungeonId, int floorNumber, System.Collections.Generic.IEnumerable<int> routeAreaIdList, int unitId, System.Action<HuntAreaDungeonResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var apiPath = "/dungeon/hunt_area_dungeon.php";
			var args = new LitJson.Solleren.JsonData();
			args["dungeon_id"] = dungeonId;
			args["floor_number"] = floorNumber;
			// This line runs on the first MoveNext, not at the call. A sequence changed between
			// calling the method and first advancing it is converted in its later state.
			args["route_area_id_list"] = routeAreaIdList.ToJsonData();
			args["unit_id"] = unitId;
			string receivedText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + apiPath, args, false, throwIfCancelRequested, reportProgress, x => { receivedText = x; }, x => { errorText = x; })) yield return x;
			if (error == null) { error = ErrorHandler; }
			if (errorText != null)
				error(API.TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + apiPath + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else
				ParseResponse("HuntAreaDungeon", receivedText, false, jsonData => HuntAreaDungeonResponse.Parse(jsonData), x => success(x), error);
		}
		/// <summary>
		/// Forwards queueId with null handler, cancellation check and progress reporter.
		/// </summary>
		public System.Collections.IEnumerator CancelQueueAreaDungeon(int queueId, System.Action<CancelQueueAreaDungeonResponse> success)
		{
			return CancelQueueAreaDungeon(queueId, success, null, null, null);
		}
		/// <summary>
		/// Builds the same queue_id argument as CancelQueueDungeon but posts it to a different
		/// path. The two methods differ only in endpoint and response type.
		/// </summary>
		public System.Collections.IEnumerator CancelQueueAreaDungeon(int queueId, System.Action<CancelQueueAreaDungeonResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// Path selects the area-dungeon variant of queue cancellation.
			var apiPath = "/dungeon/cancel_area_dungeon.php";
			var args = new LitJson.Solleren.JsonData();
			args["queue_id"] = queueId;
			string receivedText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + apiPath, args, false, throwIfCancelRequested, reportProgress, x => { receivedText = x; }, x => { errorText = x; })) yield return x;
			if (error == null) { error = ErrorHandler; }
			if (errorText != null)
				error(API.TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + apiPath + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else
				ParseResponse("CancelQueueAreaDungeon", receivedText, false, jsonData => CancelQueueAreaDungeonResponse.Parse(jsonData), x => success(x), error);
		}
		/// <summary>
		/// Forwards dungeonId to the full overload with ErrorHandler as the eventual error handler.
		/// </summary>
		public System.Collections.IEnumerator GetAreaDungeonReports(int dungeonId, System.Action<GetAreaDungeonReportsResponse> success)
		{
			return GetAreaDungeonReports(dungeonId, success, null, null, null);
		}
		/// <summary>
		/// Uses the same dungeon_id key as HuntAreaDungeon. For dungeonId 3 the body is
		/// {"dungeon_id":3}.
		/// </summary>
		public System.Collections.IEnumerator GetAreaDungeonReports(int dungeonId, System.Action<GetAreaDungeonReportsResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var apiPath = "/dungeon/get_area_dungeon_reports.php";
			var args = new LitJson.Solleren.JsonData();
			args["dungeon_id"] = dungeonId;
			string receivedText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + apiPath, args, false, throwIfCancelRequested, reportProgress, x => { receivedText = x; }, x => { errorText = x; })) yield return x;
			if (error == null) { error = ErrorHandler; }
			if (errorText != null)
				error(API.TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + apiPath + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else
				ParseResponse("GetAreaDungeonReports", receivedText, false, jsonData => GetAreaDungeonReportsResponse.Parse(jsonData), x => success(x), error);
		}
		/// <summary>
		/// Unlike ReduceTimeDungeonHunt, this variant needs a queue id.
		/// </summary>
		public System.Collections.IEnumerator ReduceTimeAreaDungeonHunt(int queueId, System.Action<ReduceTimeAreaDungeonHuntResponse> success)
		{
			return ReduceTimeAreaDungeonHunt(queueId, success, null, null, null);
		}
		/// <summary>
		/// Sends queue_id. ReduceTimeDungeonHunt sends an empty object instead, so the two are not
		/// interchangeable.
		/// </summary>
		public System.Collections.IEnumerator ReduceTimeAreaDungeonHunt(int queueId, System.Action<ReduceTimeAreaDungeonHuntResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var apiPath = "/dungeon/reduce_time_area_dungeon_hunt.php";
			var args = new LitJson.Solleren.JsonData();
			// For queueId 7 the arguments serialize as {"queue_id":7}.
			args["queue_id"] = queueId;
			string receivedText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + apiPath, args, false, throwIfCancelRequested, reportProgress, x => { receivedText = x; }, x => { errorText = x; })) yield return x;
			if (error == null) { error = ErrorHandler; }
			if (errorText != null)
				error(API.TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + apiPath + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else
				ParseResponse("ReduceTimeAreaDungeonHunt", receivedText, false, jsonData => ReduceTimeAreaDungeonHuntResponse.Parse(jsonData), x => success(x), error);
		}
		/// <summary>
		/// Takes no request arguments, only the success callback.
		/// </summary>
		public System.Collections.IEnumerator GetDuel(System.Action<GetDuelResponse> success)
		{
			return GetDuel(success, null, null, null);
		}
		/// <summary>
		/// Posts an empty argument object under the /pvp path. The result arrives only through
		/// success or the resolved error handler.
		/// </summary>
		public System.Collections.IEnumerator GetDuel(System.Action<GetDuelResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// Duel endpoints use the /pvp prefix, while tower and dungeon calls use their own
			// prefixes.
			var apiPath = "/pvp/duel_info.php";
			var args = new LitJson.Solleren.JsonData();
			string receivedText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + apiPath, args, false, throwIfCancelRequested, reportProgress, x => { receivedText = x; }, x => { errorText = x; })) yield return x;
			if (error == null) { error = ErrorHandler; }
			if (errorText != null)
				error(API.TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + apiPath + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else
				ParseResponse("GetDuel", receivedText, false, jsonData => GetDuelResponse.Parse(jsonData), x => success(x), error);
		}
		/// <summary>
		/// Takes no request arguments and forwards with null handler, cancellation check and
		/// progress reporter.
		/// </summary>
		public System.Collections.IEnumerator GetTowerInfo(System.Action<GetTowerInfoResponse> success)
		{
			return GetTowerInfo(success, null, null, null);
		}
		/// <summary>
		/// Sends an empty object. Any failure text is reported as TIMEOUT, like every other call
		/// here.
		/// </summary>
		public System.Collections.IEnumerator GetTowerInfo(System.Action<GetTowerInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var apiPath = "/tower/get_tower_info.php";
			var args = new LitJson.Solleren.JsonData();
			string receivedText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + apiPath, args, false, throwIfCancelRequested, reportProgress, x => { receivedText = x; }, x => { errorText = x; })) yield return x;
			if (error == null) { error = ErrorHandler; }
			if (errorText != null)
				error(API.TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + apiPath + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else
				ParseResponse("GetTowerInfo", receivedText, false, jsonData => GetTowerInfoResponse.Parse(jsonData), x => success(x), error);
		}
		/// <summary>
		/// No-argument convenience form of GetTowerUnit.
		/// </summary>
		public System.Collections.IEnumerator GetTowerUnit(System.Action<GetTowerUnitResponse> success)
		{
			return GetTowerUnit(success, null, null, null);
		}
		/// <summary>
		/// Another parameterless tower request. Only the path and response type differ from
		/// GetTowerInfo.
		/// </summary>
		public System.Collections.IEnumerator GetTowerUnit(System.Action<GetTowerUnitResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var apiPath = "/tower/get_tower_unit.php";
			var args = new LitJson.Solleren.JsonData();
			string receivedText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + apiPath, args, false, throwIfCancelRequested, reportProgress, x => { receivedText = x; }, x => { errorText = x; })) yield return x;
			if (error == null) { error = ErrorHandler; }
			if (errorText != null)
				error(API.TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + apiPath + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else
				ParseResponse("GetTowerUnit", receivedText, false, jsonData => GetTowerUnitResponse.Parse(jsonData), x => success(x), error);
		}
		/// <summary>
		/// Forwards floorId unchanged.
		/// </summary>
		public System.Collections.IEnumerator GetTowerCardCharacter(int floorId, System.Action<GetTowerCardCharacterResponse> success)
		{
			return GetTowerCardCharacter(floorId, success, null, null, null);
		}
		/// <summary>
		/// Sends floor_id. For floorId 10 the body is {"floor_id":10}.
		/// </summary>
		public System.Collections.IEnumerator GetTowerCardCharacter(int floorId, System.Action<GetTowerCardCharacterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var apiPath = "/tower/get_tower_card_character.php";
			var args = new LitJson.Solleren.JsonData();
			args["floor_id"] = floorId;
			string receivedText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + apiPath, args, false, throwIfCancelRequested, reportProgress, x => { receivedText = x; }, x => { errorText = x; })) yield return x;
			if (error == null) { error = ErrorHandler; }
			if (errorText != null)
				error(API.TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + apiPath + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else
				ParseResponse("GetTowerCardCharacter", receivedText, false, jsonData => GetTowerCardCharacterResponse.Parse(jsonData), x => success(x), error);
		}
		/// <summary>
		/// The card list is forwarded as given, including null.
		/// </summary>
		public System.Collections.IEnumerator SetTowerUnitCardCharacter(int floorId, System.Collections.Generic.IEnumerable<int?> cardId, System.Action<SetTowerUnitCardCharacterResponse> success)
		{
			return SetTowerUnitCardCharacter(floorId, cardId, success, null, null, null);
		}
		/// <summary>
		/// card_id is optional here, unlike the required lists in the other methods.
		/// </summary>
		public System.Collections.IEnumerator SetTowerUnitCardCharacter(int floorId, System.Collections.Generic.IEnumerable<int?> cardId, System.Action<SetTowerUnitCardCharacterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var apiPath = "/tower/unit_set.php";
			var args = new LitJson.Solleren.JsonData();
			args["floor_id"] = floorId;
			// A null cardId leaves out the card_id key entirely rather than sending an empty
			// value. The element type is int?, so single entries in the sequence may themselves be
			// null.
			if (cardId != null) args["card_id"] = cardId.ToJsonData();
			string receivedText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + apiPath, args, false, throwIfCancelRequested, reportProgress, x => { receivedText = x; }, x => { errorText = x; })) yield return x;
			if (error == null) { error = ErrorHandler; }
			if (errorText != null)
				error(API.TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + apiPath + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else
				ParseResponse("SetTowerUnitCardCharacter", receivedText, false, jsonData => SetTowerUnitCardCharacterResponse.Parse(jsonData), x => success(x), error);
		}
		/// <summary>
		/// Forwards floor and stamina values without checking them.
		/// </summary>
		public System.Collections.IEnumerator ChallengeTower(int floorId, int stamina, System.Action<ChallengeTowerResponse> success)
		{
			return ChallengeTower(floorId, stamina, success, null, null, null);
		}
		/// <summary>
		/// Sends both values with no range check in this method. For floorId 10 and stamina 2 the
		/// body is {"floor_id":10,"stamina":2}.
		/// </summary>
		public System.Collections.IEnumerator ChallengeTower(int floorId, int stamina, System.Action<ChallengeTowerResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var apiPath = "/tower/challenge_tower.php";
			var args = new LitJson.Solleren.JsonData();
			args["floor_id"] = floorId;
			// A zero or negative stamina is still sent as is.
			args["stamina"] = stamina;
			string receivedText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + apiPath, args, false, throwIfCancelRequested, reportProgress, x => { receivedText = x; }, x => { errorText = x; })) yield return x;
			if (error == null) { error = ErrorHandler; }
			if (errorText != null)
				error(API.TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + apiPath + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else
				ParseResponse("ChallengeTower", receivedText, false, jsonData => ChallengeTowerResponse.Parse(jsonData), x => success(x), error);
		}
		/// <summary>
		/// Forwards the useCp flag.
		/// </summary>
		public System.Collections.IEnumerator RecoveryTowerStamina(bool useCp, System.Action<RecoveryTowerStaminaResponse> success)
		{
			return RecoveryTowerStamina(useCp, success, null, null, null);
		}
		/// <summary>
		/// Has one boolean argument, which selects how recovery is requested.
		/// </summary>
		public System.Collections.IEnumerator RecoveryTowerStamina(bool useCp, System.Action<RecoveryTowerStaminaResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var apiPath = "/tower/recovery_tower_stamina.php";
			var args = new LitJson.Solleren.JsonData();
			// Stored as a JSON boolean, so useCp true gives {"use_cp":true} rather than a number
			// or string.
			args["use_cp"] = useCp;
			string receivedText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + apiPath, args, false, throwIfCancelRequested, reportProgress, x => { receivedText = x; }, x => { errorText = x; })) yield return x;
			if (error == null) { error = ErrorHandler; }
			if (errorText != null)
				error(API.TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + apiPath + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else
				ParseResponse("RecoveryTowerStamina", receivedText, false, jsonData => RecoveryTowerStaminaResponse.Parse(jsonData), x => success(x), error);
		}
		/// <summary>
		/// Forwards reportId to the full overload.
		/// </summary>
		public System.Collections.IEnumerator GetTowerBattleReport(int reportId, System.Action<GetTowerBattleReportResponse> success)
		{
			return GetTowerBattleReport(reportId, success, null, null, null);
		}
		/// <summary>
		/// Sends report_id. For reportId 5 the body is {"report_id":5}.
		/// </summary>
		public System.Collections.IEnumerator GetTowerBattleReport(int reportId, System.Action<GetTowerBattleReportResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var apiPath = "/tower/get_tower_report.php";
			var args = new LitJson.Solleren.JsonData();
			args["report_id"] = reportId;
			string receivedText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + apiPath, args, false, throwIfCancelRequested, reportProgress, x => { receivedText = x; }, x => { errorText = x; })) yield return x;
			if (error == null) { error = ErrorHandler; }
			if (errorText != null)
				error(API.TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + apiPath + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else
				ParseResponse("GetTowerBattleReport", receivedText, false, jsonData => GetTowerBattleReportResponse.Parse(jsonData), x => success(x), error);
		}
		/// <summary>
		/// Forwards the isChainDuel flag.
		/// </summary>
		public System.Collections.IEnumerator GetDuelCardCharacter(bool isChainDuel, System.Action<GetDuelCardCharacterResponse> success)
		{
			return GetDuelCardCharacter(isChainDuel, success, null, null, null);
		}
		/// <summary>
		/// Same /pvp prefix as GetDuel, with one boolean argument.
		/// </summary>
		public System.Collections.IEnumerator GetDuelCardCharacter(bool isChainDuel, System.Action<GetDuelCardCharacterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var apiPath = "/pvp/pvpcard_character.php";
			var args = new LitJson.Solleren.JsonData();
			// Serialized as a JSON boolean under is_chain_duel.
			args["is_chain_duel"] = isChainDuel;
			string receivedText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + apiPath, args, false, throwIfCancelRequested, reportProgress, x => { receivedText = x; }, x => { errorText = x; })) yield return x;
			if (error == null) { error = ErrorHandler; }
			if (errorText != null)
				error(API.TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + apiPath + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else
				ParseResponse("GetDuelCardCharacter", receivedText, false, jsonData => GetDuelCardCharacterResponse.Parse(jsonData), x => success(x), error);
		}
		/// <summary>
		/// Forwards the deck object to the full overload.
		/// </summary>
		public System.Collections.IEnumerator RegisterDuel(DuelDeck deck, System.Action<RegisterDuelResponse> success)
		{
			return RegisterDuel(deck, success, null, null, null);
		}
		/// <summary>
		/// The whole deck goes in as one nested value under a single key.
		/// </summary>
		public System.Collections.IEnumerator RegisterDuel(DuelDeck deck, System.Action<RegisterDuelResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var apiPath = "/pvp/register_duel.php";
			var args = new LitJson.Solleren.JsonData();
			// deck.ToJsonData runs on the first MoveNext, so later changes to the deck before
			// iteration starts are what get sent.
			args["deck"] = deck.ToJsonData();
			string receivedText = null;
			string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + apiPath, args, false, throwIfCancelRequested, reportProgress, x => { receivedText = x; }, x => { errorText = x; })) yield return x;
			if (error == null) { error = ErrorHandler; }
			if (errorText != null)
				error(API.TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + apiPath + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else
				ParseResponse("RegisterDuel", receivedText, false, jsonData => RegisterDuelResponse.Parse(jsonData), x => success(x), error);
		}
		/// <summary>
		/// Forwards to the four-parameter DissolveDuel overload with null error handler,
		/// cancellation check and progress reporter. Like the other short forms, it returns that
		/// enumerator without advancing it.
		/// </summary>
		public System.Collections.IEnumerator DissolveDuel(System.Action<DissolveDuelResponse> success)
		{
			return DissolveDuel(success, null, null, null);
		}
	}
}
