/*
 * Tracks which hints a player has already seen, kept per user and world, and holds a queue of
 * hints waiting to be shown. The constructor builds a WritableCacheLoader from callbacks for
 * directory, world id, file name, loader and serializer, and wraps it in CheckedAdvices. The
 * unlock methods build a hint key, confirm the master data knows it, load the cache, and queue the
 * key unless it is already recorded or waiting; AdviceUpdated then reports it. ReadAndSave takes a
 * hint off the queue and records and saves it according to its Repeated setting.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

/// <summary>
/// 使用済みヒントモデル
/// </summary>
public class AdviceModel : ModelBase
{
    private string _dataPath = null; //< セーブデータを格納するパス

    public AdviceModel(GameModel game) : base(game)
    {
        // Each argument is a callback, so the data path, world id and file name are read when the
        // loader calls them rather than fixed here.
        var loader = new WritableCacheLoader<Dictionary<string, bool>>(
            () => { return Game.DataPath; }, // セーブディレクトリ取得コールバック
            () => { return Game.GetWorldId(); }, // ワールドID取得コールバック
            GetFileName, // ファイル名取得
            AdviceLoader, // ローダー取得コールバック
            new CheckedAdviceSerializer()); // シリアライザインスタンス

        this.CheckedAdvices = new WritableCache<Dictionary<string, bool>>(loader);
    }

    /// <summary>
    /// Raised with the hint key each time EnqueueAdvice adds a new entry to the waiting list.
    /// </summary>
    public event Action<string> AdviceUpdated;

    /// <summary>
    /// 閲覧済みヒントのリストを取得する
    /// </summary>
    public WritableCache<Dictionary<string, bool>> CheckedAdvices { get; private set; }

    /// <summary>
    /// 現在のユーザーIDを取得する
    /// </summary>
    private string UserId
    {
        get { return Game.User.SimpleUser.UserId.ToString(); }
    }

    /// <summary>
    /// 現在のワールドIDを取得する
    /// </summary>
    private string WorldId { get { return Game.GetWorldId(); } }

    /// <summary>
    /// 保存ファイル名を生成する
    /// </summary>
    /// <returns>保存ファイル名</returns>
    private string GetFileName()
    {
        // Example: user id 42 and world id w1 give Advice_42_w1.
        return "Advice_" + UserId + "_" + WorldId;
    }

    /// <summary>
    /// キャッシュの版番号を取得する
    /// </summary>
    public string Version
    {
        // Built exactly like GetFileName, so the version passed to Load and Save differs for each
        // user and world pair.
        get { return "Advice_" + UserId + "_" + WorldId; }
    }

    /// <summary>
    /// ワールドidを取得する
    /// </summary>
    private string GetWorldId()
    {
        return WorldId;
    }

    /// <summary>
    /// ヒント情報を初期化するローダを生成する
    /// </summary>
    /// <returns>ローダ</returns>
    Task<Dictionary<string, bool>> AdviceLoader()
    {
        // The task completes when InitializeAdvice calls success; it is started on the game before
        // being handed back to the cache loader.
        var task = new Task<Dictionary<string, bool>>(
            success => { return InitializeAdvice(success); });

        Game.StartTask(task);
        return task;
    }

    /// <summary>
    /// ヒント情報を初期化する
    /// </summary>
    /// <param name="success">ヒント情報を読み込み成功した際に呼ばれるコールバック</param>
    /// <returns>ヒント初期化のコルーチン</returns>
    private IEnumerator InitializeAdvice(Action<Dictionary<string, bool>> success)
    {
        // Always reports an empty dictionary, then yields once to end the coroutine.
        success(new Dictionary<string, bool>());
        yield return null;
    }

    /// <summary>
    /// 閲覧済みヒントをローダから読み込む
    /// </summary>
    /// <returns>読み込みのタスク</returns>
    public Task Load()
    {
        return CheckedAdvices.Load(Version);
    }

    /// <summary>
    /// 閲覧済みヒントを保存する
    /// </summary>
    private void Save()
    {
        // Only entries whose value is true are kept, so a hint recorded as false (the LOGIN case
        // in ReadAndSave) stays in the in-memory dictionary but is left out of the saved data.
        var checkedAdvice = CheckedAdvices.Data.Where(d => d.Value).ToDictionary(
            x => x.Key,
            x => x.Value
        );

        CheckedAdvices.Save(Version, checkedAdvice);
    }

    #region 未読キュー操作
    /// <summary>
    /// Hint keys in the order they were queued; EnqueueAdvice skips keys already present, and
    /// ReadAndSave and ClearWaitingList take them out.
    /// </summary>
    private List<string> _waitingList = new List<string>();

    /// <summary>
    /// Returns the list itself, not a copy, so callers that change it change the queue.
    /// </summary>
    public List<string> WaitingList { get { return _waitingList; } }

    /// <summary>
    /// 表示待ちのヒントがあるかどうか
    /// </summary>
    /// <returns>表示待ちのヒントがあるならtrue</returns>
    public bool HasWaitingQueue()
    {
        return _waitingList.Count > 0;
    }

    /// <summary>
    /// 新施設開放時に呼び出す
    /// </summary>
    /// <param name="facilityId">施設ID</param>
    public void UnlockNewFacility(int facilityId)
    {
        // Example: facility 3 queues the key UNLOCKED_NEW_FACILITY_3.
        EnqueueAdvice("UNLOCKED_NEW_FACILITY_" + facilityId);
    }

    /// <summary>
    /// 村拡張開放時に呼び出す
    /// </summary>
    public void UnlockVillageExtension()
    {
        EnqueueAdvice("UNLOCKED_VILLAGE_EXTENSION");
    }

    /// <summary>
    /// 新村開放時に呼び出す
    /// </summary>
    /// <param name="number">村番号</param>
    public void UnlockNewVillage(int number)
    {
        EnqueueAdvice("UNLOCKED_NEW_VILLAGE_" + number);
    }

    /// <summary>
    /// 引数に指定されたヒントを未読キューに追加する
    /// </summary>
    /// <param name="advice">ヒント</param>
    private void EnqueueAdvice(string advice)
    {
        // A key with no master entry is dropped here, so only hints known to the master data reach
        // the queue.
        Game.Master.GetAdviceMaster(advice, delegate (AdviceMaster master) {
            if (master != null) {
                // Loads with the current Version before checking, so the lookup below runs against
                // CheckedAdvices.Data for that version.
                Load().OnComplete(delegate(Task t) {
                    bool dummy = false;
                    // Only presence of the key counts, not its value, so a hint recorded as false
                    // also stops it from being queued again.
                    bool isSeen = CheckedAdvices.Data.TryGetValue(advice, out dummy);
                    bool isWaiting = _waitingList.Any(x => x == advice);
                    if (isSeen || isWaiting) {
                        return;
                    }
                    _waitingList.Add(advice);
                    if (AdviceUpdated != null) {
                        AdviceUpdated(advice);
                    }
                });
            }
        });
    }

    /// <summary>
    /// 未読キューの表示待ち情報を削除する
    /// </summary>
    public void ClearWaitingList()
    {
        _waitingList.Clear();
    }

    /// <summary>
    /// ヒントを読んだ際の処理
    /// </summary>
    /// <param name="adviceId">ヒントID</param>
    public void ReadAndSave(string adviceId)
    {
        // TryGetValue overwrites this: false when the key is absent, otherwise the stored value,
        // so only a stored true returns early.
        var hasChecked = true;
        CheckedAdvices.Data.TryGetValue(adviceId, out hasChecked);
        if (hasChecked) return;

        // The queue entry is removed whenever the master lookup completes, even when nothing ends
        // up recorded.
        Game.Master.GetAdviceMaster(adviceId, delegate (AdviceMaster mst) {
            _waitingList.Remove(adviceId);

            // MANY hints are never recorded and can be queued again; ONECE stores true, which Save
            // writes, and LOGIN stores false, which Save leaves out.
            if (mst != null && mst.Repeated != AdviceMaster.REPEATED.MANY && !hasChecked) {
                CheckedAdvices.Data.Add(adviceId, (mst.Repeated == AdviceMaster.REPEATED.ONECE) );
                Save();
            }
        });
    }
    #endregion

    /// <summary>
    /// ヒントのシリアライザクラス
    /// </summary>
    public class CheckedAdviceSerializer : IToStringSerializer<Dictionary<string, bool>> {
        /// <summary>
        /// Dictionaryのシリアライズ化
        /// </summary>
        /// <param name="value">Dictionaryのデータ値</param>
        /// <returns>カンマ区切りでシリアライズされた値</returns>
        public string ToString(Dictionary<string, bool> value)
        {
                // Only the keys are written, comma-joined; values are dropped, which matches Save
                // passing only the true entries.
                return string.Join(",", value.Keys.ToArray() );
        }

        /// <summary>
        /// Dictionaryのデシリアライズ化
        /// デシリアライズ化したデータはすでに読み込んだデータとして保存される
        /// </summary>
        /// <param name="serialized">カンマ区切りでシリアライズされた値</param>
        /// <returns>Dictionaryのデータ値</returns>
        public Dictionary<string, bool> Parse(string serialized)
        {
                // Each comma-separated key becomes an entry set to true; for example a,b gives a
                // and b both true, and a repeated key just overwrites itself.
                string[] splits = serialized.Split(',');
                Dictionary<string, bool> ret = new Dictionary<string, bool>();
                foreach (string s in splits) {
                        ret[s] = true;
                }
                return ret;
        }
    }
}
