/*
 * Implements IMockInitializer with an empty InitializeMock that sets nothing up.
 */
using Solleren.TSS.Models;

public class WarMockInitializer : IMockInitializer
{
    public WarMockInitializer()
    {
    }

    public void InitializeMock()
    {
    }
}
