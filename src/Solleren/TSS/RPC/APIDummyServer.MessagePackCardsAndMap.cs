/*
 * Client calls for skill stock, union skills, war and strife decks, facilities, troop returns,
 * user prefs, maps, bookmarks, territories and dungeons, each an override that hands one request
 * to Bridge.MessagePackWebAPI. Every method builds a path string from its arguments, picks a host
 * from APIHosts and a Method value from its Driver request type, and packs a Driver request object
 * with MessagePackSerializer as the body. Reply bytes go through a parser lambda that unpacks the
 * matching Driver result and converts it with APIParser.SimpleInstanceCast into the public
 * response type. On success the caller's callback runs first, then the response is turned into
 * JSON and passed to RaiseResponded through IResponseRaiser, while failure is handed on unchanged.
 * GameData is read only by SetVillageName and SetUserPrefs, and only at call time.
 */
using System;
using Serialization = MsgPack.Serialization;
using Solleren.TSS.Caches;
using Solleren.TSS.Constants;
using Solleren.TSS.Models;
using Solleren.TSS.DungeonMaster;
using Solleren.TSS.DungeonMaster.DungeonProgress;
using Solleren.TSS.DungeonMaster.DungeonReportTypes;
using Solleren.TSS.DungeonMaster.EventTypes;
using Solleren.TSS.MapMaster;
using Solleren.TSS.StageMaster;
using Solleren.TSS.StageMaster.Progress;
using Solleren.TSS.StageMaster.WarProgress;
using Solleren.TSS.StageMaster.StrifeProgress;
using Solleren.TSS.StageMaster.Stage;
using Solleren.TSS.StageMaster.Stage.TerritoryImage;
using Solleren.TSS.StageMaster.Stage.VillageImage;
using Solleren.TSS.StageMaster.Stage.WallImage;
using Solleren.TSS.StageMaster.Stage.GateImage;
using Solleren.TSS.StageMaster.Stage.TerritoryImage.BattleInfo;
using Solleren.TSS.StageMaster.Stage.VillageImage.BattleInfo;
using Solleren.TSS.StageMaster.Stage.WallImage.BattleInfo;
using Solleren.TSS.StageMaster.Stage.GateImage.BattleInfo;
using Solleren.TSS.StageMaster.Stage.ReportTypes;
using Solleren.TSS.StageMaster.WarReportTypes;
using Solleren.TSS.StageMaster.StrifeReportTypes;
using Solleren.TSS.StageMaster.EventTypes;
using Solleren.TSS.StageMaster.WarEventTypes;
using Solleren.TSS.StageMaster.StrifeEventTypes;
using Solleren.TSS.FacilityMaster;
using Solleren.TSS.FacilityMaster.FacilityForm;
using Solleren.TSS.FacilityMaster.Requirement;
using Solleren.TSS.FacilityMaster.Requirement.AmountRequirementForm;
using Solleren.TSS.FacilityMaster.Requirement.DevelopRequirementForm;
using Solleren.TSS.FacilityMaster.Requirement.UnlockRequirementForm;
using Solleren.TSS.FacilityMaster.Requirement.QuestProgressRequirementForm;
using Solleren.TSS.SkillMaster;
using Solleren.TSS.SkillMaster.EffectTypes;
using Solleren.TSS.SkillMaster.NeedSkillTypes;
using Solleren.TSS.SkillMaster.RequirementTypes;
using Solleren.TSS.UnitMaster;
using Solleren.TSS.UnitMaster.Character;
using Solleren.TSS.UnitMaster.Character.VillageUnitCharacterType;
using Solleren.TSS.UnitMaster.Character.WarUnitCharacterType;
using Solleren.TSS.UnitMaster.Character.StrifeUnitCharacterType;
using MsgPack;

namespace Solleren.TSS.RPC
{
	public partial class APIDummyServer : APIInterface, IResponseRaiser
	{
		/// <summary>
		/// skillID is the only variable part of the request and travels in the path, so skillID 42
		/// gives "union/0/skill/42"; the packed body is a new UnionAddSkillStockRequest with no
		/// fields set here.
		/// </summary>
		public override void UnionAddSkillStock(int skillID, System.Action<UnionAddSkillStockResponse> success, System.Action<RequestError> failure)
		{
			// The arguments follow the order every method here uses: parser, success wrapper,
			// failure, host, Method value, path, a JSON argument, packed body. The parser lambda
			// receives the raw bytes d, unpacks a Driver.UnionAddSkillStockResult and converts it
			// to UnionAddSkillStockResponse. The success wrapper calls success before
			// RaiseResponded, so if success throws, the Responded notification is skipped for that
			// reply.
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.UnionAddSkillStockResult, UnionAddSkillStockResponse>(MessagePackSerializer.Unpack<Driver.UnionAddSkillStockResult>(d)), (UnionAddSkillStockResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.UnionAddSkillStockRequest.Method, "union/0/skill/" + skillID.ToString(), LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.UnionAddSkillStockRequest>().PackSingleObject(new Driver.UnionAddSkillStockRequest()));
		}

		/// <summary>
		/// The same path as UnionAddSkillStock with "/limit_break" appended, so skillID 7 gives
		/// "union/0/skill/7/limit_break". The request object is packed empty, so the ID in the path
		/// is the only argument this call sends.
		/// </summary>
		public override void UnionSkillLimitBreak(int skillID, System.Action<UnionSkillLimitBreakResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.UnionSkillLimitBreakResult, UnionSkillLimitBreakResponse>(MessagePackSerializer.Unpack<Driver.UnionSkillLimitBreakResult>(d)), (UnionSkillLimitBreakResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.UnionSkillLimitBreakRequest.Method, "union/0/skill/" + skillID.ToString() + "/limit_break", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.UnionSkillLimitBreakRequest>().PackSingleObject(new Driver.UnionSkillLimitBreakRequest()));
		}

		/// <summary>
		/// Posts to "union/0/skill/{skillID}/enchant", which DeleteSkillEnchant also uses. In this
		/// code the two calls differ only in their Driver request and result types, including the
		/// Method value each request type supplies.
		/// </summary>
		public override void UnionSkillEnchant(int skillID, System.Action<UnionSkillEnchantResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.UnionSkillEnchantResult, UnionSkillEnchantResponse>(MessagePackSerializer.Unpack<Driver.UnionSkillEnchantResult>(d)), (UnionSkillEnchantResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.UnionSkillEnchantRequest.Method, "union/0/skill/" + skillID.ToString() + "/enchant", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.UnionSkillEnchantRequest>().PackSingleObject(new Driver.UnionSkillEnchantRequest()));
		}

