/*
 * Small helpers for Unity vector structs. The SetX-style methods return a copy of the vector with
 * one component replaced, and XY and ZW extract pairs of components. The vectors are structs
 * passed by value, so the caller's variable changes only if it is assigned the returned value.
 */
using System;
using UnityEngine;

public static class VecUtility
{
    // work with Vector2

    public static Vector2 SetX(Vector2 src, float val)
    {
        src.x = val;
        return src;
    }

    public static Vector2 SetY(Vector2 src, float val)
    {
        src.y = val;
        return src;
    }

    public static Vector2 Clamp(Vector2 value, Vector2 min, Vector2 max)
    {
        // Clamps each component separately: Clamp((5, -1), (0, 0), (3, 3)) gives (3, 0). Where min
        // exceeds max, max wins.
        return Vector2.Min(Vector2.Max(min, value), max);
    }

    public static Vector2 Abs(Vector2 src)
    {
        return new Vector2(Math.Abs(src.x), Math.Abs(src.y));
    }

    // work with Vector3

    public static Vector3 SetX(Vector3 src, float val)
    {
        src.x = val;
        return src;
    }

    public static Vector3 SetY(Vector3 src, float val)
    {
        src.y = val;
        return src;
    }

    public static Vector3 SetZ(Vector3 src, float val)
    {
        src.z = val;
        return src;
    }

    public static Vector2 XY(this Vector3 vec)
    {
        // The implicit Vector3-to-Vector2 conversion keeps x and y and drops z.
        return vec;
    }

    // work with Vector4

    public static Vector4 SetX(Vector4 src, float val)
    {
        src.x = val;
        return src;
    }

    public static Vector4 SetY(Vector4 src, float val)
    {
        src.y = val;
        return src;
    }

    public static Vector4 SetZ(Vector4 src, float val)
    {
        src.z = val;
        return src;
    }

    public static Vector4 SetW(Vector4 src, float val)
    {
        src.w = val;
        return src;
    }

    public static Vector2 XY(this Vector4 vec)
    {
        // The implicit Vector4-to-Vector2 conversion keeps x and y and drops z and w.
        return vec;
    }

    public static Vector2 ZW(this Vector4 vec)
    {
        return new Vector2(vec.z, vec.w);
    }
}
