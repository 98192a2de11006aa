/*
 * Serves master-data, medal, present, war and strife calls by deciding, on each call, whether a
 * replaceable handler delegate or the wrapped _api object answers it. Each full overload first
 * checks its matching ...Logic property. When that property is set, the overload builds a request
 * object that carries the call's arguments and wrapped Success and Error callbacks, passes it to
 * the delegate, and gives the returned enumerator to RunWithCancellationToken together with the
 * caller's cancellation check. When the property is null, the call goes to _api with the same
 * arguments. On both paths, a null error handler is replaced by the shared ErrorHandler.
 */
using Solleren.TSS.RPC.Json;
using System;
using System.Collections;

namespace Solleren.TSS.RPC {
	public partial class APIDummyServer : APIInterface, IResponseRaiser {

		/// <summary>
		/// Routes the lineup master call in the same way as every full overload here.
		/// GetLineupMasterLogic is read each time this runs, so setting or clearing it between
		/// calls changes which path later calls take.
		/// </summary>
		public IEnumerator GetLineupMaster(Action<GetLineupMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			// The handler takes precedence over _api. The null check is the only thing that
			// selects the path.
			if (GetLineupMasterLogic != null) {
				// The request carries only the two callbacks, so the handler alone decides whether
				// and when Success or Error fires. reportProgress is not placed on the request;
				// only the _api path receives it. throwIfCancelRequested is passed to
				// RunWithCancellationToken rather than to the handler.
				return RunWithCancellationToken(GetLineupMasterLogic(new GetLineupMasterRequest() {
					Success = (x) => {
						// The caller's callback runs first. The response is then turned into text
						// with ToJson and parsed back by JsonMapper.ToObject, so RaiseResponded
						// receives a generic JSON value rather than the typed response. If success
						// throws, the notification is skipped. success is invoked without a null
						// check, so it must be non-null.
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			// On the fallback path, _api receives the caller's success delegate directly, without
			// the RaiseResponded wrapper used on the handler path. The error handler is resolved
			// the same way on both paths.
			return _api.GetLineupMaster(success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// GetUnitUnlockMasterLogic
		/// </summary>
		public Func<GetUnitUnlockMasterRequest, IEnumerator> GetUnitUnlockMasterLogic { get; set; }

		/// <summary>
		/// Passes null for error, throwIfCancelRequested and reportProgress. The full overload then
		/// swaps the null error for ErrorHandler.
		/// </summary>
		public IEnumerator GetUnitUnlockMaster(Action<GetUnitUnlockMasterResponse> success) { return GetUnitUnlockMaster(success, null, null, null); }

		/// <summary>
		/// The handler path and the _api path have the same shape as GetLineupMaster. A handler
		/// installed in GetUnitUnlockMasterLogic sees only the callbacks, because this call has no
		/// arguments.
		/// </summary>
		public IEnumerator GetUnitUnlockMaster(Action<GetUnitUnlockMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (GetUnitUnlockMasterLogic != null) {
				return RunWithCancellationToken(GetUnitUnlockMasterLogic(new GetUnitUnlockMasterRequest() {
					Success = (x) => {
						// Runs the caller's callback before the response is re-parsed and raised.
						// An exception from success stops the raise.
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			// Used only when GetUnitUnlockMasterLogic is null. reportProgress reaches only this
			// path.
			return _api.GetUnitUnlockMaster(success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// GetTowerMastersLogic
		/// </summary>
		public Func<GetTowerMastersRequest, IEnumerator> GetTowerMastersLogic { get; set; }

		/// <summary>
		/// Passes null for error, throwIfCancelRequested and reportProgress. Error handling falls
		/// back to ErrorHandler.
		/// </summary>
		public IEnumerator GetTowerMasters(Action<GetTowerMastersResponse> success) { return GetTowerMasters(success, null, null, null); }

		/// <summary>
		/// A handler in GetTowerMastersLogic replaces the _api call entirely. The response still
		/// reaches the caller and then RaiseResponded, in that order.
		/// </summary>
		public IEnumerator GetTowerMasters(Action<GetTowerMastersResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (GetTowerMastersLogic != null) {
				return RunWithCancellationToken(GetTowerMastersLogic(new GetTowerMastersRequest() {
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			// This is the fallback when no tower masters handler is installed.
			return _api.GetTowerMasters(success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// GetWarTacticsMasterLogic
		/// </summary>
		public Func<GetWarTacticsMasterRequest, IEnumerator> GetWarTacticsMasterLogic { get; set; }

		/// <summary>
		/// Passes null for error, throwIfCancelRequested and reportProgress.
		/// </summary>
		public IEnumerator GetWarTacticsMaster(Action<GetWarTacticsMasterResponse> success) { return GetWarTacticsMaster(success, null, null, null); }

		/// <summary>
		/// Takes the GetWarTacticsMasterLogic path when that property is set and otherwise calls
		/// _api. The only request contents are the Success and Error callbacks.
		/// </summary>
		public IEnumerator GetWarTacticsMaster(Action<GetWarTacticsMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (GetWarTacticsMasterLogic != null) {
				return RunWithCancellationToken(GetWarTacticsMasterLogic(new GetWarTacticsMasterRequest() {
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			return _api.GetWarTacticsMaster(success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// GetStrifeTacticsMasterLogic
		/// </summary>
		public Func<GetStrifeTacticsMasterRequest, IEnumerator> GetStrifeTacticsMasterLogic { get; set; }

		/// <summary>
		/// Passes null for error, throwIfCancelRequested and reportProgress to the full strife
		/// tactics overload.
		/// </summary>
		public IEnumerator GetStrifeTacticsMaster(Action<GetStrifeTacticsMasterResponse> success) { return GetStrifeTacticsMaster(success, null, null, null); }

		/// <summary>
		/// The strife tactics counterpart of GetWarTacticsMaster, with identical routing and
		/// callback wrapping.
		/// </summary>
		public IEnumerator GetStrifeTacticsMaster(Action<GetStrifeTacticsMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (GetStrifeTacticsMasterLogic != null) {
				return RunWithCancellationToken(GetStrifeTacticsMasterLogic(new GetStrifeTacticsMasterRequest() {
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			return _api.GetStrifeTacticsMaster(success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// GetWarTileDescriptionMasterLogic
		/// </summary>
		public Func<GetWarTileDescriptionMasterRequest, IEnumerator> GetWarTileDescriptionMasterLogic { get; set; }

		/// <summary>
		/// Passes null for error, throwIfCancelRequested and reportProgress.
		/// </summary>
		public IEnumerator GetWarTileDescriptionMaster(Action<GetWarTileDescriptionMasterResponse> success) { return GetWarTileDescriptionMaster(success, null, null, null); }

		/// <summary>
		/// Routes the war tile description call. Only the _api path receives reportProgress.
		/// </summary>
		public IEnumerator GetWarTileDescriptionMaster(Action<GetWarTileDescriptionMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (GetWarTileDescriptionMasterLogic != null) {
				return RunWithCancellationToken(GetWarTileDescriptionMasterLogic(new GetWarTileDescriptionMasterRequest() {
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			return _api.GetWarTileDescriptionMaster(success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// GetPanelQuestMasterLogic
		/// </summary>
		public Func<GetPanelQuestMasterRequest, IEnumerator> GetPanelQuestMasterLogic { get; set; }

		/// <summary>
		/// Passes null for error, throwIfCancelRequested and reportProgress.
		/// </summary>
		public IEnumerator GetPanelQuestMaster(Action<GetPanelQuestMasterResponse> success) { return GetPanelQuestMaster(success, null, null, null); }

		/// <summary>
		/// A handler in GetPanelQuestMasterLogic takes priority over _api. The request carries only
		/// callbacks.
		/// </summary>
		public IEnumerator GetPanelQuestMaster(Action<GetPanelQuestMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (GetPanelQuestMasterLogic != null) {
				return RunWithCancellationToken(GetPanelQuestMasterLogic(new GetPanelQuestMasterRequest() {
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			return _api.GetPanelQuestMaster(success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// GetMedalPrizeListLogic
		/// </summary>
		public Func<GetMedalPrizeListRequest, IEnumerator> GetMedalPrizeListLogic { get; set; }

		/// <summary>
		/// Passes null for error, throwIfCancelRequested and reportProgress.
		/// </summary>
		public IEnumerator GetMedalPrizeList(Action<GetMedalPrizeListResponse> success) { return GetMedalPrizeList(success, null, null, null); }

		/// <summary>
		/// Routes the medal prize list request the same way as the master-data calls above.
		/// </summary>
		public IEnumerator GetMedalPrizeList(Action<GetMedalPrizeListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (GetMedalPrizeListLogic != null) {
				return RunWithCancellationToken(GetMedalPrizeListLogic(new GetMedalPrizeListRequest() {
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			return _api.GetMedalPrizeList(success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// ExchangeMedalPrizeLogic
		/// </summary>
		public Func<ExchangeMedalPrizeRequest, IEnumerator> ExchangeMedalPrizeLogic { get; set; }

		/// <summary>
		/// Forwards prizeId unchanged and passes null for error, throwIfCancelRequested and
		/// reportProgress. prizeId is not range-checked here.
		/// </summary>
		public IEnumerator ExchangeMedalPrize(int prizeId, Action<ExchangeMedalPrizeResponse> success) { return ExchangeMedalPrize(prizeId, success, null, null, null); }

		/// <summary>
		/// The first call in this file with an argument. prizeId goes onto the request for a
		/// handler and into the _api call otherwise, so both paths see the same value.
		/// </summary>
		public IEnumerator ExchangeMedalPrize(int prizeId, Action<ExchangeMedalPrizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (ExchangeMedalPrizeLogic != null) {
				// PrizeId is set on the request, so a handler can react to which prize was asked
				// for. The handler is still responsible for invoking Success or Error.
				return RunWithCancellationToken(ExchangeMedalPrizeLogic(new ExchangeMedalPrizeRequest() {
					PrizeId = prizeId,
					Success = (x) => {
						// Only the response object is re-serialised for RaiseResponded. prizeId
						// itself is not included unless the response carries it.
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			// Same argument order as the public signature: prizeId first, then the callbacks,
			// cancellation check and progress reporter.
			return _api.ExchangeMedalPrize(prizeId, success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// GetPresentItemListLogic
		/// </summary>
		public Func<GetPresentItemListRequest, IEnumerator> GetPresentItemListLogic { get; set; }

		/// <summary>
		/// Passes null for error, throwIfCancelRequested and reportProgress.
		/// </summary>
		public IEnumerator GetPresentItemList(Action<GetPresentItemListResponse> success) { return GetPresentItemList(success, null, null, null); }

		/// <summary>
		/// Routes the present list request. The handler gets only callbacks, and _api also gets
		/// reportProgress.
		/// </summary>
		public IEnumerator GetPresentItemList(Action<GetPresentItemListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (GetPresentItemListLogic != null) {
				return RunWithCancellationToken(GetPresentItemListLogic(new GetPresentItemListRequest() {
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			return _api.GetPresentItemList(success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// ReceivePresentItemLogic
		/// </summary>
		public Func<ReceivePresentItemRequest, IEnumerator> ReceivePresentItemLogic { get; set; }

		/// <summary>
		/// Passes presentIds and isExcessResourceReceive through unchanged, with null for error,
		/// throwIfCancelRequested and reportProgress.
		/// </summary>
		public IEnumerator ReceivePresentItem(System.Collections.Generic.IEnumerable<int> presentIds, bool isExcessResourceReceive, Action<ReceivePresentItemResponse> success) { return ReceivePresentItem(presentIds, isExcessResourceReceive, success, null, null, null); }

		/// <summary>
		/// presentIds is not enumerated or copied here. The same sequence reference reaches
		/// whichever path answers, so a lazy sequence runs only when that consumer reads it.
		/// </summary>
		public IEnumerator ReceivePresentItem(System.Collections.Generic.IEnumerable<int> presentIds, bool isExcessResourceReceive, Action<ReceivePresentItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (ReceivePresentItemLogic != null) {
				// Both the id sequence and the flag are copied onto the request before the
				// callbacks, giving the handler everything the _api call would receive except
				// reportProgress.
				return RunWithCancellationToken(ReceivePresentItemLogic(new ReceivePresentItemRequest() {
					PresentIds = presentIds,
					IsExcessResourceReceive = isExcessResourceReceive,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			// Argument order matches the public signature, so presentIds and
			// isExcessResourceReceive reach _api in the same positions.
			return _api.ReceivePresentItem(presentIds, isExcessResourceReceive, success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// GetWarInfoLogic
		/// </summary>
		public Func<GetWarInfoRequest, IEnumerator> GetWarInfoLogic { get; set; }

		/// <summary>
		/// Passes null for error, throwIfCancelRequested and reportProgress.
		/// </summary>
		public IEnumerator GetWarInfo(Action<GetWarInfoResponse> success) { return GetWarInfo(success, null, null, null); }

		/// <summary>
		/// Routes the war info request using the common handler-or-_api pattern.
		/// </summary>
		public IEnumerator GetWarInfo(Action<GetWarInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (GetWarInfoLogic != null) {
				return RunWithCancellationToken(GetWarInfoLogic(new GetWarInfoRequest() {
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			return _api.GetWarInfo(success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// GetStrifeInfoLogic
		/// </summary>
		public Func<GetStrifeInfoRequest, IEnumerator> GetStrifeInfoLogic { get; set; }

		/// <summary>
		/// Passes null for error, throwIfCancelRequested and reportProgress.
		/// </summary>
		public IEnumerator GetStrifeInfo(Action<GetStrifeInfoResponse> success) { return GetStrifeInfo(success, null, null, null); }

		/// <summary>
		/// Routes the strife info request. A handler in GetStrifeInfoLogic answers instead of _api.
		/// </summary>
		public IEnumerator GetStrifeInfo(Action<GetStrifeInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (GetStrifeInfoLogic != null) {
				return RunWithCancellationToken(GetStrifeInfoLogic(new GetStrifeInfoRequest() {
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			return _api.GetStrifeInfo(success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// GetCurrentStrifeMatchInfoLogic
		/// </summary>
		public Func<GetCurrentStrifeMatchInfoRequest, IEnumerator> GetCurrentStrifeMatchInfoLogic { get; set; }

		/// <summary>
		/// Passes null for error, throwIfCancelRequested and reportProgress.
		/// </summary>
		public IEnumerator GetCurrentStrifeMatchInfo(Action<GetCurrentStrifeMatchInfoResponse> success) { return GetCurrentStrifeMatchInfo(success, null, null, null); }

		/// <summary>
		/// Routes the current strife match info request. The response is re-parsed and raised only
		/// on the handler path.
		/// </summary>
		public IEnumerator GetCurrentStrifeMatchInfo(Action<GetCurrentStrifeMatchInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (GetCurrentStrifeMatchInfoLogic != null) {
				return RunWithCancellationToken(GetCurrentStrifeMatchInfoLogic(new GetCurrentStrifeMatchInfoRequest() {
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			return _api.GetCurrentStrifeMatchInfo(success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// GetStrifeEntryTeamInfoLogic
		/// </summary>
		public Func<GetStrifeEntryTeamInfoRequest, IEnumerator> GetStrifeEntryTeamInfoLogic { get; set; }

		/// <summary>
		/// Forwards scheduleId and teamId in that order and passes null for error,
		/// throwIfCancelRequested and reportProgress.
		/// </summary>
		public IEnumerator GetStrifeEntryTeamInfo(int scheduleId, int teamId, Action<GetStrifeEntryTeamInfoResponse> success) { return GetStrifeEntryTeamInfo(scheduleId, teamId, success, null, null, null); }

		/// <summary>
		/// Both ids are placed on the request for a handler and passed to _api otherwise. Neither
		/// id is validated here, so zero or negative values pass through as given.
		/// </summary>
		public IEnumerator GetStrifeEntryTeamInfo(int scheduleId, int teamId, Action<GetStrifeEntryTeamInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (GetStrifeEntryTeamInfoLogic != null) {
				return RunWithCancellationToken(GetStrifeEntryTeamInfoLogic(new GetStrifeEntryTeamInfoRequest() {
					ScheduleId = scheduleId,
					TeamId = teamId,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			return _api.GetStrifeEntryTeamInfo(scheduleId, teamId, success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// GetStrifeEntryTeamInfoListLogic
		/// </summary>
		public Func<GetStrifeEntryTeamInfoListRequest, IEnumerator> GetStrifeEntryTeamInfoListLogic { get; set; }

		/// <summary>
		/// Forwards scheduleId and passes null for error, throwIfCancelRequested and
		/// reportProgress.
		/// </summary>
		public IEnumerator GetStrifeEntryTeamInfoList(int scheduleId, Action<GetStrifeEntryTeamInfoListResponse> success) { return GetStrifeEntryTeamInfoList(scheduleId, success, null, null, null); }

		/// <summary>
		/// The list variant of GetStrifeEntryTeamInfo. It carries only scheduleId, with no teamId.
		/// </summary>
		public IEnumerator GetStrifeEntryTeamInfoList(int scheduleId, Action<GetStrifeEntryTeamInfoListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (GetStrifeEntryTeamInfoListLogic != null) {
				return RunWithCancellationToken(GetStrifeEntryTeamInfoListLogic(new GetStrifeEntryTeamInfoListRequest() {
					ScheduleId = scheduleId,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			return _api.GetStrifeEntryTeamInfoList(scheduleId, success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// RegisterStrifeLogic
		/// </summary>
		public Func<RegisterStrifeRequest, IEnumerator> RegisterStrifeLogic { get; set; }

		/// <summary>
		/// Forwards warMatchId and passes null for error, throwIfCancelRequested and
		/// reportProgress.
		/// </summary>
		public IEnumerator RegisterStrife(int warMatchId, Action<RegisterStrifeResponse> success) { return RegisterStrife(warMatchId, success, null, null, null); }

		/// <summary>
		/// warMatchId is the only argument a RegisterStrifeLogic handler receives besides the
		/// callbacks.
		/// </summary>
		public IEnumerator RegisterStrife(int warMatchId, Action<RegisterStrifeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (RegisterStrifeLogic != null) {
				return RunWithCancellationToken(RegisterStrifeLogic(new RegisterStrifeRequest() {
					WarMatchId = warMatchId,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			return _api.RegisterStrife(warMatchId, success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// CreateStrifeTeamLogic
		/// </summary>
		public Func<CreateStrifeTeamRequest, IEnumerator> CreateStrifeTeamLogic { get; set; }

		/// <summary>
		/// Forwards scheduleId and teamName and passes null for error, throwIfCancelRequested and
		/// reportProgress.
		/// </summary>
		public IEnumerator CreateStrifeTeam(int scheduleId, string teamName, Action<CreateStrifeTeamResponse> success) { return CreateStrifeTeam(scheduleId, teamName, success, null, null, null); }

		/// <summary>
		/// teamName is passed as given, with no null, empty or length check here. The handler or
		/// _api sees exactly the string the caller supplied.
		/// </summary>
		public IEnumerator CreateStrifeTeam(int scheduleId, string teamName, Action<CreateStrifeTeamResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (CreateStrifeTeamLogic != null) {
				return RunWithCancellationToken(CreateStrifeTeamLogic(new CreateStrifeTeamRequest() {
					ScheduleId = scheduleId,
					TeamName = teamName,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			return _api.CreateStrifeTeam(scheduleId, teamName, success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// RegisterStrifeTeamLogic
		/// </summary>
		public Func<RegisterStrifeTeamRequest, IEnumerator> RegisterStrifeTeamLogic { get; set; }

		/// <summary>
		/// Forwards scheduleId and teamId and passes null for error, throwIfCancelRequested and
		/// reportProgress.
		/// </summary>
		public IEnumerator RegisterStrifeTeam(int scheduleId, int teamId, Action<RegisterStrifeTeamResponse> success) { return RegisterStrifeTeam(scheduleId, teamId, success, null, null, null); }

		/// <summary>
		/// Shares its argument pair with GetStrifeEntryTeamInfo but routes through
		/// RegisterStrifeTeamLogic and the _api registration call.
		/// </summary>
		public IEnumerator RegisterStrifeTeam(int scheduleId, int teamId, Action<RegisterStrifeTeamResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			if (RegisterStrifeTeamLogic != null) {
				return RunWithCancellationToken(RegisterStrifeTeamLogic(new RegisterStrifeTeamRequest() {
					ScheduleId = scheduleId,
					TeamId = teamId,
					Success = (x) => {
						success(x);
						((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
					},
					Error = (error != null ? error : ErrorHandler)
				}), throwIfCancelRequested);
			}
			return _api.RegisterStrifeTeam(scheduleId, teamId, success, (error != null ? error : ErrorHandler), throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// DissolveStrifeLogic
		/// </summary>
		public Func<DissolveStrifeRequest, IEnumerator> DissolveStrifeLogic { get; set; }

		/// <summary>
		/// Passes null for error, throwIfCancelRequested and reportProgress to the four-parameter
		/// DissolveStrife overload. That overload decides between DissolveStrifeLogic and _api.
		/// </summary>
		public IEnumerator DissolveStrife(Action<DissolveStrifeResponse> success) { return DissolveStrife(success, null, null, null); }
	}
}
