/*
 * Shows one ally-versus-foe row with a score, used both for the team total and for each member
 * match. Awake records the local position of the Texts child. OnDisable restores that position and
 * sets every child text's tint alpha to 0, so each showing starts from the same layout and hidden
 * state.
 */
using UnityEngine;

public class LeagueTeamResultView : MonoBehaviour
{
    [SerializeField]
    private EZGUI.SpriteText ally;
    [SerializeField]
    private EZGUI.SpriteText foe;
    [SerializeField]
    private EZGUI.SpriteText result;

    private Transform _texts;
    private Vector3 _textPosition = new Vector3();

    private void Awake()
    {
        _texts = transform.FindChild("Texts");
        _textPosition = _texts.localPosition;
    }

    public void SetData(string allyName, string foeName, string score)
    {
        ally.Text = allyName;
        foe.Text = foeName;
        result.Text = score;

        // change other object's color
        if (this.name == "TeamResult")
        {
            // Only the object named TeamResult gets its two names tinted to half alpha; member
            // rows keep their material tint.
            ally.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
            foe.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
        }
    }

    // Reset materials to original
    private void OnDisable()
    {
        _texts.localPosition = _textPosition;
        foreach (var child in _texts.transform)
        {
            var text = ((Transform)child).GetComponent<EZGUI.SpriteText>();
            if (text != null)
            {
                text.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.0f));
            }
        }
    }
}
