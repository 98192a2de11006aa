/*
 * Shows one ranking row as a label, a rank and a point count in text; the RankingEntry overload
 * forwards the entry's Rank and Point.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.RPC;

public class WarInformationPersonalRankingItemView : MonoBehaviour
{
    [SerializeField]
    private SpriteText labelText;

    [SerializeField]
    private SpriteText pointText;

    [SerializeField]
    private SpriteText rankText;

    public void SetData(string label, RankingEntry entry)
    {
        SetData(label, entry.Rank, entry.Point);
    }

    public void SetData(string label, int rank, int point)
    {
        labelText.Text = label;
        rankText.Text = rank.ToString();
        pointText.Text = point.ToString();
    }
}
