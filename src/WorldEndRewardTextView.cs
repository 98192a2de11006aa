/*
 * Shows a message label, treating null text as empty and prefixing NGUI's black color tag.
 */
using UnityEngine;
using Solleren.TSS.Infrastructure;

public class WorldEndRewardTextView : MonoBehaviour
{
    [SerializeField] private UILabel message;
    
    public void Initialize(string text)
    {
        if (text == null) text = string.Empty;
        message.text = "[000000]" + text;
    }
}
