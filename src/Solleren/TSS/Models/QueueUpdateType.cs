namespace Solleren.TSS.Models
{
    /// <summary>
    /// spec/communication/shared/Queue.md
    /// </summary>
    public enum QueueUpdateType
    {
        /// <summary>
        /// Update kinds for received queues.
        /// </summary>
        Add = 0,        // 追加
        Remove = 1,     // 削除
        Replace = 2,    // 上書き
    }
}
