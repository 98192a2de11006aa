/*
 * Wraps the limited-item-set API calls for one user. Each method builds a server task and attaches
 * a completion callback that updates the current user's LimitedItemSet only when the call had no
 * error. It then starts the task through Game and returns it, so callers wait on the same task.
 * Purchasing and declining both remove the set from the user's list, and they clear the new-info
 * flag once the list is empty.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
    public class LimitedItemModel : ModelBase
    {
        public LimitedItemModel(GameModel game)
            : base(game)
        {
        }

        public Task<GetLimitedItemResponse> RequestGetLimitedItem(int userID)
        {
            // On success the user's whole LimitedItemSet is replaced with the server's list; on
            // error the previous list is kept.
            var task = Game.Api.GetLimitedItemAsync(userID).OnComplete(t =>
            {
                if (t.Error == null)
                {
                    GameModel.Current.User.LimitedItemSet = t.Result.LimitedItemSetId;
                }
            });
            Game.StartTask(task);
            return task;
        }

        public Task<PurchaseLimitedItemResponse> RequestPurchaseLimitedItem(int userID, int limitedItemSetID)
        {
            var task = Game.Api.PurchaseLimitedItemAsync(userID, limitedItemSetID).OnComplete(t =>
             {
                 if (t.Error == null)
                 {
                     GameModel.Current.User.LimitedItemSet.Remove(limitedItemSetID);
                    
                     // 残っている限定トレジャーがない場合は、トレジャー画面の通知フラグを切る
                     if(GameModel.Current.User.LimitedItemSet.Count < 1)
                     {
                         GameModel.Current.User.NewInfo.CanBuyLimitedItemSet = false;
                     } 
                 }
             });
            Game.StartTask(task);
            return task;
        }

        public Task<DeclineLimitedItemResponse> RequestDeclinePurchaseLimitedItem(int userID, int limitedItemSetID)
        {
            // Declining updates local state exactly as a purchase does, so the set leaves the list
            // either way.
            var task = Game.Api.DeclineLimitedItemAsync(userID, limitedItemSetID).OnComplete(t =>
             {
                 if (t.Error == null)
                 {
                     GameModel.Current.User.LimitedItemSet.Remove(limitedItemSetID);
                    
                     // 残っている限定トレジャーがない場合は、トレジャー画面の通知フラグを切る
                     if(GameModel.Current.User.LimitedItemSet.Count < 1)
                     {
                         GameModel.Current.User.NewInfo.CanBuyLimitedItemSet = false;
                     } 
                 }
             });
            Game.StartTask(task);
            return task;
        }
    }
}
