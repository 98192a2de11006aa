/*
 * Wraps callback-based calls on APIInterface, for war and strife maps, scores, member info,
 * bookmarks, a picture box, territory info and chat, into Task objects from
 * Solleren.IteratorTasks. Each method with a progress parameter builds the same pieces: a fresh
 * CancellationTokenSource, a closure that checks that source's token, and a float reporter bound
 * to the optional IProgress. These go into a lambda that receives the success delegate from the
 * Task constructor, and the source is then stored on the task's Cancellation property. Each
 * shorter overload only forwards with a null progress.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{
	public static partial class ApiExtensions
	{
		/// <summary>
		/// Unlike most methods here, this one has no overload without progress, so callers must
		/// pass an argument for progress, which may be null. villageId is captured by the lambda
		/// and reaches GetWarControlRatio unchanged.
		/// </summary>
		public static Task<GetWarControlRatioResponse> GetWarControlRatioAsync( this APIInterface api, int villageId, IProgress<float> progress )
		{
			// A new source is made on every call, so cancelling one returned task does not affect
			// any other task built by these methods.
			var cts = new CancellationTokenSource();

			// The closure captures cts itself rather than the task. It therefore sees the same
			// source that task.Cancellation exposes, even though that property is assigned only
			// after the Task is constructed.
			var throwIfCancellationRequested = new System.Action(() =>
			{
				cts.Token.ThrowIfCancellationRequested();
			});

			// The null check matters because binding progress.Report into a delegate would fail on
			// a null progress. The api method is handed a null reporter instead.
			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			// The Task constructor supplies success. It is passed along with ThrowOnError, the
			// cancellation check and the reporter, in the order the api signature expects.
			var task = new Task<GetWarControlRatioResponse>( success => api.GetWarControlRatio( villageId, success, ThrowOnError, throwIfCancellationRequested, report ) );

			// Storing the source here links cancellation requests made through the task to the
			// check that the api method calls.
			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Forwards with a null progress, which produces a null reporter in the overload below.
		/// </summary>
		public static Task<GetWarMapInfoResponse> GetWarMapInfoAsync( this APIInterface api, string clientLastMapSyncTime )
		{
			return GetWarMapInfoAsync( api, clientLastMapSyncTime, null as IProgress<float> );
		}

		/// <summary>
		/// clientLastMapSyncTime is passed through as given, with no parsing, null check or
		/// formatting here.
		/// </summary>
		public static Task<GetWarMapInfoResponse> GetWarMapInfoAsync( this APIInterface api, string clientLastMapSyncTime, IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action( () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			} );

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			// Same wiring as the war control ratio call; only the target method and its first
			// argument differ.
			var task = new Task<GetWarMapInfoResponse>( success => api.GetWarMapInfo( clientLastMapSyncTime, success, ThrowOnError, throwIfCancellationRequested, report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Takes no request data and forwards with a null progress.
		/// </summary>
		public static Task<GetWarScoreResponse> GetWarScoreAsync( this APIInterface api )
		{
			return GetWarScoreAsync( api, null as IProgress<float> );
		}

		/// <summary>
		/// The api call receives only the success delegate, ThrowOnError, the cancellation check
		/// and the reporter, because the request carries no parameters.
		/// </summary>
		public static Task<GetWarScoreResponse> GetWarScoreAsync( this APIInterface api, IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action( () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			} );

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			var task = new Task<GetWarScoreResponse>( success => api.GetWarScore( success, ThrowOnError, throwIfCancellationRequested, report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Forwards with a null progress; this is the strife counterpart of GetWarScoreAsync.
		/// </summary>
		public static Task<GetStrifeScoreResponse> GetStrifeScoreAsync( this APIInterface api )
		{
			return GetStrifeScoreAsync( api, null as IProgress<float> );
		}

		/// <summary>
		/// Built the same way as the war score wrapper. Each task owns its own source, so the two
		/// scores can be cancelled independently.
		/// </summary>
		public static Task<GetStrifeScoreResponse> GetStrifeScoreAsync( this APIInterface api, IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action( () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			} );

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			var task = new Task<GetStrifeScoreResponse>( success => api.GetStrifeScore( success, ThrowOnError, throwIfCancellationRequested, report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Forwards with a null progress and the caller's sync time unchanged.
		/// </summary>
		public static Task<GetStrifeMapInfoResponse> GetStrifeMapInfoAsync( this APIInterface api, string clientLastMapSyncTime )
		{
			return GetStrifeMapInfoAsync( api, clientLastMapSyncTime, null as IProgress<float> );
		}

		/// <summary>
		/// Mirrors GetWarMapInfoAsync, calling GetStrifeMapInfo with the same sync-time argument.
		/// </summary>
		public static Task<GetStrifeMapInfoResponse> GetStrifeMapInfoAsync( this APIInterface api, string clientLastMapSyncTime, IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action(() =>
			{
				cts.Token.ThrowIfCancellationRequested();
			});

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			// The string is captured by the lambda; strings are immutable, so the value reaching
			// the api is the one given here.
			var task = new Task<GetStrifeMapInfoResponse>( success => api.GetStrifeMapInfo( clientLastMapSyncTime, success, ThrowOnError, throwIfCancellationRequested, report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Forwards all bookmark fields with a null progress. bookmarkMapId stays nullable and is
		/// not defaulted here.
		/// </summary>
		public static Task<SetWarAllianceBookmarkMapResponse> SetWarAllianceBookmarkMapAsync(
			this APIInterface api,
			int mapX,
			int mapY,
			string bookmarkMapName,
			int? bookmarkMapId )
		{
			return SetWarAllianceBookmarkMapAsync( api, mapX, mapY, bookmarkMapName, bookmarkMapId, null as IProgress<float> );
		}

		/// <summary>
		/// mapX and mapY are adjacent int parameters. Swapping them at any call site, or in the
		/// forwarding below, would still compile, so argument order has to be checked by eye.
		/// </summary>
		public static Task<SetWarAllianceBookmarkMapResponse> SetWarAllianceBookmarkMapAsync(
			this APIInterface api,
			int mapX,
			int mapY,
			string bookmarkMapName,
			int? bookmarkMapId,
			IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action(() =>
			{
				cts.Token.ThrowIfCancellationRequested();
			});

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			// The nullable id goes to SetWarAllianceBookmarkMap as is; a null value is not
			// replaced or rejected in this method.
			var task = new Task<SetWarAllianceBookmarkMapResponse>(success =>
				api.SetWarAllianceBookmarkMap(
					mapX,
					mapY,
					bookmarkMapName,
					bookmarkMapId,
					success,
					ThrowOnError,
					throwIfCancellationRequested,
					report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Strife-team counterpart of the alliance bookmark setter; it forwards with a null
		/// progress.
		/// </summary>
		public static Task<SetStrifeTeamBookmarkMapResponse> SetStrifeTeamBookmarkMapAsync(
			this APIInterface api,
			int mapX,
			int mapY,
			string bookmarkMapName,
			int? bookmarkMapId )
		{
			return SetStrifeTeamBookmarkMapAsync( api, mapX, mapY, bookmarkMapName, bookmarkMapId, null as IProgress<float> );
		}

		/// <summary>
		/// Same parameter list and wiring as SetWarAllianceBookmarkMapAsync, but the call targets
		/// SetStrifeTeamBookmarkMap.
		/// </summary>
		public static Task<SetStrifeTeamBookmarkMapResponse> SetStrifeTeamBookmarkMapAsync(
			this APIInterface api,
			int mapX,
			int mapY,
			string bookmarkMapName,
			int? bookmarkMapId,
			IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action(() =>
			{
				cts.Token.ThrowIfCancellationRequested();
			});

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			var task = new Task<SetStrifeTeamBookmarkMapResponse>(success =>
				api.SetStrifeTeamBookmarkMap(
					mapX,
					mapY,
					bookmarkMapName,
					bookmarkMapId,
					success,
					ThrowOnError,
					throwIfCancellationRequested,
					report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Unlike the setter, deletion takes a non-nullable id, so the caller must already know
		/// which bookmark to remove.
		/// </summary>
		public static Task<DeleteWarAllianceBookmarkMapResponse> DeleteWarAllianceBookmarkMapAsync(
			this APIInterface api,
			int bookmarkMapId )
		{
			return DeleteWarAllianceBookmarkMapAsync( api, bookmarkMapId, null as IProgress<float> );
		}

		/// <summary>
		/// Wraps DeleteWarAllianceBookmarkMap with the usual cancellation source and reporter.
		/// </summary>
		public static Task<DeleteWarAllianceBookmarkMapResponse> DeleteWarAllianceBookmarkMapAsync(
			this APIInterface api,
			int bookmarkMapId,
			IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action( () =>
			{
				cts.Token.ThrowIfCancellationRequested();
			} );

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			var task = new Task<DeleteWarAllianceBookmarkMapResponse>( success =>
				api.DeleteWarAllianceBookmarkMap(
					bookmarkMapId,
					success,
					ThrowOnError,
					throwIfCancellationRequested,
					report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Forwards with a null progress to the strife-team delete wrapper.
		/// </summary>
		public static Task<DeleteStrifeTeamBookmarkMapResponse> DeleteStrifeTeamBookmarkMapAsync(
			this APIInterface api,
			int bookmarkMapId )
		{
			return DeleteStrifeTeamBookmarkMapAsync( api, bookmarkMapId, null as IProgress<float> );
		}

		/// <summary>
		/// Same wiring as the alliance delete, targeting DeleteStrifeTeamBookmarkMap.
		/// </summary>
		public static Task<DeleteStrifeTeamBookmarkMapResponse> DeleteStrifeTeamBookmarkMapAsync(
			this APIInterface api,
			int bookmarkMapId,
			IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action(() =>
			{
				cts.Token.ThrowIfCancellationRequested();
			});

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			var task = new Task<DeleteStrifeTeamBookmarkMapResponse>(success =>
				api.DeleteStrifeTeamBookmarkMap(
					bookmarkMapId,
					success,
					ThrowOnError,
					throwIfCancellationRequested,
					report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Parameterless request; forwards with a null progress.
		/// </summary>
		public static Task<GetWarMemberInfoResponse> GetWarMemberInfoAsync( this APIInterface api )
		{
			return GetWarMemberInfoAsync( api, null as IProgress<float> );
		}

		/// <summary>
		/// Builds a task around GetWarMemberInfo, with a new cancellation source for each call.
		/// </summary>
		public static Task<GetWarMemberInfoResponse> GetWarMemberInfoAsync( this APIInterface api, IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action(() =>
			{
				cts.Token.ThrowIfCancellationRequested();
			});

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			var task = new Task<GetWarMemberInfoResponse>( success => api.GetWarMemberInfo( success, ThrowOnError, throwIfCancellationRequested, report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Strife counterpart of GetWarMemberInfoAsync; forwards with a null progress.
		/// </summary>
		public static Task<GetStrifeMemberInfoResponse> GetStrifeMemberInfoAsync( this APIInterface api )
		{
			return GetStrifeMemberInfoAsync( api, null as IProgress<float> );
		}

		/// <summary>
		/// Same wiring as the war member info wrapper, targeting GetStrifeMemberInfo.
		/// </summary>
		public static Task<GetStrifeMemberInfoResponse> GetStrifeMemberInfoAsync( this APIInterface api, IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action(() =>
			{
				cts.Token.ThrowIfCancellationRequested();
			});

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			var task = new Task<GetStrifeMemberInfoResponse>( success => api.GetStrifeMemberInfo( success, ThrowOnError, throwIfCancellationRequested, report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Parameterless request; forwards with a null progress.
		/// </summary>
		public static Task<GetPictureBoxResponse> GetPictureBoxAsync( this APIInterface api )
		{
			return GetPictureBoxAsync( api, null as IProgress<float> );
		}

		/// <summary>
		/// Wraps GetPictureBox; the response type is the only thing that differs from the other
		/// parameterless wrappers.
		/// </summary>
		public static Task<GetPictureBoxResponse> GetPictureBoxAsync( this APIInterface api, IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action(() =>
			{
				cts.Token.ThrowIfCancellationRequested();
			});

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			var task = new Task<GetPictureBoxResponse>( success => api.GetPictureBox( success, ThrowOnError, throwIfCancellationRequested, report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Forwards the reward object with a null progress.
		/// </summary>
		public static Task<AcquirePictureBoxRewardResponse> AcquirePictureBoxRewardAsync( this APIInterface api, PictureBoxRewardItem reward )
		{
			return AcquirePictureBoxRewardAsync( api, reward, null as IProgress<float> );
		}

		/// <summary>
		/// reward is a reference captured by the lambda, not a copy. If the caller changes that
		/// object before the task body runs, GetPictureBoxReward's caller AcquirePictureBoxReward
		/// sees the changed state.
		/// </summary>
		public static Task<AcquirePictureBoxRewardResponse> AcquirePictureBoxRewardAsync( this APIInterface api, PictureBoxRewardItem reward, IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action(() =>
			{
				cts.Token.ThrowIfCancellationRequested();
			});

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			var task = new Task<AcquirePictureBoxRewardResponse>( success => api.AcquirePictureBoxReward( reward, success, ThrowOnError, throwIfCancellationRequested, report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Parameterless request; forwards with a null progress.
		/// </summary>
		public static Task<GetOperatedTerritoryInfoResponse> GetOperatedTerritoryInfoAsync( this APIInterface api )
		{
			return GetOperatedTerritoryInfoAsync( api, null as IProgress<float> );
		}

		/// <summary>
		/// Wraps GetOperatedTerritoryInfo in the same way as the other parameterless calls in this
		/// class.
		/// </summary>
		public static Task<GetOperatedTerritoryInfoResponse> GetOperatedTerritoryInfoAsync( this APIInterface api, IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action(() =>
			{
				cts.Token.ThrowIfCancellationRequested();
			});

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			var task = new Task<GetOperatedTerritoryInfoResponse>( success => api.GetOperatedTerritoryInfo( success, ThrowOnError, throwIfCancellationRequested, report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Forwards acquisitionNum with a null progress; the count is passed without any range
		/// check.
		/// </summary>
		public static Task<GetNewChatInfoResponse> GetNewChatInfoAsync( this APIInterface api, int acquisitionNum )
		{
			return GetNewChatInfoAsync( api, acquisitionNum, null as IProgress<float> );
		}

		/// <summary>
		/// acquisitionNum reaches GetNewChatInfo unchanged. Zero or negative values are left to the
		/// api method to handle.
		/// </summary>
		public static Task<GetNewChatInfoResponse> GetNewChatInfoAsync( this APIInterface api, int acquisitionNum, IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action(() =>
			{
				cts.Token.ThrowIfCancellationRequested();
			});

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			var task = new Task<GetNewChatInfoResponse>( success => api.GetNewChatInfo( acquisitionNum, success, ThrowOnError, throwIfCancellationRequested, report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Forwards four request values with a null progress. Three of them are ints next to each
		/// other, so their order matters.
		/// </summary>
		public static Task<GetChatInfoResponse> GetChatInfoAsync( this APIInterface api, int groupIdentifierId, int acquisitionNum, int startingRemarkId, ChatDirectionType directionType )
		{
			return GetChatInfoAsync( api, groupIdentifierId, acquisitionNum, startingRemarkId, directionType, null as IProgress<float> );
		}

		/// <summary>
		/// groupIdentifierId, acquisitionNum and startingRemarkId are passed positionally.
		/// Reordering them would compile but send the wrong values; directionType is passed
		/// straight through.
		/// </summary>
		public static Task<GetChatInfoResponse> GetChatInfoAsync( this APIInterface api, int groupIdentifierId, int acquisitionNum, int startingRemarkId, ChatDirectionType directionType, IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action(() =>
			{
				cts.Token.ThrowIfCancellationRequested();
			});

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			var task = new Task<GetChatInfoResponse>( success => api.GetChatInfo( groupIdentifierId, acquisitionNum, startingRemarkId, directionType, success, ThrowOnError, throwIfCancellationRequested, report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Forwards the message and the shout flag with a null progress.
		/// </summary>
		public static Task<SayChatRemarkResponse> SayChatRemarkAsync( this APIInterface api, int groupIdentifierId, string message, int acquisitionNum, bool shout )
		{
			return SayChatRemarkAsync( api, groupIdentifierId, message, acquisitionNum, shout, null as IProgress<float> );
		}

		/// <summary>
		/// message is passed as given, with no null, empty or length check in this wrapper.
		/// acquisitionNum travels with the request into SayChatRemark.
		/// </summary>
		public static Task<SayChatRemarkResponse> SayChatRemarkAsync( this APIInterface api, int groupIdentifierId, string message, int acquisitionNum, bool shout, IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action(() =>
			{
				cts.Token.ThrowIfCancellationRequested();
			});

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			// The argument order is group, message, count, then shout, and it must match
			// SayChatRemark's parameter order.
			var task = new Task<SayChatRemarkResponse>( success => api.SayChatRemark( groupIdentifierId, message, acquisitionNum, shout, success, ThrowOnError, throwIfCancellationRequested, report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Forwards with a null progress. Note that remarkId comes before groupIdentifierId, the
		/// reverse of the chat fetch methods.
		/// </summary>
		public static Task<DeleteChatRemarkResponse> DeleteChatRemarkAsync( this APIInterface api, int remarkId, int groupIdentifierId, int acquisitionNum )
		{
			return DeleteChatRemarkAsync( api, remarkId, groupIdentifierId, acquisitionNum, null as IProgress<float> );
		}

		/// <summary>
		/// All three leading parameters are ints, so a swapped remarkId and groupIdentifierId would
		/// not be caught by the compiler.
		/// </summary>
		public static Task<DeleteChatRemarkResponse> DeleteChatRemarkAsync( this APIInterface api, int remarkId, int groupIdentifierId, int acquisitionNum, IProgress<float> progress )
		{
			var cts = new CancellationTokenSource();

			var throwIfCancellationRequested = new System.Action(() =>
			{
				cts.Token.ThrowIfCancellationRequested();
			});

			System.Action<float> report = ( null == progress ) ? null : new System.Action<float>( progress.Report );

			// Passes remarkId, groupIdentifierId and acquisitionNum in declared order to
			// DeleteChatRemark.
			var task = new Task<DeleteChatRemarkResponse>( success => api.DeleteChatRemark( remarkId, groupIdentifierId, acquisitionNum, success, ThrowOnError, throwIfCancellationRequested, report ) );

			task.Cancellation = cts;

			return task;
		}

		/// <summary>
		/// Forwards groupChatInfo with a null progress to the overload that takes a progress
		/// reporter. The object is handed on by reference, not copied.
		/// </summary>
		public static Task<CreateGroupChatResponse> CreateGroupChatAsync( this APIInterface api, GroupChatInfo groupChatInfo )
		{
			return CreateGroupChatAsync( api, groupChatInfo, null as IProgress<float> );
		}
	}
}
