/*
 * Modal panel announcing the end of the war. Start hides it and sets up its button and effects.
 * Show closes the web view, plays the animations and stores a callback, and tapping OK hides the
 * panel and runs that callback once.
 */
using System;
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;

public class WarFinishPanel : MonoBehaviour {

	[SerializeField]
	private UIButton okButton;
	[SerializeField]
	private SimpleSprite frontEffect;
	[SerializeField]
	private SimpleSprite backEffect;

	private Action callback;

	// Use this for initialization
	void Start () {
		Utility.SetActiveRecursively(gameObject, false);
		okButton.Text = TermDefinition.Instance.WarResultConfirmation;
		okButton.SetInputDelegate(OnOkButton);
		// Only the alpha changes, so the back effect keeps its own colour at half opacity.
		backEffect.SetColor(
			new Color(backEffect.Color.r, backEffect.Color.g, backEffect.Color.b, 0.5f));
		foreach(AnimationState state in frontEffect.GetComponent<Animation>()){
			state.speed = 0.5f;
		}
	}

	public void Show(Action func)
	{
		GameModel.Current.WebViewController.Close();
		frontEffect.GetComponent<Animation>().Play();
		backEffect.GetComponent<Animation>().Play();
		Utility.SetActiveRecursively(gameObject, true);
		GetComponent<Animation>().Play();
		callback = func;
	}

	private void OnOkButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Utility.SetActiveRecursively(gameObject, false);
			if (callback != null)
			{
				callback();
			}
			callback = null;
		}
	}
}
