/*
 * Implements IMockInitializer; its InitializeMock has no body statements and does nothing.
 */
using Solleren.TSS.Models;
using Solleren.TSS.MockData;

public class DungeonMockInitializer : IMockInitializer
{
    public void InitializeMock()
    {
    }
}
