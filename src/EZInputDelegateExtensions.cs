using System;
using EZGUI;

/// <summary>
/// An input delegate that takes the pointer by value (a lambda with an implicitly typed parameter),
/// for controls whose delegate takes it by reference.
/// </summary>
public static class EZInputDelegateExtensions
{
    public static void SetInputDelegate(this IUIObject control, Action<POINTER_INFO> del)
    {
        control.SetInputDelegate((ref POINTER_INFO ptr) => del(ptr));
    }
}
