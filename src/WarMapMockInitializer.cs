/*
 * An IMockInitializer whose InitializeMock does nothing when called.
 */
using Solleren.TSS.Models;

public class WarMapMockInitializer : IMockInitializer
{
    public WarMapMockInitializer()
    {
    }

    public void InitializeMock()
    {
    }
}
