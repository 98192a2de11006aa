/*
 * Holds a fixed table of panel coordinates and hands one set of them out per background index. A
 * static constructor builds the table once, as a list of five arrays of 26 positions each, before
 * any caller can read it. GetPanelPositionList indexes that list directly, so a background id
 * works only as a position in the list, with no lookup or fallback. PanelPosition is the mutable
 * X/Y pair that each array holds.
 */
using System.Collections.Generic;

/// <summary>
/// Exposes only static members, so no instance is needed and every caller reads the same shared
/// table.
/// </summary>
public class CityViewModel
{
    /// <summary>
    /// Stores one array per background id in list order, so an id of 0 picks the first array added
    /// below and 4 picks the last. Its entries are never changed after the static constructor
    /// assigns them.
    /// </summary>
    private static List<PanelPosition[]> patternIdPositionListMap;

    /// <summary>
    /// Runs once, before the first use of GetPanelPositionList, so the field is always filled when
    /// that method reads it.
    /// </summary>
    static CityViewModel()
    {
        // Builds into a local list and publishes it only at the end, so the field never holds a
        // partly filled table.
        List<PanelPosition[]> list = new List<PanelPosition[]>();
        // Becomes index 0. Each array has 26 entries, with X running from -177 to 646.5 and Y from
        // -57.1 to 112.6, and a caller receives them in the order written here.
        list.Add(new PanelPosition[]
        {
            new PanelPosition{ X=-177.0f,Y=105f},
            new PanelPosition{ X=57.8f,Y=112.6f},
            new PanelPosition{ X=-22.5f,Y=95.0f},
            new PanelPosition{ X=-87.4f,Y=65.6f},
            new PanelPosition{ X=-154.5f,Y=27.5f},
            new PanelPosition{ X=140.4f,Y=103.6f},
            new PanelPosition{ X=41.9f,Y=37.6f},
            new PanelPosition{ X=-47.2f,Y=15.3f},
            new PanelPosition{ X=-149.2f,Y=-33.1f},
            new PanelPosition{ X=130.2f,Y=32.9f},
            new PanelPosition{ X=26.7f,Y=-23.3f},
            new PanelPosition{ X=-61f,Y=-57.1f},
            new PanelPosition{ X=170.4f,Y=-32.9f},
            new PanelPosition{ X=95.3f,Y=-55.8f},
            new PanelPosition{ X=351.8f,Y=107.5f},
            new PanelPosition{ X=521.9f,Y=94.5f},
            new PanelPosition{ X=332.3f,Y=32.8f},
            new PanelPosition{ X=412.2f,Y=8.1f},
            new PanelPosition{ X=333.8f,Y=-36f},
            new PanelPosition{ X=608.1f,Y=98.2f},
            new PanelPosition{ X=520f,Y=24.4f},
            new PanelPosition{ X=408.1f,Y=-56.2f},
            new PanelPosition{ X=607.8f,Y=34f},
            new PanelPosition{ X=495f,Y=-39f},
            new PanelPosition{ X=646.5f,Y=-16.5f},
            new PanelPosition{ X=581.8f,Y=-54.4f}
        });
        // Becomes index 1 because it is the second call to Add. Moving any of these blocks changes
        // which background id maps to which array.
        list.Add(new PanelPosition[]
        {
            new PanelPosition{ X=-177.0f,Y=105f},
            new PanelPosition{ X=57.8f,Y=112.6f},
            new PanelPosition{ X=-22.5f,Y=95.0f},
            new PanelPosition{ X=-87.4f,Y=65.6f},
            new PanelPosition{ X=-154.5f,Y=27.5f},
            new PanelPosition{ X=140.4f,Y=103.6f},
            new PanelPosition{ X=41.9f,Y=37.6f},
            new PanelPosition{ X=-47.2f,Y=15.3f},
            new PanelPosition{ X=-149.2f,Y=-33.1f},
            new PanelPosition{ X=130.2f,Y=32.9f},
            new PanelPosition{ X=26.7f,Y=-23.3f},
            new PanelPosition{ X=-61f,Y=-57.1f},
            new PanelPosition{ X=170.4f,Y=-32.9f},
            new PanelPosition{ X=95.3f,Y=-55.8f},
            new PanelPosition{ X=351.8f,Y=107.5f},
            new PanelPosition{ X=521.9f,Y=94.5f},
            new PanelPosition{ X=332.3f,Y=32.8f},
            new PanelPosition{ X=412.2f,Y=8.1f},
            new PanelPosition{ X=333.8f,Y=-36f},
            new PanelPosition{ X=608.1f,Y=98.2f},
            new PanelPosition{ X=520f,Y=24.4f},
            new PanelPosition{ X=408.1f,Y=-56.2f},
            new PanelPosition{ X=607.8f,Y=34f},
            new PanelPosition{ X=495f,Y=-39f},
            new PanelPosition{ X=646.5f,Y=-16.5f},
            new PanelPosition{ X=581.8f,Y=-54.4f}
        });
        // Becomes index 2, so GetPanelPositionList(2) returns this array, whose first element is
        // X=-177, Y=105.
        list.Add(new PanelPosition[]
        {
            new PanelPosition{ X=-177.0f,Y=105f},
            new PanelPosition{ X=57.8f,Y=112.6f},
            new PanelPosition{ X=-22.5f,Y=95.0f},
            new PanelPosition{ X=-87.4f,Y=65.6f},
            new PanelPosition{ X=-154.5f,Y=27.5f},
            new PanelPosition{ X=140.4f,Y=103.6f},
            new PanelPosition{ X=41.9f,Y=37.6f},
            new PanelPosition{ X=-47.2f,Y=15.3f},
            new PanelPosition{ X=-149.2f,Y=-33.1f},
            new PanelPosition{ X=130.2f,Y=32.9f},
            new PanelPosition{ X=26.7f,Y=-23.3f},
            new PanelPosition{ X=-61f,Y=-57.1f},
            new PanelPosition{ X=170.4f,Y=-32.9f},
            new PanelPosition{ X=95.3f,Y=-55.8f},
            new PanelPosition{ X=351.8f,Y=107.5f},
            new PanelPosition{ X=521.9f,Y=94.5f},
            new PanelPosition{ X=332.3f,Y=32.8f},
            new PanelPosition{ X=412.2f,Y=8.1f},
            new PanelPosition{ X=333.8f,Y=-36f},
            new PanelPosition{ X=608.1f,Y=98.2f},
            new PanelPosition{ X=520f,Y=24.4f},
            new PanelPosition{ X=408.1f,Y=-56.2f},
            new PanelPosition{ X=607.8f,Y=34f},
            new PanelPosition{ X=495f,Y=-39f},
            new PanelPosition{ X=646.5f,Y=-16.5f},
            new PanelPosition{ X=581.8f,Y=-54.4f}
        });
        // Becomes index 3.
        list.Add(new PanelPosition[]
        {
            new PanelPosition{ X=-177.0f,Y=105f},
            new PanelPosition{ X=57.8f,Y=112.6f},
            new PanelPosition{ X=-22.5f,Y=95.0f},
            new PanelPosition{ X=-87.4f,Y=65.6f},
            new PanelPosition{ X=-154.5f,Y=27.5f},
            new PanelPosition{ X=140.4f,Y=103.6f},
            new PanelPosition{ X=41.9f,Y=37.6f},
            new PanelPosition{ X=-47.2f,Y=15.3f},
            new PanelPosition{ X=-149.2f,Y=-33.1f},
            new PanelPosition{ X=130.2f,Y=32.9f},
            new PanelPosition{ X=26.7f,Y=-23.3f},
            new PanelPosition{ X=-61f,Y=-57.1f},
            new PanelPosition{ X=170.4f,Y=-32.9f},
            new PanelPosition{ X=95.3f,Y=-55.8f},
            new PanelPosition{ X=351.8f,Y=107.5f},
            new PanelPosition{ X=521.9f,Y=94.5f},
            new PanelPosition{ X=332.3f,Y=32.8f},
            new PanelPosition{ X=412.2f,Y=8.1f},
            new PanelPosition{ X=333.8f,Y=-36f},
            new PanelPosition{ X=608.1f,Y=98.2f},
            new PanelPosition{ X=520f,Y=24.4f},
            new PanelPosition{ X=408.1f,Y=-56.2f},
            new PanelPosition{ X=607.8f,Y=34f},
            new PanelPosition{ X=495f,Y=-39f},
            new PanelPosition{ X=646.5f,Y=-16.5f},
            new PanelPosition{ X=581.8f,Y=-54.4f}
        });
        // Becomes index 4, the highest id the table accepts. Adding another block here would make
        // id 5 valid.
        list.Add(new PanelPosition[]
        {
            new PanelPosition{X=-177.0f,Y=105f},
            new PanelPosition{X=57.8f,Y=112.6f},
            new PanelPosition{X=-22.5f,Y=95.0f},
            new PanelPosition{X=-87.4f,Y=65.6f},
            new PanelPosition{X=-154.5f,Y=27.5f},
            new PanelPosition{X=140.4f,Y=103.6f},
            new PanelPosition{X=41.9f,Y=37.6f},
            new PanelPosition{X=-47.2f,Y=15.3f},
            new PanelPosition{X=-149.2f,Y=-33.1f},
            new PanelPosition{X=130.2f,Y=32.9f},
            new PanelPosition{X=26.7f,Y=-23.3f},
            new PanelPosition{X=-61f,Y=-57.1f},
            new PanelPosition{X=170.4f,Y=-32.9f},
            new PanelPosition{X=95.3f,Y=-55.8f},
            new PanelPosition{X=351.8f,Y=107.5f},
            new PanelPosition{X=521.9f,Y=94.5f},
            new PanelPosition{X=332.3f,Y=32.8f},
            new PanelPosition{X=412.2f,Y=8.1f},
            new PanelPosition{X=333.8f,Y=-36f},
            new PanelPosition{X=608.1f,Y=98.2f},
            new PanelPosition{X=520f,Y=24.4f},
            new PanelPosition{X=408.1f,Y=-56.2f},
            new PanelPosition{X=607.8f,Y=34f},
            new PanelPosition{X=495f,Y=-39f},
            new PanelPosition{X=646.5f,Y=-16.5f},
            new PanelPosition{X=581.8f,Y=-54.4f}
        });

        // Publishes the finished list, and with five arrays added the valid ids are 0 through 4.
        patternIdPositionListMap = list;
    }

    /// <summary>
    /// Takes a zero-based background id and returns the array stored at that index, typed as a
    /// sequence so callers can enumerate it in stored order.
    /// </summary>
    public static IEnumerable<PanelPosition> GetPanelPositionList(int BackgroundId)
    {
        // Uses the List indexer, so a negative id or one of 5 or more throws
        // ArgumentOutOfRangeException instead of returning an empty sequence. Every call for the
        // same id gives back the same array object, not a new copy.
        return patternIdPositionListMap[BackgroundId];
    }
}

/// <summary>
/// Works as a plain reference type with public fields, so each element of the table is its own
/// object.
/// </summary>
public class PanelPosition
{
    /// <summary>
    /// Carries the raw coordinates exactly as written in the table above, with no scaling or offset
    /// applied in this class.
    /// </summary>
    public float X;
    public float Y;
}
