/*
 * Push notification access: fetches the device token as a Task<string>, reports the world id and
 * scene name to start in through out parameters, and clears state.
 */
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models
{
    public interface IPushNotification
    {
        Task<string> GetDeviceToken();

        /// <summary> プッシュ通知から起動された場合に、起動したいWorldと起動したいSceneを取得する </summary>
        /// <returns>ゲームを起動する時にプッシュ通知で遷移してきた場合はtrue</returns>
        bool GetStartWorldAndScene(out int worldId, out string sceneName);

        void Clear();
    }
}
