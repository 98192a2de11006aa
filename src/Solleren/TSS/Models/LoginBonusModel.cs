/*
 * Starts the login bonus list and report list requests through Game and returns the tasks; the
 * completion callbacks are empty, so nothing is cached here and callers read the results from the
 * returned tasks.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
    public class LoginBonusModel : ModelBase
    {
        public LoginBonusModel(GameModel game)
            : base(game)
        {
        }

        public Task<GetLoginBonusListResponse> RequestGetLoginBonusList()
        {
            var task = Game.Api.GetLoginBonusListAsync().OnComplete(t =>
            {
            });
            Game.StartTask(task);
            return task;
        }

        public Task<GetLoginBonusReportListResponse> RequestGetLoginBonusReportList()
        {
            var task = Game.Api.GetLoginBonusReportListAsync().OnComplete(t =>
            {
            });
            Game.StartTask(task);
            return task;
        }
    }
}
