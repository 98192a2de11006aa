/*
 * Fetches a tower battle report by id from the API. GetTowerBattleReport starts the request on the
 * game's task runner before returning it, so callers need not start it themselves.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;

public class TowerBattleReportModel :ModelBase
{

	public enum Stand
	{
		Ally,
		Enemy
	}

	public enum EffectType
	{
		Attack,
		Positive,
		Negative,
		Heal
	}

	public enum HitStatus
	{
		Miss,
		Hit,
		Critical
	}

	public TowerBattleReportModel(GameModel game) : base(game)
	{

	}

	/// <summary>
	/// BattleReportを取得する
	/// </summary>
	/// <param name="reportId"></param>
	/// <returns></returns>
	public Task<GetTowerBattleReportResponse> GetTowerBattleReport(int reportId)
	{
		var task = Game.Api.GetTowerBattleReportAsync(reportId);
		Game.StartTask(task);
		return task;
	}
}
