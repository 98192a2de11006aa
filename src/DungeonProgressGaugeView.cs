/*
 * Draws a dungeon's progress gauge. For an area dungeon, the label and bar show the share of
 * unlocked areas, and a partition line marks each reward threshold. For any other dungeon, they
 * show its hunt rate. Each call first clears the partition lines made by the previous call.
 */
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class DungeonProgressGaugeView : NGUIBase{

    [SerializeField]
    private UILabel gaugeLabel;
    [SerializeField]
    private UISprite gaugeBar;
    [SerializeField]
    private UISprite gaugeFrame;
    [SerializeField]
    private GameObject gaugePartitionLine;
    [SerializeField]
    private UIProgressBar progressBar;

    public void RefreshView(IDungeonData data){
        // Old lines are found by the "Partition" name prefix given at creation. Unity defers
        // Destroy to the end of the frame, so destroying children does not disturb this loop.
        foreach (Transform child in transform){
            if (child.name.StartsWith("Partition")){
                GameObject.Destroy(child.gameObject);
            }
        }
        if (data is AreaDungeon) {
            var areaDungeon = (AreaDungeon)data;
            if (areaDungeon.AreaCount != 0) {
                // Example: 3 of 8 areas unlocked gives 0.375. The bar is set to 0.375, and the
                // label reads 37% because the int cast truncates.
                var progressRate = (float)areaDungeon.UnlockedAreaCount / (float)areaDungeon.AreaCount;
                gaugeLabel.text = ((int)(progressRate * 100)) + "%";
                progressBar.value = progressRate;
            } else {
                CustomDebug.Log("<color=red>AreaCount is zero.</color>");
                gaugeLabel.text = string.Empty;
                progressBar.value = 0.0f;
            }

            if (areaDungeon.AreaCountListNecessaryToReward != null && areaDungeon.AreaCountListNecessaryToReward.Count > 0) {
                float gaugeWidth = gaugeBar.width;
                for (int i = 0; i < areaDungeon.AreaCountListNecessaryToReward.Count; i++) {
                    var areaCountNecessaryToReward = areaDungeon.AreaCountListNecessaryToReward[i];
                    if (areaCountNecessaryToReward != null) {
                        var partitionLine = NGUIUtility.InstantiateGetComponent<UISprite>(gameObject, gaugePartitionLine);
                        partitionLine.name = "Partition" + i;
                        partitionLine.depth = gaugeFrame.depth - 1;
                        // The offset is measured from the bar's center. With AreaCount 10, a
                        // threshold of 4 and width 200, x = 4/10*200 - 100 = -20. Null entries are
                        // skipped but still use up their index in the name.
                        var x = (float)(areaCountNecessaryToReward.Value) / (float)(areaDungeon.AreaCount) * gaugeWidth - gaugeWidth / 2;
                        partitionLine.transform.localPosition = new Vector3(x, 0, 0);
                    }
                }
            }
        } else {
            // Any data that isn't an AreaDungeon must be a Dungeon, or this cast throws. HuntRate
            // is a percentage, so 45.5 shows "45.5%" and sets the bar to 0.455.
            var dungeon = (Dungeon)data;
            double huntRate = dungeon.HuntRate;
            gaugeLabel.text = huntRate + "%";
            progressBar.value = (float)huntRate * 0.01f;
        }
    }
}
