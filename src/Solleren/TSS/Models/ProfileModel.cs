/*
 * Wraps the profile and blacklist API calls; each method starts its request with Game.StartTask
 * and returns the same task. GetUserProfile also remembers which user's profile is shown.
 */
using System;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// プロフィール画面の情報（表示中のプレイヤーとブラックリスト）
	/// </summary>
	public class ProfileModel : ModelBase
	{
		public ProfileModel(GameModel game) : base(game)
		{
		}

		/// <summary>表示中のプロフィールのプレイヤーID</summary>
		public int ProfileUserId { get; set; }

		/// <summary>
		/// プレイヤーのプロフィールを問い合わせ, 表示中のプレイヤーとして覚える
		/// </summary>
		public Task<GetUserProfileResponse> GetUserProfile(int userId)
		{
			// The id is recorded before the request is sent, so it changes even if the request
			// fails.
			ProfileUserId = userId;
			var task = Game.Api.GetUserProfileAsync(userId);
			Game.StartTask(task);
			return task;
		}

		/// <summary>ブラックリストを問い合わせる</summary>
		public Task<GetBlackListResponse> GetBlackList()
		{
			var task = Game.Api.GetBlackListAsync();
			Game.StartTask(task);
			return task;
		}

		/// <summary>ブラックリストに加える</summary>
		public Task<AddBlackListResponse> AddBlackList(int userId)
		{
			var task = Game.Api.AddBlackListAsync(userId);
			Game.StartTask(task);
			return task;
		}

		/// <summary>ブラックリストから外す</summary>
		public Task<DeleteBlackListResponse> DeleteBlackList(int userId)
		{
			var task = Game.Api.DeleteBlackListAsync(userId);
			Game.StartTask(task);
			return task;
		}
	}
}
