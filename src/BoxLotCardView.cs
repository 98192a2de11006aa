/*
 * Shows one box-lot card as a front and a back sprite cut from one shared texture, plus a glow
 * sprite, and animates it with iTween. SetData picks the faces and turns the sprites back on.
 * MoveTo, Reverse, Shine and FadeOut each start a tween whose completion handler is looked up by
 * name on this GameObject and receives the caller's Action as its parameter. IsReversed tracks
 * which side is turned up, and the animated turn flips it when the rotation ends. FadeOut chains a
 * glow into a fade and finally deactivates the card.
 */
using System;
using System.Collections;
using EZGUI;
using UnityEngine;
using Solleren.TSS.Etc;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Infrastructure;
using UnityPrototype;

// 各ボックスくじカードの表示。
public class BoxLotCardView : MonoBehaviour {
    //画像の種類。
    public enum ImageType {
        //カードの裏。
        Reverse = 0,
        //アイアンブレット。
        Normal = 110,
        //カードの表（レア）
        Rare = 120,
        //カードの表（超レア）
        SuperRare = 130
    }

    //カードの裏面が表示されているかどうか。
    public bool IsReversed { get; private set; }
    //ボックスから消えるかどうか。
    public bool WillBeRemove { get; private set; }

    //超レアカードのUV座標。
    Rect superRareCardUV = new Rect(0f, 0.8076172f, 0.23828125f, 0.19238281f);
    //レアカードのUV座標。
    Rect rareCardUV = new Rect(0.23828125f, 0.8076172f, 0.23828125f, 0.19238281f);
    //アイアンカードのUV座標。
    Rect normalRareCardUV = new Rect(0.4765625f, 0.8076172f, 0.23828125f, 0.19238281f);
    //カードの裏のUV座標。
    Rect reverseCardUV = new Rect(0.71484375f, 0.8076172f, 0.23828125f, 0.19238281f);

    //表面の画像。
    [SerializeField]
    SimpleSprite frontImage;
    //裏面の画像。
    [SerializeField]
    SimpleSprite reverseImage;
    //光っているエフェクト用の画像。
    [SerializeField]
    SimpleSprite shiningImage;

    //カード画像を設定。
    public void SetData(int lotBoxType, bool removeFlag) {
        // The flag is only stored for callers to read through WillBeRemove; nothing in this class
        // acts on it.
        WillBeRemove = removeFlag;

        // The int is cast straight to ImageType, so 110, 120 and 130 select a front face; any
        // other value reaches the default branch of ChangeImage and leaves the front sprite's UVs
        // as they were.
        ChangeFrontImage((ImageType)lotBoxType);
        ChangeReverseImage(ImageType.Reverse);

        // This turns back on the faces that FadeOut hides and hides the glow. The card's own
        // GameObject, which OnFadeOut deactivates, is not reactivated here.
        frontImage.gameObject.SetActive(true);
        reverseImage.gameObject.SetActive(true);
        shiningImage.gameObject.SetActive(false);
    }

    //カードの表面の画像を差し替える。
    public void ChangeFrontImage(ImageType rarity) {
        ChangeImage(frontImage, rarity);
    }

    //カードの裏面の画像を差し替える。
    public void ChangeReverseImage(ImageType rarity) {
        ChangeImage(reverseImage, rarity);
    }

    //カードの画像を差し替える。
    //image:変化させる画像。
    //rarity:カードのレアリティ。
    void ChangeImage(SimpleSprite image, ImageType rarity) {
        // The four UV rects share y, width and height and sit side by side at x offsets 0, 0.238,
        // 0.477 and 0.715 of the texture.
        switch (rarity) {
            case ImageType.Normal:
                image.SetUVs(normalRareCardUV);
                break;
            case ImageType.Rare:
                image.SetUVs(rareCardUV);
                break;
            case ImageType.SuperRare:
                image.SetUVs(superRareCardUV);
                break;
            case ImageType.Reverse:
                image.SetUVs(reverseCardUV);
                break;
            default:
                break;
        }
    }

    //カードを動かして目標地点まで移動。
    //path:動かす経路。
    //type:加算方法の指定。
    //time:動かす時間。
    //delay:どれだけ待ってから動かし始めるか。
    //callback:動かし終わった時に呼ぶコールバック。
    public void MoveTo(Vector3[] path, iTween.EaseType easeType, float time, float delay, Action callback) {
        // With "movetopath" set to false, iTween adds no extra leg from the current position to
        // the path's first point, so the move runs along the given points only. The delay is left
        // out when it is zero or negative.
        var hashTable = new Hashtable();
        hashTable.Add("path", path);
        hashTable.Add("movetopath", false);
        if (delay > 0)
            hashTable.Add("delay", delay);
        MoveTo(hashTable, easeType, time, callback);
    }

    //カードを動かして目標地点まで移動。
    //dest:移動先。
    public void MoveTo(Vector3 dest, iTween.EaseType easeType, float time, float delay, Action callback) {
        var hashTable = new Hashtable();
        hashTable.Add("position", dest);
        hashTable.Add("delay", delay);
        MoveTo(hashTable, easeType, time, callback);
    }

