/*
 * On wide displays, parents this object under the GUI camera with it and its direct children on
 * the GUI layer; without that camera it uses the main camera's position and the Default layer,
 * unparented. It then sits 10 world units along z from that camera.
 */
using UnityEngine;

using Solleren.TSS.Models;

public class SideTexturePanel : MonoBehaviour {
	void Awake () {
		if(!GameModel.Current.isWideDisplay()){
			// Removes only this component; the game object stays.
			GameObject.Destroy(this);	
			return;
		}
		
		GameObject mainCameraObj = null;
		mainCameraObj = GameObject.Find("GUICamera");
		
		gameObject.layer = LayerMask.NameToLayer("GUI");
		
		foreach (Transform child in transform) {
			child.gameObject.layer = LayerMask.NameToLayer("GUI");
		}
		
		
		if(mainCameraObj == null){
			mainCameraObj = GameObject.Find("MainCamera");
		
			gameObject.layer = LayerMask.NameToLayer("Default");
		
			foreach (Transform child in transform) {
				child.gameObject.layer = LayerMask.NameToLayer("Default");
			}
		}else{
			transform.parent = mainCameraObj.transform;
		}
		
		if(mainCameraObj == null)
			return;
		
		{
			Vector3 point = mainCameraObj.transform.position;
			transform.position = new Vector3(point.x , point.y  , point.z + 10);
		}
		
	}
}
