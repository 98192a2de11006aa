/*
 * Lets Utility's GameObject, Transform and DateTime helpers be called as extension methods; each
 * forwards its arguments in the same order and returns Utility's result unchanged.
 */
using System;
using UnityEngine;

/// <summary>
/// Utility のメソッドを GameObject / Transform / DateTime の拡張メソッドとして呼ぶ
/// </summary>
public static class UtilityExtensions
{
    public static void SetLayer(this GameObject source, GameObject target)
    {
        Utility.SetLayer(source, target);
    }

    /// <summary>
    /// setLayer is passed straight through; its effect is decided by Utility.SetParent.
    /// </summary>
    public static void SetParent(this GameObject instance, GameObject parent, bool setLayer)
    {
        Utility.SetParent(instance, parent, setLayer);
    }

    public static T GetComponentInChild<T>(this Transform parent) where T : Component
    {
        return Utility.GetComponentInChild<T>(parent);
    }

    public static bool IsActive(this GameObject instance)
    {
        return Utility.IsActive(instance);
    }

    public static bool IsActiveInHierarchy(this GameObject instance)
    {
        return Utility.IsActiveInHierarchy(instance);
    }

    public static void SetActiveSelf(this GameObject instance, bool state)
    {
        Utility.SetActiveSelf(instance, state);
    }

    /// <summary>
    /// Only the call form changes: time.DateTimeParse() equals Utility.DateTimeParse(time).
    /// </summary>
    public static string DateTimeParse(this DateTime time)
    {
        return Utility.DateTimeParse(time);
    }
}
