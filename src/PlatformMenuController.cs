/*
 * Shows a login-account chooser with three buttons, each of which opens a web page in the game's
 * web view and then hides the menu. Callers pass the three relative paths to Open, which stores
 * them and activates the object. Activation runs OnEnable, which clears the web cache if
 * SetIsClearCache(true) was called beforehand. On first activation, Start fills the labels from
 * the term table and wires the buttons. Every button ends in Hide, which deactivates the object,
 * so the same instance can be reopened with new paths.
 */
using Solleren.TSS.Models;
using UnityEngine;

public class PlatformMenuController : NGUIBase
{
    public int PlatformViewId { get; set; }

    [SerializeField]
    private UILabel headerText;

    [SerializeField]
    private UILabel subMessageText;

    [SerializeField]
    private NGUIButton twitterButton;

    [SerializeField]
    private UILabel twitterButtonText;

    [SerializeField]
    private UILabel twitterButtonSubText;

    [SerializeField]
    private NGUIButton facebookButton;

    [SerializeField]
    private UILabel facebookButtonText;

    [SerializeField]
    private UILabel facebookButtonSubText;

    [SerializeField]
    private NGUIButton smartictButton;

    [SerializeField]
    private UILabel smartictButtonText;

    [SerializeField]
    private UILabel smartictButtonSubText;

    [SerializeField]
    private NGUIButton closeButton;

    /// <summary>
    /// These are relative paths set by Open, and _OpenWeb appends each one to
    /// GameModel.Current.HtmlBaseURL.
    /// </summary>
    private string twitterURL;

    private string sollerenSmartictURL;

    private string facebookURL;

    private string backButtonMessage = string.Empty;

    private bool IsClearCache;

    void Start()
    {
        this.twitterButtonText.text = TermDefinition.Instance.Twitter;
        this.twitterButtonSubText.text = TermDefinition.Instance.LoginWithText;

        this.facebookButtonText.text = TermDefinition.Instance.Facebook;
        this.facebookButtonSubText.text = TermDefinition.Instance.LoginWithText;

        this.smartictButtonText.text = TermDefinition.Instance.SollerenSmartict;
        this.smartictButtonSubText.text = TermDefinition.Instance.LoginWithText;

        this.headerText.text = TermDefinition.Instance.SelectLoginAccount;
        this.subMessageText.text = TermDefinition.Instance.SelectLoginSubMessage;

        this.facebookButton.SetOnClickDelegate(OnFacebookButton);
        this.twitterButton.SetOnClickDelegate(OnTwitterButton);
        this.smartictButton.SetOnClickDelegate(OnSmartictButton);
        this.closeButton.SetOnClickDelegate(OnCloseButton);

        this.PlatformViewId = -1;
    }

    public void Open(string twitterURL, string sollerenSmartictURL, string facebookURL)
    {
        this.twitterURL = twitterURL;
        this.sollerenSmartictURL = sollerenSmartictURL;
        this.facebookURL = facebookURL;

        Utility.SetActive(this.gameObject, true);
    }

    void OnDestroy()
    {
        this.headerText = null;
        this.subMessageText = null;
        this.twitterButton = null;
        this.facebookButton = null;
        this.smartictButton = null;
        this.closeButton = null;
        this.twitterURL = null;
        this.sollerenSmartictURL = null;
    }

    public void SetHeaderMessage(string message)
    {
    }

    public void SetSubMessage(string message)
    {
    }

    public void SetBackButtonMessage(string message)
    {
        this.backButtonMessage = message;
    }

    public void SetIsClearCache(bool value)
    {
        IsClearCache = value;
    }

    /// <summary>
    /// This runs on every activation, including the one from Open, so SetIsClearCache must be
    /// called before Open for the cache to be cleared on that opening.
    /// </summary>
    void OnEnable()
    {
        if (IsClearCache)
        {
            GameModel.Current.WebViewController.ClearWebCache();
        }
    }

    void OnFacebookButton(NGUIButton button)
    {
        // The menu is hidden right after the web view opens, and Hide is also passed to the web
        // view as its close callback.
        this._OpenWeb(this.facebookURL);
        this.Hide();
    }

    void OnTwitterButton(NGUIButton button)
    {
        this._OpenWeb(this.twitterURL);
        this.Hide();
    }

    void OnSmartictButton(NGUIButton button)
    {
        this._OpenWeb(this.sollerenSmartictURL);
        this.Hide();
    }

    void _OpenWeb(string url)
    {
        // The user's TSS ID is added only while logged in, and an empty ID leaves the URL without
        // a query. Because "?" is always the separator, url should carry no query of its own. For
        // example, path p with ID 42 gives HtmlBaseURL + p + "?TSSID=42".
        string tssId = GameModel.Current.LoginInfo.IsLogin ? GameModel.Current.User.TssID : string.Empty;
        GameModel.Current.OpenWithWebViewClosePanel(
            GameModel.Current.HtmlBaseURL + url + ((tssId != string.Empty) ? "?TSSID=" + tssId : string.Empty),
            this.Hide);
    }

    void OnCloseButton(NGUIButton button)
    {
        this.Hide();
    }

    void Hide()
    {
        Utility.SetActive(this.gameObject, false);
    }
}
