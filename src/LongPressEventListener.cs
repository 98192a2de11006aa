/*
 * Detects a long press from press, drag and per-frame time updates that a caller feeds in. A press
 * starts a timer, and once the timer reaches triggerTime the SetEvent callback runs once.
 * Releasing, or dragging past dragThreshold measured in screen heights, cancels it. The class has
 * no Unity lifecycle, so the caller drives every method.
 */
using System;
using UnityEngine;

/// <summary>
/// 長押しイベントリスナー(Native用)
/// </summary>
public class LongPressEventListener {

	/// <summary>
	/// isActive holds from press until release or completion. hasDragged stops Update until the
	/// next press resets it.
	/// </summary>
	private bool isActive;
	private bool hasDragged;

	private Vector2 totalMovement;

	//================================================================================
	// Variables
	//================================================================================
	private float dragThreshold = 0.015f;

    private float deltaTimer;
    private float triggerTime = 1.2f;

    private Action longPressCompletedDelegate;


	//================================================================================
	// Functions
	//================================================================================

	/// <summary>
	/// イベントを設定する
	/// </summary>
	public void SetEvent(Action onLongPressDelegate, float triggerTime){
		this.longPressCompletedDelegate = onLongPressDelegate;
		this.triggerTime = triggerTime;
	}

	/// <summary>
	/// 更新
	/// </summary>
	/// <param name="deltaTime">前のフレームから経過した時間</param>
	public void Update(float deltaTime){

		if (!isActive || hasDragged) {
			return;
		}

		// The check runs before time is added, so with triggerTime 1.2 and 0.5-second frames the
		// timer reads 0.5, 1.0 and 1.5, and the fourth Update fires.
		if (deltaTimer >= triggerTime) {
			CompleteLongPress ();
			return;
		}

		deltaTimer += deltaTime;
	}

	/// <summary>
	/// プレス時（座標操作用）
	/// </summary>
	/// <param name="isDown">指が離された場合はfalse</param>
	public void OnPress(bool isDown){

		if (isDown) {
			StartLongPress();
			return;
		}

		EndLongPress ();

	}


	/// <summary>
	/// ドラッグ時（座標操作用）
	/// </summary>
	/// <param name="delta">Delta.</param>
	public void OnDrag(Vector2 delta)
	{
		if (hasDragged) {
			return;
		}
		var convertedDelta = ConvertToVerticalBasedScreenRate (delta);
		totalMovement +=  convertedDelta;

		if (dragThreshold <= totalMovement.magnitude) {
			hasDragged = true;
		}
	}


	/// <summary>
	/// ドラッグ時のデルタ座標を垂直優先かつ、スクリーン座標率に変換
	/// </summary>
	/// <returns>The to vertical based screen rate.</returns>
	/// <param name="screenPos">Screen position.</param>
	private Vector2 ConvertToVerticalBasedScreenRate(Vector2 screenPos )
	{
		// 垂直比率を算出
		screenPos.y = screenPos.y / Camera.main.pixelHeight;

		// 垂直比率を元に水平比率を換算
		screenPos.x = screenPos.x / Camera.main.pixelWidth;
		// Dividing by width and then multiplying by aspect equals dividing by height, so both axes
		// are in screen heights. On a 1080-pixel screen, 0.015 is about 16 pixels of net movement.
		screenPos.x = screenPos.x * Camera.main.aspect;
		return screenPos;
	}


	/// <summary>
	/// 長押し開始
	/// </summary>
	private void StartLongPress()
	{
		isActive = true;
		hasDragged = false;
		totalMovement = new Vector2(0f, 0f);
		deltaTimer = 0f;
	}


	/// <summary>
	/// 長押し完了
	/// </summary>
	private void CompleteLongPress(){
        // The delegate is called without a null check, so SetEvent must be called before any press
        // completes.
        this.longPressCompletedDelegate ();
		isActive = false;
	}


	/// <summary>
	/// 長押し終了
	/// </summary>
	private void EndLongPress()
	{
		isActive = false;
		hasDragged = false;
	}
}
