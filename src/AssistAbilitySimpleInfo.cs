/*
 * Shows a card's assist ability name with its level and the text for experience to the next level,
 * or the term for nothing when the card lacks ability data or its master.
 */
using UnityEngine;

using EZGUI;

using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// アシストアビリティのシンプルな情報Viewクラス
/// </summary>
public class AssistAbilitySimpleInfo : MonoBehaviour
{
    [SerializeField]
    private SpriteText abilityNameText;
    [SerializeField]
    private SpriteText nextLevelExp;

    /// <summary>
    /// 初期化を行う
    /// </summary>
    private void Initialize()
    {
        abilityNameText.Text = string.Empty;
        nextLevelExp.Text = string.Empty;
    }

    /// <summary>
    /// ペアデータを設定
    /// </summary>
    /// <param name="pair">ペアデータ</param>
    public void SetData(CardMasterPair pair)
    {
        // Clearing both fields first keeps the experience text empty in the no-ability case, where
        // only the name field is set.
        Initialize();
        var abilityData = pair.Card.AssistAbility;
        var abilityMaster = pair.Card.GetAssistAbilityMaster();
        var terms = TermDefinition.Instance;

        if (abilityData == null || abilityMaster == null) {
            abilityNameText.Text = terms.Nothing;
        } else {
            abilityNameText.Text = abilityMaster.AbilityName + " Lv" + abilityData.AssistAbilityLevel;
            nextLevelExp.Text = abilityMaster.GetNextLevelExpText(abilityData);
        }
    }
}
