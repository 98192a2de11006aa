/*
 * Fetches data from the server over a fixed set of endpoints, as Unity-style coroutines. Each full
 * overload posts a JSON argument object to BaseUrl plus a fixed path, and re-yields every item
 * from PostTextFromWww so the caller's coroutine waits for the transfer. The request's outcome is
 * captured into two locals: either the response text or the error text. Once the transfer ends, a
 * transport error goes to the error handler with TIMEOUT; otherwise ParseResponse builds the typed
 * response and reaches success. The short overloads forward with null for the error handler,
 * cancellation and progress, and error falls back to ErrorHandler.
 */
using System.Collections;
using LitJson.Solleren;
using System;
using UnityEngine;

namespace Solleren.TSS.RPC {
	/*
	 * 独自RPC API
	 * 
	 * レスポンス内容、エラー内容を呼び出す側で分岐させたいなら、成功時のアクション、エラー時のアクションを別々に指定する
	 */
	public partial class API : APIInterface, IResponseRaiser{

		/// <summary>
		/// Only returns the iterator from the full overload. That overload is an iterator method,
		/// so no request is sent until the caller starts iterating the result, for example through
		/// StartCoroutine.
		/// </summary>
		public IEnumerator GetSkillElementRestrictionMaster(System.Action<GetSkillElementRestrictionMasterResponse> success){
			return GetSkillElementRestrictionMaster( success, null, null, null );
		}

		/// <summary>
		/// Runs in three stages: it drives the POST to completion, reads the outcome from the two
		/// locals the callbacks filled, and then calls exactly one of error or ParseResponse.
		/// success is reached only through ParseResponse, never directly.
		/// </summary>
		public IEnumerator GetSkillElementRestrictionMaster(System.Action<GetSkillElementRestrictionMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			// This path is appended to BaseUrl twice: once for the request and, in debug builds,
			// again for the error message. Each append uses BaseUrl's value at that moment.
			string path = "/master/skill_element_restriction_master.php";

			// The endpoint takes no parameters, but an empty JsonData object is still posted. In
			// debug builds it is also serialized into the error text.
			JsonData args = new JsonData ();
			
			// Set only by the response callback. If that callback never runs and no error arrives,
			// the null value is handed to ParseResponse as is.
			string apiResponse = null;
			// Set only by the failure callback. A non-null value here is the one thing that routes
			// the call to the error handler instead of the parser.
			string errorText = null;

			// The third argument is false for every endpoint in this class. The two lambdas write
			// into the locals above, and nothing reads those locals until the loop has finished.
			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				// Re-yielding each item lets the outer coroutine wait on whatever PostTextFromWww
				// yields. If the coroutine is stopped before the loop ends, neither handler is
				// ever called.
				yield return _;
			}

