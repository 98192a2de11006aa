using Solleren.TSS.RPC;

/// <summary>
/// Defines the processes to be handled when the queue of a dungeon hunt is synchronized. 
/// (ダンジョンのハントのキューが同期されたときの処理を定義する)
/// </summary>
public interface IDungeonQueueSynchronizeEvent
{
    /// <summary>
    /// Called when searching starts.
    /// (探索が開始されたときに呼ばれる)
    /// </summary>
    void OnStartSearching();

    /// <summary>
    /// hasReport tells whether a report came with the area change, so a listener can choose whether
    /// to show one.
    /// </summary>
    void OnAreaChanged(bool hasReport);
    /// <summary>
    /// hasReport plays the same role here as in OnAreaChanged.
    /// </summary>
    void OnFinishSearching(bool hasReport);
}
