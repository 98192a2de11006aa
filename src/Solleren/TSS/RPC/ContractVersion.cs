/*
 * Holds one const string, so callers compile its value into themselves.
 */
namespace Solleren.TSS.RPC
{
    using System;

    public static class ContractVersion
    {
        public const string Version = "54b569c13ae188b633aaec0ddc404e0bc930186c";
    }
}
