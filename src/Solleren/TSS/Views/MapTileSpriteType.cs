/*
 * Lists tile sprite kinds with implicit values, from Base at 0 to NpcAncientCastle at 48, so
 * inserting a member anywhere renumbers every later one.
 */
namespace Solleren.TSS.Views
{
    public enum MapTileSpriteType
    {
        Base,
        Block,
        Barren,
        Plain1,
        Plain2,
        Crystal,
        Gold1,
        Gold2,
        Gold3,
        Mana1,
        Mana2,
        Mana3,
        Composite1,
        Composite2,
        Composite3,
        Fort1,
        Fort2,
        Fort3,
        Castle1,
        Castle2,
        Castle3,
        NpcFort,
        NpcCastle,
        NpcExtra,
        Cathedral,
        Temple,
        NoEntry,
        ManaFountain,
        ManaAlter,
        CIC,
        Treasure,
        ArtOfWar,
        Neutral,
        /// <summary>
        /// NpcCastleKing is 33, and the castle variants after it run to 41.
        /// </summary>
        NpcCastleKing,
        NpcCastleYellow,
        NpcCastleWhite,
        NpcCastleRed,
        NpcCastleBlack,
        NpcCastleBlue,
        NpcCastleHoly,
        NpcCastleGreen,
        NpcCastleDark,
        /// <summary>
        /// The six NpcFortress entries, 42 to 47, follow the Fire-to-Dark order of Element.
        /// </summary>
        NpcFortressFire,
        NpcFortressWater,
        NpcFortressWind,
        NpcFortressEarth,
        NpcFortressLight,
        NpcFortressDark,
        NpcAncientCastle
    }
}
