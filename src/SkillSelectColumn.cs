/*
 * A row for picking a skill. It shows the name, detail and success rate, and on a button tap it
 * calls the action given to SetData. Start sets the fixed label, the caption and the input
 * delegate, while SetData can be called again to replace the data and the action.
 */
using UnityEngine;
using EZGUI;

public class SkillSelectColumn : MonoBehaviour
{
    [SerializeField]
    private SpriteText skillName;

    [SerializeField]
    private SpriteText successRateLabel;

    [SerializeField]
    private SpriteText successRateValue;

    [SerializeField]
    private SpriteText skillDetail;

    [SerializeField]
    private UIButton selectButton;

    private System.Action SelectFunc;

    private void Start()
    {
        successRateLabel.Text = TermDefinition.Instance.SkillUnionSuccessRate;
		selectButton.Text = TermDefinition.Instance.GetSkill;
        selectButton.SetInputDelegate(OnSelectButton);
    }

    public void SetData(System.Action func, string name, string detail, string successRate)
    {
        skillName.Text = name;
        successRateValue.Text = successRate;
        skillDetail.Text = detail;
        SelectFunc = func;
    }

    private void OnSelectButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // A tap before SetData has supplied an action does nothing.
            if (SelectFunc != null)
                SelectFunc();
        }
    }

    public void Reset()
    {
		// Clears every SpriteText on this object and its children, including the success-rate
		// label written in Start.
		foreach (var c in GetComponentsInChildren<SpriteText>())
		{
			c.Text = string.Empty;
		}
    }
}
