/*
 * Requests an offer reward transfer through the game's API and starts the task on the game. On
 * success, it copies the returned UserPoint onto the current user.
 */
using Solleren.TSS.Models.Tasks;

namespace Solleren.TSS.Models
{
    public class OfferModel : ModelBase
    {
        public OfferModel(GameModel game) : base(game) {}
        
        public Solleren.IteratorTasks.Task< Solleren.TSS.RPC.TransferOfferRewardResponse > RequestTransferOfferReward(string firstOwnerID, int world_id)
        {
            var task = this.Game.Api.TransferOfferRewardAsync( firstOwnerID, world_id )
                .OnComplete(t =>
                {
                    if (t.Error == null)
                    {
                        // This writes through GameModel.Current, not this.Game.
                        GameModel.Current.User.UserPoint = t.Result.UserPoint;
                    }
                });
            this.Game.StartTask(task);
            return task;
        }
    }
}
