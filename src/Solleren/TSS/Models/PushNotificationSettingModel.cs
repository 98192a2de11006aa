/*
 * Keeps the player's push notification settings in memory and syncs them with the server through
 * Game.Api. Both methods start their API task with Game.StartTask and return it so callers can
 * wait on it. The cached list changes only when the response carries no error.
 */
using Solleren.TSS.RPC;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;

namespace Solleren.TSS.Models
{
    public class PushNotificationSettingModel : ModelBase
    {
        /// <summary>
        /// Starts empty; on success either method replaces it whole and never merges into it.
        /// </summary>
        public List<PushNotification> pushNotificationSettings;

        public PushNotificationSettingModel(GameModel game) : base(game)
        {
            this.pushNotificationSettings = new List<PushNotification>();
        }

        /// <summary>
        /// 通知設定を取得します
        /// </summary>
        public Task<GetPushNotificationSettingResponse> GetPushNotificationSettingList()
        {

            var task = Game
            .Api
            .GetPushNotificationSettingAsync()
            .OnComplete(res =>
            {
                if (res.Error == null)
                {
                    // A failed fetch leaves the previous list in place.
                    this.pushNotificationSettings = res.Result.PushNotification;
                }
            });
            Game.StartTask(task);
            return task;
        }

    /// <summary>
    /// 通知設定を行います
    /// </summary>
    public Task<SetPushNotificationSettingResponse> SetPushNotificationSettingList(List<PushNotification> list)
    {

            var task =  Game
            .Api
            .SetPushNotificationSettingAsync(list)
            .OnComplete(r =>
            {
                if (r.Error == null)
                {
                    // Stores the caller's list object itself, so later changes the caller makes to
                    // that list also show here.
                    this.pushNotificationSettings = list;
                };
            });


            Game.StartTask(task);
            return task;
        }

  }
}
