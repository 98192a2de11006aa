/*
 * Sends the possessed-items request for a user, starts the task through Game.StartTask and returns
 * that same task.
 */
using System;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// 所持アイテム（クーポン・強化保持アイテム）の問い合わせ
	/// </summary>
	public class PossessionItemModel : ModelBase
	{
		public PossessionItemModel(GameModel game) : base(game)
		{
		}

		/// <summary>
		/// 所持アイテムを問い合わせる
		/// </summary>
		public Task<GetPossessionItemResponse> GetPossessionItemAsync(int userId)
		{
			var task = Game.Api.GetPossessionItemAsync(userId);
			Game.StartTask(task);
			return task;
		}
	}
}
