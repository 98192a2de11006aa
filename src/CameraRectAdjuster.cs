/*
 * On Awake, fits the attached camera's viewport rectangle through CameraUtility.AdjustCameraRect.
 */
using UnityEngine;

/// <summary>
/// 画面比率を調整する
/// </summary>
[RequireComponent(typeof(Camera))]
public class CameraRectAdjuster : MonoBehaviour {

	void Awake () {

		Camera camera = this.GetComponent<Camera>();

		CameraUtility.AdjustCameraRect(camera);
	}
}
