/*
 * Shows a text banner over a background for one invocation, with an alternative look for assists.
 * It plays the object's own animation at a given speed and destroys the object when that animation
 * ends. SetPositionByIndex stacks banners upward by index and keeps each one horizontally within a
 * band around the main camera. The callback passed to StartAnimation is held until OnAnimationEnd
 * runs it once.
 */
using UnityEngine;
using EZGUI;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using System;

public class BattlePlaybackInvocationEffect : MonoBehaviour {
	[SerializeField]
	private SimpleSprite background;
	[SerializeField]
	private SpriteText label;
	private const float offsetWidth = -8f;
	private const float offsetY = 24f;
	private Action onAnimationEnd;
	
	private static readonly Rect backgroundRectForAssist = Rect.MinMaxRect(174, 811, 496, 759);
	private static readonly Color assistLabelColor = new Color(50f / 255f, 50f / 255f, 38f / 255f, 134f / 255f);
	
	private Material materialForText;

	/// <summary>
	/// While the animation is already playing, the call returns at once, so the earlier text and
	/// callback stay and the new ones are dropped. The label gets its own copy of the shared
	/// material, so the assist tint does not recolor other labels that share the original material.
	/// </summary>
	public void StartAnimation(string text, float speed, Action callback, bool isAssist){
		if(this.GetComponent<Animation>().isPlaying){
			return;
		}
		this.materialForText = new Material(this.label.gameObject.GetComponent<Renderer>().sharedMaterial);
		if (isAssist){
			this.background.SetUVsFromPixelCoords(backgroundRectForAssist);
			this.materialForText.SetColor("_TintColor", assistLabelColor);
		}
		this.label.gameObject.GetComponent<Renderer>().sharedMaterial = this.materialForText;
		this.GetComponent<Animation>().SetSpeedTo(speed);
		Utility.SetActive(this.gameObject, true);
		this.label.Text = text;
		this.onAnimationEnd = callback;
		this.GetComponent<Animation>().Play();
	}

	/// <summary>
	/// Worked numbers: index 2 gives a local y of 48. With the camera at x 0 and a background width
	/// of 100, half of (100 - 8) is 46, so x is clamped to the range -194 to 194. A banner at world
	/// x 300 therefore moves to 194.
	/// </summary>
	public void SetPositionByIndex(int index){
		var selfTransform = this.transform;
		selfTransform.localPosition = new Vector3(0, index * offsetY, 0);
		var camera = Camera.main;
		var cameraPosX = camera.transform.position.x;
		var intervalX = 240f;
		var maxX = cameraPosX + intervalX - ((this.background.width + offsetWidth) / 2f);
		var minX = cameraPosX - intervalX + ((this.background.width + offsetWidth) / 2f);
		var newPosX = Mathf.Clamp(selfTransform.position.x, minX, maxX);
		selfTransform.position = selfTransform.position.SetX(newPosX);
	}

	/// <summary>
	/// The stored callback runs only once and is cleared right after. The object is destroyed even
	/// when no callback was stored.
	/// </summary>
	private void OnAnimationEnd(){
		if(this.onAnimationEnd != null){
			this.onAnimationEnd();
			this.onAnimationEnd = null;
			Utility.SetActive(this.gameObject, false);
		}
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
