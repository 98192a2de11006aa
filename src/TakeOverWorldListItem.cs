/*
 * Exposes the button and three text widgets of one world row through read-only properties, which
 * the controller fills from each TakingOverWorldInfo; WorldId is separate settable state.
 */
using EZGUI;
using UnityEngine;

public class TakeOverWorldListItem : MonoBehaviour
{
    public int WorldId { get; set; }

    [SerializeField]
    UIButton selectionButton;

    [SerializeField]
    SpriteText worldName;

    [SerializeField]
    SpriteText userName;

    [SerializeField]
    SpriteText cardNum;

    public UIButton SelectionButton{ get { return selectionButton; } }

    public SpriteText WorldName{ get { return worldName; } }

    public SpriteText UserName{ get { return userName; } }

    public SpriteText CardNum{ get { return cardNum; } }
}
