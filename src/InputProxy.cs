using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Input;

/// <summary>
/// InputProxy.
/// @file    :
/// @brief   : 入力デバイスの管理
/// 			:
/// </summary>
public class InputProxy : MonoBehaviour
{
    /// <summary>
    /// The wrapper gets this asset in Awake; it holds the gesture thresholds.
    /// </summary>
    [SerializeField]
    private InputParameter parameter;

    // インスタンス
    private static InputProxy iproxy;

    /// <summary>
    /// InputWrapper的な物作るクラス
    /// </summary>
    private Solleren.TSS.Input.InputWrapper inputObj = null;
	
	/// <summary>
    /// ゲームビューの外側かどうかを判定する
    /// </summary>
	private bool _isOutsideViewPort = false;

    /// <summary>
    /// 入力の材料を探すカメラのリスト
    /// </summary>
	[SerializeField]
	private List<Camera> cameraList = new List< Camera >();

	
    /// <summary>
    /// タップを取った時。
    /// </summary>
    public event InputEventHandler OnTap;

    /// <summary>
    /// ダブルタップ有効
    /// </summary>
    public event InputEventHandler OnDoubleClick;

    /// <summary>
    /// フリックを取った時。
    /// </summary>
    public event InputEventHandler OnFlick;
	
    /// <summary>
    /// ドラッグを取った時。
    /// </summary>
    public event InputEventHandler OnDrag;

    /// <summary>
    /// ピンチインを取った時。
    /// </summary>
    public event InputEventHandler OnPinchIn;

    /// <summary>
    /// ピンチアウトを取った時。
    /// </summary>
    public event InputEventHandler OnPinchOut;

    /// <summary>
    /// Gets an instance of the Inpt Device Manager.
    /// </summary>
    /// <returns>The instance.</returns>
    public static InputProxy GetInstance()
    {
		return iproxy;
    }

    static bool debugDisp = true;
	
	void Awake()
	{
		iproxy = this;
        if (this.inputObj == null)
        {
            try
            {
				// Only editor, web player, iPhone and Android get an input object; anywhere else
				// inputObj stays null, Init throws, the catch logs it, and Update then does
				// nothing.
				switch(Application.platform)
				{
				case RuntimePlatform.OSXEditor:
				case RuntimePlatform.OSXWebPlayer:
				case RuntimePlatform.WindowsWebPlayer:
				case RuntimePlatform.WindowsEditor:
					debugDisp = true;
					inputObj = new Solleren.TSS.Input.InputMouse();
					break;
				case RuntimePlatform.IPhonePlayer:
				case RuntimePlatform.Android:
					inputObj = new Solleren.TSS.Input.InputTouch();
					break;
				}
						
						inputObj.Init();
						inputObj.SetParameter(parameter);
            }
            catch
            {
                Debug.Log("InputProxy::Awake():illegal allocate error");
            }
        }

		// 空だったら、デフォルトでmainをいれとく
		if (cameraList.Count <= 0) {
			cameraList.Add (Camera.main);
		}
	}

    // Update is called once per frame
    void Update()
    {
	    // While the pointer is outside the view or an NGUI view is open, nothing updates, so touch
	    // state freezes and no events fire.
	    if (_isOutsideViewPort == false && NGUIRoot.Instance.IsNGUIViewOpen == false)
	    {
            if (inputObj != null)
            {
                // The order is required: update raw state, decide gestures, then raycast using the
                // state just set.
                inputObj.Update();
                inputObj.Action();

                // レイキャスト
                inputObj.HitCheck(cameraList);
                inputObj.DragObjectCheck(cameraList);
                inputObj.DropObjectCheck(cameraList);
                
                // One event object is built per frame and given to every handler that fires in
                // that frame.
                Solleren.TSS.Input.InputEvent ie = new Solleren.TSS.Input.InputEvent(GetPos(0),
                    GetPosFirst(0),
                    GetPosDelta(0),
                    GetMoveVec(0),
                    GetDist(0),
                    GetHitTarget(0),
                    GetDragTargets(0),
                    GetDropTargets(0));
                
                // Each check is separate; since State holds a single value, at most one of these
                // fires per frame.
                if (IsTap()) {
                    if (OnTap != null) OnTap(ie);
                }
                
                if (IsDoubleTap()) {
                    if (OnDoubleClick != null) OnDoubleClick(ie);
                }
                
                if (IsDrag()) {
                    if (OnDrag != null) OnDrag(ie);
                }

                if (IsFlick()) {
                    if (OnFlick != null) OnFlick(ie);
                }
                
                if(IsPinchIn()) {
                    if (OnPinchIn != null) OnPinchIn(ie);
                }
                
                if(IsPinchOut()) {
                    if (OnPinchOut != null) OnPinchOut(ie);
                }
            }
	    }
    }

