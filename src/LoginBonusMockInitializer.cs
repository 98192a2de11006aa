/*
 * Implements IMockInitializer; InitializeMock is empty, so calling it has no effect.
 */
using Solleren.TSS.RPC;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Framework;

public class LoginBonusMockInitializer : IMockInitializer
{
    public void InitializeMock()
    {
    }
}
