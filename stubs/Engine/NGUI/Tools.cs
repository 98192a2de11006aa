// Stand-in for NGUI's helpers NGUITools and NGUIMath: object creation, lookup and widget bounds.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent)
    {
        var go = new GameObject("GameObject");
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>A copy of the prefab placed under the parent.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var go = UnityEngine.Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            go.transform.parent = parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static T AddChild<T>(GameObject parent) where T : Component
    {
        var go = AddChild(parent);
        go.name = typeof(T).Name;
        return go.AddComponent<T>();
    }

    public static T AddMissingComponent<T>(GameObject go) where T : Component
    {
        var comp = go.GetComponent<T>();
        if (comp == null)
            comp = go.AddComponent<T>();
        return comp;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        // the components the objects hold (a blank placeholder is not given one)
        for (var t = go == null ? null : go.transform; t != null; t = t.parent)
            foreach (var comp in t.GetComponents<T>())
                return comp;
        return null;
    }

    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }

    /// <summary>Brings the object's widgets and panels in front of the rest by raising their depth.</summary>
    public static void BringForward(GameObject go)
    {
        foreach (var w in go.GetComponentsInChildren<UIWidget>(true))
            w.depth += 1000;
        foreach (var p in go.GetComponentsInChildren<UIPanel>(true))
            p.depth += 1000;
    }

    /// <summary>Nothing is drawn, so there are no draw calls to make.</summary>
    public static void ImmediatelyCreateDrawCalls(GameObject root)
    {
    }

    /// <summary>A new UI root (UIRoot and UIPanel) with its camera child "Camera" (Camera and UICamera).</summary>
    public static UIPanel CreateUI(bool advanced3D, int layer)
    {
        var root = new GameObject("UI Root");
        root.layer = layer;
        root.AddComponent<UIRoot>();
        var panel = root.AddComponent<UIPanel>();
        var cam = AddChild(root);
        cam.name = "Camera";
        cam.layer = layer;
        var camera = cam.AddComponent<Camera>();
        camera.orthographic = !advanced3D;
        // the root's two world units across the screen's height (the root is scaled to that)
        camera.orthographicSize = 1f;
        cam.AddComponent<UICamera>();
        return panel;
    }
}

public static class NGUIMath
{
    /// <summary>The box around the widgets under t, in t's local space (widgets of inactive objects too when asked).</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform t, bool considerInactive)
    {
        bool any = false;
        Vector3 min = Vector3.zero, max = Vector3.zero;
        foreach (var w in t.GetComponentsInChildren<UIWidget>(considerInactive))
        {
            var p = t.InverseTransformPoint(w.transform.position);
            var half = new Vector3(w.width / 2f, w.height / 2f, 0f);
            var lo = p - half;
            var hi = p + half;
            if (!any)
            {
                min = lo;
                max = hi;
                any = true;
            }
            else
            {
                min = Vector3.Min(min, lo);
                max = Vector3.Max(max, hi);
            }
        }
        return new Bounds((min + max) / 2f, max - min);
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform t)
    {
        return CalculateRelativeWidgetBounds(t, false);
    }

    /// <summary>How far the rect must move to lie inside the area; where the rect is the larger, to cover the area.</summary>
    public static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
    {
        return new Vector2(Constrain(minRect.x, maxRect.x, minArea.x, maxArea.x), Constrain(minRect.y, maxRect.y, minArea.y, maxArea.y));
    }

    static float Constrain(float min, float max, float areaMin, float areaMax)
    {
        if (max - min > areaMax - areaMin)
            return min > areaMin ? areaMin - min : max < areaMax ? areaMax - max : 0f;
        if (min < areaMin)
            return areaMin - min;
        if (max > areaMax)
            return areaMax - max;
        return 0f;
    }

    /// <summary>Sets the widget's size (not below the minimums), keeping the pivot where it is.</summary>
    public static void ResizeWidget(UIWidget w, UIWidget.Pivot pivot, float x, float y, int minWidth, int minHeight)
    {
        w.pivot = pivot;
        w.width = Math.Max(Mathf.RoundToInt(x), minWidth);
        w.height = Math.Max(Mathf.RoundToInt(y), minHeight);
    }
}
