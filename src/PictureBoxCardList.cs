/*
 * Fills a sliding scroll list with two-card rows for a picture box. SetParams sorts the filtered
 * card masters and starts MakeList, which adds one NormalItemView row per frame. Cards whose
 * number is in the owned list are shown normally; the rest get a grayscale material and are marked
 * as not existing. In debug builds each card also gets a thumbnail sprite that loads
 * asynchronously, and HideCardTumbnail shows or hides all of them together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Solleren.TSS.Models;
using Solleren.TSS.RPC;

using UnityEngine;

public class PictureBoxCardList : MonoBehaviour
{
    [SerializeField]
    CommonUISlideScrollList slideScrollList;

    [SerializeField]
    EZGUI.SpriteText cardNum;

    [SerializeField]
    EZGUI.SpriteText cardNumLabel;

    [SerializeField]
    GameObject multiCardListItemPrefab;

    [SerializeField]
    GameObject information;

    [SerializeField]
    EZGUI.SpriteText informationText;

    [SerializeField]
    Material grayScaleMaterial;

    /// <summary>
    /// Card-info callback handed to every row; it is set by Initialize, which must run before
    /// SetParams.
    /// </summary>
    Action<int, bool, int, List<Skill>> openCardInfo;

    List<GameObject> thumbnails;

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(Action<int, bool, int, List<Skill>> openCardInfo)
    {
        this.openCardInfo = openCardInfo;
        this.cardNumLabel.Text = TermDefinition.Instance.PictureBoxFilteredCardNumberLabel;
        Utility.SetActiveSelf(this.information, false);
        this.slideScrollList.Initialize();
    }

    public void SetParams(List<int> cardNumbers, List<CardCharacterMaster> filteredCards)
    {
        // Stops any MakeList still running from an earlier call, so rows from an old filter are
        // not appended after the list is cleared.
        this.StopAllCoroutines();
        this.slideScrollList.ClearList(true);
        // Shows the cardNumbers count over the filtered count, for example 12/40.
        this.cardNum.Text = string.Format("{0}/{1}", cardNumbers.Count, filteredCards.Count);

        if (filteredCards.Count == 0)
        {
            Utility.SetActiveSelf(this.information, true);
            this.informationText.Text = TermDefinition.Instance.PictureBoxNoResultOfFiltering;
        }
        else
        {
            Utility.SetActiveSelf(this.information, false);
            // desc is -1 and flips a comparison to descending. Keys are added in priority order:
            // rarity and arousal descending, material flag and element ascending, cost and card
            // number descending.
            int desc = -1;
            filteredCards.Sort((a, b) =>
            {
                var varA = new List<int>();
                varA.Add(desc * a.Rarity.CompareTo(b.Rarity));
                varA.Add(desc * a.HasBeenArousal.CompareTo(b.HasBeenArousal));
                varA.Add(a.IsMaterial.CompareTo(b.IsMaterial));
                varA.Add(a.Element.CompareTo(b.Element));
                varA.Add(desc * a.Cost.CompareTo(b.Cost));
                varA.Add(desc * a.CardNumber.CompareTo(b.CardNumber));
                return Utility.MultiKeyCompareTo(varA);
            });
            this.StartCoroutine(this.MakeList(filteredCards, cardNumbers));
        }
    }

    IEnumerator MakeList(List<CardCharacterMaster> filtedCardMasterList, List<int> hasCardNumberList)
    {
        int cardNumber = 0;

        // Each pass fills one row with two cards, because i is advanced again inside the body.
        // Five cards give rows (0,1), (2,3) and (4), with the bottom slot of the last row hidden.
        for (int i = 0; i < filtedCardMasterList.Count; i++)
        {
            NormalItemView item = Utility.InstantiateGetComponent<NormalItemView>(null, this.multiCardListItemPrefab);
            Utility.SetActiveRecursively(item.gameObject, true);
            item.Initialize(this.openCardInfo, true);

            cardNumber = filtedCardMasterList[i].CardNumber;
            this.SetLineupCard(hasCardNumberList, item.LineupCardTop, cardNumber);

            if (this.ShowCardThumbnail)
            {
                LoadThumbnail(item.LineupCardTop.transform, filtedCardMasterList[i].CharacterId);
            }

            i++;
            if (i < filtedCardMasterList.Count)
            {
                cardNumber = filtedCardMasterList[i].CardNumber;
                this.SetLineupCard(hasCardNumberList, item.LineupCardBottom, cardNumber);

                if (this.ShowCardThumbnail)
                {
                    LoadThumbnail(item.LineupCardBottom.transform, filtedCardMasterList[i].CharacterId);
                }
            }
            else
            {
                Utility.SetActiveSelf(item.LineupCardBottom.gameObject, false);
            }

            this.slideScrollList.AddItem(item.gameObject);
            // Yields one frame per row, so the rows are created over several frames.
            yield return null;
        }
    }

    void SetLineupCard(List<int> hasCardNumbersList, LineupCard card, int cardNumber)
    {
        // A card number missing from the owned list gets the grayscale material and IsExist false.
        if (hasCardNumbersList.Any(number => number == cardNumber))
        {
            card.SetParams(cardNumber, false);
        }
        else
        {
            card.SetParams(cardNumber, false, null, this.grayScaleMaterial);
            card.IsExist = false;
        }
    }

    public void Open()
    {
    }

    public void Close()
    {
    }

    /// <summary>
    /// Thumbnails are built only in debug builds.
    /// </summary>
    bool ShowCardThumbnail { get { return UnityEngine.Debug.isDebugBuild; } }

    List<GameObject> Thumbnails
    {
        get
        {
            if (this.thumbnails == null)
            {
                this.thumbnails = new List<GameObject>();
            }
            return this.thumbnails;
        }
    }

    void LoadThumbnail(Transform parent, int characterId)
    {
        var go = new GameObject();
        go.transform.parent = parent;
        // Sits at z -1 relative to the card. It is created inactive and stays hidden until
        // HideCardTumbnail(false) is called.
        go.transform.localPosition = new Vector3(0f, 0f, -1f);
        var sprite = NGUITools.AddMissingComponent<EZGUI.SimpleSprite>(go);
        this.Thumbnails.Add(go);
        Utility.SetActive(go, false);

        var thumnailIndex = new CardThumbnailIndex(characterId);

        GameModel.Current.AssetLoader.GetCardThumbnail(thumnailIndex.Number, (tex) =>
            {
                // The texture arrives later; Unity's null check skips the setup if this list or
                // the sprite has been destroyed in the meantime.
                if (this != null && sprite != null)
                {
                    sprite.SetMaterial(UnityEngine.Resources.Load("Card/Materials/CardThumbnail") as Material);
                    sprite.SetTexture(tex as Texture2D);
                    sprite.SetSize(56.0f, 68.6875f);
                    sprite.SetUVs(new Rect(thumnailIndex.U, thumnailIndex.V, thumnailIndex.Width, thumnailIndex.Height));
                }
            });
    }

    /// <summary>
    /// Passing true deactivates every thumbnail; passing false activates them all.
    /// </summary>
    public void HideCardTumbnail(bool hide)
    {
        foreach (var child in this.Thumbnails)
        {
            Utility.SetActive(child.gameObject, !hide);
        }
    }
}
