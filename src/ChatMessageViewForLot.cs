/*
 * Renders a chat remark about a drawn lot card. The title line joins the remark date and the user
 * name and is coloured by remark type, and the body is the escaped message wrapped in link and
 * colour tags. The drawn card's number is looked up in the card master to fill an illustration and
 * a rarity icon. Clicks on the illustration are passed on through a public event that carries the
 * drawn card.
 */
using System;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class ChatMessageViewForLot : ChatMessageView
{
	[UnityEngine.SerializeField]
	private UILabel titleLabel;
	[UnityEngine.SerializeField]
	private RarityIconSpriteSwitcher rarityIcon;
	[UnityEngine.SerializeField]
	private CardDetailIllustForNGUI cardDetail;

	/// <summary>
	/// Raised with Info.DrawnCard when the illustration is clicked; it is skipped when nothing is
	/// subscribed.
	/// </summary>
	public event Action<DrawnLotCard>			onCardDetailClick;

	void Start()
	{
		// The click handler is attached only in Start, so clicks that happen before Start are not
		// forwarded.
		cardDetail.onCardIllustClick += OnCardDetailClick;
	}

	protected override void SetMessageText(ChatInfo chatInfo, int index)
	{
		string dateString = NormalizeDateText(chatInfo.RemarkDate);
		string userName = AddUserIdWithURLTag(chatInfo.RemarkUserName, chatInfo.RemarkUserId.ToString());

		userName = string.Format(ChatMessageView.userNameFormat, dateString, userName);
		string userNameColor = string.Empty;
		// The colour is chosen from Info rather than the chatInfo argument. Normal remarks use the
		// normal message colour, and every other type is looked up in userNameColorTags.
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
		SetDisplayPartOfChatMessage(chatInfo);
	}

	private void SetCardData(DrawnLotCard drawnCard)
	{
		// Skill level and rarity come from the same master entry; the illustration is set in
		// Lineup style and flagged with IsMaximalStatus.
		int skillLevel = GameModel.Current.Master.GetCardMaster(drawnCard.CardNumber).SkillLevel.Value;
		var rarity = GameModel.Current.Master.GetCardMaster(drawnCard.CardNumber).Rarity;
		cardDetail.SetData(drawnCard.CardNumber, skillLevel, CardDetailIllustForNGUI.IllustType.Lineup, drawnCard.IsMaximalStatus);
		rarityIcon.Rarity = rarity;
	}

	private void OnCardDetailClick()
	{
		if(onCardDetailClick != null)
		{
			onCardDetailClick(Info.DrawnCard);
		}
	}
}
