/*
 * Implements a set of APIInterface calls by forwarding each request to the shared
 * ApiDummyRoot.Root object instead of doing the work locally. Every method has the same shape: it
 * hands a closure to CallDelayed, the closure converts the request with Request and passes it to
 * Dispatch with an error handler and a typed success handler. Errors are wrapped by
 * APIError.DummyError before reaching the caller. Successes go first to the caller's delegate and
 * are then turned into LitJson data and published through IResponseRaiser.RaiseResponded.
 * ApiDummyRoot.Root is the only state these methods share.
 */
using System;
using Solleren;

using LitJson.Solleren;


namespace Solleren.TSS.RPC
{
	public partial class APIDummyServer : APIInterface, IResponseRaiser
	{
	
    /// <summary>
    /// Returns nothing. The outcome reaches the caller only through success or failure, once
    /// Dispatch invokes one of its handlers.
    /// </summary>
    public void GetPresentItemList(GetPresentItemListRequest request, System.Action<GetPresentItemListResponse> success, Action<APIError> failure)
    {
     // All work sits inside the closure given to CallDelayed, so when the dispatch runs relative
     // to this method's return depends entirely on CallDelayed.
     this.CallDelayed(() => { 
      // The type argument sets the static type of x in the success lambda, which lets success(x)
      // compile without a cast. Request(request) is evaluated only when the closure runs, not when
      // GetPresentItemList is called.
      ApiDummyRoot.Root.Dispatch<GetPresentItemListResponse>(Request(request), err => {
       // The raw error is wrapped with APIError.DummyError, so the caller always receives an
       // APIError. This path never calls RaiseResponded, so listeners hear only about successes.
       failure(APIError.DummyError(err));
      },x=> {
       // The caller's handler runs before the event. If it throws, the exception leaves the lambda
       // and RaiseResponded is skipped. x.ToJson() is also called afterwards, so any change the
       // handler makes to x shows up in the raised data.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void ReceivePresentItem(ReceivePresentItemRequest request, System.Action<ReceivePresentItemResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // The request is converted when the deferred closure runs. Changes made to the request
      // object after this call returns, but before that point, are therefore picked up.
      ApiDummyRoot.Root.Dispatch<ReceivePresentItemResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetWarInfo(GetWarInfoRequest request, System.Action<GetWarInfoResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetWarInfoResponse>(Request(request), err => {
       // The failure delegate is called with no null check. A null delegate makes a dispatch error
       // throw NullReferenceException inside the deferred closure rather than at this call site.
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetStrifeInfo(GetStrifeInfoRequest request, System.Action<GetStrifeInfoResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetStrifeInfoResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // If success throws here, control never reaches RaiseResponded, so no listener sees this
       // strife response.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetCurrentStrifeMatchInfo(GetCurrentStrifeMatchInfoRequest request, System.Action<GetCurrentStrifeMatchInfoResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // Dispatch<GetCurrentStrifeMatchInfoResponse> gives x that class as its type, which is
      // exactly what the success delegate's parameter requires.
      ApiDummyRoot.Root.Dispatch<GetCurrentStrifeMatchInfoResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetStrifeEntryTeamInfo(GetStrifeEntryTeamInfoRequest request, System.Action<GetStrifeEntryTeamInfoResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetStrifeEntryTeamInfoResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // Serialization comes after success returns, so fields the caller alters on x are reflected
       // in the data passed to listeners.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    /// <summary>
    /// Returns at once. The list only exists in the success callback after ApiDummyRoot.Root
    /// answers.
    /// </summary>
    public void GetStrifeEntryTeamInfoList(GetStrifeEntryTeamInfoListRequest request, System.Action<GetStrifeEntryTeamInfoListResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetStrifeEntryTeamInfoListResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void RegisterStrife(RegisterStrifeRequest request, System.Action<RegisterStrifeResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<RegisterStrifeResponse>(Request(request), err => {
       // The caller receives the wrapped APIError instead of the raw err value, and success is
       // never invoked on this branch.
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void CreateStrifeTeam(CreateStrifeTeamRequest request, System.Action<CreateStrifeTeamResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // ApiDummyRoot.Root is one static object reached by every method here. Any state it keeps
      // after this dispatch is what later dispatches from the other methods work against.
      ApiDummyRoot.Root.Dispatch<CreateStrifeTeamResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void RegisterStrifeTeam(RegisterStrifeTeamRequest request, System.Action<RegisterStrifeTeamResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<RegisterStrifeTeamResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // Listeners are notified only after the caller's handler has finished with this response,
       // so RaiseResponded subscribers can rely on success having already run.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void DissolveStrife(DissolveStrifeRequest request, System.Action<DissolveStrifeResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // Whether this dispatch happens before or after DissolveStrife returns is decided by
      // CallDelayed, not here.
      ApiDummyRoot.Root.Dispatch<DissolveStrifeResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void DissolveStrifeTeam(DissolveStrifeTeamRequest request, System.Action<DissolveStrifeTeamResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<DissolveStrifeTeamResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // The cast reaches the IResponseRaiser member whether RaiseResponded is implemented
       // explicitly or as a public method.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void UseWarTactics(UseWarTacticsRequest request, System.Action<UseWarTacticsResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<UseWarTacticsResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // The JSON round trip turns the typed UseWarTacticsResponse into generic LitJson data, so a
       // single listener can process every response type the same way.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void UseStrifeTactics(UseStrifeTacticsRequest request, System.Action<UseStrifeTacticsResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<UseStrifeTacticsResponse>(Request(request), err => {
       // Only failure runs on this path. Nothing is passed to success and no event is raised.
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetEffectualWarTactics(GetEffectualWarTacticsRequest request, System.Action<GetEffectualWarTacticsResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // Changing the type argument breaks the success(x) call at compile time unless the new type
      // converts to GetEffectualWarTacticsResponse.
      ApiDummyRoot.Root.Dispatch<GetEffectualWarTacticsResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetWarControlRatio(GetWarControlRatioRequest request, System.Action<GetWarControlRatioResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetWarControlRatioResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // success receives the object x itself. Listeners receive a separate structure parsed from
       // its JSON text, so later edits to x do not reach what was already raised.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    /// <summary>
    /// Neither callback is checked for null before the deferred closure invokes it.
    /// </summary>
    public void GetWarMapInfo(GetWarMapInfoRequest request, System.Action<GetWarMapInfoResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // Request(request) and the Dispatch call both run later, inside the closure, so a request
      // object mutated in the meantime is sent in its mutated form.
      ApiDummyRoot.Root.Dispatch<GetWarMapInfoResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetWarScore(GetWarScoreRequest request, System.Action<GetWarScoreResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetWarScoreResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // An exception thrown by the caller's success handler stops the lambda before the map data
       // is serialized and raised.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetStrifeScore(GetStrifeScoreRequest request, System.Action<GetStrifeScoreResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // Each dispatch goes to the same static ApiDummyRoot.Root, so strife score requests and
      // every other request here are served by one object.
      ApiDummyRoot.Root.Dispatch<GetStrifeScoreResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetStrifeMapInfo(GetStrifeMapInfoRequest request, System.Action<GetStrifeMapInfoResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetStrifeMapInfoResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // Any change success makes to x before returning is carried into the JSON produced for
       // RaiseResponded.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void SetWarAllianceBookmarkMap(SetWarAllianceBookmarkMapRequest request, System.Action<SetWarAllianceBookmarkMapResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<SetWarAllianceBookmarkMapResponse>(Request(request), err => {
       // Wraps the error for the caller. Because RaiseResponded sits only in the success lambda, a
       // failed bookmark set is never announced.
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void SetStrifeTeamBookmarkMap(SetStrifeTeamBookmarkMapRequest request, System.Action<SetStrifeTeamBookmarkMapResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // The type argument ties x to SetStrifeTeamBookmarkMapResponse, which matches the success
      // delegate exactly.
      ApiDummyRoot.Root.Dispatch<SetStrifeTeamBookmarkMapResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void DeleteWarAllianceBookmarkMap(DeleteWarAllianceBookmarkMapRequest request, System.Action<DeleteWarAllianceBookmarkMapResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<DeleteWarAllianceBookmarkMapResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // Converting x to LitJson data lets response listeners treat the delete result like any
       // other response, without knowing its class.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void DeleteStrifeTeamBookmarkMap(DeleteStrifeTeamBookmarkMapRequest request, System.Action<DeleteStrifeTeamBookmarkMapResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // Request conversion happens inside the deferred closure, at the moment CallDelayed runs it.
      ApiDummyRoot.Root.Dispatch<DeleteStrifeTeamBookmarkMapResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetWarMemberInfo(GetWarMemberInfoRequest request, System.Action<GetWarMemberInfoResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetWarMemberInfoResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // The typed object goes to the caller first. Only afterwards is a JSON copy built for
       // listeners.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetStrifeMemberInfo(GetStrifeMemberInfoRequest request, System.Action<GetStrifeMemberInfoResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // A null failure delegate surfaces only when an error actually occurs, as a
      // NullReferenceException inside this closure.
      ApiDummyRoot.Root.Dispatch<GetStrifeMemberInfoResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetPictureBox(GetPictureBoxRequest request, System.Action<GetPictureBoxResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetPictureBoxResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // RaiseResponded is reached only if success returns normally.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    /// <summary>
    /// Like every method here, results arrive only through the callbacks, never as a return value.
    /// </summary>
    public void AcquirePictureBoxReward(AcquirePictureBoxRewardRequest request, System.Action<AcquirePictureBoxRewardResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<AcquirePictureBoxRewardResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // Serialization reads x after the caller's handler, so the raised data reflects x as the
       // handler left it.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetOperatedTerritoryInfo(GetOperatedTerritoryInfoRequest request, System.Action<GetOperatedTerritoryInfoResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // Root is shared static state. Territory data returned here comes from the same object that
      // serves every other call in this class.
      ApiDummyRoot.Root.Dispatch<GetOperatedTerritoryInfoResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetNewChatInfo(GetNewChatInfoRequest request, System.Action<GetNewChatInfoResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetNewChatInfoResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // Listeners get a parsed LitJson copy, not the response object, so they cannot alter the x
       // the caller holds.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetChatInfo(GetChatInfoRequest request, System.Action<GetChatInfoResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // x has type GetChatInfoResponse because of the type argument, which is why success(x) needs
      // no conversion.
      ApiDummyRoot.Root.Dispatch<GetChatInfoResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    /// <summary>
    /// The remark request is captured by the closure, not copied, so it should not be changed
    /// before CallDelayed runs the dispatch.
    /// </summary>
    public void SayChatRemark(SayChatRemarkRequest request, System.Action<SayChatRemarkResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<SayChatRemarkResponse>(Request(request), err => {
       // The caller sees only the wrapped error. No response event is raised for a failed remark.
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void DeleteChatRemark(DeleteChatRemarkRequest request, System.Action<DeleteChatRemarkResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<DeleteChatRemarkResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // If the caller's handler throws, no RaiseResponded event is raised for this deletion.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void CreateGroupChat(CreateGroupChatRequest request, System.Action<CreateGroupChatResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // Dispatch chooses which handler to call. This method only supplies both and maps the error
      // type.
      ApiDummyRoot.Root.Dispatch<CreateGroupChatResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void EditGroupChat(EditGroupChatRequest request, System.Action<EditGroupChatResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<EditGroupChatResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // Event listeners are notified after the caller's handler has run, with data serialized
       // from x at that moment.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void DeleteGroupChat(DeleteGroupChatRequest request, System.Action<DeleteGroupChatResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // Everything inside this closure, including the request conversion, runs when CallDelayed
      // decides.
      ApiDummyRoot.Root.Dispatch<DeleteGroupChatResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetGroupChatInfo(GetGroupChatInfoRequest request, System.Action<GetGroupChatInfoResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetGroupChatInfoResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // The round trip through x.ToJson() and JsonMapper.ToObject yields generic data that any
       // IResponseRaiser listener can inspect without the response class.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetGroupChatMemberList(GetGroupChatMemberListRequest request, System.Action<GetGroupChatMemberListResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // Dispatch<GetGroupChatMemberListResponse> makes x match the success delegate's parameter
      // type exactly.
      ApiDummyRoot.Root.Dispatch<GetGroupChatMemberListResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    /// <summary>
    /// Returns right away. Search results reach the caller only through success.
    /// </summary>
    public void SearchUserByName(SearchUserByNameRequest request, System.Action<SearchUserByNameResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<SearchUserByNameResponse>(Request(request), err => {
       // Failures are reported only to the caller and are never passed through RaiseResponded.
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void InvitePrivateChatMember(InvitePrivateChatMemberRequest request, System.Action<InvitePrivateChatMemberResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<InvitePrivateChatMemberResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // An exception from success stops the event for this invite from being raised.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void LeaveGroupChatMember(LeaveGroupChatMemberRequest request, System.Action<LeaveGroupChatMemberResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // This call goes to the same shared ApiDummyRoot.Root as all other requests, so any
      // membership state Root tracks is visible to later group chat calls.
      ApiDummyRoot.Root.Dispatch<LeaveGroupChatMemberResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void BanishPrivateChatMember(BanishPrivateChatMemberRequest request, System.Action<BanishPrivateChatMemberResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<BanishPrivateChatMemberResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // Mutations success makes to x are picked up by the serialization that follows.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetUserProfile(GetUserProfileRequest request, System.Action<GetUserProfileResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // The profile request is turned into the dispatch form by Request only when the closure
      // runs.
      ApiDummyRoot.Root.Dispatch<GetUserProfileResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetAllianceMemberVillageInfo(GetAllianceMemberVillageInfoRequest request, System.Action<GetAllianceMemberVillageInfoResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetAllianceMemberVillageInfoResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // The cast to IResponseRaiser lets the call reach RaiseResponded even when it is
       // implemented explicitly.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void CheckBrowseVillageAuthority(CheckBrowseVillageAuthorityRequest request, System.Action<CheckBrowseVillageAuthorityResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // Changing this type argument requires changing the success delegate's type to match, or
      // success(x) stops compiling.
      ApiDummyRoot.Root.Dispatch<CheckBrowseVillageAuthorityResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void ChangeProfileComment(ChangeProfileCommentRequest request, System.Action<ChangeProfileCommentResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<ChangeProfileCommentResponse>(Request(request), err => {
       // A null failure delegate throws here, inside the deferred closure, only when an error
       // arrives.
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void ChangeUserName(ChangeUserNameRequest request, System.Action<ChangeUserNameResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<ChangeUserNameResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // Listeners receive LitJson data parsed from x's JSON, detached from the object the caller
       // keeps.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    /// <summary>
    /// Neither the request nor the callbacks are validated here. Whatever is passed is captured as
    /// is by the closure.
    /// </summary>
    public void GetBlackList(GetBlackListRequest request, System.Action<GetBlackListResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetBlackListResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // The caller's handler runs first. The blacklist data is raised only if it returns without
       // throwing.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void AddBlackList(AddBlackListRequest request, System.Action<AddBlackListResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // Dispatch receives the converted request plus both handlers. Which handler runs depends on
      // Root.
      ApiDummyRoot.Root.Dispatch<AddBlackListResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void DeleteBlackList(DeleteBlackListRequest request, System.Action<DeleteBlackListResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<DeleteBlackListResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // The raised data reflects x after success has finished with it.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetUserCoupon(GetUserCouponRequest request, System.Action<GetUserCouponResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // Each call, including this one, goes to the one static Root object, so Root's state is
      // shared across every method here.
      ApiDummyRoot.Root.Dispatch<GetUserCouponResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetPossessionItem(GetPossessionItemRequest request, System.Action<GetPossessionItemResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetPossessionItemResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // A fresh LitJson structure is built from x's JSON for each raise, so listeners get data
       // independent of x.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetLimitedItem(GetLimitedItemRequest request, System.Action<GetLimitedItemResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // The type argument makes x a GetLimitedItemResponse, matching success's parameter.
      ApiDummyRoot.Root.Dispatch<GetLimitedItemResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetResidentLimitedItem(GetResidentLimitedItemRequest request, System.Action<GetResidentLimitedItemResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetResidentLimitedItemResponse>(Request(request), err => {
       // On error the caller gets the wrapped APIError and listeners get nothing.
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void DeclineLimitedItem(DeclineLimitedItemRequest request, System.Action<DeclineLimitedItemResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<DeclineLimitedItemResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // If success throws, RaiseResponded is never reached for this decline.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void PurchaseLimitedItem(PurchaseLimitedItemRequest request, System.Action<PurchaseLimitedItemResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // The purchase request is converted by Request only at the point the deferred closure
      // executes.
      ApiDummyRoot.Root.Dispatch<PurchaseLimitedItemResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void PurchaseResidentLimitedItem(PurchaseResidentLimitedItemRequest request, System.Action<PurchaseResidentLimitedItemResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<PurchaseResidentLimitedItemResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // Serialization comes after the caller's handler, so changes it makes to x are included in
       // the raised data.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    /// <summary>
    /// Returns immediately. The outcome is delivered later by one of the two callbacks.
    /// </summary>
    public void GetTipsItem(GetTipsItemRequest request, System.Action<GetTipsItemResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetTipsItemResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // The JSON form passed to RaiseResponded lets listeners handle this response with the same
       // code path as every other.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void CloseTipsItem(CloseTipsItemRequest request, System.Action<CloseTipsItemResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // Like every method here, Root is reached only from inside the CallDelayed closure, never
      // directly.
      ApiDummyRoot.Root.Dispatch<CloseTipsItemResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void SetAssist(SetAssistRequest request, System.Action<SetAssistResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<SetAssistResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // Listeners see the assist response only after success has completed without throwing.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void RemoveAssist(RemoveAssistRequest request, System.Action<RemoveAssistResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<RemoveAssistResponse>(Request(request), err => {
       // A dispatch error goes only to failure, wrapped as APIError. There is no event on this
       // branch.
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetSplitUnionDescriptionInfo(GetSplitUnionDescriptionInfoRequest request, System.Action<GetSplitUnionDescriptionInfoResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetSplitUnionDescriptionInfoResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // Listeners receive parsed data rather than x itself, so the caller's object and the raised
       // data stay separate.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetCPLog(GetCPLogRequest request, System.Action<GetCPLogResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // Dispatch<GetCPLogResponse> fixes x's type to match the success delegate.
      ApiDummyRoot.Root.Dispatch<GetCPLogResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetLegionReceiveRewardWorldInfo(GetLegionReceiveRewardWorldInfoRequest request, System.Action<GetLegionReceiveRewardWorldInfoResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetLegionReceiveRewardWorldInfoResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // An exception from the caller's handler prevents this response from being serialized and
       // raised.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void RegisterLegionReceiveRewardWorld(RegisterLegionReceiveRewardWorldRequest request, System.Action<RegisterLegionReceiveRewardWorldResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      // The registration goes to the shared Root, whose resulting state later dispatches from
      // other methods will see.
      ApiDummyRoot.Root.Dispatch<RegisterLegionReceiveRewardWorldResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void GetEventWorldTakeOverCards(GetEventWorldTakeOverCardsRequest request, System.Action<GetEventWorldTakeOverCardsResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<GetEventWorldTakeOverCardsResponse>(Request(request), err => {
       // Request(request) runs when the closure executes, so the request reflects any edits made
       // to it before that moment.
       failure(APIError.DummyError(err));
      },x=> {
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }

    public void RegisterEventWorldTakeOverCards(RegisterEventWorldTakeOverCardsRequest request, System.Action<RegisterEventWorldTakeOverCardsResponse> success, Action<APIError> failure)
    {
     this.CallDelayed(() => { 
      ApiDummyRoot.Root.Dispatch<RegisterEventWorldTakeOverCardsResponse>(Request(request), err => {
       failure(APIError.DummyError(err));
      },x=> {
       // The caller's handler runs before the event, and any change it makes to x appears in the
       // JSON given to RaiseResponded.
       success(x);
       ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson()));
      });
     });
    }
	}
}
