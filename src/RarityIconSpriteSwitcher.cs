/*
 * Keeps the UISprite on the same object showing the icon for one rarity value. The serialized
 * value is applied in Start, and later assignments to the Rarity property swap the sprite name at
 * once.
 */
using Solleren.TSS.RPC;
using UnityEngine;

public class RarityIconSpriteSwitcher : NGUIBase
{
    //--------------------------------------------
    //! Variables
    //--------------------------------------------
    [SerializeField]
    private Rarity rarity = Rarity.Common;
    public Rarity Rarity
    {
        get { return rarity; }
        set { rarity = value; SetIconUVs(rarity); }
    }

    void Awake() { }

    /// <summary>
    /// Applies the value set in the Inspector, which reaches the field directly and never passes
    /// through the setter.
    /// </summary>
    void Start() { SetIconUVs(Rarity); }

    void Update() { }

    // アイコンの見た目の切り替え
    private void SetIconUVs(Rarity type)
    {
        rarity = type;
        // A UISprite must exist on the same GameObject; it is looked up on every call.
        UISprite sprite = GetComponent<UISprite>();
        // Values without a case still get stored, but the sprite name stays unchanged.
        switch(type)
        {
        case Rarity.Common:
            sprite.spriteName = "RarityIconC";
            break;
        case Rarity.Uncommon:
            sprite.spriteName = "RarityIconUC";
            break;
        case Rarity.Rare:
            sprite.spriteName = "RarityIconR";
            break;
        case Rarity.SuperRare:
            sprite.spriteName = "RarityIconSR";
            break;
        case Rarity.UltraRare:
            sprite.spriteName = "RarityIconUR";
            break;
        case Rarity.GeruRare:
            sprite.spriteName = "RarityIconGR";
            break;
        case Rarity.Legend:
            sprite.spriteName = "RarityIconL";
            break;
        }
    }
}
