/*
 * Wraps chat and profile server calls as Unity coroutines that report results only through
 * callbacks. Each full overload builds a JsonData argument object and posts it to BaseUrl plus a
 * fixed path through PostTextFromWww, yielding every step so the caller's coroutine waits on the
 * request. A null error handler is replaced by the shared ErrorHandler. Any transport error text
 * is then reported as API.TIMEOUT. Otherwise the raw response goes to ParseResponse with the
 * matching response type's Parse and the success callback. The short overloads pass null for
 * error, cancellation and progress, and nothing happens until the returned IEnumerator is
 * iterated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
public partial class API : APIInterface, IResponseRaiser
{
    /// <param name="groupIdentifierId" type="Number" ></param>
    /// <param name="message" type="String" ></param>
    /// <param name="acquisitionNum" type="Number" ></param>
    /// <param name="shout" type="Boolean" ></param>

    public IEnumerator SayChatRemark(int groupIdentifierId, string message, int acquisitionNum, bool shout, Action<SayChatRemarkResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // The request URL is BaseUrl plus this path. The same concatenation is rebuilt for the
        // debug error text, so BaseUrl is read both when the request starts and again if it fails.
        var path = "/chat/say_chat_remark.php";
        // A fresh JsonData is built for every call, and each indexer assignment adds one key. For
        // example, arguments (7, "hi", 3, true) give an object with group_identifier_id 7, message
        // "hi", acquisition_num 3 and shout true. These are sent as numbers, a string and a
        // boolean.
        JsonData args = new JsonData();
        args["group_identifier_id"] = groupIdentifierId;
        args["message"] = message;
        args["acquisition_num"] = acquisitionNum;
        args["shout"] = shout;

        // Both locals start null, and the two callbacks passed to PostTextFromWww below are their
        // only writers. After the loop, a non-null errorText means failure; otherwise responseJson
        // is handed to ParseResponse.
        string responseJson = null;
        string errorText = null;
        // Each item PostTextFromWww yields is yielded again, so whatever runs this coroutine waits
        // on it directly. throwIfCancelRequested and reportProgress are passed through unchanged
        // and may be null, as they are from every short overload.
        foreach (var www in PostTextFromWww(this.BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseJson = x, x => errorText = x))
            yield return www;

        // The fallback is applied after the request but before either failure path uses error. A
        // call made with a null handler therefore reports both transport and parse failures
        // through the class-wide ErrorHandler.
        if (error == null)
            error = ErrorHandler;

        if (errorText != null)
        {
            // Every transport failure is reported with code API.TIMEOUT, whatever its real cause.
            // Release builds pass only DefaultErrorMessage. Debug builds append a newline, the
            // full URL, a space, the argument JSON, another newline and the raw errorText, so the
            // user's message text can appear in debug output.
            error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
            // Ending the coroutine here means ParseResponse is never reached with a null
            // responseJson, and success is not called on this path.
            yield break;
        }

        // The string labels this call for ParseResponse, and false is passed the same way by every
        // method here. The lambda turns parsed JsonData into the typed response. success is only
        // dereferenced when ParseResponse invokes it, so it must be non-null by then.
        this.ParseResponse<SayChatRemarkResponse>(
            "SayChatRemark", responseJson, false,
            jsonData => SayChatRemarkResponse.Parse(jsonData), 
            x => success(x), 
            error);
    }

    /// <param name="remarkId" type="Number" ></param>
    /// <param name="groupIdentifierId" type="Number" ></param>
    /// <param name="acquisitionNum" type="Number" ></param>

    public IEnumerator DeleteChatRemark(int remarkId, int groupIdentifierId, int acquisitionNum, Action<DeleteChatRemarkResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Deletion sends the remark id together with the group id and acquisition_num, the same
        // pair SayChatRemark sends. Only remark_id is new to this body.
        var path = "/chat/delete_chat_remark.php";
        JsonData args = new JsonData();
        args["remark_id"] = remarkId;
        args["group_identifier_id"] = groupIdentifierId;
        args["acquisition_num"] = acquisitionNum;

        string responseJson = null;
        string errorText = null;
        foreach (var www in PostTextFromWww(this.BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseJson = x, x => errorText = x))
            yield return www;

        if (error == null)
            error = ErrorHandler;

        if (errorText != null)
        {
            error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
            yield break;
        }

        this.ParseResponse<DeleteChatRemarkResponse>(
            "DeleteChatRemark", responseJson, false,
            jsonData => DeleteChatRemarkResponse.Parse(jsonData), 
            x => success(x), 
            error);
    }
    /// <summary>
    /// The full overload is an iterator, so this returns an enumerator that has not started. No
    /// JSON is built and no request is sent until something iterates it, such as StartCoroutine.
    /// </summary>
    public IEnumerator DeleteChatRemark(int remarkId, int groupIdentifierId, int acquisitionNum, Action<DeleteChatRemarkResponse> success)
    {
        return DeleteChatRemark(remarkId, groupIdentifierId, acquisitionNum, success, null, null, null);
    }

    /// <param name="groupChatInfo" type="GroupChatInfo" ></param>

    public IEnumerator CreateGroupChat(GroupChatInfo groupChatInfo, Action<CreateGroupChatResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        var path = "/chat/create_group_chat.php";
        JsonData args = new JsonData();
        // groupChatInfo.ToJsonData() runs on the first MoveNext, not when CreateGroupChat is
        // called. Any exception it throws therefore surfaces inside the coroutine runner rather
        // than at the call site. The nested JsonData becomes the whole value of group_chat_info.
        args["group_chat_info"] = groupChatInfo.ToJsonData();

        string responseJson = null;
        string errorText = null;
        foreach (var www in PostTextFromWww(this.BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseJson = x, x => errorText = x))
            yield return www;

        if (error == null)
            error = ErrorHandler;

        if (errorText != null)
        {
            error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
            yield break;
        }

        this.ParseResponse<CreateGroupChatResponse>(
            "CreateGroupChat", responseJson, false,
            jsonData => CreateGroupChatResponse.Parse(jsonData), 
            x => success(x), 
            error);
    }
    /// <summary>
    /// Supplies null for error, cancellation and progress. Failures go to ErrorHandler, and the
    /// request cannot be cancelled or report progress through this overload.
    /// </summary>
    public IEnumerator CreateGroupChat(GroupChatInfo groupChatInfo, Action<CreateGroupChatResponse> success)
    {
        return CreateGroupChat(groupChatInfo, success, null, null, null);
    }

    /// <param name="groupChatInfo" type="GroupChatInfo" ></param>
    /// <param name="acquisitionNum" type="Number" ></param>

    public IEnumerator EditGroupChat(GroupChatInfo groupChatInfo, int acquisitionNum, Action<EditGroupChatResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        var path = "/chat/edit_group_chat.php";
        JsonData args = new JsonData();
        // Editing sends the same nested group_chat_info object as creation, plus acquisition_num
        // as a second top-level key.
        args["group_chat_info"] = groupChatInfo.ToJsonData();
        args["acquisition_num"] = acquisitionNum;

        string responseJson = null;
        string errorText = null;
        foreach (var www in PostTextFromWww(this.BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseJson = x, x => errorText = x))
            yield return www;

        if (error == null)
            error = ErrorHandler;

        if (errorText != null)
        {
            error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
            yield break;
        }

        this.ParseResponse<EditGroupChatResponse>(
            "EditGroupChat", responseJson, false,
            jsonData => EditGroupChatResponse.Parse(jsonData), 
            x => success(x), 
            error);
    }
    /// <summary>
    /// Same forwarding as the other short overloads: the returned enumerator must still be run for
    /// the edit to be sent.
    /// </summary>
    public IEnumerator EditGroupChat(GroupChatInfo groupChatInfo, int acquisitionNum, Action<EditGroupChatResponse> success)
    {
        return EditGroupChat(groupChatInfo, acquisitionNum, success, null, null, null);
    }

    /// <param name="groupIdentifierId" type="Number" ></param>

    public IEnumerator DeleteGroupChat(int groupIdentifierId, Action<DeleteGroupChatResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // The body holds a single key, group_identifier_id. Deleting and the two group read calls
        // below build identical bodies and differ only in path and response type.
        var path = "/chat/delete_group_chat.php";
        JsonData args = new JsonData();
        args["group_identifier_id"] = groupIdentifierId;

        string responseJson = null;
        string errorText = null;
        foreach (var www in PostTextFromWww(this.BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseJson = x, x => errorText = x))
            yield return www;

        if (error == null)
            error = ErrorHandler;

        if (errorText != null)
        {
            error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
            yield break;
        }

        this.ParseResponse<DeleteGroupChatResponse>(
            "DeleteGroupChat", responseJson, false,
            jsonData => DeleteGroupChatResponse.Parse(jsonData), 
            x => success(x), 
            error);
    }
    public IEnumerator DeleteGroupChat(int groupIdentifierId, Action<DeleteGroupChatResponse> success)
    {
        return DeleteGroupChat(groupIdentifierId, success, null, null, null);
    }

    /// <param name="groupIdentifierId" type="Number" ></param>

    public IEnumerator GetGroupChatInfo(int groupIdentifierId, Action<GetGroupChatInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Reads one group's info with the same one-key body as DeleteGroupChat. The response is
        // parsed by GetGroupChatInfoResponse.Parse.
        var path = "/chat/get_group_chat_info.php";
        JsonData args = new JsonData();
        args["group_identifier_id"] = groupIdentifierId;

        string responseJson = null;
        string errorText = null;
        foreach (var www in PostTextFromWww(this.BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseJson = x, x => errorText = x))
            yield return www;

        if (error == null)
            error = ErrorHandler;

        if (errorText != null)
        {
            error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
            yield break;
        }

        this.ParseResponse<GetGroupChatInfoResponse>(
            "GetGroupChatInfo", responseJson, false,
            jsonData => GetGroupChatInfoResponse.Parse(jsonData), 
            x => success(x), 
            error);
    }
    public IEnumerator GetGroupChatInfo(int groupIdentifierId, Action<GetGroupChatInfoResponse> success)
    {
        return GetGroupChatInfo(groupIdentifierId, success, null, null, null);
    }

    /// <param name="groupIdentifierId" type="Number" ></param>

    public IEnumerator GetGroupChatMemberList(int groupIdentifierId, Action<GetGroupChatMemberListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Same one-key body again. Only the path and GetGroupChatMemberListResponse distinguish
        // this member-list read from the info read above.
        var path = "/chat/get_group_chat_member_list.php";
        JsonData args = new JsonData();
        args["group_identifier_id"] = groupIdentifierId;

        string responseJson = null;
        string errorText = null;
        foreach (var www in PostTextFromWww(this.BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseJson = x, x => errorText = x))
            yield return www;

        if (error == null)
            error = ErrorHandler;

        if (errorText != null)
        {
            error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
            yield break;
        }

        this.ParseResponse<GetGroupChatMemberListResponse>(
            "GetGroupChatMemberList", responseJson, false,
            jsonData => GetGroupChatMemberListResponse.Parse(jsonData), 
            x => success(x), 
            error);
    }
    public IEnumerator GetGroupChatMemberList(int groupIdentifierId, Action<GetGroupChatMemberListResponse> success)
    {
        return GetGroupChatMemberList(groupIdentifierId, success, null, null, null);
    }

    /// <param name="userName" type="String" ></param>

    public IEnumerator SearchUserByName(string userName, Action<SearchUserByNameResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // userName is copied into the body unchanged. Nothing here trims it, checks its length or
        // rejects an empty string.
        var path = "/chat/search_user_by_name.php";
        JsonData args = new JsonData();
        args["user_name"] = userName;

        string responseJson = null;
        string errorText = null;
        foreach (var www in PostTextFromWww(this.BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseJson = x, x => errorText = x))
            yield return www;

        if (error == null)
            error = ErrorHandler;

        if (errorText != null)
        {
            error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
            yield break;
        }

        this.ParseResponse<SearchUserByNameResponse>(
            "SearchUserByName", responseJson, false,
            jsonData => SearchUserByNameResponse.Parse(jsonData), 
            x => success(x), 
            error);
    }
    public IEnumerator SearchUserByName(string userName, Action<SearchUserByNameResponse> success)
    {
        // Forwards with null handlers, so a failed search reaches only ErrorHandler.
        return SearchUserByName(userName, success, null, null, null);
    }

    /// <param name="groupIdentifierId" type="Number" ></param>
    /// <param name="userId" type="Number" ></param>

    public IEnumerator InvitePrivateChatMember(int groupIdentifierId, int userId, Action<InvitePrivateChatMemberResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Invite and BanishPrivateChatMember send the same two keys, group_identifier_id and
        // user_id. Only the path tells the server which action is meant.
        var path = "/chat/invite_private_chat_member.php";
        JsonData args = new JsonData();
        args["group_identifier_id"] = groupIdentifierId;
        args["user_id"] = userId;

        string responseJson = null;
        string errorText = null;
        foreach (var www in PostTextFromWww(this.BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseJson = x, x => errorText = x))
            yield return www;

        if (error == null)
            error = ErrorHandler;

        if (errorText != null)
        {
            error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
            yield break;
        }

        this.ParseResponse<InvitePrivateChatMemberResponse>(
            "InvitePrivateChatMember", responseJson, false,
            jsonData => InvitePrivateChatMemberResponse.Parse(jsonData), 
            x => success(x), 
            error);
    }
    public IEnumerator InvitePrivateChatMember(int groupIdentifierId, int userId, Action<InvitePrivateChatMemberResponse> success)
    {
        return InvitePrivateChatMember(groupIdentifierId, userId, success, null, null, null);
    }

    /// <param name="groupIdentifierId" type="Number" ></param>

    public IEnumerator LeaveGroupChatMember(int groupIdentifierId, Action<LeaveGroupChatMemberResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Only the group id is sent. No user id is included, so the body does not name who leaves.
        var path = "/chat/leave_group_chat_member.php";
        JsonData args = new JsonData();
        args["group_identifier_id"] = groupIdentifierId;

        string responseJson = null;
        string errorText = null;
        foreach (var www in PostTextFromWww(this.BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseJson = x, x => errorText = x))
            yield return www;

        if (error == null)
            error = ErrorHandler;

        if (errorText != null)
        {
            error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
            yield break;
        }

        this.ParseResponse<LeaveGroupChatMemberResponse>(
            "LeaveGroupChatMember", responseJson, false,
            jsonData => LeaveGroupChatMemberResponse.Parse(jsonData), 
            x => success(x), 
            error);
    }
    public IEnumerator LeaveGroupChatMember(int groupIdentifierId, Action<LeaveGroupChatMemberResponse> success)
    {
        return LeaveGroupChatMember(groupIdentifierId, success, null, null, null);
    }

    /// <param name="groupIdentifierId" type="Number" ></param>
    /// <param name="userId" type="Number" ></param>

    public IEnumerator BanishPrivateChatMember(int groupIdentifierId, int userId, Action<BanishPrivateChatMemberResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Same body shape as InvitePrivateChatMember: group_identifier_id and user_id, in that
        // order of assignment.
        var path = "/chat/banish_private_chat_member.php";
        JsonData args = new JsonData();
        args["group_identifier_id"] = groupIdentifierId;
        args["user_id"] = userId;

        string responseJson = null;
        string errorText = null;
        foreach (var www in PostTextFromWww(this.BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseJson = x, x => errorText = x))
            yield return www;

        if (error == null)
            error = ErrorHandler;

        if (errorText != null)
        {
            error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
            yield break;
        }

        this.ParseResponse<BanishPrivateChatMemberResponse>(
            "BanishPrivateChatMember", responseJson, false,
            jsonData => BanishPrivateChatMemberResponse.Parse(jsonData), 
            x => success(x), 
            error);
    }
    public IEnumerator BanishPrivateChatMember(int groupIdentifierId, int userId, Action<BanishPrivateChatMemberResponse> success)
    {
        return BanishPrivateChatMember(groupIdentifierId, userId, success, null, null, null);
    }

    /// <param name="userId" type="Number" ></param>

    public IEnumerator GetUserProfile(int userId, Action<GetUserProfileResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Profile calls post under the /profile prefix instead of /chat. The flow is unchanged,
        // and the body carries the id under the key user_id.
        var path = "/profile/get_user_profile.php";
        JsonData args = new JsonData();
        args["user_id"] = userId;

        string responseJson = null;
        string errorText = null;
        foreach (var www in PostTextFromWww(this.BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseJson = x, x => errorText = x))
            yield return www;

        if (error == null)
            error = ErrorHandler;

        if (errorText != null)
        {
            error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
            yield break;
        }

        this.ParseResponse<GetUserProfileResponse>(
            "GetUserProfile", responseJson, false,
            jsonData => GetUserProfileResponse.Parse(jsonData), 
            x => success(x), 
            error);
    }
    public IEnumerator GetUserProfile(int userId, Action<GetUserProfileResponse> success)
    {
        return GetUserProfile(userId, success, null, null, null);
    }

    /// <param name="targetUserId" type="Number" ></param>

    public IEnumerator GetAllianceMemberVillageInfo(int targetUserId, Action<GetAllianceMemberVillageInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // The id goes under target_user_id here, not under user_id as in GetUserProfile. Reusing a
        // body builder across these two calls would send the wrong key.
        var path = "/profile/get_alliance_member_village_info.php";
        JsonData args = new JsonData();
        args["target_user_id"] = targetUserId;

        string responseJson = null;
        string errorText = null;
        foreach (var www in PostTextFromWww(this.BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseJson = x, x => errorText = x))
            yield return www;

        if (error == null)
            error = ErrorHandler;

        if (errorText != null)
        {
            error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
            yield break;
        }

        this.ParseResponse<GetAllianceMemberVillageInfoResponse>(
            "GetAllianceMemberVillageInfo", responseJson, false,
            jsonData => GetAllianceMemberVillageInfoResponse.Parse(jsonData), 
            x => success(x), 
            error);
    }
    public IEnumerator GetAllianceMemberVillageInfo(int targetUserId, Action<GetAllianceMemberVillageInfoResponse> success)
    {
        return GetAllianceMemberVillageInfo(targetUserId, success, null, null, null);
    }

    /// <param name="targetUserId" type="Number" ></param>
    /// <param name="targetVillageId" type="Number" ></param>

    public IEnumerator CheckBrowseVillageAuthority(int targetUserId, int targetVillageId, Action<CheckBrowseVillageAuthorityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        // Two keys are sent, target_user_id and target_village_id. Both are plain ints with no
        // range check here, so zero or negative values are posted as they are.
        var path = "/profile/check_browse_village_authority.php";
        JsonData args = new JsonData();
        args["target_user_id"] = targetUserId;
        args["target_village_id"] = targetVillageId;

        string responseJson = null;
        string errorText = null;
        foreach (var www in PostTextFromWww(this.BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseJson = x, x => errorText = x))
            yield return www;

        if (error == null)
            error = ErrorHandler;

        if (errorText != null)
        {
            error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
            yield break;
        }

        this.ParseResponse<CheckBrowseVillageAuthorityResponse>(
            "CheckBrowseVillageAuthority", responseJson, false,
            jsonData => CheckBrowseVillageAuthorityResponse.Parse(jsonData), 
            x => success(x), 
            error);
    }
    public IEnumerator CheckBrowseVillageAuthority(int targetUserId, int targetVillageId, Action<CheckBrowseVillageAuthorityResponse> success)
    {
        return CheckBrowseVillageAuthority(targetUserId, targetVillageId, success, null, null, null);
    }

    /// <param name="comment" type="String" ></param>

    public IEnumerator ChangeProfileComment(string comment, Action<ChangeProfileCommentResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        var path = "/profile/change_profile_comment.php";
        JsonData args = new JsonData();
        // A null comment leaves the key out of the body entirely rather than sending it as null.
        // An empty string is still sent as an empty comment value.
        if (comment != null)
            args["comment"] = comment;

        string responseJson = null;
        string errorText = null;
        foreach (var www in PostTextFromWww(this.BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseJson = x, x => errorText = x))
            yield return www;

        if (error == null)
            error = ErrorHandler;

        if (errorText != null)
        {
            error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
            yield break;
        }

        this.ParseResponse<ChangeProfileCommentResponse>(
            "ChangeProfileComment", responseJson, false,
            jsonData => ChangeProfileCommentResponse.Parse(jsonData), 
            x => success(x), 
            error);
    }
    public IEnumerator ChangeProfileComment(string comment, Action<ChangeProfileCommentResponse> success)
    {
        return ChangeProfileComment(comment, success, null, null, null);
    }

    /// <param name="name" type="String" ></param>

    public IEnumerator ChangeUserName(string name, Action<ChangeUserNameResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
        var path = "/profile/change_user_name.php";
        JsonData args = new JsonData();
        // Unlike comment in ChangeProfileComment, name is assigned even when it is null. There is
        // no null check before the assignment.
        args["name"] = name;

        string responseJson = null;
        string errorText = null;
        foreach (var www in PostTextFromWww(this.BaseUrl + path, args, false, throwIfCancelRequested, reportProgress, x => responseJson = x, x => errorText = x))
            yield return www;

        if (error == null)
            error = ErrorHandler;

        if (errorText != null)
        {
            error(API.TIMEOUT, DefaultErrorMessage + (!Debug.isDebugBuild ? string.Empty : "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText), null);
            yield break;
        }

        this.ParseResponse<ChangeUserNameResponse>(
            "ChangeUserName", responseJson, false,
            jsonData => ChangeUserNameResponse.Parse(jsonData), 
            x => success(x), 
            error);
    }
    public IEnumerator ChangeUserName(string name, Action<ChangeUserNameResponse> success)
    {
        // Forwards with null error, cancellation and progress. The rename is sent only once the
        // returned enumerator is iterated.
        return ChangeUserName(name, success, null, null, null);
    }

    /// <summary>
    /// Calls a four-argument GetBlackList with null for the error handler, cancellation and
    /// progress, and returns its enumerator as it is.
    /// </summary>
    public IEnumerator GetBlackList(Action<GetBlackListResponse> success)
    {
        return GetBlackList(success, null, null, null);
    }
}

}
