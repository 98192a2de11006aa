/*
 * Forwards age confirmation requests from the purchase controller to its panel, passing along the
 * isSceneBackWhenClose flag unchanged.
 */
using EZGUI;

using UnityEngine;

public class PurchaseAnywherePanelGroup : MonoBehaviour
{
    [SerializeField]
    AgeConfirmationPanel ageConfirmationPanel;
        
    /// <summary> 生年月日確認ポップアップを表示 </summary>
    /// <param name="isSceneBackWhenClose">閉じたときにシーンを戻すフラグ</param>
    public void OpenAgeConfirmationPanel(bool isSceneBackWhenClose)
    {
        this.ageConfirmationPanel.Open( isSceneBackWhenClose );
    }
}
