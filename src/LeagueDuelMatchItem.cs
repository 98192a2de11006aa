/*
 * A row showing one match's position name and result text; Initialize blanks both labels, and
 * SetParams writes the given strings unchanged.
 */
using UnityEngine;
using EZGUI;

public class LeagueDuelMatchItem : MonoBehaviour {

    [SerializeField]
    private SpriteText positionName;
	[SerializeField]
	private SpriteText matchResultText;

    public void Initialize()
    {
        this.positionName.Text = string.Empty;
        this.matchResultText.Text = string.Empty;
    }

    public void SetParams( string positionName, string matchResultText )
    {
        this.positionName.Text = positionName;
        this.matchResultText.Text = matchResultText;
    }
}
