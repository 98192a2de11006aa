/*
 * Renders one chat message as an hour:minute time, a name and a body, with each text cut to a
 * width measured by the body's SpriteText.
 */
using EZGUI;
using UnityEngine;
using System;

public class WarChatMessageView : MonoBehaviour {

	[SerializeField]
	public SpriteText Time;
	[SerializeField]
	public SpriteText Name;
	[SerializeField]
	public SpriteText Text;

	public void SetData(Solleren.TSS.RPC.WarChatMessage message) 
	{
		var time = DateTime.Parse(message.Time);
		Time.Text = string.Format("{0:d2}:{1:d2}", time.Hour, time.Minute);
		Name.Text = TruncateString(message.Name, 44);
		var text = TruncateString(message.Text, 296); // 5行
		Text.Text = text;
	}

	string TruncateString(string str, int maxWidth)
	{
		if (Text.GetWidth(str) <= maxWidth)
		{
			return str;
		}

		// Drops one trailing character per pass until the measured width fits.
		while (Text.GetWidth(str) > maxWidth)
		{
			str = str.Substring(0, str.Length - 1);
		}

		return str;
	}
}
