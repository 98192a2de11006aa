/*
 * Builds and manages an NGUI hierarchy: it finds or creates a root with a primary camera and a
 * default panel, then places prefab instances under it with panel or widget depths above or below
 * the existing ones. Every depth placement works the same way: read the depths already present,
 * pick the next depth one margin past them, instantiate, then shift all depths inside the new
 * object by one common offset. A shared list of per-camera logs counts nested locks of UICamera
 * mouse and touch input, so the original flags return only when the last lock is undone. Smaller
 * helpers handle collider-based visibility, text markup tags and alpha.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.Extensions;

public static class NGUIUtility
{
    /// <summary>
    /// Height in pixels that the constrained root is set to fit.
    /// </summary>
    private const int ContentHeight = 640;
    /// <summary>
    /// Half of the camera's clip range, used as the near distance negated and as the far distance,
    /// so the range is centred on the camera.
    /// </summary>
    private const float DefaultCameraClipSize = 50.0f;
    private const int WidgetDepthMargin = 50;
    private const int PanelDepthMargin = 20;
    /// <summary>
    /// Margin for panels pushed directly under the root, which is larger than the margin used
    /// inside a single camera.
    /// </summary>
    private const int PanelDepthMarginWithGroupByCameras = 500;

    private static readonly string RootName = "UI Root";
    private static readonly string PrimaryCameraName = "Camera";
    private static readonly string PrimaryPanelName = "Default Panel";
    /// <summary>
    /// Unity's NameToLayer returns -1 when no layer has this name.
    /// </summary>
    private static readonly int layer = LayerMask.NameToLayer("NGUI");

    /// <summary>
    /// Cached root, looked up again whenever it is null or its GameObject has been destroyed.
    /// </summary>
    private static UIRoot _root;

    public static UIRoot Root
    {
        get
        {
            var ngui = NGUIRoot.Instance;

            // If CreateRoot returns null, the cache stays null and the next access repeats the
            // lookup.
            if (IsNullOrDestroyed(_root))
            {
                var go = GameObject.Find(RootName);
                var root = Utility.Try(go, obj => obj.GetComponent<UIRoot>());
                _root = root ?? CreateRoot();
            }

            return _root;
        }
    }

    private static bool IsNullOrDestroyed(UIRoot root)
    {
        if (root == null)
        {
            return true;
        }

        var go = Utility.Try(root, r => r.gameObject);
        return go == null;
    }

    /// <summary>
    /// Requires Camera.main, since the new root is moved to the main camera's position.
    /// </summary>
    private static UIRoot CreateRoot()
    {
        var createdPanel = NGUITools.CreateUI(false, layer);
        if (createdPanel == null)
        {
            return null;
        }

        var root = createdPanel.GetComponent<UIRoot>();
        AdjustSettings(root);

        root.transform.position = Camera.main.transform.position;

        var primaryCamera = GetPrimaryCamera(root);
        AdjustCameraSettings(primaryCamera);

        return root;
    }

    private static void AdjustSettings(UIRoot root)
    {
        root.scalingStyle = UIRoot.Scaling.Constrained;
        root.fitHeight = true;
        root.manualHeight = ContentHeight;
        root.transform.localScale = GetAdjustedLocalScale(root);
    }

    /// <summary>
    /// Scales the root so its active height spans 2 world units; with a height of 640 the scale is
    /// 2 / 640 = 0.003125 on every axis.
    /// </summary>
    private static Vector3 GetAdjustedLocalScale(UIRoot root)
    {
        var height = root.activeHeight;
        // A height of zero or less keeps the current scale instead of dividing by zero.
        if (height <= 0f)
        {
            return root.transform.localScale;
        }

        var correctedLocalScale = 2f / root.activeHeight;
        return new Vector3(correctedLocalScale, correctedLocalScale, correctedLocalScale);
    }

    private static void AdjustCameraSettings(Camera cam)
    {
        CameraUtility.AdjustCameraRectIgnoreSidebars(cam);
        cam.nearClipPlane = -DefaultCameraClipSize;
        cam.farClipPlane = DefaultCameraClipSize;
    }

    /// <summary>
    /// Moves the panel to the depth midway between the camera's near and far planes; for a camera
    /// at z = 10 with planes at -50 and 50 these lie at -40 and 60, so the panel goes to z = 10.
    /// </summary>
    private static void AdjustPanelSettings(UIPanel panel, Camera rootCamera)
    {
        var trans = rootCamera.transform;
        var nearPlanePos = trans.position.SetZ(trans.position.z + rootCamera.nearClipPlane);
        var farPlanePos = trans.position.SetZ(trans.position.z + rootCamera.farClipPlane);
        var middlePlaneZ = (nearPlanePos.z + farPlanePos.z) / 2f;

        var objTrans = panel.transform;
        objTrans.SetPosZ(middlePlaneZ);
    }

    public static UIPanel GetPrimaryPanel(this UIRoot parent)
    {
        return GetPanel(GetPrimaryCamera(parent));
    }

    public static Camera GetPrimaryCamera(this UIRoot parent)
    {
        var transform = parent.transform.FindChild(PrimaryCameraName);
        return Utility.Try(transform, child => child.GetComponent<Camera>());
    }

    /// <summary>
    /// Searches the camera's children for a panel named "Default Panel" and creates one only when
    /// none exists, so repeated calls return the same panel.
    /// </summary>
    public static UIPanel GetPanel(this Camera cam)
    {
        var allPanels = cam.transform.GetChildren().SelectComponents<UIPanel>();
        return allPanels.FirstOrDefault(p => p.name == PrimaryPanelName) ?? CreateDefaultPanel(cam);
    }

    private static UIPanel CreateDefaultPanel(Camera root)
    {
        var panel = NGUITools.AddChild<UIPanel>(root.gameObject);
        panel.name = PrimaryPanelName;
        AdjustPanelSettings(panel, root);

        return panel;
    }

    public static T PushFrontChildPanelToPrimaryCamera<T>(this UIRoot root, GameObject prefab)
        where T : Component
    {
        return PushChildPanelToPrimaryCameraInternal<T>(root, prefab, Direction.Forward);
    }

    public static T PushBackChildPanelToPrimaryCamera<T>(this UIRoot root, GameObject prefab)
        where T : Component
    {
        return PushChildPanelToPrimaryCameraInternal<T>(root, prefab, Direction.Backward);
    }

    /// <summary>
    /// The panel is placed one panel margin (20) past the camera's existing panels, then moved to
    /// the camera's middle clip plane.
    /// </summary>
    private static T PushChildPanelToPrimaryCameraInternal<T>(this UIRoot root, GameObject prefab, Direction dir)
        where T : Component
    {
        var primaryCamera = GetPrimaryCamera(root);
        var isPanelAdded = PushChildPanelInternal<UIPanel>(primaryCamera.gameObject, prefab, dir);
        AdjustPanelSettings(isPanelAdded, primaryCamera);

        return isPanelAdded.GetComponent<T>();
    }

    public static T PushFrontChildPanel<T>(this GameObject root, GameObject prefab)
        where T : Component
    {
        return PushChildPanelInternal<T>(root, prefab, Direction.Forward);
    }

    public static T PushBackChildPanel<T>(this GameObject root, GameObject prefab)
        where T : Component
    {
        return PushChildPanelInternal<T>(root, prefab, Direction.Backward);
    }

    private static T PushChildPanelInternal<T>(this GameObject root, GameObject prefab, Direction dir)
        where T : Component
    {
        return AddChildPanel<T>(root, prefab, PanelDepthMargin, dir);
    }

    /// <summary>
    /// Uses the root object as the parent, so depths are compared against the panels found under
    /// the root, with the wider margin of 500.
    /// </summary>
    public static T PushFrontChildPanelIncludedCamera<T>(this UIRoot root, GameObject prefab)
        where T : Component
    {
        return AddChildPanel<T>(root.gameObject, prefab, PanelDepthMarginWithGroupByCameras, Direction.Forward);
    }

    public static T PushBackChildPanelIncludedCamera<T>(this UIRoot root, GameObject prefab)
        where T : Component
    {
        return AddChildPanel<T>(root.gameObject, prefab, PanelDepthMarginWithGroupByCameras, Direction.Backward);
    }

    private static T AddChildPanel<T>(this GameObject root, GameObject prefab, int depthMargin, Direction dir)
        where T : Component
    {
        // The next depth is read before instantiating, so the new object's own panels do not
        // affect it.
        var nextDepth = GetNextPanelDepth(root, depthMargin, defaultDepth: 0, dir: dir);
        var newGo = Instantiate(root, prefab);
        // A prefab without its own panel gets one at nextDepth, and its inner panels start at
        // nextDepth + 1 so they sit just above it; they are shifted before the panel is added,
        // otherwise the new panel would be shifted as well.
        if (newGo.GetComponent<UIPanel>() == null)
        {
            NormalizePanelDepth(newGo.gameObject, nextDepth + 1);

            var p = newGo.gameObject.AddComponent<UIPanel>();
            p.depth = nextDepth;
        }
        else
        {
            NormalizePanelDepth(newGo, nextDepth);
        }

        return newGo.GetComponent<T>();
    }

    public static T PushFrontChildWidget<T>(this UIPanel root, GameObject prefab)
        where T : Component
    {
        return AddChildWidget<T>(root, prefab, Direction.Forward);
    }

    public static T PushBackChildWidget<T>(this UIPanel root, GameObject prefab)
        where T : Component
    {
        return AddChildWidget<T>(root, prefab, Direction.Backward);
    }

    /// <summary>
    /// Widgets are placed one widget margin (50) past the panel's existing widgets.
    /// </summary>
    private static T AddChildWidget<T>(this UIPanel root, GameObject prefab, Direction dir)
        where T : Component
    {
        var rootObj = root.cachedGameObject;
        var nextDepth = GetNextWidgetDepth(rootObj, defaultDepth: 0, dir: dir);
        var newGameObj = InstantiateGetComponent<T>(rootObj, prefab);
        NormalizeWidgetDepth(newGameObj.gameObject, nextDepth);
        return newGameObj;
    }

    private static int GetNextPanelDepth(GameObject parent, int depthMargin, int defaultDepth, Direction dir)
    {
        var current = parent.GetComponentsInChildrenWithoutSelf<UIPanel>(isIncludeInactive: true);
        if (current == null)
        {
            return defaultDepth;
        }

        var depths = current.Select(c => c.depth);
        return GetNextDepth(depths, depthMargin, defaultDepth, dir);
    }

    private static int GetNextWidgetDepth(GameObject parent, int defaultDepth, Direction dir)
    {
        var current = parent.GetComponentsInChildrenWithoutSelf<UIWidget>(isIncludeInactive: true);
        if (current == null)
        {
            return defaultDepth;
        }

        var depths = current.Select(c => c.depth);
        return GetNextDepth(depths, WidgetDepthMargin, defaultDepth, dir);
    }

    /// <summary>
    /// With depths {3, 10} and a margin of 20, Forward gives 30 and Backward gives 3 - 20 = -17; no
    /// depths, or Direction.None, give defaultDepth.
    /// </summary>
    private static int GetNextDepth(IEnumerable<int> depths, int depthMargin, int defaultDepth, Direction dir)
    {
        if (depths == null || !depths.Any())
        {
            return defaultDepth;
        }

        switch (dir)
        {
            case Direction.Forward:
                return depths.Max() + depthMargin;

            case Direction.Backward:
                return depths.Min() - depthMargin;

            default:
                return defaultDepth;
        }
    }

    private static int GetContentDepth(IEnumerable<int> depths)
    {
        return depths.MinOrDefault();
    }

    /// <summary>
    /// Every panel under the parent, including the parent and inactive ones, gets the same offset,
    /// so their relative order stays the same; with a content depth of 5, panel depths {5, 7} and a
    /// target of 30, the offset is 25 and the depths become {30, 32}.
    /// </summary>
    public static void NormalizePanelDepth(GameObject parent, int depth)
    {
        var panels = parent.GetComponentsInChildren<UIPanel>(includeInactive: true);
        var contentDepth = GetContentDepth(panels.Select(p => p.depth));
        var addValue = depth - contentDepth;

        foreach (var child in panels)
        {
            child.depth += addValue;
        }
    }

    /// <summary>
    /// Same shift as for panels, applied to all widgets under the parent.
    /// </summary>
    public static void NormalizeWidgetDepth(GameObject parent, int depth)
    {
        var widgets = parent.GetComponentsInChildren<UIWidget>(includeInactive: true);
        var contentDepth = GetContentDepth(widgets.Select(w => w.depth));
        var addValue = depth - contentDepth;

        foreach (var child in widgets)
        {
            child.depth += addValue;
        }
    }

    public static T CreateUI<T>(GameObject parent, string resourceName)
        where T : NGUIBase
    {
        // Resources.Load returns null when no asset has this name, and the "as" cast gives null
        // when the asset is not a GameObject.
        var go = Resources.Load(resourceName) as GameObject;
        return CreateUI<T>(parent, go);
    }

    public static T CreateUI<T>(GameObject parent, GameObject prefab)
        where T : NGUIBase
    {
        var go = NGUITools.AddChild(parent, prefab);
        NGUIRoot.AdjustDepth(go.transform);
        return go.GetComponent<T>();
    }

    public static GameObject Instantiate(GameObject parent, GameObject prefab)
    {
        return NGUITools.AddChild(parent, prefab);
    }

    public static T InstantiateGetComponent<T>(GameObject parent, GameObject prefab)
        where T : Component
    {
        var go = Instantiate(parent, prefab);
        return Utility.Try(go, child => child.GetComponent<T>());
    }

    /// <summary>
    /// Returns without changes when either object is null; otherwise it reparents the object,
    /// resets its local position, rotation and scale, and gives it the parent's layer.
    /// </summary>
    public static void RegisterChild(GameObject parent, GameObject obj)
    {
        if (parent == null || obj == null)
        {
            return;
        }

        var trans = obj.transform;
        trans.parent = parent.transform;

        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;

        obj.layer = parent.layer;
    }

    /// <summary>
    /// The colour tag is prepended exactly as passed, so it must already be a complete opening tag;
    /// "[-]" ends the colour in NGUI markup.
    /// </summary>
    public static string WrapTextWithColorTag(string text, string colorTag)
    {
        return colorTag + text + "[-]";
    }

    public static string WrapTextWithUnderlineTag(string text)
    {
        return "[u]" + text + "[/u]";
    }

    public static string WrapTextWithURLTag(string text, string url)
    {
        return string.Format("[url={0}]{1}[/url]", url, text);
    }

    public static void UpdateVisibility(UIPanel panel, List<BoxCollider> items, int visualizeVerticalMargin)
    {
        UpdateVisibility(panel, items, visualizeVerticalMargin, Vector2.zero);
    }

    /// <summary>
    /// Each collider's box, grown in height by the margin, is tested against the panel's visible
    /// area, and its GameObject is activated or deactivated to match.
    /// </summary>
    public static void UpdateVisibility(UIPanel panel, List<BoxCollider> items, int visualizeVerticalMargin, Vector2 visualizeAreaOffset)
    {
        foreach (var item in items)
        {
            // The margin adds to the full height, so half goes to each edge: a height of 100 with
            // a margin of 40 becomes 140, reaching 20 past the top and the bottom.
            var margin = item.size.y + visualizeVerticalMargin;
            var size = item.size.SetY(margin);
            var half = size / 2f;

            var right = new Vector3(half.x, half.y); // right top
            var left = new Vector3(half.x, -half.y); // right bottom

            var trans = item.transform;
            var offset = (Vector3)visualizeAreaOffset;
            // The offset is added in the collider's local space before the corners are turned into
            // world positions.
            var topRightPos = trans.TransformPoint(right + offset);
            var bottomRightPos = trans.TransformPoint(left + offset);
            var topLeftPos = trans.TransformPoint(-right + offset);
            var bottomLeftPos = trans.TransformPoint(-left + offset);

            var isVisible = panel.IsVisible(topRightPos, bottomRightPos, topLeftPos, bottomLeftPos);
            item.gameObject.SetActiveSelf(isVisible);
        }
    }

    /// <summary>
    /// Lazily yields the list's items so LINQ operators can be used on NGUI's BetterList.
    /// </summary>
    public static IEnumerable<T> AsEnumerable<T>(this BetterList<T> list)
    {
        foreach (var item in list)
        {
            yield return item;
        }
    }

    /// <summary>
    /// A struct, so every change to a log changes a copy, and only becomes permanent when the
    /// changed copy is written back into the list.
    /// </summary>
    private struct LockedUICameraLog
    {
        public UICamera camera;

        public bool useMouse;

        public bool useTouch;

        public int currentLockCount;
    }

    /// <summary>
    /// One entry per locked camera, keeping the input flags the camera had before its first lock
    /// and how many locks are stacked on it.
    /// </summary>
    private static List<LockedUICameraLog> lockedCameraLogs = new List<LockedUICameraLog>();

    /// <summary>
    /// Calls nest: each lock must be matched by an UnlockUICamerasInput call before a camera's
    /// input returns.
    /// </summary>
    public static void LockUICamerasInput()
    {
        var enableUICameras = UICamera.list.AsEnumerable().Where(cam => cam != null);
        // A listed camera with no log gets a new one that records its current flags, and a camera
        // that already has a log has its count raised.
        var logFullOuterJoin =
            enableUICameras.LeftOuterJoin(
                lockedCameraLogs,
                cam => cam,
                log => log.camera,
                cam => CreateLog(cam),
                (_, log) =>
                {
                    // The count starts at 1 on the first lock, so a camera locked n times holds n.
                    log.currentLockCount++;
                    // Returning the changed copy keeps the increment, since the log is a struct.
                    return log;
                });

        // The logs are rebuilt from the listed cameras, replacing the previous list.
        lockedCameraLogs = logFullOuterJoin.ToList();

        // Input is disabled only after the logs are built, so a first lock records the flags the
        // camera had before it; later locks keep those flags and do not record the disabled ones.
        foreach (var cam in enableUICameras)
        {
            cam.useMouse = false;
            cam.useTouch = false;
        }
    }

    private static LockedUICameraLog CreateLog(UICamera cam)
    {
        return new LockedUICameraLog
        {
            camera = cam,
            useMouse = cam.useMouse,
            useTouch = cam.useTouch,
            currentLockCount = 1,
        };
    }

    /// <summary>
    /// A camera locked twice drops to a count of 1 on the first unlock and stays disabled; the
    /// second unlock brings it to 0 and restores its recorded flags.
    /// </summary>
    public static void UnlockUICamerasInput()
    {
        var enableUICameras = UICamera.list.AsEnumerable().Where(cam => cam != null);
        // Logs whose camera is no longer listed are dropped here, so their flags are never
        // restored.
        var plusSubDecrementedLogs = lockedCameraLogs
            .Where(log => enableUICameras.Contains(log.camera))
            .Select(log =>
            {
                log.currentLockCount--;
                return log;
            }).ToList();

        Func<LockedUICameraLog, bool> hasLocked = log => 0 < log.currentLockCount;
        lockedCameraLogs = plusSubDecrementedLogs
            .Where(hasLocked)
            .ToList();

        // Logs that reached zero are removed from the list above and used here to restore their
        // camera's flags.
        var releaseTargetLogs = plusSubDecrementedLogs.Where(log => !hasLocked(log));

        foreach (var releaseTargetLog in releaseTargetLogs)
        {
            releaseTargetLog.camera.useMouse = releaseTargetLog.useMouse;
            releaseTargetLog.camera.useTouch = releaseTargetLog.useTouch;
        }
    }

    /// <summary>
    /// Given the counting above, this is true when some listed camera has been locked more times
    /// than it has been unlocked.
    /// </summary>
    public static bool HasLockedUICameraInput()
    {
        var enableUICameras = UICamera.list.AsEnumerable().Where(cam => cam != null);
        return lockedCameraLogs
            .Where(log => enableUICameras.Contains(log.camera))
            .Any(log => 0 < log.currentLockCount);
    }

    public static void SetAlpha<T>(this T comp, float alpha)
        where T : Component
    {
        SetAlpha(comp.gameObject, alpha);
    }

    /// <summary>
    /// Adds a TweenAlpha when the object has none, sets its value directly and disables it so it
    /// does not run as a tween.
    /// </summary>
    public static void SetAlpha(this GameObject go, float alpha)
    {
        var alphaTween = NGUITools.AddMissingComponent<TweenAlpha>(go);
        alphaTween.value = alpha;
        alphaTween.enabled = false;
    }

    /// <summary>
    /// None has no case in GetNextDepth and falls through to the default depth.
    /// </summary>
    private enum Direction
    {
        None,

        Forward,

        Backward,
    }
}
