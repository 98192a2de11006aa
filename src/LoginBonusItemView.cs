/*
 * One cell of the login bonus grid. SetParam fills the days label, icon and quantity from an item
 * and records the cell's tab. Given null instead, it shows an empty placeholder. For card items it
 * wires the button to the card-detail callback. StartAnimationAsObservable wraps the received
 * effect in an observable that completes when the animation stops or after about 1.5 seconds, so
 * the panel can run it in sequence with its other steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.Models.Card;
using Solleren.TSS.RPC;
using UniRx;
using UnityEngine;

/// <summary>
/// 個別表示用View
/// </summary>
public class LoginBonusItemView : NGUIBase
{
    [SerializeField]
    private UILabel daysLabel;
    [SerializeField]
    private UILabel quantityLabel;
    [SerializeField]
    private AssetBundlePresentIconSprite itemSprite;
    [SerializeField]
    private UISprite receivedSprite;
    [SerializeField]
    private UISprite emptySprite;
    [SerializeField]
    private UIButton button;
    [SerializeField]
    private Animation receivedAnimation;

    /// <summary>
    /// タブのインデックス
    /// </summary>
    public int TabIndex { get; private set; }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="item">設定するパラメータ</param>
    /// <param name="onCardDetail">カード詳細表示</param>
    public void SetParam(LoginBonusItem item, Action<int, List<Skill>> onCardDetail, int tabIndex)
    {
        // 設定する値がない場合はnullが渡される
        if (item == null)
        {
            this.daysLabel.text = string.Empty;
            this.quantityLabel.text = string.Empty;

            this.emptySprite.gameObject.SetActive(true);
            this.itemSprite.gameObject.SetActive(false);

            // Placeholders still record their tab so they stay grouped with that tab's cells.
            this.TabIndex = tabIndex;
            return;
        }

        // The days label shows the item's GoalDays through the shared format string.
        this.daysLabel.text = String.Format(TermDefinition.Instance.LoginBonusDaysValue, item.GoalDays.ToString());
        this.emptySprite.gameObject.SetActive(false);
        this.itemSprite.gameObject.SetActive(true);

#pragma warning disable 662
        if (item.ImageId != null)
        {
            itemSprite.LoadPresentIconImage(item.ImageId.Value, 80);
            // A zero quantity leaves the label blank instead of showing "0".
            this.quantityLabel.text = (item.Quantity != 0) ? item.Quantity.ToString() : string.Empty;
        }
        else if (item.CardNumber != null)
        {
            itemSprite.LoadSquareCharacterThumbnail(item.CardNumber.Value, 80);
            // Card items never show a quantity.
            this.quantityLabel.text = string.Empty;
        }

        // The received mark starts transparent each time. Only Received makes it visible;
        // NewReceived and NotReceived leave it hidden.
        receivedSprite.alpha = 0f;
        switch (item.ItemState)
        {
            case LoginBonusItemState.Received:
                receivedSprite.alpha = 1f;
                break;
            case LoginBonusItemState.NewReceived:
                break;
            case LoginBonusItemState.NotReceived:
                break;
        }
#pragma warning restore 662

        // Clicks act only on card items and do nothing when no callback was given. AddTo ends the
        // subscription when this component is destroyed; each call to SetParam adds another
        // subscription.
        button.OnClickAsObservable().Subscribe(_ =>
        {
            if (item.CardNumber != null)
            {
                if (onCardDetail == null)
                {
                    return;
                }
                onCardDetail(item.CardNumber.Value, item.Skills);
            }
        }).AddTo(this);

        this.TabIndex = tabIndex;
    }

    /// <summary>
    /// 受取エフェクトの再生
    /// </summary>
    /// <returns>Observerable</returns>
    public IObservable<int> StartAnimationAsObservable()
    {
        return Observable.FromCoroutine<int>((observer, cancellationToken) =>
            StartAnimationEnumerator(observer, cancellationToken));
    }
    private IEnumerator StartAnimationEnumerator(IObserver<int> observer, CancellationToken ct)
    {
        // Caps the wait at 1.5 seconds in case the animation keeps playing.
        float timeout = 1.5f;

        // Waits one frame before starting the animation.
        yield return null;
        receivedAnimation.Play();
        while (receivedAnimation.isPlaying && timeout > 0.0f)
        {
            timeout -= Time.deltaTime;
            yield return null;
        }
        
        // Completes without emitting a value, which lets a Concat move on to its next step.
        observer.OnCompleted();
    }
}
