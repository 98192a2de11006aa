/*
 * Fills one row of the growth detail list with a character's before and after values: slot 0 of
 * each text array shows combat power, slots 1 onward show status values, and slot 7 shows skill
 * experience when it is known.
 */
using UnityEngine;
using System.Linq;

using Solleren.TSS.RPC;

using Solleren.TSS.Constant;

using Solleren.TSS.Models;

public class DungeonGrowthDetailElement : MonoBehaviour {

    [SerializeField] public EZGUI.SpriteText characterName;
    [SerializeField] public EZGUI.SpriteText[] beforeParamTexts;
    [SerializeField] public EZGUI.SpriteText[] afterParamTexts;

	public void RefreshView(DungeonCharacterGrowInfo info, DungeonCardModel dungeonCardModel) { 
        characterName.Text = dungeonCardModel.Cards.GetCardAndMaster(info.CardId).Master.CharacterName;

        int diff = info.AfterCombatPower - info.BeforeCombatPower;
        beforeParamTexts[0].Text = info.BeforeCombatPower.ToString() + GetStatusDiffText(diff);
        afterParamTexts[0].Text = TermDefinition.Instance.DesignRightArrow + " [#FF3C3C]" + info.AfterCombatPower.ToString();

        for (int i = 0; i < info.BeforeStatus.Count(); i++)
        {
            // Subtracting as decimal avoids binary noise: for doubles 1.3 - 1.1 gives
            // 0.2000000000000002, as decimals 0.2; the result then goes to Constants.ToRoundDown
            // with 2.
            decimal rawDiff = (decimal)info.AfterStatus[i] - (decimal)info.BeforeStatus[i];
            double roundedDiff = Constants.ToRoundDown((double)rawDiff, 2);
            beforeParamTexts[i + 1].Text = info.BeforeStatus[i].ToString() + GetStatusDiffText(roundedDiff);
            afterParamTexts[i + 1].Text = TermDefinition.Instance.DesignRightArrow + " [#FF3C3C]" + info.AfterStatus[i];
        }

        // Skill experience is written only when BeforeSkillExp has a value; AfterSkillExp is then
        // read through Value.
        if (info.BeforeSkillExp != null) {
            var skillExpDiff = info.AfterSkillExp.Value - info.BeforeSkillExp.Value;
            beforeParamTexts[7].Text = info.BeforeSkillExp.ToString() + GetStatusDiffText(skillExpDiff);
            afterParamTexts[7].Text = TermDefinition.Instance.DesignRightArrow + " [#FF3C3C]" + (info.AfterSkillExp).ToString();
        }
	}

    /// <summary>
    /// A diff of 5 yields " (+5)" wrapped in colour markup.
    /// </summary>
    private string GetStatusDiffText(double diff)
    {
        return " ([#66ccff]+" + diff + "[#FFFFFF])";
    }

    public void ClearData()
    {
        this.characterName.Text = string.Empty;
        for (int i = 0; i < this.beforeParamTexts.Length; i++)
        {
            this.beforeParamTexts[i].Text = string.Empty;
        }
        for (int i = 0; i < this.afterParamTexts.Length; i++)
        {
            this.afterParamTexts[i].Text = string.Empty;
        }
    }
}
