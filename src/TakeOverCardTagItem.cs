/*
 * Exposes the label that a tag row uses for its world heading.
 */
using UnityEngine;
using EZGUI;

public class TakeOverCardTagItem : MonoBehaviour
{
    [SerializeField]
    SpriteText takeOverCardsOfWorld;

    public SpriteText TakeOverCardsOfWorld
    {
        get { return takeOverCardsOfWorld; }
    }
}
