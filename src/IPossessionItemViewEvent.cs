using System.Collections.Generic;
using Solleren.TSS.Services;
using Solleren.TSS.RPC;

/// <summary>
/// PossessionItemView　イベント
/// </summary>
public interface IPossessionItemViewEvent
{
    /// <summary>
    /// Viewの初期化
    /// </summary>
    /// <returns></returns>
    bool OnViewInitialize();

    /// <summary>
    /// Viewのクローズ
    /// </summary>
    /// <returns></returns>
    bool OnViewClose();

    /// <summary>
    /// PossessionItemViewの初期化処理後に行いたい処理
    /// </summary>
    void OnCompleteViewInitialize(List<int?> itemIdList, int itemStockKeepEnchantNum);

    /// <summary>
    /// PossessionItemViewの解放処理後に行いたい処理
    /// </summary>
    void OnCompleteViewClose();

    /// <summary>
    /// アイテム詳細画面で使用ボタンを押した時の処理（使用確認ダイアログを出す処理）
    /// </summary>
    /// <param name="itemID"></param>
    void OpenUseItemConfirmDialog(int itemID);
}
