namespace Solleren.TSS.Models.Card
{
    /// <summary>
    /// Context the card detail is shown in; None means no derived information, and it must stay
    /// last.
    /// </summary>
    public enum CardDetailType
    {
        // デッキ編成内
        Deck,

        // 対人戦
        Duel,

        // 陣容戦
        War,

        // 出撃カード選択内
        Sortie,

        // 陣容戦出撃カード選択内
        WarSortie,

        // 取得済みカード情報内
        TakeOver,

        // 陣容戦カード選択内
        WarCardSelector,

        // ストライフ
        Strife,

        // ダンジョン
        Dungeon,

        // アシストデッキ
        AssistDeck,

        // ビレッジのデッキ編成
        VillageDeck,

        // タワー
        TowerDeck,

        // タワー敵編成
        TowerNPC,

        //派生情報を持たない
        None
    }
}
