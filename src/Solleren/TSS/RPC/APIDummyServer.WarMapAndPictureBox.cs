/*
 * Routes the war, strife, bookmark and picture-box API calls here either to a replaceable
 * in-process handler or to the wrapped _api object. In each full overload, if the matching
 * ...Logic delegate property is set, the arguments are packed into a request object. The caller's
 * success callback is wrapped so the response is also sent out through RaiseResponded after a
 * ToJson and JsonMapper.ToObject round trip. The handler's enumerator then goes to
 * RunWithCancellationToken. If the delegate is null, the same arguments go straight to _api. Short
 * overloads pass null for error, cancellation and progress, and a null error handler becomes
 * ErrorHandler on both paths.
 */
using System;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
  public partial class APIDummyServer : APIInterface, IResponseRaiser
  {
    // API部品
    
    public System.Collections.IEnumerator DissolveStrife(System.Action<DissolveStrifeResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      // The delegate is read again on every call, so assigning or clearing DissolveStrifeLogic
      // between calls moves this call between the in-process handler and _api with no other setup.
      if(this.DissolveStrifeLogic != null)
      {
        // The handler's enumerator and throwIfCancelRequested are given to
        // RunWithCancellationToken, and its result is what the caller gets back. reportProgress is
        // not forwarded to the handler on this path, so a handler cannot report progress through
        // it.
        return RunWithCancellationToken(
          this.DissolveStrifeLogic(new DissolveStrifeRequest() {
            Success = x => {
              // The caller's callback runs first and RaiseResponded second, so Responded listeners
              // see the response only after the caller has handled it. If success throws,
              // RaiseResponded is not reached. Listeners receive the re-parsed JSON form, not the
              // typed response object.
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      // With no handler set, every argument including reportProgress is passed to _api. This
      // method adds no RaiseResponded call on this path.
      return _api.DissolveStrife(success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<DissolveStrifeTeamRequest, System.Collections.IEnumerator> DissolveStrifeTeamLogic { get; set; }

    // API部品
    public System.Collections.IEnumerator DissolveStrifeTeam(System.Action<DissolveStrifeTeamResponse> success)
    {
      // A null error becomes ErrorHandler in the full overload. Null throwIfCancelRequested and
      // reportProgress are passed on unchanged to RunWithCancellationToken or _api.
      return DissolveStrifeTeam(success, null, null, null);
    }
    
    /// <summary>
    /// This call takes no arguments of its own, so the request built below holds only the Success
    /// and Error delegates.
    /// </summary>
    public System.Collections.IEnumerator DissolveStrifeTeam(System.Action<DissolveStrifeTeamResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      if(this.DissolveStrifeTeamLogic != null)
      {
        // The handler gets the request and returns an enumerator. It answers only by invoking the
        // request's Success or Error delegates.
        return RunWithCancellationToken(
          this.DissolveStrifeTeamLogic(new DissolveStrifeTeamRequest() {
            Success = x => {
              // The lambda captures success and this, so a handler may call Success later, after
              // yielding, and the response still reaches this server's Responded listeners.
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      // Example: DissolveStrifeTeam(cb) with DissolveStrifeTeamLogic unset arrives here as
      // _api.DissolveStrifeTeam(cb, ErrorHandler, null, null).
      return _api.DissolveStrifeTeam(success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<UseWarTacticsRequest, System.Collections.IEnumerator> UseWarTacticsLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator UseWarTactics(int tacticsId, System.Action<UseWarTacticsResponse> success)
    {
      // tacticsId is passed on untouched. No range or validity check happens in this class, so
      // checking is left to the handler or _api.
      return UseWarTactics(tacticsId, success, null, null, null);
    }
    
    public System.Collections.IEnumerator UseWarTactics(int tacticsId, System.Action<UseWarTacticsResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      if(this.UseWarTacticsLogic != null)
      {
        // Example: UseWarTactics(7, cb) with UseWarTacticsLogic set builds a request with
        // TacticsId = 7, Success wrapping cb and Error = ErrorHandler. It returns
        // RunWithCancellationToken over the handler's enumerator with a null cancellation check.
        return RunWithCancellationToken(
          this.UseWarTacticsLogic(new UseWarTacticsRequest() {
            TacticsId = tacticsId,
            Success = x => {
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      // The same tacticsId and the defaulted error handler go to _api, so both paths see identical
      // inputs apart from reportProgress.
      return _api.UseWarTactics(tacticsId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<UseStrifeTacticsRequest, System.Collections.IEnumerator> UseStrifeTacticsLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator UseStrifeTactics(int tacticsId, System.Action<UseStrifeTacticsResponse> success)
    {
      return UseStrifeTactics(tacticsId, success, null, null, null);
    }
    
    public System.Collections.IEnumerator UseStrifeTactics(int tacticsId, System.Action<UseStrifeTacticsResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      // This reads UseStrifeTacticsLogic, not UseWarTacticsLogic, so a handler set for one tactics
      // call has no effect on the other.
      if(this.UseStrifeTacticsLogic != null)
      {
        return RunWithCancellationToken(
          this.UseStrifeTacticsLogic(new UseStrifeTacticsRequest() {
            TacticsId = tacticsId,
            Success = x => {
              // The JSON text from ToJson is parsed again at once. Listeners therefore get a new
              // object built from that text rather than x itself.
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      return _api.UseStrifeTactics(tacticsId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<GetEffectualWarTacticsRequest, System.Collections.IEnumerator> GetEffectualWarTacticsLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator GetEffectualWarTactics(System.Action<GetEffectualWarTacticsResponse> success)
    {
      // Example: GetEffectualWarTactics(cb) calls the full overload as GetEffectualWarTactics(cb,
      // null, null, null).
      return GetEffectualWarTactics(success, null, null, null);
    }
    
    public System.Collections.IEnumerator GetEffectualWarTactics(System.Action<GetEffectualWarTacticsResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      if(this.GetEffectualWarTacticsLogic != null)
      {
        // Only Success and Error are set on the request, because the call carries no parameters.
        return RunWithCancellationToken(
          this.GetEffectualWarTacticsLogic(new GetEffectualWarTacticsRequest() {
            Success = x => {
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      // With no handler, the result is whatever enumerator _api returns for this call.
      return _api.GetEffectualWarTactics(success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<GetWarControlRatioRequest, System.Collections.IEnumerator> GetWarControlRatioLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator GetWarControlRatio(int villageId, System.Action<GetWarControlRatioResponse> success)
    {
      // villageId reaches the handler as VillageId, or _api as its first argument. No check is
      // made on it here.
      return GetWarControlRatio(villageId, success, null, null, null);
    }
    
    public System.Collections.IEnumerator GetWarControlRatio(int villageId, System.Action<GetWarControlRatioResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      if(this.GetWarControlRatioLogic != null)
      {
        // Example: GetWarControlRatio(12, cb) with a handler set yields a request with VillageId =
        // 12 and Error = ErrorHandler.
        return RunWithCancellationToken(
          this.GetWarControlRatioLogic(new GetWarControlRatioRequest() {
            VillageId = villageId,
            Success = x => {
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      return _api.GetWarControlRatio(villageId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<GetWarMapInfoRequest, System.Collections.IEnumerator> GetWarMapInfoLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator GetWarMapInfo(string clientLastMapSyncTime, System.Action<GetWarMapInfoResponse> success)
    {
      // clientLastMapSyncTime is an opaque string to this class. Its format is not checked, and
      // null is passed along as is.
      return GetWarMapInfo(clientLastMapSyncTime, success, null, null, null);
    }
    
    public System.Collections.IEnumerator GetWarMapInfo(string clientLastMapSyncTime, System.Action<GetWarMapInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      if(this.GetWarMapInfoLogic != null)
      {
        // The sync time string is copied into ClientLastMapSyncTime, so a handler can compare it
        // with its own state to decide what to return.
        return RunWithCancellationToken(
          this.GetWarMapInfoLogic(new GetWarMapInfoRequest() {
            ClientLastMapSyncTime = clientLastMapSyncTime,
            Success = x => {
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      // On the _api path the sync time string is the first argument, in the same position as in
      // this method's signature.
      return _api.GetWarMapInfo(clientLastMapSyncTime, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<GetWarScoreRequest, System.Collections.IEnumerator> GetWarScoreLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator GetWarScore(System.Action<GetWarScoreResponse> success)
    {
      // Forwards with null error, cancellation check and progress callback. The null error is
      // replaced with ErrorHandler one step later.
      return GetWarScore(success, null, null, null);
    }
    
    public System.Collections.IEnumerator GetWarScore(System.Action<GetWarScoreResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      if(this.GetWarScoreLogic != null)
      {
        // Like the other calls, the cancellation check is applied only through
        // RunWithCancellationToken. The handler itself does not receive throwIfCancelRequested.
        return RunWithCancellationToken(
          this.GetWarScoreLogic(new GetWarScoreRequest() {
            Success = x => {
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      return _api.GetWarScore(success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<GetStrifeScoreRequest, System.Collections.IEnumerator> GetStrifeScoreLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator GetStrifeScore(System.Action<GetStrifeScoreResponse> success)
    {
      // GetStrifeScore is routed the same way as GetWarScore, but it reads its own
      // GetStrifeScoreLogic property.
      return GetStrifeScore(success, null, null, null);
    }
    
    public System.Collections.IEnumerator GetStrifeScore(System.Action<GetStrifeScoreResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      if(this.GetStrifeScoreLogic != null)
      {
        return RunWithCancellationToken(
          this.GetStrifeScoreLogic(new GetStrifeScoreRequest() {
            Success = x => {
              // The caller's callback comes before the re-publish, so anything the caller changes
              // on x before returning is captured by ToJson.
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      return _api.GetStrifeScore(success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<GetStrifeMapInfoRequest, System.Collections.IEnumerator> GetStrifeMapInfoLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator GetStrifeMapInfo(string clientLastMapSyncTime, System.Action<GetStrifeMapInfoResponse> success)
    {
      // Forwards the sync time string unchanged, with null for error, cancellation check and
      // progress callback.
      return GetStrifeMapInfo(clientLastMapSyncTime, success, null, null, null);
    }
    
    public System.Collections.IEnumerator GetStrifeMapInfo(string clientLastMapSyncTime, System.Action<GetStrifeMapInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      if(this.GetStrifeMapInfoLogic != null)
      {
        return RunWithCancellationToken(
          this.GetStrifeMapInfoLogic(new GetStrifeMapInfoRequest() {
            ClientLastMapSyncTime = clientLastMapSyncTime,
            Success = x => {
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      // Without a handler, _api receives the sync time, the callbacks and reportProgress in that
      // order.
      return _api.GetStrifeMapInfo(clientLastMapSyncTime, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<SetWarAllianceBookmarkMapRequest, System.Collections.IEnumerator> SetWarAllianceBookmarkMapLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator SetWarAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, System.Action<SetWarAllianceBookmarkMapResponse> success)
    {
      // bookmarkMapId is nullable, and this code gives null no special meaning. It is copied into
      // the request or passed to _api as is.
      return SetWarAllianceBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null);
    }
    
    public System.Collections.IEnumerator SetWarAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, System.Action<SetWarAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      if(this.SetWarAllianceBookmarkMapLogic != null)
      {
        // Example: SetWarAllianceBookmarkMap(3, 5, "base", null, cb) with a handler set builds a
        // request with MapX = 3, MapY = 5, BookmarkMapName = "base" and BookmarkMapId = null.
        return RunWithCancellationToken(
          this.SetWarAllianceBookmarkMapLogic(new SetWarAllianceBookmarkMapRequest() {
            MapX = mapX,
            MapY = mapY,
            BookmarkMapName = bookmarkMapName,
            BookmarkMapId = bookmarkMapId,
            Success = x => {
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      // The four bookmark arguments go to _api in the same order as in this method's signature,
      // followed by the callbacks.
      return _api.SetWarAllianceBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<SetStrifeTeamBookmarkMapRequest, System.Collections.IEnumerator> SetStrifeTeamBookmarkMapLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator SetStrifeTeamBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, System.Action<SetStrifeTeamBookmarkMapResponse> success)
    {
      // Mirrors the alliance bookmark call, but routes through SetStrifeTeamBookmarkMapLogic and
      // its own request and response types.
      return SetStrifeTeamBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null);
    }
    
    public System.Collections.IEnumerator SetStrifeTeamBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, System.Action<SetStrifeTeamBookmarkMapResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      if(this.SetStrifeTeamBookmarkMapLogic != null)
      {
        // The coordinates, name and optional id are copied one for one into the request. No bounds
        // or name checks happen here.
        return RunWithCancellationToken(
          this.SetStrifeTeamBookmarkMapLogic(new SetStrifeTeamBookmarkMapRequest() {
            MapX = mapX,
            MapY = mapY,
            BookmarkMapName = bookmarkMapName,
            BookmarkMapId = bookmarkMapId,
            Success = x => {
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      return _api.SetStrifeTeamBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<DeleteWarAllianceBookmarkMapRequest, System.Collections.IEnumerator> DeleteWarAllianceBookmarkMapLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator DeleteWarAllianceBookmarkMap(int bookmarkMapId, System.Action<DeleteWarAllianceBookmarkMapResponse> success)
    {
      // Unlike the Set calls, bookmarkMapId here is a plain int, so an id is always supplied for
      // deletion.
      return DeleteWarAllianceBookmarkMap(bookmarkMapId, success, null, null, null);
    }
    
    public System.Collections.IEnumerator DeleteWarAllianceBookmarkMap(int bookmarkMapId, System.Action<DeleteWarAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      if(this.DeleteWarAllianceBookmarkMapLogic != null)
      {
        // The id reaches the handler as BookmarkMapId. A handler for Set and one for Delete can
        // share state only through their own closures, since this class keeps none for them.
        return RunWithCancellationToken(
          this.DeleteWarAllianceBookmarkMapLogic(new DeleteWarAllianceBookmarkMapRequest() {
            BookmarkMapId = bookmarkMapId,
            Success = x => {
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      // Example: DeleteWarAllianceBookmarkMap(4, cb) with no handler becomes
      // _api.DeleteWarAllianceBookmarkMap(4, cb, ErrorHandler, null, null).
      return _api.DeleteWarAllianceBookmarkMap(bookmarkMapId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<DeleteStrifeTeamBookmarkMapRequest, System.Collections.IEnumerator> DeleteStrifeTeamBookmarkMapLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator DeleteStrifeTeamBookmarkMap(int bookmarkMapId, System.Action<DeleteStrifeTeamBookmarkMapResponse> success)
    {
      return DeleteStrifeTeamBookmarkMap(bookmarkMapId, success, null, null, null);
    }
    
    public System.Collections.IEnumerator DeleteStrifeTeamBookmarkMap(int bookmarkMapId, System.Action<DeleteStrifeTeamBookmarkMapResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      if(this.DeleteStrifeTeamBookmarkMapLogic != null)
      {
        return RunWithCancellationToken(
          this.DeleteStrifeTeamBookmarkMapLogic(new DeleteStrifeTeamBookmarkMapRequest() {
            BookmarkMapId = bookmarkMapId,
            Success = x => {
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      return _api.DeleteStrifeTeamBookmarkMap(bookmarkMapId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<GetWarMemberInfoRequest, System.Collections.IEnumerator> GetWarMemberInfoLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator GetWarMemberInfo(System.Action<GetWarMemberInfoResponse> success)
    {
      // Forwards with null error, cancellation check and progress callback, the same as the other
      // parameterless calls.
      return GetWarMemberInfo(success, null, null, null);
    }
    
    public System.Collections.IEnumerator GetWarMemberInfo(System.Action<GetWarMemberInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      if(this.GetWarMemberInfoLogic != null)
      {
        // The request holds only the callback pair, because member info takes no input here.
        return RunWithCancellationToken(
          this.GetWarMemberInfoLogic(new GetWarMemberInfoRequest() {
            Success = x => {
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      return _api.GetWarMemberInfo(success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<GetStrifeMemberInfoRequest, System.Collections.IEnumerator> GetStrifeMemberInfoLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator GetStrifeMemberInfo(System.Action<GetStrifeMemberInfoResponse> success)
    {
      // GetStrifeMemberInfo follows the same routing as GetWarMemberInfo, but through
      // GetStrifeMemberInfoLogic.
      return GetStrifeMemberInfo(success, null, null, null);
    }
    
    public System.Collections.IEnumerator GetStrifeMemberInfo(System.Action<GetStrifeMemberInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      if(this.GetStrifeMemberInfoLogic != null)
      {
        return RunWithCancellationToken(
          this.GetStrifeMemberInfoLogic(new GetStrifeMemberInfoRequest() {
            Success = x => {
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      return _api.GetStrifeMemberInfo(success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<GetPictureBoxRequest, System.Collections.IEnumerator> GetPictureBoxLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator GetPictureBox(System.Action<GetPictureBoxResponse> success)
    {
      // Forwards with null error, cancellation check and progress callback.
      return GetPictureBox(success, null, null, null);
    }
    
    public System.Collections.IEnumerator GetPictureBox(System.Action<GetPictureBoxResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      if(this.GetPictureBoxLogic != null)
      {
        return RunWithCancellationToken(
          this.GetPictureBoxLogic(new GetPictureBoxRequest() {
            Success = x => {
              // As with every handler path here, Responded fires only when the handler calls
              // Success. An Error call does not go through RaiseResponded.
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      return _api.GetPictureBox(success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<AcquirePictureBoxRewardRequest, System.Collections.IEnumerator> AcquirePictureBoxRewardLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator AcquirePictureBoxReward(PictureBoxRewardItem reward, System.Action<AcquirePictureBoxRewardResponse> success)
    {
      // reward is handed on as received, with no null or content check in this class.
      return AcquirePictureBoxReward(reward, success, null, null, null);
    }
    
    public System.Collections.IEnumerator AcquirePictureBoxReward(PictureBoxRewardItem reward, System.Action<AcquirePictureBoxRewardResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
    {
      if(this.AcquirePictureBoxRewardLogic != null)
      {
        return RunWithCancellationToken(
          this.AcquirePictureBoxRewardLogic(new AcquirePictureBoxRewardRequest() {
            Reward = reward,
            Success = x => {
              success(x);
              ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
            },
            Error = error == null ? ErrorHandler : error
          }),
          throwIfCancelRequested);
      }
      // With no handler, _api gets reward first, then the callbacks, the cancellation check and
      // reportProgress.
      return _api.AcquirePictureBoxReward(reward, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
    }
    // ダミーサーバの処理を定義する部品
    public System.Func<GetOperatedTerritoryInfoRequest, System.Collections.IEnumerator> GetOperatedTerritoryInfoLogic { get; set; }

    // API部品

    public System.Collections.IEnumerator GetOperatedTerritoryInfo(System.Action<GetOperatedTerritoryInfoResponse> success)
    {
      // Forwards with null error, cancellation check and progress callback to the overload that
      // takes them.
      return GetOperatedTerritoryInfo(success, null, null, null);
    }
  }
}
