/*
 * Lets the user type a URL and open it in the game's web view, and keeps one bookmarked URL and
 * name in PlayerPrefs. Start seeds the bookmark on first run and wires the three buttons, and each
 * handler acts only on a tap. Recording overwrites the single bookmark, and the bookmark button
 * copies it back into both text fields.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS;
using Solleren.TSS.Models;

public class UrlPanelController : MonoBehaviour {

	public const string keyCheckDesignUrl = "CheckDesignUrl";
	public const string keyCheckDesignUrlBookmarkName = "CheckDesignUrlBookmarkName";

	[SerializeField] UITextField urlInput;
	[SerializeField] UIButton openHtmlBtn;
	[SerializeField] UIButton recordBookmarkBtn;
	[SerializeField] UIButton bookmarkBtn;
	[SerializeField] UITextField nameInput;

	// Use this for initialization
	void Start () {
		// Runs only when the URL key is absent, so a saved bookmark is never replaced at startup.
		if(!PlayerPrefs.HasKey(keyCheckDesignUrl)){
			PlayerPrefs.SetString(keyCheckDesignUrl,"http://designcheck.example/~designer/list.html");		
			PlayerPrefs.Save();
			PlayerPrefs.SetString(keyCheckDesignUrlBookmarkName,"designer");		
			PlayerPrefs.Save();
			bookmarkBtn.Text = PlayerPrefs.GetString(keyCheckDesignUrlBookmarkName);
		}
		openHtmlBtn.SetInputDelegate (OnOpenUrl);
		recordBookmarkBtn.SetInputDelegate (OnRecordBookmark);
		bookmarkBtn.SetInputDelegate (OnBookmark);
		bookmarkBtn.Text = PlayerPrefs.GetString (keyCheckDesignUrlBookmarkName);
		urlInput.Text = "http://designcheck.example/~designer/list.html";
	}

	void OnOpenUrl(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			// Dismisses this object's UIPanel and closes the web view before reopening it with the
			// typed URL.
			var m_panel = gameObject.GetComponent<UIPanel>();
			m_panel.Dismiss();
			GameModel.Current.WebViewController.Close();
			GameModel.Current.WebViewController.Open(urlInput.Text);
		}
	}

	void OnBookmark(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			var url = PlayerPrefs.GetString(keyCheckDesignUrl);
			urlInput.Text = url;
			nameInput.Text = PlayerPrefs.GetString(keyCheckDesignUrlBookmarkName);
		}
	}

	void OnRecordBookmark(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			PlayerPrefs.SetString(keyCheckDesignUrl,urlInput.Text);		
			PlayerPrefs.SetString(keyCheckDesignUrlBookmarkName,nameInput.Text);		
			// Refreshes the bookmark button caption so it matches the name just stored.
			bookmarkBtn.Text = PlayerPrefs.GetString(keyCheckDesignUrlBookmarkName);
			PlayerPrefs.Save();
		}
	}
}
