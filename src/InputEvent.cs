/*
 * Delegate type for handlers that receive an InputEvent result.
 */
using Solleren.TSS.Input;

public delegate void InputEventHandler(InputEvent result);
