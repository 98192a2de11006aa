/*
 * Implements IMockInitializer; InitializeMock has no statements, so calling it changes nothing.
 */
using Solleren.TSS.Models;

public class ChatMockInitializer : IMockInitializer {
	public void InitializeMock() {
	}
}
