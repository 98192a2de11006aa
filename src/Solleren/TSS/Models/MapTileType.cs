namespace Solleren.TSS.Models
{
    /// <summary>
    /// Values 1 to 8 are fixed by the enum and may be compared with stored values, so keep them.
    /// </summary>
    public enum MapTileType
    {
        //  ミッション報酬 1
        Composite = 1,

        //  ミッション報酬 2
        Money = 2,

        //  ミッション報酬 3
        Mana = 3,

        //  ミッション報酬 4
        Crystal = 4,

        //  通常地形  5
        Barren = 5,

        //  自分の本拠地 6
        Castle = 6,

        //  NPC本拠地 7
        NpcCastle = 7,

        //  Npc拠点 8
        NpcFort = 8,
    }
}
