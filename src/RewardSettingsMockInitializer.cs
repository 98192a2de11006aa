/*
 * Implements IMockInitializer with an empty InitializeMock, so it sets up no mock data.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class RewardSettingsMockInitializer : IMockInitializer {
    public void InitializeMock () {
    }
}
