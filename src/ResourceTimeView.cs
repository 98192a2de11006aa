/*
 * Shows a clock icon beside a time string that is either fixed or refreshed by a UniRx timer. Each
 * SetData overload first disposes the subscription held in textUpdater, so only the newest timer
 * goes on writing timeText.
 */
using UnityEngine;
using EZGUI;
using EZGUI.Translation;
using System;
using UniRx;
using Solleren.UnityUtility;

public class ResourceTimeView : MonoBehaviour {

    [SerializeField]
    private SpriteText timeText;
    [SerializeField]
    private SimpleSprite timeIcon;

    private IDisposable textUpdater;

    void Start()
    {
        timeIcon.SetUVs(Solleren.TSS.Constant.CommonIconUVs.Time);
    }

    /*
     * テキストを更新させるイベントを解除して、固定の文字列を代入する
     */
    public void SetData(string time)
    {
        textUpdater.Try(u => { u.Dispose(); });
        timeText.Text = time;
    }

    /* 引数のファンクションによってテキストのデータが定義される */
    /* updater : timeTextを更新するファンクション, intervalにはinterval時間おきに更新される */
    public void SetData(Func<string> updater, TimeSpan interval, bool disposeIfDisabled = true)
    {
        textUpdater.Try(u => { u.Dispose(); });

        if(updater == null)
        {
            return;
        }

        // Fires once immediately and then every interval. The stream ends when the GameObject is
        // disabled, or when it is destroyed if disposeIfDisabled is false.
        var rx = Observable.Timer(TimeSpan.Zero, interval);

        if (disposeIfDisabled)
        {
            rx = rx.TakeUntilDisable(this.gameObject);
        }
        else
        {
            rx = rx.TakeUntilDestroy(this.gameObject);
        }

        textUpdater = rx.Subscribe(_ =>
        {
            timeText.Text = updater.Invoke();
        });
    }
}
