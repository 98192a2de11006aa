/*
 * Moves a 2D camera from touch input, with dragging, flick inertia, timed eased slides and zoom,
 * and keeps the view inside a rectangular world area. Each frame, Update checks the touch target,
 * converts the touch state into movement through SetMove, then Move applies easing, the
 * SlideCamera translation and the zoom step, and clamps the result in FixCameraPosition. Zoom goes
 * through an IZoomCamera chosen in Awake from the camera's projection. State changes go through
 * ChangeState, which raises CameraStateChanged.
 */
using System;
using UnityEngine;
using Solleren.TSS.CameraBehavior;
using Solleren.TSS.Input;
using Solleren.TSS.CameraParameter;

/// <summary>
/// カメラの動きを制御する
/// </summary>
public class CameraController : MonoBehaviour {

	// 仮想タッチパネル
	[SerializeField] private InputProxy input;
	// 現在の状態
	private CameraStates state;
	// 動かすカメラ
	[SerializeField] private Camera targetCamera;
	// タッチセンサ
	private const int touchNumber = 0;

	// ズームパラメータ
	[SerializeField]private ZoomParameter zoomParameter = new ZoomParameter();
	// スライドパラメータ
	[SerializeField]private SlideParameter slideParameter = new SlideParameter();

	// ズーム
	private IZoomCamera zoomCamera;
	// スライド
	private SlideCamera slideCamera; 
	// スライド
	private bool isSlide = false;
	/// <summary>
	/// SlideMilliSec is the length of an eased slide in milliseconds, and StartSlideDeltaTime is
	/// the time elapsed in that slide.
	/// </summary>
	private float SlideMilliSec;
	private float StartSlideDeltaTime;
	private Vector3 SlideStartPos = Vector3.zero;
	private Vector3 SlideTargetPos = Vector3.zero;
	/// <summary>
	/// The orthographic size captured in Awake serves as the unzoomed reference size in
	/// FixCameraPosition.
	/// </summary>
	private float cameraSize;

	private Vector3 _worldCenterPosition = Vector3.zero;
	private static float _pixelWidth;
	private float _worldWidth;
	private float _worldHeight;

    [SerializeField] private int stopControlLayerNumber = 8; // Layer番号 8がSlideObjectとしている

	// カメラの位置や大きさから制約をかける
	public Vector3 WorldCenterPosition { get { return _worldCenterPosition; } }
	public float WorldHeight { get { return _worldHeight; } }
	public float WorldWidth { get { return _worldWidth; } }

	/// <summary>
	/// These bounds take effect on the next FixCameraPosition call, which runs every frame.
	/// </summary>
	public void SetCameraMovementRange(float width, float height, Vector3 center)
	{
		this._worldWidth = width;
		this._worldHeight = height;
		this._worldCenterPosition = center;
	}

	public bool IsMagnificationMin { 
		get {
			return this.zoomCamera.IsMagnificationMin();
		}
	}

	void Awake()
	{
		// The default world is 960 by 320, twice the 480 view width, centered on the origin until
		// SetCameraMovementRange is called.
		_pixelWidth = 480f;
		//ワールドのデフォルトでの幅と高さ
		_worldWidth = _pixelWidth * 2f;
		_worldHeight = 320f;

		if (targetCamera.orthographic ) 
		{
            zoomCamera = new OrthographicZoomCamera(targetCamera, zoomParameter);
		} 
		else 
		{	
            // カメラの中心とカメラで写る範囲の中心が同じならbasePositionは省略（カメラの真下の一地点から見るから）
			zoomParameter.BasePosition = this.gameObject.transform.position;
            zoomCamera = new PerspectiveZoomCamera(targetCamera, zoomParameter);
		}
       
        slideCamera = new SlideCamera(slideParameter);

		cameraSize = this.GetComponent<Camera>().orthographicSize;
	}

	/// <summary>
	/// HitCheck runs first so a touch on the stop layer can switch to Stop before SetMove reads the
	/// touch. Move runs even while stopped, so inertia, eased slides, zoom and clamping continue.
	/// </summary>
	void Update()
	{
		// タッチ判定
		HitCheck();

		// 停止中はスルー
		if (state != CameraStates.Stop) 
        {
			SetMove();
		}

		// カメラを移動させる
		Move();
	}

    /// <summary>
    /// カメラの状態
    /// </summary>
    public CameraStates CurrentCameraState
    {
        get { return state; }
        // Assigning a value always raises CameraStateChanged, even when it is the same value;
        // ChangeState adds the equality check.
        private set
        {
            state = value;
            var handlers = CameraStateChanged;
            if (handlers != null)
            {
                handlers(CurrentCameraState);
            }
        }
    }

