/// <summary>
/// CardListView の呼び出しを、VillageDeckController が渡す引数名で受ける
/// </summary>
public static class CardListViewExtensions
{
    /// <summary>
    /// 並び替えてリストを更新する（ベースカード無し）. sortKey は新しい並び、filterKey は前の並び.
    /// </summary>
    public static void RefreshCardList(this CardListView view, int sortKey, int filterKey)
    {
        view.RefreshCardList(null, sortKey, filterKey);
    }
}
