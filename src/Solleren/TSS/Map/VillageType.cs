/*
 * Village attribute kinds for a map tile.
 */
namespace Solleren.TSS.Map
{
    public enum VillageType
    {
        CODE_VILLAGE_ATTRIBUTE_CASTLE,      // 本拠地
        CODE_VILLAGE_ATTRIBUTE_VILLAGE,     // 村
        CODE_VILLAGE_ATTRIBUTE_FORT,        // 新エリア
        CODE_VILLAGE_ATTRIBUTE_TERRITORY,   // 領地
        /// <summary>
        /// Empty is -1; the four members above keep implicit values 0 to 3.
        /// </summary>
        Empty = -1,                         // 村の無いタイル
    }
}
