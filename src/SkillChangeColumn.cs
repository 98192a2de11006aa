/*
 * Shows one before-and-after skill row. SetData fills the old and new name and level with an arrow
 * between them, and Reset blanks all five fields.
 */
using UnityEngine;
using EZGUI;

public class SkillChangeColumn : MonoBehaviour
{
	[SerializeField]
    private SpriteText beforeSkillName;

	[SerializeField]
    private SpriteText afterSkillName;
    
    [SerializeField]
	private SpriteText beforeLv;

    [SerializeField]
	private SpriteText afterLv;

    [SerializeField]
	private SpriteText arrow;

	public void SetData(string beforeName, string afterName, int beforeLevel, int afterLevel)
	{
		beforeSkillName.Text = beforeName;
		// Only the "after" name and level get the red colour tag, which highlights the new values.
		afterSkillName.Text = "[#FF3C3C]" + afterName;
		beforeLv.Text = string.Format(TermDefinition.Instance.Lv, beforeLevel);
		afterLv.Text = "[#FF3C3C]" + string.Format(TermDefinition.Instance.Lv, afterLevel);
		arrow.Text = TermDefinition.Instance.DesignRightArrow;
	}

	public void Reset()
	{
		beforeSkillName.Text = string.Empty;
		afterSkillName.Text = string.Empty;
		beforeLv.Text = string.Empty;
		afterLv.Text = string.Empty;
		arrow.Text = string.Empty;
	}
}
