/*
 * Ties the client to its server session. Tasks run through the shared Scheduler, and their
 * failures become logs, error dialogs and scene changes. World selection and the login,
 * registration and force-login calls are also handled here. Each login response waits in
 * WithMasters until master data has loaded, and then OnLoggedIn and ApplyLoginUserInfo reset every
 * model collection from it with Init. The normal, war and strife synchronizations take the same
 * path after an optional delay. The _errorInProgress flag is set by errors that change scene and
 * cleared by ClearErrorInProgress, and while it is set no further error dialog or transition
 * starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.NativeCodes;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// ログイン, ワールド, サーバーとの同期, タスクの実行とエラー処理
    /// </summary>
    public partial class GameModel
    {
        #region タスク

        /// <summary>StartTask で動かしていて, まだ終わっていないタスク</summary>
        readonly HashSet<Task> _runningTasks = new HashSet<Task>();

        /// <summary>
        /// タスクを動かす. 戻り値はコルーチンで yield return して終了を待てる.
        /// 失敗したタスクのエラーはここでまとめて処理する.
        /// </summary>
        public object StartTask(Task task)
        {
            // Zero means the task has no timeout.
            return StartTask(task, 0);
        }

        /// <summary>
        /// タスクを動かす. timeoutSeconds 秒経っても終わらなければキャンセルする (0 以下は無制限).
        /// </summary>
        public object StartTask(Task task, int timeoutSeconds)
        {
            // With no task or no scheduler, nothing runs and the caller gets null.
            if (task == null || Scheduler == null)
                return null;

            // 既に動いているタスクは二重に動かさず, 終わるのを待つだけにする
            if (_runningTasks.Contains(task))
                return Scheduler.StartTask(new Task(WaitForCompletion(task)));
            // A task that has already finished is not started again.
            if (task.IsCompleted)
                return null;

            // The task is registered before it starts, so a second StartTask for the same task
            // while it runs only waits for it.
            _runningTasks.Add(task);
            task.OnComplete(t =>
            {
                // When the task completes it leaves the running set. Only a task that ended with
                // an Error is passed to HandleTaskError.
                _runningTasks.Remove(task);
                if (t.Error != null)
                    HandleTaskError(t);
            });

            // The watchdog is a separate scheduled task that polls on each step. For example, with
            // 120 it cancels the task once two minutes of wall-clock time have passed, and it ends
            // by itself if the task completes first.
            if (0 < timeoutSeconds)
                Scheduler.StartTask(new Task(CancelOnTimeout(task, timeoutSeconds)));

            // A coroutine can yield the scheduler's return value to wait for the task.
            return Scheduler.StartTask(task);
        }

        static IEnumerator WaitForCompletion(Task task)
        {
            while (!task.IsCompleted)
                yield return null;
        }

        static IEnumerator CancelOnTimeout(Task task, int timeoutSeconds)
        {
            // The limit uses the wall clock, so time that passes while the scheduler is suspended
            // still counts.
            var limit = DateTime.Now.AddSeconds(timeoutSeconds);
            while (!task.IsCompleted)
            {
                if (limit <= DateTime.Now)
                {
                    task.Cancel();
                    yield break;
                }
                yield return null;
            }
        }

        /// <summary>アプリが裏に回った時, タスクを止める</summary>
        public void SuspendTasks()
        {
            if (Scheduler != null)
                Scheduler.Suspend();
        }

        /// <summary>止めていたタスクを再開する</summary>
        public void ResumeTasks()
        {
            if (Scheduler != null)
                Scheduler.Resume();
        }

        #endregion

        #region エラー処理

        /// <summary>通信エラーが起きた時</summary>
        public event Action Errored;

        /// <summary>シーン遷移を伴うエラーを処理中か (シーンが変わるまで次のエラーダイアログを出さない)</summary>
        bool _errorInProgress;

        /// <summary>シーン遷移が終わった時に呼ばれる</summary>
        public void ClearErrorInProgress()
        {
            _errorInProgress = false;
        }

        static IEnumerable<Exception> Flatten(Exception error)
        {
            // An AggregateException, nested or not, is flattened into its leaf exceptions so that
            // each can be sorted by type. Any other exception stands alone.
            var aggregate = error as AggregateException;
            if (aggregate != null)
                return aggregate.Flatten().InnerExceptions;
            return new[] { error };
        }

        void HandleTaskError(Task task)
        {
            var errors = Flatten(task.Error).ToList();
            // Server errors win. If any exception is an RpcoderException, only the server errors
            // are handled, and the other exceptions are neither logged nor shown.
            var rpcErrors = errors.OfType<RpcoderException>().ToArray();
            if (0 < rpcErrors.Length)
            {
                HandleRpcoderException(rpcErrors);
                return;
            }
            // タイムアウトでキャンセルされたものは通信エラーとして扱う
            if (errors.All(e => e is OperationCanceledException))
            {
                // This is reached when every exception is a cancellation, as CancelOnTimeout
                // produces. It is reported as a TIMEOUT server error with the common error text,
                // so it follows the server-error dialog path.
                HandleRpcoderException(new RpcoderException(RpcoderError.TIMEOUT, TermDefinition.Instance.ErrorText, null));
                return;
            }

            // Any other failure is logged in full and raises Errored. One dialog then shows the
            // first message and is given the task, unless a scene-changing error is already
            // pending.
            foreach (var e in errors)
                Debug.LogError(e.ToString());
            if (Errored != null)
                Errored();
            if (Dialog != null && !_errorInProgress)
                Dialog.ShowErrorDialog(errors[0].Message, task, null);
        }

        /// <summary>
        /// サーバーが返したエラーを種類に応じて処理する: ダイアログを出し, 閉じたら必要な画面へ移る.
        /// </summary>
        public void HandleRpcoderException(params RpcoderException[] errors)
        {
            if (errors == null || errors.Length == 0)
                return;

            // Every error is logged or added to the error log, but only the first one decides the
            // dialog and what follows it.
            foreach (var e in errors)
            {
                if (Dialog != null)
                    Dialog.ShowErrorLog(e);
                else
                    Debug.LogError("[" + e.ErrorType + "] " + e.Message);
            }
            if (Errored != null)
                Errored();

            // While a scene change from an earlier error is pending, no second dialog or
            // transition starts. Errored has still fired above.
            if (_errorInProgress)
                return;

            var error = errors[0];
            Action afterClose;
            switch (error.ErrorType)
            {
                // These codes set the flag before the dialog is even shown, so errors that arrive
                // while it is open are only logged.
                case RpcoderError.RESTART:
                case RpcoderError.SESSION_TIMEOUT:
                    _errorInProgress = true;
                    afterClose = () =>
                    {
                        // Logout rebuilds the models and forgets the world. The scene stack is
                        // then cleared so that Title starts fresh.
                        Logout();
                        SceneChanger.Clear();
                        SceneChanger.Change("Title");
                    };
                    break;
                case RpcoderError.TRANSITION:
                    _errorInProgress = true;
                    afterClose = () => SceneChanger.Change(error.TargetScene);
                    break;
                case RpcoderError.RELOAD:
                    _errorInProgress = true;
                    afterClose = () => SceneChanger.Reload();
                    break;
                // A store update does not set the flag, so later errors can still show their own
                // dialogs.
                case RpcoderError.UPDATE:
                    afterClose = () => Application.OpenURL(Config.StoreURL);
                    break;
                default:
                    afterClose = null;
                    break;
            }

            // 独自のエラー処理があれば, 画面の移動の代わりにそれを動かす
            if (error.CustomErrorHandler != null)
            {
                // A custom handler replaces the transition chosen above. It also clears the flag,
                // even for codes that had just set it. After the dialog closes, the handler runs
                // through StartTask and gets the common error handling.
                _errorInProgress = false;
                afterClose = () => StartTask(error.CustomErrorHandler);
            }

            if (Dialog != null)
            {
                Dialog.ShowErrorDialog(error.Message, null, afterClose);
            }
            else if (afterClose != null)
            {
                // With no dialog available, the follow-up runs at once.
                afterClose();
            }
        }

        static void ThrowOnError(string errorType, string message, string targetScene)
        {
            // The API coroutines take this as their error callback, so a server error is thrown
            // inside the routine that is running the call.
            throw new RpcoderException(errorType, message, targetScene);
        }

        #endregion

        #region ワールド

        /// <summary>選んでいるワールド</summary>
        public GameWorld World { get; private set; }

        /// <summary>最後に取得したワールドの一覧</summary>
        public List<GameWorld> GameWorlds { get; private set; }

        /// <summary>ワールドの設定 (取得済みならそのまま使う)</summary>
        public List<WorldSettingMaster> WorldSettingMasters { get; set; }

        /// <summary>ワールドの終了日時</summary>
        public DateTime WorldEndDate
        {
            get
            {
                DateTime date;
                // If there is no world, or its end date does not parse, the result is
                // DateTime.MaxValue.
                if (World != null && DateTime.TryParse(World.WorldEndDate, out date))
                    return date;
                return DateTime.MaxValue;
            }
        }

        public string GetWorldId()
        {
            // Returns "0" when no world is selected.
            return World != null ? World.WorldId.ToString() : "0";
        }

        /// <summary>
        /// ワールドを選ぶ. 以後の通信と Web ページはそのワールドのサーバーへ向かう.
        /// 選んだワールドにはログイン（登録）の応答が来るまでログインしていない.
        /// </summary>
        public void SetWorld(GameWorld world)
        {
            World = world;
            LoginInfo.IsLogin = false;
            // The world settings and the asset loader are dropped because they belonged to the
            // previous world.
            WorldSettingMasters = null;
            _assetLoader = null;
            // A world with an empty BaseUrl leaves the API and page addresses as they were.
            if (world != null && !string.IsNullOrEmpty(world.BaseUrl))
            {
                Api.BaseUrl = world.BaseUrl.TrimEnd('/');
                HtmlBaseURL = world.BaseUrl.TrimEnd('/');
            }
        }

        /// <summary>
        /// ワールドの一覧を取得して GameWorlds に覚える
        /// </summary>
        public Task<List<GameWorld>> GetGameWorldList()
        {
            // A response without a world list becomes an empty list. GameWorlds changes only on
            // success, so a failed call keeps the previous list.
            var task = Api.GetGameWorldAsync(LoginInfo.LoginToken, Config.ClientVersion, Config.BundleVersion, ContractVersion.Version)
                .Select(r => r.GameWorld ?? new List<GameWorld>())
                .OnComplete(t =>
                {
                    if (t.Error == null)
                        GameWorlds = t.Result;
                });
            // The task is started here so that failures go through the common handling. The caller
            // gets the same task to wait on or read.
            StartTask(task);
            return task;
        }

        /// <summary>
        /// 選んだワールドにログインする. ユーザーの状態を受け取り各モデルに反映する.
        /// </summary>
        public Task<UserLoginWorldResponse> LoginWorld(int worldId)
        {
            // The response's state is copied into LoginInfo and the models only after the masters
            // have loaded, and only on success.
            return WithMasters(Api.UserLoginWorldAsync(ContractVersion.Version, LoginInfo.LoginToken, worldId,
                    SystemBinding.GetDeviceName(), LoginInfo.DeviceToken, IsOfferEnabled))
                .OnComplete(t =>
                {
                    if (t.Error != null)
                        return;
                    var r = t.Result;
                    LoginInfo.IsHistoryMode = r.IsHistoryMode;
                    LoginInfo.WarMatchingTime = r.WarMatchingTime;
                    LoginInfo.WarStartTime = r.WarStartTime;
                    LoginInfo.WarEndTime = r.WarEndTime;
                    LoginInfo.CollaboId = r.CollaboId;
                    OnLoggedIn(r.LoginUserInfo, r.Birthdate, r.TotalPurchaseAmount);
                });
        }

        /// <summary>
        /// 別のワールドへ切り替える: モデルを作り直してそのワールドにログインする
        /// </summary>
        public Task<UserLoginWorldResponse> SwitchWorld(GameWorld world)
        {
            // The models are rebuilt before the world changes and the login starts, so the
            // response fills fresh models. The login is cancelled if it runs longer than 120
            // seconds.
            CreateChildModels();
            SetWorld(world);
            var task = LoginWorld(world.WorldId);
            StartTask(task, 120);
            return task;
        }

        /// <summary>
        /// ログインの応答の後でワールドのマスタを読み込み, 読み終えてから応答を返す
        /// (ログイン状態を反映する時, 資源の計算などがマスタを使う)
        /// </summary>
        Task<T> WithMasters<T>(Task<T> login)
        {
            // A failed login task is returned as it is. Otherwise the masters load and their
            // result is replaced with the login response, so callers wait on one task that ends
            // after both.
            return login.ContinueWithTask(() => login.Error != null ? login : Master.LoadMasters().Select(() => login.Result));
        }

        /// <summary>
        /// ログイン済みの状態を各モデルに反映する
        /// </summary>
        void OnLoggedIn(LoginUserInfo info, string birthdate, string totalPurchaseAmount)
        {
            LoginInfo.IsLogin = true;
            ApplyLoginUserInfo(info);
            // 所持クーポン (ショップ・時短の確認ダイアログが読む)
            StartTask(User.GetCouponInfoAsync());
            // おすすめ同盟 (街の新着で同盟の案内パネルが読む)
            StartTask(User.GetRecommendedAllianceAsync());

            DateTime date;
            // A null or unparsable birthdate or amount leaves the stored value as it was.
            // ForceLogin passes null for both.
            if (DateTime.TryParse(birthdate, out date))
                User.Birthdate.Data = date;
            double amount;
            if (double.TryParse(totalPurchaseAmount, out amount))
                User.TotalPurchaseAmount.Data = amount;
        }

        static IEnumerable<T> OrEmpty<T>(IEnumerable<T> items)
        {
            return items ?? Enumerable.Empty<T>();
        }

        /// <summary>
        /// サーバーから受け取ったユーザーの状態を各モデルに配る
        /// </summary>
        public void ApplyLoginUserInfo(LoginUserInfo info)
        {
            if (info == null)
                return;

            // The server time is set before any model is filled.
            SetServerTime(info.ServerTime);
            User.UpdateLoginUserInfo(info);

            // Each collection is reset with Init, so items missing from the response disappear and
            // the set becomes valid. A null list from the server gives an empty set through
            // OrEmpty.
            WorldMap.Village.Villages.Init(OrEmpty(info.Village).Cast<IVillage>());
            WorldMap.TerritoryQueue.Init(OrEmpty(info.QueueTerritory));
            WorldMap.SetAllianceBookmarks(info.AllianceBookmarkMap ?? new List<BookmarkMap>());
            WorldMap.DispatchCancellationLimitTime = info.DispatchCancellationLimitTime;

            City.UpdateResource(info.ResourceStatus);
            City.FacilityQueue.Init(OrEmpty(info.QueueFacility));

            // The card limits are set before the card sets are reset.
            Card.MaxCardNum = info.MaxCardNum;
            Card.RewardExtendCardNum = info.RewardExtendedCardNum;
            Card.MaxSupportCardNum = info.MaxSupportCardNum;
            Card.Cards.Init(OrEmpty(info.Card));
            Card.Units.Init(OrEmpty(info.Unit));
            Card.BattleQueue.Init(OrEmpty(info.QueueBattle));
            Card.TroopQueue.Init(OrEmpty(info.QueueTroop));

            Duel.LimitedtimeDuelStatus = info.LimitedtimeDuelStatus;
        }

        /// <summary>
        /// ログイン (ログイントークンの発行・確認). トークンの保存は呼び出し側で行う.
        /// </summary>
        public Task<UserLoginGameOAuthResponse> Login(string loginToken)
        {
            // Unlike the world logins, this does not wait for masters and does not change the
            // login state.
            return Api.UserLoginGameOAuthAsync(ContractVersion.Version, loginToken,
                SystemBinding.GetDeviceName(), LoginInfo.DeviceToken, Config.ClientVersion, Config.BundleVersion);
        }

        /// <summary>
        /// 管理ツールからのログイン
        /// </summary>
        public Task<ForceLoginResponse> ForceLogin(int worldId, int userId, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash)
        {
            return WithMasters(Api.ForceLoginAsync(ContractVersion.Version, userId, SystemBinding.GetDeviceName(), LoginInfo.DeviceToken,
                    isNotStealth, adminName, adminPasswd, adminUnixtimestamp, adminHash))
                .OnComplete(t =>
                {
                    if (t.Error != null)
                        return;
                    LoginInfo.FirstOwnerID = t.Result.FirstOwnerId;
                    LoginInfo.CollaboId = t.Result.CollaboId;
                    OnLoggedIn(t.Result.LoginUserInfo, null, null);
                });
        }

        /// <summary>
        /// ワールドに新しく登録する
        /// </summary>
        public Task<UserRegistResponse> RegisterUser(int cardNumber, int worldId, int? legionId, int directionId, string deviceName, string firstOwnerId, string yabageTransferCode)
        {
            return WithMasters(Api.UserRegistAsync(LoginInfo.LoginToken, cardNumber, worldId, legionId, directionId, deviceName,
                    LoginInfo.DeviceToken, firstOwnerId, yabageTransferCode))
                .OnComplete(t =>
                {
                    if (t.Error == null)
                        OnLoggedIn(t.Result.LoginUserInfo, t.Result.Birthdate, t.Result.TotalPurchaseAmount);
                });
        }

        /// <summary>
        /// 他のワールドから引き継いで登録する
        /// </summary>
        public Task<TakeOverUserRegistResponse> TakeOverRegisterUser(int worldId, int selectWorldId, int directionId, string deviceName, List<TakingOverSubWorldCards> subWorldCards)
        {
            return TakeOverRegisterUser(worldId, selectWorldId, directionId, deviceName, null, subWorldCards, null);
        }

        /// <summary>
        /// 他のワールドから引き継いで登録する (進化ワールド: 引継ぎ元のワールドも送る)
        /// </summary>
        public Task<TakeOverUserRegistResponse> TakeOverRegisterUser(int worldId, int selectWorldId, int directionId, string deviceName, List<int?> subWorldIds, List<TakingOverSubWorldCards> subWorldCards, UserRegistrationModel registrationModel)
        {
            // Each card selection is sent in its string form. A null list is sent as null.
            var cards = subWorldCards == null ? null : subWorldCards.Select(x => x.ToString()).ToList();
            return WithMasters(Api.TakeOverUserRegistAsync(LoginInfo.LoginToken, worldId, selectWorldId, directionId, deviceName,
                    LoginInfo.DeviceToken, subWorldIds, cards))
                .OnComplete(t =>
                {
                    if (t.Error != null)
                        return;
                    OnLoggedIn(t.Result.LoginUserInfo, t.Result.Birthdate, t.Result.TotalPurchaseAmount);
                    // 分割登録の続きで登録できるもう一方のワールド
                    if (registrationModel != null)
                    {
                        // The other world is looked up in the last fetched GameWorlds. It is null
                        // if that list was never fetched or has no match.
                        registrationModel.AnotherAdvancedWorld = GameWorlds == null ? null : GameWorlds.Find(w => w.WorldId == t.Result.AnotherAdvancedWorldId);
                        registrationModel.AnotherTakingOverWorld = t.Result.AnotherTakingOverWorld;
                    }
                });
        }

        /// <summary>登録時に選べる軍団</summary>
        public Task<GetLegionInfoResponse> GetLegionInfo()
        {
            // The task is started here so that failures get the common error handling, and the
            // same task is returned.
            var task = Api.GetLegionInfoAsync();
            StartTask(task);
            return task;
        }

        /// <summary>登録時に選べる方角</summary>
        public Task<GetDirectionInfoResponse> GetVacancyOfDirection(int? legionId)
        {
            var task = Api.GetDirectionInfoAsync(legionId);
            StartTask(task);
            return task;
        }

        /// <summary>
        /// ログアウトする. ワールドの情報とモデルを捨てる.
        /// </summary>
        public void Logout()
        {
            LoginInfo.IsLogin = false;
            LoginInfo.IsHistoryMode = false;
            // 新しいモデルを受け取る画面 (Footer など) はまだワールドを読むので, ワールドを捨てる前に作り直す
            CreateChildModels();
            World = null;
            GameWorlds = null;
            WorldSettingMasters = null;
        }

        #endregion

        #region 同期

        /// <summary>同期を始める時</summary>
        public event Action Synchronizing;

        /// <summary>同期が終わり各モデルに反映された時</summary>
        public event Action Synchronized;

        /// <summary>
        /// サーバーからユーザーの状態を取り直して各モデルに反映する
        /// </summary>
        public Task<SynchronizeResponse> Synchronize()
        {
            return Synchronize(0f);
        }

        /// <summary>
        /// delaySeconds 秒待ってから同期する (キューの完了時刻の少し後など)
        /// </summary>
        public Task<SynchronizeResponse> Synchronize(float delaySeconds)
        {
            // The routine receives the success callback and calls it with the response once the
            // models are updated.
            var task = new Task<SynchronizeResponse>((Action<SynchronizeResponse> success) => SynchronizeRoutine(delaySeconds, success));
            StartTask(task);
            return task;
        }

        static IEnumerator Delay(float seconds)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            // Polls the wall clock on each step. A delay of zero or less ends at once.
            while (DateTime.Now < until)
                yield return null;
        }

        IEnumerator SynchronizeRoutine(float delaySeconds, Action<SynchronizeResponse> success)
        {
            var delay = Delay(delaySeconds);
            while (delay.MoveNext())
                yield return delay.Current;

            // Synchronizing fires after the delay, just before the request.
            if (Synchronizing != null)
                Synchronizing();

            // RequestTime covers only the network call, while ResponseTime also includes applying
            // the data. For example, a 300 ms call and a 50 ms apply give 300 ms and 350 ms.
            RequestStartTime = DateTime.Now;
            SynchronizeResponse response = null;
            // If the API reports an error through ThrowOnError, the exception ends this routine
            // before the models or callbacks are reached.
            var call = Api.Synchronize(r => response = r, ThrowOnError, null, null);
            while (call.MoveNext())
                yield return call.Current;
            RequestTime = DateTime.Now - RequestStartTime;

            ApplyLoginUserInfo(response.LoginUserInfo);
            ResponseTime = DateTime.Now - RequestStartTime;

            // The task's callback runs before Synchronized fires.
            success(response);
            if (Synchronized != null)
                Synchronized();
        }

        /// <summary>最後に合戦の同期をした時刻</summary>
        DateTime _warLastSynchronizeTime;

        /// <summary>合戦画面に入った時, 合戦の同期時刻を戻す</summary>
        public void InitializeWarLastSynchronizeTime()
        {
            // MinValue makes the last war sync look as old as possible.
            _warLastSynchronizeTime = DateTime.MinValue;
        }

        /// <summary>合戦の状態を同期する</summary>
        public Task<WarSynchronizeResponse> WarSynchronize()
        {
            return WarSynchronize(0f);
        }

        public Task<WarSynchronizeResponse> WarSynchronize(float delaySeconds)
        {
            // War and strife share WarSynchronizeRoutine, which hands back the response as object.
            // The cast matches the API that isStrife selects.
            var task = new Task<WarSynchronizeResponse>((Action<WarSynchronizeResponse> success) =>
                WarSynchronizeRoutine(delaySeconds, false, r => success((WarSynchronizeResponse)r)));
            StartTask(task);
            return task;
        }

        /// <summary>ストライフの状態を同期する</summary>
        public Task<StrifeSynchronizeResponse> StrifeSynchronize()
        {
            var task = new Task<StrifeSynchronizeResponse>((Action<StrifeSynchronizeResponse> success) =>
                WarSynchronizeRoutine(0f, true, r => success((StrifeSynchronizeResponse)r)));
            StartTask(task);
            return task;
        }

        IEnumerator WarSynchronizeRoutine(float delaySeconds, bool isStrife, Action<object> success)
        {
            var delay = Delay(delaySeconds);
            while (delay.MoveNext())
                yield return delay.Current;

            object response = null;
            WarSynchronizeInfo info = null;
            // Both response types carry a WarSynchronizeInfo. It is captured next to the response
            // so that the apply step does not need to know which type came back.
            var call = isStrife
                ? Api.StrifeSynchronize(r => { response = r; info = r.WarSynchronizeInfo; }, ThrowOnError, null, null)
                : Api.WarSynchronize(r => { response = r; info = r.WarSynchronizeInfo; }, ThrowOnError, null, null);
            while (call.MoveNext())
                yield return call.Current;

            // The time is recorded once the call has finished, before the data is applied.
            _warLastSynchronizeTime = DateTime.Now;
            ApplyWarSynchronizeInfo(info, isStrife);
            success(response);
            if (Synchronized != null)
                Synchronized();
        }

        /// <summary>
        /// 合戦(ストライフ)の同期結果を合戦用のカードとマップに配る
        /// </summary>
        void ApplyWarSynchronizeInfo(WarSynchronizeInfo info, bool isStrife)
        {
            if (info == null)
                return;

            SetServerTime(info.ServerTime);
            // The flag only chooses which card model and map receive the data. Both are reset with
            // the same Init calls.
            CardModelBase card = isStrife ? Strife.Card : War.Card;
            var map = isStrife ? StrifeMap : WarMap;

            card.Cards.Init(OrEmpty(info.Card));
            card.Units.Init(OrEmpty(info.Unit));
            card.BattleQueue.Init(OrEmpty(info.QueueBattle));
            map.Village.Villages.Init(OrEmpty(info.Village).Cast<IVillage>());
            map.TerritoryQueue.Init(OrEmpty(info.QueueTerritory));
            map.SetAllianceBookmarks(info.AllianceBookmarkMap ?? new List<BookmarkMap>());
            map.UpdateTactics(info.TacticsPoint, info.AvailableTactics ?? new List<WarTactics>(), info.EffectualTactics ?? new List<int?>());
            // Only strife keeps a castle-fall end date, and only war keeps the training limit and
            // report count.
            if (isStrife)
            {
                Strife.SetCastleFallEndDate(info.CastleFallEndDate);
            }
            else
            {
                War.TrainTroopCountMax = info.TrainTroopCountMax;
                War.ReportNum = info.WarReport;
            }
        }

        /// <summary>合戦中(ストライフ中)か</summary>
        public bool IsInWarOrStrife(bool isStrife)
        {
            return isStrife ? Strife.IsUnderStrife() : War.IsUnderWar();
        }

        /// <summary>
        /// 新着情報を取り直す (ユーザーの新着, 資源, ポイント)
        /// </summary>
        public Task<CheckNewInfoResponse> CheckNewInfo()
        {
            var task = Api.CheckNewInfoAsync().OnComplete(t =>
            {
                if (t.Error != null)
                    return;
                // Notifications are always replaced. User points and resources are replaced only
                // when the response carries them.
                User.NewInfo = t.Result.Notification;
                if (t.Result.UserPoint != null)
                    User.UserPoint = t.Result.UserPoint;
                if (t.Result.ResourceStatus != null)
                    City.UpdateResource(t.Result.ResourceStatus);
            });
            StartTask(task);
            return task;
        }

        /// <summary>
        /// カードの一覧を無効にし, 次に使う時に取り直させる
        /// </summary>
        public void InvalidateCards()
        {
            // Only the card set is marked invalid, so its next LoadIfInvalid loads from the server
            // again.
            Card.Cards.Invalidate();
        }

        #endregion
    }
}
