/*
 * Tab button contract: a click event plus settable text and selected state.
 */
using System;
using UnityEngine;

/// <summary>
/// タブボタンのインターフェイス
/// </summary>
public interface ITabButton
{
    event Action OnClick;
    string Text { get; set; }
    bool Selected { get; set; }
}
