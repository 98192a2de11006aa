/*
 * Answers each API call in this part of the class locally, without reading the token or the
 * request. Every method builds a response with its parameterless constructor and hands it to the
 * success callback. It then reports the same response through the class's own
 * IResponseRaiser.RaiseResponded, after a round trip through ToJson and JsonMapper.ToObject. Both
 * steps run synchronously on the caller's thread, so the callback has finished before the call
 * returns. The failed callback is never invoked, and no state is kept between calls, so the
 * methods give the same outcome in any order and any number of times.
 */
using System;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public partial class APIDummyServer : APIInterface, IResponseRaiser
	{
		#region IRaw Methods

		#region PersonalArenaService

		/// <summary>
		/// All methods here share this shape. The token and request parameters are accepted but
		/// never read, so a null token or null request still produces a response. A null success
		/// delegate would throw NullReferenceException at the invocation, before anything is
		/// raised.
		/// </summary>
		public void CancelQueueDungeon(string token, CancelQueueDungeonRequest request, System.Action<CancelQueueDungeonResponse> success, System.Action<RPCErrorInfo> failed)
		{
			// A fresh instance is built for every call, so two callers never share one response
			// object. Its fields hold only what the parameterless constructor sets.
			var x = new CancelQueueDungeonResponse();
			// The callback runs before the JSON snapshot in the next statement is taken, so any
			// change the callback makes to x shows up in what RaiseResponded receives. If the
			// callback throws, the raise step is skipped and the exception reaches the caller.
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Whatever the request asks for, the reply is the same default response, because the
		/// request is never consulted.
		/// </summary>
		public void ReduceTimeDungeonHunt(string token, ReduceTimeDungeonHuntRequest request, System.Action<ReduceTimeDungeonHuntResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new ReduceTimeDungeonHuntResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Listeners of RaiseResponded get a JsonData tree parsed from the ToJson text. That tree
		/// is a separate object from x, so changes made to x after this method returns do not alter
		/// what was raised.
		/// </summary>
		public void HuntAreaDungeon(string token, HuntAreaDungeonRequest request, System.Action<HuntAreaDungeonResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new HuntAreaDungeonResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// No queue state is kept, so this cancel changes nothing. It reports success even without
		/// any earlier HuntAreaDungeon call.
		/// </summary>
		public void CancelQueueAreaDungeon(string token, CancelQueueAreaDungeonRequest request, System.Action<CancelQueueAreaDungeonResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new CancelQueueAreaDungeonResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// No report entries are added. The caller receives whatever the response constructor
		/// leaves in its fields.
		/// </summary>
		public void GetAreaDungeonReports(string token, GetAreaDungeonReportsRequest request, System.Action<GetAreaDungeonReportsResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetAreaDungeonReportsResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Nothing counts down or stores a remaining time, so repeated calls return identical
		/// default responses.
		/// </summary>
		public void ReduceTimeAreaDungeonHunt(string token, ReduceTimeAreaDungeonHuntRequest request, System.Action<ReduceTimeAreaDungeonHuntResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new ReduceTimeAreaDungeonHuntResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// The callback is invoked synchronously. Code a caller places after GetDuel therefore runs
		/// after the callback has completed. This is the reverse of the order seen when a reply
		/// arrives later from a network call.
		/// </summary>
		public void GetDuel(string token, GetDuelRequest request, System.Action<GetDuelResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetDuelResponse();
			// The same instance that the callback receives is the one serialized afterwards.
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Nothing from earlier calls such as SetTowerUnitCardCharacter is stored, so repeated
		/// calls return equal default content.
		/// </summary>
		public void GetTowerInfo(string token, GetTowerInfoRequest request, System.Action<GetTowerInfoResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetTowerInfoResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Behaves like the other getters: a default response with no unit data filled in by this
		/// method.
		/// </summary>
		public void GetTowerUnit(string token, GetTowerUnitRequest request, System.Action<GetTowerUnitResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetTowerUnitResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// The card list comes only from the response constructor; no per-player data is consulted.
		/// </summary>
		public void GetTowerCardCharacter(string token, GetTowerCardCharacterRequest request, System.Action<GetTowerCardCharacterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetTowerCardCharacterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// The card choice carried in the request is dropped. A following GetTowerUnit or
		/// GetTowerCardCharacter still answers with its default response.
		/// </summary>
		public void SetTowerUnitCardCharacter(string token, SetTowerUnitCardCharacterRequest request, System.Action<SetTowerUnitCardCharacterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new SetTowerUnitCardCharacterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// A challenge always completes through the success callback; no path here produces an
		/// RPCErrorInfo for the failed callback.
		/// </summary>
		public void ChallengeTower(string token, ChallengeTowerRequest request, System.Action<ChallengeTowerResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new ChallengeTowerResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// No stamina value exists in this class to recover, so the call changes nothing before
		/// replying.
		/// </summary>
		public void RecoveryTowerStamina(string token, RecoveryTowerStaminaRequest request, System.Action<RecoveryTowerStaminaResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new RecoveryTowerStaminaResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// The battle report is default-constructed; any report identifier in the request has no
		/// effect.
		/// </summary>
		public void GetTowerBattleReport(string token, GetTowerBattleReportRequest request, System.Action<GetTowerBattleReportResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetTowerBattleReportResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Returns the same default content as every other call, regardless of which duel or player
		/// the request names.
		/// </summary>
		public void GetDuelCardCharacter(string token, GetDuelCardCharacterRequest request, System.Action<GetDuelCardCharacterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetDuelCardCharacterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Registration is not recorded. Registering twice yields two successes, and a later
		/// GetDuel is unaffected.
		/// </summary>
		public void RegisterDuel(string token, RegisterDuelRequest request, System.Action<RegisterDuelResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new RegisterDuelResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Dissolving works whether or not RegisterDuel was called first, because there is no duel
		/// state to check or clear.
		/// </summary>
		public void DissolveDuel(string token, DissolveDuelRequest request, System.Action<DissolveDuelResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new DissolveDuelResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Mirrors RegisterDuel: nothing about the chain is kept between calls.
		/// </summary>
		public void RegisterChainDuel(string token, RegisterChainDuelRequest request, System.Action<RegisterChainDuelResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new RegisterChainDuelResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Mirrors DissolveDuel and accepts a dissolve with no prior RegisterChainDuel.
		/// </summary>
		public void DissolveChainDuel(string token, DissolveChainDuelRequest request, System.Action<DissolveChainDuelResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new DissolveChainDuelResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Duplicate requests are not tracked, so acquiring the same reward twice gives two
		/// successes.
		/// </summary>
		public void AcquireReward(string token, AcquireRewardRequest request, System.Action<AcquireRewardResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new AcquireRewardResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// The member order comes only from the response constructor; no league or member data is
		/// looked up.
		/// </summary>
		public void GetLeagueDuelMemberOrderInfo(string token, GetLeagueDuelMemberOrderInfoRequest request, System.Action<GetLeagueDuelMemberOrderInfoResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetLeagueDuelMemberOrderInfoResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// The registered member info is not stored, so GetLeagueDuelMemberOrderInfo keeps
		/// returning its default afterward.
		/// </summary>
		public void RegisterLeagueDuelMemberInfo(string token, RegisterLeagueDuelMemberInfoRequest request, System.Action<RegisterLeagueDuelMemberInfoResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new RegisterLeagueDuelMemberInfoResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Behaves the same as GetTowerBattleReport, with a default-constructed report for any
		/// request.
		/// </summary>
		public void GetBattleReport(string token, GetBattleReportRequest request, System.Action<GetBattleReportResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetBattleReportResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// No charge or balance change takes place. The method only builds the response and runs
		/// the two reporting steps.
		/// </summary>
		public void ChargeCP(string token, ChargeCPRequest request, System.Action<ChargeCPResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new ChargeCPResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// No reward moves anywhere; the success callback fires without any transfer.
		/// </summary>
		public void TransferOfferReward(string token, TransferOfferRewardRequest request, System.Action<TransferOfferRewardResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new TransferOfferRewardResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// The purchase is not applied, so no cost or balance is checked and the call cannot fail.
		/// </summary>
		public void PurchaseUpDeckCost(string token, PurchaseUpDeckCostRequest request, System.Action<PurchaseUpDeckCostResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new PurchaseUpDeckCostResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Like PurchaseUpDeckCost, this succeeds for every request and changes no limit.
		/// </summary>
		public void PurchaseUpMaxCardNum(string token, PurchaseUpMaxCardNumRequest request, System.Action<PurchaseUpMaxCardNumResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new PurchaseUpMaxCardNumResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}
		#endregion

		#region ChargeService

		/// <summary>
		/// The charge service calls keep the same pattern: nothing is bought, and every request
		/// reaches the success callback.
		/// </summary>
		public void PurchaseChargeItem(string token, PurchaseChargeItemRequest request, System.Action<PurchaseChargeItemResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new PurchaseChargeItemResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Whatever the request carries for the store is neither checked nor forwarded, so invalid
		/// or repeated purchase data still succeeds.
		/// </summary>
		public void ChargeCpForGooglePlay(string token, ChargeCpForGooglePlayRequest request, System.Action<ChargeCpForGooglePlayResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new ChargeCpForGooglePlayResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Treated exactly like ChargeCpForGooglePlay; the store named in the method makes no
		/// difference to the behavior.
		/// </summary>
		public void ChargeCpForAmazonAppstore(string token, ChargeCpForAmazonAppstoreRequest request, System.Action<ChargeCpForAmazonAppstoreResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new ChargeCpForAmazonAppstoreResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}
		#endregion

		#region LotService

		/// <summary>
		/// Lot information is the constructor default. Nothing about available lots is looked up.
		/// </summary>
		public void GetLotInfo(string token, GetLotInfoRequest request, System.Action<GetLotInfoResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetLotInfoResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// No randomness is involved: every draw returns the same default response.
		/// </summary>
		public void DrawLot(string token, DrawLotRequest request, System.Action<DrawLotResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new DrawLotResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Nothing is posted anywhere; only the two local reporting steps run.
		/// </summary>
		public void TweetLotResult(string token, TweetLotResultRequest request, System.Action<TweetLotResultResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new TweetLotResultResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// No box contents exist to reset, so the call has no effect beyond replying.
		/// </summary>
		public void ResetBoxLot(string token, ResetBoxLotRequest request, System.Action<ResetBoxLotResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new ResetBoxLotResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}
		#endregion

		#region MessageService

		/// <summary>
		/// Settings written by SetPushNotificationSetting are not stored, so this getter reads back
		/// defaults rather than the last value set.
		/// </summary>
		public void GetPushNotificationSetting(string token, GetPushNotificationSettingRequest request, System.Action<GetPushNotificationSettingResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetPushNotificationSettingResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// The new setting in the request is discarded once the method returns.
		/// </summary>
		public void SetPushNotificationSetting(string token, SetPushNotificationSettingRequest request, System.Action<SetPushNotificationSettingResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new SetPushNotificationSettingResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}
		#endregion

		#region PlayerService

		/// <summary>
		/// Synchronization returns a default response and updates no shared state, so it can be
		/// called at any point in a session.
		/// </summary>
		public void Synchronize(string token, SynchronizeRequest request, System.Action<SynchronizeResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new SynchronizeResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}
		#endregion

		#region StrifeService

		/// <summary>
		/// The three synchronize calls in this region behave identically apart from their response
		/// types.
		/// </summary>
		public void WarSynchronize(string token, WarSynchronizeRequest request, System.Action<WarSynchronizeResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new WarSynchronizeResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void StrifeSynchronize(string token, StrifeSynchronizeRequest request, System.Action<StrifeSynchronizeResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new StrifeSynchronizeResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void AreaDungeonSynchronize(string token, AreaDungeonSynchronizeRequest request, System.Action<AreaDungeonSynchronizeResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new AreaDungeonSynchronizeResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}
		#endregion

		#region CommonMasterService

		/// <summary>
		/// The master-data getters that follow each return a default response. Master tables
		/// therefore reach the caller in whatever form the response constructor leaves them, with
		/// nothing loaded.
		/// </summary>
		public void GetResourceInfo(string token, GetResourceInfoRequest request, System.Action<GetResourceInfoResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetResourceInfoResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// The world settings come only from the response constructor, with no defaults chosen by
		/// this method.
		/// </summary>
		public void GetWorldSettingMaster(string token, GetWorldSettingMasterRequest request, System.Action<GetWorldSettingMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetWorldSettingMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetCardCharacterMaster(string token, GetCardCharacterMasterRequest request, System.Action<GetCardCharacterMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetCardCharacterMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetNPCCardCharacterMaster(string token, GetNPCCardCharacterMasterRequest request, System.Action<GetNPCCardCharacterMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetNPCCardCharacterMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Like the other master getters, this has no caching or lookup. Each call builds and
		/// serializes a new default response.
		/// </summary>
		public void GetCardAbilityMaster(string token, GetCardAbilityMasterRequest request, System.Action<GetCardAbilityMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetCardAbilityMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetCardAssistAbilityMaster(string token, GetCardAssistAbilityMasterRequest request, System.Action<GetCardAssistAbilityMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetCardAssistAbilityMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetFacilityMaster(string token, GetFacilityMasterRequest request, System.Action<GetFacilityMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetFacilityMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetSkillMaster(string token, GetSkillMasterRequest request, System.Action<GetSkillMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetSkillMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetSkillLearnMaster(string token, GetSkillLearnMasterRequest request, System.Action<GetSkillLearnMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetSkillLearnMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetSkillElementRestrictionMaster(string token, GetSkillElementRestrictionMasterRequest request, System.Action<GetSkillElementRestrictionMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetSkillElementRestrictionMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetSkillExclusionMaster(string token, GetSkillExclusionMasterRequest request, System.Action<GetSkillExclusionMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetSkillExclusionMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetSkillUnionCPMaster(string token, GetSkillUnionCPMasterRequest request, System.Action<GetSkillUnionCPMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetSkillUnionCPMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetSkillEnchantMaster(string token, GetSkillEnchantMasterRequest request, System.Action<GetSkillEnchantMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetSkillEnchantMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetMapTileMaster(string token, GetMapTileMasterRequest request, System.Action<GetMapTileMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetMapTileMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetChargeItemMaster(string token, GetChargeItemMasterRequest request, System.Action<GetChargeItemMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetChargeItemMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Whichever set of small masters the request names, the reply is the same default
		/// response.
		/// </summary>
		public void GetSmallMasters(string token, GetSmallMastersRequest request, System.Action<GetSmallMastersResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetSmallMastersResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Filter masters are not filtered or selected by request content.
		/// </summary>
		public void GetFilterMasters(string token, GetFilterMastersRequest request, System.Action<GetFilterMastersResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetFilterMastersResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetCpProductMaster(string token, GetCpProductMasterRequest request, System.Action<GetCpProductMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetCpProductMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetLineupMaster(string token, GetLineupMasterRequest request, System.Action<GetLineupMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetLineupMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetUnitUnlockMaster(string token, GetUnitUnlockMasterRequest request, System.Action<GetUnitUnlockMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetUnitUnlockMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Returns default tower masters, consistent with the default data from GetTowerInfo.
		/// </summary>
		public void GetTowerMasters(string token, GetTowerMastersRequest request, System.Action<GetTowerMastersResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetTowerMastersResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetWarTacticsMaster(string token, GetWarTacticsMasterRequest request, System.Action<GetWarTacticsMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetWarTacticsMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetStrifeTacticsMaster(string token, GetStrifeTacticsMasterRequest request, System.Action<GetStrifeTacticsMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetStrifeTacticsMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		public void GetWarTileDescriptionMaster(string token, GetWarTileDescriptionMasterRequest request, System.Action<GetWarTileDescriptionMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetWarTileDescriptionMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// Panel quest data is default-constructed, with no quest entries added here.
		/// </summary>
		public void GetPanelQuestMaster(string token, GetPanelQuestMasterRequest request, System.Action<GetPanelQuestMasterResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetPanelQuestMasterResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// The prize list holds only constructor defaults, so a caller gets no prizes unless the
		/// constructor supplies some.
		/// </summary>
		public void GetMedalPrizeList(string token, GetMedalPrizeListRequest request, System.Action<GetMedalPrizeListResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new GetMedalPrizeListResponse();
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}

		/// <summary>
		/// The exchange spends nothing and checks no balance. It succeeds for any request,
		/// including one naming a prize missing from GetMedalPrizeList's default response.
		/// </summary>
		public void ExchangeMedalPrize(string token, ExchangeMedalPrizeRequest request, System.Action<ExchangeMedalPrizeResponse> success, System.Action<RPCErrorInfo> failed)
		{
			var x = new ExchangeMedalPrizeResponse();
			// As elsewhere, the success callback sees the response first, and the raised JSON is
			// taken only after it returns.
			success(x);
			((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
		}
		#endregion
		#endregion
	}
}
