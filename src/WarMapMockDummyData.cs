/*
 * Declares WarMapMockDummyData with two static read-only strings, both set to the empty string.
 */
using Solleren.TSS.Models;
using Solleren.TSS.MockData;

public class WarMapMockDummyData
{
    public static readonly string MapTileInfoId = string.Empty;

    public static readonly string MapTileMaster = string.Empty;
}