    //カードを動かして目標地点まで移動。
    //iTweenParams:設定。
    //time:動かす時間。
    //callback:動かし終わった時に呼ぶコールバック。
    void MoveTo(Hashtable iTweenParams, iTween.EaseType easeType, float time, Action callback) {
        // Both public overloads end here. Positions are in local space, and iTween calls OnMoveTo
        // on this GameObject with the callback taken from "oncompleteparams".
        iTweenParams.Add("time", time);
        iTweenParams.Add("islocal", true);
        iTweenParams.Add("oncomplete", "OnMoveTo");
        iTweenParams.Add("oncompleteparams", callback);
        iTweenParams.Add("easetype", easeType);

        iTween.MoveTo(gameObject, iTweenParams);
    }

    //カードの移動が完了した時に呼ぶ。
    //callback:カード移動完了時に呼ぶコールバック。
    void OnMoveTo(object callback) {
        (callback as Action)();
    }

    //カードを裏返す。
    //reverse:裏返すならtrue。
    public void Reverse(bool reverse) {
        IsReversed = reverse;

        // Sets the Euler y angle directly to -180 or 0, keeping the current x and z angles.
        if (IsReversed)
            this.transform.localEulerAngles = new Vector3(this.transform.localEulerAngles.x, -180f, this.transform.localEulerAngles.z);
        else
            this.transform.localEulerAngles = new Vector3(this.transform.localEulerAngles.x,    0f, this.transform.localEulerAngles.z);
    }

    //カードを裏返す。
    //easeType:加算方法の指定。
    //time:裏返している時間。
    //delay:裏返すまでに待つ時間。
    //callback:裏返しが完了した時に呼ぶコールバック。
    public void Reverse(iTween.EaseType easeType, float time, float delay, Action callback) {
        // RotateAdd adds a half turn on the local y axis to the current angle, so each call turns
        // the card over once whichever side is up; for example, from 0 it ends at -180, and from
        // -180 it ends at -360.
        var hashTable = new Hashtable();
        if (delay > 0)
            hashTable.Add("delay", delay);
        hashTable.Add("time", time);
        hashTable.Add("easetype", easeType);
        hashTable.Add("y", -180f);
        hashTable.Add("islocal", true);
        hashTable.Add("oncomplete", "OnReverse");
        hashTable.Add("oncompleteparams", callback);

        iTween.RotateAdd(gameObject, hashTable);
    }

    //カードの回転が終わった時に、裏かどうかを反転させ、
    //受け取ったコールバックを実行する。
    //callback:裏返し終わった時に呼ぶコールバック。
    void OnReverse(object callback) {
        // The flag is toggled, not set, because the tween only adds a half turn; it changes only
        // when the turn ends, so during the rotation it still reports the old side.
        IsReversed = !IsReversed;
        (callback as Action)();
    }

    //表面の画像を時間差で透過・標準の値に移行させて光る演出を行う。
    //easeType:加算方法の指定。
    //time:変化させる時間。
    //delay:演出開始するまでの待ち時間。
    //callback:演出が完了した時に呼ぶコールバック。
    public void Shine(iTween.EaseType easeType, float time, float delay, Action callback) {
        shiningImage.gameObject.SetActive(true);
        // The glow is enabled fully transparent, so it shows nothing before the tween raises its
        // alpha from 0 to 0.5.
        shiningImage.gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.0f));

        var hashTable = new Hashtable();
        if (delay > 0)
            hashTable.Add("delay", delay);
        hashTable.Add("from", 0.0f);
        hashTable.Add("to", 0.5f);
        hashTable.Add("time", time);
        hashTable.Add("easetype", easeType);
        hashTable.Add("onupdate", "OnShineUpdate");
        hashTable.Add("oncomplete", "OnShine");
        hashTable.Add("oncompleteparams", callback);
        iTween.ValueTo(gameObject, hashTable);
    }

    //表面の発光演出の発光が行われる度に呼ぶ。
    //value:変更する値。
    void OnShineUpdate(float value) {
        shiningImage.gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, value));
    }

    //表面の発光演出が完了した時に呼ぶ。
    //callback:表面の発光演出完了時に呼ぶコールバック。
    void OnShine(object callback) {
        (callback as Action)();
    }
    
    //カードを光らせて、ボックスから消す。
    //easeType:加算方法の指定。
    //time:消えるまでの時間。
    //delay:消えるまで待つ時間。
    //callback:カードが消えた時に呼ぶコールバック。
    public void FadeOut(iTween.EaseType easeType, float time, float delay, Action callback) {

        // The time is split into two equal halves. With time 1.0, the glow rises for 0.5 seconds
        // after the delay; then both faces are hidden and the glow falls from 0.5 back to 0 over
        // the remaining 0.5 seconds, with no second delay.
        Shine(easeType, time / 2, delay, ()=> {
            frontImage.gameObject.SetActive(false);
            reverseImage.gameObject.SetActive(false);

            var hashTable = new Hashtable();
            hashTable.Add("from", 0.5f);
            hashTable.Add("to", 0.0f);
            hashTable.Add("time", time / 2);
            hashTable.Add("easetype", easeType);
            hashTable.Add("onupdate", "OnFadeOutUpdate");
            hashTable.Add("oncomplete", "OnFadeOut");
            hashTable.Add("oncompleteparams", callback);
            iTween.ValueTo(gameObject, hashTable);
        });
    }

    //カードが消える演出を行う度に呼ぶ。
    //value:変更する値。
    void OnFadeOutUpdate(float value) {
        shiningImage.gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, value));
    }

    //カードが消える演出が完了した時に呼ぶ。
    //callback:カードが消える演出完了時に呼ぶコールバック。
    void OnFadeOut(object callback) {
        // The card is deactivated before the callback runs, so the callback already sees it
        // hidden.
        gameObject.SetActive(false);
        (callback as Action)();
    }
}