			// The default handler is picked after the request finishes, so ErrorHandler is read at
			// completion time, not when the call started.
			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				// Every transport failure is reported with the TIMEOUT code, whatever its cause.
				// In debug builds DefaultErrorMessage is followed by the full URL, the posted JSON
				// and the raw error text on separate lines; in other builds only
				// DefaultErrorMessage is passed. The third argument is null.
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				// The string names this call for ParseResponse, and the first lambda turns the
				// parsed JSON into the typed response. success is wrapped in a lambda, so a null
				// success only throws when ParseResponse invokes the wrapper. error is passed
				// along, and by this point it is never null.
				ParseResponse<GetSkillElementRestrictionMasterResponse>("GetSkillElementRestrictionMaster", apiResponse, false, (jsonData) => GetSkillElementRestrictionMasterResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		/// <summary>
		/// Same forwarding as the first short overload, with null error, cancellation and progress.
		/// </summary>
		public IEnumerator GetSkillExclusionMaster(System.Action<GetSkillExclusionMasterResponse> success){
			return GetSkillExclusionMaster( success, null, null, null );
		}

		public IEnumerator GetSkillExclusionMaster(System.Action<GetSkillExclusionMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			// Uses a different endpoint but the same empty request body.
			string path = "/master/skill_exclusion_master.php";

			JsonData args = new JsonData ();
			
			string apiResponse = null;
			string errorText = null;

			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				yield return _;
			}

			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				// The message is built exactly as in the method above; only the path inside it
				// differs.
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				// Only the call name and the response type's Parse differ from the method above.
				ParseResponse<GetSkillExclusionMasterResponse>("GetSkillExclusionMaster", apiResponse, false, (jsonData) => GetSkillExclusionMasterResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		/// <summary>
		/// Forwards to the full overload; nothing is sent until the returned iterator is run.
		/// </summary>
		public IEnumerator GetSkillUnionCPMaster(System.Action<GetSkillUnionCPMasterResponse> success){
			return GetSkillUnionCPMaster( success, null, null, null );
		}

		public IEnumerator GetSkillUnionCPMaster(System.Action<GetSkillUnionCPMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			// Endpoint for this master; no request parameters.
			string path = "/master/skill_union_cp_master.php";

			JsonData args = new JsonData ();
			
			string apiResponse = null;
			string errorText = null;

			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				yield return _;
			}

			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				// The success path is the same as the other methods, typed as
				// GetSkillUnionCPMasterResponse.
				ParseResponse<GetSkillUnionCPMasterResponse>("GetSkillUnionCPMaster", apiResponse, false, (jsonData) => GetSkillUnionCPMasterResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		public IEnumerator GetSkillEnchantMaster(System.Action<GetSkillEnchantMasterResponse> success){
			return GetSkillEnchantMaster( success, null, null, null );
		}

		public IEnumerator GetSkillEnchantMaster(System.Action<GetSkillEnchantMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			// No parameters are added to args before posting.
			string path = "/master/skill_enchant_master.php";

			JsonData args = new JsonData ();
			
			string apiResponse = null;
			string errorText = null;

			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				yield return _;
			}

			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				// Even with no parameters, the debug message still includes the serialized empty
				// args.
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				ParseResponse<GetSkillEnchantMasterResponse>("GetSkillEnchantMaster", apiResponse, false, (jsonData) => GetSkillEnchantMasterResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		public IEnumerator GetMapTileMaster(System.Action<GetMapTileMasterResponse> success){
			return GetMapTileMaster( success, null, null, null );
		}

		public IEnumerator GetMapTileMaster(System.Action<GetMapTileMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			// The request body is empty; only the path and response type distinguish this method.
			string path = "/master/map_tile_master.php";

			JsonData args = new JsonData ();
			
			string apiResponse = null;
			string errorText = null;

			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				yield return _;
			}

			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				// The typed result reaches success only if ParseResponse calls the wrapper.
				ParseResponse<GetMapTileMasterResponse>("GetMapTileMaster", apiResponse, false, (jsonData) => GetMapTileMasterResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		public IEnumerator GetChargeItemMaster(System.Action<GetChargeItemMasterResponse> success){
			return GetChargeItemMaster( success, null, null, null );
		}

		public IEnumerator GetChargeItemMaster(System.Action<GetChargeItemMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			// The path's file name differs from the method name. Searching server-side by method
			// name will not find this endpoint; use the path string.
			string path = "/master/item_master.php";

			JsonData args = new JsonData ();
			
			string apiResponse = null;
			string errorText = null;

			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				yield return _;
			}

			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				// The call name passed here is the method name, not the path's file name.
				ParseResponse<GetChargeItemMasterResponse>("GetChargeItemMaster", apiResponse, false, (jsonData) => GetChargeItemMasterResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		public IEnumerator GetSmallMasters(System.Action<GetSmallMastersResponse> success){
			return GetSmallMasters( success, null, null, null );
		}

		public IEnumerator GetSmallMasters(System.Action<GetSmallMastersResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			// One endpoint and one response type, GetSmallMastersResponse; the body is empty.
			string path = "/master/small_masters.php";

			JsonData args = new JsonData ();
			
			string apiResponse = null;
			string errorText = null;

			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				yield return _;
			}

			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				ParseResponse<GetSmallMastersResponse>("GetSmallMasters", apiResponse, false, (jsonData) => GetSmallMastersResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		public IEnumerator GetFilterMasters(System.Action<GetFilterMastersResponse> success){
			return GetFilterMasters( success, null, null, null );
		}

		public IEnumerator GetFilterMasters(System.Action<GetFilterMastersResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			// Endpoint for GetFilterMastersResponse; no arguments are sent.
			string path = "/master/filter_masters.php";

			JsonData args = new JsonData ();
			
			string apiResponse = null;
			string errorText = null;

			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				yield return _;
			}

			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				ParseResponse<GetFilterMastersResponse>("GetFilterMasters", apiResponse, false, (jsonData) => GetFilterMastersResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		/// <summary>
		/// The short overload also forwards both request parameters unchanged, in the same order as
		/// the full overload.
		/// </summary>
		public IEnumerator GetCpProductMaster(string deviceName, string productList, System.Action<GetCpProductMasterResponse> success){
			return GetCpProductMaster( deviceName, productList, success, null, null, null );
		}

		/// <summary>
		/// This is the only full overload here that puts values into args. Both arguments therefore
		/// show up in the debug error text.
		/// </summary>
		public IEnumerator GetCpProductMaster(string deviceName, string productList, System.Action<GetCpProductMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			string path = "/master/product_master.php";

			JsonData args = new JsonData ();
			// device_name is set unconditionally, whatever deviceName holds.
			args["device_name"] = deviceName;
			
			// product_list is left out of the body when productList is null, so the server
			// receives no such key at all. An empty string is still sent as a key with an empty
			// value.
			if( productList != null ){
				args["product_list"] = productList;
			}
			
			string apiResponse = null;
			string errorText = null;

			// args now holds one or two keys, depending on productList.
			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				yield return _;
			}

			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				// In debug builds the error text includes device_name, and product_list when it
				// was set, because args is serialized after those keys were added.
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				// Parsing and the success callback follow the same route as the parameterless
				// endpoints.
				ParseResponse<GetCpProductMasterResponse>("GetCpProductMaster", apiResponse, false, (jsonData) => GetCpProductMasterResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		public IEnumerator GetLineupMaster(System.Action<GetLineupMasterResponse> success){
			return GetLineupMaster( success, null, null, null );
		}

		public IEnumerator GetLineupMaster(System.Action<GetLineupMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			// Parameterless endpoint, same flow as above.
			string path = "/master/lineup_master.php";

			JsonData args = new JsonData ();
			
			string apiResponse = null;
			string errorText = null;

			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				yield return _;
			}

			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				// The response type here is GetLineupMasterResponse.
				ParseResponse<GetLineupMasterResponse>("GetLineupMaster", apiResponse, false, (jsonData) => GetLineupMasterResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		public IEnumerator GetUnitUnlockMaster(System.Action<GetUnitUnlockMasterResponse> success){
			return GetUnitUnlockMaster( success, null, null, null );
		}

		public IEnumerator GetUnitUnlockMaster(System.Action<GetUnitUnlockMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			// Empty body; the error handler is still resolved only after the request finishes.
			string path = "/master/unit_unlock_master.php";

			JsonData args = new JsonData ();
			
			string apiResponse = null;
			string errorText = null;

			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				yield return _;
			}

			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				ParseResponse<GetUnitUnlockMasterResponse>("GetUnitUnlockMaster", apiResponse, false, (jsonData) => GetUnitUnlockMasterResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		public IEnumerator GetTowerMasters(System.Action<GetTowerMastersResponse> success){
			return GetTowerMasters( success, null, null, null );
		}

		public IEnumerator GetTowerMasters(System.Action<GetTowerMastersResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			// The method name is plural but the path file is singular. Match by the path string,
			// not the name.
			string path = "/master/tower_master.php";

			JsonData args = new JsonData ();
			
			string apiResponse = null;
			string errorText = null;

			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				yield return _;
			}

			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				// The call name passed to ParseResponse is the plural method name.
				ParseResponse<GetTowerMastersResponse>("GetTowerMasters", apiResponse, false, (jsonData) => GetTowerMastersResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		public IEnumerator GetWarTacticsMaster(System.Action<GetWarTacticsMasterResponse> success){
			return GetWarTacticsMaster( success, null, null, null );
		}

		public IEnumerator GetWarTacticsMaster(System.Action<GetWarTacticsMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			// No parameters; the outcome is reported through TIMEOUT on transport error, or
			// through ParseResponse otherwise.
			string path = "/master/war_tactics_master.php";

			JsonData args = new JsonData ();
			
			string apiResponse = null;
			string errorText = null;

			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				yield return _;
			}

			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				ParseResponse<GetWarTacticsMasterResponse>("GetWarTacticsMaster", apiResponse, false, (jsonData) => GetWarTacticsMasterResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		public IEnumerator GetStrifeTacticsMaster(System.Action<GetStrifeTacticsMasterResponse> success){
			return GetStrifeTacticsMaster( success, null, null, null );
		}

		public IEnumerator GetStrifeTacticsMaster(System.Action<GetStrifeTacticsMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			// Same empty-body request as the war tactics method above, with a different path and
			// response type.
			string path = "/master/strife_tactics_master.php";

			JsonData args = new JsonData ();
			
			string apiResponse = null;
			string errorText = null;

			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				yield return _;
			}

			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				ParseResponse<GetStrifeTacticsMasterResponse>("GetStrifeTacticsMaster", apiResponse, false, (jsonData) => GetStrifeTacticsMasterResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		public IEnumerator GetWarTileDescriptionMaster(System.Action<GetWarTileDescriptionMasterResponse> success){
			return GetWarTileDescriptionMaster( success, null, null, null );
		}

		public IEnumerator GetWarTileDescriptionMaster(System.Action<GetWarTileDescriptionMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			// Empty body; the debug error text shows this full path.
			string path = "/master/war_tile_description_master.php";

			JsonData args = new JsonData ();
			
			string apiResponse = null;
			string errorText = null;

			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				yield return _;
			}

			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				ParseResponse<GetWarTileDescriptionMasterResponse>("GetWarTileDescriptionMaster", apiResponse, false, (jsonData) => GetWarTileDescriptionMasterResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		public IEnumerator GetPanelQuestMaster(System.Action<GetPanelQuestMasterResponse> success){
			return GetPanelQuestMaster( success, null, null, null );
		}

		public IEnumerator GetPanelQuestMaster(System.Action<GetPanelQuestMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			// No request parameters are sent.
			string path = "/master/panel_quest_master.php";

			JsonData args = new JsonData ();
			
			string apiResponse = null;
			string errorText = null;

			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				yield return _;
			}

			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				// Parsed into GetPanelQuestMasterResponse before success is reached.
				ParseResponse<GetPanelQuestMasterResponse>("GetPanelQuestMaster", apiResponse, false, (jsonData) => GetPanelQuestMasterResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		public IEnumerator GetMedalPrizeList(System.Action<GetMedalPrizeListResponse> success){
			return GetMedalPrizeList( success, null, null, null );
		}

		public IEnumerator GetMedalPrizeList(System.Action<GetMedalPrizeListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress){
			// This path lives under the medal directory rather than master, though the request
			// flow is identical.
			string path = "/medal/get_medalprize_list.php";

			JsonData args = new JsonData ();
			
			string apiResponse = null;
			string errorText = null;

			foreach (object _ in PostTextFromWww( BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, 
				(response) => {apiResponse = response;},
				(err) => {errorText = err;}
			)) {
				yield return _;
			}

			if( error == null ){
				error = ErrorHandler;
			}
			
			if(errorText != null){
				error( TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty), null );
			}else{
				// The call name and response type follow the method name, which differs from the
				// path's file name.
				ParseResponse<GetMedalPrizeListResponse>("GetMedalPrizeList", apiResponse, false, (jsonData) => GetMedalPrizeListResponse.Parse( jsonData ), (x) => success( x ), error);
			}
		}

		/// <summary>
		/// Passes prizeId through unchanged and sets the error handler, cancellation check and
		/// progress reporter to null, so a failure falls back to ErrorHandler.
		/// </summary>
		public IEnumerator ExchangeMedalPrize(int prizeId, System.Action<ExchangeMedalPrizeResponse> success){
			return ExchangeMedalPrize( prizeId, success, null, null, null );
		}
	}
}
