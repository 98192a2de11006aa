/*
 * Fills one candidate row for adding a skill to a card. SetParams shows the skill name, MP cost
 * and success rate with the row at height 195. SetEmptyParams hides the MP and rate labels,
 * shrinks the row to 89 and shows the "nothing" term.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models;

public class CardSkillAddCandidateColumnForNGUI : MonoBehaviour
{
    [SerializeField] private UILabel titleLabel;
    [SerializeField] private UILabel skillNameLabel;
    [SerializeField] private UILabel successRateLabel;
    [SerializeField] private UILabel mpTitleLabel;
    [SerializeField] private UILabel mpValueLabel;
    [SerializeField] private UILabel commentLabel;

    public void SetParams(string title, string skillName, int mp, string successRate, string comment)
    {
        this.titleLabel.text = title;

        this.mpTitleLabel.gameObject.SetActive(true);
        this.mpValueLabel.gameObject.SetActive(true);
        this.successRateLabel.gameObject.SetActive(true);
        // Height is set on the root UIWidget on every call, so a row reused after SetEmptyParams
        // grows back to full size.
        base.GetComponent<UIWidget>().height = 195;

        this.skillNameLabel.text = skillName;
        this.mpTitleLabel.text = TermDefinition.Instance.Consumption + TermDefinition.Instance.MP;
        this.mpValueLabel.text = mp.ToString();
        this.successRateLabel.text = successRate;
        this.commentLabel.text = comment;
    }

    public void SetEmptyParams(string title)
    {
        this.titleLabel.text = title;

        this.mpTitleLabel.gameObject.SetActive(false);
        this.mpValueLabel.gameObject.SetActive(false);
        this.successRateLabel.gameObject.SetActive(false);
        base.GetComponent<UIWidget>().height = 89;

        // The hidden MP title gets the single combined consumption term, while SetParams builds
        // its title from two separate terms.
        this.skillNameLabel.text = TermDefinition.Instance.Nothing;
        this.mpTitleLabel.text = TermDefinition.Instance.ConsumptionMP;
        this.mpValueLabel.text = String.Empty;
        this.successRateLabel.text = String.Empty;
        this.commentLabel.text = String.Empty;
    }
}
