/*
 * Implements IMockInitializer with an empty InitializeMock, so calling it has no effect.
 */
using Solleren.TSS.Framework;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class ClientProfileMockInitializer : IMockInitializer
{
    public void InitializeMock()
    {
    }
}
