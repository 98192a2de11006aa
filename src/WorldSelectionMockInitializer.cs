/*
 * Declares MockHelper with no members, and an IMockInitializer whose InitializeMock is empty, so
 * calling it does nothing.
 */
using Solleren.TSS.Framework;
using Solleren.TSS.Models;
using Solleren.TSS.MockData;
using Solleren.TSS.RPC;
using UnityEngine;

public class MockHelper
{

}
public class WorldSelectionMockInitializer : IMockInitializer
{
    public void InitializeMock()
    {
    }
}
