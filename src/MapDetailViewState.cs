/// <summary>
/// マップ詳細画面の表示状態
/// </summary>
public enum MapDetailViewState
{
    /// <summary>
    /// The number of each state lines up with MapDetailRelationType, except that entry 2 is named
    /// OwnFort here.
    /// </summary>
    None = -1,
    OwnTerritory = 1,        // 所有領地
    OwnFort = 2,             // 所有拠点
    OwnCastle = 3,           // 所有本拠地
    AllianceTerritory = 4,   // 同盟領地
    EnemyTerritory = 5,      // 敵領地
    NpcTerritory = 6,        // NPC領地
    FriendTerritory = 7,     // 友好関係にあるプレイヤーの領地
    EmptyTerritory = 8,      // 未所有の領地
    AntagonizeTerritory = 9, // 敵対領主
    LegionTerritory = 10,    // 所属している軍団の領主
}
