/*
 * Starts panel quest API calls and returns the running tasks to callers. Each public method
 * forwards to a private one that creates the task from the API, starts it, then returns it. The
 * cleared and completed panel ID lists and PanelSetId are public fields that this code never
 * assigns.
 */
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
    public class PanelQuestModel : ModelBase
    {
        public List<int?> ClearedPanelIdList;
        public List<int?> CompletedPanelIdList;

        public int PanelSetId = -1;

        public PanelQuestModel(GameModel game) : base(game)
        {
        }

        public Task<GetPanelQuestListResponse> GetPanelQuestList()
        {
            return this.GetPanelQuestListTask();
        }

        private Task<GetPanelQuestListResponse> GetPanelQuestListTask()
        {
            // This uses GameModel.Current rather than the Game passed to the constructor.
            var task = GameModel.Current.Api.GetPanelQuestListAsync();
            GameModel.Current.StartTask(task);
            return task;
        }

        public Task<ReceivePanelQuestRewardResponse> ReceivePanelQuestReward(int questId)
        {
            return this.ReceivePanelQuestRewardTask(questId);
        }

        private Task<ReceivePanelQuestRewardResponse> ReceivePanelQuestRewardTask(int questId)
        {
            var task = GameModel.Current.Api.ReceivePanelQuestRewardAsync(questId);
            GameModel.Current.StartTask(task);
            return task;
        }
    }
}
