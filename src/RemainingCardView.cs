/*
 * One row of the box-lottery remaining list. SetParams writes the remaining count into a term,
 * sets the rarity icon, picks the gauge bar's texture region for that rarity, and sizes the bar in
 * proportion to remaining over maximum. BoxLotTopView creates, positions, refreshes and destroys
 * these rows.
 */
using UnityEngine;
using EZGUI;

public class RemainingCardView : MonoBehaviour
{
    /// <summary>
    /// Bar width bounds: a full box draws at 90, and any non-zero remainder is drawn at least 3
    /// wide.
    /// </summary>
    private const float gaugeBarMaxWidth = 90f;
    private const float gaugeBarMinWidth = 3f;

    #region GaugeBarUVs
    /// <summary>
    /// Texture regions applied with SetUVs, one per rarity. A rarity outside the five cases keeps
    /// the previous region.
    /// </summary>
    private readonly Rect lGaugeBarUVs = new Rect(0.7148438f, 0.45117188f, 0.01855469f, 0.01855469f);
    private readonly Rect grGaugeBarUVs = new Rect(0.7148438f, 0.5390625f, 0.01855469f, 0.01855469f);
    private readonly Rect urGaugeBarUVs = new Rect(0.7148438f, 0.5175781f, 0.01855469f, 0.01855469f);
    private readonly Rect srGaugeBarUVs = new Rect(0.7148438f, 0.49609375f, 0.01855469f, 0.01855469f);
    private readonly Rect rGaugeBarUVs = new Rect(0.7148438f, 0.4736328f, 0.01855469f, 0.01855469f);
    #endregion

    #region SerializeField
    [SerializeField]
    private SpriteText remainingCountText;
    [SerializeField]
    private UISlicedSprite gaugeBar;
    [SerializeField]
    private RarityIconSpriteView rarityIcon;
    #endregion

    public void SetParams(Solleren.TSS.RPC.Rarity rarity, int remainingCount, int maxCount)
    {
        remainingCountText.Text = string.Format(TermDefinition.Instance.RemainingCardN, remainingCount);
        SetRarity(rarity);
        SetGaugeBarWidth(remainingCount, maxCount);
    }

    private void SetRarity(Solleren.TSS.RPC.Rarity rarity)
    {
        rarityIcon.Rarity = rarity;

        switch (rarity)
        {
            case Solleren.TSS.RPC.Rarity.Legend:
                gaugeBar.SetUVs(lGaugeBarUVs);
                break;
            case Solleren.TSS.RPC.Rarity.GeruRare:
                gaugeBar.SetUVs(grGaugeBarUVs);
                break;
            case Solleren.TSS.RPC.Rarity.UltraRare:
                gaugeBar.SetUVs(urGaugeBarUVs);
                break;
            case Solleren.TSS.RPC.Rarity.SuperRare:
                gaugeBar.SetUVs(srGaugeBarUVs);
                break;
            case Solleren.TSS.RPC.Rarity.Rare:
                gaugeBar.SetUVs(rGaugeBarUVs);
                break;
        }
    }

    private void SetGaugeBarWidth(int remainingCount, int maxCount)
    {
        // Width is 90 / max * remaining; for example, 2 of 30 left gives 6. A max of 0 gives 0.
        float barWidth = maxCount != 0 ? gaugeBarMaxWidth / maxCount * remainingCount : 0f;

        // Only positive widths are clamped. An empty rarity draws a zero-width bar, while 1 of 60
        // (width 1.5) is raised to 3.
        if (barWidth > 0f)
        {
            barWidth = Mathf.Clamp(barWidth, gaugeBarMinWidth, gaugeBarMaxWidth);
        }
        gaugeBar.SetSize(barWidth, gaugeBar.height);
    }

    /// <summary>
    /// The inner call resolves to UnityEngine.Object.Destroy with the row's GameObject, not to this
    /// parameterless method, so the whole row is removed.
    /// </summary>
    public void Destroy()
    {
        Destroy(this.gameObject);
    }
}
