/*
 * Numbered tab buttons whose selected index is held in TabIndex. Initialize must run before
 * TabIndex is used: it labels the buttons, gives the selected button its active sprite on each
 * index change, and makes a click set the index unless Locked is true. SetTabNumber shows only the
 * first tabNumber buttons.
 */
using System;
using UnityEngine;
using UniRx;

using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;


public class LoginBonusTabView : MonoBehaviour
{
    [SerializeField]
    private NGUIButton[] tabButtons;
    
    public ReactiveProperty<int> TabIndex { get; private set; }

    public bool Locked { get; set; }

    public void SetTabNumber(int tabNumber)
    {
        for(var i = 0; i < tabButtons.Length; i++) {
            tabButtons[i].gameObject.SetActive(i < tabNumber);
        }
    }
    
    public void Initialize()
    {
        TabIndex = new ReactiveProperty<int>();
        TabIndex.Subscribe(tabIndex => {
            for(var i = 0; i < tabButtons.Length; i++){
                // Hidden tabs keep their current sprite.
                if(tabButtons[i].gameObject.activeSelf == false) {
                    continue;
                }
                if(i == tabIndex) {
                    tabButtons[i].Button.normalSprite = "AcceptButtonActive";
                }
                else {
                    tabButtons[i].Button.normalSprite = "AcceptButton";
                }
            }
        })
        .AddTo(this);
        
        for(var i = 0; i < tabButtons.Length; i++) {
            // Labels are 1-based; the first button is formatted with 1.
            tabButtons[i].Text = string.Format(TermDefinition.Instance.LoginBonusTabText, i + 1);
            // Copies i so each click handler keeps its own index rather than the shared loop
            // variable's final value.
            var position = i;
            tabButtons[i].OnClickAsObservable()
                .Subscribe(_ => {
                    if(Locked) {
                        return;
                    }
                    TabIndex.Value = position;
                })
                .AddTo(this);
        }
    }
}
