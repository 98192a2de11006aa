/*
 * Formats a chat remark about a drawn lot card the same way as the illustrated lot view, but shows
 * only a rarity icon taken from the card master. After the labels are filled, the background
 * height is resized to fit the title and message.
 */
using System;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class ChatMessageViewForLotText : ChatMessageView
{
	[UnityEngine.SerializeField]
	private UILabel titleLabel;
	[UnityEngine.SerializeField]
	private RarityIconSpriteSwitcher rarityIcon;
	[UnityEngine.SerializeField]
	private int verticalMargin = 40;

	public event Action<DrawnLotCard> onCardDetailClick;

	protected override void SetMessageText(ChatInfo chatInfo, int index)
	{
		string dateString = NormalizeDateText(chatInfo.RemarkDate);
		string userName = AddUserIdWithURLTag(chatInfo.RemarkUserName, chatInfo.RemarkUserId.ToString());

		userName = string.Format(ChatMessageView.userNameFormat, dateString, userName);
		string userNameColor = string.Empty;
		if(Info.RemarkType == ChatRemarkType.Normal)
		{
			userNameColor = normalMessageColorTag;
		}
		else
		{
			userNameColor = ChatMessageView.userNameColorTags[Info.RemarkType];
		}
		userName = userName.WrapTextWithColorTag(userNameColor);

		titleLabel.text = userName;

		string messageText = ReplaceHTMLTag(chatInfo.Message);
		messageText = WrapMapPositionWithURLTag(messageText);
		messageText = messageText.WrapTextWithColorTag(ChatMessageView.messageColorTag);

		message.text = "　　" + messageText;

		SetCardData(chatInfo.DrawnCard);

		// The height is computed after both label texts are assigned, so it uses their new
		// heights. For example, title 30, message 60, margin 40 and spacingY 4 give 126.
		background.height = titleLabel.height + message.height + verticalMargin - message.spacingY;

		SetDisplayPartOfChatMessage(chatInfo);
	}

	private void SetCardData(DrawnLotCard drawnCard)
	{
		// Only the rarity is read from the master entry, because this view has no illustration.
		var rarity = GameModel.Current.Master.GetCardMaster(drawnCard.CardNumber).Rarity;
		rarityIcon.Rarity = rarity;
	}
}
