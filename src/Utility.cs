/*
 * Collects static helpers for a Unity game: creating prefab instances under a parent with the
 * parent's layer, finding components in a hierarchy, toggling activity and renderers, and
 * destroying objects in both play and edit mode. Other groups convert color codes and texture
 * rects, format server time strings and remaining durations, compare floats with a relative
 * tolerance, chain sort-key comparisons, and clamp a map position into a centered parallelogram.
 * Most methods stand alone. The instantiate overloads funnel into the prefab overload, the
 * activity setters route every change through SetActiveSelf, and the time-string helpers build on
 * GetRemainingTime. Nested Tuple classes hold mutable values that MakeTuple builds and UnpackTo
 * reads back, and CardCharacterSort keeps a sort choice in PlayerPrefs under keys derived from a
 * profile key.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using UnityEngine;
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.ViewModels;

/// <summary>
/// GameObjectのインスタンス化などの共通処理群.
/// </summary>
public static class Utility
{
    /// <summary>
    /// Loads the prefab from a Resources path and passes it to the prefab overload. A path that
    /// loads nothing leaves a null prefab, which Unity's Instantiate rejects with an exception, and
    /// an asset that is not a GameObject fails the cast.
    /// </summary>
    public static GameObject Instantiate(GameObject parent, string path)
    {
        return Instantiate(parent, (GameObject)Resources.Load(path));
    }

    /// <summary>
    /// 指定した親を指定したプレハブにセットしたインスタンス化を行う.
    /// </summary>
    /// <param name="parent">指定の親.</param>
    /// <param name="prefab">指定したプレハブ.</param>
    public static GameObject Instantiate(GameObject parent, GameObject prefab)
    {
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;

        // The clone is renamed from the prefab's name with a " (Prefab)" suffix instead of Unity's
        // own clone suffix, so a prefab named Button yields "Button (Prefab)".
        if (obj != null)
        {
            obj.transform.name = prefab.name + " (Prefab)";

            if (parent != null)
            {
                // レイヤー設定.
                if (parent != null && obj.layer != parent.layer)
                {
                    // The whole subtree takes the parent's layer before it is attached, so cameras
                    // that render the parent also render every child. The check skips the walk
                    // when the layers already match.
                    obj.transform.ChangeLayersRecursively(parent.layer);
                }
                // Assigning transform.parent keeps the clone's world position, so its local
                // position, rotation and scale are recomputed relative to the parent.
                obj.transform.parent = parent.transform;
            }
        }

        return obj;
    }

    /// <summary>
    /// 指定したプレハブにコンポーネントが存在するならばそのオブジェクトをインスタンス
    /// 化して、コンポーネントを返します.
    /// </summary>
    /// <typeparam name="T">コンポーネントの型</typeparam>
    /// <param name="parent">親オブジェクト.</param>
    /// <param name="path">PrefabのPathName.</param>
    /// <returns>指定したオブジェクトにアタッチされているコンポーネント.</returns>
    public static T InstantiateGetComponent<T>(GameObject parent, string path) where T : Component
    {
        // Combines instantiation with the null-tolerant GetComponent, so a prefab lacking T still
        // leaves a new instance in the scene while null is returned.
        GameObject obj = Instantiate(parent, path);
        return Utility.GetComponent<T>(obj);
    }

    /// <summary>
    /// 指定したプレハブにコンポーネントが存在するならばそのオブジェクトをインスタンス
    /// 化して、コンポーネントを返します.
    /// </summary>
    /// <typeparam name="T">コンポーネントの型</typeparam>
    /// <param name="parent">親オブジェクト.</param>
    /// <param name="prefab">Prefabのデータ.</param>
    /// <returns>指定したオブジェクトにアタッチされているコンポーネント.</returns>
    public static T InstantiateGetComponent<T>(GameObject parent, GameObject prefab) where T : Component
    {
        GameObject obj = Instantiate(parent, prefab);
        return Utility.GetComponent<T>(obj);
    }

    /// <summary>
    /// ソース元のレイヤー設定をターゲットに反映させます
    /// </summary>
    /// <param name="source">ソース.</param>
    /// <param name="target">ターゲット.</param>
    public static void SetLayer(GameObject source, GameObject target)
    {
        // Only the target's own layer changes and its children keep theirs, unlike the recursive
        // change done in Instantiate.
        target.layer = source.layer;
    }

    /// <summary>
    /// 指定したインスタンスに対して親の指定を行います.
    /// </summary>
    /// <param name="instance">インスタンス化したfabID.</param>
    /// <param name="parent">指定した親オブジェクト（nullを指定した場合はTransform.parent=nullを指定して解除する).</param>
    /// <param name="setLayer">Layer情報も合わせて変更するか？</param>
    public static void SetParent(GameObject instance, GameObject parent, bool setLayer)
    {
        if (instance != null)
        {
            if (parent != null)
            {
                instance.transform.parent = parent.transform;

                if (setLayer)
                {
                    SetLayer(parent, instance);
                }
            }
            else
            {
                // A null parent detaches the instance to the scene root, and a null instance makes
                // the whole call do nothing.
                instance.transform.parent = null;
            }
        }
    }

    /// <summary>
    /// 指定したインスタンスからコンポーネントを検索して返します.
    /// </summary>
    /// <typeparam name="T">探したいコンポーネント.</typeparam>
    /// <param name="instance">インスタンス化したfabID.</param>
    /// <returns>指定したオブジェクトにアタッチされているコンポーネント.</returns>
    public static T GetComponent<T>(GameObject instance) where T : Component
    {
        // A null instance yields null rather than throwing, so callers can pass a possibly missing
        // object straight through.
        return (instance != null) ? instance.GetComponent<T>() : (T)null;
    }

    /// <summary>
    /// 指定したタイプのコンポーネントを子階層から検索します.
    /// </summary>
    public static T GetComponentInChild<T>(Transform parent) where T : Component
    {
        // Unity's bool conversion also treats a destroyed Transform as missing.
        if (!parent) { return (T)null; }

        // Only direct children are searched, in sibling order, and the parent itself is not. The
        // first child carrying T wins, so a grandchild with T is never found.
        foreach (Transform obj in parent)
        {
            T component = obj.gameObject.GetComponent<T>();
            if (component) { return component; }
        }

        return (T)null;
    }

    /// <summary>
    /// パレントから子供のTransformを列挙するエクステンション
    /// </summary>
    public static IEnumerable<Transform> GetChildren(this Transform parent)
    {
        // Because this is an iterator, the null check runs at the first MoveNext rather than at
        // the call, and a missing parent gives an empty sequence.
        if (!parent) { yield break; }

        foreach (Transform child in parent)
        {
            yield return child;
        }
    }

    /// <summary>
    /// 指定したインスタンスから親階層(自己も含む)のコンポーネントを取得します.
    /// </summary>
    public static T FindInParents<T>(GameObject instance) where T : Component
    {
        if (instance == null) return (T)null;

        object t = instance.GetComponent<T>();
        // The instance itself is checked first, then each ancestor up to the scene root. The loop
        // stops at the first ancestor holding T.
        if (t == null)
        {
            for (var pt = instance.transform.parent; (pt != null) && (t == null); pt = pt.parent)
            {
                t = pt.gameObject.GetComponent<T>();
            }
        }

        return (T)t;
    }

    /// <summary>
    /// 指定したインスタンスの全子階層のオブジェクトリストを取得します.
    /// </summary>
    public static List<GameObject> GetChildHierarchyObjects(GameObject root)
    {
        // Builds a depth-first, pre-order list that excludes root. For a root with children A
        // (holding A1) and B, the result is A, A1, B. A null root throws when its transform is
        // read.
        List<GameObject> objList = new List<GameObject>();

        for (int i = 0; i < root.transform.childCount; i++)
        {
            var obj = root.transform.GetChild(i);
            objList.Add(obj.gameObject);
            objList.AddRange(GetChildHierarchyObjects(obj.gameObject));
        }
        return objList;
    }

    /// <summary>
    /// オブジェクトの削除（プレイ中で状態で呼ばないように）.
    /// </summary>
    public static void SafeDelete(GameObject instance)
    {
        if (instance != null)
        {
            // Deactivating and detaching first removes the object from the hierarchy and from its
            // old parent's child list at once, even though Destroy only takes effect later in the
            // frame.
            instance.SetActive(false);
            instance.transform.parent = null;

            // Destroy cannot be used in edit mode, so DestroyImmediate removes the object at once
            // there. In play mode the deferred Destroy is used.
            if (!Application.isPlaying)
            {
                // プレイ中ではないならDestroyImmediate.
                UnityEngine.Object.DestroyImmediate(instance);
            }
            else
            {
                // プレイ中ならDestroy.
                UnityEngine.Object.Destroy(instance);
            }
        }
    }

    /// <summary>
    /// 指定したリスト中のオブジェクトの削除（プレイ中で状態で呼ばないように）.
    /// 対象オブジェクトのクリアも行います.
    /// </summary>
    public static void SafeDelete(List<GameObject> list)
    {
        // Null entries are skipped by the single-object overload. Afterwards the list is emptied
        // so it holds no references to destroyed objects.
        foreach(var obj in list)
        {
            SafeDelete(obj);
        }
        list.Clear();
    }

    /// <summary>
    /// 指定したインスタンスのステータスを取得します.アクティブ状態はTrueです.
    /// </summary>
    public static bool IsActive(GameObject instance)
    {
        // Reads only the object's own flag, so a child of an inactive parent still reports true
        // here. IsActiveInHierarchy is the variant that takes ancestors into account.
        return instance && instance.activeSelf;
    }

    /// <summary>
    /// 指定したインスタンスのステータスを取得します.表示状態はTrueです.
    /// </summary>
    public static bool IsActiveInHierarchy(GameObject instance)
    {
        return instance && instance.activeInHierarchy;
    }

    /// <summary>
    /// 指定したインスタンスのステータスを変更します.
    /// </summary>
    public static void SetActiveRecursively(GameObject instance, bool state)
    {
        if (instance == null) { return; }

        // Both branches reach every descendant. Activation goes parent first; deactivation goes
        // children first and the given object last.
        if (state)
        {
            ActivateRecursively(instance.transform);
        }
        else
        {
            DeactivateRecursively(instance.transform);
        }
    }

    /// <summary>
    /// 指定したインスタンスのステータスを変更します.
    /// </summary>
    public static void SetActiveSelf(GameObject instance, bool state)
    {
        if (instance == null) { return; }

        instance.SetActive(state);
    }

    private static void ActivateRecursively(Transform t)
    {
        SetActiveSelf(t.gameObject, true);

        for (int i = 0, imax = t.childCount; i < imax; i++)
        {
            var child = t.GetChild(i);
            ActivateRecursively(child);
        }
    }

    private static void DeactivateRecursively(Transform t)
    {
        // Children are switched off before t itself, the reverse of the order in
        // ActivateRecursively.
        for (int i = 0, imax = t.GetChildCount(); i < imax; i++)
        {
            var child = t.GetChild(i);
            DeactivateRecursively(child);
        }

        SetActiveSelf(t.gameObject, false);
    }

    /// <summary>
    /// 指定したインスタンスのステータスを変更します（ルートオブジェクトも含めて孫以下も全て変更）.
    /// </summary>
    public static void SetActive(GameObject instance, bool state)
    {
        if (instance == null) { return; }

        // Unlike SetActiveRecursively, turning off here touches only the root. Each descendant
        // keeps its own flag while the inactive root hides it.
        if (state)
        {
            Activate(instance.transform);
        }
        else
        {
            Deactivate(instance.transform);
        }
    }

    private static void Activate(Transform t)
    {
        SetActiveSelf(t.gameObject, true);

        // 子段落で true が1つでもあったら子孫取得をスキップ
        for (int i = 0, imax = t.childCount; i < imax; i++)
        {
            var child = t.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                return;
            }
        }

        // Activation spreads only when no direct child was already active, and each child applies
        // the same rule. A subtree with some active child stays as configured, while an
        // all-inactive subtree is switched on level by level.
        for (int i = 0, imax = t.childCount; i < imax; i++)
        {
            var child = t.GetChild(i);
            Activate(child);
        }
    }

    private static void Deactivate(Transform t)
    {
        // Only t's own flag is cleared, so its descendants keep activeSelf and become active again
        // together with t.
        SetActiveSelf(t.gameObject, false);
    }

    /// <summary>
    ///  レイヤー番号からカメラを取得、撮影対象のレイヤーにそのレイヤー番号が含まれているカメラを探す.
    /// </summary>
    /// <param name="layer">レイヤー番号が指定.</param>
    /// <returns>指定したレイヤーが撮影対象に含まれているカメラを返す.</returns>
    public static Camera FindCameraForLayer(int layer)
    {
        // Builds a one-bit mask for the layer; layer 8 gives 256, so a camera matches when bit 8
        // of its cullingMask is set. The first matching camera, in the order FindActive returns,
        // is used, and no match gives null.
        int layerMask = 1 << layer;

        // アクティブなカメラを返す
        Camera[] list = FindActive<Camera>();
        for (int i = 0, imax = list.Length; i < imax; i++)
        {
            Camera cam = list[i];
            if ((cam.cullingMask & layerMask) != 0)
            {
                return cam;
            }
        }

        return null;
    }

    /// <summary>
    ///  指定したオブジェクトとユニット下にあるすべてのオブジェクトに通知を送ります.
    /// </summary>
    /// <param name="obj">指定オブジェクト.</param>
    /// <param name="isVisible">表示状態を設定します.</param>
    public static void SetVisibleRecursively(GameObject obj, bool isVisible)
    {
        // Passing true includes renderers on inactive objects, so hidden children also get the new
        // state and keep it when they are later activated.
        var renderers = obj.GetComponentsInChildren<Renderer>(true);

        foreach (var renderer in renderers)
        {
            renderer.enabled = isVisible;
        }
    }

    /// <summary>
    ///  表示されているかどうか.
    /// </summary>
    /// <param name="obj">指定オブジェクト.</param>
    public static bool IsVisible(GameObject obj)
    {
        // Without the flag, renderers on inactive objects are ignored. The array includes obj's
        // own renderer, and with no renderers at all Any returns false.
        var renderers = obj.GetComponentsInChildren<Renderer>();
        if (renderers == null) { return false; }

        bool isVisible = renderers.Any(renderer => renderer.enabled == true);

        return isVisible;
    }

    /// <summary>
    /// GameObjectの階層名を取得する
    /// </summary>
    public static string GetHierarchy(GameObject obj)
    {
        // Walks up to the scene root, prefixing each ancestor's name. An object C under B under A
        // gives "A/B/C", which is returned wrapped in double quotes.
        string hierarchy = obj.name;
        while (obj.transform.parent != null)
        {
            obj = obj.transform.parent.gameObject;
            hierarchy = obj.name + "/" + hierarchy;
        }

        return "\"" + hierarchy + "\"";
    }

    /// <summary>
    /// 指定タイプのオブジェクトを全て探します.
    /// </summary>
    public static T[] FindObjectsOfType<T>()
    {
        var list = (UnityEngine.Object.FindObjectsOfType(typeof(T)) as T[]);
        return list;
    }

    /// <summary>
    /// アクティブな指定タイプのオブジェクトを全て探します.
    /// </summary>
    public static T[] FindActive<T>() where T : Component
    {
        // Performs the same search as FindObjectsOfType. The limit to active objects comes from
        // Unity's FindObjectsOfType, which skips inactive objects.
        var list = (UnityEngine.Object.FindObjectsOfType(typeof(T)) as T[]);
        return list;
    }

    /// <summary>
    /// マイナス値をランダム値に設定した際にエラーがでるため調整用の関数を作る
    /// </summary>
    /// <param name="min">ぐらついて値min.</param>
    /// <param name="max">ぐらついて値max.</param>
    public static float Random(float min, float max)
    {
        // Equal bounds return the value without calling Range. The float Range includes both
        // bounds.
        if (min == max)
        {
            return min;
        }

        return UnityEngine.Random.Range(min, max);
    }

    public static int Random(int min, int max)
    {
        if (min == max)
        {
            return min;
        }

        // Unity's integer Range excludes its upper bound, so max + 1 makes max reachable:
        // Random(1, 3) returns 1, 2 or 3.
        return UnityEngine.Random.Range(min, max + 1);
    }

    /// <summary>
    /// 指定のオブジェクトにコリジョンを追加します.
    /// </summary>
    public static BoxCollider AddCollider(GameObject obj, bool overlap = false)
    {
        if (obj != null)
        {
            // Reuses an existing BoxCollider unless overlap is set. Any other collider type, or
            // any collider when overlap is true, is removed and replaced by a new BoxCollider.
            // GetComponent returns just one collider, so further colliders on obj are left alone.
            var collider = obj.GetComponent<Collider>();
            var box = collider as BoxCollider;

            if (overlap || (box == null))
            {
                if (collider != null)
                {
                    if (Application.isPlaying)
                    {
                        UnityEngine.Object.Destroy(collider);
                    }
                    else
                    {
                        UnityEngine.Object.DestroyImmediate(collider);
                    }
                }

                box = obj.AddComponent<BoxCollider>();
            }

            // Whether reused or new, the box is reset to a trigger centered on the object with
            // unit size, overwriting earlier settings. A null obj returns null.
            box.isTrigger = true;
            box.center = Vector3.zero;
            box.size = Vector3.one;
            return box;
        }

        return null;
    }

    /// <summary>
    //     整数を取得する関数を持ったジェネリクス型のオブジェクトから
    //     整数を計をし総和を求める SUM のジェネリクスの拡張
    /// </summary>
    /// <typeparam name="TSource">ジェネリクス型のクラス.</typeparam>
    /// <param name="source">ソース.</param>
    /// <param name="selector">getter.</param>
    /// <returns>合計.</returns>
    public static Int32 Sum<TSource>(IEnumerable<TSource> source, 
                                     Func<TSource, Int32> selector)
    {
        // Adds each element's selected value in enumeration order, and an empty source gives 0.
        int total = 0;
        foreach (TSource t in source)
        {
            total += selector(t);
        }
        return total;
    }

    /// <summary>
    //     整数を取得する関数を持ったジェネリクス型のオブジェクトから
    //     整数を計をし総和を求める SUM のジェネリクスの拡張
    /// </summary>
    /// <typeparam name="TSource">ジェネリクス型のクラス.</typeparam>
    /// <param name="source">ソース.</param>
    /// <param name="selector">getter.</param>
    /// <returns>合計.</returns>
    public static Double Sum<TSource>(IEnumerable<TSource> source,
                                      Func<TSource, Double> selector)
    {
        double total = 0.0;
        foreach (TSource t in source)
        {
            total += selector(t);
        }
        return total;
    }
    /// <summary>
    //     Rectを元画像のサイズから0〜1の割合で指定するRect (UV座標)に変換します.
    /// </summary>
    /// <param name="rect">変換対象Rect.</param>
    /// <param name="texture">変換元の画像.</param>
    /// <returns>変換後のRect.</returns>
    public static Rect ToImageUVs(Rect rect, Texture texture)
    {
        // The rect's y is taken as measured from the image top and turned into a bottom-based UV.
        // For a 256x128 texture, rect (64, 32, 32, 16) gives (0.25, 0.625, 0.125, 0.125), since
        // (128 - (16 + 32)) / 128 = 0.625.
        return new Rect(rect.x / texture.width, (texture.height - (rect.height + rect.y)) / texture.height, rect.width / texture.width, rect.height / texture.height); 
    }

    /// <summary>
    /// #112233 などのカラーコードから、不透明な UnityEngine.Color の値で返す関数
    /// </summary>
    public static UnityEngine.Color GetColor(string colorCode)
    {
        return GetColor(colorCode, 1f);
    }

    /// <summary>
    /// #112233 などのカラーコードから、タイプ UnityEngine.Color の値で返す関数
    /// </summary>
    /// <param name="colorCode">#112233 などのカラーコード.</param>
    /// <param name="alpha">ユニティのRGBAのAが指定できるようになっている.</param>
    /// <returns>色の情報.</returns>
    public static UnityEngine.Color GetColor(string colorCode, float alpha)
    {
        UnityEngine.Color color = UnityEngine.Color.white;
        
        // カラーコードは#入りの33の16進数カラー情報
        // 1番先頭から#を取り外す
        char check = colorCode.FirstOrDefault();
        // A leading '#' is stripped. An empty code yields '\0' here and then fails the length
        // check, while null input throws inside FirstOrDefault.
        if (check.Equals('#'))
        {
            colorCode = colorCode.Remove(0, 1);
        }

        // Any length other than six, such as a three-digit shorthand, returns opaque white and
        // ignores alpha.
        if (colorCode.Length != 6)
        {
            // エラー値は白を返すようにする
            return color;
        }

        // The values reach the Color constructor by position, whatever the local names, so
        // characters 0-1 set red, 2-3 green and 4-5 blue. "#FF8000" gives (1, about 0.502, 0), and
        // a non-hex pair throws a FormatException from Convert.ToInt32.
        float r = TwoDigitHexadecimalToFloat(colorCode.Substring(0, 2));
        float b = TwoDigitHexadecimalToFloat(colorCode.Substring(2, 2));
        float g = TwoDigitHexadecimalToFloat(colorCode.Substring(4, 2));

        color = new UnityEngine.Color(r, b, g, alpha);

        return color;
    }

    public static UnityEngine.Color GetColor(int r, int g, int b)
    {
        // Alpha is 255, which is fully opaque.
        return GetColor(r, g, b, (int)MaxColorValue);
    }

    /// <summary>
    ///  値の整数から色の情報をの作成する.
    /// </summary>
    /// <param name="r">赤.値は 0 〜 255 .</param>
    /// <param name="g">緑.値は 0 〜 255 .</param>
    /// <param name="b">青.値は 0 〜 255 .</param>
    /// <param name="a">A.値は 0 〜 255 .</param>
    /// <returns>%Color.</returns>
    public static UnityEngine.Color GetColor(int r, int g, int b, int a)
    {
        UnityEngine.Color color = UnityEngine.Color.white;
        
        int[] vals = { r, g, b, a };
        // A component above 255 makes the method return opaque white. Values at or below 255,
        // including negatives, are divided through unchanged.
        foreach (int val in vals)
        {
            float num = (float)val;
            if (num > MaxColorValue)
            {
                return color;
            }
        }

        // Each channel is divided by 255, so (255, 128, 0, 255) becomes (1, about 0.502, 0, 1).
        float fR = vals[0] / MaxColorValue;
        float fG = vals[1] / MaxColorValue;
        float fB = vals[2] / MaxColorValue;
        float fA = vals[3] / MaxColorValue;

        color = new UnityEngine.Color(fR, fG, fB, fA);

        return color;
    }


    private const float MaxColorValue = 255f;

    /// <summary>
    /// 16進数を表す文字列からFloatを求める.
    /// </summary>
    /// <param name="hexString">16進数を表す文字列.</param>
    private static float TwoDigitHexadecimalToFloat(string hexString)
    {        
        // Parses the two characters as base 16 and scales the result to 0..1, so "80" is 128,
        // giving about 0.502.
        float val = Convert.ToInt32(hexString, 16) / MaxColorValue;
        return val;
    }

    #region for time

    /// <summary>
    /// 'yyyy/MM/dd HH:mm:ss'形式から 'MM/dd HH:mm:ss' にして返す
    /// </summary>
    /// <param name="time">時間のデータ.</param>
    public static string DateTimeParse(string time)
    {
        // DateTime.Parse reads the text with the current culture and throws FormatException on
        // text it cannot read. In the custom format, '/' and ':' become that culture's date and
        // time separators, so the output is not guaranteed to contain slashes.
        DateTime date = DateTime.Parse(time);
        return date.ToString("MM/dd HH:mm:ss");
    }

    public static string DateTimeParse(DateTime time)
    {
        return time.ToString("MM/dd HH:mm:ss");
    }


    /// <summary>
    /// 'yyyy/MM/dd HH:mm:ss'形式のまま返す
    /// </summary>
    /// <param name="time">時間のデータ.</param>
    public static string DateTimeParseWithYear(string time)
    {
        DateTime date = DateTime.Parse(time);
        return date.ToString("yyyy/MM/dd HH:mm:ss");
    }


    /// <summary>
    /// format 任意のフォーマットで DateTimeのparse
    /// </summary>
    public static string DateTimeParse(string time, string format)
    {
        DateTime date = DateTime.Parse(time);
        return date.ToString(format);
    }

    public static bool DateIsInTerm(DateTime now, string endDate)
    {
        var eDate = DateTime.Parse(endDate);
        // True only while now is strictly before the parsed end; at the exact end time the result
        // is already false.
        return now < eDate;
    }

    /// <summary>
    /// サーバーからの時間情報を使った残り時間の取得
    /// </summary>
    /// <param name="reserveDate">この時間を 'now' と比較することで残り時間を求める.</param>
    /// <param name="now">現在時刻の nowTime ではない.データ更新のたびに何時に近い時間を指定する.</param>
    public static TimeSpan GetRemainingTime(string reserveDate, DateTime now)
    {
        DateTime reserve = DateTime.Parse(reserveDate);
        // Positive while reserveDate lies ahead of now and negative once it has passed: a
        // reservation at 12:00:00 checked at 11:59:30 gives 30 seconds.
        return reserve - now;
    }

    // remainingTime 取得 (HH:MM:ss)
    /// <summary>
    /// サーバーからの時間情報を使った残り時間の取得 の HH:MM:ss を返す
    /// </summary>
    /// <param name="reserveDate">この時間を 'now' と比較することで残り時間を求める.</param>
    /// <param name="now">現在時刻の nowTime ではない.データ更新のたびに何時に近い時間を指定する.</param>
    public static string GetRemainingTimeString(string reserveDate, DateTime now)
    {
        TimeSpan diff = GetRemainingTime(reserveDate, now);
        return Constants.GetTimeSpanString(diff);
    }

    /// <summary>
    /// サーバーからの時間情報を使った残り時間の取得で、時間がゼロになっているかどうか調べる.
    /// </summary>
    /// <param name="reserveDate">この時間を 'now' と比較することで残り時間を求める.</param>
    /// <param name="now">現在時刻の nowTime ではない.データ更新のたびに何時に近い時間を指定する.</param>
    public static bool RemainingTimeIsZero(string reserveDate, DateTime now)
    {
        var time = GetRemainingTime(reserveDate, now);
        // Zero and negative spans both count as finished, so an overdue reservation is also
        // reported as zero.
        return time <= TimeSpan.Zero;
    }

    // 到達時刻 取得 (HH:MM:ss)(完了までの時刻を指定する)
    /// <summary>
    /// 完了までの時刻を指定する.
    /// </summary>
    /// <param name="time">データで持つ本来の時間.</param>
    /// <param name="span">残り時間.</param>
    public static string GetCompletionTimeString(DateTime time, TimeSpan span)
    {
        // Adds span to time before formatting without the year, so 23:00 plus 2 hours rolls over
        // to the next day's month and day at 01:00:00.
        return (time + span).ToString("MM/dd HH:mm:ss");
    }

    public static string GetCompletionTimeStringWithYear(DateTime time, TimeSpan span)
    {
        return (time + span).ToString("yyyy/MM/dd HH:mm:ss");
    }
    #endregion

    #region multikey sort

    /// <summary>
    /// ComparisonList<int>を先頭（index == 0）から順次比較する.
    ///  後々各アイテムクラスに実装すべき処理ですが、暫定対処処理として共通クラスに置く.
    /// </summary>
    /// <param name="comparisonList">ComparisonList<int>.</param>
    public static int MultiKeyCompareTo(List<Int32> comparisonList)
    {
        return MultiKeyCompareTo(comparisonList, 0);
    }

    private static int MultiKeyCompareTo(List<Int32> comparisonList, int index)
    {
        // Returns the first nonzero entry, so earlier entries act as higher-priority sort keys:
        // [0, -1, 1] yields -1 and [0, 0] yields 0. An empty list throws at index 0.
        int compVal = comparisonList[index];
        if (compVal != 0)
        {
            return compVal;
        }

        if (index + 1 < comparisonList.Count)
        {
            return MultiKeyCompareTo(comparisonList, ++index);
        }

        return 0;
    }

    #endregion

    #region depending on project

    /// <summary>
    /// 残り時間のテキストを取得出来ます。指定された時間の単位、または組み合わせの文字列を返す.
    /// hacked from TimeAlertItemView
    /// </summary>
    public static string GetHourMinutesText(TimeSpan remainingTime)
    {
        // Uses the Hours and Minutes components rather than totals, so whole days and seconds are
        // dropped. 1h30m uses HourMinutes(1, 30), 2h00m uses Hours(2), and both 45m and 1 day
        // 0h45m use Minutes(45).
        return remainingTime.Hours > 0
                    ? remainingTime.Minutes > 0
                    ? string.Format(TermDefinition.Instance.HourMinutes, remainingTime.Hours, remainingTime.Minutes)
                    : string.Format(TermDefinition.Instance.Hours, remainingTime.Hours)
                    : string.Format(TermDefinition.Instance.Minutes, remainingTime.Minutes);
    }

    #endregion

    #region for float value comparison

    /// <summary>
    /// 値の比較.
    /// </summary>
    /// <param name="lhs">左辺.</param>
    /// <param name="rhs">右辺.</param>
    /// <returns>同じならtrue、違うならfalse.</returns>
    public static bool NearlyEquals(this float lhs, float rhs)
    {
        // e is the float machine epsilon. The tolerance is e times the larger magnitude but never
        // below e itself, so near zero the test is absolute: 0 and 1e-8 compare equal, while
        // around 1000 the allowed gap grows to about 1.19e-4.
        var e = 1.192e-07f;
        var m = (Math.Max(Math.Abs(lhs), Math.Abs(rhs)) * e);
        var a = Math.Abs(lhs - rhs);

        return a <= Math.Max(e, m);
    }

    /// <summary>
    /// 値の比較.
    /// </summary>
    /// <param name="lhs">左辺.</param>
    /// <param name="rhs">右辺.</param>
    /// <returns>同じならtrue、違うならfalse.</returns>
    public static bool NearlyEquals(this double lhs, double rhs)
    {
        // Same rule as the float version with the double epsilon: an absolute test near zero and
        // one relative to the larger magnitude elsewhere.
        var e = 2.22e-16;
        var m = (Math.Max(Math.Abs(lhs), Math.Abs(rhs)) * e);
        var a = Math.Abs(lhs - rhs);

        return a <= Math.Max(e, m);
    }

    /// <summary>
    /// 丸め誤差に対応で区間を指定する.
    /// </summary>
    /// <param name="val">判定したい値.</param>
    /// <param name="min">最小値.</param>
    /// <param name="max">最大値.</param>
    public static bool IsNearlyWithinRangeOf(this float val, float min, float max)
    {
        // Each bound also counts as met within NearlyEquals tolerance, so a value a rounding error
        // outside [min, max] is still inside.
        var isMinVal = (min <= val) || val.NearlyEquals(min);
        var isMaxVal = (val <= max) || val.NearlyEquals(max);

        return (isMinVal && isMaxVal);
    }

    #endregion

    /// <summary>
    /// レイヤー変更(再起).
    /// </summary>
    /// <param name="trans">変更対象 Transform.</param>
    /// <param name="layer">変更先 Layer .</param>
    public static void ChangeLayersRecursively(this Transform trans, int layer)
    {
        // Sets trans first, then every descendant depth-first.
        trans.gameObject.layer = layer;
        foreach (Transform child in trans)
        {
            ChangeLayersRecursively(child, layer);
        }
    }

    #region Tuple

    /// <summary>
    /// 値の容器
    /// </summary>
    public class Tuple<T1>
    {
        protected T1 t1;
        public Tuple(T1 t1)
        {
            this.t1 = t1;
        }

        public T1 First
        {
            get { return t1; }
            set { t1 = value; }
        }
    }

    /// <summary>
    /// Each level adds one mutable field on top of its base, so a three-value tuple can also be
    /// used wherever Tuple&lt;T1, T2&gt; or Tuple&lt;T1&gt; is expected.
    /// </summary>
    public class Tuple<T1, T2> : Tuple<T1>
    {
        protected T2 t2;
        public Tuple(T1 t1, T2 t2)
            : base(t1)
        {
            this.t2 = t2;
        }

        public T2 Second
        {
            get { return t2; }
            set { t2 = value; }
        }
    }

    public class Tuple<T1, T2, T3> : Tuple<T1, T2>
    {
        protected T3 t3;
        public Tuple(T1 t1, T2 t2, T3 t3)
            : base(t1, t2)
        {
            this.t3 = t3;
        }

        public T3 Third
        {
            get { return t3; }
            set { t3 = value; }
        }
    }

    /// <summary>
    /// Tupleを生成して返す
    /// </summary>
    public static Tuple<T1> MakeTuple<T1>(T1 t1)
    {
        return new Tuple<T1>(t1);
    }

    /// <summary>
    /// Tupleを生成して返す
    /// </summary>
    public static Tuple<T1, T2> MakeTuple<T1, T2>(T1 t1, T2 t2)
    {
        return new Tuple<T1, T2>(t1, t2);
    }

    /// <summary>
    /// Tupleを生成して返す
    /// </summary>
    public static Tuple<T1, T2, T3> MakeTuple<T1, T2, T3>(T1 t1, T2 t2, T3 t3)
    {
        return new Tuple<T1, T2, T3>(t1, t2, t3);
    }

    /// <summary>
    /// Copies the stored values into out variables. The overload follows the tuple's static type
    /// and the number of out arguments.
    /// </summary>
    public static void UnpackTo<T1>(this Tuple<T1> ts, out T1 t1)
    {
        t1 = ts.First;
    }

    public static void UnpackTo<T1, T2>(this Tuple<T1, T2> ts, out T1 t1, out T2 t2)
    {
        t1 = ts.First;
        t2 = ts.Second;
    }

    public static void UnpackTo<T1, T2, T3>(this Tuple<T1, T2, T3> ts, out T1 t1, out T2 t2, out T3 t3)
    {
        t1 = ts.First;
        t2 = ts.Second;
        t3 = ts.Third;
    }

    #endregion

    /// <summary>
    /// 役職用テキストを取得
    /// </summary>
    public static string GetAlliancePostLabelText(Solleren.TSS.RPC.AlliancePost alliancePost)
    {
        // Any post without a case, such as None, yields the empty string.
        var retText = string.Empty;
        switch (alliancePost)
        {
            case Solleren.TSS.RPC.AlliancePost.None:
                retText = string.Empty;
                break;
            case Solleren.TSS.RPC.AlliancePost.Leader:
                retText = TermDefinition.Instance.AlliancePostOwnerText;
                break;
            case Solleren.TSS.RPC.AlliancePost.SubLeader:
                retText = TermDefinition.Instance.AlliancePostSubOwnerText;
                break;
            case Solleren.TSS.RPC.AlliancePost.Strategist:
                retText = TermDefinition.Instance.AlliancePostStrategistText;
                break;
            case Solleren.TSS.RPC.AlliancePost.Diplomat:
                retText = TermDefinition.Instance.AlliancePostDiplomatText;
                break;
        }
        return retText;
    }

    /// <summary>
    /// タイトルの文字列の取得
    /// </summary>
    public static string GetTitleTextFromSceneName(string sceneName)
    {
        var title = string.Empty;
        // Takes the title of the first table entry, in enumeration order, whose key Contains
        // sceneName. With no match, the empty string is returned.
        foreach (var pair in ReadOnlyMemory.SceneTitleTable)
        {
            if (pair.Key.Contains(sceneName))
            {
                title = pair.Value.Title;
                break;
            }
        }
        return title;
    }

    /// <summary>
    /// スキルレベルからエンチャントレベルを取得します.
    /// </summary>
    /// <param name="skillLevel">The skill lebel.</param>
    /// <returns>エンチャントレベル..</returns>
    public static int GetEnchantLevel(int skillLevel)
    {
        // Levels up to 12 give 1, and each level above adds one: 13 gives 2 and 20 gives 9.
        return Math.Max(skillLevel - 12, 0) + 1;
    }

    #region LINQ拡張メソッド
    /// <summary>
    /// 指定シーケンスの最初の要素だけ（条件指定不可）を返します。シーケンスが空の場合は、既定値を返します。
    /// </summary>
    public static TSource FirstOrDefaultValue<TSource>(this IEnumerable<TSource> source, TSource defaultValue)
    {
        // Take(1) stops enumeration after one element, and an empty source yields defaultValue.
        return source.Take(1).DefaultIfEmpty(defaultValue).First();
    }

    /// <summary>
    /// 指定シーケンスの最初の要素だけ（条件指定可）を返します。シーケンスが空の場合は、既定値を返します。
    /// </summary>
    public static TSource FirstOrDefaultValue<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> pred, TSource defaultValue)
    {
        // Unlike FirstOrDefault, the fallback is the given defaultValue rather than default(T),
        // which matters when default(T) is itself a valid element.
        foreach (TSource element in source)
        {
            if (pred(element))
            {
                return element;
            }
        }

        return defaultValue;
    }

    /// <summary>
    /// ジェネラルメソッドによって生成され, 指定数で繰り返される値を使用して, 
    /// System.Collections.Generic.IEnumerable<T> を生成します.
    /// </summary>
    /// <typeparam name="T">ジェネレータの戻り値の型</typeparam>
    /// <param name="gen">ジェネラルメソッド</param>
    /// <param name="count">countの個数だけGenが呼ばれます</param>
    public static IEnumerable<T> Generate<T>(
        Func<T> gen, int count)
    {
        // Calls gen lazily once per element on every enumeration, so enumerating the result twice
        // calls gen 2 × count times. A negative count throws from Enumerable.Repeat.
        return Enumerable.Repeat(gen, count).
            Select(g => g());
    }

    /// <summary>
    /// 指定した値をInitに値を指定してx個だけ生成する
    /// </summary>
    /// <typeparam name="T">ジェネリクス型</typeparam>
    /// <param name="init">初期化する値</param>
    /// <param name="x">生成個数</param>
    public static List<T> CreateList<T>(T init, int x)
    {
        // The same init value fills every slot, so for a reference type every slot refers to one
        // object.
        return Enumerable.Repeat(init, x).ToList();
    }

    /// <summary>
    /// 指定した値をInitに値を指定してx、y個だけ生成する
    /// </summary>
    /// <typeparam name="T">ジェネリクス型</typeparam>
    /// <param name="init">初期化する値</param>
    /// <param name="x">生成個数</param>
    /// <param name="y">生成個数</param>
    public static List<List<T>> CreateList<T>(T init, int y, int x)
    {
        // Each of the y rows comes from its own CreateList call, so the rows are distinct lists
        // even though their elements repeat init. CreateList(0, 2, 3) gives two independent lists
        // of three zeros.
        return Generate(() => CreateList(init, x), y).ToList();
    }
    #endregion

    #region Functional Programming 拡張メソッド

    public static R Try<T, R> (this T obj, Func<T, R> f)
    {
        // For a value-type T the null check always passes and f runs. For a null reference,
        // default(R) comes back without calling f.
        return obj != null ? f(obj) : default(R);
    }

    public static void Try<T>(this T obj, Action<T> f)
    {
        if (obj != null) { f(obj); }
    }

    public static void SendMessageToComponent<T>(this T obj,
                                                 string methodName,
                                                 params object[] args) 
                                                 where T : UnityEngine.Component
    {
        // Looks up a public instance method by name on the static type T, not the runtime type. An
        // unknown name throws MissingMethodException, and errors raised inside the method come
        // back wrapped in TargetInvocationException.
        var type = typeof(T);
        type.InvokeMember(methodName,
            System.Reflection.BindingFlags.InvokeMethod
            | System.Reflection.BindingFlags.Public
            | System.Reflection.BindingFlags.Instance,
            null, obj, args);
    }

    public static TimeSpan Max(TimeSpan lhs, TimeSpan rhs)
    {
        // On a tie, lhs is returned.
        return (lhs < rhs) ? rhs : lhs;
    }
    #endregion

    /// <summary>
    /// 指定した座標を菱形の中にいれる関数（※フィールドマップ用）
    /// </summary>
    /// <param name="width">菱形の幅.</param>
    /// <param name="height">菱形の高さ.</param>
    /// <param name="oldPos">制限し終えたあとの座標更新前.</param>
    /// <param name="pos">制限し終えた座標更新されたあと（パルマ動き終わった）.</param>
    public static Vector2 ConstraintsToRhombusMap(float width, 
                                                  float height,
                                                  Vector2 oldPos,
                                                  Vector2 pos)
    {
        // The diagonals lie along the axes, so the rhombus has its corners at (±width/2, 0) and
        // (0, ±height/2).
        var diagonalA = new Vector2(width, 0f);
        var diagonalB = new Vector2(0f, height);
        return ConstraintsToParallelogramMap(diagonalA, diagonalB, oldPos, pos);
    }

    /// <summary>
    /// 指定した座標を菱形の中に入れる関数（※フィールドマップ用）
    /// </summary>
    /// <param name="diagonalA">菱形の 1 つ目の対角線　．原点を中心とするベクトルとして考える.</param>
    /// <param name="diagonalB">菱形の 2 つ目の対角線　．原点を中心とするベクトルとして考える.</param>
    /// <param name="oldPos">制限し終えたあとの座標更新前.</param>
    /// <param name="pos">制限し終えた座標更新されたあと（パルマ動き終わった）.</param>
    public static Vector2 ConstraintsToParallelogramMap(Vector2 diagonalA, 
                                                        Vector2 diagonalB,
                                                        Vector2 oldPos,
                                                        Vector2 pos)
    {
        // The default margin is 16 / 256 = 0.0625.
        float defaultMarginDist = 16 * 1 / 256f;
        return ConstraintsToParallelogramMap(diagonalA,
                                             diagonalB,
                                             oldPos,
                                             pos,
                                             defaultMarginDist);
    }

    /// <summary>
    /// 指定した座標を平行四辺形の中に入れる関数（※フィールドマップ用）
    /// </summary>
    /// <param name="diagonalA">菱形の 1 つ目の対角線　．原点を中心とするベクトルとして考える.</param>
    /// <param name="diagonalB">菱形の 2 つ目の対角線　．原点を中心とするベクトルとして考える.</param>
    /// <param name="oldPos">制限し終えたあとの座標更新前.</param>
    /// <param name="pos">制限し終えた座標更新されたあと（パルマ動き終わった）.</param>
    /// <param name="marginDistance">マージン距離.指定しなければデフォルト値を使用する.</param>
    private static Vector2 ConstraintsToParallelogramMap(Vector2 diagonalA, 
                                                         Vector2 diagonalB,
                                                         Vector2 oldPos,
                                                         Vector2 pos,
                                                         float marginDistance)
    {
        // 移動先まで線分として考える
        var lineSegment = new Geometry.LineSegment2D(pos, oldPos);

        // The shape is centered on the origin, with corners listed in the order halfA, halfB,
        // -halfA, -halfB.
        var halfA = diagonalA / 2f;
        var halfB = diagonalB / 2f;

        // 四角形の各辺を線分として考える
        var polygon = new Geometry.Polygon2D(new[] { halfA, halfB, -halfA, -halfB });

        // polygon と lineSegment の交点の一覧を求める
        var intersectionPoints = Geometry.Utility.GetIntersectionPoints(polygon, lineSegment);

        // 交点が存在しない場合は規制無し
        if (!intersectionPoints.Any())
        {
            // The move from oldPos to pos crosses no edge, so pos is kept as is.
            return pos;
        }

        // 交点と、その交点を作った辺を取得する
        var intersectionInfo = intersectionPoints.First();

        // polygon側の線分取得
        var segment = intersectionInfo.Second;
        // Only the edge paired with the first reported intersection is used.
        var segmentVec = segment.p1 - segment.p2;

        // 線分と直行する線分取得
        var orthogonalVec = new Vector2(-segmentVec.y, segmentVec.x);
        // This line passes through pos at a right angle to the edge, so its intersection with the
        // edge's infinite line is pos projected onto that line.
        var orthogonalSegment = new Geometry.Line2D(pos, pos + orthogonalVec);

        // 直行する線分 と polygon側の線分が交わるかを調べる
        var intersectionPointWithOrthogonalSegmentAndPolygonSegment
            = Geometry.Utility.GetIntersectionPoint(orthogonalSegment, segment.ToLine());

        // 交点が存在しない場合はそのまま構造クラスで入っている値を突っ込む
        if (!intersectionPointWithOrthogonalSegmentAndPolygonSegment.HasValue)
        {
            // When the lines do not meet, pos is returned unchanged.
            return pos;
        }

        // The projection already lies on the edge's line, so clamping each coordinate into the
        // edge's bounding box pulls a point lying past an endpoint back onto that endpoint.
        var min = Vector2.Min(segment.p1, segment.p2);
        var max = Vector2.Max(segment.p1, segment.p2);

        // 直行する線分 と polygon側の線分の交点が取得出来た場合は、polygonの線分以外のほかの線分は考慮する必要がないので、
        // polygonの線分内に収める.
        var intersectionPointWithOrthogonalLineAndPolygonLineWithinBounds
            = Vector2.Max(Vector2.Min(intersectionPointWithOrthogonalSegmentAndPolygonSegment.Value, max),
                          min);

        // polygonの線分の中心から 交点を向くベクトルを求める
        var dir = -intersectionPointWithOrthogonalLineAndPolygonLineWithinBounds.normalized;
        // Shifts the point toward the origin, the shape's center, by marginDistance. With a margin
        // of 0.0625, the edge point (1, 0.5) becomes about (0.944, 0.472).
        var margin = dir * marginDistance;

        // 最終的な位置を返す
        return intersectionPointWithOrthogonalLineAndPolygonLineWithinBounds + margin;
    }

    public static int Count<EnumType>()
    {
        // Counts the values Enum.GetValues reports; a non-enum type throws ArgumentException.
        return System.Enum.GetValues(typeof(EnumType)).Length;
    }

    /// <summary>
    /// この処理はゲーム動作用には使われていません（デバッグ用の座標表示ラベルを表示時に使用している）
    /// </summary>
    /// <param name="x">x.</param>
    /// <param name="y">y.</param>
    public static string GetCoordinateString(string name, int x, int y)
    {
        // For example, ("Base", 3, 4) gives "Base(3,4)".
        return name + "(" + x + "," + y + ")";
    }

    public static class CardCharacterSort
    {
        /// <summary>
        /// 文言からソート順を取得.
        /// </summary>
        /// <returns>The sort order.</returns>
        /// <param name="sortConfig">ソート設定.</param>
        public static OrderSetting GetSortOrder(SortConfig sortConfig)
        {
            // The two PlayerPrefs keys are derived from the profile key in the same way
            // SaveSortOrder builds them.
            var profKey = sortConfig.ProfKey;
            var typeCheck = profKey + "Type";
            var descCheck = profKey + "Desc";
            var typeDescRec = sortConfig.OrderList.ToList();

            // If either key is missing, the first entry of OrderList is the default. An empty
            // OrderList makes this index throw.
            if (!PlayerPrefs.HasKey(typeCheck) || !PlayerPrefs.HasKey(descCheck))
            {
                return typeDescRec[0];
            }

            // ソート種別（タイプ）が一致する設定なのか調べる
            int type = PlayerPrefs.GetInt(typeCheck);
            bool desc = PlayerPrefs.GetInt(descCheck) != 0;

            // The stored pair must match an entry's Type and Descending exactly. A stored pair
            // with no matching entry falls back to the first entry.
            var item = typeDescRec.Find(x => x.Type == type && x.Descending == desc);
            if (item == null)
            {
                item = typeDescRec[0];
            }

            return item;
        }

        /// <summary>
        /// ソート順を一時保存する.
        /// </summary>
        /// <param name="profKey">ソート種別用のキー.</param>
        /// <param name="setting">ソート順セットの設定.</param>
        public static void SaveSortOrder(string profKey, OrderSetting setting)
        {
            var typeCheck = profKey + "Type";
            var descCheck = profKey + "Desc";

            PlayerPrefs.SetInt(typeCheck, setting.Type);
            // Descending is stored as 1 and ascending as 0. Save writes the prefs to storage right
            // away rather than at exit.
            PlayerPrefs.SetInt(descCheck, !setting.Descending ? 0 : 1);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// 現在の種別に適した文言を取得します
        /// </summary>
        public static string GetSortText(OrderSetting order)
        {
            // FillSettingName sets order.Name on the passed object before it is read, and the
            // returned text starts with a fixed markup prefix.
            CardOrder.FillSettingName(order);

            return "[#24162A]" + order.Name;
        }
    }
}
