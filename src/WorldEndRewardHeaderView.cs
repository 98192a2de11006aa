/*
 * Sets a header label's text, treating null as empty and prefixing NGUI's black color tag.
 */
using UnityEngine;
using Solleren.TSS.Infrastructure;

public class WorldEndRewardHeaderView : MonoBehaviour
{
    [SerializeField] private UILabel title;

    public void Initialize(string titleText)
    {
        if (titleText == null) titleText = string.Empty;
        title.text = "[000000]" + titleText;
    }
}
