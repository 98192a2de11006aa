/*
 * Runs the box-lot drawing animation on a pool of card views. StartEffect builds or reuses eight
 * cards, resets every sprite and assigns the candidates. It then chains callbacks: an optional
 * bonus effect that fades out marked cards, one-by-one flips, a random shuffle into a pile and a
 * line-up into a grid, after which taps are accepted. A tapped card calls the draw delegate, whose
 * integer result drives the result card and message; an iTween completion message then shows the
 * close button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BoxLotEffectView : MonoBehaviour
{
    /// <summary>
    /// The pool size; CreateCards reuses the cache only when it holds exactly this many cards.
    /// </summary>
    const int boxLotCardsCount = 8;
    const int cardAreaWidth = 368;
    const float chosenCardPositionY = 300.0f;

    [SerializeField]
    GameObject boxLotCardsWrapper;

    [SerializeField]
    BoxLotCardView boxLotCardPrefab;

    [SerializeField]
    BoxLotCardView boxLotCardResult;

    [SerializeField]
    EZGUI.SimpleSprite modalScreen;

    [SerializeField]
    EZGUI.SimpleSprite backgroundEffect;

    [SerializeField]
    EZGUI.UIButton closeButton;

    [SerializeField]
    EZGUI.SpriteText message;

    [SerializeField]
    EZGUI.SimpleSprite resultMessage;

    [SerializeField]
    ParticleSystem resultMessageParticle;

    [SerializeField]
    BoxLotEffectBonusView bonusEffect;

	/// <summary>
	/// The values match the integer lot types handed back through the draw delegate, which are cast
	/// to this enum when the result is shown.
	/// </summary>
	public enum BoxLotType
	{
        Normal = 110,
        Rare = 120,
        SuperRare = 130,
	}

    public delegate void DrawDelegate(System.Action<int> callback);

    DrawDelegate drawDelegate;

    System.Action closeDelegate;

    /// <summary>
    /// The cache keeps every created card, while boxLotCards holds only the cards in play and
    /// shrinks as marked cards are removed.
    /// </summary>
    List<BoxLotCardView> boxLotCardsCache = new List<BoxLotCardView>();

    List<BoxLotCardView> boxLotCards = new List<BoxLotCardView>();

    readonly Vector3 cardBasePosition = new Vector3(-184, 28, 0);

    readonly Vector3 cardCenterPosition = new Vector3(0, 0, 0);

    readonly Vector3 resultCardPosition = new Vector3(0, 265, -1.2f);

    readonly Vector3 resultCardCenterPosition = new Vector3(0, -3, -1.2f);

    /// <summary>
    /// The negative height makes each later row sit lower than the one before.
    /// </summary>
    readonly Vector2 cardSize = new Vector2(112, -105);

    /// <summary>
    /// The three result message rects share a size and differ only in vertical offset, each
    /// 116/1024 above the next, which equals their height.
    /// </summary>
    readonly Rect resultMessageSuperRareUV = new Rect(0, 711.0f / 1024.0f, 90.0f / 128.0f, 116.0f / 1024.0f);

    readonly Rect resultMessageRareUV = new Rect(0, 595.0f / 1024.0f, 90.0f / 128.0f, 116.0f / 1024.0f);

    readonly Rect resultMessageNormalUV = new Rect(0, 479.0f / 1024.0f, 90.0f / 128.0f, 116.0f / 1024.0f);

    /// <summary>
    /// Cleared on Reset and again on the first tap, so only one card per effect can start a draw.
    /// </summary>
    bool IsTouchable { get; set; }

    void Start()
    {
        closeButton.Text = TermDefinition.Instance.GoToBoxLot;
        closeButton.SetInputDelegate(OnPressCloseButton);
    }

    public void StartEffect(List<Solleren.TSS.RPC.BoxCandidate> boxCandidates)
    {
        Utility.SetActiveRecursively(gameObject, true);
        // CreateCards must run before Reset and SetBoxCandidates because both loop over
        // boxLotCards, which it fills.
        CreateCards();
        Reset();
        SetBoxCandidates(boxCandidates);
        PlayBonusEffect(() =>
        {
            ReverseCards(() =>
            {
                ShuffleCards(() =>
                {
                    LineUpCards(OnFirstEffectEnd);
                });
            });
        });
    }

    public void SetDrawDelegate(DrawDelegate del)
    {
        // Handlers are combined with +=, so each call adds one more rather than replacing the
        // last.
        drawDelegate += del;
    }

    public void SetCloseDelegate(System.Action del)
    {
        closeDelegate += del;
    }

    void StartResultEffect(BoxLotCardView chosenCard, int boxLotType)
    {
        var centeredPosition = chosenCard.transform.localPosition;
        // The chosen card keeps its x and z but rises to the fixed y of 300 before the result card
        // comes in.
        var linedUpPosition = new Vector3(centeredPosition.x, chosenCardPositionY, chosenCard.transform.localPosition.z);

        chosenCard.MoveTo(linedUpPosition, iTween.EaseType.easeOutExpo, 0.5f, 0, () =>
        {
            modalScreen.transform.Translate(new Vector3(0, 0, -1)); // ボックスガチャの裏カードから見る、ボックスガチャのカードを手前に持ってきます。
            boxLotCardResult.SetData((int)boxLotType, false);
            // The result card starts at resultCardPosition, set in Reset, and slides to the center
            // before it flips.
            boxLotCardResult.MoveTo(resultCardCenterPosition, iTween.EaseType.easeOutExpo, 0.5f, 0, () =>
            {
                boxLotCardResult.Reverse(iTween.EaseType.easeOutExpo, 0.5f, 0.7f, ()=> {
                    ShowBackgroundEffect();
                    ShowResultMessage((BoxLotType)boxLotType);
                });
            });
        });
    }

    void Reset()
    {
        message.Text = string.Empty;

        // The message and background begin at zero scale so the later iTween ScaleTo calls grow
        // them into view.
        resultMessage.transform.localScale = new Vector3(0, 0, 0);
        resultMessage.gameObject.SetActive(false);
        bonusEffect.Reset();

        // Cards are pulled back into grid slots for the current card count, undoing any earlier
        // shuffle.
        for (int i = 0; i < boxLotCards.Count; i++)
        {
            var card = boxLotCards[i];
            card.Reverse(false);
            card.transform.localPosition = GetLineUpCardPosition(i);
        }

        backgroundEffect.transform.localScale = new Vector3(0, 0, 0);
        backgroundEffect.gameObject.SetActive(false);

        resultMessageParticle.gameObject.SetActive(false);

        boxLotCardResult.transform.localPosition = resultCardPosition;
        boxLotCardResult.Reverse(true);
        boxLotCardResult.ChangeFrontImage(BoxLotCardView.ImageType.SuperRare);
        boxLotCardResult.ChangeReverseImage(BoxLotCardView.ImageType.Reverse);

        // Undoes the z shift applied in StartResultEffect.
        modalScreen.transform.localPosition = new Vector3(0, 0, 0); // エフェクトを戻した時に、手前に持ってきたカードを戻す

        closeButton.gameObject.SetActive(false);

        IsTouchable = false;
    }

    void SetBoxCandidates(List<Solleren.TSS.RPC.BoxCandidate> boxCandidates)
    {
        // Each card takes the candidate at the same index, so the list must hold at least as many
        // entries as there are cards.
        for(int i=0; i<boxLotCards.Count; i++)
        {
            var boxCandidate = boxCandidates[i];
            boxLotCards[i].SetData(boxCandidate.LotType, boxCandidate.Remove);
        }
    }

    void ShowBackgroundEffect()
    {
        boxLotCardResult.Shine(iTween.EaseType.linear, 0.4f, 0, () => { });
        backgroundEffect.gameObject.SetActive(true);

        backgroundEffect.GetComponent<Animation>().Play("Rotation");

        var args = new Hashtable();
        args.Add("x", 1.0f);
        args.Add("y", 1.0f);
        args.Add("time", 0.5f);
        args.Add("easetype", iTween.EaseType.easeOutExpo);

        iTween.ScaleTo(backgroundEffect.gameObject, args);
    }

    void ShowResultMessage(BoxLotType boxLotType)
    {
        // Any other value keeps the UVs from the previous run.
        switch (boxLotType)
        {
            case BoxLotType.Normal:
                resultMessage.SetUVs(resultMessageNormalUV);
                break;

            case BoxLotType.Rare:
                resultMessage.SetUVs(resultMessageRareUV);
                break;

            case BoxLotType.SuperRare:
                resultMessage.SetUVs(resultMessageSuperRareUV);
                break;
        }

        resultMessage.gameObject.SetActive(true);
        var args = new Hashtable();
        args.Add("delay", 0.3f);
        args.Add("x", 1.1f);
        args.Add("y", 1.1f);
        args.Add("time", 0.5f);
        args.Add("easetype", iTween.EaseType.easeOutBounce);
        // iTween sends OnEffectEnd to this object by name with the lot type as its argument, so
        // that method must keep its name and accept an object.
        args.Add("oncompletetarget", gameObject);
        args.Add("oncomplete", "OnEffectEnd");
        args.Add("oncompleteparams", boxLotType);

        iTween.ScaleTo(resultMessage.gameObject, args);
    }

    Vector3 GetCenteredCardPosition(int index)
    {
        // Cards are stacked into a pile, each 2 units right, 2 lower and 0.01 deeper than the one
        // before; index 7 gives (14, -14, 0.07).
        return cardCenterPosition + new Vector3(index * 2f, index * -2f, index * 0.01f);
    }

    Vector3 GetLineUpCardPosition(int index)
    {
        // With 8 cards: four per row, two rows, no remainder; index 5 gives x=1, y=1 and
        // horizonNum 0, so centeredPositionX is (368-112*3)/2=16 and the position is (-184+16+112,
        // 28-105, 0) = (-56, -77, 0).
        int horizonMaxDisplayedCards = boxLotCards.Count > 4 ? boxLotCards.Count / 2 + boxLotCards.Count % 2 : boxLotCards.Count;
        int vertialCardCut = boxLotCards.Count / horizonMaxDisplayedCards;
        if ((boxLotCards.Count % horizonMaxDisplayedCards) > 0)
        {
            vertialCardCut++;
        }

        int x = index % horizonMaxDisplayedCards;
        int y = index / horizonMaxDisplayedCards;
        // Only the last row gets a nonzero shift; with 5 cards the rows hold 3 and 2, and index 4
        // gives horizonNum 1, centeredPositionX 128 and x position 56, while index 0 sits at -112.
        int horizonNum = y + 1 != vertialCardCut ? 0 : boxLotCards.Count % vertialCardCut;

        float centeredPositionX = (cardAreaWidth - cardSize.x * (horizonMaxDisplayedCards - 1 - horizonNum)) / 2;
        // A single row is moved half a card height down.
        float centeredPositionY = vertialCardCut == 1 ? cardSize.y / 2 : 0;
        return cardBasePosition + new Vector3(centeredPositionX + cardSize.x * x, centeredPositionY + cardSize.y * y, 0f);
    }

    void CreateCards()
    {
        if (boxLotCardsCache.Count == boxLotCardsCount)
        {
            // GetRange returns a new list, so removing cards in play leaves the cache with all
            // eight.
            boxLotCards = boxLotCardsCache.GetRange(0, boxLotCardsCache.Count);
        } else
        {
            for (int i = 0; i < boxLotCardsCount; i++)
            {
                var card = (BoxLotCardView)Instantiate(boxLotCardPrefab);
                card.GetComponent<EZGUI.UIButton>().SetInputDelegate(OnPressCard);
                card.transform.parent = boxLotCardsWrapper.transform;
                // New cards start in a four-column grid, which Reset then replaces with line-up
                // positions.
                card.transform.localPosition = cardBasePosition + new Vector3(cardSize.x * (i % 4), cardSize.y * (i / 4), 0);

                boxLotCards.Add(card);
                boxLotCardsCache.Add(card);
            }
        }
    }

    // カードのシャッフル
    void ShuffleCards(System.Action callback)
    {
        for (int i = 0; i < boxLotCards.Count; i++)
        {
            var boxLotCard = boxLotCards[i];

            // Unity's integer Random.Range excludes the upper bound, so each path has 13 to 26
            // points.
            int count = Random.Range(13, 27);
            var tempCardPositions = new Vector3[count];
            tempCardPositions[0] = boxLotCard.transform.localPosition;
            // The path starts where the card now is and ends at its pile slot; the points between
            // are random within ±60 in x and y.
            tempCardPositions[count - 1] = GetCenteredCardPosition(i);

            for (int j = 1; j < count - 1; j++) {
                tempCardPositions[j] = new Vector3(Random.Range(-60f, 60f), Random.Range(-60f, 60f), Random.Range(0.0f, 0.1f));
            }

            boxLotCard.MoveTo(tempCardPositions, iTween.EaseType.linear, 2.5f, 0.5f, () =>
            {
                // Every card shares the same timing, and the callback runs once, when the card at
                // index 0 finishes.
                if (boxLotCards.IndexOf(boxLotCard) == 0)
                {
                    callback();
                }
            });
        }
    }

    // カードの並び
    void LineUpCards(System.Action callback)
    {
        int count = 0;
        for (int i=0; i<boxLotCards.Count; i++)
        {
            var boxLotCard = boxLotCards[i];
            var linedUpPos = GetLineUpCardPosition(i);

            boxLotCard.MoveTo(linedUpPos, iTween.EaseType.easeOutExpo, 0.5f, 0.5f,() =>
            {
                // The first Count-1 completions only add to the counter, so the callback runs on
                // the last one; with 8 cards, the eighth.
                if (count < boxLotCards.Count - 1)
                {
                    count += 1;
                    return;
                }
                callback();
            });
        }
    }

    // ボーナス演出
    void PlayBonusEffect(System.Action callback)
    {
        // SetBoxCandidates has already passed each candidate's Remove flag to the cards, so this
        // test depends on that order.
        if (boxLotCards.Exists(x => x.WillBeRemove))
        {
            bonusEffect.Play(() => { RemoveCards(callback); });
        } else {
            callback();
        }
    }

    // カードを削除
    void RemoveCards(System.Action callback)
    {
        // Marked cards fade one at a time; each removal shrinks boxLotCards, so the search finds
        // the next one until none is left.
        var card = boxLotCards.Find(x => x.WillBeRemove);
        if (card == null)
        {
            callback();
            return;
        }

        card.FadeOut(iTween.EaseType.linear, 0.5f, 0f, () =>
        {
            boxLotCards.Remove(card);
            RemoveCards(callback);
        });
    }

    // カードをめくる
    void ReverseCards(System.Action callback)
    {
        ReverseCards(0, callback);
    }

    void ReverseCards(int index, System.Action callback)
    {
        // Each flip's completion starts the next index, so the cards turn in order and the
        // callback runs once after the last.
        if (index < boxLotCards.Count)
        {
            if (index == 0)
            {
                // Only the first card passes 0.7 instead of 0 as the third argument.
                boxLotCards[index].Reverse(iTween.EaseType.linear, 0.22f, 0.7f, () =>
                {
                    ReverseCards(index + 1, callback);
                });
            } else
            {
                boxLotCards[index].Reverse(iTween.EaseType.linear, 0.22f, 0f, () =>
                {
                    ReverseCards(index + 1, callback);
                });
            }
        }
        else
        {
            callback();
        }
    }

    void OnFirstEffectEnd()
    {
        IsTouchable = true;

        message.Text = TermDefinition.Instance.BoxLotEffectMessageForTouch;
    }

    void OnEffectEnd(object boxLotTypeObject)
    {
        // The argument arrives boxed from the iTween oncompleteparams.
        BoxLotType boxLotType = (BoxLotType)(int)boxLotTypeObject;
        if (boxLotType != BoxLotType.Normal)
        {
            resultMessageParticle.gameObject.SetActive(true);
            resultMessageParticle.Play();
        }

        // The close button is hidden until the result has been shown, so the view cannot be closed
        // mid-effect.
        closeButton.gameObject.SetActive(true);
    }

    void OnPressCloseButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            Utility.SetActiveRecursively(this.gameObject, false);

            if (closeDelegate != null)
            {
                closeDelegate();
            }
        }
    }

    void OnPressCard(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Taps during the animations or while a draw is pending are ignored.
            if (!IsTouchable) {
                return;
            }
            IsTouchable = false;

            var chosenCard = ptr.targetObj.gameObject.GetComponent<BoxLotCardView>();
            chosenCard.GetComponent<Animation>().Play("BoxLotCardTap");

            // The callback receives the drawn lot type; if the draw fails, it is never called and
            // the cards stay untouchable.
            drawDelegate((boxLotType) =>
            {
                this.StartResultEffect(chosenCard, boxLotType);
            });
        }
    }

}
