/*
 * Shows one rarity icon by pointing an EZGUI SimpleSprite on the same GameObject at one cell of a
 * shared sprite sheet. Start applies the serialized rarity, and assigning the Rarity property
 * applies a new one at once. Both paths go through SetIconUVs, which stores the value and picks a
 * rect from RarityIconUVs. Because of ExecuteInEditMode, Start also runs in the editor, so the
 * icon matches the inspector value there too.
 */
using UnityEngine;
using UnityEngine.UI;
using Solleren.UnityUtility;

[ExecuteInEditMode()]
public class RarityIconSpriteView : MonoBehaviour
{
    #region serialize field
    [SerializeField] private Solleren.TSS.RPC.Rarity rarity = Solleren.TSS.RPC.Rarity.Common;
    #endregion

    #region enum

    public enum RarityIconType
	{
		Common,
		Uncommon,
		Rare,
        SuperRare,
        UltraRare,
        GeruRare,
        Legend,
	}

    #endregion

    /// <summary>
    /// Normalized UV rects on a grid of cells 0.20703125 wide and 0.4140625 high. Indices 0 to 3
    /// fill the row at y 0 and indices 4 to 6 fill the row above it; for example, index 3 starts at
    /// x 3 × 0.20703125 = 0.62109375.
    /// </summary>
    private readonly UnityEngine.Rect[] RarityIconUVs = new UnityEngine.Rect[]
	{
        new UnityEngine.Rect(0, 0, 0.20703125f, 0.4140625f),
        new UnityEngine.Rect(0.20703125f , 0, 0.20703125f, 0.4140625f),
        new UnityEngine.Rect(0.4140625f, 0, 0.20703125f, 0.4140625f),
        new UnityEngine.Rect(0.62109375f, 0, 0.20703125f, 0.4140625f),
        new UnityEngine.Rect(0, 0.4140625f, 0.20703125f, 0.4140625f),
        new UnityEngine.Rect(0.20703125f, 0.4140625f, 0.20703125f, 0.4140625f),
        new UnityEngine.Rect(0.4140625f, 0.4140625f, 0.20703125f, 0.4140625f),
	};

    #region property

    public Solleren.TSS.RPC.Rarity Rarity
    {
        get { return rarity; }
        set
        {
            rarity = value;
            SetIconUVs(rarity);
        }
    }

    #endregion

    #region System method

    // Use this for initialization
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        SetIconUVs(Rarity);
    }

    // Update is called once per frame
    void Update()
    {

    }

    #endregion

    #region private method

    private void SetIconUVs(Solleren.TSS.RPC.Rarity type)
    {
        rarity = type;

        // The sprite is looked up on every call, so a SimpleSprite must already be on this
        // GameObject before Start runs or Rarity is assigned.
        var image = GetComponent<EZGUI.SimpleSprite>();
        // A rarity with no case here leaves the sprite's current UVs unchanged, although the field
        // is still updated.
        switch (type)
        {
            case Solleren.TSS.RPC.Rarity.Common:
                image.SetUVs(RarityIconUVs[0]);
                break;
            case Solleren.TSS.RPC.Rarity.Uncommon:
                image.SetUVs(RarityIconUVs[1]);
                break;
            case Solleren.TSS.RPC.Rarity.Rare:
                image.SetUVs(RarityIconUVs[2]);
                break;
            case Solleren.TSS.RPC.Rarity.SuperRare:
                image.SetUVs(RarityIconUVs[3]);
                break;
            case Solleren.TSS.RPC.Rarity.UltraRare:
                image.SetUVs(RarityIconUVs[4]);
                break;
            case Solleren.TSS.RPC.Rarity.GeruRare:
                image.SetUVs(RarityIconUVs[5]);
                break;
            case Solleren.TSS.RPC.Rarity.Legend:
                image.SetUVs(RarityIconUVs[6]);
                break;
        }
    }

    #endregion
}
