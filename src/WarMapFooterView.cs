/*
 * Sets the footer notice text from the term table on Initialize.
 */
using UnityEngine;
using EZGUI;

public class WarMapFooterView : MonoBehaviour
{

	[SerializeField]
	SpriteText updateIntervalNotice;

	public void Initialize()
	{
		this.updateIntervalNotice.Text = TermDefinition.Instance.WarUserNumUpdateNotice;
	}
}
