/*
 * Animates a percentage gauge. Initialize sets the label, the starting percentage and the total
 * duration. StartIncreaseAnimation then builds a two-key curve from the current to the new
 * percentage and sets IsAnimating. On each frame, Update advances a counter by one, evaluates the
 * curve, and redraws the text and sprite width. When the counter reaches the end of the rise, it
 * shows the increase text, plus the max text if the target reached 100. Once the counter passes
 * the total duration, the animation stops and the caller's callback runs. The serialized wait and
 * animation times are therefore counted in frames, not seconds.
 */
using System;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// 射幸ゲージ
/// </summary>
public class ChanceLotResultGaugeView : MonoBehaviour
{
    // 射幸ゲージの最大幅
    private const int gaugeMaxWidth = 350;

    /// <summary>射幸ゲージ</summary>
    [SerializeField]
    private UISprite gauge = null;

    //%表示テキスト
    [SerializeField]
    private UILabel percentageText = null;

    //ゲージ増えた値
    [SerializeField]
    private UILabel increaseLevelText = null;

    //ゲージ満タン
    [SerializeField]
    private UILabel gaugeMaxText = null;

    //ゲージラベル
    [SerializeField]
    private UILabel labelText = null;

    // ゲージが増えるのにかかる時間
    [SerializeField]
    private float animationTime;

    // アニメーションが始まる前に待機する時間
    [SerializeField]
    private float animationWaitTimeOnStart;

    // アニメーションが終わった後に待機する時間
    [SerializeField]
    private float animationWaitTimeOnEnd;

    // アニメーション始まってからの合計時間
    private float totalAnimationTime;

    // 現在のアニメーションFrame
    private float currentAnimationFrame;

    // 割合のアニメーションカーブ
    private AnimationCurve percentageAnimationCurve;

    // アニメーション終了時に呼ぶ処理
    private Action onEndAnimation;

    // %
    private int percentage;

    // ゲージが満タンかどうか
    private bool isFilled;