	private void ChangeState( CameraStates newState ) {
		if( state != newState ) {
			state = newState;
            CurrentCameraState = state;
		}
	}

    /// <summary>
    /// カメラがタッチされているかどうか
    /// </summary>
	private void HitCheck() {
		// タッチされていない場合
		if( input.GetState(touchNumber) == TouchState.Standby ) 
        {
			// An idle touch puts the camera back to Standby every frame, which is how Stop ends
			// once the finger lifts.
			ChangeState( CameraStates.Standby );
			return;
		}
        
		if( input.GetHitTarget(touchNumber) != null ) 
        {
			// A stop-layer hit only stops the camera when it is still in Standby, so a drag
			// already in Slide continues across such objects.
			if( stopControlLayerNumber == input.GetHitTarget(touchNumber).layer ) 
            {
				// 対象のレイヤーであればカメラ停止
				if( state ==  CameraStates.Standby ) 
                {
					ChangeState( CameraStates.Stop );
				}
			}
		}
	}

	/// <summary>
    /// カメラの動きを決める
	/// スライド
	/// ズーム（PINCH）
	/// </summary>
	void SetMove() 
    {
		switch( input.GetState(touchNumber) ) 
        {
		    case TouchState.Drag:
			    Drag();
			    break;

            case TouchState.Drop:
			    Drop();
			    break;

		    case TouchState.DoubleTap:
		    case TouchState.Flick:
		    case TouchState.PinchIn:
		    case TouchState.PinchOut:
		        break;

            case TouchState.Press:
                // A new press cancels any inertia still running, so touching the screen halts a
                // fling.
                this.slideCamera.SetForce(Vector3.zero);
                break;

		    default:
                this.ChangeState(CameraStates.Standby);
                break;
		}
    }

    /// <summary>
    /// ドラッグ処理
    /// </summary>
    private void Drag()
    {
        ChangeState(CameraStates.Slide);

		// The previous touch point is rebuilt from the current position minus the frame delta, and
		// both points are converted to world space so the drag follows the finger.
		Vector3 prev = this.GetComponent<Camera>().ScreenToWorldPoint(input.GetPos(touchNumber) - input.GetPosDelta(touchNumber));
		Vector3 f = this.GetComponent<Camera>().ScreenToWorldPoint(input.GetPos(touchNumber));
		Vector3 force =  f - prev;
		// With the default DragForce of 100, the factor is 1.0 and the camera moves by exactly the
		// world-space finger delta.
		force *= slideParameter.DragForce * 0.01f;
		slideCamera.SetMove( force.x, force.y, Vector3.zero);
    }

    /// <summary>
    /// ドロップ処理
    /// </summary>
    private void Drop()
    {
		float deltaSec = input.GetLastUpdatePosInterval(touchNumber);
        // slidePossibleTime秒以内にLastUpdatePosを検出した場合、慣性スライド開始.
        if ( deltaSec < slideParameter.slidePossibleTime)
        {
			ChangeState(CameraStates.Slide);
        	Vector3 delta = input.GetLastUpdatePosDelta(touchNumber);

        	// The force is divided by magnification, so a 20-unit flick at 2x zoom becomes 10.
        	// SetForce then limits it to SlideForceMax.
        	slideCamera.SetForce( delta * (1.0f / zoomCamera.GetMagnification()));
        }
    }

    /// <summary>
    /// カメラの移動（スライド）
    /// 引数なし
    /// </summary>
	void Move() 
    {
		if(isSlide) {
			EasingCamera();
		}

		slideCamera.Move(transform, zoomCamera.GetMagnification());
		zoomCamera.Move();
		// Clamping runs after every other move, so the bounds win over easing, inertia and zoom.
		FixCameraPosition();
	}

	/// <summary>
    /// カメラ倍率の設定
	/// </summary>
	public void SetMagnification( float magnification ) 
    {
        zoomCamera.SetMagnification(magnification);
	}


