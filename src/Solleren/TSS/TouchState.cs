namespace Solleren.TSS
{
	namespace Input
	{
		/// <summary>
		/// Touch button status
		/// </summary>
		public enum TouchState
		{
			/// <summary>
			/// Nil is a placeholder value 0 that means no touch.
			/// </summary>
			Nil,		// Dummy
			Press,		// Just the moment I was pushed
			PressOut,	// The moment when I pressed it and released it
			Tap,		// Single touch
			DoubleTap,	// double tap
			Drag,		// drag
			Drop,		// Release without flickering
			Flick,		// Flick
			PinchIn,	// pinch in
			PinchOut,	// Pinch out
			Standby = Nil,	// 待機（Nil の別名）
		}
	}
}
