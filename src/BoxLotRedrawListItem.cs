/*
 * Drives the box-lot result footer, which has four buttons. Initialize first writes labels and
 * enabled states from the box lot info, then subscribes each button's clicks to the matching
 * caller-supplied callback. The one-draw and continuous-draw buttons share one enabled state, true
 * only while the remaining card count is above zero. The change button is enabled only while the
 * reset count is above zero. Each subscription ignores further clicks for one second after a
 * handled click and is disposed together with this game object.
 */
using Solleren.TSS.RPC;
using System;
using UniRx;
using UnityEngine;

/// <summary>
/// もう一度くじを引くかどうかの部分
/// </summary>
public class BoxLotRedrawListItem : MonoBehaviour
{
    // 戻るボタン
    [SerializeField]
    private UIButton returnButton = null;

    // チェンジボタン（交換）
    [SerializeField]
    private UIButton changeLotButton = null;

    // もう一度くじを引く1回ボタン
    [SerializeField]
    private UIButton oneDrawButton = null;

    // もう一度くじを引く連続ボタン
    [SerializeField]
    private UIButton reamDrawButton = null;

    // チェンジボタン（交換）の処理
    private Action onChangeLotAction;

    // 戻る
    private Action onReturnAction;

    /// <summary>
    /// Each call adds a new subscription per button rather than replacing the earlier ones. After a
    /// second call, one click invokes its callback once per call made.
    /// </summary>
    public void Initialize(BoxLotInfo boxLotInfo, Action onChangeLotBtn, Action onReturnBtn, Action onRedrawBtn, Action onContinueRedrawBtn)
    {
        SetButtonParams(boxLotInfo);
        onChangeLotAction = onChangeLotBtn;
        onReturnAction = onReturnBtn;
        returnButton.OnClickAsObservable()
            .ThrottleFirst(TimeSpan.FromSeconds(1))
            .Subscribe(_ => onReturnAction())
            .AddTo(this.gameObject);
        changeLotButton.OnClickAsObservable()
            .ThrottleFirst(TimeSpan.FromSeconds(1))
            .Subscribe(_ => onChangeLotAction())
            .AddTo(this.gameObject);
        oneDrawButton.OnClickAsObservable()
             .ThrottleFirst(TimeSpan.FromSeconds(1))
             .Subscribe(_ => onRedrawBtn())
             .AddTo(this.gameObject);
        reamDrawButton.OnClickAsObservable()
             .ThrottleFirst(TimeSpan.FromSeconds(1))
             .Subscribe(_ => onContinueRedrawBtn())
             .AddTo(this.gameObject);
    }

    // ボタンの初期化
    private void SetButtonParams(BoxLotInfo boxLotInfo)
    {
        int remainCount = boxLotInfo.GetBoxCardsRemainCount(null);
        int resetCount = boxLotInfo.ResetLimitCount;

        // チェンジボタン設定
        changeLotButton.GetComponentInChildren<UILabel>().text = string.Format(TermDefinition.Instance.ChangeBoxLot, resetCount);
        // The reset limit does two jobs: it is inserted into the change button's label through the
        // format string, and it disables the button once it reaches zero.
        changeLotButton.isEnabled = resetCount > 0 ? true : false;

        // くじを引くやめるボタン設定
        returnButton.GetComponentInChildren<UILabel>().text = TermDefinition.Instance.Back;

        // もう一度引く1回　設定
        oneDrawButton.GetComponentInChildren<UILabel>().text = GetDrawButtonText(boxLotInfo);

        // もう一度引く連続　設定
        reamDrawButton.GetComponentInChildren<UILabel>().text = GetReamDrawButtonText(boxLotInfo);

        // 残りカードがあればくじを引くボタンを有効にする
        SetButtonsEnabled(remainCount > 0);
    }

    // もう一度引く1回ボタンの文字列作成
    private string GetDrawButtonText(BoxLotInfo boxLotInfo)
    {
        string price = boxLotInfo.Lot.Price.ToString();

        // When the lot has no stock left, the sold-out text replaces the price text. The button's
        // enabled state does not come from this flag; it is set separately from the remaining card
        // count.
        if (!boxLotInfo.Lot.IsRemain)
        {
            return TermDefinition.Instance.SoldOutText;
        }

        return string.Format(TermDefinition.Instance.GoldLotButtonText, 1, price);
    }

    // もう一度引く連続ボタンの文字列作成
    public string GetReamDrawButtonText(BoxLotInfo boxLotInfo)
    {
        // A continuous-draw count below 1 is treated as 1, so the price is never multiplied by
        // zero or a negative number. For example, a price of 300 with a max count of 10 shows
        // 3000, and with a max of 0 it shows 300.
        int drawableMaxCount = boxLotInfo.Lot.ContinueDrawableMaxCount >= 1 ? boxLotInfo.Lot.ContinueDrawableMaxCount : 1;
        string price = (boxLotInfo.Lot.Price * drawableMaxCount).ToString();

        if (!boxLotInfo.Lot.IsRemain)
        {
            return TermDefinition.Instance.SoldOutText;
        }

        return string.Format(TermDefinition.Instance.CPReamLotButtonText, drawableMaxCount.ToString(), price);
    }

    private void SetButtonsEnabled(bool state)
    {
        oneDrawButton.isEnabled = state;
        reamDrawButton.isEnabled = state;
    }

   
}
