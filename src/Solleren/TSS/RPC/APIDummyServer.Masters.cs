/*
 * Routes each master-data call either to a replaceable handler function or to the wrapped _api.
 * When the matching ...Logic property holds a function, the arguments are packed into a request
 * object and handed to it. That request's Success callback runs the caller's callback, then passes
 * the response, converted through its JSON form, to RaiseResponded. The function's enumerator is
 * then run under RunWithCancellationToken. When no function is set, the call goes to _api with the
 * same arguments. The short overloads pass null for error, cancellation and progress, and a null
 * error handler becomes ErrorHandler on both paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;
namespace Solleren.TSS.RPC {
    public partial class APIDummyServer : APIInterface, IResponseRaiser {



    // === AreaDungeonSynchronize
    public IEnumerator AreaDungeonSynchronize(
	int dungeonId, 
	Action<AreaDungeonSynchronizeResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// The override is read once, when the call is made, and the function is invoked right away, so
	// assigning or clearing the property later does not change an enumerator already returned.
	if (AreaDungeonSynchronizeLogic != null) {
	    // The request carries the input and both callbacks, so the override needs nothing else
	    // from this call; reportProgress is not put into it, so only the _api path receives
	    // progress reporting.
	    var request = new APIDummyServer.AreaDungeonSynchronizeRequest () {
	        DungeonId = dungeonId
	        , Success = x => {
		    // The caller's callback runs before the response is raised, so if it throws,
		    // RaiseResponded is not reached for this response; a null success throws here once the
		    // override invokes Success.
		    success (x);
		    // x.ToJson serialises the response after the caller's callback has run, so changes
		    // that callback made to x appear in what is raised; JsonMapper.ToObject parses the
		    // string back into a LitJson tree for RaiseResponded.
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    // Any work the function does outside its returned enumerator happens now, before the
	    // caller starts iterating.
	    var ie = AreaDungeonSynchronizeLogic (request);
	    // The cancellation check wraps the returned enumerator and is not stored in the request;
	    // after a short overload it is null here.
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	// Every argument is forwarded unchanged except a null error, which becomes ErrorHandler, the
	// same choice the override path makes in its Error field.
	return _api.AreaDungeonSynchronize (
	    dungeonId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetResourceInfo
    public Func<APIDummyServer.GetResourceInfoRequest, IEnumerator> GetResourceInfoLogic { get; set; }
    /// <summary>
    /// Forwards to the full overload with no error handler, cancellation check or progress
    /// callback; the null error then resolves to ErrorHandler.
    /// </summary>
    public IEnumerator GetResourceInfo(
	string version, 
	string target, 
	string language, 
	Action<GetResourceInfoResponse> success
    ) {
	// The casts give each null literal the type of the parameter it fills.
	return GetResourceInfo(version, target, language, success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetResourceInfo(
	string version, 
	string target, 
	string language, 
	Action<GetResourceInfoResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// Example: GetResourceInfo("a", "b", "c", cb) arrives here with error null; with
	// GetResourceInfoLogic set, the request holds Version "a", Target "b", Language "c" and Error
	// = ErrorHandler, and cb runs only if the override calls Success.
	if (GetResourceInfoLogic != null) {
	    // The three strings go into the request as given, nulls included; nothing here checks or
	    // changes them.
	    var request = new APIDummyServer.GetResourceInfoRequest () {
	        Version = version
	        , Target = target
	        , Language = language
	        , Success = x => {
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    // The override receives only the request, so it reports its result through request.Success
	    // or request.Error.
	    var ie = GetResourceInfoLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	// version, target and language must keep this order; all three are strings, so a swap would
	// still compile.
	return _api.GetResourceInfo (
	    version, target, language, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetWorldSettingMaster
    public Func<APIDummyServer.GetWorldSettingMasterRequest, IEnumerator> GetWorldSettingMasterLogic { get; set; }
    /// <summary>
    /// Forwards to the full overload with null error, cancellation and progress arguments.
    /// </summary>
    public IEnumerator GetWorldSettingMaster(
	IEnumerable<int> worldIds, 
	Action<GetWorldSettingMasterResponse> success
    ) {
	return GetWorldSettingMaster(worldIds, success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetWorldSettingMaster(
	IEnumerable<int> worldIds, 
	Action<GetWorldSettingMasterResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// The override and _api paths are exclusive: when GetWorldSettingMasterLogic is set, _api is
	// not called for this request.
	if (GetWorldSettingMasterLogic != null) {
	    // worldIds is stored as the same sequence, not a copy, so a lazy sequence is evaluated
	    // only when the override enumerates it, and each enumeration evaluates it again.
	    var request = new APIDummyServer.GetWorldSettingMasterRequest () {
	        WorldIds = worldIds
	        , Success = x => {
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    var ie = GetWorldSettingMasterLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	// worldIds is also passed to _api unchanged, without being enumerated here.
	return _api.GetWorldSettingMaster (
	    worldIds, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetCardCharacterMaster
    public Func<APIDummyServer.GetCardCharacterMasterRequest, IEnumerator> GetCardCharacterMasterLogic { get; set; }
    /// <summary>
    /// cardNumber is nullable, and null passes through both paths unchanged.
    /// </summary>
    public IEnumerator GetCardCharacterMaster(
	int? cardNumber, 
	Action<GetCardCharacterMasterResponse> success
    ) {
	return GetCardCharacterMaster(cardNumber, success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetCardCharacterMaster(
	int? cardNumber, 
	Action<GetCardCharacterMasterResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// With no override set, the call skips the request object entirely and goes to _api below.
	if (GetCardCharacterMasterLogic != null) {
	    // CardNumber keeps null as null, so the override can tell "no number given" apart from any
	    // value, including 0.
	    var request = new APIDummyServer.GetCardCharacterMasterRequest () {
	        CardNumber = cardNumber
	        , Success = x => {
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    var ie = GetCardCharacterMasterLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	return _api.GetCardCharacterMaster (
	    cardNumber, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetNPCCardCharacterMaster
    public Func<APIDummyServer.GetNPCCardCharacterMasterRequest, IEnumerator> GetNPCCardCharacterMasterLogic { get; set; }
    /// <summary>
    /// Same shape as GetCardCharacterMaster, but it uses its own request type and override
    /// property.
    /// </summary>
    public IEnumerator GetNPCCardCharacterMaster(
	int? cardNumber, 
	Action<GetNPCCardCharacterMasterResponse> success
    ) {
	return GetNPCCardCharacterMaster(cardNumber, success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetNPCCardCharacterMaster(
	int? cardNumber, 
	Action<GetNPCCardCharacterMasterResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// Overriding GetCardCharacterMaster does not affect this call; each method checks only its own
	// Logic property.
	if (GetNPCCardCharacterMasterLogic != null) {
	    var request = new APIDummyServer.GetNPCCardCharacterMasterRequest () {
	        CardNumber = cardNumber
	        , Success = x => {
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    var ie = GetNPCCardCharacterMasterLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	return _api.GetNPCCardCharacterMaster (
	    cardNumber, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetCardAbilityMaster
    public Func<APIDummyServer.GetCardAbilityMasterRequest, IEnumerator> GetCardAbilityMasterLogic { get; set; }
    /// <summary>
    /// Takes no input, so the only thing the caller supplies besides the callback is chosen by the
    /// full overload's null defaults.
    /// </summary>
    public IEnumerator GetCardAbilityMaster(
	Action<GetCardAbilityMasterResponse> success
    ) {
	return GetCardAbilityMaster(success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetCardAbilityMaster(
	Action<GetCardAbilityMasterResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// With no input parameters, the request built below holds only the Success and Error
	// callbacks.
	if (GetCardAbilityMasterLogic != null) {
	    var request = new APIDummyServer.GetCardAbilityMasterRequest () {
	        Success = x => {
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    // The function's enumerator is returned as wrapped; nothing here iterates it, so nothing
	    // happens until the caller runs it.
	    var ie = GetCardAbilityMasterLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	return _api.GetCardAbilityMaster (
	    success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetCardAssistAbilityMaster
    public Func<APIDummyServer.GetCardAssistAbilityMasterRequest, IEnumerator> GetCardAssistAbilityMasterLogic { get; set; }
    /// <summary>
    /// Forwards to the full overload with null error, cancellation and progress arguments.
    /// </summary>
    public IEnumerator GetCardAssistAbilityMaster(
	Action<GetCardAssistAbilityMasterResponse> success
    ) {
	return GetCardAssistAbilityMaster(success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetCardAssistAbilityMaster(
	Action<GetCardAssistAbilityMasterResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// Example: with GetCardAssistAbilityMasterLogic left null, GetCardAssistAbilityMaster(cb) ends
	// in _api.GetCardAssistAbilityMaster(cb, ErrorHandler, null, null).
	if (GetCardAssistAbilityMasterLogic != null) {
	    var request = new APIDummyServer.GetCardAssistAbilityMasterRequest () {
	        Success = x => {
		    // For the response to be raised, the caller's callback must finish first.
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    var ie = GetCardAssistAbilityMasterLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	return _api.GetCardAssistAbilityMaster (
	    success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetFacilityMaster
    public Func<APIDummyServer.GetFacilityMasterRequest, IEnumerator> GetFacilityMasterLogic { get; set; }
    /// <summary>
    /// facilityId is nullable; null is forwarded as is to the override request or to _api.
    /// </summary>
    public IEnumerator GetFacilityMaster(
	int? facilityId, 
	Action<GetFacilityMasterResponse> success
    ) {
	return GetFacilityMaster(facilityId, success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetFacilityMaster(
	int? facilityId, 
	Action<GetFacilityMasterResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// The request's FacilityId is the same int? value, so a null stays distinguishable from 0.
	if (GetFacilityMasterLogic != null) {
	    var request = new APIDummyServer.GetFacilityMasterRequest () {
	        FacilityId = facilityId
	        , Success = x => {
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    var ie = GetFacilityMasterLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	// The fallback does not wrap the result in RunWithCancellationToken here; the cancellation
	// check is handed to _api as an argument instead.
	return _api.GetFacilityMaster (
	    facilityId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetSkillMaster
    public Func<APIDummyServer.GetSkillMasterRequest, IEnumerator> GetSkillMasterLogic { get; set; }
    /// <summary>
    /// skillId is nullable and reaches either path unchanged.
    /// </summary>
    public IEnumerator GetSkillMaster(
	int? skillId, 
	Action<GetSkillMasterResponse> success
    ) {
	return GetSkillMaster(skillId, success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetSkillMaster(
	int? skillId, 
	Action<GetSkillMasterResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// The override path also differs from the fallback in that responses reach RaiseResponded
	// through the Success wrapper built below.
	if (GetSkillMasterLogic != null) {
	    var request = new APIDummyServer.GetSkillMasterRequest () {
	        SkillId = skillId
	        , Success = x => {
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    var ie = GetSkillMasterLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	return _api.GetSkillMaster (
	    skillId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetSkillLearnMaster
    public Func<APIDummyServer.GetSkillLearnMasterRequest, IEnumerator> GetSkillLearnMasterLogic { get; set; }
    /// <summary>
    /// Forwards to the full overload with null error, cancellation and progress arguments.
    /// </summary>
    public IEnumerator GetSkillLearnMaster(
	Action<GetSkillLearnMasterResponse> success
    ) {
	return GetSkillLearnMaster(success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetSkillLearnMaster(
	Action<GetSkillLearnMasterResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// Overriding GetSkillMaster leaves this call going to _api; only GetSkillLearnMasterLogic is
	// checked here.
	if (GetSkillLearnMasterLogic != null) {
	    var request = new APIDummyServer.GetSkillLearnMasterRequest () {
	        Success = x => {
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    // An override that never calls Success or Error leaves the caller with no callback at all.
	    var ie = GetSkillLearnMasterLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	return _api.GetSkillLearnMaster (
	    success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetSkillElementRestrictionMaster
    public Func<APIDummyServer.GetSkillElementRestrictionMasterRequest, IEnumerator> GetSkillElementRestrictionMasterLogic { get; set; }
    public IEnumerator GetSkillElementRestrictionMaster(
	Action<GetSkillElementRestrictionMasterResponse> success
    ) {
	return GetSkillElementRestrictionMaster(success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetSkillElementRestrictionMaster(
	Action<GetSkillElementRestrictionMasterResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// Example: the override calls request.Success(r); the caller's callback gets r, then
	// r.ToJson() is parsed and passed to RaiseResponded.
	if (GetSkillElementRestrictionMasterLogic != null) {
	    var request = new APIDummyServer.GetSkillElementRestrictionMasterRequest () {
	        Success = x => {
		    success (x);
		    // If r.ToJson returns text JsonMapper cannot parse, the exception comes from this
		    // line, after the caller's callback has already run.
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    var ie = GetSkillElementRestrictionMasterLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	return _api.GetSkillElementRestrictionMaster (
	    success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetSkillExclusionMaster
    public Func<APIDummyServer.GetSkillExclusionMasterRequest, IEnumerator> GetSkillExclusionMasterLogic { get; set; }
    public IEnumerator GetSkillExclusionMaster(
	Action<GetSkillExclusionMasterResponse> success
    ) {
	return GetSkillExclusionMaster(success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetSkillExclusionMaster(
	Action<GetSkillExclusionMasterResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// The conditional error == null ? ErrorHandler : error picks the same handler as the ?? used
	// on the fallback path.
	if (GetSkillExclusionMasterLogic != null) {
	    var request = new APIDummyServer.GetSkillExclusionMasterRequest () {
	        Success = x => {
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    var ie = GetSkillExclusionMasterLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	return _api.GetSkillExclusionMaster (
	    success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetSkillUnionCPMaster
    public Func<APIDummyServer.GetSkillUnionCPMasterRequest, IEnumerator> GetSkillUnionCPMasterLogic { get; set; }
    public IEnumerator GetSkillUnionCPMaster(
	Action<GetSkillUnionCPMasterResponse> success
    ) {
	return GetSkillUnionCPMaster(success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    /// <summary>
    /// The full overload is the one with the caller's error handler, cancellation check and
    /// progress callback.
    /// </summary>
    public IEnumerator GetSkillUnionCPMaster(
	Action<GetSkillUnionCPMasterResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	if (GetSkillUnionCPMasterLogic != null) {
	    var request = new APIDummyServer.GetSkillUnionCPMasterRequest () {
	        Success = x => {
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    // Only the request object reaches the override function.
	    var ie = GetSkillUnionCPMasterLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	return _api.GetSkillUnionCPMaster (
	    success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetSkillEnchantMaster
    public Func<APIDummyServer.GetSkillEnchantMasterRequest, IEnumerator> GetSkillEnchantMasterLogic { get; set; }
    public IEnumerator GetSkillEnchantMaster(
	Action<GetSkillEnchantMasterResponse> success
    ) {
	return GetSkillEnchantMaster(success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetSkillEnchantMaster(
	Action<GetSkillEnchantMasterResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// Each call builds a new request, so callbacks from different calls never share state through
	// it.
	if (GetSkillEnchantMasterLogic != null) {
	    var request = new APIDummyServer.GetSkillEnchantMasterRequest () {
	        Success = x => {
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    var ie = GetSkillEnchantMasterLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	return _api.GetSkillEnchantMaster (
	    success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetMapTileMaster
    public Func<APIDummyServer.GetMapTileMasterRequest, IEnumerator> GetMapTileMasterLogic { get; set; }
    public IEnumerator GetMapTileMaster(
	Action<GetMapTileMasterResponse> success
    ) {
	return GetMapTileMaster(success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetMapTileMaster(
	Action<GetMapTileMasterResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// A null GetMapTileMasterLogic sends the call to _api below.
	if (GetMapTileMasterLogic != null) {
	    var request = new APIDummyServer.GetMapTileMasterRequest () {
	        Success = x => {
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    var ie = GetMapTileMasterLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	return _api.GetMapTileMaster (
	    success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetChargeItemMaster
    public Func<APIDummyServer.GetChargeItemMasterRequest, IEnumerator> GetChargeItemMasterLogic { get; set; }
    public IEnumerator GetChargeItemMaster(
	Action<GetChargeItemMasterResponse> success
    ) {
	return GetChargeItemMaster(success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetChargeItemMaster(
	Action<GetChargeItemMasterResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// A set GetChargeItemMasterLogic replaces the _api call for every GetChargeItemMaster request
	// until it is cleared.
	if (GetChargeItemMasterLogic != null) {
	    var request = new APIDummyServer.GetChargeItemMasterRequest () {
	        Success = x => {
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    var ie = GetChargeItemMasterLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	return _api.GetChargeItemMaster (
	    success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetSmallMasters
    public Func<APIDummyServer.GetSmallMastersRequest, IEnumerator> GetSmallMastersLogic { get; set; }
    public IEnumerator GetSmallMasters(
	Action<GetSmallMastersResponse> success
    ) {
	return GetSmallMasters(success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetSmallMasters(
	Action<GetSmallMastersResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// The overridden response is raised only after the caller's own callback returns.
	if (GetSmallMastersLogic != null) {
	    var request = new APIDummyServer.GetSmallMastersRequest () {
	        Success = x => {
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    var ie = GetSmallMastersLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	return _api.GetSmallMasters (
	    success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetFilterMasters
    public Func<APIDummyServer.GetFilterMastersRequest, IEnumerator> GetFilterMastersLogic { get; set; }
    public IEnumerator GetFilterMasters(
	Action<GetFilterMastersResponse> success
    ) {
	return GetFilterMasters(success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetFilterMasters(
	Action<GetFilterMastersResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// Setting GetFilterMastersLogic intercepts only this call, not GetSmallMasters or other master
	// calls.
	if (GetFilterMastersLogic != null) {
	    var request = new APIDummyServer.GetFilterMastersRequest () {
	        Success = x => {
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    var ie = GetFilterMastersLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	return _api.GetFilterMasters (
	    success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetCpProductMaster
    public Func<APIDummyServer.GetCpProductMasterRequest, IEnumerator> GetCpProductMasterLogic { get; set; }
    /// <summary>
    /// productList is a single string; it is passed on as given and not split or parsed here.
    /// </summary>
    public IEnumerator GetCpProductMaster(
	string deviceName, 
	string productList, 
	Action<GetCpProductMasterResponse> success
    ) {
	return GetCpProductMaster(deviceName, productList, success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
    public IEnumerator GetCpProductMaster(
	string deviceName, 
	string productList, 
	Action<GetCpProductMasterResponse> success
	, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress
    ) {
	// Both strings are forwarded as given on either path.
	if (GetCpProductMasterLogic != null) {
	    // DeviceName and ProductList are stored unchanged, so an override sees exactly what the
	    // caller passed, nulls included.
	    var request = new APIDummyServer.GetCpProductMasterRequest () {
	        DeviceName = deviceName
	        , ProductList = productList
	        , Success = x => {
		    success (x);
		    RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
		}
		, Error = (error == null ? ErrorHandler : error)
	    };

	    var ie = GetCpProductMasterLogic (request);
	    return RunWithCancellationToken (ie, throwIfCancelRequested);
	}
	// deviceName must stay before productList; both are strings, so a swap would still compile.
	return _api.GetCpProductMaster (
	    deviceName, productList, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
    }



    // === GetLineupMaster
    public Func<APIDummyServer.GetLineupMasterRequest, IEnumerator> GetLineupMasterLogic { get; set; }
    /// <summary>
    /// Forwards to the full overload with null error, cancellation and progress arguments.
    /// </summary>
    public IEnumerator GetLineupMaster(
	Action<GetLineupMasterResponse> success
    ) {
	// The null error handler becomes ErrorHandler in the full overload, as for every other call.
	return GetLineupMaster(success, (RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
    }
	}
}//namespace Solleren.TSS.RPC
