/*
 * Prefixes text with a color tag and shows it in one label.
 */
using UnityEngine;

public class TextPageView : MonoBehaviour 
{
    [SerializeField]
    UILabel label;

    public void Initialize(string text)
    {
        label.text = "[000000]" + text;
    }
}
