/*
 * Routes each territory and dungeon call of APIDummyServer either to a replaceable stub or to the
 * wrapped _api. Each call has a ...Logic delegate property. When the delegate is null, the call
 * goes straight to _api with the same arguments, and a null error handler is replaced by
 * ErrorHandler. When it is set, the arguments are packed into a matching request object, the stub
 * builds a routine from that request, and RunWithCancellationToken wraps the routine. The
 * request's Success callback runs the caller's callback first and then raises Responded with the
 * response in JSON form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    public partial class APIDummyServer : APIInterface, IResponseRaiser {
        /// <summary>
        /// Full form of the call. A null error falls back to ErrorHandler. throwIfCancelRequested
        /// reaches both paths, but reportProgress reaches only _api, because the request object
        /// carries no progress callback.
        /// </summary>
        public IEnumerator TerritoryToVillage(int villageId, Action<TerritoryToVillageResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // The delegate is read once, here. Assigning TerritoryToVillageLogic afterwards does
            // not change an enumerator this call has already returned.
            if (TerritoryToVillageLogic != null) {
                var req = new TerritoryToVillageRequest();
                req.VillageId = villageId;
                // The caller's success runs before Responded is raised. If success is null or
                // throws, the exception leaves the stub's call to req.Success, and Responded is
                // not raised for that response.
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                // The fallback is resolved before the stub runs, so the stub gets the caller's
                // handler if there is one and ErrorHandler otherwise.
                req.Error = error ?? ErrorHandler;
                // The Func is invoked right away. If the stub is an iterator method, its body
                // waits for the first MoveNext; otherwise any code before its return runs during
                // this call.
                var routine = TerritoryToVillageLogic(req);	
                // The stub's routine is paired with the caller's cancellation check. From a short
                // overload that check is null.
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path: the arguments pass through in the same order, and only a null
                // error handler is substituted.
                return _api.TerritoryToVillage(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for WarTerritoryToVillage; null means forward to _api. The returned
        /// IEnumerator carries no value, so the stub can report results only through req.Success or
        /// req.Error.
        /// </summary>
        public Func<WarTerritoryToVillageRequest, IEnumerator> WarTerritoryToVillageLogic { get; set; }

        /// <summary>
        /// Short form with null error, cancellation check and progress reporter. ErrorHandler is
        /// therefore the error handler, and no progress callback is supplied.
        /// </summary>
        public IEnumerator WarTerritoryToVillage(int villageId, Action<WarTerritoryToVillageResponse> success) {
            return this.WarTerritoryToVillage(villageId, success, null, null, null);
        }

        /// <summary>
        /// Same branching as TerritoryToVillage, with WarTerritoryToVillageLogic as the switch and
        /// WarTerritoryToVillageRequest as the carrier.
        /// </summary>
        public IEnumerator WarTerritoryToVillage(int villageId, Action<WarTerritoryToVillageResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (WarTerritoryToVillageLogic != null) {
                var req = new WarTerritoryToVillageRequest();
                req.VillageId = villageId;
                // Example: when a stub calls req.Success(r), success(r) runs, then r is serialized
                // with ToJson and the text is parsed by JsonMapper.ToObject. Responded listeners
                // therefore see JSON data, not the typed response.
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                // Without this fallback a stub could be handed a null handler whenever a short
                // overload is used.
                req.Error = error ?? ErrorHandler;
                var routine = WarTerritoryToVillageLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // The forwarding path passes reportProgress on, unlike the stub path.
                return _api.WarTerritoryToVillage(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for LevelUpTerritory; it receives a request holding only VillageId plus the
        /// two callbacks.
        /// </summary>
        public Func<LevelUpTerritoryRequest, IEnumerator> LevelUpTerritoryLogic { get; set; }

        /// <summary>
        /// Delegates to the full overload with nulls, so ErrorHandler handles failures from this
        /// form.
        /// </summary>
        public IEnumerator LevelUpTerritory(int villageId, Action<LevelUpTerritoryResponse> success) {
            return this.LevelUpTerritory(villageId, success, null, null, null);
        }

        /// <summary>
        /// Chooses the stub or _api at call time by whether LevelUpTerritoryLogic is null.
        /// </summary>
        public IEnumerator LevelUpTerritory(int villageId, Action<LevelUpTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (LevelUpTerritoryLogic != null) {
                var req = new LevelUpTerritoryRequest();
                // The village id is copied into the request before the callbacks are attached. A
                // stub can read it as soon as it is invoked.
                req.VillageId = villageId;
                // Wrapping success lets every stubbed response also reach Responded listeners,
                // just as the other calls here do.
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                // The request object is owned by this single call; each invocation builds a fresh
                // one.
                var routine = LevelUpTerritoryLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // With no stub installed, _api does the real work and this class only substitutes
                // the error handler.
                return _api.LevelUpTerritory(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for RemoveTerritory; null forwards to _api.
        /// </summary>
        public Func<RemoveTerritoryRequest, IEnumerator> RemoveTerritoryLogic { get; set; }

        /// <summary>
        /// Short form: all optional arguments are null.
        /// </summary>
        public IEnumerator RemoveTerritory(int villageId, Action<RemoveTerritoryResponse> success) {
            return this.RemoveTerritory(villageId, success, null, null, null);
        }

        /// <summary>
        /// Same pattern, keyed on RemoveTerritoryLogic.
        /// </summary>
        public IEnumerator RemoveTerritory(int villageId, Action<RemoveTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (RemoveTerritoryLogic != null) {
                var req = new RemoveTerritoryRequest();
                req.VillageId = villageId;
                // Responded is raised only after success returns normally.
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                // The stub decides when and whether req.Success or req.Error fires; this method
                // only wires them.
                var routine = RemoveTerritoryLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path with the error fallback applied.
                return _api.RemoveTerritory(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for VillageToTerritory, the counterpart call to TerritoryToVillage.
        /// </summary>
        public Func<VillageToTerritoryRequest, IEnumerator> VillageToTerritoryLogic { get; set; }

        /// <summary>
        /// Short form passing nulls for error, cancellation and progress.
        /// </summary>
        public IEnumerator VillageToTerritory(int villageId, Action<VillageToTerritoryResponse> success) {
            return this.VillageToTerritory(villageId, success, null, null, null);
        }

        /// <summary>
        /// Same branching, keyed on VillageToTerritoryLogic.
        /// </summary>
        public IEnumerator VillageToTerritory(int villageId, Action<VillageToTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (VillageToTerritoryLogic != null) {
                var req = new VillageToTerritoryRequest();
                req.VillageId = villageId;
                // Caller callback first, JSON notification second.
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                // The stub routine is created here, and the cancellation wrapper is applied on the
                // next line.
                var routine = VillageToTerritoryLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path; reportProgress is used only here.
                return _api.VillageToTerritory(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for WarVillageToTerritory; null forwards to _api.
        /// </summary>
        public Func<WarVillageToTerritoryRequest, IEnumerator> WarVillageToTerritoryLogic { get; set; }

        /// <summary>
        /// Short form; ErrorHandler covers failures.
        /// </summary>
        public IEnumerator WarVillageToTerritory(int villageId, Action<WarVillageToTerritoryResponse> success) {
            return this.WarVillageToTerritory(villageId, success, null, null, null);
        }

        /// <summary>
        /// Same branching, keyed on WarVillageToTerritoryLogic.
        /// </summary>
        public IEnumerator WarVillageToTerritory(int villageId, Action<WarVillageToTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (WarVillageToTerritoryLogic != null) {
                var req = new WarVillageToTerritoryRequest();
                req.VillageId = villageId;
                // Listeners to Responded get the JSON form of WarVillageToTerritoryResponse after
                // the caller's callback.
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                var routine = WarVillageToTerritoryLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path.
                return _api.WarVillageToTerritory(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for CancelQueueTerritory; its request carries VillageId, not a queue id.
        /// </summary>
        public Func<CancelQueueTerritoryRequest, IEnumerator> CancelQueueTerritoryLogic { get; set; }

        /// <summary>
        /// Short form.
        /// </summary>
        public IEnumerator CancelQueueTerritory(int villageId, Action<CancelQueueTerritoryResponse> success) {
            return this.CancelQueueTerritory(villageId, success, null, null, null);
        }

        /// <summary>
        /// Same branching, keyed on CancelQueueTerritoryLogic.
        /// </summary>
        public IEnumerator CancelQueueTerritory(int villageId, Action<CancelQueueTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (CancelQueueTerritoryLogic != null) {
                var req = new CancelQueueTerritoryRequest();
                // The territory queue is addressed by village id here, unlike CancelQueueDungeon,
                // which takes a queue id.
                req.VillageId = villageId;
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                var routine = CancelQueueTerritoryLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path.
                return _api.CancelQueueTerritory(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for CancelWarQueueTerritory.
        /// </summary>
        public Func<CancelWarQueueTerritoryRequest, IEnumerator> CancelWarQueueTerritoryLogic { get; set; }

        /// <summary>
        /// Short form.
        /// </summary>
        public IEnumerator CancelWarQueueTerritory(int villageId, Action<CancelWarQueueTerritoryResponse> success) {
            return this.CancelWarQueueTerritory(villageId, success, null, null, null);
        }

        /// <summary>
        /// Same branching, keyed on CancelWarQueueTerritoryLogic, with VillageId as the only
        /// argument.
        /// </summary>
        public IEnumerator CancelWarQueueTerritory(int villageId, Action<CancelWarQueueTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (CancelWarQueueTerritoryLogic != null) {
                var req = new CancelWarQueueTerritoryRequest();
                req.VillageId = villageId;
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                var routine = CancelWarQueueTerritoryLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path.
                return _api.CancelWarQueueTerritory(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for GetDungeon. Its request has no data fields, only Success and Error.
        /// </summary>
        public Func<GetDungeonRequest, IEnumerator> GetDungeonLogic { get; set; }

        /// <summary>
        /// Short form with only a success callback; four arguments in total reach the full
        /// overload.
        /// </summary>
        public IEnumerator GetDungeon(Action<GetDungeonResponse> success) {
            return this.GetDungeon(success, null, null, null);
        }

        /// <summary>
        /// Takes no id, so the request needs no fields set before the callbacks.
        /// </summary>
        public IEnumerator GetDungeon(Action<GetDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (GetDungeonLogic != null) {
                var req = new GetDungeonRequest();
                // Success wrapper as elsewhere: caller first, then Responded with the JSON form.
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                var routine = GetDungeonLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path; _api receives only the callbacks.
                return _api.GetDungeon(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for GetDungeonSkillInfo, keyed by dungeon id.
        /// </summary>
        public Func<GetDungeonSkillInfoRequest, IEnumerator> GetDungeonSkillInfoLogic { get; set; }

        /// <summary>
        /// Short form.
        /// </summary>
        public IEnumerator GetDungeonSkillInfo(int dungeonId, Action<GetDungeonSkillInfoResponse> success) {
            return this.GetDungeonSkillInfo(dungeonId, success, null, null, null);
        }

        /// <summary>
        /// Same branching, keyed on GetDungeonSkillInfoLogic.
        /// </summary>
        public IEnumerator GetDungeonSkillInfo(int dungeonId, Action<GetDungeonSkillInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (GetDungeonSkillInfoLogic != null) {
                var req = new GetDungeonSkillInfoRequest();
                // The dungeon id goes into the request for the stub; the forwarding path passes it
                // as the first argument instead.
                req.DungeonId = dungeonId;
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                var routine = GetDungeonSkillInfoLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path.
                return _api.GetDungeonSkillInfo(dungeonId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for GetDungeonFloorOutlines.
        /// </summary>
        public Func<GetDungeonFloorOutlinesRequest, IEnumerator> GetDungeonFloorOutlinesLogic { get; set; }

        /// <summary>
        /// Short form.
        /// </summary>
        public IEnumerator GetDungeonFloorOutlines(int dungeonId, Action<GetDungeonFloorOutlinesResponse> success) {
            return this.GetDungeonFloorOutlines(dungeonId, success, null, null, null);
        }

        /// <summary>
        /// Same branching, keyed on GetDungeonFloorOutlinesLogic, with DungeonId as the only
        /// argument.
        /// </summary>
        public IEnumerator GetDungeonFloorOutlines(int dungeonId, Action<GetDungeonFloorOutlinesResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (GetDungeonFloorOutlinesLogic != null) {
                var req = new GetDungeonFloorOutlinesRequest();
                req.DungeonId = dungeonId;
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                var routine = GetDungeonFloorOutlinesLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path.
                return _api.GetDungeonFloorOutlines(dungeonId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for GetDungeonFloor; its request carries both DungeonId and FloorNumber.
        /// </summary>
        public Func<GetDungeonFloorRequest, IEnumerator> GetDungeonFloorLogic { get; set; }

        /// <summary>
        /// Example: GetDungeonFloor(3, 2, cb) calls the full form with (3, 2, cb, null, null,
        /// null).
        /// </summary>
        public IEnumerator GetDungeonFloor(int dungeonId, int floorNumber, Action<GetDungeonFloorResponse> success) {
            return this.GetDungeonFloor(dungeonId, floorNumber, success, null, null, null);
        }

        /// <summary>
        /// Both ints are positional, so swapping dungeonId and floorNumber would still compile and
        /// silently query the wrong floor.
        /// </summary>
        public IEnumerator GetDungeonFloor(int dungeonId, int floorNumber, Action<GetDungeonFloorResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (GetDungeonFloorLogic != null) {
                var req = new GetDungeonFloorRequest();
                // Continuing the example: the request gets DungeonId 3 and FloorNumber 2, matching
                // the order used on the forwarding line.
                req.DungeonId = dungeonId;
                req.FloorNumber = floorNumber;
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                var routine = GetDungeonFloorLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path in the same argument order as the request fields.
                return _api.GetDungeonFloor(dungeonId, floorNumber, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for GetDungeonAreas, with the same two keys as GetDungeonFloor.
        /// </summary>
        public Func<GetDungeonAreasRequest, IEnumerator> GetDungeonAreasLogic { get; set; }

        /// <summary>
        /// Short form.
        /// </summary>
        public IEnumerator GetDungeonAreas(int dungeonId, int floorNumber, Action<GetDungeonAreasResponse> success) {
            return this.GetDungeonAreas(dungeonId, floorNumber, success, null, null, null);
        }

        /// <summary>
        /// Same branching, keyed on GetDungeonAreasLogic.
        /// </summary>
        public IEnumerator GetDungeonAreas(int dungeonId, int floorNumber, Action<GetDungeonAreasResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (GetDungeonAreasLogic != null) {
                var req = new GetDungeonAreasRequest();
                // Dungeon id and floor number are set in that order, the same order _api receives
                // them in.
                req.DungeonId = dungeonId;
                req.FloorNumber = floorNumber;
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                var routine = GetDungeonAreasLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path.
                return _api.GetDungeonAreas(dungeonId, floorNumber, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for GetDungeonCardCharacter; the request has no data fields.
        /// </summary>
        public Func<GetDungeonCardCharacterRequest, IEnumerator> GetDungeonCardCharacterLogic { get; set; }

        /// <summary>
        /// Short form.
        /// </summary>
        public IEnumerator GetDungeonCardCharacter(Action<GetDungeonCardCharacterResponse> success) {
            return this.GetDungeonCardCharacter(success, null, null, null);
        }

        /// <summary>
        /// Same branching, keyed on GetDungeonCardCharacterLogic.
        /// </summary>
        public IEnumerator GetDungeonCardCharacter(Action<GetDungeonCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (GetDungeonCardCharacterLogic != null) {
                var req = new GetDungeonCardCharacterRequest();
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                var routine = GetDungeonCardCharacterLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path with callbacks only.
                return _api.GetDungeonCardCharacter(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for SeeDungeonReport, keyed by report id rather than dungeon id.
        /// </summary>
        public Func<SeeDungeonReportRequest, IEnumerator> SeeDungeonReportLogic { get; set; }

        /// <summary>
        /// Short form.
        /// </summary>
        public IEnumerator SeeDungeonReport(int dungeonReportId, Action<SeeDungeonReportResponse> success) {
            return this.SeeDungeonReport(dungeonReportId, success, null, null, null);
        }

        /// <summary>
        /// Same branching, keyed on SeeDungeonReportLogic.
        /// </summary>
        public IEnumerator SeeDungeonReport(int dungeonReportId, Action<SeeDungeonReportResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (SeeDungeonReportLogic != null) {
                var req = new SeeDungeonReportRequest();
                // The report id is the only data the stub receives.
                req.DungeonReportId = dungeonReportId;
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                var routine = SeeDungeonReportLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path.
                return _api.SeeDungeonReport(dungeonReportId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for SetDungeonUnitCardCharacter; its request carries a unit id and a sequence
        /// of nullable card ids.
        /// </summary>
        public Func<SetDungeonUnitCardCharacterRequest, IEnumerator> SetDungeonUnitCardCharacterLogic { get; set; }

        /// <summary>
        /// Short form; the card sequence is passed through unchanged.
        /// </summary>
        public IEnumerator SetDungeonUnitCardCharacter(int unitId, IEnumerable<int?> cardId, Action<SetDungeonUnitCardCharacterResponse> success) {
            return this.SetDungeonUnitCardCharacter(unitId, cardId, success, null, null, null);
        }

        /// <summary>
        /// Same branching, keyed on SetDungeonUnitCardCharacterLogic.
        /// </summary>
        public IEnumerator SetDungeonUnitCardCharacter(int unitId, IEnumerable<int?> cardId, Action<SetDungeonUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (SetDungeonUnitCardCharacterLogic != null) {
                var req = new SetDungeonUnitCardCharacterRequest();
                req.UnitId = unitId;
                // The sequence is assigned without being enumerated. A lazy sequence is evaluated
                // only if and when the stub or _api reads it, and null entries are allowed by its
                // element type.
                req.CardId = cardId;
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                var routine = SetDungeonUnitCardCharacterLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path with the same sequence reference.
                return _api.SetDungeonUnitCardCharacter(unitId, cardId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for HuntDungeon; its request carries DungeonId, UnitId and HuntTimeId.
        /// </summary>
        public Func<HuntDungeonRequest, IEnumerator> HuntDungeonLogic { get; set; }

        /// <summary>
        /// Short form; the three ints keep their order.
        /// </summary>
        public IEnumerator HuntDungeon(int dungeonId, int unitId, int huntTimeId, Action<HuntDungeonResponse> success) {
            return this.HuntDungeon(dungeonId, unitId, huntTimeId, success, null, null, null);
        }

        /// <summary>
        /// All three ids are ints, so a wrong argument order compiles; keep dungeonId, unitId,
        /// huntTimeId in this order on both paths.
        /// </summary>
        public IEnumerator HuntDungeon(int dungeonId, int unitId, int huntTimeId, Action<HuntDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (HuntDungeonLogic != null) {
                var req = new HuntDungeonRequest();
                // Example: HuntDungeon(7, 12, 2, cb) yields DungeonId 7, UnitId 12 and HuntTimeId
                // 2.
                req.DungeonId = dungeonId;
                req.UnitId = unitId;
                req.HuntTimeId = huntTimeId;
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                var routine = HuntDungeonLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path with the same three ids in the same order.
                return _api.HuntDungeon(dungeonId, unitId, huntTimeId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for CancelQueueDungeon; its request carries a queue id.
        /// </summary>
        public Func<CancelQueueDungeonRequest, IEnumerator> CancelQueueDungeonLogic { get; set; }

        /// <summary>
        /// Short form.
        /// </summary>
        public IEnumerator CancelQueueDungeon(int queueId, Action<CancelQueueDungeonResponse> success) {
            return this.CancelQueueDungeon(queueId, success, null, null, null);
        }

        /// <summary>
        /// Same branching, keyed on CancelQueueDungeonLogic.
        /// </summary>
        public IEnumerator CancelQueueDungeon(int queueId, Action<CancelQueueDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (CancelQueueDungeonLogic != null) {
                var req = new CancelQueueDungeonRequest();
                // Unlike the territory cancels, which take a village id, this one is keyed by
                // queue id.
                req.QueueId = queueId;
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                var routine = CancelQueueDungeonLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path.
                return _api.CancelQueueDungeon(queueId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook for ReduceTimeDungeonHunt; its request has no data fields.
        /// </summary>
        public Func<ReduceTimeDungeonHuntRequest, IEnumerator> ReduceTimeDungeonHuntLogic { get; set; }

        /// <summary>
        /// Short form.
        /// </summary>
        public IEnumerator ReduceTimeDungeonHunt(Action<ReduceTimeDungeonHuntResponse> success) {
            return this.ReduceTimeDungeonHunt(success, null, null, null);
        }

        /// <summary>
        /// Same branching, keyed on ReduceTimeDungeonHuntLogic, with only callbacks in the request.
        /// </summary>
        public IEnumerator ReduceTimeDungeonHunt(Action<ReduceTimeDungeonHuntResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            if (ReduceTimeDungeonHuntLogic != null) {
                var req = new ReduceTimeDungeonHuntRequest();
                req.Success = (x) => {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                };
                req.Error = error ?? ErrorHandler;
                var routine = ReduceTimeDungeonHuntLogic(req);	
                return RunWithCancellationToken(routine, throwIfCancelRequested);
            } else {
                // Forwarding path.
                return _api.ReduceTimeDungeonHunt(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Stub hook of the same shape as the others, taking a HuntAreaDungeonRequest and returning
        /// the stub's routine.
        /// </summary>
        public Func<HuntAreaDungeonRequest, IEnumerator> HuntAreaDungeonLogic { get; set; }
    }
}
