using Solleren.TSS.RPC;

/// <summary>
/// ResidentLimitedItemViewController用
/// </summary>
public interface IResidentLimitedItemViewEvent
{
    /// <summary>
    /// Called when the limited item view is initialized.
    /// </summary>
    void OnViewInitialize();

    void OnViewClosed();

    /// <summary>
    /// 通常アイテム詳細ダイアログ
    /// </summary>
    void OpenLimitedListItemDialog(LimitedItemSetMaster master, string endSaleDate);

    /// <summary>
    /// 擬似限定アイテム購入終了ダイアログ
    /// </summary>
    void OpenLimitedListItemFinishedDialog(string finishDate);
}
