/*
 * Wraps LongPressEventListener as a component. It forwards NGUI's OnPress and OnDrag messages,
 * plus Update with Time.deltaTime, so a widget only needs this component and a SetEvent call.
 */
using System;
using UnityEngine;

/// <summary>
/// 長押しイベントリスナー(NGUI用)
/// </summary>
public class LongPressEventListenerForNGUI: MonoBehaviour {

	private LongPressEventListener longPressEventListener = new LongPressEventListener();

	//================================================================================
	// Functions
	//================================================================================

	/// <summary>
	/// イベントを設定する
	/// </summary>
	public void SetEvent(Action onLongPressDelegate, float triggerTime){
		this.longPressEventListener.SetEvent (onLongPressDelegate, triggerTime);
	}

	void Update(){
		// Runs every frame, and the listener ignores it unless a press is active.
		longPressEventListener.Update (Time.deltaTime);
	}

	/// <summary>
	/// プレス時（NGUI用）
	/// </summary>
	/// <param name="isDown">指が離された場合はfalse</param>
	void OnPress(bool isDown){
		longPressEventListener.OnPress (isDown);
	}

	/// <summary>
	/// ドラッグ時(NGUI用)
	/// </summary>
	/// <param name="delta">Delta.</param>
	void OnDrag(Vector2 delta)
	{
		longPressEventListener.OnDrag (delta);
	}

}
