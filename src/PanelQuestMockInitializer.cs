/*
 * Implements IMockInitializer; InitializeMock has no statements and changes no state.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Framework;
using Solleren.TSS.RPC;

public class PanelQuestMockInitializer : IMockInitializer
{
    public void InitializeMock()
    {
    }
}
