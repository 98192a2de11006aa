//----------------------------------------------------
// 
// 自動生成スクリプトですが、編集可能です。
// 現在はダミーサーバー用のAPI
// 
//----------------------------------------------------
using System;
using System.Collections;
// ReSharper disable RedundantUsingDirective
using System.Collections.Generic;
// ReSharper restore RedundantUsingDirective
using LitJson.Solleren;
using Solleren.TSS.RPC;
using Solleren;

using UnityEngine;

namespace Solleren.TSS.RPC
{
	public partial class APIDummyServer : APIInterface, IResponseRaiser
	{
		/// <summary>
		/// Gets the card-sale result from one of two sources. If SellCardCharacterLogic is
		/// installed, that delegate builds the response locally. Otherwise the wrapped _api
		/// receives every argument, including reportProgress. Either way the caller gets back an
		/// IEnumerator to iterate, for example as a Unity coroutine.
		/// </summary>
		public IEnumerator SellCardCharacter(IEnumerable<int> cardId, Action<SellCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			// The delegate is read at call time. Setting or clearing it later affects only later
			// calls; enumerators already returned keep the path chosen here.
			if(SellCardCharacterLogic != null) {
				// The logic delegate is invoked right away to get its enumerator, and
				// RunWithCancellationToken wraps that enumerator with throwIfCancelRequested so
				// the caller's cancellation hook also covers simulated calls. reportProgress is
				// not passed to the delegate, so progress reaches the caller only on the _api
				// branch.
				return RunWithCancellationToken(SellCardCharacterLogic(new SellCardCharacterRequest() { 
					CardId = cardId,
					Success = x => {
						// The caller's callback runs before the Responded event, so listeners see
						// each response only after the caller has handled it. There is no null
						// check: on this branch a null success throws, and then the event is not
						// raised.
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				// With no installed logic the arguments go straight to _api in their original
				// order. Only error is replaced, using the same ErrorHandler fallback as the logic
				// branch.
				return _api.SellCardCharacter(cardId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		/// <summary>
		/// Assigning a delegate here replaces the _api call for ProtectCardCharacter with locally
		/// scripted behaviour; assigning null restores forwarding.
		/// </summary>
		public Func<ProtectCardCharacterRequest, IEnumerator> ProtectCardCharacterLogic { get; set;}
		/// <summary>
		/// The short overload passes null for error, throwIfCancelRequested and reportProgress.
		/// Errors therefore go to ErrorHandler, and no cancellation hook or progress callback is
		/// supplied.
		/// </summary>
		public IEnumerator ProtectCardCharacter(IEnumerable<int> cardId, bool protectFlg, Action<ProtectCardCharacterResponse> success) {return ProtectCardCharacter(cardId, protectFlg, success, null, null, null);}
		/// <summary>
		/// cardId and protectFlg are not checked here. An empty sequence, or whatever the caller
		/// passes, reaches the logic delegate or _api unchanged.
		/// </summary>
		public IEnumerator ProtectCardCharacter(IEnumerable<int> cardId, bool protectFlg, Action<ProtectCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(ProtectCardCharacterLogic != null) {
				// The request object is all the scripted handler sees: the arguments plus the
				// wrapped Success and the resolved Error. If the handler never calls Success, the
				// caller's success and the Responded event never run for this call.
				return RunWithCancellationToken(ProtectCardCharacterLogic(new ProtectCardCharacterRequest() { 
					CardId = cardId,
					ProtectFlg = protectFlg,
					Success = x => {
						// x.ToJson() followed by JsonMapper.ToObject turns the typed response into
						// a LitJson JsonData tree. Responded subscribers thus receive the same
						// untyped shape from every operation in this class rather than a per-call
						// response type.
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				// This is the same fallback as the other operations; protectFlg keeps its position
				// between cardId and success.
				return _api.ProtectCardCharacter(cardId, protectFlg, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		/// <summary>
		/// Scripted handler slot for ReserveSkillStock. The request it receives carries CardId,
		/// SkillId and IsEnchantStock alongside the two callbacks.
		/// </summary>
		public Func<ReserveSkillStockRequest, IEnumerator> ReserveSkillStockLogic { get; set;}
		public IEnumerator ReserveSkillStock(int cardId, int skillId, bool isEnchantStock, Action<ReserveSkillStockResponse> success) {return ReserveSkillStock(cardId, skillId, isEnchantStock, success, null, null, null);}
		/// <summary>
		/// All three scalar arguments are copied into the request one to one; isEnchantStock is not
		/// interpreted here and only decides what the handler or _api sees.
		/// </summary>
		public IEnumerator ReserveSkillStock(int cardId, int skillId, bool isEnchantStock, Action<ReserveSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(ReserveSkillStockLogic != null) {
				return RunWithCancellationToken(ReserveSkillStockLogic(new ReserveSkillStockRequest() { 
					CardId = cardId,
					SkillId = skillId,
					IsEnchantStock = isEnchantStock,
					Success = x => {
						// success and RaiseResponded run one after the other with no try block, so
						// an exception from success also skips the Responded event for this
						// response.
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				// error is resolved before forwarding, so _api receives ErrorHandler instead of
				// null when the short overload was used.
				return _api.ReserveSkillStock(cardId, skillId, isEnchantStock, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		/// <summary>
		/// Handler slot for UnionAddSkillStock. Its request holds CardId and StockId, taken
		/// unchanged from the call.
		/// </summary>
		public Func<UnionAddSkillStockRequest, IEnumerator> UnionAddSkillStockLogic { get; set;}
		public IEnumerator UnionAddSkillStock(int cardId, int stockId, Action<UnionAddSkillStockResponse> success) {return UnionAddSkillStock(cardId, stockId, success, null, null, null);}
		/// <summary>
		/// This uses the same dispatch as the other operations: the installed logic is wrapped for
		/// cancellation, and otherwise the call goes to _api.
		/// </summary>
		public IEnumerator UnionAddSkillStock(int cardId, int stockId, Action<UnionAddSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(UnionAddSkillStockLogic != null) {
				return RunWithCancellationToken(UnionAddSkillStockLogic(new UnionAddSkillStockRequest() { 
					CardId = cardId,
					StockId = stockId,
					Success = x => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				return _api.UnionAddSkillStock(cardId, stockId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		/// <summary>
		/// UnionSkillLimitBreak has its own request type and logic slot, so scripting it does not
		/// change how UnionSkillEnchant behaves.
		/// </summary>
		public Func<UnionSkillLimitBreakRequest, IEnumerator> UnionSkillLimitBreakLogic { get; set;}
		public IEnumerator UnionSkillLimitBreak(int skillId, int baseCardId, int materialCardId, Action<UnionSkillLimitBreakResponse> success) {return UnionSkillLimitBreak(skillId, baseCardId, materialCardId, success, null, null, null);}
		/// <summary>
		/// The three ids keep their order (skillId, baseCardId, materialCardId) both in the request
		/// properties and in the forwarded _api call.
		/// </summary>
		public IEnumerator UnionSkillLimitBreak(int skillId, int baseCardId, int materialCardId, Action<UnionSkillLimitBreakResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(UnionSkillLimitBreakLogic != null) {
				return RunWithCancellationToken(UnionSkillLimitBreakLogic(new UnionSkillLimitBreakRequest() { 
					SkillId = skillId,
					BaseCardId = baseCardId,
					MaterialCardId = materialCardId,
					Success = x => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				// The _api branch is the only one that forwards reportProgress; the logic branch
				// drops it.
				return _api.UnionSkillLimitBreak(skillId, baseCardId, materialCardId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		/// <summary>
		/// UnionSkillEnchant has the same parameter list as UnionSkillLimitBreak, but a separate
		/// request type and logic slot, so each can be scripted on its own.
		/// </summary>
		public Func<UnionSkillEnchantRequest, IEnumerator> UnionSkillEnchantLogic { get; set;}
		public IEnumerator UnionSkillEnchant(int skillId, int baseCardId, int materialCardId, Action<UnionSkillEnchantResponse> success) {return UnionSkillEnchant(skillId, baseCardId, materialCardId, success, null, null, null);}
		public IEnumerator UnionSkillEnchant(int skillId, int baseCardId, int materialCardId, Action<UnionSkillEnchantResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(UnionSkillEnchantLogic != null) {
				return RunWithCancellationToken(UnionSkillEnchantLogic(new UnionSkillEnchantRequest() { 
					SkillId = skillId,
					BaseCardId = baseCardId,
					MaterialCardId = materialCardId,
					Success = x => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				// Forwarding mirrors UnionSkillLimitBreak apart from the target method on _api.
				return _api.UnionSkillEnchant(skillId, baseCardId, materialCardId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		/// <summary>
		/// GetSkillStock takes no input. A scripted handler receives only Success and Error, so any
		/// data it returns must come from its own state.
		/// </summary>
		public Func<GetSkillStockRequest, IEnumerator> GetSkillStockLogic { get; set;}
		public IEnumerator GetSkillStock(Action<GetSkillStockResponse> success) {return GetSkillStock(success, null, null, null);}
		public IEnumerator GetSkillStock(Action<GetSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(GetSkillStockLogic != null) {
				// The request is built with callbacks only, and Error still falls back to
				// ErrorHandler when the caller passed null.
				return RunWithCancellationToken(GetSkillStockLogic(new GetSkillStockRequest() { 
					Success = x => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				return _api.GetSkillStock(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		public Func<CheckSkillStockRequest, IEnumerator> CheckSkillStockLogic { get; set;}
		/// <summary>
		/// The short overload for CheckSkillStock forwards cardId and skillId with null error,
		/// cancellation and progress.
		/// </summary>
		public IEnumerator CheckSkillStock(int cardId, int skillId, Action<CheckSkillStockResponse> success) {return CheckSkillStock(cardId, skillId, success, null, null, null);}
		public IEnumerator CheckSkillStock(int cardId, int skillId, Action<CheckSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(CheckSkillStockLogic != null) {
				// CardId and SkillId are set on the request exactly as given; no lookup or
				// validation happens before the handler runs.
				return RunWithCancellationToken(CheckSkillStockLogic(new CheckSkillStockRequest() { 
					CardId = cardId,
					SkillId = skillId,
					Success = x => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				return _api.CheckSkillStock(cardId, skillId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		public Func<DeleteSkillStockRequest, IEnumerator> DeleteSkillStockLogic { get; set;}
		/// <summary>
		/// DeleteSkillStock takes only a stockId, which becomes the request's StockId.
		/// </summary>
		public IEnumerator DeleteSkillStock(int stockId, Action<DeleteSkillStockResponse> success) {return DeleteSkillStock(stockId, success, null, null, null);}
		public IEnumerator DeleteSkillStock(int stockId, Action<DeleteSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(DeleteSkillStockLogic != null) {
				return RunWithCancellationToken(DeleteSkillStockLogic(new DeleteSkillStockRequest() { 
					StockId = stockId,
					Success = x => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				return _api.DeleteSkillStock(stockId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		public Func<DeleteSkillRequest, IEnumerator> DeleteSkillLogic { get; set;}
		/// <summary>
		/// chargeFlg becomes ChargeFlg on the request and is forwarded unchanged to _api. This
		/// method does not branch on it.
		/// </summary>
		public IEnumerator DeleteSkill(int skillId, int cardId, bool chargeFlg, Action<DeleteSkillResponse> success) {return DeleteSkill(skillId, cardId, chargeFlg, success, null, null, null);}
		public IEnumerator DeleteSkill(int skillId, int cardId, bool chargeFlg, Action<DeleteSkillResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(DeleteSkillLogic != null) {
				return RunWithCancellationToken(DeleteSkillLogic(new DeleteSkillRequest() { 
					SkillId = skillId,
					CardId = cardId,
					ChargeFlg = chargeFlg,
					Success = x => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				return _api.DeleteSkill(skillId, cardId, chargeFlg, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		/// <summary>
		/// DeleteSkillEnchant mirrors DeleteSkill without the flag; its request carries SkillId and
		/// CardId.
		/// </summary>
		public Func<DeleteSkillEnchantRequest, IEnumerator> DeleteSkillEnchantLogic { get; set;}
		public IEnumerator DeleteSkillEnchant(int skillId, int cardId, Action<DeleteSkillEnchantResponse> success) {return DeleteSkillEnchant(skillId, cardId, success, null, null, null);}
		public IEnumerator DeleteSkillEnchant(int skillId, int cardId, Action<DeleteSkillEnchantResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(DeleteSkillEnchantLogic != null) {
				return RunWithCancellationToken(DeleteSkillEnchantLogic(new DeleteSkillEnchantRequest() { 
					SkillId = skillId,
					CardId = cardId,
					Success = x => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				return _api.DeleteSkillEnchant(skillId, cardId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		/// <summary>
		/// The card list for SetWarCards holds nullable ints, so null entries are allowed and
		/// passed through without filtering.
		/// </summary>
		public Func<SetWarCardsRequest, IEnumerator> SetWarCardsLogic { get; set;}
		public IEnumerator SetWarCards(IEnumerable<int?> cardIds, Action<SetWarCardsResponse> success) {return SetWarCards(cardIds, success, null, null, null);}
		public IEnumerator SetWarCards(IEnumerable<int?> cardIds, Action<SetWarCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(SetWarCardsLogic != null) {
				// The sequence reference itself is stored in CardIds and is not enumerated here. A
				// lazily evaluated sequence is therefore read only when the handler enumerates it,
				// and reflects its source at that time.
				return RunWithCancellationToken(SetWarCardsLogic(new SetWarCardsRequest() { 
					CardIds = cardIds,
					Success = x => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				return _api.SetWarCards(cardIds, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		/// <summary>
		/// SetStrifeCards has the same shape as SetWarCards but its own request type and handler
		/// slot, so the two deck setters can be scripted separately.
		/// </summary>
		public Func<SetStrifeCardsRequest, IEnumerator> SetStrifeCardsLogic { get; set;}
		public IEnumerator SetStrifeCards(IEnumerable<int?> cardIds, Action<SetStrifeCardsResponse> success) {return SetStrifeCards(cardIds, success, null, null, null);}
		public IEnumerator SetStrifeCards(IEnumerable<int?> cardIds, Action<SetStrifeCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(SetStrifeCardsLogic != null) {
				return RunWithCancellationToken(SetStrifeCardsLogic(new SetStrifeCardsRequest() { 
					CardIds = cardIds,
					Success = x => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				return _api.SetStrifeCards(cardIds, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		public Func<GetWarCardsRequest, IEnumerator> GetWarCardsLogic { get; set;}
		/// <summary>
		/// The short overload for GetWarCards supplies nulls for error, cancellation and progress,
		/// like the other parameterless getters.
		/// </summary>
		public IEnumerator GetWarCards(Action<GetWarCardsResponse> success) {return GetWarCards(success, null, null, null);}
		public IEnumerator GetWarCards(Action<GetWarCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(GetWarCardsLogic != null) {
				return RunWithCancellationToken(GetWarCardsLogic(new GetWarCardsRequest() { 
					Success = x => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				return _api.GetWarCards(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		/// <summary>
		/// GetStrifeCards is parameterless like GetWarCards, with a separate slot and request type.
		/// </summary>
		public Func<GetStrifeCardsRequest, IEnumerator> GetStrifeCardsLogic { get; set;}
		public IEnumerator GetStrifeCards(Action<GetStrifeCardsResponse> success) {return GetStrifeCards(success, null, null, null);}
		public IEnumerator GetStrifeCards(Action<GetStrifeCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(GetStrifeCardsLogic != null) {
				return RunWithCancellationToken(GetStrifeCardsLogic(new GetStrifeCardsRequest() { 
					Success = x => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				return _api.GetStrifeCards(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		/// <summary>
		/// Handler slot for GetCardsForWarDeckBuilding; its request carries only callbacks.
		/// </summary>
		public Func<GetCardsForWarDeckBuildingRequest, IEnumerator> GetCardsForWarDeckBuildingLogic { get; set;}
		public IEnumerator GetCardsForWarDeckBuilding(Action<GetCardsForWarDeckBuildingResponse> success) {return GetCardsForWarDeckBuilding(success, null, null, null);}
		public IEnumerator GetCardsForWarDeckBuilding(Action<GetCardsForWarDeckBuildingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(GetCardsForWarDeckBuildingLogic != null) {
				return RunWithCancellationToken(GetCardsForWarDeckBuildingLogic(new GetCardsForWarDeckBuildingRequest() { 
					Success = x => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				return _api.GetCardsForWarDeckBuilding(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		/// <summary>
		/// The strife-deck counterpart of GetCardsForWarDeckBuilding uses independent logic and
		/// request types.
		/// </summary>
		public Func<GetCardsForStrifeDeckBuildingRequest, IEnumerator> GetCardsForStrifeDeckBuildingLogic { get; set;}
		public IEnumerator GetCardsForStrifeDeckBuilding(Action<GetCardsForStrifeDeckBuildingResponse> success) {return GetCardsForStrifeDeckBuilding(success, null, null, null);}
		public IEnumerator GetCardsForStrifeDeckBuilding(Action<GetCardsForStrifeDeckBuildingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(GetCardsForStrifeDeckBuildingLogic != null) {
				return RunWithCancellationToken(GetCardsForStrifeDeckBuildingLogic(new GetCardsForStrifeDeckBuildingRequest() { 
					Success = x => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				return _api.GetCardsForStrifeDeckBuilding(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		/// <summary>
		/// Handler slot for GetTransitionFromWarFooter. It follows the same parameterless dispatch
		/// as the other getters.
		/// </summary>
		public Func<GetTransitionFromWarFooterRequest, IEnumerator> GetTransitionFromWarFooterLogic { get; set;}
		public IEnumerator GetTransitionFromWarFooter(Action<GetTransitionFromWarFooterResponse> success) {return GetTransitionFromWarFooter(success, null, null, null);}
		public IEnumerator GetTransitionFromWarFooter(Action<GetTransitionFromWarFooterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if(GetTransitionFromWarFooterLogic != null) {
				return RunWithCancellationToken(GetTransitionFromWarFooterLogic(new GetTransitionFromWarFooterRequest() { 
					Success = x => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
					},
					Error = error ?? ErrorHandler}), throwIfCancelRequested);
			}else {
				return _api.GetTransitionFromWarFooter(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}

		public Func<BuildFacilityRequest, IEnumerator> BuildFacilityLogic { get; set;}
		/// <summary>
		/// BuildFacility's short overload keeps facilityId nullable and passes it through as given
		/// alongside villageId, panelId and useCp, adding nulls for error, cancellation and
		/// progress.
		/// </summary>
		public IEnumerator BuildFacility(int villageId, int panelId, int? facilityId, bool useCp, Action<BuildFacilityResponse> success) {return BuildFacility(villageId, panelId, facilityId, useCp, success, null, null, null);}
	}
}
