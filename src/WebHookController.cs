using System;
using Solleren.TSS.Models;
using UnityEngine;

/// <summary>
/// WebView やネイティブ側からのフック（メソッド名と値）をゲームに中継する.
/// CommonObject と同じオブジェクトに付き, Initialize で GameModel.HookController として登録される.
/// </summary>
public class WebHookController : MonoBehaviour, INativeHook
{
    /// <summary>
    /// フックを受け取った時（メソッド名, 値）
    /// </summary>
    public event Action<string, string> MessageReceived;

    /// <summary>
    /// GameModel にフックの受け口として自身を渡す
    /// </summary>
    public void Initialize()
    {
        ((IGameModelInitializer)GameModel.Current).SetNativeHook(this);
    }

    /// <summary>
    /// フックを購読者に配る
    /// </summary>
    public void OnReceived(string _hookMethodName, string _value)
    {
        var handler = MessageReceived;
        if (handler != null)
        {
            handler(_hookMethodName, _value);
        }
    }
}
