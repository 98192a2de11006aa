// Stand-in for the UniWebView plugin (the calls the game makes): a web view that fetches its page over HTTP and hands links in its url schemes to the game as messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Load raises OnLoadBegin, fetches the url (http(s) over the network, file: from disk; an app asset that
/// is not there is a blank page) and raises OnLoadComplete on the next frame. A network failure completes
/// with success false. No renderer: while shown, the page's text and links are its screen text.
/// </summary>
public class UniWebView : MonoBehaviour, IHostText
{
    public delegate void LoadBeginDelegate(UniWebView webView, string loadingUrl);
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
    public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
    public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

    public event LoadBeginDelegate OnLoadBegin;
    public event LoadCompleteDelegate OnLoadComplete;
    public event ReceivedMessageDelegate OnReceivedMessage;
    public event WebViewShouldCloseDelegate OnWebViewShouldClose;

    public string url;
    public UniWebViewEdgeInsets insets;
    public bool backButtonEnable = true;

    static readonly HttpClient client = new HttpClient();
    static readonly List<UniWebView> views = new List<UniWebView>();

    readonly List<string> schemes = new List<string> { "uniwebview" };
    readonly List<string> history = new List<string>();
    Task<string> pending;
    string page = string.Empty;
    bool shown;

    void Awake()
    {
        views.Add(this);
    }

    void OnDestroy()
    {
        views.Remove(this);
    }

    /// <summary>
    /// A url tapped in the web view on screen (else the newest one), taken relative to its page as a
    /// browser does: a link in one of its schemes goes to the game as a message, any other is loaded.
    /// </summary>
    public static void HostOpen(string url)
    {
        views.RemoveAll(v => v == null);
        var view = views.FindLast(v => v.shown) ?? views.FindLast(v => true);
        if (view == null)
        {
            Debug.LogWarning("UniWebView: no web view to open " + url);
            return;
        }
        if (url.IndexOf("://", StringComparison.Ordinal) < 0 && !string.IsNullOrEmpty(view.url)) url = new Uri(new Uri(view.url), url).AbsoluteUri;
        var message = new UniWebViewMessage(url);
        if (view.schemes.Contains(message.scheme))
        {
            if (view.OnReceivedMessage != null) view.OnReceivedMessage(view, message);
            return;
        }
        view.url = url;
        view.Load();
    }

    /// <summary>Links in this scheme are handed to OnReceivedMessage instead of being loaded.</summary>
    public void AddUrlScheme(string scheme)
    {
        if (!schemes.Contains(scheme)) schemes.Add(scheme);
    }

    public void Load()
    {
        if (history.Count == 0 || history[history.Count - 1] != url) history.Add(url);
        StartLoading();
    }

    /// <summary>
    /// The page before; on the first page, the back key's close: the game is asked (OnWebViewShouldClose)
    /// and, if it agrees, the view is hidden and goes.
    /// </summary>
    public void GoBack()
    {
        if (history.Count < 2)
        {
            if (backButtonEnable && (OnWebViewShouldClose == null || OnWebViewShouldClose(this)))
            {
                Hide();
                Destroy(this);
            }
            return;
        }
        history.RemoveAt(history.Count - 1);
        url = history[history.Count - 1];
        StartLoading();
    }

    public void Show()
    {
        shown = true;
    }

    public void Hide()
    {
        shown = false;
    }

    /// <summary>Nothing is cached between loads.</summary>
    public void CleanCache()
    {
    }

    /// <summary>No cookies are kept between loads.</summary>
    public void CleanCookie(string key)
    {
    }

    public string HostText
    {
        get
        {
            if (!shown) return string.Empty;
            var links = new List<string>();
            foreach (Match m in Regex.Matches(page, "href\\s*=\\s*[\"']([^\"']*)[\"']", RegexOptions.IgnoreCase)) links.Add(m.Groups[1].Value);
            string text = Regex.Replace(Regex.Replace(page, "<(script|style)[^>]*>.*?</\\1>|<[^>]*>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase), "\\s+", " ").Trim();
            if (text.Length > 300) text = text.Substring(0, 300) + "...";
            return "web " + url + ": " + text + (links.Count > 0 ? " links: " + string.Join(" ", links) : string.Empty);
        }
    }

    void StartLoading()
    {
        var loadingUrl = url;
        if (OnLoadBegin != null) OnLoadBegin(this, loadingUrl);
        try
        {
            pending = Fetch(loadingUrl);
        }
        catch (Exception e)
        {
            pending = Task.FromException<string>(e);
        }
    }

    static Task<string> Fetch(string address)
    {
        var uri = new Uri(address);
        if (uri.IsFile)
        {
            return Task.FromResult(File.Exists(uri.LocalPath) ? File.ReadAllText(uri.LocalPath) : string.Empty);
        }
        return client.GetStringAsync(uri);
    }

    void Update()
    {
        if (pending == null) return;
        var task = pending;
        pending = null;
        bool success = true;
        string error = string.Empty;
        try
        {
            // The page is waited for here, so it is in by the frame after Load.
            page = task.GetAwaiter().GetResult();
        }
        catch (Exception e)
        {
            page = string.Empty;
            success = false;
            error = e.Message;
        }
        if (OnLoadComplete != null) OnLoadComplete(this, success, error);
    }
}

/// <summary>A url handed to the game: its scheme, the rest up to the query as path, and the query as args.</summary>
public struct UniWebViewMessage
{
    public string rawMessage;
    public string scheme;
    public string path;
    public Dictionary<string, string> args;

    public UniWebViewMessage(string rawMessage)
    {
        this.rawMessage = rawMessage;
        args = new Dictionary<string, string>();
        string rest = rawMessage ?? string.Empty;
        int colon = rest.IndexOf("://", StringComparison.Ordinal);
        scheme = colon < 0 ? string.Empty : rest.Substring(0, colon);
        rest = colon < 0 ? rest : rest.Substring(colon + 3);
        int hash = rest.IndexOf('#');
        if (hash >= 0) rest = rest.Substring(0, hash);
        int question = rest.IndexOf('?');
        path = Uri.UnescapeDataString(question < 0 ? rest : rest.Substring(0, question));
        if (question < 0) return;
        foreach (var pair in rest.Substring(question + 1).Split('&'))
        {
            if (pair.Length == 0) continue;
            int eq = pair.IndexOf('=');
            var key = Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq));
            args[key] = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
        }
    }
}

public struct UniWebViewEdgeInsets
{
    public int top;
    public int left;
    public int bottom;
    public int right;

    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
    {
        top = aTop;
        left = aLeft;
        bottom = aBottom;
        right = aRight;
    }
}
