/*
 * Puts the given warning text into its label, then writes the label's position back unchanged.
 */
using UniRx;
using UnityEngine;

public class DrawnWarningListItem : MonoBehaviour
{
    [SerializeField] private UILabel warningText;

    public void SetText(string text)
    {
        warningText.text = text;
        var pos = warningText.transform.localPosition;
        warningText.transform.localPosition = pos;
    }
}
