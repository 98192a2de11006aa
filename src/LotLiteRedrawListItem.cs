/*
 * Drives the buttons under a Lite lot's results: redraw, sell and exit, sell and redraw, and a
 * toggle to check rare cards. Initialize sets every label, stores the caller's callbacks and wires
 * each button. The owner can set the toggle from outside with SetCheckRareButtonState, while user
 * taps report the new state and this item back through the check-rare callback.
 */
using System;
using Solleren.TSS.RPC;
using UniRx;
using UnityEngine;

public class LotLiteRedrawListItem : MonoBehaviour
{
    [SerializeField] private NGUIButton redrawButton;
    [SerializeField] private NGUIButton sellAndExitButton;
    [SerializeField] private NGUIButton sellAndRedrawButton;
    [SerializeField] private NGUIToggleButton checkRareToggle;
    [SerializeField] private UILabel checkRareMessage;
    [SerializeField] private UILabel checkAllMessage;

    private Lot lot;
    private Action OnSellExitAction;
    private Action OnRedrawAction;
    private Action<Lot> OnSellRedrawAction;
    private Action<bool, LotLiteRedrawListItem> OnCheckRareAction;
    /// <summary>
    /// Mirrors the toggle's last known state, updated both by user taps and by
    /// SetCheckRareButtonState.
    /// </summary>
    private bool isRareCheck;

    public void Initialize(string redrawButtonLabel, bool useOnlyButton, Lot lot, Action onSellExitAction, Action onRedrawBtn, Action<Lot> onSellRedrawBtn, Action<bool, LotLiteRedrawListItem> onCheckRareBtn)
    {
        this.lot = lot;
        checkAllMessage.text = TermDefinition.Instance.CheckAllMessage;
        checkRareMessage.text = TermDefinition.Instance.CheckRare;
        sellAndRedrawButton.Text = TermDefinition.Instance.SellRedraw;
        sellAndExitButton.Text = TermDefinition.Instance.SellExit;
        redrawButton.Text = redrawButtonLabel;

        OnSellExitAction = onSellExitAction;
        OnRedrawAction = onRedrawBtn;
        OnSellRedrawAction = onSellRedrawBtn;
        OnCheckRareAction = onCheckRareBtn;

        checkRareToggle.SetOnClickDelegate(OnCheckRareButton);

        // Exit and redraw clicks are throttled to one per second and tied to this object's
        // lifetime; the subscriptions call the passed actions directly rather than the stored
        // fields.
        sellAndExitButton
            .OnClickAsObservable()
            .ThrottleFirst(TimeSpan.FromSeconds(1))
            .Subscribe(_ =>
            {
                onSellExitAction();
            })
            .AddTo(gameObject);

        // Sell and redraw uses a plain click delegate with no throttle and hands the callback the
        // lot given to Initialize.
        sellAndRedrawButton.SetOnClickDelegate(OnSellAndRedrawButton);

        redrawButton
            .OnClickAsObservable()
            .ThrottleFirst(TimeSpan.FromSeconds(1))
            .Subscribe(_ =>
            {
                onRedrawBtn();
            })
            .AddTo(gameObject);

        // The sell and redraw button is only visible when useOnlyButton is true.
        Utility.SetActiveRecursively(sellAndRedrawButton.gameObject, useOnlyButton);
    }

    public void SetCheckRareButtonState(bool isChecked)
    {
        checkRareToggle.IsOn = isChecked;
        isRareCheck = isChecked;
    }

    /// <summary>
    /// Reads IsOn after the click so the callback receives the toggle's new state; a null callback
    /// is skipped.
    /// </summary>
    private void OnCheckRareButton(NGUIToggleButton toggle)
    {
        isRareCheck = toggle.IsOn;
        if (OnCheckRareAction != null) OnCheckRareAction(toggle.IsOn, this);
    }

    private void OnSellAndRedrawButton(NGUIButton button)
    {
        if (OnSellRedrawAction != null) OnSellRedrawAction(lot);
    }
}
