/*
 * Runs one item of a drag-to-reorder list as a state machine that advances once per frame, and
 * only while EnabledDrag is true. Button input starts a drag once the pointer moves past
 * dragThreshold and ends it on release. While the drag lasts, trigger callbacks record in
 * latestCollider which other item this one overlaps. Each Update first copies nextStep into step
 * and picks the following state; the data, render and animation passes then act on step, often
 * checking nextStep to run work that belongs only to a transition. On release the dragged item
 * swaps TargetPos with the item it hovers, glides to its new slot and reports both indices through
 * onDragFinish.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using EZGUI;


public class OrderChangeItemView : MonoBehaviour {
	public int Index { get; set; }
	[SerializeField]
	protected UISlicedSprite background;
	[SerializeField]
	protected List<GameObject> transparentObjects = new List<GameObject>();
	
	[SerializeField]
	protected int frameCounter = 0;
	
	/// <summary>
	/// The other item's collider that this one overlaps while being dragged; set by the trigger
	/// callbacks, used for the swap and the finish report, and cleared in NONE.
	/// </summary>
	protected Collider latestCollider;
	/// <summary>
	/// True from a DRAG input that passes the threshold until the next release-type input; drives
	/// the IDLE to DRAGING and DRAGING to SNAPPING transitions.
	/// </summary>
	protected bool isDraging = false;

	public bool EnabledDrag { get; set; }
	private Func<bool> getDragState;

	[SerializeField]
	protected int dragThreshold = 6;
	[SerializeField]
	protected int moveEndThreshold = 10;
	/// <summary>
	/// Glide speed in units per second is speed + acceleration * 0.5 * frameCounter, e.g. 256 + 128
	/// * 0.5 * 3 = 448 on the fourth snapping frame.
	/// </summary>
	[SerializeField]
	protected float speed = 256f;
	[SerializeField]
	protected float acceleration = 128f;

	protected Vector3 defaultColliderSize = Vector3.zero;
	/// <summary>
	/// Home slot position: taken from the current position at setup, swapped between two items on a
	/// drop, and the point SNAPPING moves toward.
	/// </summary>
	public Vector3 TargetPos { get; set; }

	private Action onDragStart;
	
	private Action<int?, int?> onDragFinish;
	
	protected POINTER_INFO currentPtr = new POINTER_INFO();
	private enum DRAG_STATE
	{
		NONE = -1, // 何の状態もない
		IDLE, // ドラッグ処理待機中
		WAITING, // ドラッグ開始待機中
		DRAGING, // ドラッグ中
		SNAPPING, // ドラッグ終了対象を変える操作中
		SNAP_END // listを並び替えるタイミング
	}
	private DRAG_STATE step = DRAG_STATE.NONE;
	/// <summary>
	/// Each Update copies nextStep into step, so a newly chosen state takes effect one frame later
	/// and the passes can see both the current state and the coming one.
	/// </summary>
	private DRAG_STATE nextStep = DRAG_STATE.NONE;
    private static readonly Color selectedColor = new Color( 0.5f, 0.5f, 0.5f );
    private static readonly Color normalColor = new Color( 1.0f, 1.0f, 1.0f );

    #region Unity Method

    /// <summary>
    /// Must run before EnabledDrag is set true, because the IDLE state calls getDragState. Resets
    /// the state machine to NONE, takes the current position as the home slot, routes button input
    /// to OnPressGameObject and keeps the collider size that SetColliderSize restores later.
    /// </summary>
    protected void SetOrderChangeParams(
		int index,
		Func<bool> getDragState,
		Action onDragStart,
		Action<int?, int?> onDragFinish)
	{
		this.getDragState = getDragState;
		this.onDragStart = onDragStart;
		this.onDragFinish = onDragFinish;
		
		Index = index;
		
		step = DRAG_STATE.NONE;
		nextStep = step;
		isDraging = false;
		
		TargetPos = this.transform.position;
		
		UIButton uib = Utility.GetComponent<UIButton>(this.gameObject);
		if (uib != null)
		{
			uib.SetInputDelegate(OnPressGameObject);
		}
		
		var bc = Utility.GetComponent<BoxCollider>(this.gameObject);
		if (bc != null)
		{
			defaultColliderSize = bc.size;
		}
	}

	private void Update()
	{
		if (EnabledDrag == true)
		{
			UpdateStep();
			UpdateData();
			UpdateRender();
			UpdateAnimation();
		}
	}

	private void UpdateStep()
	{
		step = nextStep;
		switch(step)
		{
		// NONE lasts one frame; UpdateData uses it to reset drag data before the item settles in
		// IDLE.
		case DRAG_STATE.NONE:
			nextStep = DRAG_STATE.IDLE;
			break;
		case DRAG_STATE.IDLE:
			if (getDragState() == true)
			{
				// 何かがドラッグされた
				if (isDraging == true)
				{
					// 自分がドラッグされた
					nextStep = DRAG_STATE.DRAGING;
				}
				else
				{
					nextStep = DRAG_STATE.WAITING;
				}
			}
			else
			{
				// 非ドラッグ状態
				nextStep = DRAG_STATE.IDLE;
			}
			break;
		case DRAG_STATE.DRAGING:
			// ドラッグ終了
			if (isDraging == false)
			{
				nextStep = DRAG_STATE.SNAPPING;
			}
			else
			{
				nextStep = DRAG_STATE.DRAGING;
			}
			break;
		case DRAG_STATE.WAITING:
			// 他のアイテムが動かされて待機した
			if (getDragState() == false)
			{
				// The dragged item's release sets SnappingFlag only on the item it was hovering,
				// so only that item glides; the others go back to NONE.
				if (SnappingFlag == true)
				{
					nextStep = DRAG_STATE.SNAPPING;
				}
				else
				{
					nextStep = DRAG_STATE.NONE;
				}
			}
			else
			{
				nextStep = DRAG_STATE.WAITING;
			}
			break;
		case DRAG_STATE.SNAPPING:
			// The magnitude reaches exactly 0 because UpdateData places the item on TargetPos when
			// it lands.
			if (SnapVector().magnitude == 0)
			{
				nextStep = DRAG_STATE.SNAP_END;
			}
			else
			{
				nextStep = DRAG_STATE.SNAPPING;
			}
			break;
		case DRAG_STATE.SNAP_END:
			nextStep = DRAG_STATE.NONE;
			break;
		default:
			break;
		}
	}

    public bool SnappingFlag {get; set;}


    private void UpdateData()
	{
		switch(step)
		{
		case DRAG_STATE.NONE:
			
			if (latestCollider != null)
			{
				latestCollider = null;
			}
			
			SetColliderSize(defaultColliderSize);
			isDraging = false;
			SnappingFlag = false;
			break;
		case DRAG_STATE.IDLE:
			if (nextStep == DRAG_STATE.DRAGING || nextStep == DRAG_STATE.WAITING)
			{
				SetColliderSize(defaultColliderSize);
			}
			
			break;
		case DRAG_STATE.DRAGING:
			if (nextStep == DRAG_STATE.DRAGING)
			{
				// 継続してドラッグされている
				var p = Camera.main.ScreenToWorldPoint(currentPtr.devicePos);
				// Follows the pointer in x and y, and keeps z 3 units below the slot's z so the
				// dragged item sits at a different depth from its slot.
				this.gameObject.transform.position = new Vector3(p.x, p.y, TargetPos.z - 3.0f); // Zもセットする
			}
			if (nextStep == DRAG_STATE.SNAPPING)
			{
				// ドラッグが外された
				if (latestCollider != null)
				{
					// The swap happens on the frame the drag ends, before this item starts
					// gliding, so its SNAPPING pass already reads the new TargetPos.
					SwitchBasePos(this, latestCollider.gameObject.GetComponent<OrderChangeItemView>());
				}
			}
			break;
		case DRAG_STATE.WAITING:
			break;
		case DRAG_STATE.SNAPPING:
			var snapVector = SnapVector();
			// Moves along the unit direction toward TargetPos at the current speed, scaled by
			// Time.deltaTime.
			this.transform.position += (speed + (acceleration * 0.5f * frameCounter)) * Vector3.Normalize(snapVector) * Time.deltaTime;
			++frameCounter;
			
			// Lands if the item was already within moveEndThreshold or if this step did not bring
			// it closer, which catches overshooting on a fast glide; landing also resets the
			// speed-up.
			if (snapVector.magnitude < (float)moveEndThreshold || SnapVector().magnitude >= snapVector.magnitude)
			{
				this.transform.position = TargetPos;
				
				frameCounter = 0;
			}
			break;
		case DRAG_STATE.SNAP_END:
			if (latestCollider != null)
			{
				// Only an item that recorded a hover while it was itself being dragged reports
				// here, passing its own Index and the hovered item's Index.
				onDragFinish(Index, latestCollider.GetComponent<OrderChangeItemView>().Index);
			}
			break;
		default:
			break;
		}
	}

	private void UpdateRender()
	{
		switch(step)
		{
		case DRAG_STATE.NONE:
			SetBackgroundColor(normalColor);
			SetTransparent(1.0f);
			break;
		case DRAG_STATE.IDLE:
			if (nextStep == DRAG_STATE.DRAGING)
			{
				// The dragged item turns half transparent; NONE restores full opacity after the
				// move.
				SetTransparent((1.0f * 0.5f));
			}
			break;
		case DRAG_STATE.DRAGING:
			break;
		case DRAG_STATE.WAITING:
			if (nextStep == DRAG_STATE.SNAPPING)
			{
				// Clears the hover highlight left by OnTriggerStay and dims the hovered item while
				// it glides.
				SetBackgroundColor(normalColor);
				SetTransparent(( 1.0f * 0.5f ) );
			}
			break;
		case DRAG_STATE.SNAPPING:
			break;
		case DRAG_STATE.SNAP_END:
			break;
		default:
			break;
		}
	}
	
	private void UpdateAnimation()
	{
		switch(step)
		{
		case DRAG_STATE.NONE:
			break;
		case DRAG_STATE.IDLE:
			// Plays the scale pulse as the item starts being dragged; SNAP_END plays it again when
			// the item lands.
			if (nextStep == DRAG_STATE.DRAGING)
			{
				// アニメーション
				StopCoroutine("SelectDeckAnimation");
				StartCoroutine(SelectDeckAnimation());
			}
			break;
		case DRAG_STATE.WAITING:
			break;
		case DRAG_STATE.DRAGING:
			break;
		case DRAG_STATE.SNAPPING:
			break;
		case DRAG_STATE.SNAP_END:
			StopCoroutine("SelectDeckAnimation");
			StartCoroutine(SelectDeckAnimation());
			break;
		default:
			break;
		}
	}

	private void OnPressGameObject(ref POINTER_INFO ptr)
	{
		// Keeps the latest pointer so the DRAGING state can follow devicePos.
		currentPtr = ptr;
		switch (ptr.evt)
		{
		case POINTER_INFO.INPUT_EVENT.NO_CHANGE:
			break;
		case POINTER_INFO.INPUT_EVENT.RELEASE:
		case POINTER_INFO.INPUT_EVENT.TAP:
		case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
		case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
			// タッチアップ
			onDragFinish(null, null);
			isDraging = false;
			if (latestCollider != null)
			{
				// Flags both this item and its hover target for snapping, which lets the target
				// leave WAITING through SNAPPING instead of NONE.
				latestCollider.gameObject.GetComponent<OrderChangeItemView>().SnappingFlag = true;
				SnappingFlag = true;
			}
			break;
		case POINTER_INFO.INPUT_EVENT.DRAG:
			// ドラッグ開始
			if ( !getDragState() )
			{
				var vector = ptr.origPos - ptr.devicePos;
				// A drag starts when the pointer moves past dragThreshold on either axis, e.g.
				// going from (100,100) to (104,107) gives a y offset of 7, which exceeds 6.
				if(Mathf.Abs(vector.x) > dragThreshold || Mathf.Abs(vector.y) > dragThreshold) // マウスの移動が閾値を超えた場合
				{
					onDragStart();
					isDraging = true;
				}
			}
			break;
		}
		
	}
	
	
	public void OnTriggerEnter(Collider hitObject)
	{
		// ドラッグ中の判定
		if (isDraging == true)
		{
			var item = hitObject.GetComponent<OrderChangeItemView>();
			if (item != null)
			{
				// The most recently entered item becomes the target and pulses.
				latestCollider = hitObject;
				
				// アニメーション
				item.StopCoroutine("SelectDeckAnimation");
				item.StartCoroutine(item.SelectDeckAnimation());
			}
		}
	}
	public void OnTriggerStay(Collider hitObject)
	{
		// ドラッグ中の判定
		if (isDraging == true)
		{
			var item = hitObject.GetComponent<OrderChangeItemView>();
			if (item != null)
			{
				// Falls back to the first overlapped item when an exit has cleared the target,
				// then highlights the target on every stay callback.
				if(latestCollider == null)
				{
					latestCollider = hitObject;
				}
				OrderChangeItemView oci = latestCollider.GetComponent<OrderChangeItemView>();
				if(oci != null)
				{
					oci.SetBackgroundColor(selectedColor);
				}
			}
		}
	}
	public void OnTriggerExit(Collider hitObject)
	{
		// ドラッグ中の判定
		if (isDraging == true)
		{
			var item = hitObject.GetComponent<OrderChangeItemView>();
			if (item != null)
			{
				item.SetBackgroundColor(normalColor);
				// Clears the target whichever item was exited; OnTriggerStay then picks up any
				// overlap that remains.
				latestCollider = null;
			}
		}
	}

	#endregion


	private void SwitchBasePos(OrderChangeItemView a, OrderChangeItemView b)
	{
		var lastPos = a.TargetPos;
		a.TargetPos = b.TargetPos;
		b.TargetPos = lastPos;
	}
	
	
	private Vector3 SnapVector()
	{
		var target = TargetPos;
		// Only x and y count, so the z offset applied while dragging never stops an item from
		// landing.
		return new Vector3(target.x - this.transform.position.x, TargetPos.y - this.transform.position.y, 0);
	}
	
	// alphaだけ変更するのに使ってシノコレ。
	// spriteだけなく、spritetextや、子要素gameObjectにアタッチされたspriteも処理する。
	public void SetTransparent(float alpha)
	{
		// Keeps each object's RGB and replaces only its alpha; objects with neither SpriteRoot nor
		// SpriteText are skipped.
		for(int i = 0; i < transparentObjects.Count; ++i)
		{
			var item = transparentObjects[i].GetComponent<SpriteRoot>();
			if (item != null)
			{
				item.SetColor(new Color(item.color.r, item.color.g, item.color.b, alpha));
			}
			else
			{
				var item2 = transparentObjects[i].GetComponent<SpriteText>();
				if(item2 != null)
				{
					item2.SetColor(new Color(item2.color.r, item2.color.g, item2.color.b, alpha));
				}
			}
		}
	}

	private void SetColliderSize(Vector3 newSize)
	{
		var bc = this.gameObject.GetComponent<BoxCollider>();
		// Writes the size only when it differs.
		if (bc.size != newSize)
		{
			bc.size = newSize;
		}
	}
	
	private float animationFrameCount
    {
            get; set;
	}

	/// <summary>
	/// Scales by 1 + 0.1 * sin(pi * t) as t steps by 0.2, e.g. t = 0.4 gives about 1.095, then
	/// resets the counter and restores a scale of one; the counter is a shared property, so runs
	/// that overlap advance it together.
	/// </summary>
	public IEnumerator SelectDeckAnimation()
	{
		while(animationFrameCount < 1)
		{
			var scale = 1 + (float)Math.Sin(Math.PI * animationFrameCount) * 0.1f;
			
			this.gameObject.transform.localScale = new Vector3(scale, scale, 1);
			animationFrameCount += 0.2f;
			
			yield return new WaitForSeconds(Time.deltaTime);
		}
		
		animationFrameCount = 0f;
		this.gameObject.transform.localScale = Vector3.one;
	}
	
	public void SetBackgroundColor(Color color)
	{
		background.SetColor(color);
	}
}
