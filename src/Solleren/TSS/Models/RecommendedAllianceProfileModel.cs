/*
 * Wraps the two server calls that read and save the recommendation profile. Both calls start their
 * task on the current GameModel and return it to the caller. The read call does not copy its
 * response into the public fields. The save call sends whatever the fields hold at that moment, so
 * callers assign the fields before saving.
 */
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// おすすめ情報
	/// </summary>
	public class RecommendedAllianceProfileModel : ModelBase
	{
		/// <summary>
		/// 利用可能な経験値の設定
		/// </summary>
		public int ExperienceId;
		/// <summary>
		/// 利用可能な雰囲気の設定
		/// </summary>
		public int MoodId;
		/// <summary>
		/// おすすめの表示をするかどうか
		/// </summary>
		public bool IsShow;
		/// <summary>
		/// おすすめ情報のメモ欄
		/// </summary>
		public string Description;
		/// <summary>
		/// おすすめ情報更新からの経過時間
		/// </summary>
		public int UpdateMinute;

		public RecommendedAllianceProfileModel( GameModel game ) : base( game ) { }

		/// <summary>
		/// 国の設定情報の取得
		/// </summary>
		public Solleren.IteratorTasks.Task<GetRecommendedAllianceProfileResponse> GetRecommendedAllianceProfile()
		{
			return GetRecommendedAllianceProfileTask();
		}

		private Solleren.IteratorTasks.Task<GetRecommendedAllianceProfileResponse> GetRecommendedAllianceProfileTask()
		{
			var response = GameModel.Current.Api.GetRecommendedAllianceProfileAsync();
			// The task is started here, and the same task object is returned so the caller can
			// wait on it or read its result.
			GameModel.Current.StartTask(response);

			return response;
		}

		/// <summary>
		/// おすすめ情報の保存
		/// </summary>
		public Solleren.IteratorTasks.Task<SetRecommendedAllianceProfileResponse> SetRecommendedAllianceProfile()
		{
			// The current field values are sent in the order isShow, moodId, experienceId,
			// description, which differs from the order the fields are declared.
			return SetRecommendedAllianceProfileTask( this.IsShow, this.MoodId, this.ExperienceId, this.Description );
		}

		private Solleren.IteratorTasks.Task<SetRecommendedAllianceProfileResponse> SetRecommendedAllianceProfileTask( bool isShow, int moodId, int experienceId, string description )
		{
			var response = GameModel.Current.Api.SetRecommendedAllianceProfileAsync(isShow, moodId, experienceId, description);
			GameModel.Current.StartTask(response);

			return response;
		}

	}


}
