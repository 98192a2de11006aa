/*
 * Sets up a two-button footer. Initialize caches each button's child label, applies the given
 * redraw text and enabled flag, and sets the back label. It then subscribes both buttons to the
 * caller's callbacks. Clicks within one second of a handled click are ignored, and the
 * subscriptions end with this game object.
 */
using Solleren.TSS.RPC;
using System;
using UniRx;
using UnityEngine;

/// <summary>
/// CPくじ交換＆もう一度くじを引くかどうかの部分
/// </summary>
public class CpLotRedrawListItem : MonoBehaviour
{
    // もう一度引くボタン
    [SerializeField]
    private UIButton redrawButton = null;

    // 戻るボタン
    [SerializeField]
    private UIButton backButton = null;

    // もう一度引くボタンのラベル部分
    private UILabel redrawLabel;

    // 戻るボタンのラベル部分
    private UILabel backLabel;

    public void Initialize(string buttonText, bool isEnabled, Action onBackButton, Action onRedrawButton)
    {
        this.redrawLabel = this.redrawButton.GetComponentInChildren<UILabel>();
        this.backLabel = this.backButton.GetComponentInChildren<UILabel>();

        // Only the redraw button's enabled state is controlled here; the back button is left as it
        // was configured.
        this.redrawButton.isEnabled = isEnabled;

        this.redrawLabel.text = buttonText;
        this.backLabel.text = TermDefinition.Instance.Back;

        this.redrawButton.OnClickAsObservable()
             .ThrottleFirst(TimeSpan.FromSeconds(1))
             .Subscribe(_ => onRedrawButton())
             .AddTo(this.gameObject);

        this.backButton.OnClickAsObservable()
             .ThrottleFirst(TimeSpan.FromSeconds(1))
             .Subscribe(_ => onBackButton())
             .AddTo(this.gameObject);
    }
}
