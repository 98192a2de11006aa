/*
 * Shows the newest war chat messages in a fixed number of cloned lines. On Start it clones the
 * template message view once per line, each 11.7 units lower than the one before, then fills them
 * from the war model. CheckAndUpdateChat asks the model whether anything new arrived and refills
 * only then. The isEmpty flag set by each refill decides, together with Hide, whether the
 * no-messages text is visible.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;

public class WarChatController : MonoBehaviour {

	[SerializeField]
	SpriteText noChatMessage;
	[SerializeField]
	GameObject background;
	[SerializeField]
	GameObject chatMessagesWrapper;

	[SerializeField]
	WarChatMessageView chatMessage;
	[SerializeField]
	List<WarChatMessageView> chatMessages = new List<WarChatMessageView>();

	[SerializeField]
	private int ChatMessageLineMax = 4;

	bool isEmpty = true;

	void Start()
	{
		InitiallizeView();
	}

	public void Hide(bool hide)
	{
		Utility.SetActiveRecursively(this.chatMessagesWrapper, !hide);
		Utility.SetActiveRecursively(this.background, !hide);
		// The placeholder appears only when the panel is shown and the last refill had no
		// messages.
		Utility.SetActiveRecursively(this.noChatMessage.gameObject, !hide && this.isEmpty);
	}

	private void InitiallizeView()
	{
		this.noChatMessage.Text = TermDefinition.Instance.WarNoChatMessage;

		for (int i = 0; i < ChatMessageLineMax; i++) {
			var targetPosition = chatMessage.transform.position - Vector3.up * 11.7f * i;
			var message = Instantiate(chatMessage, targetPosition ,transform.rotation) as WarChatMessageView;
			message.transform.parent = chatMessage.transform.parent;
			chatMessages.Add(message);
		}
		UpdateWarChatView();

	}

	public void UpdateWarChatView()
	{

		UpdateWarChatView(GameModel.Current.War.ChatMessages);
	}

	void UpdateWarChatView(List<WarChatMessage> messages)
	{
		this.isEmpty = (messages.Count == 0) ? true : false;
		// While the wrapper is hidden the placeholder is left alone, and Hide applies isEmpty
		// later.
		if(Utility.IsActive(chatMessagesWrapper))
		{	
			Utility.SetActiveRecursively(this.noChatMessage.gameObject, isEmpty);
		}
		for (int i = 0; i < ChatMessageLineMax; i++) {
			if (i < messages.Count) {
				chatMessages [i].SetData (messages [i]);
			}
		}
	}

	public void CheckAndUpdateChat()
	{

		CustomDebug.Log(string.Format("CheckAndUpdateChat at {0}", GameModel.Current.Now));

		GameModel.Current.War.HasNewMessage(hasNewMessage => {
			if (hasNewMessage)
			{
				UpdateWarChatView();
			}
		});
	}
}
