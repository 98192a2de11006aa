/*
 * Appends timestamped text to an EZGUI scroll list as on-screen console lines, splitting long text
 * into chunks that fit the list width. HandleLog matches Unity's log-callback signature and adds
 * the stack trace only for errors and exceptions.
 */
using UnityEngine;
using System;
using EZGUI;

public class DebugConsole : MonoBehaviour {

	[SerializeField]
	Transform ListItemPrehub;
	
	[SerializeField]
	GameObject ConsoleObject;
	
	// Use this for initialization
	void Start () 
	{

	}
	
	void HandleLog (string logString,string stackTrace, LogType type) 
	{
		string trcString = (type == LogType.Error || type == LogType.Exception) ? " " + stackTrace : string.Empty;
		this.WriteConsole(logString + trcString);
	}

	void WriteConsole(string text)
	{
		UIScrollList scroll = this.ConsoleObject.GetComponent<UIScrollList>();
		const int fontSize = 7;		
		// Each glyph is taken as 7 units wide, so a viewable width of 350 gives 50 characters per
		// list item.
		int maxCharNum = (int) (scroll.viewableArea.x / fontSize);
		string remainstring = DateTime.Now.ToString("HH:mm:ss") + " : " + text;
		while(remainstring.Length > 0)
		{
			Transform newListItem = Instantiate(this.ListItemPrehub, Vector3.zero, Quaternion.identity) as Transform;
			SpriteText listItemText =  newListItem.GetComponentInChildren<SpriteText>();
			listItemText.SetCharacterSize(15);
			string currentLineString = string.Empty;
			
			if(remainstring.Length <= maxCharNum)
			{
				currentLineString = remainstring;
				remainstring = string.Empty;
			}
			else
			{
				currentLineString = remainstring.Substring(0, maxCharNum);
				remainstring = remainstring.Substring(maxCharNum, remainstring.Length - maxCharNum);
			}

			//表示
			listItemText.Text = currentLineString;
			scroll.AddItem(newListItem.gameObject);
			// The oldest items are removed from the front, so the list holds at most 100 entries
			// after each add.
			while (scroll.Count > 100)
			{
				scroll.RemoveItem(0, true);
			}
			
			scroll.ScrollListTo(1);
		}
    }
}