		/// <summary>
		/// Takes no input apart from the callbacks: a fixed path "storage/skills" and an empty
		/// request body. DeleteSkillStock targets the same path, so the Method value of each
		/// request type is what separates the read from the delete here.
		/// </summary>
		public override void GetSkillStock(System.Action<GetSkillStockResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetSkillStockResult, GetSkillStockResponse>(MessagePackSerializer.Unpack<Driver.GetSkillStockResult>(d)), (GetSkillStockResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.GetSkillStockRequest.Method, "storage/skills", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetSkillStockRequest>().PackSingleObject(new Driver.GetSkillStockRequest()));
		}

		/// <summary>
		/// Fixed path "storage/skills/check" with an empty body. The reply reaches success as a
		/// CheckSkillStockResponse and is then raised again as JSON in the same way as every other
		/// reply in this class.
		/// </summary>
		public override void CheckSkillStock(System.Action<CheckSkillStockResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.CheckSkillStockResult, CheckSkillStockResponse>(MessagePackSerializer.Unpack<Driver.CheckSkillStockResult>(d)), (CheckSkillStockResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.CheckSkillStockRequest.Method, "storage/skills/check", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.CheckSkillStockRequest>().PackSingleObject(new Driver.CheckSkillStockRequest()));
		}

		/// <summary>
		/// Unlike DeleteSkill, the IDs travel in the packed body, not the path. The skillIDList
		/// array is placed on the request as given and is not checked here for null or emptiness
		/// before it is packed.
		/// </summary>
		public override void DeleteSkillStock(int[] skillIDList, System.Action<DeleteSkillStockResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.DeleteSkillStockResult, DeleteSkillStockResponse>(MessagePackSerializer.Unpack<Driver.DeleteSkillStockResult>(d)), (DeleteSkillStockResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.DeleteSkillStockRequest.Method, "storage/skills", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.DeleteSkillStockRequest>().PackSingleObject(new Driver.DeleteSkillStockRequest() { skillIDList = skillIDList }));
		}

		/// <summary>
		/// Uses the same "union/0/skill/{skillID}" path as UnionAddSkillStock, so skillID 42 again
		/// gives "union/0/skill/42". Only the DeleteSkillRequest type and its Method value set this
		/// removal apart from the add.
		/// </summary>
		public override void DeleteSkill(int skillID, System.Action<DeleteSkillResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.DeleteSkillResult, DeleteSkillResponse>(MessagePackSerializer.Unpack<Driver.DeleteSkillResult>(d)), (DeleteSkillResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.DeleteSkillRequest.Method, "union/0/skill/" + skillID.ToString(), LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.DeleteSkillRequest>().PackSingleObject(new Driver.DeleteSkillRequest()));
		}

		/// <summary>
		/// Shares "union/0/skill/{skillID}/enchant" with UnionSkillEnchant; the request body is
		/// empty, so the skill is chosen by the path alone and the operation by the Method value of
		/// DeleteSkillEnchantRequest.
		/// </summary>
		public override void DeleteSkillEnchant(int skillID, System.Action<DeleteSkillEnchantResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.DeleteSkillEnchantResult, DeleteSkillEnchantResponse>(MessagePackSerializer.Unpack<Driver.DeleteSkillEnchantResult>(d)), (DeleteSkillEnchantResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.DeleteSkillEnchantRequest.Method, "union/0/skill/" + skillID.ToString() + "/enchant", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.DeleteSkillEnchantRequest>().PackSingleObject(new Driver.DeleteSkillEnchantRequest()));
		}

		/// <summary>
		/// deckID chooses the deck in the path and unitIDList travels in the body. For example,
		/// deckID 2 with units {5, 9} targets "war/deck/2/units" and packs both unit IDs on the
		/// SetWarCardsRequest; the array is not checked here for null or length.
		/// </summary>
		public override void SetWarCards(int deckID, int[] unitIDList, System.Action<SetWarCardsResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.SetWarCardsResult, SetWarCardsResponse>(MessagePackSerializer.Unpack<Driver.SetWarCardsResult>(d)), (SetWarCardsResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.SetWarCardsRequest.Method, "war/deck/" + deckID.ToString() + "/units", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.SetWarCardsRequest>().PackSingleObject(new Driver.SetWarCardsRequest() { unitIDList = unitIDList }));
		}

		/// <summary>
		/// Mirrors SetWarCards with a "strife/deck/" prefix, so deckID 2 gives
		/// "strife/deck/2/units". Both deck setters go to the TKS host and differ only in path
		/// prefix and request type.
		/// </summary>
		public override void SetStrifeCards(int deckID, int[] unitIDList, System.Action<SetStrifeCardsResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.SetStrifeCardsResult, SetStrifeCardsResponse>(MessagePackSerializer.Unpack<Driver.SetStrifeCardsResult>(d)), (SetStrifeCardsResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.SetStrifeCardsRequest.Method, "strife/deck/" + deckID.ToString() + "/units", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.SetStrifeCardsRequest>().PackSingleObject(new Driver.SetStrifeCardsRequest() { unitIDList = unitIDList }));
		}

		/// <summary>
		/// Reads every war deck from the fixed path "war/decks" with an empty body; no deck ID is
		/// sent, unlike SetWarCards, which needs one in the path.
		/// </summary>
		public override void GetWarCards(System.Action<GetWarCardsResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetWarCardsResult, GetWarCardsResponse>(MessagePackSerializer.Unpack<Driver.GetWarCardsResult>(d)), (GetWarCardsResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.GetWarCardsRequest.Method, "war/decks", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetWarCardsRequest>().PackSingleObject(new Driver.GetWarCardsRequest()));
		}

		/// <summary>
		/// The strife counterpart of GetWarCards, reading from "strife/decks" on the same TKS host
		/// with an empty request body.
		/// </summary>
		public override void GetStrifeCards(System.Action<GetStrifeCardsResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetStrifeCardsResult, GetStrifeCardsResponse>(MessagePackSerializer.Unpack<Driver.GetStrifeCardsResult>(d)), (GetStrifeCardsResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.GetStrifeCardsRequest.Method, "strife/decks", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetStrifeCardsRequest>().PackSingleObject(new Driver.GetStrifeCardsRequest()));
		}

		/// <summary>
		/// Fixed path "war/building_decks" with an empty body; the card list for deck building
		/// comes back as a GetCardsForWarDeckBuildingResponse through the shared parser and success
		/// wrapper.
		/// </summary>
		public override void GetCardsForWarDeckBuilding(System.Action<GetCardsForWarDeckBuildingResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetCardsForWarDeckBuildingResult, GetCardsForWarDeckBuildingResponse>(MessagePackSerializer.Unpack<Driver.GetCardsForWarDeckBuildingResult>(d)), (GetCardsForWarDeckBuildingResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.GetCardsForWarDeckBuildingRequest.Method, "war/building_decks", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetCardsForWarDeckBuildingRequest>().PackSingleObject(new Driver.GetCardsForWarDeckBuildingRequest()));
		}

