/*
 * Draws a debug label with device name, memory figures and the current GameModel's timing values,
 * re-reading memory about once a second.
 */
using UnityEngine;
using System;
using Solleren.NativeCodes;
using Solleren.TSS.Models;

public class MemoryUsageDisplay : MonoBehaviour {
	private float elapsedTime = 0f;
	private UInt32 usedMemory = 0;
	private UInt32 availMemory = 0;
	private UInt32 memorySize = 0;
	/// <summary>
	/// Static, so each enable of any instance advances it, and the label color is picked from it
	/// modulo the five-color palette.
	/// </summary>
	private static int colindex = 0;
	string deviceName = "hoge";

	// Use this for initialization
	void Start () {
		deviceName = SystemBinding.GetDeviceName();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable(){
		colindex++;
	}

	void OnGUI()
	{
		elapsedTime += Time.deltaTime;

		// Memory is re-queried only after more than a second of accumulated delta time; between
		// refreshes the last values are redrawn.
		if (elapsedTime > 1.0f) {
			elapsedTime = 0f;
			usedMemory = SystemBinding.GetMemoryUsage ();
			availMemory = SystemBinding.GetAvailMemory();
			memorySize = SystemBinding.GetMemorySize();
		}

		Color[] colors = new Color[] {Color.white,Color.green,Color.magenta,Color.cyan,Color.yellow};
		// For example, after three enables colindex is 3 and 3 % 5 selects cyan.
		GUI.color = colors[colindex%colors.Length];
		// Integer division by 1024u truncates each byte count to whole kilobytes.
		var text = deviceName + " : " + (usedMemory/1024u).ToString ("#,0") + " / "
			+ (availMemory/1024u).ToString ("#,0") + " / " + (memorySize/1024u).ToString ("#,0") + "kbyte";
		text += "\nRequestStartTime:" + GameModel.Current.RequestStartTime.ToString("MM/dd HH:mm:ss");
		text += "\nServerTime:" + GameModel.Current.ServerTime.ToString("MM/dd HH:mm:ss");
		text += "\nRequestTime(sec):" + GameModel.Current.RequestTime.TotalSeconds;
		text += "\nResponseTime(sec):" + GameModel.Current.ResponseTime.TotalSeconds;
		text += "\nTimeDifferenceWithServer(sec):" + GameModel.Current.TimeDifferenceWithServer.TotalSeconds;
		GUI.Label (new Rect(Screen.width*0.2f, 0, 350, 100), text);
	}
}
