/*
 * Implements IMockInitializer; its InitializeMock is empty, so calling it does nothing.
 */
using Solleren.TSS.Framework;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class CardMockInitializer : IMockInitializer
{
    public void InitializeMock()
    {
    }
}
