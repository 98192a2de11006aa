/*
 * Routes each RPC call either to a replaceable in-process handler or to the real `_api` client, so
 * tests or offline runs can answer requests without a server. Each operation has a settable
 * `Func<XRequest, IEnumerator>` property. When that property is non-null, the call packs its
 * arguments into a request object and runs the handler's enumerator under
 * `RunWithCancellationToken`; otherwise the call forwards the same arguments to `_api`. On both
 * paths a null error handler becomes the shared `ErrorHandler`. Only the handler path wraps the
 * success callback so that each response is also re-parsed from JSON and reported through
 * `IResponseRaiser.RaiseResponded`.
 */
namespace Solleren.TSS.RPC
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Command;
	using LitJson.Solleren;

	public partial class APIDummyServer : Solleren.TSS.RPC.APIInterface, IResponseRaiser
	{
		/// <summary>
		/// Full form of the registration call; its request carries the most fields in this file,
		/// and it follows the same dispatch pattern as every other operation below. `legionId` is
		/// nullable and is copied to the request, or passed to `_api`, unchanged, so null keeps its
		/// meaning on both paths.
		/// </summary>
		public IEnumerator UserRegist(string loginToken, int cardNumber, int worldId, int? legionId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string yabageTransferCode, Action<UserRegistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// `UserRegistLogic` chooses the path: any non-null delegate takes over the call
			// entirely and `_api` is not contacted. Assigning null restores forwarding to `_api`.
			if (UserRegistLogic != null)
			{
				// Invocation goes through this local, so the delegate that runs is the one read
				// here.
				var __logicRunner = UserRegistLogic;
				// The success wrapper calls the caller's `success` first and only then serializes
				// `x` with `ToJson` and parses it back through `JsonMapper.ToObject` for
				// `RaiseResponded`. If `success` throws, the response is not raised. `success`
				// must be non-null on this path, because the wrapper invokes it without a check.
				var __logicRequest = new UserRegistRequest
				{
					LoginToken = loginToken,
					CardNumber = cardNumber,
					WorldId = worldId,
					LegionId = legionId,
					DirectionId = directionId,
					DeviceName = deviceName,
					DeviceToken = deviceToken,
					FirstOwnerId = firstOwnerId,
					YabageTransferCode = yabageTransferCode,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				// The handler receives the fully built request and returns the enumerator that
				// produces the response. The handler is expected to call `Success` or `Error` on
				// the request itself.
				var enumerator = __logicRunner(__logicRequest);
				// `RunWithCancellationToken` wraps the handler's enumerator with
				// `throwIfCancelRequested`, which may be null when the short overloads are used.
				// `reportProgress` is not handed to the handler, so progress reports appear only
				// on the `_api` path.
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			// Fallback path: all arguments go to `_api` in the same order, with a null `error`
			// replaced by `ErrorHandler`. Here `success` is passed straight through, so
			// `RaiseResponded` is not triggered by this class on this path.
			return _api.UserRegist(loginToken, cardNumber, worldId, legionId, directionId, deviceName, deviceToken, firstOwnerId, yabageTransferCode, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Assigning a non-null delegate diverts every following `GetTakingOverWorld` call away
		/// from `_api`. The delegate must return an `IEnumerator` that completes the request.
		/// </summary>
		public Func<GetTakingOverWorldRequest, IEnumerator> GetTakingOverWorldLogic { get; set; }

		/// <summary>
		/// Convenience overload: error, cancellation and progress are all null. The full overload
		/// turns the null error into `ErrorHandler`, so failures still reach a handler.
		/// </summary>
		public IEnumerator GetTakingOverWorld(string loginToken, int worldId, Action<GetTakingOverWorldResponse> success)
		{
			return GetTakingOverWorld(loginToken, worldId, success, null, null, null);
		}
		
		/// <summary>
		/// Takes the same two branches as `UserRegist`: the handler path when
		/// `GetTakingOverWorldLogic` is set, otherwise `_api` with the defaulted error handler.
		/// </summary>
		public IEnumerator GetTakingOverWorld(string loginToken, int worldId, Action<GetTakingOverWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (GetTakingOverWorldLogic != null)
			{
				var __logicRunner = GetTakingOverWorldLogic;
				var __logicRequest = new GetTakingOverWorldRequest
				{
					LoginToken = loginToken,
					WorldId = worldId,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				var enumerator = __logicRunner(__logicRequest);
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			// Example: `GetTakingOverWorld(token, 3, cb)` with no logic set reaches this line as
			// `_api.GetTakingOverWorld(token, 3, cb, ErrorHandler, null, null)`.
			return _api.GetTakingOverWorld(loginToken, worldId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Override hook for `GetSubWorldCardCharacter`; null, the default for an auto-property,
		/// means calls go to `_api`.
		/// </summary>
		public Func<GetSubWorldCardCharacterRequest, IEnumerator> GetSubWorldCardCharacterLogic { get; set; }

		public IEnumerator GetSubWorldCardCharacter(string loginToken, int subWorldId, Action<GetSubWorldCardCharacterResponse> success)
		{
			return GetSubWorldCardCharacter(loginToken, subWorldId, success, null, null, null);
		}
		
		/// <summary>
		/// On the handler path, `subWorldId` and `loginToken` are copied into the request as given;
		/// no range or null checks happen here.
		/// </summary>
		public IEnumerator GetSubWorldCardCharacter(string loginToken, int subWorldId, Action<GetSubWorldCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (GetSubWorldCardCharacterLogic != null)
			{
				var __logicRunner = GetSubWorldCardCharacterLogic;
				var __logicRequest = new GetSubWorldCardCharacterRequest
				{
					LoginToken = loginToken,
					SubWorldId = subWorldId,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				var enumerator = __logicRunner(__logicRequest);
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			return _api.GetSubWorldCardCharacter(loginToken, subWorldId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Override hook for `TakeOverUserRegist`, the call that takes the most arguments among the
		/// overloads in this file.
		/// </summary>
		public Func<TakeOverUserRegistRequest, IEnumerator> TakeOverUserRegistLogic { get; set; }

		public IEnumerator TakeOverUserRegist(string loginToken, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, IEnumerable<int?> subWorldIds, IEnumerable<string> subWorldCards, Action<TakeOverUserRegistResponse> success)
		{
			return TakeOverUserRegist(loginToken, worldId, selectWorldId, directionId, deviceName, deviceToken, subWorldIds, subWorldCards, success, null, null, null);
		}
		
		/// <summary>
		/// `subWorldIds` and `subWorldCards` are stored on the request, or passed to `_api`, as the
		/// same sequence references; this method does not enumerate them. Any pairing of their
		/// elements is left to the handler or `_api`.
		/// </summary>
		public IEnumerator TakeOverUserRegist(string loginToken, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, IEnumerable<int?> subWorldIds, IEnumerable<string> subWorldCards, Action<TakeOverUserRegistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (TakeOverUserRegistLogic != null)
			{
				var __logicRunner = TakeOverUserRegistLogic;
				var __logicRequest = new TakeOverUserRegistRequest
				{
					LoginToken = loginToken,
					WorldId = worldId,
					SelectWorldId = selectWorldId,
					DirectionId = directionId,
					DeviceName = deviceName,
					DeviceToken = deviceToken,
					SubWorldIds = subWorldIds,
					SubWorldCards = subWorldCards,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				var enumerator = __logicRunner(__logicRequest);
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			return _api.TakeOverUserRegist(loginToken, worldId, selectWorldId, directionId, deviceName, deviceToken, subWorldIds, subWorldCards, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Override hook for `SetBirthdate`; a set delegate receives the birthdate string exactly
		/// as the caller supplied it.
		/// </summary>
		public Func<SetBirthdateRequest, IEnumerator> SetBirthdateLogic { get; set; }

		public IEnumerator SetBirthdate(string birthdate, Action<SetBirthdateResponse> success)
		{
			return SetBirthdate(birthdate, success, null, null, null);
		}
		
		/// <summary>
		/// A null or empty `birthdate` is passed on without checks; any validation belongs to the
		/// handler or to `_api`.
		/// </summary>
		public IEnumerator SetBirthdate(string birthdate, Action<SetBirthdateResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (SetBirthdateLogic != null)
			{
				var __logicRunner = SetBirthdateLogic;
				var __logicRequest = new SetBirthdateRequest
				{
					Birthdate = birthdate,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				var enumerator = __logicRunner(__logicRequest);
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			return _api.SetBirthdate(birthdate, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Override hook for `DispatchUnit`. The Dispatch, War and Strife variants that follow each
		/// have their own hook, so replacing one leaves the others on `_api`.
		/// </summary>
		public Func<DispatchUnitRequest, IEnumerator> DispatchUnitLogic { get; set; }

		public IEnumerator DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchUnitResponse> success)
		{
			return DispatchUnit(unitId, moveType, targetX, targetY, success, null, null, null);
		}
		
		/// <summary>
		/// `unitId`, `moveType`, `targetX` and `targetY` are copied one-to-one into
		/// `DispatchUnitRequest`, and `moveType` stays a raw int. Example: `DispatchUnit(7, 1, 10,
		/// 20, cb)` becomes a request with `UnitId` 7, `MoveType` 1, `TargetX` 10 and `TargetY` 20.
		/// </summary>
		public IEnumerator DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (DispatchUnitLogic != null)
			{
				var __logicRunner = DispatchUnitLogic;
				var __logicRequest = new DispatchUnitRequest
				{
					UnitId = unitId,
					MoveType = moveType,
					TargetX = targetX,
					TargetY = targetY,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				var enumerator = __logicRunner(__logicRequest);
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			return _api.DispatchUnit(unitId, moveType, targetX, targetY, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Separate hook for the War dispatch; its request type differs from `DispatchUnitRequest`
		/// even though the fields match.
		/// </summary>
		public Func<DispatchWarUnitRequest, IEnumerator> DispatchWarUnitLogic { get; set; }

		public IEnumerator DispatchWarUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchWarUnitResponse> success)
		{
			return DispatchWarUnit(unitId, moveType, targetX, targetY, success, null, null, null);
		}
		
		/// <summary>
		/// Mirrors `DispatchUnit` field for field, but success is typed to
		/// `DispatchWarUnitResponse`, so handlers cannot be swapped between the two.
		/// </summary>
		public IEnumerator DispatchWarUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchWarUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (DispatchWarUnitLogic != null)
			{
				var __logicRunner = DispatchWarUnitLogic;
				var __logicRequest = new DispatchWarUnitRequest
				{
					UnitId = unitId,
					MoveType = moveType,
					TargetX = targetX,
					TargetY = targetY,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				var enumerator = __logicRunner(__logicRequest);
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			return _api.DispatchWarUnit(unitId, moveType, targetX, targetY, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Hook for the Strife dispatch variant, independent of the plain and War hooks.
		/// </summary>
		public Func<DispatchStrifeUnitRequest, IEnumerator> DispatchStrifeUnitLogic { get; set; }

		public IEnumerator DispatchStrifeUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchStrifeUnitResponse> success)
		{
			return DispatchStrifeUnit(unitId, moveType, targetX, targetY, success, null, null, null);
		}
		
		/// <summary>
		/// Same coordinate packing as the other two dispatch calls; only the request and response
		/// types differ.
		/// </summary>
		public IEnumerator DispatchStrifeUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchStrifeUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (DispatchStrifeUnitLogic != null)
			{
				var __logicRunner = DispatchStrifeUnitLogic;
				var __logicRequest = new DispatchStrifeUnitRequest
				{
					UnitId = unitId,
					MoveType = moveType,
					TargetX = targetX,
					TargetY = targetY,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				var enumerator = __logicRunner(__logicRequest);
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			return _api.DispatchStrifeUnit(unitId, moveType, targetX, targetY, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Hook for troop-status queries that take a village and target coordinates.
		/// </summary>
		public Func<GetUnitTroopStatusRequest, IEnumerator> GetUnitTroopStatusLogic { get; set; }

		public IEnumerator GetUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetUnitTroopStatusResponse> success)
		{
			return GetUnitTroopStatus(villageId, targetX, targetY, success, null, null, null);
		}
		
		/// <summary>
		/// `villageId` plus a coordinate pair identify the query; the values pass through unchanged
		/// on both paths.
		/// </summary>
		public IEnumerator GetUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (GetUnitTroopStatusLogic != null)
			{
				var __logicRunner = GetUnitTroopStatusLogic;
				var __logicRequest = new GetUnitTroopStatusRequest
				{
					VillageId = villageId,
					TargetX = targetX,
					TargetY = targetY,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				var enumerator = __logicRunner(__logicRequest);
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			return _api.GetUnitTroopStatus(villageId, targetX, targetY, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// War variant of the troop-status hook; setting it does not affect `GetUnitTroopStatus`.
		/// </summary>
		public Func<GetWarUnitTroopStatusRequest, IEnumerator> GetWarUnitTroopStatusLogic { get; set; }

		public IEnumerator GetWarUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetWarUnitTroopStatusResponse> success)
		{
			return GetWarUnitTroopStatus(villageId, targetX, targetY, success, null, null, null);
		}
		
		/// <summary>
		/// Same shape as `GetUnitTroopStatus`, differing only in its request and response types.
		/// </summary>
		public IEnumerator GetWarUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetWarUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (GetWarUnitTroopStatusLogic != null)
			{
				var __logicRunner = GetWarUnitTroopStatusLogic;
				var __logicRequest = new GetWarUnitTroopStatusRequest
				{
					VillageId = villageId,
					TargetX = targetX,
					TargetY = targetY,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				var enumerator = __logicRunner(__logicRequest);
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			return _api.GetWarUnitTroopStatus(villageId, targetX, targetY, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Strife variant of the troop-status hook.
		/// </summary>
		public Func<GetStrifeUnitTroopStatusRequest, IEnumerator> GetStrifeUnitTroopStatusLogic { get; set; }

		public IEnumerator GetStrifeUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetStrifeUnitTroopStatusResponse> success)
		{
			return GetStrifeUnitTroopStatus(villageId, targetX, targetY, success, null, null, null);
		}
		
		/// <summary>
		/// Follows the same three-field request pattern as the two troop-status methods above.
		/// </summary>
		public IEnumerator GetStrifeUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetStrifeUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (GetStrifeUnitTroopStatusLogic != null)
			{
				var __logicRunner = GetStrifeUnitTroopStatusLogic;
				var __logicRequest = new GetStrifeUnitTroopStatusRequest
				{
					VillageId = villageId,
					TargetX = targetX,
					TargetY = targetY,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				var enumerator = __logicRunner(__logicRequest);
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			return _api.GetStrifeUnitTroopStatus(villageId, targetX, targetY, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Hook for `CancelQueueBattle`; the request holds only the queue id beside the callbacks.
		/// </summary>
		public Func<CancelQueueBattleRequest, IEnumerator> CancelQueueBattleLogic { get; set; }

		public IEnumerator CancelQueueBattle(int queueId, Action<CancelQueueBattleResponse> success)
		{
			return CancelQueueBattle(queueId, success, null, null, null);
		}
		
		/// <summary>
		/// `queueId` is forwarded as-is; whether the id exists is decided by the handler or by
		/// `_api`.
		/// </summary>
		public IEnumerator CancelQueueBattle(int queueId, Action<CancelQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (CancelQueueBattleLogic != null)
			{
				var __logicRunner = CancelQueueBattleLogic;
				var __logicRequest = new CancelQueueBattleRequest
				{
					QueueId = queueId,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				var enumerator = __logicRunner(__logicRequest);
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			return _api.CancelQueueBattle(queueId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// War variant of the queue-cancel hook, separate from the plain and Strife ones.
		/// </summary>
		public Func<CancelWarQueueBattleRequest, IEnumerator> CancelWarQueueBattleLogic { get; set; }

		public IEnumerator CancelWarQueueBattle(int queueId, Action<CancelWarQueueBattleResponse> success)
		{
			return CancelWarQueueBattle(queueId, success, null, null, null);
		}
		
		/// <summary>
		/// Single-id request, built the same way as `CancelQueueBattle`.
		/// </summary>
		public IEnumerator CancelWarQueueBattle(int queueId, Action<CancelWarQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (CancelWarQueueBattleLogic != null)
			{
				var __logicRunner = CancelWarQueueBattleLogic;
				var __logicRequest = new CancelWarQueueBattleRequest
				{
					QueueId = queueId,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				var enumerator = __logicRunner(__logicRequest);
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			return _api.CancelWarQueueBattle(queueId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Strife variant of the queue-cancel hook.
		/// </summary>
		public Func<CancelStrifeQueueBattleRequest, IEnumerator> CancelStrifeQueueBattleLogic { get; set; }

		public IEnumerator CancelStrifeQueueBattle(int queueId, Action<CancelStrifeQueueBattleResponse> success)
		{
			return CancelStrifeQueueBattle(queueId, success, null, null, null);
		}
		
		/// <summary>
		/// Single-id request; success is typed to `CancelStrifeQueueBattleResponse`.
		/// </summary>
		public IEnumerator CancelStrifeQueueBattle(int queueId, Action<CancelStrifeQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (CancelStrifeQueueBattleLogic != null)
			{
				var __logicRunner = CancelStrifeQueueBattleLogic;
				var __logicRequest = new CancelStrifeQueueBattleRequest
				{
					QueueId = queueId,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				var enumerator = __logicRunner(__logicRequest);
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			return _api.CancelStrifeQueueBattle(queueId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Hook for `TrainTroop`; the handler receives the card id and the count together.
		/// </summary>
		public Func<TrainTroopRequest, IEnumerator> TrainTroopLogic { get; set; }

		public IEnumerator TrainTroop(int cardId, int trainCount, Action<TrainTroopResponse> success)
		{
			return TrainTroop(cardId, trainCount, success, null, null, null);
		}
		
		/// <summary>
		/// `trainCount` is not range-checked here, so zero or negative counts reach the handler or
		/// `_api` unchanged.
		/// </summary>
		public IEnumerator TrainTroop(int cardId, int trainCount, Action<TrainTroopResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (TrainTroopLogic != null)
			{
				var __logicRunner = TrainTroopLogic;
				var __logicRequest = new TrainTroopRequest
				{
					CardId = cardId,
					TrainCount = trainCount,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				var enumerator = __logicRunner(__logicRequest);
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			return _api.TrainTroop(cardId, trainCount, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Hook for cancelling a training queue entry by its id.
		/// </summary>
		public Func<CancelTrainTroopRequest, IEnumerator> CancelTrainTroopLogic { get; set; }

		public IEnumerator CancelTrainTroop(int queueId, Action<CancelTrainTroopResponse> success)
		{
			return CancelTrainTroop(queueId, success, null, null, null);
		}
		
		/// <summary>
		/// Same single-id pattern as the battle-queue cancels, with its own request and response
		/// types.
		/// </summary>
		public IEnumerator CancelTrainTroop(int queueId, Action<CancelTrainTroopResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (CancelTrainTroopLogic != null)
			{
				var __logicRunner = CancelTrainTroopLogic;
				var __logicRequest = new CancelTrainTroopRequest
				{
					QueueId = queueId,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				var enumerator = __logicRunner(__logicRequest);
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			return _api.CancelTrainTroop(queueId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Hook for `GetCardCharacter`, whose inputs include a sequence of nullable card ids.
		/// </summary>
		public Func<GetCardCharacterRequest, IEnumerator> GetCardCharacterLogic { get; set; }

		public IEnumerator GetCardCharacter(IEnumerable<int?> cardId, int? deckType, Action<GetCardCharacterResponse> success)
		{
			return GetCardCharacter(cardId, deckType, success, null, null, null);
		}
		
		/// <summary>
		/// `cardId` is a sequence of `int?` and `deckType` is nullable; both are copied without
		/// filtering, so null elements or a null deck type reach the handler or `_api` intact.
		/// </summary>
		public IEnumerator GetCardCharacter(IEnumerable<int?> cardId, int? deckType, Action<GetCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (GetCardCharacterLogic != null)
			{
				var __logicRunner = GetCardCharacterLogic;
				var __logicRequest = new GetCardCharacterRequest
				{
					CardId = cardId,
					DeckType = deckType,
					Success = (x) => { success(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); },
					Error = error == null ? ErrorHandler : error,
				};
				var enumerator = __logicRunner(__logicRequest);
				return RunWithCancellationToken(enumerator, throwIfCancelRequested);
			}
			return _api.GetCardCharacter(cardId, deckType, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Hook for `SellCardCharacter`; unlike `GetCardCharacter`, its ids are non-nullable ints.
		/// </summary>
		public Func<SellCardCharacterRequest, IEnumerator> SellCardCharacterLogic { get; set; }

		/// <summary>
		/// Short overload that passes null error, cancellation and progress to the longer
		/// `SellCardCharacter` overload. The `cardId` sequence is handed on without being
		/// enumerated.
		/// </summary>
		public IEnumerator SellCardCharacter(IEnumerable<int> cardId, Action<SellCardCharacterResponse> success)
		{
			return SellCardCharacter(cardId, success, null, null, null);
		}
	}
}
