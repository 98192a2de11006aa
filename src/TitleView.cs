using UnityEngine;
using Solleren.TSS.Models;
using System.Linq;
using UniRx;
using Solleren.Extensions;

public class TitleView : NGUIBase
{
    /// <summary>
    /// Every widget starts fully transparent, and UpdateToBeginning sets these alphas before the
    /// fade-in.
    /// </summary>
    const float TitleLogoSpriteAlphaOnBeginning = 0f;
    const float CopyrightAlphaOnBeginning = 0f;
    const float StartButtonAlphaOnBeginning = 0f;
    const float FooterButtonAlphaOnBeginning = 0f;
    const float FooterPanelAlphaOnBeginning = 0f;

    #region PublicField
    [SerializeField] UILabel copyright = null;
    [SerializeField] GameObject platformSelectPanelPrefab = null;
    [SerializeField] GameObject DebugTextPrefab = null;
    [SerializeField] GameObject titleLogo = null;
    [SerializeField] UISprite titleLogoSprite = null;
    [SerializeField] GameObject[] footerButtons = null;
    [SerializeField] GameObject[] footerPanels = null;
    [SerializeField] GameObject skipTriggerObj;
    [SerializeField] NGUITextureAnimation[] nguiTextureAnimations = null;

    public NGUIButton startButton = null;
    public NGUIButton optionButton = null;
    public NGUIButton accountButton = null;
    public NGUIButton newsButton = null;
    #endregion

    #region PrivateField
    Subject<Unit> skipTrigger = new Subject<Unit>();
    Subject<Unit> beginTrigger = new Subject<Unit>();
    PlatformMenuController platformSelectPanel;
    System.IDisposable fadeAnimation;
    #endregion

    #region PulibleMethod
    public void Initialize(string binaryVersion, bool isDebug)
    {
        // Sends "OnInit" to the start button and to each footer object's UIButton before any fade
        // changes their alpha.
        startButton.Button.SendMessageToComponent<UIButton>("OnInit");

        footerButtons.ForEach((i) =>
        {
            var button = i.GetComponent<UIButton>();
            button.Try((b) =>
            {
                b.SendMessageToComponent<UIButton>("OnInit");
            });
        });

        copyright.text = string.Format("{0}  Ver{1}", TermDefinition.Instance.Copyright, binaryVersion);
        // The platform panel is created once here, kept hidden, and shown only by
        // OpenPlatformSelectPanel.
        this.platformSelectPanel = NGUIUtility.PushFrontChildPanelToPrimaryCamera<PlatformMenuController>(NGUIUtility.Root, this.platformSelectPanelPrefab);
        // Takes the smallest world z among this view's transforms and maps it into the panel
        // parent's local space; the panel is placed one unit below it, so with an identity parent
        // a smallest z of -5 puts the panel at local z -6.
        var nearestZ = GetNearestZ(transform);
        var zOfChildrenNearestCamera = platformSelectPanel.transform.parent.InverseTransformPoint(new Vector3(0, 0, nearestZ)).z;
        // 設定するプレハブにオリジナルなZインデックスがあったらだめやん
        platformSelectPanel.transform.SetLocalPosZ(zOfChildrenNearestCamera - 1);
        this.platformSelectPanel.SetBackButtonMessage(TermDefinition.Instance.BackToTitleMessage);
        this.platformSelectPanel.SetHeaderMessage(TermDefinition.Instance.SelectLoginAccount);
        this.platformSelectPanel.SetSubMessage(TermDefinition.Instance.SelectLoginSubMessage);
        this.platformSelectPanel.gameObject.SetActiveSelf (false);

        FadeAnimationInitialize();

        for (int i = 0; i < nguiTextureAnimations.Length; ++i)
        {
            nguiTextureAnimations[i].ShowAndPlay();
        }

        if (isDebug)
        {
            this.ShowDebugInfo();
        }
    }

    float GetNearestZ(Transform parent)
    {
        // GetComponentsInChildren includes inactive children and the transform itself, so the
        // sequence is never empty.
        return parent.GetComponentsInChildren<Transform>(true).Select((t) => t.position.z).MinOrDefault<float>();
    }

    void FadeAnimationInitialize()
    {
        // The alphas are reset before the stream is built, so nothing shows before Begin.
        UpdateToBeginning();

        /// stream開始イベント
        /// フェードの開始イベントをトリガー
        var startTrigger = Observable.Never<ISkippable>().TakeUntil(beginTrigger);
        /// animationのstream
        var animationStream = RxUtility.ConcatParallel(
            startTrigger.ConcatAction(() =>
            {
                this.titleLogo.SetActiveSelf(true);
            }).Concat(titleLogoSprite.TweenAlphaAsObservable(0.5f, 1)),
            copyright.TweenAlphaAsObservable(0.3f, 1),
            footerButtons.Select(i => i.TweenAlphaAsObservable(0.3f, 1)).Parallel(),
            footerPanels.Select(i => i.TweenAlphaAsObservable(0.3f, 0.3f)).Parallel()
        ).Concat(startButton.TweenAlphaAsObservable(0.3f, 1)
        ).Finally(() =>
        {
            // Hides the skip tap area once the stream ends, including the end caused by a skip.
            UpdateToCompleted();
        }).Replay(1);
        /// destroyでdisposeにして置く
        animationStream.Connect();
        fadeAnimation.Try(a => a.Dispose());

        /// 開始時点
        /// スキップが入力されたらすべてのアニメーションがとぶ
        fadeAnimation = skipTrigger.Take(1).Subscribe((_) => Begin(), () =>
        {
            animationStream.Subscribe(skippable => skippable.Skip());
        });
    }

