/*
 * Runs the war map header. A polling coroutine asks the chat controller to check for new messages,
 * waits the war's polling interval and then clears its handle, so the next Update starts another
 * round. The update button restarts that poll at once and disables itself for five seconds. The
 * chat button opens the alliance chat web view with flags for war or strife mode.
 */
using System.Collections;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren;
using EZGUI;
using Solleren.IteratorTasks;
using System.Collections.Generic;

public class WarMapHeaderController : MonoBehaviour
{
	private const int refreshInterval = 5;

	[SerializeField]
	WarChatController chat;

	[SerializeField]
	UIButton chatButton;

	[SerializeField]
	UIButton updateButton;
		
	IEnumerator updateChatMessage;

	void Start ()
	{
		this.chatButton.SetInputDelegate(OnPressChat);
		this.updateButton.SetInputDelegate(OnPressUpdate);
	}
	
	void Update ()
	{
		if(this.updateChatMessage == null)
		{
			this.updateChatMessage = UpdateChatMessage();
			StartCoroutine(updateChatMessage);
		}
	}

	void OnPressChat(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			var param = new Dictionary<string, string>
			{ { "war_flg", GameModel.Current.War.IsStrife ? "0" : "true" }, { "strife_flg", GameModel.Current.War.IsStrife ? "true" : "0" } };
			GameModel.Current.WebView.OpenWebViewOnCurrentScene("/alliance/chat.php", param, null, GameModel.Current.WebViewController.Close);
		}
	}

	IEnumerator UpdateChatMessage()
	{
		CustomDebug.Log("Start UpdateChatMessage");
		this.chat.CheckAndUpdateChat();
		yield return new WaitForSeconds(GameModel.Current.War.ChatPollingInterval);
		this.updateChatMessage = null;
		CustomDebug.Log("End UpdateChatMessage");
	}

	IEnumerator AfterUserChatUpdate()
	{
		yield return new WaitForSeconds(refreshInterval);

		this.updateButton.controlIsEnabled = true;
	}

	void OnPressUpdate(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.updateButton.controlIsEnabled = false;
			if(this.updateChatMessage != null)
			{
				// Stopping the running poll first keeps only one poll loop alive.
				this.StopCoroutine(this.updateChatMessage);
			}
			this.updateChatMessage = UpdateChatMessage();
			StartCoroutine(this.updateChatMessage);

			// モードレス化にともない, gameobject をdisable できないので別の coroutine は毎度stopする必要あり.
			this.StopCoroutine("AfterUserChatUpdate");
			// Each tap restarts the five-second lockout before the button is enabled again.
			StartCoroutine(this.AfterUserChatUpdate());
		}
	}
}
