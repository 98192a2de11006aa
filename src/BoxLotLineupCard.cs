/*
 * Shows one lineup card with its count text. A card in the current box lot shows remaining over
 * total, read from the global lot model; a card with none left is drawn grayscale with a sold-out
 * sprite. Other cards show the total through a localized format. OnEnable reapplies the stored
 * parameters, and a tap passes the card's number, maximal status and skill level to the delegate
 * given to Initialize.
 */
using UnityEngine;

public class BoxLotLineupCard : MonoBehaviour
{
    // UVは変数化しない
    readonly Rect remainingNumberBackgroundUVs = new Rect(774.0f / 1024.0f, 441.0f / 1024.0f, 147.0f / 1024.0f, 33.0f / 1024.0f);
    readonly Rect remainingNumberBackgroundSoldOutUVs = new Rect(774.0f / 1024.0f, 484.0f / 1024.0f, 147.0f / 1024.0f, 33.0f / 1024.0f);

    [SerializeField]
    CardDetailIllust cardIllust;

    [SerializeField]
    EZGUI.SpriteText cardNum;

    [SerializeField]
    Material cardIllustGrayscaleMaterial;

    [SerializeField]
    EZGUI.SimpleSprite remainingNumberBackground;

    [SerializeField]
    EZGUI.SimpleSprite soldOutSprite;

    Solleren.TSS.RPC.LineupCardData cardInfo;

    private bool isCurrentBoxLotCard;

    System.Action<int, bool, int> openCardInfo;

    public void Initialize(System.Action<int, bool, int> openCardInfo)
    {
        this.openCardInfo = openCardInfo;
        var button = GetComponent<EZGUI.UIButton>();
        button.SetInputDelegate(OnButton);
    }

    public void SetParams(Solleren.TSS.RPC.LineupCardData info, bool isCurrentBoxLotCard)
    {
        cardInfo = info;
        this.isCurrentBoxLotCard = isCurrentBoxLotCard;

        Material material = null;

        // A null card hides the object and skips every update below.
        Utility.SetActiveSelf(gameObject, cardInfo != null);
        if (cardInfo != null)
        {
            // The normal background and hidden sold-out sprite are restored each time, since a
            // reused card may have been sold out before.
            remainingNumberBackground.SetUVs(remainingNumberBackgroundUVs);
            soldOutSprite.gameObject.SetActive(false);

            if (isCurrentBoxLotCard)
            {
                var remainedNumber = GetRemainingNumber(info.CardNumber);
                // A null total shows as 0; for example, 3 left of 10 shows "3/10".
                cardNum.Text = string.Format("{0}/{1}", remainedNumber, cardInfo.BoxLotTotalNum ?? 0);

                if (remainedNumber == 0)
                {
                    // A null material is passed unless the card is sold out.
                    material = cardIllustGrayscaleMaterial;
                    remainingNumberBackground.SetUVs(remainingNumberBackgroundSoldOutUVs);
                    soldOutSprite.gameObject.SetActive(true);
                }
            } else
            {
                cardNum.Text = string.Format(TermDefinition.Instance.CardCount, cardInfo.BoxLotTotalNum ?? 0);
            }

            var master = Solleren.TSS.Models.GameModel.Current.Master;
            var cardMaster = master.GetCardMaster(cardInfo.CardNumber);
            var skillLevel = info.SkillLevel;
            cardIllust.SetData(cardInfo.CardNumber, skillLevel, CardDetailIllust.IllustType.Lineup, material);
        }
    }

    void OnEnable()
    {
        // Reapplies the last values, so the remaining count is read again from the model each time
        // the card is enabled.
        SetParams(cardInfo, isCurrentBoxLotCard);
    }

    int GetRemainingNumber(int cardNumber)
    {
        // Looks up the card by number in the current box lot held by the game model, not in the
        // data passed to SetParams.
        var list = Solleren.TSS.Models.GameModel.Current.Lot.LotInfo.BoxLotInfo.BoxLot.BoxCards;
        var card = list.Find((cardData) =>
        {
            return cardData.CardNumber == cardNumber;
        });
        return card.RemainNum;
    }


    void OnButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            var del = openCardInfo;
            if (del != null) del(cardInfo.CardNumber, cardInfo.IsMaximalStatus, cardInfo.SkillLevel);
        }
    }
}
