/*
 * Keeps one scene-level component that creates NGUI screens under the NGUI root, raises them above
 * every other panel and tracks them, so EZGUI colliders can be switched off while any of them
 * shows. Created screens go into _views, and handlers that force full screen go into
 * _fullScreenHandlers through SetForceFullScreen. IsNGUIViewOpen reads both, and
 * RefreshEZGUIColliders uses it to decide whether colliders outside the NGUI root are enabled.
 * Instance creates the component on a new GameObject the first time it is read with none present.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// NGUI の画面を載せる根元のオブジェクト（シーンごとに1つ. シーンが変わると上の画面ごと消える）.
/// NGUI の画面を生成し, 開いている NGUI 画面がある間は下にある EZGUI の当たり判定を切る.
/// </summary>
public class NGUIRoot : MonoBehaviour
{
    private const string InstanceName = "NGUIRoot";

    /// <summary>
    /// Set by Instance or by the first component's Awake, and cleared in OnDestroy only by the
    /// component it points to, so a second component never replaces it.
    /// </summary>
    private static NGUIRoot _instance;

    /// <summary>EZGUI のオーバーレイカメラを置く位置（NGUI の画面と重ならない所）</summary>
    [SerializeField]
    private Vector3 ezguiOverlayCameraPos = new Vector3(0f, 0f, -1000f);

    /// <summary>生成した NGUI 画面</summary>
    private readonly List<GameObject> _views = new List<GameObject>();

    /// <summary>全画面表示を強制している NGUI 画面</summary>
    private readonly HashSet<NGUIRootHandler> _fullScreenHandlers = new HashSet<NGUIRootHandler>();

    public static NGUIRoot Instance
    {
        get
        {
            // Unity's null check also treats a destroyed component as null, so one lost with its
            // scene is replaced by a new one here.
            if (_instance == null)
            {
                var go = new GameObject(InstanceName);
                _instance = go.AddComponent<NGUIRoot>();
            }
            return _instance;
        }
    }

    public Vector3 EZGUIOverlayCameraPos
    {
        get { return ezguiOverlayCameraPos; }
    }

    /// <summary>マルチタッチを許すか</summary>
    public bool AllowMultiTouch
    {
        get { return Input.multiTouchEnabled; }
        set { Input.multiTouchEnabled = value; }
    }

    /// <summary>NGUI のカメラで描いているか（NGUI の根元が出来ているか）</summary>
    public bool IsNGUICamera
    {
        get { return NGUIUtility.Root != null && NGUIUtility.Root.GetComponentInChildren<Camera>() != null; }
    }

    /// <summary>表示中の NGUI 画面があるか</summary>
    public bool IsNGUIViewOpen
    {
        get
        {
            // Destroyed screens and handlers compare equal to null under Unity's check, so they
            // are dropped before counting. A view counts only while active in the hierarchy; a
            // handler counts by being in the set.
            _views.RemoveAll(v => v == null);
            _fullScreenHandlers.RemoveWhere(h => h == null);
            return _fullScreenHandlers.Count > 0 || _views.Any(v => v.activeInHierarchy);
        }
    }

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>
    /// EZGUI の当たり判定を入れ直す. block なら切り, そうでなくても NGUI 画面が開いていれば切る.
    /// </summary>
    public void RefreshEZGUIColliders(bool block = true)
    {
        // Colliders end up enabled only when block is false and no NGUI screen is open. For
        // example, RefreshEZGUIColliders(false) with one active view still disables them.
        var on = !block && !IsNGUIViewOpen;
        var root = NGUIUtility.Root;
        foreach (var collider in FindObjectsOfType<Collider>())
        {
            // Colliders under the NGUI root are skipped, so NGUI screens keep their own hit tests.
            if (root != null && collider.transform.IsChildOf(root.transform))
            {
                continue;
            }
            collider.enabled = on;
        }
    }

    internal void SetForceFullScreen(NGUIRootHandler handler, bool force)
    {
        if (force)
        {
            _fullScreenHandlers.Add(handler);
        }
        else
        {
            _fullScreenHandlers.Remove(handler);
        }
        // Passes false, so colliders come back once the last handler is removed and no view is
        // active.
        RefreshEZGUIColliders(false);
    }

    /// <summary>
    /// プレハブを NGUI の根元に生成して, いちばん手前に出し, T を返す
    /// </summary>
    public static T InstantiateGetComponent<T>(GameObject prefab) where T : Component
    {
        var go = NGUIUtility.Instantiate(NGUIUtility.Root.gameObject, prefab);
        AdjustDepth(go.transform);
        Instance._views.Add(go);
        return go.GetComponent<T>();
    }

    public static T InstantiateGetComponent<T>(string path) where T : Component
    {
        return InstantiateGetComponent<T>(Resources.Load(path) as GameObject);
    }

    /// <summary>
    /// target の UIPanel を, 他のどの UIPanel よりも手前（大きい depth）にする
    /// </summary>
    public static void AdjustDepth(Transform target)
    {
        var own = target.GetComponentsInChildren<UIPanel>(true);
        if (own.Length == 0)
        {
            return;
        }
        // Worked example: own panels at depths 3 and 5 with a highest other depth of 10 give
        // bottom 3, so they become 11 and 13. Their spacing is kept, starting one above the top.
        var others = FindObjectsOfType<UIPanel>().Where(p => !own.Contains(p)).ToList();
        var top = others.Count == 0 ? 0 : others.Max(p => p.depth);
        var bottom = own.Min(p => p.depth);
        foreach (var panel in own)
        {
            panel.depth = panel.depth - bottom + top + 1;
        }
    }
}
