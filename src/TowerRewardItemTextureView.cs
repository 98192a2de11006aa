/*
 * Shows one tower reward as an icon. SetData offsets and resizes the texture widget, and wires the
 * button to open card details only for card rewards. It then picks a UV region of the reward
 * texture by reward type and passes it to SetImage. SetImage either crops the texture to that
 * region and hides the icon sprite, or blanks the texture and shows a card thumbnail or a present
 * icon. Each call resets the width to twice the height, so the medal and no-icon cases, which
 * resize again, start from the same base.
 */
using UnityEngine;
using System;
using Solleren.TSS.RPC;

public class TowerRewardItemTextureView : MonoBehaviour
{
    /// <summary>
    /// UV rectangles into the reward texture in normalised coordinates. Each ticket region covers
    /// half the width and a quarter of the height, and the medal region covers a quarter of each.
    /// </summary>
    static readonly Rect ticketType01 = new Rect(0.0f, 0.0f, 0.5f, 0.25f);
    static readonly Rect ticketType02 = new Rect(0.0f, 0.25f, 0.5f, 0.25f);
    static readonly Rect ticketType03 = new Rect(0.0f, 0.5f, 0.5f, 0.25f);
    static readonly Rect ticketType04 = new Rect(0.0f, 0.75f, 0.5f, 0.25f);
    static readonly Rect ticketType05 = new Rect(0.5f, 0.75f, 0.5f, 0.25f);
    static readonly Rect ticketType06 = new Rect(0.5f, 0.25f, 0.5f, 0.25f);
    static readonly Rect medal = new Rect(0.5f, 0.0f, 0.25f, 0.25f);

    [SerializeField]
    private UITexture rewardTexture;

    [SerializeField]
    private AssetBundlePresentIconSprite cardIconSprite;

    [SerializeField]
    private NGUIButton button;

    public void SetData(RewardItem item, bool isResetFullscreen, Action<int, bool> onCardDetail){
        rewardTexture.transform.localPosition = new Vector3(30f, 0f, 0f);
        rewardTexture.width = rewardTexture.height * 2;

        if(button != null)
        {
            if(item.RewardType == (int)ConstantValues.PresentType.Card){
                // The handler captures this item and flag, and does nothing when the card number
                // is null or no callback was passed.
                button.SetOnClickDelegate(_ => {
                    if(item.CardNumber != null && onCardDetail != null){
                        onCardDetail(item.CardNumber.Value, isResetFullscreen);
                    }
                });
            } else {
                // Non-card rewards clear the handler, which removes any card callback set by an
                // earlier SetData call on this view.
                button.SetOnClickDelegate(null);
            }
        }
        switch (item.RewardType)
        {
            case (int)ConstantValues.PresentType.Honor:
            case (int)ConstantValues.PresentType.Friendship:
            case (int)ConstantValues.PresentType.ConsumeRes:
            case (int)ConstantValues.PresentType.Gold:
            case (int)ConstantValues.PresentType.SoldierCredit:
            case (int)ConstantValues.PresentType.PaidGold:
                SetImage(null, item);
                break;
            case (int)ConstantValues.PresentType.Card:
                cardIconSprite.gameObject.SetActive(true);
                cardIconSprite.LoadSquareCharacterThumbnail(item.CardNumber.Value, 80);
                SetImage(null, item);
                break;
            case (int)ConstantValues.PresentType.WeaponTicket:
                SetImage(ticketType03, item);
                break;
            case (int)ConstantValues.PresentType.SkillTicket:
                SetImage(ticketType02, item);
                break;
            case (int)ConstantValues.PresentType.ClassChangeTicket:
                SetImage(ticketType01, item);
                break;
            case (int)ConstantValues.PresentType.SuperEvolutionTicket:
                SetImage(ticketType04, item);
                break;
            case (int)ConstantValues.PresentType.CandidateTicket:
                SetImage(ticketType05, item);
                break;
            case (int)ConstantValues.PresentType.AbilityCountUpTicket:
                SetImage(ticketType06, item);
                break;
            // Medal icons are square. With a height of 40, the earlier line sets the width to 80,
            // and here both sides become 80, twice the original height.
            case (int)ConstantValues.PresentType.Medal: {
                var baseSquareImageSize = rewardTexture.height * 2;
                rewardTexture.height = baseSquareImageSize;
                rewardTexture.width = baseSquareImageSize;
                SetImage(medal, item);
                break;
            }
            default:
                SetImage(null, item);
                break;
        }
    }

    public bool IsActive()
    {
        return gameObject.activeSelf;
    }

    private void SetImage(Rect? rect, RewardItem item)
    {
        // A region means a ticket or medal drawn straight from the texture, so the icon sprite is
        // hidden.
        if (rect != null)
        {
            cardIconSprite.gameObject.SetActive(false);
            rewardTexture.uvRect = rect.Value;
        }
        else
        {
            // A zero-size UV rect makes the texture show nothing, while the icon sprite, if any,
            // carries the image.
            rewardTexture.uvRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
            if(item.RewardType == (int)ConstantValues.PresentType.Card)
            {
                cardIconSprite.gameObject.SetActive(true);
                cardIconSprite.LoadSquareCharacterThumbnail(item.CardNumber.Value, 80);
            }
            else if (item.ImageId != null)
            {
                // int.Parse throws if ImageId is not an integer string.
                var imageId = int.Parse(item.ImageId);
                cardIconSprite.gameObject.SetActive(true);
                cardIconSprite.LoadPresentIconImage(imageId, 80);
            }
            else
            {
                cardIconSprite.gameObject.SetActive(false);
                // With no image of any kind, the texture is narrowed to 10 so it takes little
                // room.
                rewardTexture.width = 10;
            }
        }
        rewardTexture.UpdateAnchors();
    }
}