		/// <summary>
		/// The strife counterpart of GetCardsForWarDeckBuilding, reading "strife/building_decks" on
		/// TKS with an empty request body.
		/// </summary>
		public override void GetCardsForStrifeDeckBuilding(System.Action<GetCardsForStrifeDeckBuildingResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetCardsForStrifeDeckBuildingResult, GetCardsForStrifeDeckBuildingResponse>(MessagePackSerializer.Unpack<Driver.GetCardsForStrifeDeckBuildingResult>(d)), (GetCardsForStrifeDeckBuildingResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.GetCardsForStrifeDeckBuildingRequest.Method, "strife/building_decks", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetCardsForStrifeDeckBuildingRequest>().PackSingleObject(new Driver.GetCardsForStrifeDeckBuildingRequest()));
		}

		/// <summary>
		/// Fixed path "transition_war_footer" on the TKS host with no arguments; unlike the map
		/// calls it does not go to TWS, even though its name refers to war.
		/// </summary>
		public override void GetTransitionFromWarFooter(System.Action<GetTransitionFromWarFooterResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetTransitionFromWarFooterResult, GetTransitionFromWarFooterResponse>(MessagePackSerializer.Unpack<Driver.GetTransitionFromWarFooterResult>(d)), (GetTransitionFromWarFooterResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.GetTransitionFromWarFooterRequest.Method, "transition_war_footer", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetTransitionFromWarFooterRequest>().PackSingleObject(new Driver.GetTransitionFromWarFooterRequest()));
		}

