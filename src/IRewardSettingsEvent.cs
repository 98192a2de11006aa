using Solleren.TSS.Models;

/// <summary>
/// 報酬受取画面用のイベント
/// </summary>
public interface IRewardSettingsEvent
{
    /// <summary>
    /// 報酬受取画面用の値を保持しているモデルの取得
    /// </summary>
    RewardSettingsModel GetRewardSettingsModel();

    /// <summary>
    /// プロフィールへ戻る
    /// </summary>
    void MoveToProfile();

    /// <summary>
    /// 取得済カードへ移動
    /// </summary>
    void MoveToTakeOverCardSettings();

    /// <summary>
    /// ワールド選択View(FourButtonDialog)を開く
    /// </summary>
    void ShowWorldSelectionView();

    /// <summary>
    /// ワールド選択肢を選択した時の処理
    /// </summary>
    /// <param name="worldID">選択されたワールドID</param>
    void OnTapRewardReceiveWorld(int worldID);

    /// <summary>
    /// 報酬受け取りワールド選択した場合、WDViewの表示を変え、NextWorld設定APIを呼び出す
    /// </summary>
    void SelectRewardReceiveWorld();
}
