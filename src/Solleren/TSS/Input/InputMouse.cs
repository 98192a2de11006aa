/*
 * Treats mouse button 0 as a single touch for InputWrapper. Update advances the On/Off timers, the
 * position delta and a TouchPhase state machine. Action then turns phase and timing into a State
 * of Tap, DoubleTap, Drag or Flick. HitCheck, DragObjectCheck and DropObjectCheck cast rays from
 * the current position. Init must run first to allocate touchArray. Update must run before Action
 * each frame, because Action reads oldOff and IsCheckFlick, which Update sets.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Solleren.TSS.Input
{
	class InputMouse : InputWrapper {
	
		const int EFFECTIVE_TOUCH_NUM = 1;
		/// <summary>
		/// This is Off as it stood before this frame. Once the button is held, Update zeroes Off,
		/// so Action uses this value to see how long the button was up before the new press.
		/// </summary>
		private float oldOff;
		/// <summary>
		/// Update sets this when a Drag is released. Action reads it once and then clears it.
		/// </summary>
		private bool IsCheckFlick = false;

		public override void Init()
		{
			touchArray = new InputObject[EFFECTIVE_TOUCH_NUM];
			for(int i = 0 ; i < EFFECTIVE_TOUCH_NUM ; i++ ) {
		    	touchArray[i] = new InputObject( i );
			}
		}

		public override void Update()
		{
			int i = 0;	// マウスは指一本
			oldOff = touchArray[i].Off;
		    if (UnityEngine.Input.GetMouseButton(i)) {
			    touchArray[i].On += Time.deltaTime;
				touchArray[i].Off = 0.0f;
				// This is the previous Pos minus the mouse position. Example: Pos (100,100) with
				// the mouse at (110,100) gives (-10,0).
				touchArray[i].PosDelta = new Vector3( touchArray[i].Pos.x - UnityEngine.Input.mousePosition.x,
				                                      touchArray[i].Pos.y - UnityEngine.Input.mousePosition.y,
				                                      0.0f );

				// Movement within PressThreshold is ignored and Pos stays put. Example: with a
				// threshold of 5, a delta of (3,4) has squared length 25 <= 25, so it counts as
				// still.
				if (touchArray[i].PosDelta.sqrMagnitude <= Parameter.PressThreshold * Parameter.PressThreshold)
				{
					touchArray[i].PosDelta = Vector3.zero;
					touchArray[i].LastUpdatePosInterval += Time.deltaTime;
				}
				else
				{
					touchArray[i].Pos = UnityEngine.Input.mousePosition;
					touchArray[i].LastUpdatePosDelta = touchArray[i].PosDelta;
					touchArray[i].LastUpdatePosInterval = 0.0f;
				}


				// Touchのフェイズを更新
				switch( touchArray[i].Phase ) {
				case TouchPhase.Began:
					// タッチ開始の次は指が動いていない状態にする
					touchArray[i].Phase = TouchPhase.Stationary;
					break;
				case TouchPhase.Moved:
					// 移動量が0の時に指が動いていない判定 
					if (touchArray[i].PosDelta.sqrMagnitude < 0.01f) {
						touchArray[i].Phase = TouchPhase.Stationary;
					}
					break;
				case TouchPhase.Stationary:
					// 移動量が0でないときに移動中にする
					if (touchArray[i].PosDelta.sqrMagnitude > 0.01f) {
						touchArray[i].Phase = TouchPhase.Moved;
					}
					break;
				case TouchPhase.Ended:
				case TouchPhase.Canceled:
					// The constructor starts Phase at Ended, so the first click enters here.
					// PosFirst is reset on each new press.
					if(UnityEngine.Input.GetMouseButtonDown(0)) {	
						touchArray[i].State = TouchState.Press;
						touchArray[i].PosFirst = touchArray[i].Pos;	// ここをInitさせないと、時々pressedになるお
						touchArray[i].Phase = TouchPhase.Began;
					}
					break;
				}
		    }
			else
			{
				// 今まで触っていたら、指を離す
				if (touchArray[i].Phase != TouchPhase.Canceled && touchArray[i].Phase != TouchPhase.Ended) {
					// Release takes two frames. The first goes to Canceled, turning Drag into Drop
					// or Press into PressOut. The next goes to Ended and resets On. CheckTap runs
					// on the Canceled frame, while On still holds the press time.
					touchArray[i].Phase = TouchPhase.Canceled;

					if (touchArray[i].State == TouchState.Drag) {
						touchArray[i].State = TouchState.Drop;
						IsCheckFlick = true;
					} else if (touchArray[i].State == TouchState.Press) {
						touchArray[i].State = TouchState.PressOut;
						IsCheckFlick = false;
					}
				} else if (touchArray[i].Phase == TouchPhase.Canceled) {
					touchArray[i].Phase = TouchPhase.Ended;
					touchArray[i].On = 0.0f;
					touchArray[i].PosDelta = new Vector3( 0.0f, 0.0f, 0.0f );
				}

				if (touchArray[i].Phase == TouchPhase.Ended) {
					// 離してる
					touchArray[i].Off += Time.deltaTime;
				}
			}
		}

		public override void Action()
		{
			int i = 0;

			// 前回離してから時間が経っていたらダブルタップを無効にする
			if (touchArray[i].Phase == TouchPhase.Began) {
				// This reads oldOff because Off was zeroed by this press.
				if (touchArray[i].DoubleTapFlg && oldOff >= Parameter.DoubleTapInterval) {
					touchArray[i].DoubleTapFlg = false;
				}
			}

			// 離してる
			if (touchArray[i].Phase == TouchPhase.Ended) {
				touchArray[i].State = TouchState.Nil;

				if (touchArray[i].Off >= Parameter.DoubleTapInterval) {
					touchArray[i].DoubleTapFlg = false;
				}
			}
			// CheckTap runs before the flick check and clears IsCheckFlick, so a release that
			// counts as a tap is not also treated as a flick.
			CheckTap(i);
			CheckDrag(i);
			if (IsCheckFlick)
			{
				IsCheckFlick = false;
				CheckFlick(i);
			}
		}

		private void CheckFlick(int no)
		{
			Vector3 euc_dist = (touchArray[no].Pos - touchArray[no].PosFirst);

			// Example: with FlickDistance 50 and FlickTimeInterval 0.3, a 40-unit release after
			// 0.2 s sets Flick.
			if (euc_dist.magnitude <= Parameter.FlickDistance && touchArray[no].On <= Parameter.FlickTimeInterval) {
				touchArray[no].SetFlick(euc_dist.magnitude, euc_dist);
			}
		}		

		private void CheckTap(int no)
		{
			if (touchArray [no].Phase == TouchPhase.Canceled) {
				float dist = Vector3.Distance (touchArray [no].Pos, touchArray [no].PosFirst);
				if (dist < Parameter.TapDistance && touchArray [no].On <= Parameter.TapInterval) {
					IsCheckFlick = false;
					if (touchArray [no].DoubleTapFlg) {
						// A double tap needs the flag left by an earlier tap and must land within
						// DoubleTapDistance of that tap's position.
						if((touchArray[no].TapPosition - touchArray[no].Pos).sqrMagnitude <= Parameter.DoubleTapDistance * Parameter.DoubleTapDistance) {
							touchArray [no].SetDoubleTap ();
							touchArray [no].TapPosition = Vector3.zero;
							return;
						}
					}

					touchArray[no].SetTap();
					touchArray[no].TapPosition = touchArray[no].Pos;
				}
			}
		}

		private void CheckDrag(int no)
		{
			if (touchArray[no].State == TouchState.Press) {
				float dist = Vector3.Distance (touchArray [no].Pos, touchArray [no].PosFirst);

				// Pos only moves past PressThreshold, so that threshold decides when Drag starts.
				if (dist != 0.0f) {
					touchArray [no].SetDrag (dist);
				}
			}
		}

		// 画面がタッチされたらレイを飛ばしてオブジェクトを探す
		public override void HitCheck(List< Camera > cameras)
		{
			int touchNo = 0;
			
			touchArray[touchNo].HitTarget = null;        
			if (touchArray[touchNo].State != TouchState.Nil) {
				RaycastHit hit;
				// Cameras are tried in list order, and the first hit wins.
				for(int i = 0;i < cameras.Count;i++)
				{
					Ray ray = cameras[i].ScreenPointToRay(touchArray[touchNo].Pos);
					
					//ヒットしたなら格納する
					if (Physics.Raycast (ray, out hit)) {
						touchArray[touchNo].HitTarget = hit.transform.gameObject;
						return;
					}
				}
			}

		}
		
		public override void DragObjectCheck(List< Camera > cameras)
		{
			int touchNo = 0;
			touchArray[touchNo].DragTargets.Clear();
			if (touchArray[touchNo].State == TouchState.Drag) {
				// Hits from every camera are added. RaycastAll returns them in no set order, and
				// overlapping cameras can add the same object more than once.
				for(int i = 0;i < cameras.Count;i++)
				{
					Ray ray = cameras[i].ScreenPointToRay(touchArray[touchNo].Pos);
					RaycastHit[] hits = Physics.RaycastAll(ray);
					foreach(RaycastHit hit in hits ) {
						touchArray[touchNo].DragTargets.Add(hit.transform.gameObject);
					}
				}
			}
		}
		
		public override void DropObjectCheck(List< Camera > cameras)
		{
			int touchNo = 0;
			touchArray[touchNo].DropTargets.Clear();
			// Drop lasts only for the release frame, and only if CheckTap did not replace it with
			// Tap.
			if (touchArray[touchNo].State == TouchState.Drop) {
				for(int i = 0;i < cameras.Count;i++)
				{
					Ray ray = cameras[i].ScreenPointToRay(touchArray[touchNo].Pos);
					RaycastHit[] hits = Physics.RaycastAll(ray);
					foreach(RaycastHit hit in hits ) {
						touchArray[touchNo].DropTargets.Add(hit.transform.gameObject);
					}
				}
			}
		}

    }
}