	/// <summary>
    /// カメラの位置を補正
	/// </summary>
	private void FixCameraPosition()
	{
		// The visible width scales with the current orthographic size: starting at 160 and zoomed
		// to 80 gives 480 * 80 / 160 = 240. The height uses _worldHeight the same way.
		float tCameraWidth = _pixelWidth / (cameraSize / this.GetComponent<Camera>().orthographicSize);
		float tCameraHight = _worldHeight / (cameraSize / this.GetComponent<Camera>().orthographicSize);

		Vector3 tHalfCamera = Vector3.zero;
		tHalfCamera.x = tCameraWidth/2.0f;
		tHalfCamera.y = tCameraHight/2.0f;

		Vector3 tHalfWorld = Vector3.zero;
		tHalfWorld.x = WorldWidth/2.0f;
		tHalfWorld.y = WorldHeight/2.0f;

		Vector3 tCurrentCameraLeftupPos = Vector3.zero;
		Vector3 tCurrentCameraRightdownPos = Vector3.zero;

		Vector3 tWorldleftupPoint = Vector3.zero;
		Vector3 tWorldRightdownPoint = Vector3.zero;

		Vector3 tAdjustPos;

		tWorldleftupPoint.x = WorldCenterPosition.x - tHalfWorld.x;
        tWorldleftupPoint.y = WorldCenterPosition.y + tHalfWorld.y;

        tWorldRightdownPoint.x = WorldCenterPosition.x + tHalfWorld.x;
        tWorldRightdownPoint.y = WorldCenterPosition.y - tHalfWorld.y;
	
        tCurrentCameraLeftupPos.x = this.GetComponent<Camera>().transform.position.x - tHalfCamera.x;
        tCurrentCameraLeftupPos.y = this.GetComponent<Camera>().transform.position.y + tHalfCamera.y;
	
        tCurrentCameraRightdownPos.x = this.GetComponent<Camera>().transform.position.x + tHalfCamera.x;
        tCurrentCameraRightdownPos.y = this.GetComponent<Camera>().transform.position.y - tHalfCamera.y;

		tAdjustPos = this.GetComponent<Camera>().transform.position;

        // カメラサイズのワールドサイズが大きいとき、もしくは矩形ワールドを超えたとき
        if ( WorldWidth < tCameraWidth )
        {
            // If the view is wider than the world, its left edge is pinned to the world's left
            // edge instead of being clamped on both sides.
            tAdjustPos.x = tWorldleftupPoint.x + tHalfCamera.x;
        }
        else
        {
            if (tCurrentCameraLeftupPos.x < tWorldleftupPoint.x)
            {
                tAdjustPos.x = tWorldleftupPoint.x + tHalfCamera.x;
            }
            if (tCurrentCameraRightdownPos.x > tWorldRightdownPoint.x)
            {
                tAdjustPos.x = tWorldRightdownPoint.x - tHalfCamera.x;
            }
        }

		if ( WorldHeight < tCameraHight )
		{
			// If the view is taller than the world, its top edge is pinned to the world's top.
			tAdjustPos.y = tWorldleftupPoint.y - tHalfCamera.y;
		}
		else
		{
			if (tCurrentCameraLeftupPos.y > tWorldleftupPoint.y)
			{
				tAdjustPos.y = tWorldleftupPoint.y - tHalfCamera.y;
			}
			if (tCurrentCameraRightdownPos.y < tWorldRightdownPoint.y)
			{
				tAdjustPos.y = tWorldRightdownPoint.y + tHalfCamera.y;
			}
		}

		this.GetComponent<Camera>().transform.position = tAdjustPos;
	}

	/// <summary>
	/// スライドを設定する
    /// 入力したtargetPosまでスライドする
	/// </summary>
	public void SetEasingCamera(Vector3 targetPos, float msec) 
    {
		// A call made while an eased slide is running is ignored, so the first target wins until
		// it finishes.
		if( !isSlide ) 
        {
			ChangeState(CameraStates.Slide);

			isSlide = true;
			SlideMilliSec = msec;
			SlideTargetPos = targetPos;
			StartSlideDeltaTime = 0.0f;
			SlideStartPos = this.transform.position;
		}
	}

	/// <summary>
	/// スライド処理
	/// </summary>
	private void EasingCamera()
	{
		// Time.deltaTime is in seconds, so it is scaled to milliseconds to match msec.
		StartSlideDeltaTime += Time.deltaTime*1000;// ms

		if ( StartSlideDeltaTime > SlideMilliSec) 
        {	
			isSlide = false;
			this.transform.position = SlideTargetPos;
			return;
		}

        // 0~1で割合を出す
		float t = StartSlideDeltaTime/SlideMilliSec;
		// Progress is mapped onto a quarter sine wave for an ease-out: at t = 0.5, sin(45°) ≈
		// 0.707, so the camera is already 70.7% of the way to the target.
		float SlideT = 90f *t * Mathf.PI / 180f;
		float sinf = Mathf.Sin(SlideT);

		Vector3 slidedirection = SlideTargetPos - SlideStartPos;
		Vector3 slidePoint = slidedirection * sinf;
        
		this.transform.position = SlideStartPos + slidePoint;
	}

    public enum CameraStates
    {
        // カメラの動きの状態
        None = -1,
        Standby = 0,
        Stop, // 停止
        Slide, // スライド
        Zoom, // ズーム
        /// <summary>
        /// Idle shares the value 0 with Standby, so comparisons cannot tell them apart.
        /// </summary>
        Idle = Standby, // 待機（Standby の別名）
    }

	public event Action<CameraStates> CameraStateChanged;
}