    /// <summary>
    /// Returns the phase.
    /// </summary>
    /// <returns>The phase.</returns>
    /// <param name="no">number.</param>
    public TouchPhase GetPhase(int no)
    {
        return this.inputObj.GetPhase(no);
    }
    /// <summary>
    /// Gets the state.
    /// </summary>
    /// <returns>The state.</returns>
    /// <param name="no">number.</param>
    public TouchState GetState(int no)
    {
        return this.inputObj.GetState(no);
    }
    /// <summary>
    /// Gets the pos.
    /// </summary>
    /// <returns>The pos.</returns>
    /// <param name="no">number</param>
    public Vector3 GetPos(int no)
    {
        return this.inputObj.GetPos(no);
    }
   /// <summary>
    /// Gets the pos first.
    /// </summary>
    /// <returns>The pos first.</returns>
    /// <param name="no">number.</param>
    public Vector3 GetPosFirst(int no)
    {
        return this.inputObj.GetPosFirst(no);
    }
	
	/// <summary>
    /// Gets the position delta.
    /// </summary>
    /// <returns>The position delta.</returns>
    /// <param name="no">number.</param>
	public Vector3 GetPosDelta(int no)
    {
        return this.inputObj.GetPosDelta(no);
    }
	
	/// <summary>
    /// Gets the position delta.
    /// </summary>
    /// <returns>The position delta.</returns>
    /// <param name="no">number.</param>
	public Vector3 GetLastUpdatePosDelta(int no)
    {
        return this.inputObj.GetLastUpdatePosDelta(no);
    }

	/// <summary>
    /// GetLastUpdatePosInterval.
    /// </summary>
    /// <returns>The position delta.</returns>
    /// <param name="no">number.</param>
	public float GetLastUpdatePosInterval(int no)
    {
        return this.inputObj.GetLastUpdatePosInterval(no);
    }
	
	
	/// <summary>
    /// Gets the move vec.
    /// </summary>
    /// <returns>The move vec.</returns>
    /// <param name="no">number.</param>
    public Vector3 GetMoveVec(int no)
    {
		return this.inputObj.GetMoveVec( no );
    }

    /// <summary>
    /// Gets the dist.
    /// </summary>
    /// <returns>The dist.</returns>
    /// <param name="no">number.</param>
    public float GetDist(int no)
    {
        return this.inputObj.GetDist(no);
    }

    /// <summary>
    /// Gets the touch on.
    /// </summary>
    /// <returns>The touch on.</returns>
    /// <param name="no">number.</param>
    public float GetTouchOn(int no)
    {
        return this.inputObj.GetOn(no);
    }
    /// <summary>
    /// Gets the touch off.
    /// </summary>
    /// <returns>The touch off.</returns>
    /// <param name="no">number.</param>
    public float GetTouchOff(int no)
    {
        return this.inputObj.GetOff(no);
    }

    /// <summary>
    /// Gets the hit target object.
    /// </summary>
    /// <returns>The hit target object.</returns>
    /// <param name="no">number.</param>
    public GameObject GetHitTarget(int no)
    {
        return this.inputObj.GetHitTarget(no);
    }

    /// <summary>
    /// Gets the drag targets object list.
    /// </summary>
    /// <returns>The drag targets object list.</returns>
    /// <param name="no">number.</param>
    public List< GameObject > GetDragTargets(int no)
    {
        return this.inputObj.GetDragTargets(no);
    }

    /// <summary>
    /// Gets the drop targets object.
    /// </summary>
    /// <returns>The drop targets object.</returns>
    /// <param name="no">number.</param>
    public List< GameObject > GetDropTargets(int no)
    {
        return this.inputObj.GetDropTargets(no);
    }

    /// <summary>
    /// Is Tap.
    /// </summary>
    public bool IsTap()
    {
        // Always reads touch 0, whatever the number of touches.
        return this.inputObj.IsTap(0);
    }

    /// <summary>
    /// Is Double Tap.
    /// </summary>
    public bool IsDoubleTap()
    {
        return this.inputObj.IsDoubleTap(0);
    }
    /// <summary>
    /// Is Drag.
    /// </summary>
    public bool IsDrag()
    {
        return this.inputObj.IsDrag(0);
    }

    /// <summary>
    /// Is flick.
    /// </summary>
    public bool IsFlick()
    {
        return this.inputObj.IsFlick(0);
    }  
	
    /// <summary>
    /// Is pinch in.
    /// </summary>
    public bool IsPinchIn()
    {
        return this.inputObj.IsPinchIn(0);
    }

    /// <summary>
    /// Is pinch out.
    /// </summary>
    public bool IsPinchOut()
    {
        return this.inputObj.IsPinchOut(0);
    }
    /// <summary>
    /// 旧showTouchDebug
    /// </summary>
    public void DebugDisp(bool sw)
    {
        debugDisp = sw;
    }
    /// <summary>
    /// 旧IsShowTouchDebug
    /// </summary>
    public bool GetDebugDisp()
    {
        return debugDisp;
    }
	

	/// <summary>
	/// Write-only; set from outside to pause input handling while the pointer is off the game view.
	/// </summary>
	public bool IsOutsideViewPort
	{
		set
		{
			_isOutsideViewPort = value;
		}
	}
}