    public void OpenPlatformSelectPanel(bool clearsCache)
    {
        if (clearsCache)
        {
            // ログイン失敗時、twitterログインキャンセル時などにwebviewのキャッシュが残ってしまう為、削除する
            GameModel.Current.WebViewController.ClearWebCache();
            // TSSアプリ本体のwebviewを閉じる
            GameModel.Current.WebViewController.Close();
        }
        platformSelectPanel.Open("/world/activation_OAuth_twitter.php",
            "/world/activation_OAuth_as.php",
            "/world/activation_OAuth_facebook.php");
    }

    public void ClosePlatformWebView()
    {
        // Closes only the web view whose id the panel stored, then resets the stored id to -1.
        GameModel.Current.WebViewController.Close(this.platformSelectPanel.PlatformViewId);
        this.platformSelectPanel.PlatformViewId = -1;
    }

    void ShowDebugInfo()
    {
        var debugText = NGUIUtility.PushFrontChildWidget<UILabel>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), this.DebugTextPrefab);
        debugText.fontSize = 40;
        debugText.gameObject.transform.localPosition = new Vector3(
            -467,
            310,
            debugText.gameObject.transform.localPosition.z);

        var htmlBase = GameModel.Current.HtmlBaseURL;

        // The label's color and text are chosen by substrings of the HTML base URL; when none
        // match, the prefab's text is left as is.
        if (htmlBase.Contains("devtss/") || htmlBase.Contains("/dev/"))
        {
            debugText.color = Color.cyan;
            debugText.text = "DEV:" + GameModel.Current.Config.BuildFileName;
        }
        else if (htmlBase.Contains("/sb") || htmlBase.Contains("/stg"))
        {
            debugText.color = Color.red;
            debugText.text = "STAGING:" + GameModel.Current.Config.BuildFileName;
        }
        else if (htmlBase.Contains("/reha") || htmlBase.Contains("/old-reha"))
        {
            debugText.color = Color.red;
            debugText.text = "REHA:" + GameModel.Current.Config.BuildFileName;
        }

        var debugText2 = NGUIUtility.PushFrontChildWidget<UILabel>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), this.DebugTextPrefab);
        debugText2.fontSize = 27;
        debugText2.gameObject.transform.localPosition = new Vector3(
            173,
            310,
            debugText2.gameObject.transform.localPosition.z);
        debugText2.text = string.Format("ClientVersion : {0}", GameModel.Current.Config.ClientVersion);
    }
    #endregion

    #region UnityMethod
    void OnEnable()
    {
        // Paired with OnDisable, so the skip handler is attached only while the view is enabled.
        UIEventListener.Get(skipTriggerObj).onClick += OnSkipClicked;
    }
    void OnDisable()
    {
        UIEventListener.Get(skipTriggerObj).onClick -= OnSkipClicked;
    }

    void OnDestroy()
    {
        // Disposes the skip subscription and both subjects, so nothing fires after the view is
        // gone.
        fadeAnimation.Try(a => a.Dispose());
        skipTrigger.Try(t => t.Dispose());
        beginTrigger.Try(t => t.Dispose());
    }
    #endregion

    #region EventCallback
    void OnSkipClicked(GameObject a)
    {
        Skip();
    }
    #endregion

    #region EventEmitter
    public void Skip()
    {
        skipTrigger.OnNext(Unit.Default);
    }
    public void Begin()
    {
        beginTrigger.OnNext(Unit.Default);
    }
    #endregion

    #region PrivateMethod
    void UpdateToBeginning()
    {
        // The skip area stays active from here until UpdateToCompleted hides it.
        skipTriggerObj.SetActiveSelf(true);

        titleLogoSprite.SetAlpha(TitleLogoSpriteAlphaOnBeginning);
        copyright.SetAlpha(CopyrightAlphaOnBeginning);

        startButton.SetAlpha(StartButtonAlphaOnBeginning);

        footerButtons.ForEach(i =>
        {
            i.SetAlpha(FooterButtonAlphaOnBeginning);
        });
        footerPanels.ForEach(i =>
        {
            i.SetAlpha(FooterPanelAlphaOnBeginning);
        });
    }

    void UpdateToCompleted()
    {
        skipTriggerObj.SetActiveSelf(false);
    }
    #endregion
}
