using System.Collections.Generic;
using UnityEngine;

namespace Solleren.TSS.Input
{
	/// <summary>
	/// Per-touch state shared by the input classes: position, timing, phase and the gesture found
	/// for the current frame.
	/// </summary>
	public class InputObject
	{
		// ドラッグ中のドラッグ対象オブジェクトリスト(GameObject)
		public List< GameObject > DragTargets;

		// ドロップターゲットのオブジェクトリスト(GameObject)
		public List< GameObject > DropTargets;
		
		public InputObject(int id)
		{
			DragTargets = new List<GameObject>();
			DropTargets = new List<GameObject>();
			
			Id = id;
			Pos = new Vector3(0.0f, 0.0f, 0.0f);
			PosFirst = new Vector3(0.0f, 0.0f, 0.0f);
			PosDelta = new Vector3(0.0f, 0.0f, 0.0f);
			LastUpdatePosDelta = new Vector3(0.0f, 0.0f, 0.0f);
			MoveVec = Pos;
			Dist = 0.0f;
			On = Off = 0.0f;
			State = TouchState.Nil; // 入力デバイス共通変数
			// Starting in Ended means the first press is taken as a new touch.
			Phase = TouchPhase.Ended; // iTouch共通
			DoubleTapFlg = false;
			HitTarget = null;
		}

		/// <summary>
		/// タッチID
		/// </summary>
		public int Id { get; set; }
		
		/// <summary>
		/// 現在のタッチ座標位置
		/// </summary>
		public Vector3 Pos { get; set; }
		
		/// <summary>
		/// タッチし始めた座標位置
		/// </summary>
		public Vector3 PosFirst { get; set; }
		
		/// <summary>
		/// 前回の座標位置と現在の指の座標位置の差分
		/// </summary>
		public Vector3 PosDelta { get; set; }

		/// <summary>
		/// 移動したベクトル
		/// </summary>
		public Vector3 MoveVec { get; set; }

		/// <summary>
		/// 移動した距離
		/// </summary>
		public float Dist { get; set; }

		/// <summary>
		/// タッチして触れている時間
		/// </summary>
		public float On { get; set; }
		
		/// <summary>
		/// タッチして離されている時間
		/// </summary>
		public float Off { get; set; }
		
		/// <summary>
		/// 入力デバイス共通のタッチの状態
		/// </summary>
		public TouchState State { get; set; }
		
		/// <summary>
		/// Touchのフェイズ
		/// </summary>
		public TouchPhase Phase { get; set; }
		
		/// <summary>
		/// ダブルタップのフラグ
		/// </summary>
		public bool DoubleTapFlg { get; set; }

		/// <summary>
		/// タップした座標
		/// </summary>
		public Vector3 TapPosition { get; set; } // タップの位置

		/// <summary>
		/// 触ったオブジェクト
		/// </summary>
		public GameObject HitTarget { get; set; }

		/// <summary>
		/// 最後の移動量
		/// </summary>
		public Vector3 LastUpdatePosDelta { get; set; }

		/// <summary>
		/// LastUpdatePosDeltaを持っていた時間
		/// </summary>
		public float LastUpdatePosInterval { get; set; }

		/// <summary>
		/// キーを離した瞬間
		/// </summary>
		public bool IsReleaseFrame { get; set; }

		/// <summary>
		/// Converts both screen points to world space at the main camera's depth distance and
		/// stores the unit direction from pe to pb; it needs Camera.main.
		/// </summary>
		public void CalcMoveVec(Vector3 pb, Vector3 pe)
		{
			Vector3 p = pb;
			p.z = Mathf.Abs(Camera.main.transform.position.z);
			Vector3 b = Camera.main.ScreenToWorldPoint(p);
			
			p = pe;
			p.z = Mathf.Abs(Camera.main.transform.position.z);
			Vector3 e = Camera.main.ScreenToWorldPoint(p);
			
			MoveVec = Vector3.Normalize(b - e);
		}

		/// <summary>
		/// タッチ状態をタップにセット
		/// </summary>
		public void SetTap()
		{
			State = TouchState.Tap;
			// Arms the double tap; Action clears this flag again once the release has lasted
			// DoubleTapInterval.
			DoubleTapFlg = true; // 次はダブルタップ
		}
		
		/// <summary>
		/// タッチ状態をダブルタップにセット
		/// </summary>
		public void SetDoubleTap()
		{
			State = TouchState.DoubleTap;
			DoubleTapFlg = false; // ３連タップはないだろう
		}
		
		/// <summary>
		/// タッチ状態をドラッグにセット
		/// </summary>
		/// <param name="dist">距離</param>
		public void SetDrag(float dist)
		{
			State = TouchState.Drag;
			DoubleTapFlg = false; // ドラッグ中は無効
			Dist = dist;
			// MoveVec points from the first touch to the current one, in world space.
			CalcMoveVec(Pos, PosFirst);
		}

		/// <summary>
		/// タッチの状態をフリックを設定
		/// </summary>
		/// <param name="dist">距離</param>
		/// <param name="direction">方向</param>
		public void SetFlick(float dist, Vector3 direction)
		{
			State = TouchState.Flick;
			Dist = dist;
			MoveVec = direction.normalized;
		}
		
		/// <summary>
		/// タッチ状態をピンチインにセット
		/// </summary>
		/// <param name="dist">距離</param>
		public void SetPinchIn(float dist, Vector3 pb, Vector3 pe)
		{
			State = TouchState.PinchIn;
			Dist = dist;
			CalcMoveVec(pb, pe);
		}
		
		/// <summary>
		/// タッチ状態をピンチアウトにセット
		/// </summary>
		/// <param name="dist">距離</param>
		public void SetPinchOut(float dist, Vector3 pb, Vector3 pe)
		{
			State = TouchState.PinchOut;
			Dist = dist;
			CalcMoveVec(pb, pe);
		}


	}
}
