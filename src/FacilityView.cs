/*
 * Drives one building slot on the base screen. Update dispatches through updateProcess, indexed by
 * STATE_TYPE, and in ENABLE_TO_UPDATE it calls UpdateView about once a second while logged in.
 * UpdateView reads the facility id, level and build status through FacilityViewModel, toggles the
 * button, the level label and the build effects, and replaces the sprite when the facility id
 * changes. The sprite prefab is chosen by animation frame count from a dictionary supplied by
 * Initialize, and the texture arrives asynchronously through eventInterface. While building, the
 * CountDown coroutine refreshes a queue time label every second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EZGUI;

using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Views;

/// <summary>
/// 基地画面の施設情報を表すコンポーネント
/// </summary>
public class FacilityView : MonoBehaviour
{
    /// <summary>
    /// MAX only sizes updateProcess; NONE and DISABLE_TO_UPDATE both map to a no-op.
    /// </summary>
    public enum STATE_TYPE
    {
        NONE = 0,
        ENABLE_TO_UPDATE,
        DISABLE_TO_UPDATE,

        MAX
    }

    [SerializeField]
    Transform facilityButton;
    [SerializeField]
    Transform facilityLevel;
    [SerializeField]
    AnimationClip redBlinker;

    const string blinkAnimationName = "BlinkAnimation";

    int? _facilityId;
	
	bool isEmpty;
	bool isHomeFacility;
	
	GameObject facilityObj;

    GameObject buildAnimObject;

    GameObject queueLabelObject;

    /// <summary>
    /// Every state below MAX must be assigned in Awake before the first Update, because Update
    /// invokes the entry directly.
    /// </summary>
    Action[] updateProcess = new Action[(int)STATE_TYPE.MAX];

    IVillagePanelView eventInterface;

    STATE_TYPE stateType;

    /// <summary>
    /// Keyed by animation frame count. Initialize replaces it with the caller's dictionary by
    /// reference, so the Clear in OnDestroy empties that same object.
    /// </summary>
    Dictionary<int, GameObject> facilitySpritePrefabs = new Dictionary<int, GameObject>();

    /// <summary>
    /// Accumulates deltaTime between refreshes and is reset to zero on Awake, Start, OnDisable and
    /// OnDestroy.
    /// </summary>
    float waitSeconds;

    /// <summary>
    /// 建物が置かれている場所のIDを保持（基地：201）
    /// </summary>
    public int PanelId
    {
        get;
        set;
    }

    public bool Enabled { get; set; }

    /// <summary>
    /// ファシリティーラベルのとある位置
    /// </summary>
    private static readonly Vector3 facilityLabelPosition = new Vector3(0, -36, -50);

    /// <summary>
    /// 家具ラベルのとある位置(残り時間)
    /// </summary>
    private static readonly Vector3 homeFacilityRemainingTimeLabelPosition = new Vector3(20, -40, -50);

    /// <summary>
    /// 家具ラベルのとある位置(完了時間)
    /// </summary>
    private static readonly Vector3 homeFacilityCompletionTimeLabelPosition = new Vector3(35, -40, -50);

    /// <summary>
    /// Staying in NONE here makes the OnEnable that Unity runs before Start do nothing; updates
    /// begin only when Start switches the state.
    /// </summary>
    void Awake()
    {
        ChangeState(STATE_TYPE.NONE);

        updateProcess[(int)STATE_TYPE.NONE] = Update_NoneProcess;
        updateProcess[(int)STATE_TYPE.ENABLE_TO_UPDATE] = Update_CheckFacilityModelProcess;
        updateProcess[(int)STATE_TYPE.DISABLE_TO_UPDATE] = Update_NoneProcess;

        waitSeconds = 0.0f;
    }

    // Use this for initialization
	void Start()
	{
        GameObject cityControllerObj = GameObject.Find("CityController");
		// Without a CityController object, the facility button gets no input delegate.
		if (cityControllerObj != null) {
			CityController cc = cityControllerObj.GetComponent<CityController>();

			facilityButton.GetComponent<UIButton>().SetInputDelegate(cc.OnFacilityButton);
        }

        waitSeconds = 0.0f;

        // Viewが生き返るのはOnEnableの後なので、ここでUpdateする必要がある
        ChangeState(STATE_TYPE.ENABLE_TO_UPDATE);
	}

    public void Initialize(IVillagePanelView eventInterface, Dictionary<int, GameObject> facilitySpritePrefabs)
    {
        this.eventInterface = eventInterface;
        this.facilitySpritePrefabs = facilitySpritePrefabs;
    }

    void OnDestroy()
    {
        ChangeState(STATE_TYPE.NONE);

        facilitySpritePrefabs.Clear();

        waitSeconds = 0.0f;
        facilitySpritePrefabs = null;
    }

    /// <summary>
    /// Switches to DISABLE_TO_UPDATE only after Start has left NONE. It also stops CountDown and
    /// destroys the build effect and the queue label.
    /// </summary>
    void OnDisable()
    {
        if (stateType != STATE_TYPE.NONE) {
            ChangeState(STATE_TYPE.DISABLE_TO_UPDATE);
        }

        ToggleBuildFacilityObjects(false);

        waitSeconds = 0.0f;
    }

    /// <summary>
    /// Resumes periodic refresh only for a view whose Start has already run.
    /// </summary>
    void OnEnable()
    {
        if (stateType != STATE_TYPE.NONE)
        {
            ChangeState(STATE_TYPE.ENABLE_TO_UPDATE);
        }
    }

    void Update()
    {
        updateProcess[(int)stateType]();
    }

    void Update_NoneProcess()
    {
    }

    void Update_CheckFacilityModelProcess()
    {
        waitSeconds += Time.deltaTime;

        // At about 60 frames per second this fires roughly every 60 frames. Any overshoot past one
        // second is discarded because the counter resets to zero.
        if(1.0f <= waitSeconds)
        {
            waitSeconds = 0.0f;

            // ログインできていない時は処理をスキップ
            if (!GameModel.Current.LoginInfo.IsLogin)
            {
                return;
            }

            UpdateView();
        }
    }

    /// <summary>
    /// isEmpty and the sprite change are set synchronously, but the branch inside AwaitFacilities
    /// may run later. The sprite can therefore change before isHomeFacility and the build effects
    /// are updated.
    /// </summary>
    public void UpdateView()
    {
        if (GameModel.Current.WorldMap.Village.CurrentVillage == null) {
            return;
        }

        int facilityId = FacilityViewModel.GetFacilityId(PanelId);

        // 施設が設置されていないか?
        isEmpty = facilityId == 0;

        if (!isEmpty) {
            //家具かどうかによって表示を切り替え
            GameModel.Current.Master.AwaitFacilities().OnComplete(_ => {
                isHomeFacility = FacilityViewModel.IsHomeFacility(facilityId);

                var isMaterial = FacilityViewModel.IsMaterial(facilityId);

                // Material facilities have their button and level label hidden.
                Utility.SetActiveRecursively(facilityButton.gameObject, !isMaterial);
                Utility.SetActiveRecursively(facilityLevel.gameObject, !isMaterial);

                var level = facilityLevel.GetComponentInChildren<SpriteText>();
                if (level != null)
                {
                    level.Text = FacilityViewModel.GetFacilityLevel(PanelId);
                }

                if (isHomeFacility)
                {
                    // Home facilities move the level label to a fixed offset.
                    facilityLevel.transform.localPosition = new Vector3(32, 16, -6);
                }

                //「建設中」エフェクトを表示
                ToggleBuildFacilityObjects(FacilityViewModel.IsBuildingOrDestroying(PanelId));
            });
        }
        else {
            // Empty slots keep the button active so the user can still select the spot.
            facilityId = 0;

            Utility.SetActiveRecursively(facilityButton.gameObject, true);
            Utility.SetActiveRecursively(facilityLevel.gameObject, false);

            ToggleBuildFacilityObjects(false);
        }

        // Replaces the sprite on the first call, when _facilityId has no value, and whenever the
        // id changes; an empty slot uses id 0.
        if (_facilityId != facilityId || !_facilityId.HasValue)
        {
            SetFacilityPrefab(facilityId);
            _facilityId = facilityId;
        }
    }

    /// <summary>
    /// Each object is created only if absent, and CountDown is started only when the label is newly
    /// created, so repeated true calls start no extra loops. False stops CountDown and destroys
    /// both objects.
    /// </summary>
    void ToggleBuildFacilityObjects(bool isShow)
    {
        // プレハブの取得
        if(isShow)
        {
            if(buildAnimObject == null)
            {
                UnityEngine.Object prefab = Resources.Load("Facility/Prefabs/BuildAnimation");
                
                // 「興建中」エフェクトに切り替えて表示
                buildAnimObject = GameObject.Instantiate(prefab) as GameObject;
                buildAnimObject.transform.parent = transform;
                buildAnimObject.transform.localPosition = new Vector3(14, 14, -5);
            }

            if (queueLabelObject == null)
            {
                UnityEngine.Object prefab = Resources.Load("Facility/Prefabs/FacilityQueueLabel");

                queueLabelObject = GameObject.Instantiate(prefab) as GameObject;
                queueLabelObject.transform.parent = transform;
                // This is the starting position; CountDown repositions home facility labels on
                // each tick according to the display mode.
                queueLabelObject.transform.localPosition = !isHomeFacility ? facilityLabelPosition : homeFacilityRemainingTimeLabelPosition;


                // The label stays hidden until CountDown finds a queue entry for this panel.
                Utility.SetActiveRecursively(queueLabelObject, false);

                StartCoroutine("CountDown");
            }
        }
        else
        {
            StopCoroutine("CountDown");

            if (buildAnimObject != null)
            {
                Destroy(buildAnimObject);
            }

            if (queueLabelObject != null)
            {
                Destroy(queueLabelObject);
            }
        }
    }

    /// <summary>
    /// Removal entries get a different colour prefix from other operations. City.TimeDisplayType
    /// decides whether the label shows remaining time or completion time.
    /// </summary>
    IEnumerator CountDown()
    {
        while(true)
        {
            var queue = FacilityViewModel.GetLastFacilityQueue(PanelId);
            if (queue != null && queueLabelObject != null)
            {
                Utility.SetActiveRecursively(queueLabelObject, true);

                var label = queueLabelObject.GetComponent<FacilityQueueLabelView>();
                var color = queue.OperationKindId == (int)QueueOperationKind.Remove ? "[#FF6666]" : "[#FFFFFF]";
                string text;
                if (GameModel.Current.City.TimeDisplayType == FacilityQueue.FacilityQueueTimeDisplayType.RemainingTime)
                {
                    text = color + queue.GetRemainingTimeString(GameModel.Current.Now);
                    if (isHomeFacility)
                    {
                        queueLabelObject.transform.localPosition = homeFacilityRemainingTimeLabelPosition;
                    }
                }
                else
                {
                    text = color + Utility.GetCompletionTimeString(GameModel.Current.Now, queue.GetRemainingTime(GameModel.Current.Now));
                    if (isHomeFacility)
                    {
                        queueLabelObject.transform.localPosition = homeFacilityCompletionTimeLabelPosition;
                    }
                }

                label.SetText(text);
            }

            yield return new WaitForSeconds(1.0f);
        }
    }

    /// <summary>
    /// Destroys the current sprite, then chooses a prefab by the facility's animation frame count,
    /// using 0 when no parameters apply. For example, Frames 4 selects the prefab stored under key
    /// 4. If no prefab matches, the slot is left without a sprite.
    /// </summary>
    void SetFacilityPrefab(int? facilityId)
    {
        if (facilityObj)
        {
            Destroy(facilityObj);
        }

        FacilityAnimationParameters parameters = null;
        if (facilityId != null) {
            parameters = ReadOnlyMemory.FacilityAnimationParametersTable[facilityId.Value];
        }
        int frames = 0;
        if (parameters != null) {
            frames = parameters.Frames;
        }
        GameObject prefab = null;

        facilitySpritePrefabs.TryGetValue(frames, out prefab);

        if (prefab == null) {
            return;
        }

        facilityObj = Instantiate(prefab, transform.position, Quaternion.identity) as GameObject;
        facilityObj.AddComponent<Animation>();
        facilityObj.GetComponent<Animation>().playAutomatically = false;
        facilityObj.GetComponent<Animation>().AddClip(redBlinker, blinkAnimationName);
        facilityObj.transform.parent = transform;

        var sprite = facilityObj.GetComponent<EZGUI.Sprite>();
        if (parameters != null) {
            sprite.animations[0].framerate = parameters.Framerate;
        }

        // The renderer stays hidden until the material loads; the callback then shows it only when
        // the slot is not empty.
        facilityObj.GetComponent<Renderer>().enabled = false;

        if (eventInterface != null) {
            //Load facility texture asynchronously
            
            eventInterface.LoadFacilityMaterial(facilityId, material => {
                facilityObj.GetComponent<Renderer>().material = material;
                facilityObj.GetComponent<Renderer>().enabled = !isEmpty;
            });
        }
    }

    /// <summary>
    /// Selecting shows the sprite and plays the blink clip added in SetFacilityPrefab. Deselecting
    /// stops the clip, sets _TintColor to mid grey at half alpha, and hides the sprite again for an
    /// empty slot.
    /// </summary>
    public void OnFacilitySelected(bool isSelected)
    {
        if (facilityObj != null) {
            if (isSelected) {
                facilityObj.GetComponent<Renderer>().enabled = true;
                facilityObj.GetComponent<Animation>().Play(blinkAnimationName);
            } else {
                facilityObj.GetComponent<Animation>().Stop();
                facilityObj.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));

                // 施設が無い場合は、表示を消す
                if (isEmpty) {
                    facilityObj.GetComponent<Renderer>().enabled = false;
                }
            }
        }
    }

    void ChangeState(STATE_TYPE stateType)
    {
        this.stateType = stateType;
    }
}
