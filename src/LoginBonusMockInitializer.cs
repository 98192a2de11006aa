using Solleren.TSS.RPC;
using UnityEngine;
using Solleren.TSS.Models;

public class LoginBonusMockInitializer : IMockInitializer
{
    public void InitializeMock()
    {
    }
}
