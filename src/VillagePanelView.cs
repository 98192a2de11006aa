/*
 * Builds the city background and facility panels for the current village, and keeps the camera
 * range and scroll buttons in step with it. Initialize must run first: it loads the prefabs, fills
 * the sprite prefab table, hands the current game to SetGame and wires the scroll buttons. Village
 * load and village change events both feed SetCameraMovementRange, SetVillagePanel and
 * CheckExtensionFlag. The extension flag decides whether the wider panel and the coroutine that
 * polls scroll button visibility are used. Background id and extension flag are cached so that the
 * background is rebuilt only when either changes.
 */
using Solleren.TSS;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class VillagePanelView : GameEventDrivenBehavior, IVillagePanelView
{
    private const float FooterHight = 30f;
    /// <summary>
    /// Half of the 960 panel width. It is the x offset of the initial panels and the right scroll
    /// target, so the camera moves between x 0 and x 480.
    /// </summary>
    private const int _villagePanelCenter = 480;
    private const string VillagePanelPrefabPath = "City/Prefabs/VillagePanelPrefab";

    [SerializeField]
    private UIButton scrollLeftButtonOnEdge;
    [SerializeField]
    private UIButton scrollLeftButton;
    [SerializeField]
    private UIButton scrollRightButton;
    [SerializeField]
    private GameObject facilityPanels;

    /// <summary>
    /// Duration in milliseconds passed to the camera easing when a scroll button is tapped.
    /// </summary>
    private const int SlideMilliSec = 700;
    private bool _extensionFlg;
    /// <summary>
    /// Cached together with _extensionFlg to detect a background change. The -1 start value makes
    /// the first SetVillagePanel call rebuild, unless a village's background id is also -1.
    /// </summary>
    private int _backgroundId = -1;
    private CityController cityController;
    private CameraController cameraController;
    private float _panelWidth;
    private float _panelHight;
    private GameObject villagePanelPrefab;
    private GameObject facilityPrefab;
    private GameObject baseInitialPanel;
    private GameObject upperInitialPanel;
    private GameObject baseExtensionPanel;
    private GameObject upperExtensionPanel;
    private GameObject baseExtraExtensionPanel;
    /// <summary>
    /// Camera z used whenever the camera is reset or eased: x changes, z stays at this value.
    /// </summary>
    private float cityCameraPosZ = -500;
    /// <summary>
    /// Keyed by 0, 4 and 8 as filled in Initialize, and handed to every FacilityView.
    /// </summary>
    private Dictionary<int, GameObject> facilitySpritePrefabs = new Dictionary<int, GameObject>();

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        model.WorldMap.Village.CurrentVillegeChanged += OnCurrentVillegeChanged;
        model.WorldMap.Village.Villages.Loaded += OnVillageLoaded;
        model.WorldMap.Village.CurrentVillageId = model.WorldMap.Village.CurrentVillageId;
        // Runs the flag check once at subscription, so the scroll buttons match the village that
        // is already current.
        CheckExtensionFlag(model.WorldMap.Village.CurrentVillage as Village);
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        model.WorldMap.Village.CurrentVillegeChanged -= OnCurrentVillegeChanged;
        model.WorldMap.Village.Villages.Loaded -= OnVillageLoaded;
    }

    public void Initialize(CityController cityController)
    {
        this.cityController = cityController;
        this._panelWidth = 960;
        this._panelHight = 320;
        this.cameraController = Camera.main.GetComponent<CameraController>();
        this.villagePanelPrefab = Resources.Load(VillagePanelPrefabPath) as GameObject;
        this.facilityPrefab = Resources.Load("Facility/Prefabs/Facility") as GameObject;
        // Clearing first matters because Dictionary.Add throws on a key already present, which
        // would happen if Initialize ran twice.
        if (this.facilitySpritePrefabs.Count > 0)
        {
            this.facilitySpritePrefabs.Clear();
        }

        facilitySpritePrefabs.Add(0, Resources.Load("Facility/Prefabs/0") as GameObject);
        facilitySpritePrefabs.Add(4, Resources.Load("Facility/Prefabs/4") as GameObject);
        facilitySpritePrefabs.Add(8, Resources.Load("Facility/Prefabs/8") as GameObject);
        // SetGame is called only after the controllers and prefabs above are loaded, because the
        // model handlers use them.
        this.SetGame(GameModel.Current);
        scrollLeftButtonOnEdge.SetInputDelegate(OnScrollLeftBtn);
        scrollLeftButton.SetInputDelegate(OnScrollLeftBtn);
        scrollRightButton.SetInputDelegate(OnScrollRightBtn);
    }


    protected override void OnDestroy()
    {
        base.OnDestroy();
        this.facilitySpritePrefabs.Clear();
        this.facilitySpritePrefabs = null;
        this.facilityPrefab = null;
        this.villagePanelPrefab = null;
    }

    /// <summary>
    /// ギャラリー開通フラグの状態をチェックして処理をおこなう
    /// </summary>
    /// <param name="village"></param>
    private void CheckExtensionFlag(Village village)
    {
        // Also covers a village that is not a Village, since callers pass the result of an as
        // cast.
        if (village == null)
        {
            return;
        }
        if (village.ExtensionFlg)
        {
            // Stopping every coroutine first keeps a single polling loop alive however often this
            // is called. It also stops any other coroutine on this behaviour.
            StopAllCoroutines();
            StartCoroutine(CheckSlideButtonVisible());
        }
        else
        {
            StopAllCoroutines();
            // Without the extension there is nothing to scroll to, so all three scroll buttons
            // stay hidden.
            scrollLeftButtonOnEdge.Hide(true);
            scrollLeftButton.Hide(true);
            scrollRightButton.Hide(true);
        }
    }

    /// <summary>
    /// カメラの状態をコルーチンで継続チェックする
    /// </summary>
    /// <returns></returns>
    private IEnumerator CheckSlideButtonVisible()
    {
        // Loops until StopAllCoroutines ends it, re-checking every half second.
        while (true)
        {
            // Mgの状態で表示判定
            if (cameraController.IsMagnificationMin)
            {
                Vector3 currentCameraPosition = cameraController.transform.position;
         
                // Floor for the left test and Ceil for the right test round the x position
                // outward. At x 0.4 the floor is 0, so only the right button shows. At x 479.6 the
                // ceiling is 480, so only the edge left button shows. At x 200 the plain left and
                // right buttons both show.
                float cameraLeftEnd = Mathf.Floor(currentCameraPosition.x);
                float cameraRightEnd = Mathf.Ceil(cameraController.transform.position.x);

                if (cameraLeftEnd <= 0)
                {
                    scrollLeftButtonOnEdge.Hide(true);
                    scrollLeftButton.Hide(true);
                    scrollRightButton.Hide(false);
                }
                else if (cameraRightEnd >= _villagePanelCenter)
                {
                    scrollLeftButtonOnEdge.Hide(false);
                    scrollLeftButton.Hide(true);
                    scrollRightButton.Hide(true);
                }
                else
                {
                    scrollLeftButtonOnEdge.Hide(true);
                    scrollLeftButton.Hide(false);
                    scrollRightButton.Hide(false);
                }
            }
            else
            {
                // Scrolling is offered only at minimum magnification, so any zoom hides all three
                // buttons.
                scrollLeftButtonOnEdge.Hide(true);
                scrollLeftButton.Hide(true);
                scrollRightButton.Hide(true);
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    private void OnVillageLoaded(IEnumerable<IVillage> villages)
    {
        // The loaded list is not used; the current village is read from the model instead.
        Village village = GameModel.Current.WorldMap.Village.CurrentVillage as Village;
        this.SetCameraMovementRange(village);
        SetVillagePanel(village);
        CheckExtensionFlag(village);
    }

    private void OnCurrentVillegeChanged(IVillage village)
    {
        Village v = village as Village;
        // Unlike a load, a village change also resets the camera position and zoom before applying
        // the range.
        SetCameraControll(v);
        SetVillagePanel(v);
        CheckExtensionFlag(v);
    }

    private void SetCameraControll(Village village)
    {
        // Resets to x 0, the left end of the range, at the fixed city z.
        Camera.main.transform.position = new Vector3(0, 0, cityCameraPosZ);
        this.cameraController.SetMagnification(1);
        this.SetCameraMovementRange(village);
    }

    /// <summary>
    /// カメラの移動範囲を設定
    /// </summary>
    /// <param name="village"></param>
    private void SetCameraMovementRange(Village village)
    {
        // With the extension the range is the full 960 by 290 (320 minus the 30 footer), shifted
        // 240 to the right. Without it the range is 480 by 290 with no shift.
        if (village.ExtensionFlg == true)
        {
            //ギャラリーの開放がされている場合の設定
            this.cameraController.SetCameraMovementRange(this._panelWidth, this._panelHight - FooterHight, new Vector3(this._panelWidth * 0.25f, 0, 0));
        }
        else
        {
            //ギャラリーの開放がされていない場合の設定
            this.cameraController.SetCameraMovementRange(this._panelWidth * 0.5f, this._panelHight - FooterHight, new Vector3(0, 0, 0));
        }
    }

    /// <summary>
    /// Villageの初期化処理
    /// 背景IDが最初に設定された時に初期化
    /// 以降は変化したら初期化
    /// </summary>
    /// <param name="village">village</param>
    private void SetVillagePanel(Village village)
    {
        // Materials are reloaded only when the background id or extension flag differs from the
        // cached pair. Facility placement below runs on every call.
        if (village.BackgroundId != this._backgroundId
            || village.ExtensionFlg != this._extensionFlg)
        {
            // 背景地形画像リソース取得
            string baseResourcePath;
            string upperResourcePath;
            baseResourcePath = VillagePanelPatternAsset.GetCityBasePanelResourcePath(village.BackgroundId, village.BackgroundLevel, false);
            upperResourcePath = VillagePanelPatternAsset.GetCityUpperPanelResourcePath(village.BackgroundId, village.BackgroundLevel, false);

            // The initial pair is created once and reused. A destroyed GameObject converts to
            // false, so the pair would also be recreated after destruction.
            if (!baseInitialPanel)
            {
                // 地形画像初期化
                this.baseInitialPanel = UnityEngine.Object.Instantiate(villagePanelPrefab) as GameObject;
                this.baseInitialPanel.transform.parent = transform;
                // Base and upper panels share x and y. The upper panel sits at z -50, nearer the
                // camera at z -500.
                this.baseInitialPanel.transform.localPosition = new Vector3(-1 * _villagePanelCenter, 160f, -0.001f);
                this.upperInitialPanel = UnityEngine.Object.Instantiate(villagePanelPrefab) as GameObject;
                this.upperInitialPanel.transform.parent = transform;
                this.upperInitialPanel.transform.localPosition = new Vector3(-1 * _villagePanelCenter, 160f, -50f);
            }

            // 地形画像上書き
            var baseMaterial = Resources.Load(baseResourcePath) as Material;
            var upperMaterial = Resources.Load(upperResourcePath) as Material;

            this.baseInitialPanel.GetComponent<Renderer>().material = baseMaterial;
            // Both panels of a pair use one texture: the initial panel maps the lower half (v 0 to
            // 0.5) and the extension panel maps the upper half (v 0.5 to 1).
            this.baseInitialPanel.GetComponent<SimpleSprite>().SetUVs(new Rect(0, 0, 1f, 0.5f));
            this.upperInitialPanel.GetComponent<Renderer>().material = upperMaterial;
            this.upperInitialPanel.GetComponent<SimpleSprite>().SetUVs(new Rect(0, 0, 1f, 0.5f));

            // 背景地形拡張背景画像初期化
            if (!this.baseExtensionPanel && village.ExtensionFlg)
            {
                // Extension panels are created the first time a village with the flag is shown,
                // and are kept afterwards.
                this.baseExtensionPanel = UnityEngine.Object.Instantiate(villagePanelPrefab) as GameObject;
                this.baseExtensionPanel.transform.parent = transform;
                this.baseExtensionPanel.transform.localPosition = new Vector3(-32, 160f, 0f);
                this.upperExtensionPanel = UnityEngine.Object.Instantiate(villagePanelPrefab) as GameObject;
                this.upperExtensionPanel.transform.parent = transform;
                this.upperExtensionPanel.transform.localPosition = new Vector3(-32, 160f, -50f);
            }
            if (this.baseExtensionPanel)
            {
                // Active state follows the current flag, so a village without the extension hides
                // panels built for an earlier village.
                Utility.SetActiveRecursively(this.baseExtensionPanel, village.ExtensionFlg);
                this.baseExtensionPanel.GetComponent<Renderer>().material = baseMaterial;
                this.baseExtensionPanel.GetComponent<SimpleSprite>().SetUVs(new Rect(0, 0.5f, 1f, 0.5f));
                Utility.SetActiveRecursively(this.upperExtensionPanel, village.ExtensionFlg);
                this.upperExtensionPanel.GetComponent<Renderer>().material = upperMaterial;
                this.upperExtensionPanel.GetComponent<SimpleSprite>().SetUVs(new Rect(0, 0.5f, 1f, 0.5f));
            }
        }

        // Cached after the rebuild, so the next call compares against this village.
        this._backgroundId = village.BackgroundId;
        this._extensionFlg = village.ExtensionFlg;

        PanelPosition[] villagePanelPositions = CityViewModel.GetPanelPositionList(village.BackgroundId).ToArray();
        var facilityViews = facilityPanels.GetComponentsInChildren<FacilityView>();

        // 余っている分を何かで埋める
        int outOfRange = facilityViews.Length - villagePanelPositions.Length;
        // outOfRange is views minus positions. With 3 views and 5 positions it starts at -2, and
        // two empty facility objects are added. With 6 views and 5 positions it is 1, and the loop
        // below removes the last view.
        for (; outOfRange < 0; outOfRange++)
        {
            GameObject emptyPanel = (GameObject)UnityEngine.Object.Instantiate(facilityPrefab, new Vector3(0, 0, 0), Quaternion.identity);
            emptyPanel.transform.parent = facilityPanels.transform;
        }

        // 範囲外のものを削除
        for (; outOfRange > 0; outOfRange--)
        {
            // Index Length minus outOfRange walks from the first surplus view to the last: with 7
            // views and 5 positions it takes index 5, then index 6.
            FacilityView facility = facilityViews[facilityViews.Length - outOfRange];
            // Destroy takes effect at end of frame, so the view is detached first to keep the
            // re-query below from returning it.
            facility.transform.parent = null;
            UnityEngine.Object.Destroy(facility.gameObject);
        }
        // Re-queried so the array matches the positions one to one in the loops below.
        facilityViews = facilityPanels.GetComponentsInChildren<FacilityView>();

        for (int i = 0; i < facilityViews.Length; i++)
        {
            // Pattern ids are 1-based, matching the PanelId assigned below.
            int facilitypatternId = i + 1;
            int? facilityId = FacilityViewModel.GetFacilityId(facilitypatternId);

            // Called only for its loading side effect; the callback ignores the material.
            LoadFacilityMaterial(facilityId, (material) =>
            {
                // マテリアルに関しては、別途、ロードを行っているため何もしない
            });
        }

        for (int i = 0; i < facilityViews.Length; i++)
        {
            FacilityView view = facilityViews[i];
            PanelPosition pos = villagePanelPositions[i];
            float posX = pos.X;
            float posY = pos.Y;
            // Depth follows height: y 125 gives z -10 and y 25 gives z -20, so lower facilities
            // sit nearer the camera.
            float posZ = (posY - 25f) / 10 - 20;
            GameObject viewGO = view.gameObject;
            viewGO.transform.position = new Vector3(posX, posY, posZ);
            view.PanelId = (i + 1);

            var facilityId = FacilityViewModel.GetFacilityId(view.PanelId);
            // Every view receives this panel view and the shared sprite prefab table before it
            // refreshes.
            view.Initialize(this, facilitySpritePrefabs);
            view.UpdateView();
        }
    }

    /// <summary>
    /// 左スクロールボタン
    /// </summary>
    /// <param name="ptr"></param>
    public void OnScrollLeftBtn(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Eases back to x 0 over 700 ms. The button poll is then restarted, so visibility is
            // rechecked at once instead of waiting out the old half-second cycle.
            this.cameraController.SetEasingCamera(new Vector3(0, 0, cityCameraPosZ), SlideMilliSec);
            StopAllCoroutines();
            StartCoroutine(CheckSlideButtonVisible());
        }
    }

    /// <summary>
    /// 右スクロールボタン
    /// </summary>
    /// <param name="ptr"></param>
    public void OnScrollRightBtn(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Eases to x 480, the right end used by the button check, over 700 ms, then restarts
            // the poll the same way as the left button.
            this.cameraController.SetEasingCamera(new Vector3(_villagePanelCenter, 0, cityCameraPosZ), SlideMilliSec);
            StopAllCoroutines();
            StartCoroutine(CheckSlideButtonVisible());
        }
    }
    


    /// <summary>
    /// マテリアルの読み込み
    /// </summary>
    /// <param name="facilityId">施設ID</param>
    /// <param name="onComplete">処理終了時</param>
    public void LoadFacilityMaterial(int? facilityId, Action<Material> onComplete)
    {
        // A missing facility id falls back to 0. Id 12 becomes the material name cityfacility_12,
        // loaded from TSS/Facility.
        if (facilityId == null)
        {
            facilityId = 0;
        }
        string facilityMaterialId = string.Format("{0}_{1}", "cityfacility", facilityId.Value);
        GameSystemManager.Instance.MaterialManager.LoadMaterial(facilityMaterialId, "TSS/Facility", onComplete);
    }
}
