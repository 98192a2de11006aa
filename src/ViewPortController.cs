/*
 * Fits every camera's viewport to the screen on Awake, treating the cameras named in
 * SidebarCameraNames differently from the rest. On Start, it adds a ViewPortCamera prefab when the
 * device aspect ratio differs from the view's, then sets the main camera's background color.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Constant;

public class ViewPortController : MonoBehaviour {

	private static readonly List<string> SidebarCameraNames = new List<string>() { "MainCamera", "GUICamera", EZGUIOverlayCamera.InstanceName };

	void Awake () 
	{
		// Camera.allCameras only returns enabled cameras, so cameras disabled at Awake are not
		// adjusted.
		foreach (var camera in Camera.allCameras) 
		{
			// サイドバー用も一緒に調整すると、背景色の関係でアスペクト比を調整できないので、除外。
			if (SidebarCameraNames.Contains (camera.name)) 
			{	
				CameraUtility.AdjustCameraRect(camera);
			}
			else 
			{
				CameraUtility.AdjustCameraRectIgnoreSidebars(camera);
			}
		}
	}

	void Start () {

		// The prefab is loaded from Resources and instantiated only when the two ratios differ.
		if (CameraUtility.DeviceRatio != CameraUtility.ViewRatio) 
		{	
			var cameras = Resources.Load("Common/Prefabs/ViewPortCamera");
			Instantiate(cameras);
		}

		// 背景色を指定
		Camera.main.backgroundColor = Constants.mainCameraBackgroundColor;
	}
}
