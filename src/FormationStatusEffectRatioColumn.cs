/*
 * Fills one table row: a parameter name and three texts for the advanced, middle and rear guard
 * positions. Rows can be filled from raw strings or from three FormationRatio values that are
 * turned into colored percentage text. A header row can be filled with position names taken from a
 * formation's first three positions.
 */
using System;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class FormationStatusEffectRatioColumn : MonoBehaviour
{
    [SerializeField]
    private SpriteText parameterName;
    [SerializeField]
    private SpriteText advancedGuardRatioText;
    [SerializeField]
    private SpriteText middleGuardRatioText;
    [SerializeField]
    private SpriteText rearGuardRatioText;

    public void SetData(string parameterName, string advancedGuardText, string middleGuardText, string rearGuardText)
    {
        this.parameterName.Text = parameterName;
        this.advancedGuardRatioText.Text = advancedGuardText;
        this.middleGuardRatioText.Text = middleGuardText;
        this.rearGuardRatioText.Text = rearGuardText;
    }

    public void SetData(FormationRatio advanced, FormationRatio middle, FormationRatio rear)
    {
        // The row label is taken from the advanced-guard ratio only, so the three ratios are
        // expected to describe the same parameter.
        this.parameterName.Text = advanced.ParameterName;
        this.advancedGuardRatioText.Text = this.GetParameterText(advanced);
        this.middleGuardRatioText.Text = this.GetParameterText(middle);
        this.rearGuardRatioText.Text = this.GetParameterText(rear);
    }

    /// <summary>
    ///  0が来る事は無いけど
    ///  0.0の時は「±」を未使用 例:「±0.0%」 -> 「変化なし」とする
    ///  0.0以外の時は「±」＋「影響度テキスト」 例:「▲ 0.9%」「▼ 0.9%」
    /// </summary>
    /// <param name="formationRatio"></param>
    /// <returns></returns>
    private string GetParameterText(FormationRatio formationRatio)
    {
        string paramText = string.Empty;
        double value = formationRatio.Status;
        // A zero status returns the plain unchanged term with no color tag or percentage.
        if (value == 0)
        {
            return TermDefinition.Instance.Unchange;
        }

        // The color tag depends on both the sign and the Influence value, so a rise on a Positive
        // parameter and a fall on a Negative one share a tag. Any Influence other than -1 or 1
        // adds no tag.
        switch (formationRatio.Influence)
        {
            case (int)StatusColorType.Negative:
                paramText += value > 0 ? "[#FF3C3C]" : "[#008DE6]";
                break;
            case (int)StatusColorType.Positive:
                paramText += value > 0 ? "[#008DE6]" : "[#FF3C3C]";
                break;
        }

        // ex: +3.3%
        string status = value > 0 ? TermDefinition.Instance.PercentUp : TermDefinition.Instance.PercentDown;
        // Worked example: Status -0.9 with Influence 1 adds "[#FF3C3C]", picks PercentDown and
        // formats it with 0.9, because the sign is carried by the chosen term.
        paramText += string.Format(status, Math.Abs(value));

        return paramText;
    }

    public void SetHeaderData(FormationMaster formation)
    {
        this.parameterName.Text = string.Empty;
        // FormationPositions is indexed 0 to 2 directly, so the formation must have at least three
        // positions. Each slot shows the name of whatever position id it holds.
        this.advancedGuardRatioText.Text = this.GetPositionName(formation.FormationPositions[0].PositionId);
        this.middleGuardRatioText.Text = this.GetPositionName(formation.FormationPositions[1].PositionId);
        this.rearGuardRatioText.Text = this.GetPositionName(formation.FormationPositions[2].PositionId);
    }

    private string GetPositionName(int positionId)
    {
        switch (positionId)
        {
            case 0:
                return TermDefinition.Instance.AdvancedGuard;
            case 1:
                return TermDefinition.Instance.MiddleGuard;
            case 2:
                return TermDefinition.Instance.RearGuard;
            default:
                // Position ids other than 0, 1 and 2 show the literal text "Unknown".
                return "Unknown";
        }
    }

    /// <summary>
    /// These values are compared against FormationRatio.Influence after casting to int.
    /// </summary>
    private enum StatusColorType
    {
        Negative = -1,
        Positive = 1
    }
}
