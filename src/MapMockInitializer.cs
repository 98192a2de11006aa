/*
 * Declares MapMockDummyData, whose two static read-only strings are both empty, and an
 * IMockInitializer whose InitializeMock does nothing.
 */
using Solleren.TSS.Models;
using Solleren.TSS.MockData;
using UnityEngine;

public class MapMockDummyData
{
    public static readonly string MapTileInfoId = string.Empty;

    public static readonly string MapTileMaster = string.Empty;
}

public class MapMockInitializer : IMockInitializer
{
    public void InitializeMock()
    {
    }
}
