/*
 * Map kinds: None, WorldMap or WarMap, with implicit values 0, 1 and 2.
 */
namespace Solleren.TSS.Models.Map
{
    public enum MapTypes
    {
        None,
        WorldMap,
        WarMap
    }
}
