/*
 * An IMockInitializer whose InitializeMock performs no work at all.
 */
using Solleren.TSS.Models;

public class WarScoreMockInitializer : IMockInitializer
{
    public WarScoreMockInitializer()
    {
    }

    public void InitializeMock()
    {
    }
}
