/*
 * Builds, on first use, a single orthographic overlay camera under the NGUI root that renders only
 * the GUIOverlap layer, and places prefabs under it on that layer. Each object created through
 * InstantiateGetComponent gets an EZGUIOverlayCameraHandler, which registers the object in a
 * static reference table when it is enabled and removes it when it is disabled or destroyed. While
 * at least one entry remains, a trigger-collider panel on the NGUI layer under the camera stays
 * active. All of this state is static and shared.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// EZGUIとの合成カメラ
/// </summary>
public class EZGUIOverlayCamera : MonoBehaviour
{

    /// <summary>
    /// インスタンス
    /// </summary>
    private static EZGUIOverlayCamera instance = null;

    /// <summary>
    /// ゲームオブジェクトに対象のLayer名
    /// </summary>
    private static string layerName = "GUIOverlap";

    /// <summary>
    /// 当たり判定用パネル
    /// </summary>
    private static UIPanel colliderPanel = null;

    /// <summary>
    /// 当たり判定用パネルの参照辞書
    /// 誰かの参照があれば当たり判定用パネルは解除しない
    /// </summary>
    private static Dictionary<string, bool> referenceDic = new Dictionary<string, bool>();

    /// <summary>
    /// EZGUI用のカメラ
    /// </summary>
    private static Camera ezguiCamera = null;

    /// <summary>
    /// インスタンス数
    /// </summary>
    private static int instanceCount = 0;

    /// <summary>
    /// 初期化フラグ
    /// EZGUIとの絡みで
    /// NGUIよりも早いタイミングで
    /// NGUIを抑制する必要がある
    /// </summary> 
    private static bool initialized = false;


    /// <summary>
    /// ゲームオブジェクトに設定するName
    /// </summary>
    public static string InstanceName
    {
        get { return "EZGUIOverlayCamera(clone)"; }
    }


    /// <summary>
    /// ゲームオブジェクトのインスタンスを取得
    /// </summary>
    /// <value>The instance.</value>
    public static EZGUIOverlayCamera Instance
    {

        // The camera is built only when no live instance exists and instanceCount is 0. The count
        // goes to 1 before creation and back to 0 only in OnDestroy, so once the camera object is
        // destroyed, the next access builds a new one. Unity's overloaded bool makes a destroyed
        // instance read as false.
        get
        {
            if (!instance && 0 == instanceCount)
            {
                instanceCount++;

                // ゲームオブジェクトとして作成
                GameObject gameObject = new GameObject();
                gameObject.name = InstanceName;

                // NGUI上のレイヤー
                gameObject.layer = LayerMask.NameToLayer(layerName);

                // NGUINGUIRoot配下に配置する
                gameObject.transform.parent = NGUIRoot.Instance.transform;

                // NGUI上のカメラ位置
                gameObject.transform.position = NGUIRoot.Instance.EZGUIOverlayCameraPos;

                // スクリプトをコンポーネントに追加
                instance = gameObject.AddComponent(typeof(EZGUIOverlayCamera)) as EZGUIOverlayCamera;

                // カメラコンポーネントを追加
                ezguiCamera = gameObject.AddComponent(typeof(Camera)) as Camera;
                // Tagging it MainCamera lets Camera.main return it. Clearing only depth draws it
                // over the output of lower-depth cameras.
                ezguiCamera.tag = "MainCamera";
                ezguiCamera.clearFlags = CameraClearFlags.Depth;
                ezguiCamera.cullingMask = LayerMask.GetMask(new string[] { layerName });
                ezguiCamera.orthographic = true;

                // ズーム率を調整
                ezguiCamera.orthographicSize = 160;
                // The position properties below measure from this near plane, so ModalPosition
                // uses -20 + 1 = -19.
                ezguiCamera.nearClipPlane = -20;
                ezguiCamera.farClipPlane = 1000;


                ezguiCamera.rect = new Rect(0, 0, 1, 1);

                // レンダリング優先度
                ezguiCamera.depth = 2;
                ezguiCamera.renderingPath = RenderingPath.UsePlayerSettings;
                ezguiCamera.useOcclusionCulling = true;


                CameraUtility.AdjustCameraRect(ezguiCamera);
            }
            return instance;
        }
    }


    /// <summary>
    /// 初期化状態を取得する
    /// </summary>
    public bool IsInitialized
    {

        get
        {
            return initialized;
        }
        set
        {
            initialized = value;
        }
    }


    /// <summary>
    /// initialized is static and shared. Awake clears it, Start sets it, and OnDestroy clears it
    /// and resets instanceCount.
    /// </summary>
    void Awake()
    {
        initialized = false;
    }

    void Start()
    {
        initialized = true;
    }


    void OnDestroy()
    {
        instanceCount = 0;
        initialized = false;
    }

    /// <summary>
    /// コンポーネントをインスタンス化して返します。
    /// </summary>
    /// <returns>The instantiate get component.</returns>
    /// <param name="prefab">対象のPrefab</param>
    /// <param name="includeCollider">EZGUI用のNGUIコライダーを有効にするかのフラグ</param>
    /// <typeparam name="T">対象のコンポーネント</typeparam>
    public static T InstantiateGetComponent<T>(GameObject prefab, bool includeCollider = true) where T : Component
    {
        // Reading Instance here creates the camera on the first call, and the new object is
        // parented under it.
        var obj = Utility.InstantiateGetComponent<T>(Instance.gameObject, prefab);
        return _Instantiate(obj, includeCollider);
    }


    /// <summary>
    /// コンポーネントをインスタンス化して返します。
    /// </summary>
    /// <returns>The instantiate get component.</returns>
    /// <param name="path">対象のパス</param>
    /// <param name="includeCollider">EZGUI用のNGUIコライダーを有効にするかのフラグ</param>
    /// <typeparam name="T">対象のコンポーネント</typeparam>
    public static T InstantiateGetComponent<T>(string path, bool includeCollider = true) where T : Component
    {
        var obj = Utility.InstantiateGetComponent<T>(Instance.gameObject, path);
        return _Instantiate(obj, includeCollider);
    }

    /// <summary>
    /// コンポーネントをインスタンス化して返します。
    /// </summary>
    /// <returns>The instantiate.</returns>
    /// <param name="component">コンポーネント</param>
    /// <param name="includeCollider">EZGUI用のNGUIコライダーを有効にするかのフラグ</param> 
    /// <typeparam name="T">対象のコンポーネント</typeparam>
    private static T _Instantiate<T>(T component, bool includeCollider = true) where T : Component
    {

        // Each placed object starts at local (0, 0, -1), and all its descendants move to the
        // camera's layer so the overlay camera draws them.
        component.transform.localPosition = new Vector3(0, 0, -1);
        Utility.ChangeLayersRecursively(component.transform, Instance.gameObject.layer);
        if (includeCollider)
        {
            // On an active object, AddComponent runs the handler's Awake and OnEnable, which
            // register the object. The off/on toggle then runs OnDisable, which removes the key,
            // and OnEnable, which adds it back, so the object ends up registered.
            component.gameObject.AddComponent(typeof(EZGUIOverlayCameraHandler));
            component.gameObject.SetActive(false);
            component.gameObject.SetActive(true);
        }

        return component;
    }


    /// <summary>
    /// モーダル配置用 座標取得用
    /// </summary>
    public Vector3 ModalPosition
    {
        get
        {
            // Each position property returns the world point at the view center a fixed distance
            // past the near plane: 1 here, and 2, 3 and 5 in the properties below. With the near
            // plane at -20, these give z arguments of -19, -18, -17 and -15.
            var viewPortCenter = new Vector3(0.5f, 0.5f, 1.0f);
            viewPortCenter.z = EZGUIOverlayCamera.ezguiCamera.nearClipPlane + 1;
            return EZGUIOverlayCamera.ezguiCamera.ViewportToWorldPoint(viewPortCenter);
        }
    }

    /// <summary>
    /// 共通ダイアログ配置用
    /// </summary>
    public Vector3 CommonDialogPosition
    {
        get
        {
            var viewPortCenter = new Vector3(0.5f, 0.5f, 1.0f);
            viewPortCenter.z = EZGUIOverlayCamera.ezguiCamera.nearClipPlane + 2;
            return EZGUIOverlayCamera.ezguiCamera.ViewportToWorldPoint(viewPortCenter);
        }
    }

    /// <summary>
    /// ローディング表示用
    /// </summary>
    public Vector3 NowLoadingScreenPosition
    {
        get
        {
            var viewPortCenter = new Vector3(0.5f, 0.5f, 1.0f);
            viewPortCenter.z = EZGUIOverlayCamera.ezguiCamera.nearClipPlane + 3;
            return EZGUIOverlayCamera.ezguiCamera.ViewportToWorldPoint(viewPortCenter);
        }
    }

    /// <summary>
    /// Web閉じるボタン表示用
    /// </summary>
    public Vector3 WebViewClosePanelPosition
    {
        get
        {
            var viewPortCenter = new Vector3(0.5f, 0.5f, 1.0f);
            viewPortCenter.z = EZGUIOverlayCamera.ezguiCamera.nearClipPlane + 5;
            return EZGUIOverlayCamera.ezguiCamera.ViewportToWorldPoint(viewPortCenter);
        }
    }


    /// <summary>
    /// 当たり判定用Panelの有効化設定リストのKey名を生成
    /// </summary>
    /// <returns>The key.</returns>
    /// <param name="obj">オブジェクト</param>
    private string GenerateKey(GameObject obj)
    {
        // The key is the name followed by the instance id, so "Popup" with id -1234 gives
        // "Popup-1234". Two objects with the same name therefore still get separate entries.
        string key = obj.name + obj.GetInstanceID();
        return key;
    }


    /// <summary>
    /// 当たり判定用Panelを有効にする
    /// </summary>
    /// <param name="obj">オブジェクト</param>
    public void EnableNGUICollisionPanel(GameObject obj)
    {
        // Re-registering a key only sets it true again, so the repeated Awake, Start and OnEnable
        // calls from one handler keep a single entry. When no panel exists, a new one is built,
        // and it starts active.
        if (referenceDic.ContainsKey(GenerateKey(obj)))
        {
            referenceDic[GenerateKey(obj)] = true;
        }
        else
        {
            referenceDic.Add(GenerateKey(obj), true);
        }
        if (colliderPanel)
        {
            // Values are only ever written as true, and keys are removed on disable, so this tests
            // whether any object is still registered.
            colliderPanel.gameObject.SetActive(referenceDic.ContainsValue(true));
        }
        else
        {
            colliderPanel = InstantiateNGUICollider();
        }

    }

    /// <summary>
    /// 当たり判定用Panelを解除
    /// </summary>
    /// <param name="obj">オブジェクト</param>
    public void DisableNGUICollisionPanel(GameObject obj)
    {

        // An unknown key is ignored. The panel is switched off only once the table is empty, and
        // it is never destroyed here.
        if (referenceDic.ContainsKey(GenerateKey(obj)))
        {
            referenceDic.Remove(GenerateKey(obj));
        }

        if (colliderPanel)
        {
            colliderPanel.gameObject.SetActive(referenceDic.ContainsValue(true));
        }
    }

    /// <summary>
    /// 当たり判定用Panelを動的に作成する
    /// </summary>
    /// <returns>The NG ui collider.</returns>
    private UIPanel InstantiateNGUICollider()
    {

        // NGUI用ボックスコライダー生成
        GameObject boxColliderWidgetGameObject = new GameObject("collider(clone)");
        UIWidget widget = boxColliderWidgetGameObject.AddComponent(typeof(UIWidget)) as UIWidget;
        NGUIMath.ResizeWidget(widget, UIWidget.Pivot.Center, 1000, 1000, 100, 100);
        widget.depth = 0;
        widget.autoResizeBoxCollider = true;
        BoxCollider boxCollider = boxColliderWidgetGameObject.AddComponent(typeof(BoxCollider)) as BoxCollider;
        boxCollider.isTrigger = true;
        widget.ResizeCollider();

        // パネルオブジェクトの生成
        GameObject uiPanedlGameObject = new GameObject("BoxColliderPanel(clone)");
        var panel = uiPanedlGameObject.AddComponent(typeof(UIPanel)) as UIPanel;
        // Depth 400 orders this panel among NGUI panels. The kinematic Rigidbody without gravity
        // keeps physics from moving the collider.
        panel.depth = 400;
        var rigidBody = uiPanedlGameObject.AddComponent(typeof(Rigidbody)) as Rigidbody;
        rigidBody.isKinematic = true;
        rigidBody.useGravity = false;

        // 配置
        boxColliderWidgetGameObject.transform.parent = uiPanedlGameObject.transform;
        boxColliderWidgetGameObject.transform.localPosition = Vector3.zero;

        // The panel goes on the NGUI layer, not GUIOverlap, and is parented under the camera. It
        // is therefore destroyed with the camera, and the next enable call rebuilds it.
        Utility.ChangeLayersRecursively(panel.transform, LayerMask.NameToLayer("NGUI"));
        panel.transform.parent = Instance.transform;
        panel.transform.localPosition = Vector3.zero;

        return panel;

    }
}
