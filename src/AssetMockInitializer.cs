/*
 * Implements IMockInitializer; its InitializeMock body is empty, so calling it changes nothing.
 */
using Solleren.TSS.Models;
using Solleren.TSS.MockData;
using UnityEngine;

public class AssetMockInitializer : IMockInitializer {
	public void InitializeMock() {
	}
}