    /// <summary>射幸ゲージがアニメーション中かどうか</summary>
    public bool IsAnimating
    {
        get;
        private set;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="percentage">%</param>
    public void Initialize(int percentage)
    {
        labelText.text = TermDefinition.Instance.ChanceLotGauge;

        // アニメーション始まってからにかかる時間
        this.totalAnimationTime = this.animationWaitTimeOnStart + this.animationTime + this.animationWaitTimeOnEnd;
        this.SetPercentage(percentage);

        Utility.SetActive(this.increaseLevelText.gameObject, false);
        Utility.SetActive(this.gaugeMaxText.gameObject, false);
    }

    /// <summary>
    /// ゲージの増加アニメーションをスタートする
    /// </summary>
    /// <param name="increase">増加量</param>
    /// <param name="increaseLevel">増加レベル</param>
    /// <param name="onEndAnimation">アニメーション終了時に呼ぶ処理</param>
    public void StartIncreaseAnimation(int increase, ChanceGaugeIncrease? increaseLevel, Action onEndAnimation)
    {
        Utility.SetActive(this.increaseLevelText.gameObject, false);
        Utility.SetActive(this.gaugeMaxText.gameObject, false);

        // A call made while an animation is still running replaces the pending callback, so the
        // earlier callback never fires.
        this.onEndAnimation = onEndAnimation;
        // 増加レベルの文字列設定
        SetIncreaseLevel(increaseLevel);

        // The target is not wrapped. From 80 with an increase of 30, the curve climbs to 110, and
        // SetPercentage wraps each sample, so the gauge shows 80 to 99 and then 0 to 10. isFilled
        // is set because 110 >= 100. Before the first key, the curve holds the old value, so the
        // gauge stays still during the start wait.
        var newPercentage = this.percentage + increase;
        this.isFilled = newPercentage >= 100;
        //  アニメーションカーブを作ればどんな動きでも可能
        this.percentageAnimationCurve = new AnimationCurve(
            new Keyframe(this.animationWaitTimeOnStart, this.percentage),
            new Keyframe(this.animationWaitTimeOnStart + this.animationTime, newPercentage));

        // Resetting the counter restarts the timeline from the start wait.
        this.currentAnimationFrame = 0F;
        this.IsAnimating = true;
    }

    /// <summary>Update</summary>
    private void Update()
    {
        if (this.IsAnimating)
        {
            // The strict greater-than lets the counter values 0 through the total all be drawn.
            // With a total of 60, values 0 to 60 are evaluated and the callback runs on the
            // following Update.
            if (this.currentAnimationFrame > this.totalAnimationTime)
            {
                this.OnEndIncreaseAnimation();
            }
            else
            {
                // The cast truncates, so a curve value of 42.9 displays as 42.
                var percentage = (int)this.percentageAnimationCurve.Evaluate(this.currentAnimationFrame);
                this.SetPercentage(percentage);
                //ゲージ満タンになった時に表示するもの表示
                if (this.currentAnimationFrame == this.animationWaitTimeOnStart + this.animationTime)
                {
                    // The counter takes only whole values. The start wait plus animation time must
                    // therefore be a whole number for this equality to match and show the texts.
                    OnEndGaugeAnimation();
                }
                // The counter moves by one per Update regardless of frame duration.
                this.currentAnimationFrame++;
            }
        }
    }

    //アニメーションが終了したら表示するもの表示
    private void OnEndGaugeAnimation()
    {
        Utility.SetActive(this.increaseLevelText.gameObject, true);

        //射幸ゲージが満タンになった場合の処理
        if (this.isFilled)
        {
            Utility.SetActive(this.gaugeMaxText.gameObject, true);
            this.gaugeMaxText.text = TermDefinition.Instance.ChanceLotGaugeMax;
            // Clearing isFilled means the max text is set once per animation.
            this.isFilled = false;
        }
    }

    //アニメーションが終了したときの処理
    private void OnEndIncreaseAnimation()
    {
        // IsAnimating is cleared before the callback runs. The callback may start a new animation,
        // which sets it back to true.
        this.IsAnimating = false;
        if (this.onEndAnimation != null)
        {
            var callback = this.onEndAnimation;
            // The callback is cleared before the call so it fires at most once per animation.
            this.onEndAnimation = null;
            callback();
        }
    }

    /// <summary>
    /// 射幸ゲージ増加レベルの表示
    /// </summary>
    /// <param name="increaseLevel">増加レベル</param>
    private void SetIncreaseLevel(ChanceGaugeIncrease? increaseLevel)
    {
        // With no level, or a value outside the four cases, the label keeps its previous text.
        if (increaseLevel.HasValue)
        {
            switch (increaseLevel.Value)
            {
                case ChanceGaugeIncrease.Small:
                    this.increaseLevelText.text = TermDefinition.Instance.ChanceLotGaugeIncreaseLevel1;
                    break;
                case ChanceGaugeIncrease.Medium:
                    this.increaseLevelText.text = TermDefinition.Instance.ChanceLotGaugeIncreaseLevel2;
                    break;
                case ChanceGaugeIncrease.Large:
                    this.increaseLevelText.text = TermDefinition.Instance.ChanceLotGaugeIncreaseLevel3;
                    break;
                case ChanceGaugeIncrease.Super:
                    this.increaseLevelText.text = TermDefinition.Instance.ChanceLotGaugeIncreaseLevel4;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// %のセット
    /// </summary>
    /// <param name="percentage">%</param>
    private void SetPercentage(int percentage)
    {
        // 100パーセントを超えたらループさせる
        percentage %= 100;
        // Because of the wrap, 100 shows as 0 with an empty gauge and 135 shows as 35. The stored
        // value is also the wrapped one, so the next increase starts from it.
        this.percentage = percentage;
        // テキスト設定
        this.percentageText.text = string.Format(TermDefinition.Instance.Percentage, percentage).Trim();
        // For example, 42 gives a rate of 0.42 and a width of floor(350 * 0.42) = 147.
        var rate = percentage * 0.01F;
        //ゲージの幅を変える
        gauge.width = Mathf.FloorToInt(gaugeMaxWidth * rate);
    }
}
