/*
 * Wraps callback-style APIInterface calls for group chats, user search, invitations, profiles,
 * village info, blacklists, coupons and items into Solleren.IteratorTasks Task objects. Each full
 * overload follows one recipe: create a CancellationTokenSource, build a closure that checks its
 * token, turn the optional IProgress<float> into an Action<float> or null, and give the API call
 * to a new Task as a lambda that receives the task's success callback. Errors go to ThrowOnError,
 * a static member of this partial class. The token source is stored on the task's Cancellation
 * property, and that is the only way outside code can reach it. The shorter overloads pass a typed
 * null progress and delegate to the full ones, and no API call runs inside any of these methods
 * because it sits inside the lambda the task holds.
 */
using System;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models.Tasks
{
    using Solleren.IteratorTasks;
    public static partial class ApiExtensions
    {
        /// <summary>
        /// グループチャットを作成する
        /// </summary>
        /// <param name="groupChatInfo"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<CreateGroupChatResponse> CreateGroupChatAsync(this APIInterface api, GroupChatInfo groupChatInfo, IProgress<float> progress)
        {
            // A new source is made on every call, so cancelling one returned task never reaches
            // another task's check. The closure below captures this same local, and
            // task.Cancellation exposes it, so both refer to one source.
            var cts = new CancellationTokenSource();
            // This closure is passed as checkCancellationRequested so the API call can poll for
            // cancellation. Its body reads cts.Token each time it runs, not a value copied here,
            // so a cancellation requested after this method returns is still seen.
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            // This stays null when no progress sink is given, so the API call gets a null progress
            // delegate rather than a wrapper around nothing. For example,
            // CreateGroupChatAsync(api, info, null) ends up passing progress: null.
            Action<float> report = null;
            if (progress != null)
            {
                // The method group binds a delegate to this particular progress instance. Reports
                // from the API call therefore go straight to the caller's IProgress<float>, and
                // the float is passed through without any scaling here.
                report = progress.Report;
            }


            // The lambda's parameter is the task's own success callback, passed on as the API
            // call's success argument, so the CreateGroupChatResponse handed to that callback
            // becomes the task's result. Named arguments keep the mapping correct whatever the
            // parameter order of CreateGroupChat. This method has no progress-less overload, so
            // callers always supply the progress argument, and null is accepted.
            var task = new Task<CreateGroupChatResponse>(success => api.CreateGroupChat(
                                           groupChatInfo: groupChatInfo,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            // This must be set before returning because cts is a local variable. Without this
            // assignment nothing outside could request cancellation, and the check closure would
            // watch a source no one can cancel.
            task.Cancellation = cts;
            return task;
        }

        
        /// <summary>
        /// グループチャット情報を変更する
        /// </summary>
        /// <param name="groupChatInfo"></param>
        /// <param name="acquisitionNum"></param>
        /// <returns></returns>
        public static Task<EditGroupChatResponse> EditGroupChatAsync(this APIInterface api, GroupChatInfo groupChatInfo, int acquisitionNum)
        {
            // This is the same as calling the four-argument overload with no progress sink. The
            // cast makes that overload the explicit target, so a bare null cannot become ambiguous
            // if another overload with a reference-typed fourth parameter is added later.
            return EditGroupChatAsync(api, groupChatInfo, acquisitionNum, (IProgress<float>)null);
        }

        /// <summary>
        /// グループチャット情報を変更する
        /// </summary>
        /// <param name="groupChatInfo"></param>
        /// <param name="acquisitionNum"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<EditGroupChatResponse> EditGroupChatAsync(this APIInterface api, GroupChatInfo groupChatInfo, int acquisitionNum, IProgress<float> progress)
        {
            // This is a per-call source, as in CreateGroupChatAsync. Nothing is shared between
            // calls, so two edits issued back to back can be cancelled independently through their
            // own tasks.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // acquisitionNum is forwarded unchanged along with groupChatInfo. No range check is
            // made here, so any int, including zero or a negative value, reaches EditGroupChat
            // exactly as given.
            var task = new Task<EditGroupChatResponse>(success => api.EditGroupChat(
                                           groupChatInfo: groupChatInfo,
                                           acquisitionNum: acquisitionNum,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            // This exposes the edit's token source, so the caller can cancel it through the
            // returned task.
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// グループチャットを削除する
        /// </summary>
        /// <param name="groupIdentifierId"></param>
        /// <returns></returns>
        public static Task<DeleteGroupChatResponse> DeleteGroupChatAsync(this APIInterface api, int groupIdentifierId)
        {
            // For example, DeleteGroupChatAsync(api, 7) becomes DeleteGroupChatAsync(api, 7,
            // null). That leaves report null and builds a task whose lambda calls DeleteGroupChat
            // with groupIdentifierId 7 and progress null.
            return DeleteGroupChatAsync(api, groupIdentifierId, (IProgress<float>)null);
        }

        /// <summary>
        /// グループチャットを削除する
        /// </summary>
        /// <param name="groupIdentifierId"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<DeleteGroupChatResponse> DeleteGroupChatAsync(this APIInterface api, int groupIdentifierId, IProgress<float> progress)
        {
            // This is a fresh token source for this deletion. It is referenced only by the closure
            // below and by the returned task.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // The lambda captures groupIdentifierId as it was at this call. Because it is an int
            // parameter, later changes in the caller's own variables cannot alter the id that gets
            // sent.
            var task = new Task<DeleteGroupChatResponse>(success => api.DeleteGroupChat(
                                           groupIdentifierId: groupIdentifierId,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// グループチャット情報を取得
        /// </summary>
        /// <param name="groupIdentifierId"></param>
        /// <returns></returns>
        public static Task<GetGroupChatInfoResponse> GetGroupChatInfoAsync(this APIInterface api, int groupIdentifierId)
        {
            // This is the progress-less form. The typed null keeps overload selection fixed on the
            // IProgress<float> version.
            return GetGroupChatInfoAsync(api, groupIdentifierId, (IProgress<float>)null);
        }

        /// <summary>
        /// グループチャット情報を取得
        /// </summary>
        /// <param name="groupIdentifierId"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<GetGroupChatInfoResponse> GetGroupChatInfoAsync(this APIInterface api, int groupIdentifierId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // This uses the same wrapping as the other lookups: success comes from the task,
            // failures go to ThrowOnError, and the check closure and report delegate built above
            // are passed by name.
            var task = new Task<GetGroupChatInfoResponse>(success => api.GetGroupChatInfo(
                                           groupIdentifierId: groupIdentifierId,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }

        
        /// <summary>
        /// グループチャットのメンバーリストを取得
        /// </summary>
        /// <param name="groupIdentifierId"></param>
        /// <returns></returns>
        public static Task<GetGroupChatMemberListResponse> GetGroupChatMemberListAsync(this APIInterface api, int groupIdentifierId)
        {
            // This forwards with null progress, so member list retrieval reports no progress to
            // the caller.
            return GetGroupChatMemberListAsync(api, groupIdentifierId, (IProgress<float>)null);
        }

        /// <summary>
        /// グループチャットのメンバーリストを取得
        /// </summary>
        /// <param name="groupIdentifierId"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<GetGroupChatMemberListResponse> GetGroupChatMemberListAsync(this APIInterface api, int groupIdentifierId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // The request is keyed only by groupIdentifierId. The response type
            // GetGroupChatMemberListResponse fixes what the success callback must carry for the
            // task to complete with a value.
            var task = new Task<GetGroupChatMemberListResponse>(success => api.GetGroupChatMemberList(
                                           groupIdentifierId: groupIdentifierId,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// ユーザを検索
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public static Task<SearchUserByNameResponse> SearchUserByNameAsync(this APIInterface api, string userName)
        {
            // userName is passed on as it is. Null or empty strings are not filtered here and
            // reach SearchUserByName unchanged.
            return SearchUserByNameAsync(api, userName, (IProgress<float>)null);
        }

        /// <summary>
        /// ユーザを検索
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<SearchUserByNameResponse> SearchUserByNameAsync(this APIInterface api, string userName, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // Because strings are immutable, what SearchUserByName receives when the task runs is
            // exactly the value given at this call, even if the caller later assigns a new string
            // to its own variable.
            var task = new Task<SearchUserByNameResponse>(success => api.SearchUserByName(
                                           userName: userName,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// プライベートグループチャットへユーザーを招待
        /// </summary>
        /// <param name="groupIdentifierId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static Task<InvitePrivateChatMemberResponse> InvitePrivateChatMemberAsync(this APIInterface api, int groupIdentifierId, int userId)
        {
            // Both ids are forwarded in the same order: groupIdentifierId, then userId. Swapping
            // them at a call site would still compile because both are int, so callers must keep
            // the order right.
            return InvitePrivateChatMemberAsync(api, groupIdentifierId, userId, (IProgress<float>)null);
        }

        /// <summary>
        /// プライベートグループチャットへユーザーを招待
        /// </summary>
        /// <param name="groupIdentifierId"></param>
        /// <param name="userId"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<InvitePrivateChatMemberResponse> InvitePrivateChatMemberAsync(this APIInterface api, int groupIdentifierId, int userId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // Named arguments map groupIdentifierId and userId explicitly. This keeps the line
            // correct if InvitePrivateChatMember's parameters are reordered, but it does not
            // protect the caller's own positional call above.
            var task = new Task<InvitePrivateChatMemberResponse>(success => api.InvitePrivateChatMember(
                                           groupIdentifierId: groupIdentifierId,
                                           userId: userId,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// グループチャット脱退
        /// </summary>
        /// <param name="groupIdentifierId"></param>
        /// <returns></returns>
        public static Task<LeaveGroupChatMemberResponse> LeaveGroupChatMemberAsync(this APIInterface api, int groupIdentifierId)
        {
            // This is the progress-less form for leaving a group chat. It still returns a task
            // carrying its own cancellable token source.
            return LeaveGroupChatMemberAsync(api, groupIdentifierId, (IProgress<float>)null);
        }

        /// <summary>
        /// グループチャット脱退
        /// </summary>
        /// <param name="groupIdentifierId"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<LeaveGroupChatMemberResponse> LeaveGroupChatMemberAsync(this APIInterface api, int groupIdentifierId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // Only the group id is sent and no user id is passed. Which member leaves is therefore
            // not decided in this method.
            var task = new Task<LeaveGroupChatMemberResponse>(success => api.LeaveGroupChatMember(
                                           groupIdentifierId: groupIdentifierId,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// プライベートグループチャットからユーザーを追放
        /// </summary>
        /// <param name="groupIdentifierId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static Task<BanishPrivateChatMemberResponse> BanishPrivateChatMemberAsync(this APIInterface api, int groupIdentifierId, int userId)
        {
            // This uses the same id order as InvitePrivateChatMemberAsync: the group first, then
            // the user to remove.
            return BanishPrivateChatMemberAsync(api, groupIdentifierId, userId, (IProgress<float>)null);
        }

        /// <summary>
        /// プライベートグループチャットからユーザーを追放
        /// </summary>
        /// <param name="groupIdentifierId"></param>
        /// <param name="userId"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<BanishPrivateChatMemberResponse> BanishPrivateChatMemberAsync(this APIInterface api, int groupIdentifierId, int userId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // This mirrors the invite call and differs only in the API method invoked and the
            // response type the success callback carries.
            var task = new Task<BanishPrivateChatMemberResponse>(success => api.BanishPrivateChatMember(
                                           groupIdentifierId: groupIdentifierId,
                                           userId: userId,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// プロフィール情報を取得
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static Task<GetUserProfileResponse> GetUserProfileAsync(this APIInterface api, int userId)
        {
            // For example, GetUserProfileAsync(api, 42) runs GetUserProfileAsync(api, 42, null).
            // report stays null, and the task's lambda calls GetUserProfile with userId 42 and
            // progress null.
            return GetUserProfileAsync(api, userId, (IProgress<float>)null);
        }

        /// <summary>
        /// プロフィール情報を取得
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<GetUserProfileResponse> GetUserProfileAsync(this APIInterface api, int userId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // Besides the four shared delegates, the profile request carries only userId.
            var task = new Task<GetUserProfileResponse>(success => api.GetUserProfile(
                                           userId: userId,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// フレンドの村情報を取得する
        /// </summary>
        /// <param name="targetUserId"></param>
        /// <returns></returns>
        public static Task<GetAllianceMemberVillageInfoResponse> GetAllianceMemberVillageInfoAsync(this APIInterface api, int targetUserId)
        {
            // The parameter here is named targetUserId, not userId. The named argument in the full
            // overload must match GetAllianceMemberVillageInfo's own parameter name.
            return GetAllianceMemberVillageInfoAsync(api, targetUserId, (IProgress<float>)null);
        }

        /// <summary>
        /// フレンドの村情報を取得する
        /// </summary>
        /// <param name="targetUserId"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<GetAllianceMemberVillageInfoResponse> GetAllianceMemberVillageInfoAsync(this APIInterface api, int targetUserId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // The village info request differs from the profile request only in the name of the
            // target id and in the response type.
            var task = new Task<GetAllianceMemberVillageInfoResponse>(success => api.GetAllianceMemberVillageInfo(
                                           targetUserId: targetUserId,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// 対象の村の閲覧権限をチェックする
        /// </summary>
        /// <param name="targetUserId"></param>
        /// <param name="targetVillageId"></param>
        /// <returns></returns>
        public static Task<CheckBrowseVillageAuthorityResponse> CheckBrowseVillageAuthorityAsync(this APIInterface api, int targetUserId, int targetVillageId)
        {
            // There are two int ids again, with targetUserId before targetVillageId, and both are
            // forwarded in that order. Mixing them up at a call site would not cause a compile
            // error.
            return CheckBrowseVillageAuthorityAsync(api, targetUserId, targetVillageId, (IProgress<float>)null);
        }

        /// <summary>
        /// 対象の村の閲覧権限をチェックする
        /// </summary>
        /// <param name="targetUserId"></param>
        /// <param name="targetVillageId"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<CheckBrowseVillageAuthorityResponse> CheckBrowseVillageAuthorityAsync(this APIInterface api, int targetUserId, int targetVillageId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // Both ids are passed by name, so their order here does not depend on
            // CheckBrowseVillageAuthority's signature.
            var task = new Task<CheckBrowseVillageAuthorityResponse>(success => api.CheckBrowseVillageAuthority(
                                           targetUserId: targetUserId,
                                           targetVillageId: targetVillageId,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// プロフィールコメントを変更する
        /// </summary>
        /// <param name="comment"></param>
        /// <returns></returns>
        public static Task<ChangeProfileCommentResponse> ChangeProfileCommentAsync(this APIInterface api, string comment)
        {
            // The comment text is forwarded without trimming, length checks or a null check.
            return ChangeProfileCommentAsync(api, comment, (IProgress<float>)null);
        }

        /// <summary>
        /// プロフィールコメントを変更する
        /// </summary>
        /// <param name="comment"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<ChangeProfileCommentResponse> ChangeProfileCommentAsync(this APIInterface api, string comment, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // comment reaches ChangeProfileComment exactly as received, so any null or empty value
            // is left for the API call to handle.
            var task = new Task<ChangeProfileCommentResponse>(success => api.ChangeProfileComment(
                                           comment: comment,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// ユーザ名を変更する
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Task<ChangeUserNameResponse> ChangeUserNameAsync(this APIInterface api, string name)
        {
            // This has the same shape as ChangeProfileCommentAsync, with the new name as the only
            // payload.
            return ChangeUserNameAsync(api, name, (IProgress<float>)null);
        }

        /// <summary>
        /// ユーザ名を変更する
        /// </summary>
        /// <param name="name"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<ChangeUserNameResponse> ChangeUserNameAsync(this APIInterface api, string name, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // name is forwarded unchanged. No format or uniqueness rule is enforced in this
            // method.
            var task = new Task<ChangeUserNameResponse>(success => api.ChangeUserName(
                                           name: name,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// ブラックリストを取得する
        /// </summary>
        /// <returns></returns>
        public static Task<GetBlackListResponse> GetBlackListAsync(this APIInterface api)
        {
            // This is the only request in this file with no payload. Besides api, only the typed
            // null progress is forwarded.
            return GetBlackListAsync(api, (IProgress<float>)null);
        }

        /// <summary>
        /// ブラックリストを取得する
        /// </summary>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<GetBlackListResponse> GetBlackListAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // There is no payload argument, so the call carries just the success, error,
            // cancellation-check and progress delegates.
            var task = new Task<GetBlackListResponse>(success => api.GetBlackList(
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// ブラックリスト登録を行う
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static Task<AddBlackListResponse> AddBlackListAsync(this APIInterface api, int userId)
        {
            // This adds userId to the blacklist through the full overload, with no progress sink.
            return AddBlackListAsync(api, userId, (IProgress<float>)null);
        }

        /// <summary>
        /// ブラックリスト登録を行う
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<AddBlackListResponse> AddBlackListAsync(this APIInterface api, int userId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // Adding the same userId twice produces two separate tasks, each with its own token
            // source. Nothing here removes duplicates.
            var task = new Task<AddBlackListResponse>(success => api.AddBlackList(
                                           userId: userId,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// ブラックリストの削除を行う
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static Task<DeleteBlackListResponse> DeleteBlackListAsync(this APIInterface api, int userId)
        {
            // This is the counterpart of AddBlackListAsync and takes the same single int argument.
            return DeleteBlackListAsync(api, userId, (IProgress<float>)null);
        }

        /// <summary>
        /// ブラックリストの削除を行う
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<DeleteBlackListResponse> DeleteBlackListAsync(this APIInterface api, int userId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // Removal takes the id in the same userId form as addition, so the same value can be
            // used for both calls.
            var task = new Task<DeleteBlackListResponse>(success => api.DeleteBlackList(
                                           userId: userId,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// 対象ユーザのクーポン情報を取得
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static Task<GetUserCouponResponse> GetUserCouponAsync(this APIInterface api, int userId)
        {
            // This forwards userId with null progress to fetch that user's coupon information.
            return GetUserCouponAsync(api, userId, (IProgress<float>)null);
        }

        /// <summary>
        /// 対象ユーザのクーポン情報を取得
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<GetUserCouponResponse> GetUserCouponAsync(this APIInterface api, int userId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // As with the other per-user lookups, the coupon request is not sent here. It sits in
            // the lambda held by the task until the task runs it.
            var task = new Task<GetUserCouponResponse>(success => api.GetUserCoupon(
                                           userId: userId,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// 対象ユーザの所持アイテム情報を取得
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static Task<GetPossessionItemResponse> GetPossessionItemAsync(this APIInterface api, int userId)
        {
            // This forwards userId with null progress to fetch the items that user possesses.
            return GetPossessionItemAsync(api, userId, (IProgress<float>)null);
        }

        /// <summary>
        /// 対象ユーザの所持アイテム情報を取得
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Task<GetPossessionItemResponse> GetPossessionItemAsync(this APIInterface api, int userId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () =>
            {
                cts.Token.ThrowIfCancellationRequested();
            };

            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }


            // This follows the same recipe as GetUserCouponAsync; only the API method and
            // GetPossessionItemResponse differ.
            var task = new Task<GetPossessionItemResponse>(success => api.GetPossessionItem(
                                           userId: userId,
                                           success: success,
                                           error: ThrowOnError,
                                           checkCancellationRequested: throwIfCancellationRequested,
                                           progress: report));
            task.Cancellation = cts;
            return task;
        }
        
        /// <summary>
        /// 対象ユーザの限定アイテムを取得
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static Task<GetLimitedItemResponse> GetLimitedItemAsync(this APIInterface api, int userId)
        {
            // This delegates to the three-argument GetLimitedItemAsync with a typed null progress,
            // the same shortcut used by the other progress-less overloads.
            return GetLimitedItemAsync(api, userId, (IProgress<float>)null);
        }
    }
}
