/*
 * Implements IMockInitializer; InitializeMock has an empty body and has no effect.
 */
using Solleren.TSS.Framework;
using Solleren.TSS.Models;
using Solleren.TSS.MockData;
using Solleren.TSS.RPC;

public class PurchaseAnywhereMockInitializer : IMockInitializer {
	public void InitializeMock() {
	}
}
