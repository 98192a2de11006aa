/*
 * A tab button that carries a dungeon id and a selected state. Setting Selected shows one of two
 * background sprites and hides the other. Clicks on the wrapped button raise OnClick through a
 * UniRx subscription tied to this component.
 */
using UniRx;
using UnityEngine;

public class DungeonAllianceInfoTabButtonView : NGUIBase, ITabButton
{

    [SerializeField]
    NGUIButton button;

    [SerializeField]
    UISprite selectedBackgroundSprite;

    [SerializeField]
    UISprite backgroundSprite;

    bool selected;

    /// <summary>
    /// Starting from an empty delegate lets onClick be invoked without a null check when no one has
    /// subscribed.
    /// </summary>
    System.Action onClick = () => {};

    public event System.Action OnClick {
        add {
            onClick += value;
        }

        remove {
            onClick -= value;
        }
    }

    /// <summary>
    /// DungeonId is only stored here; it does not affect how the button is shown.
    /// </summary>
    public int DungeonId { get; set; }

    public string Text {
        get {
            return button.Text;
        }
        set {
            button.Text = value;
        }
    }

    public bool Selected {
        get {
            return selected;
        }

        set {
            selected = value;
            if (selected) {
                selectedBackgroundSprite.gameObject.SetActive (true);
                backgroundSprite.gameObject.SetActive (false);
            } else {
                selectedBackgroundSprite.gameObject.SetActive (false);
                backgroundSprite.gameObject.SetActive (true);
            }
        }
    }

    void Awake()
    {
        button.OnClickAsObservable ().Subscribe (_ => {
            // AddTo(this) disposes this subscription when the component is destroyed.
            onClick();
        }).AddTo (this);
    }
}
