/*
 * Wraps the battle-report request and defines the enums for report sides, effect kinds and hit
 * outcomes; the request is started through the game model before the task is returned.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;

public class BattleReportModel : ModelBase
{
	public BattleReportModel(GameModel game) : base(game) {}

	public enum Stand
	{
		Ally,
		Enemy,
	}

	public enum EffectType
	{
		Attack,
		Positive,
		Negative,
		Heal,
		Damage = Attack,	// ダメージ（攻撃の別名）
	}

	public enum HitStatus
	{
		Miss,
		Hit,
		Critical,
	}

	public Task<GetBattleReportResponse> GetBattleReport(int reportId)
	{
		var task = Game.Api.GetBattleReportAsync(reportId);
		Game.StartTask(task);
		return task;
	}
}
