/// <summary>
/// Each kind of choice, mood and experience, is handled in three steps: show the list, tap an item,
/// then confirm.
/// </summary>
public interface IRecommendedAlliancePopupItemEvent
{
    /// <summary>
    /// 気分ボタン 選択画面を表示する
    /// </summary>
    void ShowMoodSelectionView();

    /// <summary>
    /// 経験ボタン 選択画面を表示する
    /// </summary>
    void ShowExperienceSelectionView();

    /// <summary>
    /// 気分の選択ボタン ハンドラー
    /// </summary>
    /// <param name="itemID">選択したアイテムID</param>
    void OnTapMoodItem(int itemID);

    /// <summary>
    /// 経験の選択ボタン ハンドラー
    /// </summary>
    /// <param name="itemID">選択したアイテムID</param>
    void OnTapExperienceItem(int itemID);

    /// <summary>
    /// 「気分」の選択項目を確定する
    /// </summary>
    void SelectMoodItem();

    /// <summary>
    /// 「経験」の選択項目を確定する
    /// </summary>
    void SelectExperienceItem();
}
