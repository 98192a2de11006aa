/*
 * Shows a message in the shared conversation view with a fixed window size and no modal screen,
 * and runs the caller's callback once the view reports completion.
 */
using System;
using UnityEngine;

public class GoddessSpeechView : MonoBehaviour
{
	[SerializeField]
	private ConversationView conversationView;

	private Action _completeFunction;

	private void OnEnable()
	{
		// Removing before adding keeps exactly one subscription, however often this runs.
		this.conversationView.Completed -= this.Completed;
		this.conversationView.Completed += this.Completed;
		this.conversationView.WindowSize = new Vector2(452f, 96f);
		Utility.SetActiveRecursively(this.conversationView.gameObject, true);
		this.conversationView.Modal = false;
	}

	private void Completed()
	{
		if (this._completeFunction != null)
		{
			this._completeFunction();
			this.conversationView.Completed -= this.Completed;
		}
	}

	public void Call(string msg, Action completeFunc)
	{
		this._completeFunction = completeFunc;
		this.conversationView.Completed -= this.Completed;
		this.conversationView.Completed += this.Completed;
		this.conversationView.SetMessage(msg);
	}
}
