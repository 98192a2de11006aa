/*
 * Sends each remote operation in this part of the class either to a per-operation override
 * delegate or to the matching method on _api. Every operation has a settable ...Logic property and
 * two overloads, and the short overload passes null for error, throwIfCancelRequested and
 * reportProgress to the long one. When the ...Logic delegate is set, the long overload packs the
 * arguments into a request object and wraps success so that each result is also raised through
 * IResponseRaiser.RaiseResponded as a JsonData tree. It then returns the delegate's coroutine
 * after passing it through RunWithCancellationToken. When the delegate is null, the call goes to
 * the matching _api method unchanged, except that a null error handler is replaced by
 * ErrorHandler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
	public partial class APIDummyServer : APIInterface, IResponseRaiser
	{
		#region GetBaseCaptureList

		/// <summary>
		/// Optional replacement for GetBaseCaptureList. When set, the long overload hands it a
		/// filled GetBaseCaptureListRequest and returns its coroutine instead of calling _api.
		/// Setting it back to null restores the _api path for later calls.
		/// </summary>
		public Func<GetBaseCaptureListRequest, IEnumerator> GetBaseCaptureListLogic { get; set; }

		/// <summary>
		/// Short overload: passes null for error, throwIfCancelRequested and reportProgress, so the
		/// long overload uses ErrorHandler as the error callback.
		/// </summary>
		public IEnumerator GetBaseCaptureList (bool requireNotification, Action<GetBaseCaptureListResponse> success)
		{
			return GetBaseCaptureList (requireNotification, success, null, null, null);
		}

		public IEnumerator GetBaseCaptureList (bool requireNotification, Action<GetBaseCaptureListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// The property is checked on every call, so swapping the delegate changes the next
			// call but not a coroutine that was already returned.
			if (GetBaseCaptureListLogic != null){
				// The delegate is read into a local once, so the null check above and the
				// invocation below use the same value.
				Func<GetBaseCaptureListRequest, IEnumerator> logic = GetBaseCaptureListLogic;
				IEnumerator logicCoroutine;
				
				var param = new GetBaseCaptureListRequest ();
								param.RequireNotification = requireNotification;
								// The wrapper calls the caller's success first and only then
								// raises RaiseResponded. The payload is the response serialised by
								// ToJson and parsed back into a JsonData tree by
								// JsonMapper.ToObject. If success throws, the event is not raised.
								// success is invoked without a null check, so this branch needs a
								// non-null callback.
								param.Success = (x) => {
					success(x);
					((IResponseRaiser)this).RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
				};
								// Example: a caller that passes error = null gets this object's
								// ErrorHandler here, so the delegate receives the caller's handler
								// when one is given and ErrorHandler otherwise.
								param.Error = error ?? ErrorHandler;
				
				// The delegate runs now, at call time; only the enumerator it returns waits until
				// the caller iterates it. If the delegate is an iterator method, its body is
				// deferred as well.
				logicCoroutine = logic(param);
				
				// reportProgress is not used on this branch. Only throwIfCancelRequested is handed
				// to RunWithCancellationToken along with the delegate's coroutine, and the caller
				// drives whatever that returns.
				return RunWithCancellationToken(logicCoroutine, throwIfCancelRequested);
			} else { 
				// Without an override, the arguments go to _api as they are, with the same
				// null-to-ErrorHandler substitution for error. This is the only branch that
				// forwards reportProgress.
				return _api.GetBaseCaptureList (requireNotification, success, (error ?? ErrorHandler), throwIfCancelRequested, reportProgress);
			}
		}

		#endregion

		#region GetBaseCaptureDetail

		/// <summary>
		/// Override hook for GetBaseCaptureDetail. It receives a GetBaseCaptureDetailRequest
		/// carrying mapPos, Success and Error, built the same way as for GetBaseCaptureList.
		/// </summary>
		public Func<GetBaseCaptureDetailRequest, IEnumerator> GetBaseCaptureDetailLogic { get; set; }

		public IEnumerator GetBaseCaptureDetail (Position mapPos, Action<GetBaseCaptureDetailResponse> success)
		{
			return GetBaseCaptureDetail (mapPos, success, null, null, null);
		}

		public IEnumerator GetBaseCaptureDetail (Position mapPos, Action<GetBaseCaptureDetailResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (GetBaseCaptureDetailLogic != null){
				Func<GetBaseCaptureDetailRequest, IEnumerator> logic = GetBaseCaptureDetailLogic;
				IEnumerator logicCoroutine;
				
				var param = new GetBaseCaptureDetailRequest ();
								// mapPos is stored as received with no validation, so the override
								// alone decides how to treat any position.
								param.MapPos = mapPos;
								param.Success = (x) => {
					success(x);
					((IResponseRaiser)this).RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
				};
								param.Error = error ?? ErrorHandler;
				
				logicCoroutine = logic(param);
				
				return RunWithCancellationToken(logicCoroutine, throwIfCancelRequested);
			} else { 
				// The _api path receives the same mapPos and the resolved error handler.
				return _api.GetBaseCaptureDetail (mapPos, success, (error ?? ErrorHandler), throwIfCancelRequested, reportProgress);
			}
		}

		#endregion

		#region RegisterBaseCapture

		/// <summary>
		/// Override hook for RegisterBaseCapture. It takes the same single map position as
		/// GetBaseCaptureDetail but yields a RegisterBaseCaptureResponse.
		/// </summary>
		public Func<RegisterBaseCaptureRequest, IEnumerator> RegisterBaseCaptureLogic { get; set; }

		public IEnumerator RegisterBaseCapture (Position mapPos, Action<RegisterBaseCaptureResponse> success)
		{
			return RegisterBaseCapture (mapPos, success, null, null, null);
		}

		public IEnumerator RegisterBaseCapture (Position mapPos, Action<RegisterBaseCaptureResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (RegisterBaseCaptureLogic != null){
				Func<RegisterBaseCaptureRequest, IEnumerator> logic = RegisterBaseCaptureLogic;
				IEnumerator logicCoroutine;
				
				var param = new RegisterBaseCaptureRequest ();
								param.MapPos = mapPos;
								// Each operation builds its own Success lambda, so the
								// RaiseResponded payload here is built from a
								// RegisterBaseCaptureResponse.
								param.Success = (x) => {
					success(x);
					((IResponseRaiser)this).RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
				};
								param.Error = error ?? ErrorHandler;
				
				logicCoroutine = logic(param);
				
				return RunWithCancellationToken(logicCoroutine, throwIfCancelRequested);
			} else { 
				return _api.RegisterBaseCapture (mapPos, success, (error ?? ErrorHandler), throwIfCancelRequested, reportProgress);
			}
		}

		#endregion

		#region DeleteBaseCapture

		/// <summary>
		/// Override hook for DeleteBaseCapture. The request carries only the int id, and nothing in
		/// this layer checks that the id exists.
		/// </summary>
		public Func<DeleteBaseCaptureRequest, IEnumerator> DeleteBaseCaptureLogic { get; set; }

		public IEnumerator DeleteBaseCapture (int baseCaptureId, Action<DeleteBaseCaptureResponse> success)
		{
			return DeleteBaseCapture (baseCaptureId, success, null, null, null);
		}

		public IEnumerator DeleteBaseCapture (int baseCaptureId, Action<DeleteBaseCaptureResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (DeleteBaseCaptureLogic != null){
				Func<DeleteBaseCaptureRequest, IEnumerator> logic = DeleteBaseCaptureLogic;
				IEnumerator logicCoroutine;
				
				var param = new DeleteBaseCaptureRequest ();
								param.BaseCaptureId = baseCaptureId;
								param.Success = (x) => {
					success(x);
					((IResponseRaiser)this).RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
				};
								param.Error = error ?? ErrorHandler;
				
				logicCoroutine = logic(param);
				
				return RunWithCancellationToken(logicCoroutine, throwIfCancelRequested);
			} else { 
				return _api.DeleteBaseCapture (baseCaptureId, success, (error ?? ErrorHandler), throwIfCancelRequested, reportProgress);
			}
		}

		#endregion

		#region SetBookmarkMap

		/// <summary>
		/// Override hook for SetBookmarkMap, whose request carries map coordinates, a name and an
		/// optional id.
		/// </summary>
		public Func<SetBookmarkMapRequest, IEnumerator> SetBookmarkMapLogic { get; set; }

		public IEnumerator SetBookmarkMap (int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetBookmarkMapResponse> success)
		{
			return SetBookmarkMap (mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null);
		}

		public IEnumerator SetBookmarkMap (int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (SetBookmarkMapLogic != null){
				Func<SetBookmarkMapRequest, IEnumerator> logic = SetBookmarkMapLogic;
				IEnumerator logicCoroutine;
				
				var param = new SetBookmarkMapRequest ();
								param.MapX = mapX;
								param.MapY = mapY;
								// bookmarkMapName is assigned without checks, so a null or empty
								// name reaches the override as given.
								param.BookmarkMapName = bookmarkMapName;
								// bookmarkMapId is int? and passes through unchanged. Both null
								// and a value such as 7 reach the override or _api exactly as
								// given, so the meaning of null is left to them.
								param.BookmarkMapId = bookmarkMapId;
								param.Success = (x) => {
					success(x);
					((IResponseRaiser)this).RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
				};
								param.Error = error ?? ErrorHandler;
				
				logicCoroutine = logic(param);
				
				return RunWithCancellationToken(logicCoroutine, throwIfCancelRequested);
			} else { 
				return _api.SetBookmarkMap (mapX, mapY, bookmarkMapName, bookmarkMapId, success, (error ?? ErrorHandler), throwIfCancelRequested, reportProgress);
			}
		}

		#endregion

		#region GetBookmarkMap

		/// <summary>
		/// Override hook for GetBookmarkMap. The optional id is its only argument, so a request
		/// with BookmarkMapId set to null can reach the override.
		/// </summary>
		public Func<GetBookmarkMapRequest, IEnumerator> GetBookmarkMapLogic { get; set; }

		public IEnumerator GetBookmarkMap (int? bookmarkMapId, Action<GetBookmarkMapResponse> success)
		{
			return GetBookmarkMap (bookmarkMapId, success, null, null, null);
		}

		public IEnumerator GetBookmarkMap (int? bookmarkMapId, Action<GetBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (GetBookmarkMapLogic != null){
				Func<GetBookmarkMapRequest, IEnumerator> logic = GetBookmarkMapLogic;
				IEnumerator logicCoroutine;
				
				var param = new GetBookmarkMapRequest ();
								param.BookmarkMapId = bookmarkMapId;
								param.Success = (x) => {
					success(x);
					((IResponseRaiser)this).RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
				};
								param.Error = error ?? ErrorHandler;
				
				logicCoroutine = logic(param);
				
				return RunWithCancellationToken(logicCoroutine, throwIfCancelRequested);
			} else { 
				return _api.GetBookmarkMap (bookmarkMapId, success, (error ?? ErrorHandler), throwIfCancelRequested, reportProgress);
			}
		}

		#endregion

		#region DeleteBookmarkMap

		/// <summary>
		/// Unlike GetBookmarkMap, this id is a plain int, so every delete request names exactly one
		/// id.
		/// </summary>
		public Func<DeleteBookmarkMapRequest, IEnumerator> DeleteBookmarkMapLogic { get; set; }

		public IEnumerator DeleteBookmarkMap (int bookmarkMapId, Action<DeleteBookmarkMapResponse> success)
		{
			return DeleteBookmarkMap (bookmarkMapId, success, null, null, null);
		}

		public IEnumerator DeleteBookmarkMap (int bookmarkMapId, Action<DeleteBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (DeleteBookmarkMapLogic != null){
				Func<DeleteBookmarkMapRequest, IEnumerator> logic = DeleteBookmarkMapLogic;
				IEnumerator logicCoroutine;
				
				var param = new DeleteBookmarkMapRequest ();
								param.BookmarkMapId = bookmarkMapId;
								param.Success = (x) => {
					success(x);
					((IResponseRaiser)this).RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
				};
								param.Error = error ?? ErrorHandler;
				
				logicCoroutine = logic(param);
				
				return RunWithCancellationToken(logicCoroutine, throwIfCancelRequested);
			} else { 
				return _api.DeleteBookmarkMap (bookmarkMapId, success, (error ?? ErrorHandler), throwIfCancelRequested, reportProgress);
			}
		}

		#endregion

		#region SetAllianceBookmarkMap

		/// <summary>
		/// Same argument list as SetBookmarkMap, but with its own hook, request and response types.
		/// Overriding one of the two does not redirect the other.
		/// </summary>
		public Func<SetAllianceBookmarkMapRequest, IEnumerator> SetAllianceBookmarkMapLogic { get; set; }

		public IEnumerator SetAllianceBookmarkMap (int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetAllianceBookmarkMapResponse> success)
		{
			return SetAllianceBookmarkMap (mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null);
		}

		public IEnumerator SetAllianceBookmarkMap (int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (SetAllianceBookmarkMapLogic != null){
				Func<SetAllianceBookmarkMapRequest, IEnumerator> logic = SetAllianceBookmarkMapLogic;
				IEnumerator logicCoroutine;
				
				var param = new SetAllianceBookmarkMapRequest ();
								param.MapX = mapX;
								param.MapY = mapY;
								param.BookmarkMapName = bookmarkMapName;
								param.BookmarkMapId = bookmarkMapId;
								param.Success = (x) => {
					success(x);
					((IResponseRaiser)this).RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
				};
								param.Error = error ?? ErrorHandler;
				
				logicCoroutine = logic(param);
				
				return RunWithCancellationToken(logicCoroutine, throwIfCancelRequested);
			} else { 
				return _api.SetAllianceBookmarkMap (mapX, mapY, bookmarkMapName, bookmarkMapId, success, (error ?? ErrorHandler), throwIfCancelRequested, reportProgress);
			}
		}

		#endregion

		#region DeleteAllianceBookmarkMap

		/// <summary>
		/// Separate hook from DeleteBookmarkMapLogic; both operations take a plain int id.
		/// </summary>
		public Func<DeleteAllianceBookmarkMapRequest, IEnumerator> DeleteAllianceBookmarkMapLogic { get; set; }

		public IEnumerator DeleteAllianceBookmarkMap (int bookmarkMapId, Action<DeleteAllianceBookmarkMapResponse> success)
		{
			return DeleteAllianceBookmarkMap (bookmarkMapId, success, null, null, null);
		}

		public IEnumerator DeleteAllianceBookmarkMap (int bookmarkMapId, Action<DeleteAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (DeleteAllianceBookmarkMapLogic != null){
				Func<DeleteAllianceBookmarkMapRequest, IEnumerator> logic = DeleteAllianceBookmarkMapLogic;
				IEnumerator logicCoroutine;
				
				var param = new DeleteAllianceBookmarkMapRequest ();
								param.BookmarkMapId = bookmarkMapId;
								param.Success = (x) => {
					success(x);
					((IResponseRaiser)this).RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
				};
								param.Error = error ?? ErrorHandler;
				
				logicCoroutine = logic(param);
				
				return RunWithCancellationToken(logicCoroutine, throwIfCancelRequested);
			} else { 
				return _api.DeleteAllianceBookmarkMap (bookmarkMapId, success, (error ?? ErrorHandler), throwIfCancelRequested, reportProgress);
			}
		}

		#endregion

		#region GetDelayQueue

		/// <summary>
		/// Override hook for GetDelayQueue, which takes two sequences of queue ids.
		/// </summary>
		public Func<GetDelayQueueRequest, IEnumerator> GetDelayQueueLogic { get; set; }

		public IEnumerator GetDelayQueue (IEnumerable<int?> cityQueueId, IEnumerable<int?> battleQueueId, Action<GetDelayQueueResponse> success)
		{
			return GetDelayQueue (cityQueueId, battleQueueId, success, null, null, null);
		}

		public IEnumerator GetDelayQueue (IEnumerable<int?> cityQueueId, IEnumerable<int?> battleQueueId, Action<GetDelayQueueResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (GetDelayQueueLogic != null){
				Func<GetDelayQueueRequest, IEnumerator> logic = GetDelayQueueLogic;
				IEnumerator logicCoroutine;
				
				var param = new GetDelayQueueRequest ();
								// Both sequences are stored by reference and not enumerated here.
								// A lazy sequence runs later, when the override or _api reads it,
								// and a null sequence is passed on as null. Elements are int?, so
								// individual entries may be null.
								param.CityQueueId = cityQueueId;
								param.BattleQueueId = battleQueueId;
								param.Success = (x) => {
					success(x);
					((IResponseRaiser)this).RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
				};
								param.Error = error ?? ErrorHandler;
				
				logicCoroutine = logic(param);
				
				return RunWithCancellationToken(logicCoroutine, throwIfCancelRequested);
			} else { 
				return _api.GetDelayQueue (cityQueueId, battleQueueId, success, (error ?? ErrorHandler), throwIfCancelRequested, reportProgress);
			}
		}

		#endregion

		#region UnionLevelUp

		/// <summary>
		/// Override hook for UnionLevelUp, whose request carries one base card, a sequence of
		/// material cards and two flags.
		/// </summary>
		public Func<UnionLevelUpRequest, IEnumerator> UnionLevelUpLogic { get; set; }

		public IEnumerator UnionLevelUp (int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun, Action<UnionLevelUpResponse> success)
		{
			return UnionLevelUp (baseCardId, materialCardId, chargeFlg, dryRun, success, null, null, null);
		}

		public IEnumerator UnionLevelUp (int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun, Action<UnionLevelUpResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (UnionLevelUpLogic != null){
				Func<UnionLevelUpRequest, IEnumerator> logic = UnionLevelUpLogic;
				IEnumerator logicCoroutine;
				
				var param = new UnionLevelUpRequest ();
								param.BaseCardId = baseCardId;
								// materialCardId keeps the caller's IEnumerable<int> reference.
								// Changes to the underlying collection made before the request is
								// read show up in the request.
								param.MaterialCardId = materialCardId;
								param.ChargeFlg = chargeFlg;
								// This layer gives chargeFlg and dryRun no meaning of its own. A
								// dry run reaches an override exactly like a real one, and the
								// override must honour it there.
								param.DryRun = dryRun;
								param.Success = (x) => {
					success(x);
					((IResponseRaiser)this).RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
				};
								param.Error = error ?? ErrorHandler;
				
				logicCoroutine = logic(param);
				
				return RunWithCancellationToken(logicCoroutine, throwIfCancelRequested);
			} else { 
				return _api.UnionLevelUp (baseCardId, materialCardId, chargeFlg, dryRun, success, (error ?? ErrorHandler), throwIfCancelRequested, reportProgress);
			}
		}

		#endregion

		#region UnionAddSkill

		/// <summary>
		/// Override hook for UnionAddSkill. Unlike UnionLevelUp, it takes a single material card id
		/// rather than a sequence.
		/// </summary>
		public Func<UnionAddSkillRequest, IEnumerator> UnionAddSkillLogic { get; set; }

		public IEnumerator UnionAddSkill (int skillId, int baseCardId, int materialCardId, int? purchasedItemId, Action<UnionAddSkillResponse> success)
		{
			return UnionAddSkill (skillId, baseCardId, materialCardId, purchasedItemId, success, null, null, null);
		}

		public IEnumerator UnionAddSkill (int skillId, int baseCardId, int materialCardId, int? purchasedItemId, Action<UnionAddSkillResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (UnionAddSkillLogic != null){
				Func<UnionAddSkillRequest, IEnumerator> logic = UnionAddSkillLogic;
				IEnumerator logicCoroutine;
				
				var param = new UnionAddSkillRequest ();
								param.SkillId = skillId;
								param.BaseCardId = baseCardId;
								param.MaterialCardId = materialCardId;
								// purchasedItemId is optional; a null value is passed on unchanged
								// to the override or _api.
								param.PurchasedItemId = purchasedItemId;
								param.Success = (x) => {
					success(x);
					((IResponseRaiser)this).RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
				};
								param.Error = error ?? ErrorHandler;
				
				logicCoroutine = logic(param);
				
				return RunWithCancellationToken(logicCoroutine, throwIfCancelRequested);
			} else { 
				return _api.UnionAddSkill (skillId, baseCardId, materialCardId, purchasedItemId, success, (error ?? ErrorHandler), throwIfCancelRequested, reportProgress);
			}
		}

		#endregion

		#region SetUnitCardCharacter

		/// <summary>
		/// Override hook for SetUnitCardCharacter. SetWarUnitCardCharacter and
		/// SetStrifeUnitCardCharacter below take the identical argument list, but each has its own
		/// hook and request type.
		/// </summary>
		public Func<SetUnitCardCharacterRequest, IEnumerator> SetUnitCardCharacterLogic { get; set; }

		public IEnumerator SetUnitCardCharacter (int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId, Action<SetUnitCardCharacterResponse> success)
		{
			return SetUnitCardCharacter (villageId, unitId, changesSupportCard, cardId, supportCardId, success, null, null, null);
		}

		public IEnumerator SetUnitCardCharacter (int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId, Action<SetUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (SetUnitCardCharacterLogic != null){
				Func<SetUnitCardCharacterRequest, IEnumerator> logic = SetUnitCardCharacterLogic;
				IEnumerator logicCoroutine;
				
				var param = new SetUnitCardCharacterRequest ();
								param.VillageId = villageId;
								param.UnitId = unitId;
								// changesSupportCard travels beside both card sequences. This
								// layer does not drop supportCardId when the flag is false, so
								// both lists reach the override or _api whatever the flag says.
								param.ChangesSupportCard = changesSupportCard;
								param.CardId = cardId;
								param.SupportCardId = supportCardId;
								param.Success = (x) => {
					success(x);
					((IResponseRaiser)this).RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
				};
								param.Error = error ?? ErrorHandler;
				
				logicCoroutine = logic(param);
				
				return RunWithCancellationToken(logicCoroutine, throwIfCancelRequested);
			} else { 
				return _api.SetUnitCardCharacter (villageId, unitId, changesSupportCard, cardId, supportCardId, success, (error ?? ErrorHandler), throwIfCancelRequested, reportProgress);
			}
		}

		#endregion

		#region SetWarUnitCardCharacter

		/// <summary>
		/// Separate hook from SetUnitCardCharacterLogic; setting that property does not redirect
		/// this call.
		/// </summary>
		public Func<SetWarUnitCardCharacterRequest, IEnumerator> SetWarUnitCardCharacterLogic { get; set; }

		public IEnumerator SetWarUnitCardCharacter (int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId, Action<SetWarUnitCardCharacterResponse> success)
		{
			return SetWarUnitCardCharacter (villageId, unitId, changesSupportCard, cardId, supportCardId, success, null, null, null);
		}

		/// <summary>
		/// Same flow as SetUnitCardCharacter. The response raised through RaiseResponded is a
		/// SetWarUnitCardCharacterResponse.
		/// </summary>
		public IEnumerator SetWarUnitCardCharacter (int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId, Action<SetWarUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (SetWarUnitCardCharacterLogic != null){
				Func<SetWarUnitCardCharacterRequest, IEnumerator> logic = SetWarUnitCardCharacterLogic;
				IEnumerator logicCoroutine;
				
				var param = new SetWarUnitCardCharacterRequest ();
								param.VillageId = villageId;
								param.UnitId = unitId;
								param.ChangesSupportCard = changesSupportCard;
								param.CardId = cardId;
								param.SupportCardId = supportCardId;
								param.Success = (x) => {
					success(x);
					((IResponseRaiser)this).RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
				};
								param.Error = error ?? ErrorHandler;
				
				logicCoroutine = logic(param);
				
				return RunWithCancellationToken(logicCoroutine, throwIfCancelRequested);
			} else { 
				return _api.SetWarUnitCardCharacter (villageId, unitId, changesSupportCard, cardId, supportCardId, success, (error ?? ErrorHandler), throwIfCancelRequested, reportProgress);
			}
		}

		#endregion

		#region SetStrifeUnitCardCharacter

		/// <summary>
		/// Separate hook for the strife variant; it is independent of the plain and war variants.
		/// </summary>
		public Func<SetStrifeUnitCardCharacterRequest, IEnumerator> SetStrifeUnitCardCharacterLogic { get; set; }

		public IEnumerator SetStrifeUnitCardCharacter (int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId, Action<SetStrifeUnitCardCharacterResponse> success)
		{
			return SetStrifeUnitCardCharacter (villageId, unitId, changesSupportCard, cardId, supportCardId, success, null, null, null);
		}

		/// <summary>
		/// The cardId and supportCardId sequences are stored unenumerated, as in the other unit
		/// variants.
		/// </summary>
		public IEnumerator SetStrifeUnitCardCharacter (int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId, Action<SetStrifeUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (SetStrifeUnitCardCharacterLogic != null){
				Func<SetStrifeUnitCardCharacterRequest, IEnumerator> logic = SetStrifeUnitCardCharacterLogic;
				IEnumerator logicCoroutine;
				
				var param = new SetStrifeUnitCardCharacterRequest ();
								param.VillageId = villageId;
								param.UnitId = unitId;
								param.ChangesSupportCard = changesSupportCard;
								param.CardId = cardId;
								param.SupportCardId = supportCardId;
								param.Success = (x) => {
					success(x);
					((IResponseRaiser)this).RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
				};
								param.Error = error ?? ErrorHandler;
				
				logicCoroutine = logic(param);
				
				return RunWithCancellationToken(logicCoroutine, throwIfCancelRequested);
			} else { 
				return _api.SetStrifeUnitCardCharacter (villageId, unitId, changesSupportCard, cardId, supportCardId, success, (error ?? ErrorHandler), throwIfCancelRequested, reportProgress);
			}
		}

		#endregion

		#region SetVillageCardCharacter

		/// <summary>
		/// Override hook for SetVillageCardCharacter, whose request holds one village id and one
		/// optional card id.
		/// </summary>
		public Func<SetVillageCardCharacterRequest, IEnumerator> SetVillageCardCharacterLogic { get; set; }

		public IEnumerator SetVillageCardCharacter (int villageId, int? cardId, Action<SetVillageCardCharacterResponse> success)
		{
			return SetVillageCardCharacter (villageId, cardId, success, null, null, null);
		}

		public IEnumerator SetVillageCardCharacter (int villageId, int? cardId, Action<SetVillageCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (SetVillageCardCharacterLogic != null){
				Func<SetVillageCardCharacterRequest, IEnumerator> logic = SetVillageCardCharacterLogic;
				IEnumerator logicCoroutine;
				
				var param = new SetVillageCardCharacterRequest ();
								param.VillageId = villageId;
								// cardId is a single int?, unlike the unit variants that take
								// sequences, so at most one card is named and null passes through
								// unchanged.
								param.CardId = cardId;
								param.Success = (x) => {
					success(x);
					((IResponseRaiser)this).RaiseResponded (JsonMapper.ToObject (x.ToJson ()));
				};
								param.Error = error ?? ErrorHandler;
				
				logicCoroutine = logic(param);
				
				return RunWithCancellationToken(logicCoroutine, throwIfCancelRequested);
			} else { 
				return _api.SetVillageCardCharacter (villageId, cardId, success, (error ?? ErrorHandler), throwIfCancelRequested, reportProgress);
			}
		}

		#endregion

		#region TerritoryToVillage

		/// <summary>
		/// Override hook for TerritoryToVillage, playing the same role as the other ...Logic
		/// properties.
		/// </summary>
		public Func<TerritoryToVillageRequest, IEnumerator> TerritoryToVillageLogic { get; set; }

		/// <summary>
		/// Short overload: forwards villageId and success to TerritoryToVillage, with null for
		/// error, throwIfCancelRequested and reportProgress.
		/// </summary>
		public IEnumerator TerritoryToVillage (int villageId, Action<TerritoryToVillageResponse> success)
		{
			return TerritoryToVillage (villageId, success, null, null, null);
		}

		#endregion
	}
}
