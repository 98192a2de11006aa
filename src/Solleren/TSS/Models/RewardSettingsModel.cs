/*
 * Tracks which world receives an alliance's rewards. It stores the world ID registered at login,
 * the world the ranking screen currently has selected, and the world list from the server. The
 * getters compare or resolve these values, and the setters are the only way they change. The two
 * server calls start and return their tasks without touching these fields, so callers pass results
 * in through SetRegisteredWorldID and SetWorldInfo.
 */
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using System.Collections.Generic;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// 報酬の連合受取り設定を行うModel
	/// </summary>
	public class RewardSettingsModel : ModelBase
	{

		/// <summary>
		/// ログイン時に取得した、登録済みの報酬受取りワールドID
		/// </summary>
		public int RegisteredWorldID { get { return registeredWorldId; } }
		/// <summary>
		/// Defaults to 0 until SetRegisteredWorldID is called.
		/// </summary>
		private int registeredWorldId;

		/// <summary>
		/// 連合ランキング画面で、設定を行っている報酬受取りワールドID
		/// </summary>
		private int? currentSelectWorldId = null;

		/// <summary>
		/// サーバーから取得した、ワールド情報の一覧
		/// </summary>
		public List<ReceiveRewardWorldInfo> WorldInfo { get { return worldInfo; } }
		private List<ReceiveRewardWorldInfo> worldInfo;

		/// <summary>
		/// 現在、登録できるワールドIDを選択しているか
		/// </summary>
		public bool IsSelectableRewardReceiveWorldID
		{
			get
			{
				// Example: with 5 registered, selecting 5 gives false and selecting 7 gives true;
				// before any selection it is false.
				return currentSelectWorldId == null ? false : currentSelectWorldId.Value != registeredWorldId;
			}
		}



        public RewardSettingsModel(GameModel game) : base(game) { }



		/// <summary>
		/// 現在、連合に登録されているワールド情報を記録する
		/// </summary>
		public void SetRegisteredWorldID( int worldId )
		{
			this.registeredWorldId = worldId;
		}

		/// <summary>
		/// 選択しているワールドIDを記録する
		/// </summary>
		/// <param name="worldId"></param>
		public void SetCurrentSelectWorldID( int worldId )
		{
			this.currentSelectWorldId = worldId;
		}

		/// <summary>
		/// 受領したワールド情報を記録する
		/// </summary>
		/// <param name="worldInfo"></param>
		public void SetWorldInfo( List<ReceiveRewardWorldInfo> worldInfo )
		{
			this.worldInfo = worldInfo;
		}









		/// <summary>
		/// 現在選択しているワールド情報を取得する
		/// </summary>
		/// <returns>ワールド情報</returns>
		public ReceiveRewardWorldInfo GetSelectRewardWorldInfo()
		{
			// Falls back to the registered ID when nothing is selected. SetWorldInfo must have
			// supplied a list first, since a null list throws here. No matching WorldId returns
			// null.
			var worldId = this.currentSelectWorldId == null ? this.registeredWorldId : this.currentSelectWorldId.Value;
			return this.worldInfo.Find( info => info.WorldId == worldId );
		}




		/// <summary>
		/// 報酬受取りワールドの情報を取得する
		/// </summary>
		public Solleren.IteratorTasks.Task<GetLegionReceiveRewardWorldInfoResponse> GetLegionReceiveRewardWorldInfo()
		{
			return GetLegionReceiveRewardWorldInfoTask();
		}

		private Solleren.IteratorTasks.Task<GetLegionReceiveRewardWorldInfoResponse> GetLegionReceiveRewardWorldInfoTask()
		{
			var response = GameModel.Current.Api.GetLegionReceiveRewardWorldInfoAsync();
			// The task is started here and returned as is, so the response is read by the caller.
			GameModel.Current.StartTask( response );

			return response;
		}



		/// <summary>
		/// 報酬受取りワールドを連合に登録する
		/// </summary>
		public Solleren.IteratorTasks.Task<RegisterLegionReceiveRewardWorldResponse> RegisterLegionReceiveRewardWorld( int worldID )
		{
			return RegisterLegionReceiveRewardWorldTask( worldID );
		}

		private Solleren.IteratorTasks.Task<RegisterLegionReceiveRewardWorldResponse> RegisterLegionReceiveRewardWorldTask( int worldID )
		{
			// Registering does not update registeredWorldId; callers call SetRegisteredWorldID
			// themselves after success.
			var response = GameModel.Current.Api.RegisterLegionReceiveRewardWorldAsync( worldID );
			GameModel.Current.StartTask( response );

			return response;
		}




	}
}
