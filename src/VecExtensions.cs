/*
 * Forwards clamping, absolute value and single-axis setting of vectors to VecUtility with the
 * vector as first argument, adding no logic of its own.
 */
using UnityEngine;

/// <summary>
/// VecUtility のメソッドをベクトルの拡張メソッドとして呼ぶ. Vectors are structs: use the returned value.
/// </summary>
public static class VecExtensions
{
    /// <summary>
    /// The arguments keep VecUtility.Clamp's order: value, min, max.
    /// </summary>
    public static Vector2 Clamp(this Vector2 value, Vector2 min, Vector2 max)
    {
        return VecUtility.Clamp(value, min, max);
    }

    public static Vector2 Abs(this Vector2 src)
    {
        return VecUtility.Abs(src);
    }

    public static Vector3 SetX(this Vector3 src, float val)
    {
        return VecUtility.SetX(src, val);
    }

    public static Vector3 SetY(this Vector3 src, float val)
    {
        return VecUtility.SetY(src, val);
    }

    public static Vector3 SetZ(this Vector3 src, float val)
    {
        return VecUtility.SetZ(src, val);
    }
}
