/*
 * Routes each tower, duel and area dungeon call either to a replaceable coroutine or to the real
 * `_api`. Every endpoint has a `...Logic` delegate property, a short overload and a full overload.
 * When the delegate is set, the full overload packs its arguments into the matching request object
 * and runs the delegate's coroutine through `RunWithCancellationToken` with the cancel callback.
 * The request's `Success` is wrapped so each response also goes to `RaiseResponded` as JSON data.
 * When the delegate is null, the arguments go straight to `_api`, and a null error handler becomes
 * `ErrorHandler` on both paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using Solleren.TSS.Network;
namespace Solleren.TSS.RPC {
	public partial class APIDummyServer: APIInterface, IResponseRaiser
	{
			/// <summary>
			/// Short form: passes null for error, cancel check and progress, so the full overload
			/// uses `ErrorHandler` and runs with no progress reporting.
			/// </summary>
			public IEnumerator HuntAreaDungeon(
				int dungeonId,
				int floorNumber,
				IEnumerable<int> routeAreaIdList,
				int unitId,
				Action<HuntAreaDungeonResponse> success){
				return HuntAreaDungeon(
					dungeonId,
					floorNumber,
					routeAreaIdList,
					unitId,
					success,
					null,
					null,
					null
				);
			}
			/// <summary>
			/// Picks the path at call time: the scripted `HuntAreaDungeonLogic` when it is set,
			/// otherwise the forwarded `_api` call. Either way the caller gets an `IEnumerator` and
			/// must iterate it for the call to proceed.
			/// </summary>
			public IEnumerator HuntAreaDungeon(
				int dungeonId,
				int floorNumber,
				IEnumerable<int> routeAreaIdList,
				int unitId,
				Action<HuntAreaDungeonResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				// The property is read once, when the method is called. Setting or clearing it
				// later does not change an enumerator that was already returned.
				if(HuntAreaDungeonLogic != null){
					// The delegate is invoked immediately with a fresh request carrying the four
					// arguments. `reportProgress` is not put on the request, so progress is only
					// available on the `_api` path.
					return RunWithCancellationToken(HuntAreaDungeonLogic(new HuntAreaDungeonRequest(){
							DungeonId = dungeonId,
							FloorNumber = floorNumber,
							RouteAreaIdList = routeAreaIdList,
							UnitId = unitId,
						Success = (x => {
							// Runs the caller's callback before the responded event. If `success`
							// throws, `RaiseResponded` is skipped. If `success` is null, this line
							// throws a `NullReferenceException` when the delegate reports success.
							success(x);
							// Converts the response with `ToJson` and then `ToJsonData`, so
							// responded listeners receive JSON data rather than the typed response
							// object.
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					// The real call gets the caller's `success` unwrapped, so this method itself
					// raises no responded event on this path. The `ErrorHandler` fallback matches
					// the scripted path.
					return _api.HuntAreaDungeon(
						dungeonId,
						floorNumber,
						routeAreaIdList,
						unitId,
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for cancelling a queue. Example: with this set,
			/// `CancelQueueAreaDungeon(42, cb)` reaches the full overload with three nulls and
			/// builds a request with `QueueId` 42 and `Error` set to `ErrorHandler`.
			/// </summary>
			public Func<CancelQueueAreaDungeonRequest, IEnumerator> CancelQueueAreaDungeonLogic {get;set;}
			/// <summary>
			/// Short form; `error`, `throwIfCancelRequested` and `reportProgress` all become null.
			/// </summary>
			public IEnumerator CancelQueueAreaDungeon(
				int queueId,
				Action<CancelQueueAreaDungeonResponse> success){
				return CancelQueueAreaDungeon(
					queueId,
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator CancelQueueAreaDungeon(
				int queueId,
				Action<CancelQueueAreaDungeonResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				// A non-null delegate takes over completely, and `_api` is not touched for this
				// call.
				if(CancelQueueAreaDungeonLogic != null){
					return RunWithCancellationToken(CancelQueueAreaDungeonLogic(new CancelQueueAreaDungeonRequest(){
							QueueId = queueId,
						Success = (x => {
							// Caller first, then the JSON copy goes to responded listeners.
							success(x);
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					// Fallback path: all five arguments are forwarded in their declared order.
					return _api.CancelQueueAreaDungeon(
						queueId,
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for dungeon reports. It receives a request holding only
			/// `DungeonId` plus the two callbacks.
			/// </summary>
			public Func<GetAreaDungeonReportsRequest, IEnumerator> GetAreaDungeonReportsLogic {get;set;}
			public IEnumerator GetAreaDungeonReports(
				int dungeonId,
				Action<GetAreaDungeonReportsResponse> success){
				return GetAreaDungeonReports(
					dungeonId,
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator GetAreaDungeonReports(
				int dungeonId,
				Action<GetAreaDungeonReportsResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				// Same switch as the other endpoints, made for each call.
				if(GetAreaDungeonReportsLogic != null){
					return RunWithCancellationToken(GetAreaDungeonReportsLogic(new GetAreaDungeonReportsRequest(){
							DungeonId = dungeonId,
						Success = (x => {
							success(x);
							// A response from the delegate reaches both the caller and any
							// responded listeners, in that order.
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					// The `dungeonId` is passed through unchanged; no range check happens here.
					return _api.GetAreaDungeonReports(
						dungeonId,
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for reducing hunt time, keyed only by `QueueId`.
			/// </summary>
			public Func<ReduceTimeAreaDungeonHuntRequest, IEnumerator> ReduceTimeAreaDungeonHuntLogic {get;set;}
			public IEnumerator ReduceTimeAreaDungeonHunt(
				int queueId,
				Action<ReduceTimeAreaDungeonHuntResponse> success){
				return ReduceTimeAreaDungeonHunt(
					queueId,
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator ReduceTimeAreaDungeonHunt(
				int queueId,
				Action<ReduceTimeAreaDungeonHuntResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				// When set, the request carries `QueueId` and the wrapped callbacks.
				if(ReduceTimeAreaDungeonHuntLogic != null){
					return RunWithCancellationToken(ReduceTimeAreaDungeonHuntLogic(new ReduceTimeAreaDungeonHuntRequest(){
							QueueId = queueId,
						Success = (x => {
							success(x);
							// Skipped if the caller's `success` throws first.
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					return _api.ReduceTimeAreaDungeonHunt(
						queueId,
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for fetching duel state. `GetDuelRequest` carries only
			/// callbacks, since the call has no arguments.
			/// </summary>
			public Func<GetDuelRequest, IEnumerator> GetDuelLogic {get;set;}
			public IEnumerator GetDuel(
				Action<GetDuelResponse> success){
				// Only the success callback is supplied; the remaining three slots are null.
				return GetDuel(
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator GetDuel(
				Action<GetDuelResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				// Same switch; the empty request still gets `Success` and `Error` set.
				if(GetDuelLogic != null){
					return RunWithCancellationToken(GetDuelLogic(new GetDuelRequest(){
						Success = (x => {
							success(x);
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					return _api.GetDuel(
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for tower info; the request holds only `Success` and `Error`.
			/// </summary>
			public Func<GetTowerInfoRequest, IEnumerator> GetTowerInfoLogic {get;set;}
			public IEnumerator GetTowerInfo(
				Action<GetTowerInfoResponse> success){
				return GetTowerInfo(
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator GetTowerInfo(
				Action<GetTowerInfoResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				// Decides between the scripted coroutine and `_api`, as in the other endpoints.
				if(GetTowerInfoLogic != null){
					return RunWithCancellationToken(GetTowerInfoLogic(new GetTowerInfoRequest(){
						Success = (x => {
							success(x);
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					return _api.GetTowerInfo(
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for the tower unit query, also argument-free.
			/// </summary>
			public Func<GetTowerUnitRequest, IEnumerator> GetTowerUnitLogic {get;set;}
			public IEnumerator GetTowerUnit(
				Action<GetTowerUnitResponse> success){
				return GetTowerUnit(
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator GetTowerUnit(
				Action<GetTowerUnitResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				// A null delegate sends the call to `_api.GetTowerUnit` with the `ErrorHandler`
				// fallback.
				if(GetTowerUnitLogic != null){
					return RunWithCancellationToken(GetTowerUnitLogic(new GetTowerUnitRequest(){
						Success = (x => {
							success(x);
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					return _api.GetTowerUnit(
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for tower card characters of one floor; the request holds
			/// `FloorId`.
			/// </summary>
			public Func<GetTowerCardCharacterRequest, IEnumerator> GetTowerCardCharacterLogic {get;set;}
			public IEnumerator GetTowerCardCharacter(
				int floorId,
				Action<GetTowerCardCharacterResponse> success){
				return GetTowerCardCharacter(
					floorId,
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator GetTowerCardCharacter(
				int floorId,
				Action<GetTowerCardCharacterResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				// `floorId` is copied into the request as given; zero or negative values are not
				// checked here.
				if(GetTowerCardCharacterLogic != null){
					return RunWithCancellationToken(GetTowerCardCharacterLogic(new GetTowerCardCharacterRequest(){
							FloorId = floorId,
						Success = (x => {
							success(x);
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					return _api.GetTowerCardCharacter(
						floorId,
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for assigning cards on a floor. `CardId` is a sequence of
			/// nullable ints, and nulls inside it are kept as they are.
			/// </summary>
			public Func<SetTowerUnitCardCharacterRequest, IEnumerator> SetTowerUnitCardCharacterLogic {get;set;}
			public IEnumerator SetTowerUnitCardCharacter(
				int floorId,
				IEnumerable<int?> cardId,
				Action<SetTowerUnitCardCharacterResponse> success){
				// Forwards `floorId` and the `cardId` sequence untouched.
				return SetTowerUnitCardCharacter(
					floorId,
					cardId,
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator SetTowerUnitCardCharacter(
				int floorId,
				IEnumerable<int?> cardId,
				Action<SetTowerUnitCardCharacterResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				if(SetTowerUnitCardCharacterLogic != null){
					// The same `IEnumerable` instance is stored on the request and not copied. If
					// the caller passes a lazy sequence, it is only evaluated when the delegate
					// enumerates it.
					return RunWithCancellationToken(SetTowerUnitCardCharacterLogic(new SetTowerUnitCardCharacterRequest(){
							FloorId = floorId,
							CardId = cardId,
						Success = (x => {
							success(x);
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					// Passes the same sequence reference to `_api`.
					return _api.SetTowerUnitCardCharacter(
						floorId,
						cardId,
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for a tower challenge. The request holds `FloorId` and `Stamina`
			/// exactly as given.
			/// </summary>
			public Func<ChallengeTowerRequest, IEnumerator> ChallengeTowerLogic {get;set;}
			public IEnumerator ChallengeTower(
				int floorId,
				int stamina,
				Action<ChallengeTowerResponse> success){
				return ChallengeTower(
					floorId,
					stamina,
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator ChallengeTower(
				int floorId,
				int stamina,
				Action<ChallengeTowerResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				if(ChallengeTowerLogic != null){
					// Both ints are stored without validation.
					return RunWithCancellationToken(ChallengeTowerLogic(new ChallengeTowerRequest(){
							FloorId = floorId,
							Stamina = stamina,
						Success = (x => {
							success(x);
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					return _api.ChallengeTower(
						floorId,
						stamina,
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for stamina recovery; the request holds the `UseCp` flag.
			/// </summary>
			public Func<RecoveryTowerStaminaRequest, IEnumerator> RecoveryTowerStaminaLogic {get;set;}
			public IEnumerator RecoveryTowerStamina(
				bool useCp,
				Action<RecoveryTowerStaminaResponse> success){
				return RecoveryTowerStamina(
					useCp,
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator RecoveryTowerStamina(
				bool useCp,
				Action<RecoveryTowerStaminaResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				// Both values of `useCp` take the same path; only the delegate check chooses the
				// route.
				if(RecoveryTowerStaminaLogic != null){
					return RunWithCancellationToken(RecoveryTowerStaminaLogic(new RecoveryTowerStaminaRequest(){
							UseCp = useCp,
						Success = (x => {
							success(x);
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					return _api.RecoveryTowerStamina(
						useCp,
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for one tower battle report, looked up by `ReportId`.
			/// </summary>
			public Func<GetTowerBattleReportRequest, IEnumerator> GetTowerBattleReportLogic {get;set;}
			public IEnumerator GetTowerBattleReport(
				int reportId,
				Action<GetTowerBattleReportResponse> success){
				return GetTowerBattleReport(
					reportId,
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator GetTowerBattleReport(
				int reportId,
				Action<GetTowerBattleReportResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				if(GetTowerBattleReportLogic != null){
					// The request carries only `ReportId` and the wrapped callbacks.
					return RunWithCancellationToken(GetTowerBattleReportLogic(new GetTowerBattleReportRequest(){
							ReportId = reportId,
						Success = (x => {
							success(x);
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					return _api.GetTowerBattleReport(
						reportId,
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for duel card characters; `IsChainDuel` is passed through for
			/// the delegate to use.
			/// </summary>
			public Func<GetDuelCardCharacterRequest, IEnumerator> GetDuelCardCharacterLogic {get;set;}
			public IEnumerator GetDuelCardCharacter(
				bool isChainDuel,
				Action<GetDuelCardCharacterResponse> success){
				return GetDuelCardCharacter(
					isChainDuel,
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator GetDuelCardCharacter(
				bool isChainDuel,
				Action<GetDuelCardCharacterResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				// Same switch as the other endpoints.
				if(GetDuelCardCharacterLogic != null){
					return RunWithCancellationToken(GetDuelCardCharacterLogic(new GetDuelCardCharacterRequest(){
							IsChainDuel = isChainDuel,
						Success = (x => {
							success(x);
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					return _api.GetDuelCardCharacter(
						isChainDuel,
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for registering a single duel deck. The `DuelDeck` reference is
			/// stored on the request as passed.
			/// </summary>
			public Func<RegisterDuelRequest, IEnumerator> RegisterDuelLogic {get;set;}
			public IEnumerator RegisterDuel(
				DuelDeck deck,
				Action<RegisterDuelResponse> success){
				return RegisterDuel(
					deck,
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator RegisterDuel(
				DuelDeck deck,
				Action<RegisterDuelResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				if(RegisterDuelLogic != null){
					// Only the deck and the callbacks go into the request.
					return RunWithCancellationToken(RegisterDuelLogic(new RegisterDuelRequest(){
							Deck = deck,
						Success = (x => {
							success(x);
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					return _api.RegisterDuel(
						deck,
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for leaving a duel; the request carries only callbacks.
			/// </summary>
			public Func<DissolveDuelRequest, IEnumerator> DissolveDuelLogic {get;set;}
			public IEnumerator DissolveDuel(
				Action<DissolveDuelResponse> success){
				return DissolveDuel(
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator DissolveDuel(
				Action<DissolveDuelResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				if(DissolveDuelLogic != null){
					// On the scripted path the delegate decides whether `Success` or `Error` is
					// called.
					return RunWithCancellationToken(DissolveDuelLogic(new DissolveDuelRequest(){
						Success = (x => {
							success(x);
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					return _api.DissolveDuel(
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for chain duel registration. It takes a sequence of decks rather
			/// than the single deck `RegisterDuel` takes.
			/// </summary>
			public Func<RegisterChainDuelRequest, IEnumerator> RegisterChainDuelLogic {get;set;}
			public IEnumerator RegisterChainDuel(
				IEnumerable<DuelDeck> deck,
				Action<RegisterChainDuelResponse> success){
				return RegisterChainDuel(
					deck,
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator RegisterChainDuel(
				IEnumerable<DuelDeck> deck,
				Action<RegisterChainDuelResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				if(RegisterChainDuelLogic != null){
					// The deck sequence reference is stored without copying or counting.
					return RunWithCancellationToken(RegisterChainDuelLogic(new RegisterChainDuelRequest(){
							Deck = deck,
						Success = (x => {
							success(x);
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					return _api.RegisterChainDuel(
						deck,
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for leaving a chain duel; no arguments besides the callbacks.
			/// </summary>
			public Func<DissolveChainDuelRequest, IEnumerator> DissolveChainDuelLogic {get;set;}
			public IEnumerator DissolveChainDuel(
				Action<DissolveChainDuelResponse> success){
				return DissolveChainDuel(
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator DissolveChainDuel(
				Action<DissolveChainDuelResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				// A non-null delegate is used instead of `_api.DissolveChainDuel`.
				if(DissolveChainDuelLogic != null){
					return RunWithCancellationToken(DissolveChainDuelLogic(new DissolveChainDuelRequest(){
						Success = (x => {
							success(x);
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					return _api.DissolveChainDuel(
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for claiming rewards. `DuelId` is a sequence, so one call can
			/// name several duels, or none if it is empty.
			/// </summary>
			public Func<AcquireRewardRequest, IEnumerator> AcquireRewardLogic {get;set;}
			public IEnumerator AcquireReward(
				IEnumerable<int> duelId,
				Action<AcquireRewardResponse> success){
				return AcquireReward(
					duelId,
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator AcquireReward(
				IEnumerable<int> duelId,
				Action<AcquireRewardResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				if(AcquireRewardLogic != null){
					// The id sequence is handed over as is; duplicates or an empty sequence are
					// not filtered here.
					return RunWithCancellationToken(AcquireRewardLogic(new AcquireRewardRequest(){
							DuelId = duelId,
						Success = (x => {
							success(x);
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					return _api.AcquireReward(
						duelId,
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}

			/// <summary>
			/// Replaceable handler for league duel member order info; the request carries only
			/// callbacks.
			/// </summary>
			public Func<GetLeagueDuelMemberOrderInfoRequest, IEnumerator> GetLeagueDuelMemberOrderInfoLogic {get;set;}
			public IEnumerator GetLeagueDuelMemberOrderInfo(
				Action<GetLeagueDuelMemberOrderInfoResponse> success){
				return GetLeagueDuelMemberOrderInfo(
					success,
					null,
					null,
					null
				);
			}
			public IEnumerator GetLeagueDuelMemberOrderInfo(
				Action<GetLeagueDuelMemberOrderInfoResponse> success,
				RpcoderErrorHandler error,
				Action throwIfCancelRequested,
				Action<float> reportProgress){
				// As with every endpoint here, the delegate is checked and invoked at call time.
				// `reportProgress` is used only on the `_api` path below.
				if(GetLeagueDuelMemberOrderInfoLogic != null){
					return RunWithCancellationToken(GetLeagueDuelMemberOrderInfoLogic(new GetLeagueDuelMemberOrderInfoRequest(){
						Success = (x => {
							success(x);
							RaiseResponded(x.ToJson().ToJsonData());
						}),
						Error = error ?? ErrorHandler,
					}), throwIfCancelRequested);
				}
				else {
					// Fallback path; responded events come only from the wrapped callback on the
					// scripted path above.
					return _api.GetLeagueDuelMemberOrderInfo(
						success,
						error ?? ErrorHandler,
						throwIfCancelRequested,
						reportProgress
					);
				}
			}
	}
}
