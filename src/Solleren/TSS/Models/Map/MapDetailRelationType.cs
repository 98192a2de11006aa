namespace Solleren.TSS.Models.Map
{
    /// <summary>
    /// マップ詳細情報上の各ステータスを表します。
    /// </summary>
    public enum MapDetailRelationType
    {
        /// <summary>
        /// None is -1, and the values 1 to 10 follow without a gap.
        /// </summary>
        None = -1,
        OwnTerritory = 1,        // 所有領地を表す
        OwnVillage = 2,          // 所有拠点を表す
        OwnCastle = 3,           // 所有本拠地を表す(NPC含む)
        AllianceTerritory = 4,   // 同盟領地を表す
        EnemyTerritory = 5,      // 敵領地を表す
        NpcTerritory = 6,        // NPC領地を表す
        FriendTerritory = 7,     // 友好関係にあるプレイヤーの領地を表す
        EmptyTerritory = 8,      // 未所有の領地を表す
        AntagonizeTerritory=9,   // 敵対領主を表す
        LegionTerritory = 10     // 所属している軍団の領主を表す
    }
}
