/*
 * Displays one reward icon, either as a region of a shared atlas texture chosen by reward type, or
 * as an icon sprite loaded by card number or by server image id. SetData resets size and position,
 * sets the click handler for card rewards and picks a region. SetImage then either applies that
 * region or clears it and falls back to the sprite.
 */
using System;

using Solleren.TSS.Models;
using Solleren.TSS.RPC;

using UnityEngine;

public class RewardItemTextureView : MonoBehaviour
{
    /// <summary>
    /// Atlas regions as normalized UV rects: each ticket region is half the width and a quarter of
    /// the height, and the medal is a quarter of each.
    /// </summary>
    static readonly Rect ticketType01 = new Rect(0, 0, 0.5f, 0.25f);
    static readonly Rect ticketType02 = new Rect(0, 0.25f, 0.5f, 0.25f);
    static readonly Rect ticketType03 = new Rect(0, 0.5f, 0.5f, 0.25f);
    static readonly Rect ticketType04 = new Rect(0, 0.75f, 0.5f, 0.25f);
    static readonly Rect ticketType05 = new Rect(0.5f, 0.75f, 0.5f, 0.25f);
    static readonly Rect ticketType06 = new Rect(0.5f, 0.25f, 0.5f, 0.25f);
    static readonly Rect medal = new Rect(0.5f, 0f, 0.25f, 0.25f);

    [SerializeField]
    UITexture rewardTexture;

    [SerializeField]
    AssetBundlePresentIconSprite cardIconSprite;

    [SerializeField]
    NGUIButton button;

    public void SetData(RewardItem item, bool isResetFullscreen)
    {
        SetData(item, isResetFullscreen, null);
    }

    public void SetData(RewardItem item, bool isResetFullscreen, Action<int, bool> onCardDetail)
    {
        // Position and width are reset on every call because the CountryMedal case changes both;
        // the default width is twice the height.
        this.rewardTexture.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.rewardTexture.width = this.rewardTexture.height * 2;

        if (this.button != null)
        {
            // Only card rewards react to clicks. Other types clear the handler, so a reused view
            // drops the callback of an earlier card.
            if (item.RewardType == RewardType.Card)
            {
                this.button.SetOnClickDelegate((_) =>
                {
                    // The single-argument overload passes no callback, and the card number is
                    // nullable, so both are checked.
                    if (item.CardNumber != null && onCardDetail != null)
                    {
                        onCardDetail(item.CardNumber.Value, isResetFullscreen);
                    }
                });
            }
            else
            {
                this.button.SetOnClickDelegate(null);
            }
        }

        switch (item.RewardType)
        {
            case RewardType.Gem:
            case RewardType.Gold:
            case RewardType.Material:
            case RewardType.RepeatMedal:
            case RewardType.ArousalMaterial:
            case RewardType.ExtraMaterial:
                this.SetImage(null, item);
                break;

            case RewardType.Card:
                this.cardIconSprite.gameObject.SetActive(true);
                this.cardIconSprite.LoadSquareCharacterThumbnail(item.CardNumber.Value, 80);
                this.SetImage(null, item);
                break;

            case RewardType.Ticket: // ガチャチケです
                this.SetImage(ticketType03, item);
                break;

            case RewardType.GuestCardGachaTicket:
                this.SetImage(ticketType02, item);
                break;

            case RewardType.SelectableCardGachaTicket:
                this.SetImage(ticketType01, item);
                break;

            case RewardType.Stone:
                this.SetImage(ticketType04, item);
                break;

            case RewardType.CatacombTicket:
                this.SetImage(ticketType05, item);
                break;

            case RewardType.LoginBadgeRareTypes:
                this.SetImage(ticketType06, item);
                break;


            case RewardType.CountryMedal:
                // The medal is square: for a height of 80, the width becomes 80 instead of 160 and
                // the texture moves 40 to the right.
                this.rewardTexture.transform.localPosition = new Vector3(this.rewardTexture.height / 2, 0f, 0f);
                this.rewardTexture.width = this.rewardTexture.height;
                this.SetImage(medal, item);
                break;

            default:
                this.SetImage(null, item);
                break;
        }
    }

    public bool IsActive()
    {
        return this.gameObject.activeSelf;
    }

    void SetImage(Nullable<Rect> rect, RewardItem item)
    {
        // With a region, the sprite is hidden and the texture shows that part of the atlas.
        if (rect != null)
        {
            this.cardIconSprite.gameObject.SetActive(false);
            this.rewardTexture.uvRect = rect.Value;
        }
        else
        {
            // A zero-size UV rect shows no part of the atlas, which leaves the sprite as the
            // visible icon.
            this.rewardTexture.uvRect = new Rect(0, 0, 0, 0);
            // Card rewards come first. Otherwise a non-null ImageId, parsed with int.Parse,
            // selects a server icon. With neither, the icon is hidden and the texture shrinks to
            // width 10.
            if (item.RewardType == RewardType.Card)
            {
                //  カードの場合
                this.cardIconSprite.gameObject.SetActive(true);
                this.cardIconSprite.LoadSquareCharacterThumbnail(item.CardNumber.Value, 80);
            }
            else if (item.ImageId != null)
            {
                //  サーバからのイメージ情報
                int imageId = int.Parse(item.ImageId);
                this.cardIconSprite.gameObject.SetActive(true);
                this.cardIconSprite.LoadPresentIconImage(imageId, 80);
            }
            else
            {
                //  見つからない
                this.cardIconSprite.gameObject.SetActive(false);
                this.rewardTexture.width = 10;
            }
        }

        // Reapplies the anchors after the width or UV changes.
        this.rewardTexture.UpdateAnchors();
    }
}
