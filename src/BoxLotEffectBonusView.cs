/*
 * Plays a bonus banner. A container holding text, background and particles slides in from the
 * right while growing from zero height, brightens with particles, then dims and slides out to the
 * left before the caller's Action runs. Each step is an iTween tween whose named completion
 * handler on this GameObject receives the next step as an Action, so the nested lambdas in Play
 * set the order. Reset restores the start position, scale and tints; Play ends with the container
 * at x -700 and zero height, so Reset has to run before Play can start from the right again.
 */
using System;
using System.Collections;
using EZGUI;
using UnityEngine;
using Solleren.TSS.Etc;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Presenters;

public class BoxLotEffectBonusView : MonoBehaviour {
    //演出中のコンテナ。
    [SerializeField]
    GameObject container;
    //演出のテキスト。
    [SerializeField]
    SimpleSprite text;
    //演出の背景。
    [SerializeField]
    SimpleSprite background;
    //演出のパーティクル。
    [SerializeField]
    ParticleSystem particle;

    static Action dte;

    //演出開始時のコンテナ位置。
    readonly Vector3 containerDefaultPosition = new Vector3(700, 0, 0f);
    //演出開始時のコンテナスケール。
    readonly Vector3 containerDefaultScale    = new Vector3(1,   0, 1);
    //演出開始時のマテリアルカラー。
    readonly Color   defaultMaterialColor     = new Color(0.5f, 0.5f, 0.5f, 0.3f);

    //演出開始時の値に戻す。
    public void Reset() {
        text.gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", defaultMaterialColor);
        background.gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", defaultMaterialColor);
        container.gameObject.SetActive(false);
        container.gameObject.transform.localPosition = containerDefaultPosition;
        container.gameObject.transform.localScale = containerDefaultScale;
        particle.Stop();
    }

    //演出を実行。
    //callback:演出が終了した時に実行するコールバック。
    public void Play(Action callback) {
        iTween.Init(container.gameObject);
        container.gameObject.SetActive(true);

        // Scale and move share the same 0.5 s delay and 0.3 s time, so they run together, but only
        // the move's completion continues the chain; the scale gets an empty callback.
        ScaleTo(new Vector3(1, 1, 1), iTween.EaseType.easeInExpo, 0.3f, 0.5f, ()=>{});
        MoveTo(new Vector3(0, 0, 0), iTween.EaseType.easeInExpo, 0.3f, 0.5f, ()=>{
            particle.Play();
            // Penetrate halves its arguments, so 0.6 to 1.0 drives the tint alpha from 0.3, the
            // value Reset sets, up to 0.5; the later call brings it back to 0.3.
            Penetrate(0.6f, 1.0f, iTween.EaseType.easeOutExpo, 0.5f, 0.0f, () => {
                particle.Stop();
                Penetrate(1.0f, 0.6f, iTween.EaseType.easeInExpo, 0.5f, 0.3f, ()=>{});
                // Measured from the end of the brightening, the dimming runs from 0.3 to 0.8
                // seconds and the scale and move run from 0.8 to 1.1 seconds, so the caller's
                // callback fires after all three are done.
                ScaleTo(new Vector3(1, 0, 1),        iTween.EaseType.easeOutExpo, 0.3f, 0.8f, ()=>{});
                MoveTo(new Vector3(-700, 0, 0),      iTween.EaseType.easeOutExpo, 0.3f, 0.8f, callback);
            });
        });

    }

    //演出を透過等させる。
    //fromAlpha:開始値。
    //toAlpha:終了値。
    //easeType:加算方法の指定。
    //time:開始から終了までにかける時間。
    //delay:演出が始まるまでに待つ時間。
    //callback:演出が完了した常時に実行するコールバック。
    void Penetrate(float fromAlpha, float toAlpha, iTween.EaseType easeType, float time, float delay, Action callback) {
        var hashTable = new Hashtable();
        hashTable.Add("delay", delay);
        hashTable.Add("from", fromAlpha / 2);
        hashTable.Add("to", toAlpha / 2);
        hashTable.Add("time", time);
        hashTable.Add("easetype", easeType);
        hashTable.Add("onupdate", "OnPenetrateUpdate");
        hashTable.Add("oncomplete", "OnPenetrate");
        hashTable.Add("oncompleteparams", callback);
        // ValueTo runs on this GameObject itself, so OnPenetrateUpdate and OnPenetrate are found
        // here without a target setting.
        iTween.ValueTo(gameObject, hashTable);
    }

    //演出の透過等が行われる度に呼ぶ。
    //value:変化させる値。
    void OnPenetrateUpdate(float value) {
        text.gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, value));
        background.gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, value));
    }

    //演出透過等が完了したあと呼ぶ。
    //callback:演出の透過等完了時に呼ぶコールバック。
    void OnPenetrate(object callback) {
        (callback as Action)();
    }

    //演出中コンテナのスケールを変化させる。
    //scale:スケール変化後の値。
    //easeType:加算方法の指定。
    //time:変化させる時間。
    //delay:演出が始まるまで待つ時間。
    //callback:スケール変化が完了した時に呼ぶコールバック。
    void ScaleTo(Vector3 scale, iTween.EaseType easeType, float time, float delay, Action callback) {
        var hashTable = new Hashtable();
        hashTable.Add("scale", scale);
        hashTable.Add("delay", delay);
        hashTable.Add("time", time);
        hashTable.Add("islocal", true);
        hashTable.Add("oncomplete", "OnScaleTo");
        hashTable.Add("oncompleteparams", callback);
        // The tween runs on the container, so this target is needed for OnScaleTo to be looked up
        // on this component's GameObject rather than on the container.
        hashTable.Add("oncompletetarget", gameObject);
        hashTable.Add("easetype", easeType);

        iTween.ScaleTo(container, hashTable);
    }

    //演出中コンテナのスケールが変化した時に呼ぶ。
    //callback:演出中コンテナのスケール変化が完了した時に呼ぶコールバック。
    void OnScaleTo(object callback) {
        (callback as Action)();
    }

    //演出中のコンテナを移動させる。
    //dest:移動先。
    //time:移動させる時間。
    //delay:移動開始までに待つ時間。
    //callback:移動が完了した時に呼ぶコールバック。
    void MoveTo(Vector3 dest, iTween.EaseType easeType, float time, float delay, Action callback) {
        var hashTable = new Hashtable();
        hashTable.Add("position", dest);
        hashTable.Add("delay", delay);
        hashTable.Add("time", time);
        hashTable.Add("islocal", true);
        hashTable.Add("oncomplete", "OnMoveTo");
        hashTable.Add("oncompleteparams", callback);
        hashTable.Add("oncompletetarget", gameObject);
        hashTable.Add("easetype", easeType);

        iTween.MoveTo(container, hashTable);
    }

    //演出中コンテナが移動した時に呼ぶ。
    //callback:演出中コンテナの移動が完了した時に呼ぶコールバック。
    void OnMoveTo(object callback) {
        (callback as Action)();
    }
}
