/*
 * Implements IMockInitializer; InitializeMock has an empty body and changes no state.
 */
using Solleren.TSS.Framework;
using Solleren.TSS.Models;
using Solleren.TSS.MockData;
using Solleren.TSS.RPC;
using UnityEngine;

public class BaseCaptureMockInitializer : IMockInitializer {
	public void InitializeMock() {
	}
}
