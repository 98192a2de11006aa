/*
 * Shows the dungeon screen title and the hunting-unit counter.
 */
using UnityEngine;
using EZGUI;

/// <summary>
/// ダンジョン画面
/// </summary>
public class DungeonView : MonoBehaviour
{
    // 討伐ユニット数
    [SerializeField] private SpriteText unitCountText;
    
    // タイトル
    [SerializeField] private EZGUI.SpriteText titleText;

    /// <summary>
    /// 画面表示の設定
    /// </summary>
    public void SetData (string message, int huntingUnitNum, int huntingUnitMaxNum)
    {
        titleText.Text = message;
        SetHuntUnitNum(huntingUnitNum, huntingUnitMaxNum);
    }

    /// <summary>
    /// テキスト表示設定
    /// </summary>
    public void SetHuntUnitNum(int huntingUnitNum, int huntingUnitMaxNum)
    {
        // The first tag is used once the count reaches or passes the maximum, as in 3/3. Otherwise
        // the second tag is used.
        var color = (huntingUnitNum >= huntingUnitMaxNum) ? "[#FF3C3C]" : "[#FFFFFF]";
        unitCountText.Text = TermDefinition.Instance.HuntingUnitCountLabel + color + huntingUnitNum + "/" + huntingUnitMaxNum;
    }
}
