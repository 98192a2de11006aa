/*
 * Draws two immediate-mode GUI buttons at fixed screen positions: one opens a web page through the
 * game's web view controller and the other closes it.
 */
using UnityEngine;
using Solleren.TSS.Models;

public class CallUIWebViewTest : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnGUI()
    {
        // Open
        if ( GUI.Button( new Rect( 0, 480, 200, 200 ), "Call Html" ))
        {
            GameModel.Current.WebViewController.Open("http://www.yahoo.co.jp");
        }

        // Close
        if ( GUI.Button( new Rect( 300, 480, 200, 200 ), "Close" ))
        {
            GameModel.Current.WebViewController.Close();
        }
    }
}
