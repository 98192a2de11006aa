/*
 * Extends UIDraggableCamera by forwarding Start and Update to the base through
 * Utility.SendMessageToComponent. Each frame it compares the local position with the last stored
 * one and, if they differ, raises Moved with the delta and then PositionUpdated.
 */
using System;
using UnityEngine;

/// <summary>
/// ドラッグで移動するカメラ
/// </summary>
class CommonDraggableCamera : UIDraggableCamera
{
	//カメラの移動量を通知するイベント
	public event Action<Vector3> Moved;

	//カメラの現在位置が更新された場合に通知するイベント
	public event Action PositionUpdated;

	/// <summary>
	/// 基底クラスを取得
	/// </summary>
	UIDraggableCamera Base { get { return this; } }

	Vector3 prevLocalPos;

	void Start()
	{
		Utility.SendMessageToComponent<UIDraggableCamera>(this.Base, "Start", new object[0]);
		Restart();
	}

	/// <summary>
	/// カメラの開始地点を変更
	/// </summary>
	public void Restart()
	{
		// Resets the baseline, so a position change made before this call is not reported by
		// Moved.
		this.prevLocalPos = transform.localPosition;
	}

	void Update()
	{
		Utility.SendMessageToComponent<UIDraggableCamera>(this.Base, "Update", new object[0]);

		var delta = transform.localPosition - prevLocalPos;
		if (delta == Vector3.zero)
		{
			//移動していない場合は位置に変化がないので何もしない
			return;
		}

		//カメラをドラッグして移動した量を通知する
		if (Moved != null)
		{
			Moved(delta);
		}

		if (PositionUpdated != null)
		{
			PositionUpdated();
		}

		this.prevLocalPos = transform.localPosition;
	}
}
