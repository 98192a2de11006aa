/*
 * Shows clear progress as a whole-number percentage label and a matching progress bar value.
 */
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// ゲージ表示
/// </summary>
public class TowerProgressGaugeView : NGUIBase
{
    [SerializeField]
    UILabel gaugeLabel;
    [SerializeField]
    UISprite gaugeBar;
    [SerializeField]
    UISprite gaugeFrame;
    [SerializeField]
    GameObject gaugePartitionLine;
    [SerializeField]
    UIProgressBar progressBar;

    /// <summary>
    /// 表示更新
    /// </summary>
    /// <param name="clearNum"></param>
    /// <param name="max"></param>
    public void RefreshView(int clearNum, int max)
    {
        // パーセント更新
        int percent = (int)((float)clearNum / (float)max * 100f);
        // The percentage is truncated rather than rounded: 2 of 3 gives 66.66, which becomes 66,
        // shown as 66% with a bar value of 0.66.
        gaugeLabel.text = percent + "%";
        progressBar.value = percent * 0.01f;
    }
}