		/// <summary>
		/// villageID shapes only the path, so village 3 gives "village/3/facility". The other seven
		/// values, from facilityID through authenticationNumber, are copied field by field into
		/// BuildFacilityRequest; masterItemCount and masterFacilityCost are object references
		/// placed on the request as passed, with no null check here.
		/// </summary>
		public override void BuildFacility(int villageID, int facilityID, int x, int y, MasterItemCount masterItemCount, int timeRequirementID, MasterFacilityCost masterFacilityCost, int authenticationNumber, System.Action<BuildFacilityResponse> success, System.Action<RequestError> failure)
		{
			// The success lambda names its argument response rather than x, since x already names
			// the facility's x coordinate in this method.
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.BuildFacilityResult, BuildFacilityResponse>(MessagePackSerializer.Unpack<Driver.BuildFacilityResult>(d)), (BuildFacilityResponse response) => { success(response); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(response.ToJson())); }, failure, APIHosts.TKS, Driver.BuildFacilityRequest.Method, "village/" + villageID.ToString() + "/facility", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.BuildFacilityRequest>().PackSingleObject(new Driver.BuildFacilityRequest() { facilityID = facilityID, x = x, y = y, masterItemCount = masterItemCount, timeRequirementID = timeRequirementID, masterFacilityCost = masterFacilityCost, authenticationNumber = authenticationNumber }));
		}

		/// <summary>
		/// villageFacilityKey is joined after "by_" as given, so village 3 with key "k1" gives
		/// "village/3/facility/by_k1". A null key adds nothing to the concatenation, leaving the
		/// path ending in "by_".
		/// </summary>
		public override void RemoveFacility(int villageID, string villageFacilityKey, System.Action<RemoveFacilityResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.RemoveFacilityResult, RemoveFacilityResponse>(MessagePackSerializer.Unpack<Driver.RemoveFacilityResult>(d)), (RemoveFacilityResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.RemoveFacilityRequest.Method, "village/" + villageID.ToString() + "/facility/by_" + villageFacilityKey + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.RemoveFacilityRequest>().PackSingleObject(new Driver.RemoveFacilityRequest()));
		}

		/// <summary>
		/// Both IDs go in the path and the body is empty: village 3 with queue entry 15 gives
		/// "village/3/queue_facility/15".
		/// </summary>
		public override void CancelQueueFacility(int villageID, int queueFacilityID, System.Action<CancelQueueFacilityResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.CancelQueueFacilityResult, CancelQueueFacilityResponse>(MessagePackSerializer.Unpack<Driver.CancelQueueFacilityResult>(d)), (CancelQueueFacilityResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.CancelQueueFacilityRequest.Method, "village/" + villageID.ToString() + "/queue_facility/" + queueFacilityID.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.CancelQueueFacilityRequest>().PackSingleObject(new Driver.CancelQueueFacilityRequest()));
		}

		/// <summary>
		/// The queue ID goes in the path, so 8 gives "troops/return/8". The body is an empty
		/// ReturnTroopsNowRequest.
		/// </summary>
		public override void ReturnTroopsNow(int queueReturnTroopsID, System.Action<ReturnTroopsNowResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.ReturnTroopsNowResult, ReturnTroopsNowResponse>(MessagePackSerializer.Unpack<Driver.ReturnTroopsNowResult>(d)), (ReturnTroopsNowResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.ReturnTroopsNowRequest.Method, "troops/return/" + queueReturnTroopsID.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.ReturnTroopsNowRequest>().PackSingleObject(new Driver.ReturnTroopsNowRequest()));
		}

		/// <summary>
		/// The war form of ReturnTroopsNow: the same ID 8 gives "war_troops/return/8", still on the
		/// TKS host rather than TWS.
		/// </summary>
		public override void ReturnWarTroopsNow(int queueReturnTroopsID, System.Action<ReturnWarTroopsNowResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.ReturnWarTroopsNowResult, ReturnWarTroopsNowResponse>(MessagePackSerializer.Unpack<Driver.ReturnWarTroopsNowResult>(d)), (ReturnWarTroopsNowResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.ReturnWarTroopsNowRequest.Method, "war_troops/return/" + queueReturnTroopsID.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.ReturnWarTroopsNowRequest>().PackSingleObject(new Driver.ReturnWarTroopsNowRequest()));
		}

		/// <summary>
		/// Uses the same base as ReturnTroopsNow plus "/plus_time", so ID 8 gives
		/// "troops/return/8/plus_time"; the suffix and request type are what tell this call apart
		/// from the immediate return.
		/// </summary>
		public override void ReturnReinforceTroopsWaiting(int queueReturnTroopsID, System.Action<ReturnReinforceTroopsWaitingResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.ReturnReinforceTroopsWaitingResult, ReturnReinforceTroopsWaitingResponse>(MessagePackSerializer.Unpack<Driver.ReturnReinforceTroopsWaitingResult>(d)), (ReturnReinforceTroopsWaitingResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.ReturnReinforceTroopsWaitingRequest.Method, "troops/return/" + queueReturnTroopsID.ToString() + "/plus_time", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.ReturnReinforceTroopsWaitingRequest>().PackSingleObject(new Driver.ReturnReinforceTroopsWaitingRequest()));
		}

		/// <summary>
		/// The war form of ReturnReinforceTroopsWaiting, giving "war_troops/return/8/plus_time" for
		/// ID 8, with an empty body on TKS.
		/// </summary>
		public override void ReturnWarReinforceTroopsWaiting(int queueReturnTroopsID, System.Action<ReturnWarReinforceTroopsWaitingResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.ReturnWarReinforceTroopsWaitingResult, ReturnWarReinforceTroopsWaitingResponse>(MessagePackSerializer.Unpack<Driver.ReturnWarReinforceTroopsWaitingResult>(d)), (ReturnWarReinforceTroopsWaitingResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.ReturnWarReinforceTroopsWaitingRequest.Method, "war_troops/return/" + queueReturnTroopsID.ToString() + "/plus_time", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.ReturnWarReinforceTroopsWaitingRequest>().PackSingleObject(new Driver.ReturnWarReinforceTroopsWaitingRequest()));
		}

		/// <summary>
		/// The strife form of the reinforce-waiting call, built on the "strife_troops/return/"
		/// prefix, so ID 8 gives "strife_troops/return/8/plus_time".
		/// </summary>
		public override void ReturnStrifeReinforceTroopsWaiting(int queueReturnTroopsID, System.Action<ReturnStrifeReinforceTroopsWaitingResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.ReturnStrifeReinforceTroopsWaitingResult, ReturnStrifeReinforceTroopsWaitingResponse>(MessagePackSerializer.Unpack<Driver.ReturnStrifeReinforceTroopsWaitingResult>(d)), (ReturnStrifeReinforceTroopsWaitingResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.ReturnStrifeReinforceTroopsWaitingRequest.Method, "strife_troops/return/" + queueReturnTroopsID.ToString() + "/plus_time", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.ReturnStrifeReinforceTroopsWaitingRequest>().PackSingleObject(new Driver.ReturnStrifeReinforceTroopsWaitingRequest()));
		}

		/// <summary>
		/// Every argument apart from facilityType goes in the path, with authenticationNumberLength
		/// a string joined as given. Village 3, key "k1" and length "4" give
		/// "village/3/facility/by_k1/authentication_number/4"; facilityType is the only field
		/// packed in the body.
		/// </summary>
		public override void FinishConstructionNow(int villageID, string villageFacilityKey, Def.FacilityType2 facilityType, string authenticationNumberLength, System.Action<FinishConstructionNowResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.FinishConstructionNowResult, FinishConstructionNowResponse>(MessagePackSerializer.Unpack<Driver.FinishConstructionNowResult>(d)), (FinishConstructionNowResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.FinishConstructionNowRequest.Method, "village/" + villageID.ToString() + "/facility/by_" + villageFacilityKey + "/authentication_number/" + authenticationNumberLength + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.FinishConstructionNowRequest>().PackSingleObject(new Driver.FinishConstructionNowRequest() { facilityType = facilityType }));
		}

		/// <summary>
		/// Takes no village ID: the path is built from GameData.VillageID. Unlike most calls here,
		/// the JSON argument is built from an anonymous object carrying token, village_id and name,
		/// while the packed body carries only name.
		/// </summary>
		public override void SetVillageName(string name, System.Action<SetVillageNameResponse> success, System.Action<RequestError> failure)
		{
			// GameData is read while this line runs, so a later change to GameData.VillageID or
			// GameData.Token does not alter the path or JSON of a request already handed to
			// Bridge.
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.SetVillageNameResult, SetVillageNameResponse>(MessagePackSerializer.Unpack<Driver.SetVillageNameResult>(d)), (SetVillageNameResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.SetVillageNameRequest.Method, "village/" + GameData.VillageID.ToString() + "/name", LitJson.Solleren.JsonMapper.ToObject(new { token = GameData.Token, village_id = GameData.VillageID, name = name }.ToJson()), MessagePackSerializer.Get<Driver.SetVillageNameRequest>().PackSingleObject(new Driver.SetVillageNameRequest() { name = name }));
		}

		/// <summary>
		/// fcmToken is put in the path via ToString, so a null token throws NullReferenceException
		/// before Bridge is called; a token "abc" gives "fcm_token/abc/check_new_info".
		/// </summary>
		public override void CheckNewInfo(string fcmToken, System.Action<CheckNewInfoResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.CheckNewInfoResult, CheckNewInfoResponse>(MessagePackSerializer.Unpack<Driver.CheckNewInfoResult>(d)), (CheckNewInfoResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.CheckNewInfoRequest.Method, "fcm_token/" + fcmToken.ToString() + "/check_new_info", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.CheckNewInfoRequest>().PackSingleObject(new Driver.CheckNewInfoRequest()));
		}

		/// <summary>
		/// Reads from "townhall/0" with an empty body; SetUserPrefs writes to the same path,
		/// separated by its request type and Method value.
		/// </summary>
		public override void GetUserPrefs(System.Action<GetUserPrefsResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetUserPrefsResult, GetUserPrefsResponse>(MessagePackSerializer.Unpack<Driver.GetUserPrefsResult>(d)), (GetUserPrefsResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.GetUserPrefsRequest.Method, "townhall/0", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetUserPrefsRequest>().PackSingleObject(new Driver.GetUserPrefsRequest()));
		}

		/// <summary>
		/// userPrefs is sent twice: in the packed body as userPrefs and in the JSON argument as
		/// user_prefs next to GameData.Token, which is read at call time.
		/// </summary>
		public override void SetUserPrefs(string userPrefs, System.Action<SetUserPrefsResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.SetUserPrefsResult, SetUserPrefsResponse>(MessagePackSerializer.Unpack<Driver.SetUserPrefsResult>(d)), (SetUserPrefsResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.SetUserPrefsRequest.Method, "townhall/0", LitJson.Solleren.JsonMapper.ToObject(new { token = GameData.Token, user_prefs = userPrefs }.ToJson()), MessagePackSerializer.Get<Driver.SetUserPrefsRequest>().PackSingleObject(new Driver.SetUserPrefsRequest() { userPrefs = userPrefs }));
		}

		/// <summary>
		/// Goes to TMS with mapID in the path, so map 5 gives "maps/5"; the war and strife map
		/// calls below use other hosts and take no ID.
		/// </summary>
		public override void GetMap(int mapID, System.Action<GetMapResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetMapResult, GetMapResponse>(MessagePackSerializer.Unpack<Driver.GetMapResult>(d)), (GetMapResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TMS, Driver.GetMapRequest.Method, "maps/" + mapID.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetMapRequest>().PackSingleObject(new Driver.GetMapRequest()));
		}

		/// <summary>
		/// Fixed path "maps" on the TWS host; GetStrifeMap uses the same path, so the host is what
		/// separates the two requests.
		/// </summary>
		public override void GetWarMap(System.Action<GetWarMapResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetWarMapResult, GetWarMapResponse>(MessagePackSerializer.Unpack<Driver.GetWarMapResult>(d)), (GetWarMapResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TWS, Driver.GetWarMapRequest.Method, "maps", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetWarMapRequest>().PackSingleObject(new Driver.GetWarMapRequest()));
		}

		/// <summary>
		/// Same "maps" path as GetWarMap but sent to TSS, with an empty GetStrifeMapRequest as
		/// body.
		/// </summary>
		public override void GetStrifeMap(System.Action<GetStrifeMapResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetStrifeMapResult, GetStrifeMapResponse>(MessagePackSerializer.Unpack<Driver.GetStrifeMapResult>(d)), (GetStrifeMapResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TSS, Driver.GetStrifeMapRequest.Method, "maps", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetStrifeMapRequest>().PackSingleObject(new Driver.GetStrifeMapRequest()));
		}

		/// <summary>
		/// "map_outline" on TMS; the war and strife outline calls below reuse this exact path on
		/// TWS and TSS.
		/// </summary>
		public override void GetMapOutline(System.Action<GetMapOutlineResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetMapOutlineResult, GetMapOutlineResponse>(MessagePackSerializer.Unpack<Driver.GetMapOutlineResult>(d)), (GetMapOutlineResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TMS, Driver.GetMapOutlineRequest.Method, "map_outline", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetMapOutlineRequest>().PackSingleObject(new Driver.GetMapOutlineRequest()));
		}

		/// <summary>
		/// The war outline, sent to TWS on the shared "map_outline" path with an empty body.
		/// </summary>
		public override void GetWarMapOutline(System.Action<GetWarMapOutlineResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetWarMapOutlineResult, GetWarMapOutlineResponse>(MessagePackSerializer.Unpack<Driver.GetWarMapOutlineResult>(d)), (GetWarMapOutlineResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TWS, Driver.GetWarMapOutlineRequest.Method, "map_outline", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetWarMapOutlineRequest>().PackSingleObject(new Driver.GetWarMapOutlineRequest()));
		}

		/// <summary>
		/// The strife outline, sent to TSS on the shared "map_outline" path with an empty body.
		/// </summary>
		public override void GetStrifeMapOutline(System.Action<GetStrifeMapOutlineResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetStrifeMapOutlineResult, GetStrifeMapOutlineResponse>(MessagePackSerializer.Unpack<Driver.GetStrifeMapOutlineResult>(d)), (GetStrifeMapOutlineResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TSS, Driver.GetStrifeMapOutlineRequest.Method, "map_outline", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetStrifeMapOutlineRequest>().PackSingleObject(new Driver.GetStrifeMapOutlineRequest()));
		}

		/// <summary>
		/// Fixed path "bases/capture_list" on TMS with an empty body; the detail, register and
		/// delete calls below add a suffix to it.
		/// </summary>
		public override void GetBaseCaptureList(System.Action<GetBaseCaptureListResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetBaseCaptureListResult, GetBaseCaptureListResponse>(MessagePackSerializer.Unpack<Driver.GetBaseCaptureListResult>(d)), (GetBaseCaptureListResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TMS, Driver.GetBaseCaptureListRequest.Method, "bases/capture_list", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetBaseCaptureListRequest>().PackSingleObject(new Driver.GetBaseCaptureListRequest()));
		}

		/// <summary>
		/// The path stays fixed at "bases/capture_list/detail"; baseType and baseID travel only in
		/// the packed body, so they pick which base the reply describes.
		/// </summary>
		public override void GetBaseCaptureDetail(int baseType, int baseID, System.Action<GetBaseCaptureDetailResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetBaseCaptureDetailResult, GetBaseCaptureDetailResponse>(MessagePackSerializer.Unpack<Driver.GetBaseCaptureDetailResult>(d)), (GetBaseCaptureDetailResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TMS, Driver.GetBaseCaptureDetailRequest.Method, "bases/capture_list/detail", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetBaseCaptureDetailRequest>().PackSingleObject(new Driver.GetBaseCaptureDetailRequest() { baseType = baseType, baseID = baseID }));
		}

		/// <summary>
		/// captureUnitCardID is sent in the body, not the path, to the fixed
		/// "bases/capture_list/register".
		/// </summary>
		public override void RegisterBaseCapture(int captureUnitCardID, System.Action<RegisterBaseCaptureResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.RegisterBaseCaptureResult, RegisterBaseCaptureResponse>(MessagePackSerializer.Unpack<Driver.RegisterBaseCaptureResult>(d)), (RegisterBaseCaptureResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TMS, Driver.RegisterBaseCaptureRequest.Method, "bases/capture_list/register", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.RegisterBaseCaptureRequest>().PackSingleObject(new Driver.RegisterBaseCaptureRequest() { captureUnitCardID = captureUnitCardID }));
		}

		/// <summary>
		/// Takes no arguments: "bases/capture_list/delete" with an empty body, so nothing in this
		/// request names a specific entry.
		/// </summary>
		public override void DeleteBaseCapture(System.Action<DeleteBaseCaptureResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.DeleteBaseCaptureResult, DeleteBaseCaptureResponse>(MessagePackSerializer.Unpack<Driver.DeleteBaseCaptureResult>(d)), (DeleteBaseCaptureResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TMS, Driver.DeleteBaseCaptureRequest.Method, "bases/capture_list/delete", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.DeleteBaseCaptureRequest>().PackSingleObject(new Driver.DeleteBaseCaptureRequest()));
		}

		/// <summary>
		/// All four values go in the body, with the path fixed at "bookmarks_map". GetBookmarkMap
		/// uses the same path, and only the request type and its Method value separate the two.
		/// </summary>
		public override void SetBookmarkMap(int returnMapType, int coordinatesX, int coordinatesY, string nickname, System.Action<SetBookmarkMapResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.SetBookmarkMapResult, SetBookmarkMapResponse>(MessagePackSerializer.Unpack<Driver.SetBookmarkMapResult>(d)), (SetBookmarkMapResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.SetBookmarkMapRequest.Method, "bookmarks_map", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.SetBookmarkMapRequest>().PackSingleObject(new Driver.SetBookmarkMapRequest() { returnMapType = returnMapType, coordinatesX = coordinatesX, coordinatesY = coordinatesY, nickname = nickname }));
		}

		/// <summary>
		/// Reads "bookmarks_map" on TKS with an empty body; the reply is converted and raised like
		/// every other reply here.
		/// </summary>
		public override void GetBookmarkMap(System.Action<GetBookmarkMapResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetBookmarkMapResult, GetBookmarkMapResponse>(MessagePackSerializer.Unpack<Driver.GetBookmarkMapResult>(d)), (GetBookmarkMapResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.GetBookmarkMapRequest.Method, "bookmarks_map", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetBookmarkMapRequest>().PackSingleObject(new Driver.GetBookmarkMapRequest()));
		}

		/// <summary>
		/// bookmarkID is put in the path, so 12 gives "bookmarks_map/12"; the body is empty.
		/// </summary>
		public override void DeleteBookmarkMap(int bookmarkID, System.Action<DeleteBookmarkMapResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.DeleteBookmarkMapResult, DeleteBookmarkMapResponse>(MessagePackSerializer.Unpack<Driver.DeleteBookmarkMapResult>(d)), (DeleteBookmarkMapResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.DeleteBookmarkMapRequest.Method, "bookmarks_map/" + bookmarkID.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.DeleteBookmarkMapRequest>().PackSingleObject(new Driver.DeleteBookmarkMapRequest()));
		}

		/// <summary>
		/// Same four body fields as SetBookmarkMap, but sent to "alliance_bookmarks_map".
		/// </summary>
		public override void SetAllianceBookmarkMap(int returnMapType, int coordinatesX, int coordinatesY, string nickname, System.Action<SetAllianceBookmarkMapResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.SetAllianceBookmarkMapResult, SetAllianceBookmarkMapResponse>(MessagePackSerializer.Unpack<Driver.SetAllianceBookmarkMapResult>(d)), (SetAllianceBookmarkMapResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.SetAllianceBookmarkMapRequest.Method, "alliance_bookmarks_map", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.SetAllianceBookmarkMapRequest>().PackSingleObject(new Driver.SetAllianceBookmarkMapRequest() { returnMapType = returnMapType, coordinatesX = coordinatesX, coordinatesY = coordinatesY, nickname = nickname }));
		}

		/// <summary>
		/// The alliance form of DeleteBookmarkMap: bookmarkID 12 gives "alliance_bookmarks_map/12"
		/// with an empty body.
		/// </summary>
		public override void DeleteAllianceBookmarkMap(int bookmarkID, System.Action<DeleteAllianceBookmarkMapResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.DeleteAllianceBookmarkMapResult, DeleteAllianceBookmarkMapResponse>(MessagePackSerializer.Unpack<Driver.DeleteAllianceBookmarkMapResult>(d)), (DeleteAllianceBookmarkMapResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.DeleteAllianceBookmarkMapRequest.Method, "alliance_bookmarks_map/" + bookmarkID.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.DeleteAllianceBookmarkMapRequest>().PackSingleObject(new Driver.DeleteAllianceBookmarkMapRequest()));
		}

		/// <summary>
		/// Fixed path "delay_queue" on the TDS host with an empty body.
		/// </summary>
		public override void GetDelayQueue(System.Action<GetDelayQueueResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetDelayQueueResult, GetDelayQueueResponse>(MessagePackSerializer.Unpack<Driver.GetDelayQueueResult>(d)), (GetDelayQueueResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TDS, Driver.GetDelayQueueRequest.Method, "delay_queue", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetDelayQueueRequest>().PackSingleObject(new Driver.GetDelayQueueRequest()));
		}

		/// <summary>
		/// Fixed path "union/0" with an empty body; nothing in this request says which level to
		/// reach.
		/// </summary>
		public override void UnionLevelUp(System.Action<UnionLevelUpResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.UnionLevelUpResult, UnionLevelUpResponse>(MessagePackSerializer.Unpack<Driver.UnionLevelUpResult>(d)), (UnionLevelUpResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.UnionLevelUpRequest.Method, "union/0", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.UnionLevelUpRequest>().PackSingleObject(new Driver.UnionLevelUpRequest()));
		}

		/// <summary>
		/// slotNumber goes both in the path and in the body next to latestFlag: slot 1 with
		/// latestFlag true gives "union/0/skill/1" and packs both values. The path has the same
		/// shape as the skillID calls above, but here the number after "skill/" is a slot number.
		/// </summary>
		public override void UnionAddSkill(int slotNumber, bool latestFlag, System.Action<UnionAddSkillResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.UnionAddSkillResult, UnionAddSkillResponse>(MessagePackSerializer.Unpack<Driver.UnionAddSkillResult>(d)), (UnionAddSkillResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.UnionAddSkillRequest.Method, "union/0/skill/" + slotNumber.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.UnionAddSkillRequest>().PackSingleObject(new Driver.UnionAddSkillRequest() { slotNumber = slotNumber, latestFlag = latestFlag }));
		}

		/// <summary>
		/// cardID is in the path and characterType in the body, so card 30 gives "unit/card/30".
		/// The war, strife, village and dungeon variants differ from this one only in path prefix
		/// and request type.
		/// </summary>
		public override void SetUnitCardCharacter(int cardID, string characterType, System.Action<SetUnitCardCharacterResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.SetUnitCardCharacterResult, SetUnitCardCharacterResponse>(MessagePackSerializer.Unpack<Driver.SetUnitCardCharacterResult>(d)), (SetUnitCardCharacterResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.SetUnitCardCharacterRequest.Method, "unit/card/" + cardID.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.SetUnitCardCharacterRequest>().PackSingleObject(new Driver.SetUnitCardCharacterRequest() { characterType = characterType }));
		}

		/// <summary>
		/// War variant of SetUnitCardCharacter: card 30 gives "unit/war/card/30", still on TKS.
		/// </summary>
		public override void SetWarUnitCardCharacter(int cardID, string characterType, System.Action<SetWarUnitCardCharacterResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.SetWarUnitCardCharacterResult, SetWarUnitCardCharacterResponse>(MessagePackSerializer.Unpack<Driver.SetWarUnitCardCharacterResult>(d)), (SetWarUnitCardCharacterResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.SetWarUnitCardCharacterRequest.Method, "unit/war/card/" + cardID.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.SetWarUnitCardCharacterRequest>().PackSingleObject(new Driver.SetWarUnitCardCharacterRequest() { characterType = characterType }));
		}

		/// <summary>
		/// Strife variant: its prefix is "strife/card/" with no "unit/" in front, so card 30 gives
		/// "strife/card/30".
		/// </summary>
		public override void SetStrifeUnitCardCharacter(int cardID, string characterType, System.Action<SetStrifeUnitCardCharacterResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.SetStrifeUnitCardCharacterResult, SetStrifeUnitCardCharacterResponse>(MessagePackSerializer.Unpack<Driver.SetStrifeUnitCardCharacterResult>(d)), (SetStrifeUnitCardCharacterResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.SetStrifeUnitCardCharacterRequest.Method, "strife/card/" + cardID.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.SetStrifeUnitCardCharacterRequest>().PackSingleObject(new Driver.SetStrifeUnitCardCharacterRequest() { characterType = characterType }));
		}

		/// <summary>
		/// Village variant: card 30 gives "unit/village/card/30", with characterType in the body.
		/// </summary>
		public override void SetVillageCardCharacter(int cardID, string characterType, System.Action<SetVillageCardCharacterResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.SetVillageCardCharacterResult, SetVillageCardCharacterResponse>(MessagePackSerializer.Unpack<Driver.SetVillageCardCharacterResult>(d)), (SetVillageCardCharacterResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.SetVillageCardCharacterRequest.Method, "unit/village/card/" + cardID.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.SetVillageCardCharacterRequest>().PackSingleObject(new Driver.SetVillageCardCharacterRequest() { characterType = characterType }));
		}

		/// <summary>
		/// Fixed path "territory_to_village" on TMS with an empty body; WarTerritoryToVillage sends
		/// the same path to TWS.
		/// </summary>
		public override void TerritoryToVillage(System.Action<TerritoryToVillageResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.TerritoryToVillageResult, TerritoryToVillageResponse>(MessagePackSerializer.Unpack<Driver.TerritoryToVillageResult>(d)), (TerritoryToVillageResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TMS, Driver.TerritoryToVillageRequest.Method, "territory_to_village", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.TerritoryToVillageRequest>().PackSingleObject(new Driver.TerritoryToVillageRequest()));
		}

		/// <summary>
		/// Same path as TerritoryToVillage, sent to TWS, so the host alone separates the two
		/// requests.
		/// </summary>
		public override void WarTerritoryToVillage(System.Action<WarTerritoryToVillageResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.WarTerritoryToVillageResult, WarTerritoryToVillageResponse>(MessagePackSerializer.Unpack<Driver.WarTerritoryToVillageResult>(d)), (WarTerritoryToVillageResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TWS, Driver.WarTerritoryToVillageRequest.Method, "territory_to_village", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.WarTerritoryToVillageRequest>().PackSingleObject(new Driver.WarTerritoryToVillageRequest()));
		}

		/// <summary>
		/// All three values go in the path and the body is empty: district 4, territory "t9", level
		/// 2 give "territory/4/by_t9/level/2". territoryID is joined as given.
		/// </summary>
		public override void LevelUpTerritory(int territoryDistrictID, string territoryID, int level, System.Action<LevelUpTerritoryResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.LevelUpTerritoryResult, LevelUpTerritoryResponse>(MessagePackSerializer.Unpack<Driver.LevelUpTerritoryResult>(d)), (LevelUpTerritoryResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TDS, Driver.LevelUpTerritoryRequest.Method, "territory/" + territoryDistrictID.ToString() + "/by_" + territoryID + "/level/" + level.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.LevelUpTerritoryRequest>().PackSingleObject(new Driver.LevelUpTerritoryRequest()));
		}

		/// <summary>
		/// Shares the start of LevelUpTerritory's path without the level part: district 4 and "t9"
		/// give "territory/4/by_t9".
		/// </summary>
		public override void RemoveTerritory(int territoryDistrictID, string territoryID, System.Action<RemoveTerritoryResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.RemoveTerritoryResult, RemoveTerritoryResponse>(MessagePackSerializer.Unpack<Driver.RemoveTerritoryResult>(d)), (RemoveTerritoryResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TDS, Driver.RemoveTerritoryRequest.Method, "territory/" + territoryDistrictID.ToString() + "/by_" + territoryID + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.RemoveTerritoryRequest>().PackSingleObject(new Driver.RemoveTerritoryRequest()));
		}

		/// <summary>
		/// Fixed path "village_to_territory" on TMS; WarVillageToTerritory sends the same path to
		/// TWS.
		/// </summary>
		public override void VillageToTerritory(System.Action<VillageToTerritoryResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.VillageToTerritoryResult, VillageToTerritoryResponse>(MessagePackSerializer.Unpack<Driver.VillageToTerritoryResult>(d)), (VillageToTerritoryResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TMS, Driver.VillageToTerritoryRequest.Method, "village_to_territory", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.VillageToTerritoryRequest>().PackSingleObject(new Driver.VillageToTerritoryRequest()));
		}

		/// <summary>
		/// Same path as VillageToTerritory, sent to TWS with an empty body.
		/// </summary>
		public override void WarVillageToTerritory(System.Action<WarVillageToTerritoryResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.WarVillageToTerritoryResult, WarVillageToTerritoryResponse>(MessagePackSerializer.Unpack<Driver.WarVillageToTerritoryResult>(d)), (WarVillageToTerritoryResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TWS, Driver.WarVillageToTerritoryRequest.Method, "village_to_territory", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.WarVillageToTerritoryRequest>().PackSingleObject(new Driver.WarVillageToTerritoryRequest()));
		}

		/// <summary>
		/// queueID goes in the path, so 6 gives "territory/queue/6", sent to TDS.
		/// </summary>
		public override void CancelQueueTerritory(int queueID, System.Action<CancelQueueTerritoryResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.CancelQueueTerritoryResult, CancelQueueTerritoryResponse>(MessagePackSerializer.Unpack<Driver.CancelQueueTerritoryResult>(d)), (CancelQueueTerritoryResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TDS, Driver.CancelQueueTerritoryRequest.Method, "territory/queue/" + queueID.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.CancelQueueTerritoryRequest>().PackSingleObject(new Driver.CancelQueueTerritoryRequest()));
		}

		/// <summary>
		/// Same "territory/queue/{queueID}" path as CancelQueueTerritory, but sent to TWS rather
		/// than TDS.
		/// </summary>
		public override void CancelWarQueueTerritory(int queueID, System.Action<CancelWarQueueTerritoryResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.CancelWarQueueTerritoryResult, CancelWarQueueTerritoryResponse>(MessagePackSerializer.Unpack<Driver.CancelWarQueueTerritoryResult>(d)), (CancelWarQueueTerritoryResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TWS, Driver.CancelWarQueueTerritoryRequest.Method, "territory/queue/" + queueID.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.CancelWarQueueTerritoryRequest>().PackSingleObject(new Driver.CancelWarQueueTerritoryRequest()));
		}

		/// <summary>
		/// The dungeon ID is in the path, so 3 gives "dungeon/3"; like every dungeon read below it
		/// goes to TDS with an empty body.
		/// </summary>
		public override void GetDungeon(int id, System.Action<GetDungeonResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetDungeonResult, GetDungeonResponse>(MessagePackSerializer.Unpack<Driver.GetDungeonResult>(d)), (GetDungeonResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TDS, Driver.GetDungeonRequest.Method, "dungeon/" + id.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetDungeonRequest>().PackSingleObject(new Driver.GetDungeonRequest()));
		}

		/// <summary>
		/// Adds "/skill_info" to the dungeon path, so dungeon 3 gives "dungeon/3/skill_info".
		/// </summary>
		public override void GetDungeonSkillInfo(int dungeonID, System.Action<GetDungeonSkillInfoResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetDungeonSkillInfoResult, GetDungeonSkillInfoResponse>(MessagePackSerializer.Unpack<Driver.GetDungeonSkillInfoResult>(d)), (GetDungeonSkillInfoResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TDS, Driver.GetDungeonSkillInfoRequest.Method, "dungeon/" + dungeonID.ToString() + "/skill_info", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetDungeonSkillInfoRequest>().PackSingleObject(new Driver.GetDungeonSkillInfoRequest()));
		}

		/// <summary>
		/// Takes no ID: fixed path "dungeon_outline" on TDS.
		/// </summary>
		public override void GetDungeonFloorOutlines(System.Action<GetDungeonFloorOutlinesResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetDungeonFloorOutlinesResult, GetDungeonFloorOutlinesResponse>(MessagePackSerializer.Unpack<Driver.GetDungeonFloorOutlinesResult>(d)), (GetDungeonFloorOutlinesResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TDS, Driver.GetDungeonFloorOutlinesRequest.Method, "dungeon_outline", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetDungeonFloorOutlinesRequest>().PackSingleObject(new Driver.GetDungeonFloorOutlinesRequest()));
		}

		/// <summary>
		/// Uses "dungeon_floor/" rather than "dungeon/", so floor 2 gives "dungeon_floor/2".
		/// </summary>
		public override void GetDungeonFloor(int id, System.Action<GetDungeonFloorResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetDungeonFloorResult, GetDungeonFloorResponse>(MessagePackSerializer.Unpack<Driver.GetDungeonFloorResult>(d)), (GetDungeonFloorResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TDS, Driver.GetDungeonFloorRequest.Method, "dungeon_floor/" + id.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetDungeonFloorRequest>().PackSingleObject(new Driver.GetDungeonFloorRequest()));
		}

		/// <summary>
		/// Dungeon 3 gives "dungeon/3/areas", with an empty body.
		/// </summary>
		public override void GetDungeonAreas(int dungeonID, System.Action<GetDungeonAreasResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetDungeonAreasResult, GetDungeonAreasResponse>(MessagePackSerializer.Unpack<Driver.GetDungeonAreasResult>(d)), (GetDungeonAreasResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TDS, Driver.GetDungeonAreasRequest.Method, "dungeon/" + dungeonID.ToString() + "/areas", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetDungeonAreasRequest>().PackSingleObject(new Driver.GetDungeonAreasRequest()));
		}

		/// <summary>
		/// Dungeon 3 gives "dungeon/3/card_character"; SetDungeonUnitCardCharacter below writes
		/// character data on TKS, not TDS.
		/// </summary>
		public override void GetDungeonCardCharacter(int dungeonID, System.Action<GetDungeonCardCharacterResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.GetDungeonCardCharacterResult, GetDungeonCardCharacterResponse>(MessagePackSerializer.Unpack<Driver.GetDungeonCardCharacterResult>(d)), (GetDungeonCardCharacterResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TDS, Driver.GetDungeonCardCharacterRequest.Method, "dungeon/" + dungeonID.ToString() + "/card_character", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.GetDungeonCardCharacterRequest>().PackSingleObject(new Driver.GetDungeonCardCharacterRequest()));
		}

		/// <summary>
		/// Dungeon 3 gives "dungeon/3/report/last/see"; the body is empty, so no report ID is sent
		/// beyond what the fixed path names.
		/// </summary>
		public override void SeeDungeonReport(int dungeonID, System.Action<SeeDungeonReportResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.SeeDungeonReportResult, SeeDungeonReportResponse>(MessagePackSerializer.Unpack<Driver.SeeDungeonReportResult>(d)), (SeeDungeonReportResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TDS, Driver.SeeDungeonReportRequest.Method, "dungeon/" + dungeonID.ToString() + "/report/last/see", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.SeeDungeonReportRequest>().PackSingleObject(new Driver.SeeDungeonReportRequest()));
		}

		/// <summary>
		/// Dungeon variant of SetUnitCardCharacter on TKS: card 30 gives "unit/dungeon/card/30",
		/// with characterType in the body.
		/// </summary>
		public override void SetDungeonUnitCardCharacter(int cardID, string characterType, System.Action<SetDungeonUnitCardCharacterResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.SetDungeonUnitCardCharacterResult, SetDungeonUnitCardCharacterResponse>(MessagePackSerializer.Unpack<Driver.SetDungeonUnitCardCharacterResult>(d)), (SetDungeonUnitCardCharacterResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TKS, Driver.SetDungeonUnitCardCharacterRequest.Method, "unit/dungeon/card/" + cardID.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.SetDungeonUnitCardCharacterRequest>().PackSingleObject(new Driver.SetDungeonUnitCardCharacterRequest() { characterType = characterType }));
		}

		/// <summary>
		/// Takes no arguments: an empty HuntDungeonRequest sent to "dungeon/queue" on TDS, the path
		/// CancelQueueDungeon extends with an ID.
		/// </summary>
		public override void HuntDungeon(System.Action<HuntDungeonResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.HuntDungeonResult, HuntDungeonResponse>(MessagePackSerializer.Unpack<Driver.HuntDungeonResult>(d)), (HuntDungeonResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TDS, Driver.HuntDungeonRequest.Method, "dungeon/queue", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.HuntDungeonRequest>().PackSingleObject(new Driver.HuntDungeonRequest()));
		}

		/// <summary>
		/// Adds queueID to the path used by HuntDungeon, so 6 gives "dungeon/queue/6"; the body is
		/// empty.
		/// </summary>
		public override void CancelQueueDungeon(int queueID, System.Action<CancelQueueDungeonResponse> success, System.Action<RequestError> failure)
		{
			Bridge.MessagePackWebAPI(d => APIParser.SimpleInstanceCast<Driver.CancelQueueDungeonResult, CancelQueueDungeonResponse>(MessagePackSerializer.Unpack<Driver.CancelQueueDungeonResult>(d)), (CancelQueueDungeonResponse x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }, failure, APIHosts.TDS, Driver.CancelQueueDungeonRequest.Method, "dungeon/queue/" + queueID.ToString() + "", LitJson.Solleren.JsonMapper.ToObject(""), MessagePackSerializer.Get<Driver.CancelQueueDungeonRequest>().PackSingleObject(new Driver.CancelQueueDungeonRequest()));
		}
	}
}
